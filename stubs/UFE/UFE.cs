// Stand-in for the fighting-game engine's API, written from the game's calls: its static front (UFE)
// and the fighter component. It runs screens and a fight's bookkeeping; it does not simulate fighting.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UFE : MonoBehaviour
{
	public GlobalInfo UFE_Config;

	public static GlobalInfo config;
	public static GameMode gameMode;
	public static UFEScreen currentScreen, battleGUI;

	public delegate void GameEndsHandler(CharacterInfo winner, CharacterInfo loser);
	public static event GameEndsHandler OnGameEnds;

	static readonly List<(float at, Action action)> delayed = new List<(float, Action)>();
	static readonly bool[] cpu = new bool[3];
	static GameObject game, player1, player2;
	static bool fighting, paused, canvasScaler = true;

	void Awake()
	{
		config = UFE_Config;
		fighting = false;
		paused = false;
	}

	void Update()
	{
		if (currentScreen != null) currentScreen.DoFixedUpdate();
		for (int i = 0; i < delayed.Count; i++)
		{
			if (delayed[i].at > Time.time) continue;
			Action action = delayed[i].action;
			delayed.RemoveAt(i--);
			action();
		}
		if (!fighting || config == null) return;
		CharacterInfo p1 = config.player1Character, p2 = config.player2Character;
		if (p1 == null || p2 == null || (p1.currentLifePoints > 0 && p2.currentLifePoints > 0)) return;
		fighting = false;
		paused = false;
		bool p1Won = p2.currentLifePoints <= 0;
		if (OnGameEnds != null) OnGameEnds(p1Won ? p1 : p2, p1Won ? p2 : p1);
		Show("Screens/AfterBattle");
	}

	// Stand-in's own: player 1 or 2 lands a hit of that many points.
	public static void Hit(int player, float damage)
	{
		if (!fighting) return;
		CharacterInfo hitter = player == 1 ? config.player1Character : config.player2Character;
		CharacterInfo other = player == 1 ? config.player2Character : config.player1Character;
		other.currentLifePoints = Math.Max(0f, other.currentLifePoints - damage);
		hitter.currentGaugePoints = Math.Min(hitter.maxGaugePoints, hitter.currentGaugePoints + damage);
	}

	/// <summary>
	/// The fade time is ignored and the battle begins at once, where the engine fades the screen
	/// over fadeTime seconds.
	/// </summary>
	public static void StartGame(float fadeTime)
	{
		CloseScreen();
		ClearFight();
		foreach (CharacterInfo c in new[] { config.player1Character, config.player2Character })
		{
			if (c == null) continue;
			c.currentLifePoints = c.lifePoints;
			c.currentGaugePoints = 0;
		}
		config.currentRound = 1;
		game = new GameObject("Game");
		player1 = Fighter("Player1", 1);
		player2 = Fighter("Player2", 2);
		fighting = true;
		paused = false;
		battleGUI = Load("Screens/Battle");
		battleGUI.OnShow();
	}

	public static void EndGame()
	{
		fighting = false;
		paused = false;
		ClearFight();
		CloseScreen();
	}

	public static void PauseGame(bool pause)
	{
		if (pause == paused) return;
		paused = pause;
		if (pause) Show("Screens/Pause");
		else CloseScreen();
	}

	public static void StartMainMenuScreen() { StartMainMenuScreen(0); }
	/// <summary>
	/// Here too fadeTime is ignored: the fight is cleared and the menu, when Resources has one,
	/// appears at once.
	/// </summary>
	public static void StartMainMenuScreen(float fadeTime)
	{
		EndGame();
		UnityEngine.Object menu = Resources.Load("Menus/MainMenu");
		if (menu != null) Instantiate(menu);
	}

	public static void StartOptionsScreen() { Show("Screens/Options"); }
	public static void StartHostGameScreen() { Show("Screens/HostGame"); }
	public static void StartJoinGameScreen() { Show("Screens/JoinGame"); }
	public static void StartIntroScreen() { Show("Screens/Intro"); }
	public static void StartLoadingBattleScreen() { Show("Screens/Loading"); }
	public static void StartNetworkGameScreen() { Show("Screens/Network"); }
	public static void StartVersusModeScreen() { Show("Screens/VersusMode"); }
	public static void StartStoryModeContinueScreen() { Show("Screens/StoryContinue"); }
	public static void StartStoryModeGameOverScreen() { Show("Screens/StoryGameOver"); }
	public static void StartStoryModeBattle() { StartGame(config.gameGUI.gameFadeDuration); }

	public static void StartStoryModeOpeningScreen()
	{
		StoryModeScreen story = Show("Screens/Story") as StoryModeScreen;
		if (story != null) story.nextScreenAction = StartStoryModeBattle;
	}

	/// <summary>
	/// Kept but never read, so no fighter is driven by the CPU, unlike the engine.
	/// </summary>
	public static void SetCPU(int player, bool cpuControlled) { cpu[player] = cpuControlled; }
	public static void SetMusic(bool on) { config.music = on; }
	public static void SetSoundFX(bool on) { config.soundfx = on; }
	public static void EnableCanvasScaler() { canvasScaler = true; }
	public static void DisableCanvasScaler() { canvasScaler = false; }

	/// <summary>
	/// Music is only logged while config.music is on; no clip plays, unlike the engine.
	/// </summary>
	public static void PlayMusic(AudioClip music)
	{
		if (music != null && config.music) Debug.Log("Music: " + music.name);
	}

	/// <summary>
	/// A sound is likewise logged, not played.
	/// </summary>
	public static void PlaySound(AudioClip sound)
	{
		if (sound != null && config.soundfx) Debug.Log("Sound: " + sound.name);
	}

	/// <summary>
	/// Nothing is stopped; the call is only logged.
	/// </summary>
	public static void StopSounds() { Debug.Log("Sounds stopped"); }

	public static void DelayLocalAction(Action action, float seconds)
	{
		delayed.Add((Time.time + seconds, action));
	}

	static UFEScreen Show(string path)
	{
		CloseScreen();
		currentScreen = Load(path);
		currentScreen.OnShow();
		return currentScreen;
	}

	static UFEScreen Load(string path)
	{
		GameObject prefab = Resources.Load(path) as GameObject;
		GameObject go = prefab != null ? Instantiate(prefab) : new GameObject(path.Substring(path.LastIndexOf('/') + 1));
		UFEScreen screen = go.GetComponent<UFEScreen>();
		return screen != null ? screen : go.AddComponent<UFEScreen>();
	}

	static void CloseScreen()
	{
		if (currentScreen != null) DestroyImmediate(currentScreen.transform.root.gameObject);
		currentScreen = null;
	}

	static void ClearFight()
	{
		// At once, as after the engine's fade: the next battle screen's singletons must not meet the old ones.
		if (battleGUI != null) DestroyImmediate(battleGUI.transform.root.gameObject);
		foreach (GameObject go in new[] { game, player1, player2 }) if (go != null) DestroyImmediate(go);
		battleGUI = null;
	}

	static GameObject Fighter(string name, int playerNum)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<ControlsScript>().playerNum = playerNum;
		return go;
	}
}

public class ControlsScript : MonoBehaviour
{
	public int playerNum;

	public void LandHit(float damage) { UFE.Hit(playerNum, damage); }
}
