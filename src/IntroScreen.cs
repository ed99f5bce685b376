/*
 * Intro screen whose only action opens the main menu, passing 0.
 */
using UnityEngine;

public class IntroScreen : UFEScreen
{
	virtual public void GoToMainMenu()
	{
		UFE.StartMainMenuScreen(0);
	}
}
