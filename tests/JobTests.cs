/*
 * Each fact starts from GameTest's constructor, which puts back the game's statics, seeds Unity's
 * Random with 7 and loads the start scene with one frame, so every fact opens on the main menu no
 * matter what ran before it. The facts drive the game only through its own button methods, Tap
 * (one call, then one frame) and Run (game seconds). They then read labels, GameConstants values,
 * found objects and the captured console text. Printed empties that buffer on each call, so a
 * check on it sees only text since the last call. Fights are reached through OpenMapLevel, then
 * Fight, and ended with WinFight.
 */
using System.Linq;
using Assets.Plugins.SmartLevelsMap.Scripts;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One short test a job, each through the game as the start scene joins it.</summary>
public class JobTests : GameTest
{
	[Fact]
	public void MainMenuShowsHeaderAndFightersAndOpensEachMode()
	{
		MainMenuListener menu = Find<MainMenuListener>();
		Assert.Equal("Player", Find<HeaderMenuListener>().playerName.text);
		Assert.Equal(1, menu.PlayerPostion.transform.childCount);
		Assert.Equal(1, menu.Player2Postion.transform.childCount);
		// Nothing has called Printed yet, so the buffer still holds what the constructor's scene
		// load printed.
		Assert.Contains("current state is. OnBecomeActive", Printed());
		Tap(menu.GoToCareerModeScreen);
		Assert.NotNull(Find<SuddenDeathTournamentScript>());
		Tap(Find<SuddenDeathTournamentScript>().backButtonClicked);
		Assert.Contains("current state is. OnMainMenu", Printed());
		Tap(Find<MainMenuListener>().quickStartButtonClicked);
		Assert.Equal(GameMode.MapMode, UFE.gameMode);
		Assert.NotNull(Find<EpisodeMenuSelection>());
		// Quick start replaces the main menu rather than covering it, so no MainMenuListener is
		// left to find.
		Assert.Null(Find<MainMenuListener>());
		Tap(Find<EpisodeMenuSelection>().Back);
		Tap(Find<MainMenuListener>().settingButtonClicked);
		Assert.NotNull(UFE.currentScreen);
		Assert.Null(Find<MainMenuListener>());
	}

