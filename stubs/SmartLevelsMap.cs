// Working replacement for the level-map plugin (Assets.Plugins.SmartLevelsMap.Scripts), written from
// the game's calls: stars per level kept in PlayerPrefs, locks, and a map of level buttons.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Plugins.SmartLevelsMap.Scripts
{
	public interface IMapProgressManager
	{
		int LoadLevelStarsCount(int level);
		void SaveLevelStarsCount(int level, int starsCount);
	}

	// Each pair of fighters and each episode has its own map.
	public class PlayerPrefsMapProgressManager : IMapProgressManager
	{
		public static int PlayerNumber, PlayerNumber2, Episode = 1;

		static string Key(int level)
		{
			return "Map_" + PlayerNumber + "_" + PlayerNumber2 + "_" + Episode + "_Level" + level;
		}

		public int LoadLevelStarsCount(int level) { return PlayerPrefs.GetInt(Key(level), 0); }

		public void SaveLevelStarsCount(int level, int starsCount)
		{
			PlayerPrefs.SetInt(Key(level), starsCount);
			PlayerPrefs.Save();
		}
	}

	public class LevelReachedEventArgs : EventArgs
	{
		public int Number;
	}

	public class LevelsMap : MonoBehaviour
	{
		public int levelsCount = 11;

		static readonly IMapProgressManager progress = new PlayerPrefsMapProgressManager();

		public static event EventHandler<LevelReachedEventArgs> LevelSelected;

		public static void CompleteLevel(int level, int stars)
		{
			if (stars > progress.LoadLevelStarsCount(level)) progress.SaveLevelStarsCount(level, stars);
		}

		public static bool IsLevelLocked(int level)
		{
			return level > 1 && progress.LoadLevelStarsCount(level - 1) == 0;
		}

		// One labelled child per level, so the player can see the map.
		void Start()
		{
			for (int n = 1; n <= levelsCount; n++)
			{
				GameObject level = new GameObject("Level " + n);
				level.transform.SetParent(transform);
				level.AddComponent<Text>().text = "Level " + n + ": " + (IsLevelLocked(n) ? "locked" : progress.LoadLevelStarsCount(n) + " stars");
			}
		}

		// A tap on a level's button.
		public void SelectLevel(int number)
		{
			if (number < 1 || number > levelsCount) Debug.Log("There is no level " + number);
			else if (IsLevelLocked(number)) Debug.Log("Level " + number + " is locked");
			else if (LevelSelected != null) LevelSelected(this, new LevelReachedEventArgs { Number = number });
		}
	}
}
