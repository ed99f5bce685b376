using UnityEngine;

/// <summary>
/// The game's saved values (coins, fighters, items, names, upgrades) and the state shared by the
/// menus and the tag-team fight.
/// </summary>
public static class GameConstants
{
	public enum GameMode { MAP }
	public static GameMode mode;

	public static bool isfirstTime = true;
	// No replay recorder here, so the after-battle replay button stays hidden.
	public static bool isEveryPlayVideoSupported = false;

	public static int MapLevelNo = 1;
	public static int EpisodeNumber = 1;
	public static int Player1index;

	// Tag-team flags and the life values kept across a fighter switch.
	public static bool PLayer1True, PlayerSwitch, PLayer1Back, Enemy1True, EnemySwitch, SwitchCheck, ExceptPlayerSwitch, Player1run, Player2run;
	public static float Player1Health, Player2Health, EnemyHealthCurrent, Enemy1Health, Enemy2Health, PlayerHealthCurrent;

	public static string mySelectedTeam;

	// Fighters 13-22 by profile item 1-10; the first of each slot (items 1 and 6) is free.
	public static int[] itemPrice = {0, 100, 150, 200, 250, 0, 100, 150, 200, 250};

	// Map mode: one row per level, 4 episodes of 11 levels, two enemies (1-12) per row.
	public static int[,] OpponentsPairs = {
		{1, 4}, {2, 5}, {3, 6}, {4, 7}, {5, 8}, {6, 9}, {7, 10}, {8, 11}, {9, 12}, {10, 1}, {11, 2},
		{12, 4}, {1, 5}, {2, 6}, {3, 7}, {4, 8}, {5, 9}, {6, 10}, {7, 11}, {8, 12}, {9, 1}, {10, 2},
		{11, 4}, {12, 5}, {1, 6}, {2, 7}, {3, 8}, {4, 9}, {5, 10}, {6, 11}, {7, 12}, {8, 1}, {9, 2},
		{10, 4}, {11, 5}, {12, 6}, {1, 7}, {2, 8}, {3, 9}, {4, 10}, {5, 11}, {6, 12}, {7, 1}, {8, 2}
	};

	// Knockout tournament: one row per match. Enemy 9 is the final rival (last row only).
	public static int[,] KnouckoutPairs = {
		{1, 10}, {2, 11}, {3, 12}, {4, 10}, {5, 11}, {6, 12}, {7, 10}, {9, 12}
	};

	public static int getCoins()
	{
		return PlayerPrefs.GetInt("coins", 0);
	}

	public static void updateCoins(int coins)
	{
		PlayerPrefs.SetInt("coins", coins);
		PlayerPrefs.Save();
	}

	public static int getCurrentPlayer()
	{
		return PlayerPrefs.GetInt("currentPlayer", 13);
	}

	public static void saveCurrentPlayer(int id)
	{
		PlayerPrefs.SetInt("currentPlayer", id);
	}

	public static int getCurrentPlayer2()
	{
		return PlayerPrefs.GetInt("currentPlayer2", 18);
	}

	public static void saveCurrentPlayer2(int id)
	{
		PlayerPrefs.SetInt("currentPlayer2", id);
	}

	public static bool isItemUnlocked(string item)
	{
		return PlayerPrefs.GetInt(item, 0) == 1;
	}

	public static void unlockItem(string item)
	{
		PlayerPrefs.SetInt(item, 1);
	}

	/// <summary>
	/// The free fighters: the first of each slot.
	/// </summary>
	public static void unlockLimitedItems()
	{
		unlockItem("Player13");
		unlockItem("Player18");
	}

	public static string getPlayerName()
	{
		return PlayerPrefs.GetString("playerName", "Player");
	}

	public static string getTempPlayerName()
	{
		return PlayerPrefs.GetString("tempPlayerName", getPlayerName());
	}

	public static void loadMySelectedTeam()
	{
		mySelectedTeam = PlayerPrefs.GetString("mySelectedTeam", ControllerScript.getArrayOfTeams()[0]);
	}

	public static int getHealth(int id)
	{
		return PlayerPrefs.GetInt("health" + id, UFE.config.characters[id].lifePoints);
	}

	public static void setHealth(int id, int health)
	{
		PlayerPrefs.SetInt("health" + id, health);
	}

	public static int getStamina(int id)
	{
		return PlayerPrefs.GetInt("stamina" + id, UFE.config.characters[id].maxGaugePoints);
	}

	public static void setStamina(int id, int stamina)
	{
		PlayerPrefs.SetInt("stamina" + id, stamina);
	}
}
