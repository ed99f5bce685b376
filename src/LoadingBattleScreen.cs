/*
 * Loading screen that starts the battle with the configured game fade duration.
 */
using UnityEngine;

public class LoadingBattleScreen : UFEScreen
{
	virtual public void StartBattle()
	{
		UFE.StartGame(UFE.config.gameGUI.gameFadeDuration);
	}
}
