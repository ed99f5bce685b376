/*
 * Keeps static match settings and the fixed team list, writes the rated-app and sound flags to
 * PlayerPrefs and saves each one at once, and returns to the main menu by reloading the start
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public static class ControllerScript
{
	public static string team1;
	public static int team2;
	public static bool isTorunament;

	static string[] teams = {"Red", "Blue", "Green", "Gold", "Black", "White", "Silver", "Orange", "Purple", "Grey"};

	public static string[] getArrayOfTeams()
	{
		// The shared array itself is returned, and GameConstants.loadMySelectedTeam takes its
		// entry 0, "Red", as the default team.
		return teams;
	}

	public static bool hasUserRatedApp()
	{
		return PlayerPrefs.GetInt("userRatedApp", 0) == 1;
	}

	public static void userHasRatedApp()
	{
		PlayerPrefs.SetInt("userRatedApp", 1);
		PlayerPrefs.Save();
	}

	public static void toggleSoundOnOff(bool on)
	{
		PlayerPrefs.SetInt("sound", on ? 1 : 0);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Reloads the start scene, which opens on the main menu.
	/// </summary>
	public static void LoadMainMenuScene()
	{
		SceneManager.LoadScene(GameAssets.StartScene);
	}
}
