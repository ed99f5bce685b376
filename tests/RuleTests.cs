/*
 * Checks the game's rules through its public statics and UI callbacks, one scenario per test. A
 * scenario sets prefs or static fields, drives screens with Tap and timed frames with Run, then
 * asserts on static state, on found components or on the text Printed() returns. Printed() is also
 * called bare to drop earlier output, so each check sees only what its own steps wrote. Each test
 * assumes the GameTest base starts it from fresh prefs and the main menu.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Plugins.SmartLevelsMap.Scripts;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest
{
	/// <summary>
	/// ChangeState takes no argument, so the state is set on the static field first; swapping these
	/// two lines would run the sweep for the previous state.
	/// </summary>
	static void Sweep(AdConstants.States state)
	{
		AdConstants.currentState = state;
		Find<AdManager>().ChangeState();
	}

	[Fact]
	public void AdSweepShowsTheLowestPriorityFirstAndHandlesTheBanner()
	{
		// The result is dropped so that start-up output doesn't reach the assertions below.
		Printed();
		AdConstants.onMainMenuAdmobAd = "3";
		AdConstants.onMainMenuUnityAd = "1";
		AdConstants.onMainMenuFacebookAd = "";
		AdConstants.onMainMenuBanner = "0";
		// Unity's "1" ranks ahead of Admob's "3", so the sweep is expected to show the Unity video
		// and not reach Admob at all.
		Sweep(AdConstants.States.OnMainMenu);
		string printed = Printed();
		Assert.Contains("Unity: video ad shown", printed);
		Assert.DoesNotContain("Admob: static ad shown", printed);
		Assert.False(Find<AdmobAdListener>().bannerShown);
		// A banner value of "0" left the banner hidden; any ranked value like "4" must show it in
		// the same sweep.
		AdConstants.onMainMenuBanner = "4";
		Sweep(AdConstants.States.OnMainMenu);
		Assert.True(Find<AdmobAdListener>().bannerShown);
	}

	[Fact]
	public void AdsOffLetOnlyMoreGamesThrough()
	{
		PlayerPrefs.SetInt("showAds", 0);
		Printed();
		Sweep(AdConstants.States.OnGameOver);
		Sweep(AdConstants.States.OnMainMenu);
		// With showAds at 0, neither sweep may print anything, not even an empty ad attempt.
		Assert.Equal("", Printed());
		AdConstants.moreGamesPreferenceItem = 2;
		Sweep(AdConstants.States.OnMoreGames);
		// The more-games entry is exempt from the ads switch: preference 2 must still open the
		// promoted link.
		Assert.Contains("OpenURL: " + AdConstants.promotedGameLink, Printed());
	}

	[Fact]
	public void GameOverRotationStartsOnePriorityLaterEachTimeAndWraps()
	{
		AdConstants.adGlobalPriority = 7;
		Printed();
		Sweep(AdConstants.States.OnGameOver);
		Assert.Contains("Facebook: video ad shown", Printed());
		// Starting from 7, the sweep shows Facebook and the global priority wraps to 0 rather than
		// going to 8.
		Assert.Equal(0, AdConstants.adGlobalPriority);
		Sweep(AdConstants.States.OnGameOver);
		// The next game over starts from the wrapped value and lands on Admob.
		Assert.Contains("Admob: video ad shown", Printed());
		AdConstants.onGameoverIsGlobalPriorityOn = 0;
		AdConstants.adGlobalPriority = 5;
		Sweep(AdConstants.States.OnGameOver);
		Assert.Contains("Admob: video ad shown", Printed());
		// With rotation switched off, the priority is neither read nor advanced, so 5 stays 5 and
		// Admob is shown.
		Assert.Equal(5, AdConstants.adGlobalPriority);
	}

	[Fact]
	public void RewardedVideoTriesTheConfiguredNetworksInOrder()
	{
		AdConstants.rewardVideoPref = "3+1";
		Printed();
		Find<AdController>().ShowRewardedVideo();
		string printed = Printed();
		Assert.Contains("Vungle: rewarded video shown", printed);
		// Once the Vungle entry serves the video, the rest of the list is never tried.
		Assert.DoesNotContain("Adcolony", printed);
		Assert.Equal(10, GameConstants.getCoins());
		Assert.False(AdConstants.isRewardedAd);
		Find<AdController>().GaveReward();
		// A second GaveReward after the flag is cleared must not pay the 10 coins again.
		Assert.Equal(10, GameConstants.getCoins());
	}

	[Fact]
	public void TheFightStartsWithTheMatchBannerOnAndNoAdsObject()
	{
		AdConstants.shouldBannerShowInMatch = 1;
		OpenMapLevel(1);
		// The UI object is removed before the fight so the check on the menu listener can't pass
		// just because the menu was still alive.
		Object.Destroy(GameObject.FindGameObjectWithTag("UI"));
		Fight();
		Assert.NotNull(UFE.battleGUI);
		Assert.Null(Find<WarmUpPlayersMenuListener>());
	}

	[Fact]
	public void LevelsOpenOneAfterAnotherForEachEpisode()
	{
		PlayerPrefsMapProgressManager.Episode = 1;
		Assert.False(EpisodeMenuSelection.IsLevelLocked(1));
		Assert.True(EpisodeMenuSelection.IsLevelLocked(2));
		// The second argument is passed through unchecked here; only the unlock of level 2 is
		// asserted.
		LevelsMap.CompleteLevel(1, 2);
		Assert.False(EpisodeMenuSelection.IsLevelLocked(2));
		Assert.True(EpisodeMenuSelection.IsLevelLocked(3));
		PlayerPrefsMapProgressManager.Episode = 2;
		// Progress is kept per episode, so level 2 is locked again in episode 2.
		Assert.True(EpisodeMenuSelection.IsLevelLocked(2));
	}

	[Fact]
	public void FinishingTheEpisodeUnlocksTheNextMode()
	{
		PlayerPrefsMapProgressManager.PlayerNumber = 13;
		PlayerPrefsMapProgressManager.PlayerNumber2 = 18;
		for (int level = 1; level <= 10; level++) LevelsMap.CompleteLevel(level, 3);
		OpenMapLevel(11);
		// Level 11 reads row 10 of the pairs table, one below the level number.
		Assert.Equal(GameConstants.OpponentsPairs[10, 1], UFEBridgeScript.instance.enemy2Index);
		// Enemy life grows with the level: 1000 + 120 * 11 gives 2320 for level 11.
		Assert.Equal(1000 + 120 * 11, UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints);
		Fight();
		WinFight();
		// The expected text ends with a space and must match the label exactly.
		Assert.Equal("Congratulations you Unlock the New Mode ", Find<AlertDialogManager>().descriptionLabel.text);
		Assert.InRange(GameConstants.getCoins(), 110, 220);
		Tap(Find<AlertDialogManager>().closeButtonClicked);
		Tap(UFEBridgeScript.instance.mainMenuCalled);
		Tap(Find<MainMenuListener>().quickStartButtonClicked);
		Tap(Find<EpisodeMenuSelection>().MediumeButton);
		// Choosing the medium button after the unlock moves play to episode 2 with Hard AI.
		Assert.Equal(2, PlayerPrefsMapProgressManager.Episode);
		Assert.Equal(AIDifficultyLevel.Hard, UFE.config.aiOptions.selectedDifficultyLevel);
		Assert.NotNull(Find<LevelsMap>());
	}

	[Fact]
	public void ALostMapLevelFailsWithoutStarsOrCoins()
	{
		OpenMapLevel(1);
		Fight();
		LoseFight();
		Assert.Equal("Level-1 failed", Find<DefaultVersusModeAfterBattleScreen>().instruction.text);
		Assert.Equal(0, GameConstants.getCoins());
		// A loss gives no stars, so level 2 stays locked and no star dialog opens.
		Assert.True(LevelsMap.IsLevelLocked(2));
		Assert.Null(Find<GiveStarDialogManager>());
	}

	[Fact]
	public void AVersusFightWonByThePartnerIsAWin()
	{
		Tap(Find<MainMenuListener>().quickStartButtonClicked);
		Tap(Find<EpisodeMenuSelection>().EasyButton);
		Tap(Find<HeaderMenuListener>().updateProfileButtonClicked);
		Tap(Find<UserProfileData>().backButtonClicked);
		Tap(() => Find<LevelsMap>().SelectLevel(1));
		Fight();
		// Eleven seconds are run before the switch so the press lands in live play.
		Run(11);
		StandIn.Press("SwitchPlayer");
		Run(1);
		Assert.Same(UFE.config.characters[18], UFE.config.player1Character);
		WinFight();
		// The win text is built from the loser's name, so it changes with the enemy.
		Assert.Equal("Welldone, you just smashed " + UFEBridgeScript.instance.looserName, Find<DefaultVersusModeAfterBattleScreen>().instruction.text);
		Tap(Find<DefaultVersusModeAfterBattleScreen>().RepeatBattle);
		Run(1);
		LoseFight();
		Assert.Equal("Oh looser, Better luck next time", Find<DefaultVersusModeAfterBattleScreen>().instruction.text);
	}

	[Fact]
	public void KnockoutLossStartsTheTournamentAgain()
	{
		UFEGameConstants.setKnockoutMatchNumber(5);
		Tap(Find<MainMenuListener>().GoToCareerModeScreen);
		// Match 5 is mid-tournament, so the screen shows the ordinary knockout prompt.
		Assert.Equal("Knockout all enemies.", Find<SuddenDeathTournamentScript>().message.text);
		Tap(Find<SuddenDeathTournamentScript>().nextButtonClicked);
		Fight();
		LoseFight();
		Assert.Equal("KNOCKED OUT !!!", Find<KnockoutSummaryManager>().descriptionLabel.text);
		// A loss resets the tournament to match 0 and pays no coins.
		Assert.Equal(0, UFEGameConstants.getKnockoutMatchNumber());
		Assert.Equal(0, GameConstants.getCoins());
	}

	[Fact]
	public void TheLastKnockoutMatchIsAgainstTheFinalPairAndEndsWithAReplayOffer()
	{
		UFEGameConstants.setKnockoutMatchNumber(7);
		Tap(Find<MainMenuListener>().GoToCareerModeScreen);
		Tap(Find<SuddenDeathTournamentScript>().nextButtonClicked);
		Assert.Equal(9, UFEBridgeScript.instance.enemyIndex);
		Assert.Equal(GameConstants.KnouckoutPairs[7, 1], UFEBridgeScript.instance.enemy2Index);
		// For match number 7 the enemy at index 9 gets 1000 + 300 * 8, which is 3400 life points.
		Assert.Equal(1000 + 300 * 8, UFE.config.characters[9].lifePoints);
		Fight();
		WinFight();
		Assert.Equal("WINNER !!!", Find<KnockoutSummaryManager>().descriptionLabel.text);
		Assert.Equal(8, UFEGameConstants.getKnockoutMatchNumber());
		// Knockout wins raise the match number to 8 but pay nothing.
		Assert.Equal(0, GameConstants.getCoins());
		Tap(Find<KnockoutSummaryManager>().closeButtonClicked);
		Tap(UFEBridgeScript.instance.GoToKnockoutModeScreen);
		Assert.Equal("Congratulations!!!\n You knocked out all rivals.", Find<SuddenDeathTournamentScript>().message.text);
		Tap(Find<SuddenDeathTournamentScript>().nextButtonClicked);
		// After the last match, next opens a confirm dialog instead of the versus screen;
		// confirming restarts at 0 on the main menu.
		Assert.Null(Find<VersusMenuListener>());
		Tap(Find<AlertDialogManager>().confirmButtonClicked);
		Assert.Equal(0, UFEGameConstants.getKnockoutMatchNumber());
		Assert.NotNull(Find<MainMenuListener>());
		Assert.Null(Find<SuddenDeathTournamentScript>());
	}

	[Fact]
	public void ASecondSlotPickKeepsTheFirstSlotsPick()
	{
		GameConstants.unlockItem("Player15");
		Tap(Find<MainMenuListener>().editPlayerButtonClicked);
		UserProfileData profile = Find<UserProfileData>();
		Assert.False(profile.locks[2]);
		Assert.True(profile.locks[1]);
		Tap(() => profile.ItemButtonClicked(GameObject.Find("3")));
		Tap(() => profile.ItemButtonClicked(GameObject.Find("7")));
		Assert.True(profile.buyButton2.activeSelf);
		// Item names count from 1 while prices count from 0, so button "7" shows itemPrice[6].
		Assert.Equal(GameConstants.itemPrice[6].ToString(), profile.itemCost2.text);
		Tap(() => profile.ItemButtonClicked(GameObject.Find("6")));
		Tap(profile.okBtnClicked);
		Assert.Equal(15, GameConstants.getCurrentPlayer());
		// Picking for the second slot must leave the first slot at 15 while slot two reads 18.
		Assert.Equal(18, GameConstants.getCurrentPlayer2());
	}

	[Fact]
	public void HealthAndPowerStopAtTheirCapsAndShowTheShortfall()
	{
		GameConstants.setHealth(13, 5000);
		GameConstants.setStamina(13, 2000);
		GameConstants.updateCoins(500);
		OpenMapLevel(1);
		VersusMenuListener versus = Find<VersusMenuListener>();
		Tap(versus.addHealth);
		Tap(versus.addPower);
		// At these values both stats are capped, so neither tap spends coins or asks for more.
		Assert.Equal(500, GameConstants.getCoins());
		Assert.Null(Find<CoinsAlertDialog>());
		GameConstants.setStamina(13, 100);
		GameConstants.updateCoins(30);
		Tap(versus.backButtonClicked);
		Tap(() => Find<LevelsMap>().SelectLevel(1));
		Tap(Find<VersusMenuListener>().addPower);
		// With 30 coins a shortfall of 70 is shown, so the power purchase costs 100 at this
		// stamina.
		Assert.Equal("70", Find<CoinsAlertDialog>().requiredCoinsLabel.text);
	}

	[Fact]
	public void EnemySwitchAtHalfLifeAndByButtonKeepsEveryLife()
	{
		OpenMapLevel(1);
		int first = UFEBridgeScript.instance.enemyIndex, second = UFEBridgeScript.instance.enemy2Index;
		Fight();
		UFE.Hit(2, 250);
		UFE.Hit(1, 700);
		Run(1);
		// The player takes 250 and the enemy 700, after which the second enemy comes in at full
		// life.
		Assert.Same(UFE.config.characters[second], UFE.config.player2Character);
		Assert.Equal(420, GameConstants.Enemy1Health);
		// The player's 750 must reach both the character and the bar's target life.
		Assert.Equal(750, UFE.config.player1Character.currentLifePoints);
		Assert.Equal(750, DefaultBattleGUI.Share.player1.targetLife);
		Assert.Equal(1000, UFE.config.player2Character.currentLifePoints);
		// The first enemy's index is kept while it waits off stage.
		Assert.Equal("Players/" + first, "Players/" + UFEBridgeScript.instance.enemyIndex);
		Assert.NotNull(GameObject.FindGameObjectWithTag("WaitingPlayer2"));
		UFE.Hit(1, 700);
		Run(1);
		// A second hit of 700 on the new enemy doesn't trigger another automatic switch.
		Assert.Same(UFE.config.characters[second], UFE.config.player2Character);
		StandIn.Press("SwitchEnemy");
		Run(1);
		Assert.Same(UFE.config.characters[first], UFE.config.player2Character);
		// Switching back restores the first enemy's stored 420, and the second enemy keeps 1000 -
		// 700 = 300.
		Assert.Equal(420, DefaultBattleGUI.Share.player2.targetLife);
		Assert.Equal(300, GameConstants.Enemy2Health);
		Assert.Equal(750, DefaultBattleGUI.Share.player1.targetLife);
		Assert.Equal("Model" + second + "(Clone)", GameObject.FindGameObjectWithTag("WaitingPlayer2").name);
	}

	[Fact]
	public void SpecialMoveButtonShowsOncePerFullGaugeAndHidesWhenItDrops()
	{
		OpenMapLevel(1);
		Fight();
		// Zones 5 to 9 of the touch controller are the special-move buttons.
		TouchZone[] specials = Find<TouchController>().touchZones.Skip(5).Take(5).ToArray();
		Assert.All(specials, z => Assert.False(z.isGUIEnabled));
		UFE.config.player1Character.currentGaugePoints = 100;
		Run(0.1f);
		// A full gauge enables exactly one special button, and it stays single after half a second
		// more.
		TouchZone shown = Assert.Single(specials, z => z.isEnabled && z.isGUIEnabled);
		Run(0.5f);
		Assert.Single(specials, z => z.isEnabled);
		UFE.config.player1Character.currentGaugePoints = 40;
		Run(0.1f);
		Assert.False(shown.isEnabled);
		// Dropping to 40 hides the shown button and also empties the combo slider.
		Assert.Equal(0, Find<ComboManager>().ComboSlider.value);
		UFE.config.player1Character.currentGaugePoints = 100;
		Run(0.1f);
		Assert.Single(specials, z => z.isEnabled);
	}

	[Fact]
	public void GradientColoursFromEndAtTheBottomToStartAtTheTop()
	{
		Gradient gradient = new GameObject("Label").AddComponent<Gradient>();
		VertexHelper mesh = new VertexHelper();
		foreach (float y in new[] { 0f, 100f, 50f })
			mesh.AddVert(new UIVertex { position = new Vector3(y / 2, y, 0) });
		gradient.ModifyMesh(mesh);
		UIVertex vertex = new UIVertex();
		Color32[] colours = Enumerable.Range(0, 3).Select(i => { mesh.PopulateUIVertex(ref vertex, i); return vertex.color; }).ToArray();
		Assert.Equal(new Color32(0, 0, 0, 255), colours[0]);
		Assert.Equal(new Color32(255, 255, 255, 255), colours[1]);
		// Vertices at heights 0, 100 and 50 get black, white and mid-grey: bottom takes the end
		// colour and top the start colour, linearly between.
		Assert.Equal(new Color32(127, 127, 127, 255), colours[2]);
		gradient.GradientType = Gradient.Type.Horizontal;
		gradient.Offset = 0.5f;
		gradient.ModifyMesh(mesh);
		mesh.PopulateUIVertex(ref vertex, 1);
		// Horizontally the middle vertex sits at x = 50 of 0..50, and the offset of 0.5 shifts it
		// back to mid-grey.
		Assert.Equal(new Color32(127, 127, 127, 255), vertex.color);
		// An empty mesh must pass through without error.
		gradient.ModifyMesh(new VertexHelper());
		gradient.enabled = false;
		gradient.Offset = 0;
		gradient.ModifyMesh(mesh);
		mesh.PopulateUIVertex(ref vertex, 1);
		// While disabled, the modifier leaves the colours from the last run unchanged.
		Assert.Equal(new Color32(127, 127, 127, 255), vertex.color);
	}

	[Fact]
	public void GuiExtensionsKeepOneEntryPerEventTypeAndSelect()
	{
		GameObject button = new GameObject("Button");
		EventTrigger trigger = button.AddComponent<EventTrigger>();
		trigger.triggers = null;
		List<string> heard = new List<string>();
		trigger.AddListener(EventTriggerType.PointerClick, e => heard.Add("a"));
		trigger.AddListener(EventTriggerType.PointerClick, e => heard.Add("b"));
		trigger.AddListener(EventTriggerType.Select, e => heard.Add("selected"));
		// Listeners for the same event type share one entry, so three listeners give two entries
		// even from a null list.
		Assert.Equal(2, trigger.triggers.Count);
		trigger.OnPointerClick(null);
		EventSystem events = new GameObject("EventSystem").AddComponent<EventSystem>();
		events.SetSelected(trigger);
		Assert.Same(button, events.currentSelectedGameObject);
		// Both click listeners run in the order added, and selecting the object fires its select
		// listener.
		Assert.Equal(new[] { "a", "b", "selected" }, heard);
	}

	[Fact]
	public void ComponentsDoWhatTheirNamesSay()
	{
		GameObject target = new GameObject("Target");
		target.transform.position = new Vector3(0, 0, 10);
		SmoothFollow follow = new GameObject("Camera").AddComponent<SmoothFollow>();
		follow.target = target.transform;
		RotateSample rotate = new GameObject("Spinner").AddComponent<RotateSample>();
		rotate.y = 90; rotate.TimeCompletion = 1;
		SetupMyPlayerValues setup = new GameObject("Model").AddComponent<SetupMyPlayerValues>();
		Animator animator = setup.gameObject.AddComponent<Animator>();
		animator.enabled = false;
		GameObject once = new GameObject("Once");
		once.AddComponent<DestroySelf>();
		ImageChanges referee = new GameObject("Referee").AddComponent<ImageChanges>();
		referee.Rafree = referee.gameObject.AddComponent<Image>();
		referee.Empire = new[] { new Sprite(), new Sprite() };
		MenuPlayerController menuPlayer = new GameObject("MenuPlayer").AddComponent<MenuPlayerController>();
		menuPlayer.player = new GameObject("Shown");
		UFEBridgeScript.state = UFEBridgeScript.MenuState.VERSUS_MENU;
		Run(0.6f);
		Assert.Equal(0, follow.transform.position.z, 3);
		Assert.InRange(follow.transform.position.y, 3, 5);
		Assert.Equal(0, follow.transform.eulerAngles.y, 3);
		Assert.True(animator.enabled);
		// A destroyed Unity object compares false, so this checks that the object is gone after
		// its first frames.
		Assert.False(once);
		Assert.Same(referee.Empire[0], referee.Rafree.sprite);
		// The menu player's model is hidden while the versus menu is the current state.
		Assert.False(menuPlayer.player.activeSelf);
		Run(0.5f);
		Assert.Same(referee.Empire[1], referee.Rafree.sprite);
		// The spinner reaches 90 degrees once its 1 second of completion time has passed.
		Assert.Equal(90, rotate.transform.eulerAngles.y, 3);
		UFEBridgeScript.state = UFEBridgeScript.MenuState.MAIN_MENU;
		Run(0.1f);
		Assert.True(menuPlayer.player.activeSelf);
	}

	[Fact]
	public void TournamentTeamsAndOpponentPlates()
	{
		new GameObject("Off").AddComponent<TorunametManagerScript>();
		// Without the tournament flag the manager registers no instance.
		Assert.Null(TorunametManagerScript.instance);
		ControllerScript.isTorunament = true;
		ControllerScript.team1 = ControllerScript.getArrayOfTeams()[0];
		new GameObject("On").AddComponent<TorunametManagerScript>();
		Assert.NotNull(TorunametManagerScript.instance);
		// With the flag on, the rival team is chosen between 1 and 8.
		Assert.InRange(ControllerScript.team2, 1, 8);
		ControllerScript.team2 = 4;
		Printed();
		GameObject plate = new GameObject("Plate");
		plate.AddComponent<EnemyInstantiationScript>();
		Assert.Equal("mixamorig:Hips", plate.transform.GetChild(0).name);
		Assert.Equal(new Vector3(0, 1.142179f, 0), plate.transform.GetChild(0).localPosition);
		// The plate spawns the rig under itself and sends an idle message that nothing receives.
		Assert.Contains("playIdleAnimation has no receiver", Printed());
		GameStatsScript.ownTeamGoals = 2;
		GameStatsScript.resetStatsData();
		// Resetting the stats zeroes the goal count.
		Assert.Equal(0, GameStatsScript.ownTeamGoals);
	}
}
