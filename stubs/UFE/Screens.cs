// Stand-in for the fighting-game engine's screen classes, written from the game's calls.
using System;
using UnityEngine;

public class UFEScreen : MonoBehaviour
{
	public GameObject highlightedOption;

	public virtual void OnShow() { }
	public virtual void DoFixedUpdate() { }

	// Runs each frame from DoFixedUpdate: Escape is the cancel key.
	public void DefaultNavigationSystem(AudioClip moveCursorSound, AudioClip selectSound, AudioClip cancelSound, Action cancelAction)
	{
		if (!Input.GetKeyDown(KeyCode.Escape) || cancelAction == null) return;
		UFE.PlaySound(cancelSound);
		cancelAction();
	}

	// The first active option (child object) of this screen, or null.
	public GameObject FindFirstSelectable()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			GameObject child = transform.GetChild(i).gameObject;
			if (child.activeSelf) return child;
		}
		return null;
	}

	public void HighlightOption(GameObject option) { highlightedOption = option; }
}

public class VersusModeScreen : UFEScreen
{
	public virtual void GoToMainMenu() { UFE.StartMainMenuScreen(); }
}

public class VersusModeAfterBattleScreen : UFEScreen
{
	public virtual void GoToMainMenu() { UFE.StartMainMenuScreen(); }
	// A rematch with the configured fighters; StartGame closes this screen.
	public virtual void RepeatBattle() { UFE.StartGame(UFE.config.gameGUI.gameFadeDuration); }
}
