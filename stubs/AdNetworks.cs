// Stand-in for the six ad networks' plugins (AdMob, Chartboost, Facebook, AdColony, Unity Ads, Vungle),
// written from the game's calls: an ad is "shown" by printing it, and a rewarded video is watched to the end.
using UnityEngine;

public class AdNetworkListener : MonoBehaviour
{
	public bool bannerRequested, bannerShown;

	protected virtual string NetworkName { get { return GetType().Name.Replace("AdListener", ""); } }

	public virtual void ShowStaticAd() { Shown("static ad"); }
	public virtual void ShowVideoAd() { Shown("video ad"); }

	public virtual void ShowRewardedVideo()
	{
		Shown("rewarded video");
		AdConstants.sawRewardedAd = true;
		AdController controller = GetComponent<AdController>();
		if (controller != null) controller.GaveReward();
	}

	public virtual void RequestBannerAd() { bannerRequested = true; Debug.Log(NetworkName + ": banner requested"); }
	public virtual void ShowBannerAd() { bannerShown = true; Debug.Log(NetworkName + ": banner shown"); }
	public virtual void HideBannerAd() { bannerShown = false; Debug.Log(NetworkName + ": banner hidden"); }

	protected void Shown(string kind)
	{
		Debug.Log(NetworkName + ": " + kind + " shown");
		AdConstants.showAd = false;
	}
}

public class AdmobAdListener : AdNetworkListener { }
public class ChartboostAdListener : AdNetworkListener { }
public class FacebookAdListener : AdNetworkListener { }
public class AdcolonyAdListener : AdNetworkListener { }
public class UnityAdListener : AdNetworkListener { }

public class VungleAdListener : AdNetworkListener
{
	// Vungle's video is the rewarded one while the game asks for a reward.
	public override void ShowVideoAd()
	{
		if (AdConstants.isRewardedAd) ShowRewardedVideo();
		else base.ShowVideoAd();
	}
}
