/*
 * Routes ad requests to per-network listener components on the GameObject tagged "UI", choosing
 * the network by a small integer code. ShowStaticAd, ShowVideoAd and DecideRewardedVideoAd each
 * map their own code set to a listener, and the other methods build on them. Shared state lives in
 * AdConstants static fields: showAd and isRewardedAd steer a rewarded-video attempt, sawRewardedAd
 * gates GaveReward, and timeWhenLastAdShowed is stamped by ShowMoreGames. Every dispatch looks up
 * the "UI" object again, so that object must carry the listener for the chosen code when the call
 * is made.
 */
using UnityEngine;
using System;

public class AdController : MonoBehaviour
{
	public GameObject HUD;
	int try3Times;
		bool isShowCrossPromoAd ;
	
	void Start()
	{
		// Keeps this controller across scene loads, so callers in later scenes can still reach it.
		DontDestroyOnLoad(this);
	}
	/// <summary>
	/// Draws a test panel of ad buttons; Unity calls OnGUI only by that exact name, so this method
	/// draws only when other code calls it.
	/// </summary>
	public void OnGUIss()
	{
		GUIStyle fpsStyle= new GUIStyle();
		Rect fpsRect=new Rect(0,0,Screen.width,Screen.height);
		fpsStyle.alignment=TextAnchor.LowerRight;
		fpsStyle.fontSize=(int)(Screen.height*0.06);
		fpsStyle.normal.textColor= new Color(0.0f, 0.0f, 0.5f,1f);
		
		string text=string.Format("{0:0.} fps",string.Empty);
		GUI.Label(fpsRect,text,fpsStyle);
		
		// Sizes scale with the screen: on a 1920x1080 screen, buttons are 672x162 px with a font
		// size of 67, in columns at x=192 and x=1056.
		GUI.skin.button.fontSize = (int)(0.035f * Screen.width);
		
		float buttonWidth=Screen.width*0.35f;
		float buttonHeight=Screen.height*0.15f;
		
		float leftPos=Screen.width*0.1f;
		float rightPos=Screen.width*0.55f;
		
		// Rows step by 17.5% of the height while buttons are 15% tall, which leaves a 2.5% gap
		// between rows.
		Rect butt1=new Rect(leftPos,Screen.height*0.05f,buttonWidth,buttonHeight);
		if(GUI.Button(butt1,"show facebook interstiatl"))
		{
			ShowStaticAd(3);
		}
		
		Rect butt2=new Rect(leftPos,Screen.height*0.225f,buttonWidth,buttonHeight);
		if(GUI.Button(butt2,"show unity ad"))
		{
			ShowVideoAd(5);
		}
		
		Rect butt3=new Rect(leftPos,Screen.height*0.4f,buttonWidth,buttonHeight);
		if(GUI.Button(butt3,"show adcolnoy ad"))
		{
			ShowVideoAd(4);
		}
		
		
		Rect butt4=new Rect(leftPos,Screen.height*0.575f,buttonWidth,buttonHeight);
		if(GUI.Button(butt4,"show admob video"))
		{
			ShowStaticAd(1);
		}
		
		Rect butt5=new Rect(leftPos,Screen.height*0.75f,buttonWidth,buttonHeight);
		if(GUI.Button(butt5,"Show chartboost video"))
		{
			ShowStaticAd(2);
		}
		
		Rect butt6=new Rect(rightPos,Screen.height*0.05f,buttonWidth,buttonHeight);
		if(GUI.Button(butt6,"Show Unity rewarded"))
		{		
			DecideRewardedVideoAd(2);
		}
		
		Rect butt7=new Rect(rightPos,Screen.height*0.225f,buttonWidth,buttonHeight);
		if(GUI.Button(butt7,"show vungle  ad "))
		{	
			ShowVideoAd(6);
		}
		
		
		
		Rect butt9=new Rect(rightPos,Screen.height*0.4f,buttonWidth,buttonHeight);
		// These two buttons show live AdConstants values each time the panel is drawn; clicking
		// them runs an empty body.
		if(GUI.Button(butt9,"Total coins now  "+AdConstants.testCoins))
		{		

		}
		
		Rect butt11=new Rect(rightPos,Screen.height*0.575f,buttonWidth,buttonHeight);
		if(GUI.Button(butt11,"isrewarded"+AdConstants.isRewardedAd))
		{
		}
		
		
		Rect lebl1=new Rect(rightPos,Screen.height*(0.925f),buttonWidth,Screen.height*0.05f);
		
		GUI.Label(lebl1,string.Empty);
	}
	
	/// <summary>
	/// Preference 1 and 2 open a stored link, and 3 plays a video through code 1 (AdmobAdListener);
	/// any other value opens nothing.
	/// </summary>
	public void ShowMoreGames()
	{
		if(AdConstants.moreGamesPreferenceItem==1)
		{
			Application.OpenURL(AdConstants.developerAccountLink);
		}
		else if(AdConstants.moreGamesPreferenceItem==2)
		{
			Application.OpenURL(AdConstants.promotedGameLink);
		}
		else if(AdConstants.moreGamesPreferenceItem==3)
		{
			ShowVideoAd(1);
		}
		
		// The timestamp is updated even when no branch ran.
		AdConstants.timeWhenLastAdShowed=Time.time;
	}
	
