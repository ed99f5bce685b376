// The game's assets: its prefabs (menus, dialogs, the engine's screens, art) and its start scene,
// built by code in their plainest working form. Art is a blank placeholder. A prefab is returned
// inactive, fresh on each Load, with its script's fields set to its children, so that Instantiate
// activates it and Awake sees them.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Assets.Plugins.SmartLevelsMap.Scripts;

/// <summary>
/// Serves Resources.Load and scene loading through the two hooks that Install sets. Program.Main
/// calls Install before it loads StartScene, so the first scene build and every later load go
/// through Load and BuildScene.
/// </summary>
public static class GameAssets
{
	public const string StartScene = "Main";
	static GlobalInfo config;

	public static void Install()
	{
		// From here on, Resources.Load(path) returns Load(path), so each call builds a new object.
		Resources.provider = Load;
		// Loading a scene calls BuildScene with its name, and any name other than StartScene
		// builds nothing.
		SceneManager.sceneBuilder = BuildScene;
	}

	public static UnityEngine.Object Load(string path)
	{
		// Fixed paths are matched first, and only a path not listed here falls through to the
		// numbered prefixes below.
		switch (path)
		{
			case "Menus/MainMenu": return MainMenu();
			case "Menus/EpisodeMenu": return EpisodeMenu();
			case "Menus/MapMenu": return With<LevelsMap>("MapMenu");
			case "Menus/PlayerProfileMenu": return ProfileMenu();
			case "Menus/SuddenDeathTournament": return Tournament();
			case "SubMenus/VersusMenu": return VersusMenu();
			case "SubMenus/WarmUpPlayersMenu": return WarmUpMenu();
			case "SubMenus/AlertDialog": return AlertDialog();
			case "SubMenus/KnockoutEndSummary": return With<KnockoutSummaryManager>("KnockoutEndSummary", (r, k) => k.descriptionLabel = Label(r, "Description"));
			case "SubMenus/CoinsAlertDialog": return With<CoinsAlertDialog>("CoinsAlertDialog", (r, c) => c.requiredCoinsLabel = Label(r, "RequiredCoins"));
			case "SubMenus/5StarRatingDialog": return With<GiveStarDialogManager>("5StarRatingDialog", (r, g) => { g.stars = Many(5, i => Child(r, "Star" + (i + 1))); g.OkButton = Child(r, "OkButton"); });
			case "SubMenus/SettingsMenu": return Prefab("SettingsMenu");
			case "SubMenus/SwitchDialog": return With<DestroySelf>("SwitchDialog");
			case "Screens/Battle": return Battle();
			case "Screens/AfterBattle": return AfterBattle();
			case "Screens/Pause": return With<DefaultPauseScreen>("Pause");
			case "Screens/Intro": return With<IntroScreen>("Intro");
			case "Screens/Loading": return With<LoadingBattleScreen>("Loading");
			case "Screens/Network": return With<NetworkGameScreen>("Network");
			case "Screens/Story": return With<StoryModeScreen>("Story");
			case "Screens/StoryContinue": return With<StoryModeContinueScreen>("StoryContinue");
			case "Screens/VersusMode": return With<DefaultVersusModeScreen>("VersusMode");
			// UFEBridgeScript.showModel loads this controller for every model it shows. Without
			// this case the path would fall to the "Players/" rule, fail to parse and return null.
			case "Players/Karatte": return new RuntimeAnimatorController { name = "Karatte" };
			case "MC_Controller": return new RuntimeAnimatorController { name = "MC_Controller" };
		}
		int n;
		// Numbered paths: "Players/3" gives fighter model 3, and "Textures/g1"
		// (GroundTextures.TexturesNumber is 1) gives a 4x4 texture named "g1". A path whose tail
		// is not a whole number, or that matches no prefix, returns null.
		if (Num(path, "Players/", out n)) return Fighter(n);
		if (Num(path, "Textures/g", out n)) return new Texture2D(4, 4) { name = "g" + n };
		if (Num(path, "CharacterAvatar/", out n)) return new Sprite { name = "" + n };
		if (Num(path, "Prefabs/Opponents/Opponent_", out n)) return Prefab("Opponent_" + n);
		return null;
	}