	[Fact]
	public void MainMenuLinksSoundClearAndEscape()
	{
		MainMenuListener menu = Find<MainMenuListener>();
		GameConstants.updateCoins(40);
		// The 40 coins added first give the clear a nonzero balance to wipe, so the check for
		// exactly 0 proves it cleared.
		menu.clearAllClicked();
		Assert.Equal(0, GameConstants.getCoins());
		menu.RateUsButtonClicked();
		menu.YoutubeLink();
		// Both link calls print before this one read, so the store link built from
		// AdConstants.packageName may come from either.
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=" + AdConstants.packageName, Printed());
		menu.SoundOnOff(true);
		Tap(Find<HeaderMenuListener>().homeButtonClicked);
		Run(0.1f);
		// After SoundOnOff(true) and a trip home, the facts expect the music setting off and the
		// rebuilt menu's toggle on at the same time.
		Assert.False(UFE.config.music);
		Assert.True(Find<MainMenuListener>().musicToggle.isOn);
		StandIn.Press("Escape");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void HeaderAddsCoinsWatchesVideoAndGoesHome()
	{
		HeaderMenuListener header = Find<HeaderMenuListener>();
		Tap(header.addCoinsButtonClicked);
		// The add-coins button leaves 100 shown, and the video then adds 10, so store and header
		// both read 110.
		Assert.Equal("100", header.coinsLabel.text);
		Tap(header.WatchVideoAdsClicked);
		Assert.Equal(110, GameConstants.getCoins());
		Assert.Equal("110", header.coinsLabel.text);
		Tap(header.updateProfileButtonClicked);
		Assert.NotNull(Find<UserProfileData>());
		Tap(header.homeButtonClicked);
		Run(0.1f);
		Assert.Null(Find<UserProfileData>());
		Assert.NotNull(Find<MainMenuListener>());
		// Exactly one object tagged UI is left after going home, so the profile screen left none
		// of its own behind.
		Assert.Single(GameObject.FindGameObjectsWithTag("UI"));
	}

	[Fact]
	public void ProfileBuysAFighterAndSavesThePicks()
	{
		// With 150 coins, buying fighter "2" leaves 50, so it costs 100, and the buy of fighter
		// "8" that follows fails for lack of coins.
		GameConstants.updateCoins(150);
		Tap(Find<MainMenuListener>().editPlayerButtonClicked);
		UserProfileData profile = Find<UserProfileData>();
		Tap(() => profile.ItemButtonClicked(GameObject.Find("2")));
		Assert.True(profile.buyButton.activeSelf);
		Run(3);
		Tap(profile.unlockItem);
		Assert.Equal("bought successfully", profile.status.text);
		Assert.True(profile.StatuBg.activeSelf);
		Assert.Equal(50, GameConstants.getCoins());
		Tap(() => profile.ItemButtonClicked(GameObject.Find("8")));
		Tap(profile.unlockItem2);
		Assert.Equal("not enough Coins", profile.status.text);
		// The name is written straight into the label that okBtnClicked saves; after the tap and
		// 1.1 s the saved picks read 14 and 18.
		profile.nameLabel.text = "Ryu";
		Tap(profile.okBtnClicked);
		Run(1.1f);
		Assert.Equal(14, GameConstants.getCurrentPlayer());
		Assert.Equal(18, GameConstants.getCurrentPlayer2());
		Assert.Equal("Ryu", GameConstants.getPlayerName());
		Assert.NotNull(Find<MainMenuListener>());
	}

	[Fact]
	public void EpisodeMenuOpensEasyAndAlertsForLockedModes()
	{
		Tap(Find<MainMenuListener>().quickStartButtonClicked);
		EpisodeMenuSelection episodes = Find<EpisodeMenuSelection>();
		// On a reset game locks[0] is open and locks[1] closed, and Hard answers with an alert
		// that names the Medium mode.
		Assert.False(episodes.locks[0]);
		Assert.True(episodes.locks[1]);
		Tap(episodes.HardButton);
		Assert.Equal("Complete the Mediume Mode", Find<AlertDialogManager>().descriptionLabel.text);
		Tap(Find<AlertDialogManager>().closeButtonClicked);
		GameConstants.EpisodeNumber = 2;  // as an earlier Medium pick leaves it
		Tap(episodes.EasyButton);
		// Easy has to set the episode back to 1, whatever an earlier pick left in it.
		Assert.Equal(1, GameConstants.EpisodeNumber);
		Assert.NotNull(Find<LevelsMap>());
		Assert.Null(Find<EpisodeMenuSelection>());
	}

	[Fact]
	public void MapLevelWonSavesStarsAndPaysCoins()
	{
		OpenMapLevel(1);
		Assert.NotNull(Find<VersusMenuListener>());
		// On level 1 the versus menu names the first opponent of the first pair in
		// GameConstants.OpponentsPairs.
		Assert.Equal(UFE.config.characters[GameConstants.OpponentsPairs[0, 0]].characterName, Find<VersusMenuListener>().player2Name.text);
		Fight();
		WinFight();
		DefaultVersusModeAfterBattleScreen result = Find<DefaultVersusModeAfterBattleScreen>();
		Assert.Equal("Level - 1 cleared", result.instruction.text);
		// The result label shows the whole balance, and after this one win that balance is
		// expected to be between 10 and 20.
		Assert.Equal(GameConstants.getCoins().ToString(), result.coinLabel.text);
		Assert.InRange(GameConstants.getCoins(), 10, 20);
		Tap(UFEBridgeScript.instance.GoToMapModeScreen);
		Assert.Equal(GameConstants.getCoins().ToString(), Find<HeaderMenuListener>().coinsLabel.text);
		Assert.False(LevelsMap.IsLevelLocked(2));
		Assert.Null(Find<DefaultVersusModeAfterBattleScreen>());
	}

	[Fact]
	public void KnockoutWinPaysAndMovesToTheNextRival()
	{
		Tap(Find<MainMenuListener>().GoToCareerModeScreen);
		SuddenDeathTournamentScript table = Find<SuddenDeathTournamentScript>();
		// A fresh table shows the first rival as Fight and the second as Locked; after one win the
		// first reads K.O and the second opens.
		Assert.Equal("Fight", table.playerstatus[0].text);
		Assert.Equal("Locked", table.playerstatus[1].text);
		Tap(table.nextButtonClicked);
		Fight();
		WinFight();
		// One knockout win brings the balance to exactly 20 and the knockout match number to 1.
		Assert.Equal(20, GameConstants.getCoins());
		Assert.Equal(1, UFEGameConstants.getKnockoutMatchNumber());
		Tap(UFEBridgeScript.instance.GoToKnockoutModeScreen);
		table = Find<SuddenDeathTournamentScript>();
		Assert.Equal("K.O", table.playerstatus[0].text);
		Assert.Equal("Fight", table.playerstatus[1].text);
	}

	[Fact]
	public void VersusMenuBuysHealthAndPowerOrShowsTheShortfall()
	{
		OpenMapLevel(1);
		VersusMenuListener versus = Find<VersusMenuListener>();
		// With 160 coins, health and power together leave 10, so they cost 150 between them. A
		// second health buy with 10 coins opens the coins dialog, whose label reads 40.
		GameConstants.updateCoins(160);
		Tap(versus.addHealth);
		Tap(versus.addPower);
		// The buys change player 1's character data in UFE.config itself, to 1100 life points and
		// 120 gauge points.
		Assert.Equal(1100, UFE.config.player1Character.lifePoints);
		Assert.Equal(120, UFE.config.player1Character.maxGaugePoints);
		Assert.Equal(10, GameConstants.getCoins());
		Tap(versus.addHealth);
		Assert.Equal("40", Find<CoinsAlertDialog>().requiredCoinsLabel.text);
		Tap(Find<CoinsAlertDialog>().exitButton);
		// Stepping the enemy index must change the opponent's name. Backing out to the map must
		// then leave no object tagged Player3.
		string first = versus.player2Name.text;
		Tap(versus.changeEnemyIndexUp);
		Assert.NotEqual(first, versus.player2Name.text);
		Tap(versus.backButtonClicked);
		Assert.NotNull(Find<LevelsMap>());
		Assert.Null(GameObject.FindGameObjectWithTag("Player3"));
	}

	[Fact]
	public void WarmUpTakesEachSideInTurnThenStartsTheFight()
	{
		OpenMapLevel(1);
		Tap(Find<VersusMenuListener>().nextMatchButtonClicked);
		// This 1 s, plus the 15 s and 14 s below, adds up to the 30 s that Fight runs, so the
		// fight has begun by the last check.
		Run(1);
		WarmUpPlayersMenuListener warmUp = Find<WarmUpPlayersMenuListener>();
		Camera camera = Camera.main;
		// At 1 s the cut-scene camera is on and player 1's name panel is up. By 16 s that panel is
		// hidden and player 2's label holds the bridge's enemy name.
		Assert.True(camera.GetComponent<CutSceneCamera>().enabled);
		Assert.Equal("used", camera.GetComponent<CutSceneCamera>().target.name);
		Assert.True(warmUp.player1Name.transform.parent.gameObject.activeSelf);
		Run(15);
		Assert.False(warmUp.player1Name.transform.parent.gameObject.activeSelf);
		Assert.Equal(UFEBridgeScript.instance.enemyName, warmUp.player2Name.text);
		// The buffer is emptied here so the OnPlaying check sees only text printed as the fight
		// begins.
		Printed();
		Run(14);
		Assert.NotNull(UFE.battleGUI);
		Assert.Equal(UFEBridgeScript.MenuState.FIGHT_MENU, UFEBridgeScript.state);
		Assert.Contains("current state is. OnPlaying", Printed());
		Assert.False(camera.GetComponent<CutSceneCamera>().enabled);
	}

	[Fact]
	public void BattleShowsSpecialMoveSwitchesFightersAndBleeds()
	{
		OpenMapLevel(1);
		Fight();
		TouchZone[] zones = Find<TouchController>().touchZones;
		// zones[12] starts off and is on 10.3 s after player 1's 100-point hit. At 0.3 s after
		// that hit, exactly one of zones 5 to 9 is on.
		Assert.False(zones[12].isEnabled);
		UFE.Hit(1, 100);
		Run(0.3f);
		Assert.Single(zones.Skip(5).Take(5), z => z.isEnabled);
		Assert.True(Find<InGameEffectsMenuManager>().opponentPlayerBlood.activeSelf);
		Run(10);
		Assert.True(zones[12].isEnabled);
		// Player 1's fighter takes 300 before the switch. The partner, characters[18], comes in at
		// 1000 life while the first waits tagged WaitingPlayer1. After the later presses,
		// characters[13] is back, still at 700.
		UFE.Hit(2, 300);
		StandIn.Press("SwitchPlayer");
		Run(0.5f);
		Assert.Same(UFE.config.characters[18], UFE.config.player1Character);
		Assert.Null(GameObject.Find("SwitchDialog(Clone)"));
		Assert.Equal(1000, UFE.config.player1Character.currentLifePoints);
		Assert.NotNull(GameObject.FindGameObjectWithTag("WaitingPlayer1"));
		StandIn.Press("SwitchPlayer");
		Run(10.5f);
		StandIn.Press("SwitchPlayer");
		Run(0.5f);
		Assert.Same(UFE.config.characters[13], UFE.config.player1Character);
		Assert.Equal(700, UFE.config.player1Character.currentLifePoints);
	}

	[Fact]
	public void PauseResumesWithTheHudAndGoesToTheMainMenu()
	{
		OpenMapLevel(1);
		Fight();
		UFE.PauseGame(true);
		// A frame follows PauseGame so the pause screen is in place before the HUD is checked and
		// the screen is found.
		StandIn.Frame();
		Assert.False(DefaultPauseScreen.hud.activeSelf);
		Tap(Find<DefaultPauseScreen>().ResumeGame);
		Assert.True(DefaultPauseScreen.hud.activeSelf);
		UFE.PauseGame(true);
		StandIn.Frame();
		Tap(Find<DefaultPauseScreen>().MoreGamesLink);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer", Printed());
		Tap(Find<DefaultPauseScreen>().GoToMainMenu);
		// Leaving for the main menu from pause ends the battle: the battle GUI and the Player1
		// object are both gone.
		Assert.Null(UFE.battleGUI);
		Assert.Null(GameObject.Find("Player1"));
		Assert.NotNull(Find<MainMenuListener>());
	}

	[Fact]
	public void AfterBattleAsksForARatingHidesControlsAndReportsGameOver()
	{
		OpenMapLevel(1);
		Fight();
		WinFight();
		// After a win the game reports the game-over state and removes the objects tagged
		// GameController and HUD. It also shows the rating dialog, whose OK button stays hidden
		// until a star is picked.
		Assert.Contains("current state is. OnGameOver", Printed());
		Assert.Null(GameObject.FindGameObjectWithTag("GameController"));
		Assert.Null(GameObject.FindGameObjectWithTag("HUD"));
		GiveStarDialogManager rating = Find<GiveStarDialogManager>();
		Assert.False(rating.OkButton.activeSelf);
		// stars[4] is the fifth star; after OK the app counts as rated and the dialog is gone.
		Tap(() => rating.starButtonClicked(rating.stars[4]));
		Tap(rating.okClicked);
		Assert.True(ControllerScript.hasUserRatedApp());
		Assert.Null(Find<GiveStarDialogManager>());
	}

	[Fact]
	public void DialogsShowTheirTextAndClose()
	{
		// The dialogs take these statics when they start, so the statics are set before
		// Instantiate and checked after one frame. GameTest's static reset drops the handler added
		// here before the next fact.
		AlertDialogManager.descriptionText = "Hello";
		AlertDialogManager.enableCloseButton = false;
		AlertDialogManager.shouldShowCoinWidget = true;
		int confirmed = 0;
		AlertDialogManager.AlertDialogConfirmButtonClicked += () => confirmed++;
		Object.Instantiate(Resources.Load("SubMenus/AlertDialog"));
		StandIn.Frame();
		AlertDialogManager alert = Find<AlertDialogManager>();
		Assert.Equal("Hello", alert.descriptionLabel.text);
		Assert.False(alert.closeButton.activeSelf);
		Assert.True(alert.coinWidget.activeSelf);
		Tap(alert.confirmButtonClicked);
		Assert.Equal(1, confirmed);
		Assert.Null(Find<AlertDialogManager>());
		KnockoutSummaryManager.descriptionText = "WINNER !!!";
		Object.Instantiate(Resources.Load("SubMenus/KnockoutEndSummary"));
		StandIn.Frame();
		Assert.Equal("WINNER !!!", Find<KnockoutSummaryManager>().descriptionLabel.text);
		Tap(Find<KnockoutSummaryManager>().closeButtonClicked);
		Assert.Null(Find<KnockoutSummaryManager>());
	}

	[Fact]
	public void AdsSweepByPriorityAndGiveTheRewardedVideosCoins()
	{
		// The state is set by hand and ChangeState is called directly. Admob's banner and video
		// are expected, and the Unity video is not.
		AdConstants.currentState = AdConstants.States.OnGameOver;
		Find<AdManager>().ChangeState();
		string printed = Printed();
		Assert.Contains("Admob: banner shown", printed);
		Assert.Contains("Admob: video ad shown", printed);
		Assert.DoesNotContain("Unity: video ad shown", printed);
		Find<AdController>().ShowRewardedVideo();
		Assert.Contains("Unity: rewarded video shown", Printed());
		// The rewarded video alone brings the balance to 10.
		Assert.Equal(10, GameConstants.getCoins());
		Find<HeaderMenuListener>().moreGamesButtonClicked();
		Assert.Contains("OpenURL: " + AdConstants.developerAccountLink, Printed());
	}

	[Fact]
	public void EngineScreensLeadWhereTheirButtonsSay()
	{
		// Each engine screen is opened through its UFE start method and left through its own
		// button or through Escape, with one check on where it leads.
		UFE.StartIntroScreen();
		StandIn.Frame();
		Tap(Find<IntroScreen>().GoToMainMenu);
		Assert.NotNull(Find<MainMenuListener>());
		UFE.StartNetworkGameScreen();
		Assert.Equal(Network.player.ipAddress, Find<NetworkGameScreen>().GetIP());
		Assert.NotEmpty(Find<NetworkGameScreen>().GetIPv6());
		Tap(Find<NetworkGameScreen>().GoToHostGameScreen);
		Assert.Null(Find<NetworkGameScreen>());
		UFE.StartStoryModeOpeningScreen();
		Tap(Find<StoryModeScreen>().GoToNextScreen);
		Assert.NotNull(UFE.battleGUI);
		UFE.StartVersusModeScreen();
		StandIn.Press("Escape");
		Assert.Null(Find<DefaultVersusModeScreen>());
		Assert.NotNull(Find<MainMenuListener>());
		UFE.StartLoadingBattleScreen();
		Tap(Find<LoadingBattleScreen>().StartBattle);
		Assert.NotNull(UFE.battleGUI);
		UFE.StartStoryModeContinueScreen();
		Tap(Find<StoryModeContinueScreen>().GoToGameOverScreen);
		Assert.Null(Find<StoryModeContinueScreen>());
	}
}
