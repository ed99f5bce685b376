/// <summary>
/// The ad plan. Each slot is a priority (0-7) or empty for off; for a banner slot 0 hides the
/// banner and any other number shows it. Networks by state: AdMob, Chartboost, Facebook,
/// AdColony, Unity, Vungle.
/// </summary>
public static class AdConstants
{
	public enum States { OnBecomeActive, OnMainMenu, OnPlaying, OnPause, OnHalfSummaryMenu, OnGameOver, OnMoreGames }
	public static States currentState;

	public static bool showAd;
	public static int adPriorityNumber;
	public static int adGlobalPriority;
	public static int onGameoverIsGlobalPriorityOn = 1;

	public static string onBecomeActiveBanner = "1";
	public static string onBecomeActiveAdmobAd = "2";
	public static string onBecomeActiveChartboostAd = "3";
	public static string onBecomeActiveFacebookAd = "";
	public static string onBecomeActiveAdColonyAd = "";
	public static string onBecomeActiveUnityAd = "";
	public static string onBecomeActiveVungleAd = "";

	public static string onMainMenuBanner = "1";
	public static string onMainMenuAdmobAd = "2";
	public static string onMainMenuChartboostAd = "";
	public static string onMainMenuFacebookAd = "3";
	public static string onMainMenuAdColonyAd = "";
	public static string onMainMenuUnityAd = "";
	public static string onMainMenuVungleAd = "";

	public static string onPlayingBanner = "0";
	public static string onPlayingAdmobAd = "1";
	public static string onPlayingChartboostAd = "";
	public static string onPlayingFacebookAd = "";
	public static string onPlayingAdColonyAd = "";
	public static string onPlayingUnityAd = "";
	public static string onPlayingVungleAd = "";

	public static string onPauseBanner = "1";
	public static string onPauseAdmobAd = "2";
	public static string onPauseChartboostAd = "";
	public static string onPauseFacebookAd = "";
	public static string onPauseAdColonyAd = "";
	public static string onPauseUnityAd = "";
	public static string onPauseVungleAd = "";

	public static string onHalfSummaryMenuBanner = "1";
	public static string onHalfSummaryMenuAdmobAd = "";
	public static string onHalfSummaryMenuChartboostAd = "2";
	public static string onHalfSummaryMenuFacebookAd = "";
	public static string onHalfSummaryMenuAdColonyAd = "";
	public static string onHalfSummaryMenuUnityAd = "";
	public static string onHalfSummaryMenuVungleAd = "";

	public static string onGameoverBanner = "1";
	public static string onGameoverAdmobAd = "2";
	public static string onGameoverUnityAd = "3";
	public static string onGameoverChartboostAd = "4";
	public static string onGameoverVungleAd = "5";
	public static string onGameoverAdColonyAd = "6";
	public static string onGameoverFacebookAd = "7";

	// Rewarded networks in order: 1 AdColony, 2 Unity, 3 Vungle.
	public static string rewardVideoPref = "2+1+3";
	public static bool isRewardedAd;
	public static bool sawRewardedAd;
	public static int testCoins;

	// 1 opens the developer link, 2 the promoted game, 3 plays a video.
	public static int moreGamesPreferenceItem = 1;
	public static string developerAccountLink = "https://example.com/developer";
	public static string promotedGameLink = "https://example.com/game";
	public static string packageName = "com.example.fighting";
	public static float timeWhenLastAdShowed;
	public static int shouldBannerShowInMatch = 0;

	/// <summary>
	/// Ads are on unless the "showAds" setting is turned off (0).
	/// </summary>
	public static bool shoudDisplayAds()
	{
		return UnityEngine.PlayerPrefs.GetInt("showAds", 1) == 1;
	}
}
