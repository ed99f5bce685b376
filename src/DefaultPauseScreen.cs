using UnityEngine;

/// <summary>
/// Pause screen that hides the battle HUD while it shows; ResumeGame shows it again.
/// </summary>
public class DefaultPauseScreen : PauseScreen
{
	public static GameObject hud;

	public override void OnShow()
	{
		base.OnShow();
		hud = GameObject.FindGameObjectWithTag("HUD");
		if (hud != null)
			hud.SetActive(false);
	}
}
