/*
 * Pause menu actions. Quitting removes any models tagged as waiting and unpauses before the main
 * menu loads. Resuming unpauses and restores the canvas scaler and the HUD.
 */
using UnityEngine;

public class PauseScreen : UFEScreen
{
	virtual public void GoToMainMenu()
	{
		Destroy(GameObject.FindGameObjectWithTag("WaitingPlayer1"));
		Destroy(GameObject.FindGameObjectWithTag("WaitingPlayer2"));
		UFE.PauseGame(false);
		UFE.StartMainMenuScreen();
	}

	virtual public void ResumeGame()
	{
		UFE.PauseGame(false);
		UFE.EnableCanvasScaler();
		DefaultPauseScreen.hud.SetActive(true);
	}

	virtual public void MoreGamesLink()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio       ");
	}
}