	// The start scene, each object set up before it wakes, in the order in which they look each other up.
	public static void BuildScene(string name)
	{
		if (name != StartScene) return;
		// The Ads object is made only when no object tagged UI exists, so reloading the start
		// scene keeps one set of ad scripts instead of adding a second.
		if (GameObject.FindGameObjectWithTag("UI") == null)
		{
			var ads = Prefab("Ads", "UI");  // kept across scene loads by its scripts
			ads.AddComponent<AdManager>(); ads.AddComponent<AdController>();
			ads.AddComponent<AdmobAdListener>(); ads.AddComponent<ChartboostAdListener>(); ads.AddComponent<FacebookAdListener>();
			ads.AddComponent<AdcolonyAdListener>(); ads.AddComponent<UnityAdListener>(); ads.AddComponent<VungleAdListener>();
			// All components are added while the object is inactive, so each one's Awake runs only
			// here, with all its siblings already present.
			ads.SetActive(true);
		}
		var cam = Prefab("Main Camera", "MainCamera");
		cam.AddComponent<Camera>();
		// The follow script starts disabled, so it does not turn the camera until it is enabled
		// and given a target.
		cam.AddComponent<CutSceneCamera>().enabled = false;
		// UFEBridgeScript, built further down, saves this position and rotation in its Awake and
		// restores them in setCameraToInitialPosition.
		cam.transform.position = new Vector3(0, 5, -20);
		cam.SetActive(true);

		if (config == null)  // an asset: one for the whole run, so settings outlast a scene load
		{
			config = ScriptableObject.CreateInstance<GlobalInfo>();
			// Many builds index i in order, so characters[i] is the id that GameConstants and
			// UFEBridgeScript use. For example, getHealth(13) falls back to this 1000.
			config.characters = Many(23, i => {
				var c = ScriptableObject.CreateInstance<CharacterInfo>();
				c.name = c.characterName = i == 0 ? "Player" : "Fighter " + i;  // 0: the player's name; 1-12 enemies; 13-22 the player's fighters
				c.lifePoints = 1000; c.maxGaugePoints = 100;
				return c;
			});
			// These match GameConstants.getCurrentPlayer's default of 13 and
			// UFEBridgeScript.enemyIndex's start value of 1, so both sides are set before any menu
			// picks them.
			config.player1Character = config.characters[13]; config.player2Character = config.characters[1];
			// The same 0.5 s is the delay that UFEBridgeScript.fightMenuCalled passes to
			// UFE.StartGame.
			config.gameGUI.screenFadeDuration = config.gameGUI.gameFadeDuration = 0.5f;
		}
		var ufe = Prefab("UFE");
		// The config is set while the object is still inactive, so it is in place when the object
		// wakes.
		ufe.AddComponent<UFE>().UFE_Config = config;
		ufe.SetActive(true);

		// A spot with no parent is a tagged root at world x = -3 or 3.
		Spot(null, "Position1", -3, "Position1").SetActive(true);
		Spot(null, "Position2", 3, "Position2").SetActive(true);

		// The header is built before the bridge, which stores it as HeaderMenu and turns it on and
		// off between menus.
		var header = Prefab("Header", "Header");
		var h = header.AddComponent<HeaderMenuListener>();
		h.coinsLabel = Label(header, "Coins");
		h.playerName = Label(header, "PlayerName");
		h.PlayerAvatar = Add<Image>(header, "PlayerAvatar");
		h.Player2Avatar = Add<Image>(header, "Player2Avatar");
		header.SetActive(true);

		// The bridge wakes after the camera exists, so its Awake finds the MainCamera tag and
		// saves the start position.
		var bridge = Prefab("UFEBridge");
		bridge.AddComponent<UFEBridgeScript>().HeaderMenu = header;
		bridge.SetActive(true);

		var music = Prefab("BackgroundMusic");
		// Awake sets BackgroundMusicController.instance. Its MapMenus and PlayerProfileMenu stay
		// unset, so those menus come from Load.
		music.AddComponent<BackgroundMusicController>();
		music.SetActive(true);

		// The main menu comes last, once the header, bridge, UFE and spots exist. Instantiate
		// makes the active copy, and the prefab Load returned stays inactive.
		UnityEngine.Object.Instantiate(Load("Menus/MainMenu"));
	}

	static GameObject MainMenu()
	{
		var r = Prefab("MainMenu");
		var m = r.AddComponent<MainMenuListener>();
		m.PlayerPostion = Spot(r, "PlayerPosition", -2);
		m.Player2Postion = Spot(r, "Player2Position", 2);
		m.musicToggle = Add<Toggle>(r, "MusicToggle");
		m.bg = new Material(); m.ground = new Material();
		return r;
	}

