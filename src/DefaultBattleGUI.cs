using UnityEngine;

/// <summary>
/// The battle GUI as this game extends it: each side's life for the health bars, the tag-team
/// switch and the blood effect when a fighter is hit.
/// </summary>
public class DefaultBattleGUI : UFEScreen
{
	[System.Serializable]
	public class PlayerGUI
	{
		public float totalLife;
		public float targetLife;
	}

	public static DefaultBattleGUI Share;
	public PlayerGUI player1 = new PlayerGUI();
	public PlayerGUI player2 = new PlayerGUI();

	void Awake()
	{
		Share = this;
		SetLife(player1, UFE.config.player1Character);
		SetLife(player2, UFE.config.player2Character);
	}

	void SetLife(PlayerGUI gui, CharacterInfo character)
	{
		if (character == null)
			return;
		gui.totalLife = character.lifePoints;
		gui.targetLife = character.currentLifePoints;
	}

	void Update()
	{
		// targetLife follows the fighter's life; a drop since the last frame shows that side's blood.
		if (FollowLife(player1, UFE.config.player1Character) && InGameEffectsMenuManager.instance != null)
			InGameEffectsMenuManager.instance.displayOwnPlayerBoold();
		if (FollowLife(player2, UFE.config.player2Character) && InGameEffectsMenuManager.instance != null)
			InGameEffectsMenuManager.instance.displayOpponentPlayerBoold();
	}

	bool FollowLife(PlayerGUI gui, CharacterInfo character)
	{
		if (character == null)
			return false;
		bool dropped = character.currentLifePoints < gui.targetLife;
		SetLife(gui, character);
		return dropped;
	}
}
