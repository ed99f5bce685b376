/*
 * Story screen whose advance runs an action set by the caller, and does nothing when none is set.
 */
using UnityEngine;

public class StoryModeScreen : UFEScreen
{
	public System.Action nextScreenAction { get; set; }

	virtual public void GoToNextScreen()
	{
		if(nextScreenAction != null) nextScreenAction();
	}
}