	/// <summary>
	/// Codes: 1 AdmobAdListener, 2 ChartboostAdListener, 3 FacebookAdListener; any other number
	/// does nothing.
	/// </summary>
	public void ShowStaticAd(int num)
	{
		switch(num)
		{
		case 1:
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdmobAdListener>().ShowStaticAd();
			break;

		case 2:
			GameObject.FindGameObjectWithTag("UI").GetComponent<ChartboostAdListener>().ShowStaticAd();
			break;

		case 3:
			GameObject.FindGameObjectWithTag("UI").GetComponent<FacebookAdListener>().ShowStaticAd();
			break;
		}
	}
	
	/// <summary>
	/// Codes: 1 Admob, 2 Chartboost, 3 Facebook, 4 Adcolony, 5 Unity, 6 Vungle listener; other
	/// numbers fall to default and do nothing.
	/// </summary>
	public void ShowVideoAd(int num)
	{
		
		switch(num)
		{
		case 1:
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdmobAdListener>().ShowVideoAd();
			break;

		case 2:
			GameObject.FindGameObjectWithTag("UI").GetComponent<ChartboostAdListener>().ShowVideoAd();
			break;

		case 3:
			GameObject.FindGameObjectWithTag("UI").GetComponent<FacebookAdListener>().ShowVideoAd();
			break;

		case 4:
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdcolonyAdListener>().ShowVideoAd();
			break;

		case 5:
			GameObject.FindGameObjectWithTag("UI").GetComponent<UnityAdListener>().ShowVideoAd();
			break;

		case 6:
			GameObject.FindGameObjectWithTag("UI").GetComponent<VungleAdListener>().ShowVideoAd();
			break;
		default:
			break;
		}
		
		

	}
	
	/// <summary>
	/// This code set differs from ShowVideoAd: 1 Adcolony rewarded, 2 Unity rewarded, and 3 the
	/// plain Vungle video.
	/// </summary>
	public void DecideRewardedVideoAd(int num)
	{
		// isRewardedAd is set before dispatch, so the listener already sees it as true when its
		// show call runs.
		AdConstants.isRewardedAd=true;

		switch(num)
		{
		
		case 1:
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdcolonyAdListener>().ShowRewardedVideo();
			break;
			
		case 2:
			GameObject.FindGameObjectWithTag("UI").GetComponent<UnityAdListener>().ShowRewardedVideo();
			break;

			
		case 3:
			GameObject.FindGameObjectWithTag("UI").GetComponent<VungleAdListener>().ShowVideoAd();
			break;
			
			
		default: break;
		}
	}
	
	
	public void ShowRewardedVideo()
	{
		// One DecideRewardedVideoAd attempt is made per '+'-separated network number, in the
		// configured order. Numbers that match no case do nothing.
		string[] adProfArray=AdConstants.rewardVideoPref.Split('+');
		// Clearing sawRewardedAd first means a reward from an earlier video cannot carry over to
		// this sequence.
		AdConstants.sawRewardedAd=false;

		AdConstants.showAd=true;
		AdConstants.isRewardedAd=true;
		
		// Example: rewardVideoPref "2+1" tries Unity, then Adcolony, unless showAd turns false
		// after the first call; a non-numeric part such as the empty one in "2+" makes int.Parse
		// throw.
		for(int i=0;AdConstants.showAd && i<adProfArray.Length;i++)
		{
			Debug.Log("cvcc "+i);
			DecideRewardedVideoAd(int.Parse(adProfArray[i]));
		}
		
		// After the sequence, isRewardedAd always ends false, so it reads true only while the
		// attempts are running.
		if(AdConstants.isRewardedAd)
		{
			AdConstants.isRewardedAd=false;
		}
	}
	
	
	/// <summary>
	/// Grants 10 coins once per watched rewarded video. The flag is cleared before the coins are
	/// added, so a second call adds nothing until sawRewardedAd is set again.
	/// </summary>
	public void GaveReward()
	{
		if(AdConstants.sawRewardedAd)
		{
			AdConstants.sawRewardedAd=false;
			AdConstants.testCoins+=10;
			GameConstants.updateCoins(GameConstants.getCoins()+10);
			// The header refresh is skipped when no "Header" object exists, but the coins are
			// still saved.
			if(GameObject.FindGameObjectWithTag("Header")!=null)
			{
				GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
			}
		}
	}


	/// <summary>
	/// All three banner calls go to AdmobAdListener, whichever network the interstitials use.
	/// </summary>
	public void RequestBannerAd()
	{
		GameObject.FindGameObjectWithTag("UI").GetComponent<AdmobAdListener>().RequestBannerAd();
	}

	public void ShowBannerAd()
	{
		GameObject.FindGameObjectWithTag("UI").GetComponent<AdmobAdListener>().ShowBannerAd();
	}

	public void HideBannerAd()
	{
		Debug.Log("assssdd");
		GameObject.FindGameObjectWithTag("UI").GetComponent<AdmobAdListener>().HideBannerAd();
	}
}