	static GameObject EpisodeMenu()
	{
		var names = new[] { "Easy", "Medium", "Hard", "Impossible" };
		// locks[0..3] are the Lock children of the Easy, Medium, Hard and Impossible panels, in
		// that order.
		return With<EpisodeMenuSelection>("EpisodeMenu", (r, e) => e.locks = Many(4, i => Child(Child(r, names[i]), "Lock")));
	}

	static GameObject ProfileMenu()
	{
		var r = Prefab("PlayerProfileMenu");
		var u = r.AddComponent<UserProfileData>();
		u.nameLabel = Label(r, "Name");
		u.ageLabel = Label(r, "Age");
		u.StatuBg = Child(r, "StatusBg");
		u.status = Label(u.StatuBg, "Status");
		u.okButton = Child(r, "OkButton");
		u.buyButton = Child(r, "BuyButton");
		u.itemCost = Label(u.buyButton, "Cost");
		u.buyButton2 = Child(r, "BuyButton2");
		u.itemCost2 = Label(u.buyButton2, "Cost");
		u.closeBtn = Child(r, "CloseButton");
		u.PlayerPostion = Spot(r, "PlayerPosition", -2);
		u.Player2Postion = Spot(r, "Player2Position", 2);
		u.locks = Many(10, i => Child(Child(r, "" + (i + 1)), "Lock"));  // item buttons "1".."10", each with its lock
		u.bg = new Material(); u.ground = new Material();
		return r;
	}

	static GameObject Tournament()
	{
		// There are as many rows as GameConstants.KnouckoutPairs has matches.
		const int rows = 8;
		var r = Prefab("SuddenDeathTournament");
		var s = r.AddComponent<SuddenDeathTournamentScript>();
		// Players must be filled first, because the next four arrays read children of
		// s.Players[i].
		s.Players = Many(rows, i => Child(r, "Row" + (i + 1)));
		s.locked = Many(rows, i => Child(s.Players[i], "Locked"));
		s.playerNames = Many(rows, i => Label(s.Players[i], "Name"));
		s.playerRank = Many(rows, i => Label(s.Players[i], "Rank"));
		s.playerstatus = Many(rows, i => Label(s.Players[i], "Status"));
		s.message = Label(r, "Message");
		s.totalKOTeamsLabel = Label(r, "TotalKO");
		s.bloodyFonts = new Font();
		s.nextBtn = Child(r, "NextButton");
		return r;
	}

	static GameObject VersusMenu()
	{
		var r = Prefab("VersusMenu");
		var v = r.AddComponent<VersusMenuListener>();
		v.player1Name = Label(r, "Player1Name");
		v.player2Name = Label(r, "Player2Name");
		v.instruction = Child(r, "Instruction");
		// The text label is a child of the instruction object, so hiding instruction hides the
		// text too.
		v.instructionText = Label(v.instruction, "Text");
		v.ownhealth = Add<Slider>(r, "OwnHealth");
		v.ownGauge = Add<Slider>(r, "OwnGauge");
		v.enemyHealth = Add<Slider>(r, "EnemyHealth");
		v.enemyGauge = Add<Slider>(r, "EnemyGauge");
		return r;
	}

	// Each name sits in a panel of its own: the script switches the label's parent on and off.
	static GameObject WarmUpMenu()
	{
		return With<WarmUpPlayersMenuListener>("WarmUpPlayersMenu", (r, w) => {
			w.player1Name = Label(Child(r, "Player1Panel"), "Player1Name");
			w.player2Name = Label(Child(r, "Player2Panel"), "Player2Name");
		});
	}

	static GameObject AlertDialog()
	{
		return With<AlertDialogManager>("AlertDialog", (r, a) => {
			a.descriptionLabel = Label(r, "Description");
			a.closeButton = Child(r, "CloseButton");
			a.coinWidget = Child(r, "CoinWidget");
		});
	}

