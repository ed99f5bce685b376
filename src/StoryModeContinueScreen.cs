/*
 * Continue screen that either replays the story battle or goes to the game over screen.
 */
using UnityEngine;

public class StoryModeContinueScreen : UFEScreen
{
	virtual public void RepeatBattle()
	{
		UFE.StartStoryModeBattle();
	}

	virtual public void GoToGameOverScreen()
	{
		UFE.StartStoryModeGameOverScreen();
	}
}