	static GameObject Battle()
	{
		var r = Prefab("Battle");
		r.AddComponent<DefaultBattleGUI>();
		var combo = r.AddComponent<ComboManager>();
		combo.ComboSlider = Add<Slider>(r, "ComboSlider");
		r.AddComponent<AiSwitch>();
		var fx = r.AddComponent<InGameEffectsMenuManager>();
		fx.ownPlayerBlood = Child(r, "OwnPlayerBlood");
		fx.opponentPlayerBlood = Child(r, "OpponentPlayerBlood");
		fx.ownPlayerLowPowerBlood = Child(r, "OwnPlayerLowPower");
		// The blood overlays start hidden, and DefaultBattleGUI shows them through
		// InGameEffectsMenuManager when a side's life drops.
		fx.ownPlayerBlood.SetActive(false); fx.opponentPlayerBlood.SetActive(false); fx.ownPlayerLowPowerBlood.SetActive(false);
		// Tagged HUD so DefaultPauseScreen.OnShow can find it and hide it.
		Child(r, "HUD", "HUD");
		// Zones 5-9 are the special moves, zone 12 switches the player's fighter.
		var zones = new[] { "Left", "Right", "Up", "Down", "Punch", "Special1", "Special2", "Special3", "Special4", "Special5", "Kick", "Block", "SwitchPlayer" };
		var touch = Child(r, "TouchControls", "GameController");
		// Zone i takes the name zones[i]. The object is tagged GameController, and ComboManager
		// keeps it as CFinputButtons.
		touch.AddComponent<TouchController>().touchZones = Many(zones.Length, i => new TouchZone(zones[i]));
		combo.CFinputButtons = touch;
		return r;
	}

	static GameObject AfterBattle()
	{
		var r = Prefab("AfterBattle");
		var a = r.AddComponent<DefaultVersusModeAfterBattleScreen>();
		a.instruction = Label(r, "Instruction");
		a.coinLabel = Label(r, "Coins");
		a.replayButton = Child(r, "ReplayButton");
		a.RestartButton = Child(r, "RestartButton");
		a.nextBattleButton = Child(r, "NextBattleButton");
		a.repeatBattleButton = Child(r, "RepeatBattleButton");
		a.mainMenuButton = Child(r, "MainMenuButton");
		return r;
	}

	// A fighter model: an Animator and the head bone that the warm-up camera follows.
	static GameObject Fighter(int n)
	{
		var r = Prefab("Model" + n);
		r.AddComponent<Animator>();
		// Builds the bone path mixamorig:Hips/mixamorig:HeadTop_End under the model root.
		Child(Child(r, "mixamorig:Hips"), "mixamorig:HeadTop_End");
		return r;
	}

	/// <summary>
	/// Root objects start inactive, so no component wakes while its fields are still being set.
	/// </summary>
	static GameObject Prefab(string name, string tag = null)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		if (tag != null) go.tag = tag;
		return go;
	}

	/// <summary>
	/// Adds T and lets setUp fill its fields. Without setUp, the component keeps its defaults.
	/// </summary>
	static GameObject With<T>(string name, Action<GameObject, T> setUp = null) where T : Component
	{
		var r = Prefab(name);
		var c = r.AddComponent<T>();
		if (setUp != null) setUp(r, c);
		return r;
	}

	/// <summary>
	/// Children are not deactivated, so they become active in the hierarchy as soon as their root
	/// is activated.
	/// </summary>
	static GameObject Child(GameObject parent, string name, string tag = null)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		if (tag != null) go.tag = tag;
		return go;
	}

	/// <summary>
	/// x is local to the parent, or the world x for a root spot.
	/// </summary>
	static GameObject Spot(GameObject parent, string name, float x, string tag = null)
	{
		var go = parent == null ? Prefab(name, tag) : Child(parent, name, tag);
		go.transform.localPosition = new Vector3(x, 0, 0);
		return go;
	}

	static T Add<T>(GameObject parent, string name) where T : Component { return Child(parent, name).AddComponent<T>(); }

	/// <summary>
	/// Each label starts as an empty string, so readers see "" until a script writes to it.
	/// </summary>
	static Text Label(GameObject parent, string name)
	{
		var t = Add<Text>(parent, name);
		t.text = "";
		return t;
	}

	/// <summary>
	/// Calls make once per index, from 0 to count - 1 in order; a count of 0 gives an empty array.
	/// </summary>
	static T[] Many<T>(int count, Func<int, T> make)
	{
		var a = new T[count];
		for (int i = 0; i < count; i++) a[i] = make(i);
		return a;
	}

	/// <summary>
	/// An ordinal prefix match, after which the rest must parse as an int: "Textures/g12" gives 12,
	/// while "Players/" or "Players/x" gives false with n = 0.
	/// </summary>
	static bool Num(string path, string prefix, out int n)
	{
		n = 0;
		return path.StartsWith(prefix, StringComparison.Ordinal) && int.TryParse(path.Substring(prefix.Length), out n);
	}
}
