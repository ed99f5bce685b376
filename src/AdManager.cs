/*
 * Chooses which ads to show for the current game state, driven by AdConstants.currentState and
 * per-state config strings. ChangeState first checks AdConstants.shoudDisplayAds(), then walks
 * priority slots 0 to 7 and stores each slot in AdConstants.adPriorityNumber before calling that
 * state's handler. Each handler compares every network's config string for that state against the
 * current slot; a match shows or hides the banner through AdmobAdListener, or asks AdController on
 * the "UI" object for a static or video ad. An empty config string leaves that network off for the
 * state. Interstitial matches also require AdConstants.showAd, which ChangeState sets to true
 * before the walk. The game-over state can rotate its starting slot through
 * AdConstants.adGlobalPriority.
 */
using UnityEngine;
using System.Collections;

public class AdManager : MonoBehaviour {

	public AdManager()
	{
		
	}

	/// <summary>
	/// Keeps this manager across scene loads so that state changes from any scene can reach it.
	/// </summary>
	void Awake()
	{
		DontDestroyOnLoad(this);
	}
	void Start () 
	{
		// The coroutine is started by its string name, so renaming Hold also means changing this
		// string.
		StartCoroutine("Hold");
	}

	/// <summary>
	/// Waits two seconds and then ends without any other effect.
	/// </summary>
	IEnumerator Hold()
	{
			yield return new WaitForSeconds(2);
	}

	/// <summary>
	/// Callers must set AdConstants.currentState before calling, because every branch reads it
	/// here.
	/// </summary>
	public void ChangeState()
	{
		// The more-games state bypasses the display gate; every other state does nothing when
		// shoudDisplayAds() is false.
		if(AdConstants.currentState!=AdConstants.States.OnMoreGames && !AdConstants.shoudDisplayAds())
		{
			return;
		}
		
		if(AdConstants.currentState==AdConstants.States.OnMoreGames)
		{
			
			AdConstants.showAd=true;
			MoreGames();
		}
		
		else if(AdConstants.currentState==AdConstants.States.OnBecomeActive)
		{
			
			AdConstants.showAd=true;

			// Slots run from 0 to 7 in order, so a network configured "1" is tried before one
			// configured "4".
			for(int i=0;i<8;i++)
			{
				AdConstants.adPriorityNumber=i;
				OnBecomeActiveAd();
			}
		}
		
		// A second, separate if-chain starts below. States are single values, so at most one
		// branch of either chain does any work.
		Debug.Log("current state is. "+AdConstants.currentState);
		
		if((int)AdConstants.currentState==(int)AdConstants.States.OnGameOver)
		{
			
			AdConstants.showAd=true;
			
			// With global priority on, the 8 slots are visited in a rotated order. Example:
			// adGlobalPriority 3 gives 3,4,5,6,7,0,1,2, and the next game over starts at 4.
			if(AdConstants.onGameoverIsGlobalPriorityOn==1)
			{
				for(int i=AdConstants.adGlobalPriority;i<8;i++)
				{
					
					AdConstants.adPriorityNumber=i;
					OnGameoverAd();
					
				}
				
				for(int i=0;i<AdConstants.adGlobalPriority;i++)
				{
					AdConstants.adPriorityNumber=i;
					OnGameoverAd();
				}
				
				// The reset only catches exactly 8, so the counter stays in 0..7 only if it starts
				// in that range.
				AdConstants.adGlobalPriority++;
				
				if(AdConstants.adGlobalPriority==8)
				{
					AdConstants.adGlobalPriority=0;
				}
				
			}
			else
			{
				// Without rotation, game over uses the same fixed 0..7 order as the other states.
				for(int i=0;i<8;i++)
				{
					AdConstants.adPriorityNumber=i;
					OnGameoverAd();
				}
			}
			
			
			
		}
		else if(AdConstants.currentState==AdConstants.States.OnHalfSummaryMenu)
		{
			AdConstants.showAd=true;
			for(int i=0;i<8;i++)
			{
				AdConstants.adPriorityNumber=i;
				OnHalfSummaryMenuAd();
			}
		}
		else if(AdConstants.currentState==AdConstants.States.OnPause)
		{
			AdConstants.showAd=true;
			
			
			for(int i=0;i<8;i++)
			{
				AdConstants.adPriorityNumber=i;
				OnPauseAd();
			}
		}
		else if(AdConstants.currentState==AdConstants.States.OnPlaying)
		{
			AdConstants.showAd=true;
			for(int i=0;i<8;i++)
			{
				AdConstants.adPriorityNumber=i;
				OnPlayingAd();
			}
		}
		else if(AdConstants.currentState==AdConstants.States.OnMainMenu)
		{
			AdConstants.showAd=true;
			
			for(int i=0;i<8;i++)
			{
				AdConstants.adPriorityNumber=i;
				OnMainMenuAd();
			}
		}
		
		
	}

	/// <summary>
	/// Runs once per slot. Every network here goes through ShowVideoAd, unlike the other state
	/// handlers, which use ShowStaticAd for the first three networks.
	/// </summary>
	public void OnGameoverAd()
	{
		
				Debug.Log(" adprioerty "+AdConstants.adPriorityNumber+" global  "+AdConstants.adGlobalPriority);

		// The banner value does two jobs: it must equal the slot, and 0 means hide. So "0" hides
		// the banner at slot 0 and "k" shows it at slot k. The banner check ignores showAd.
		if(AdConstants.onGameoverBanner!=string.Empty && int.Parse(AdConstants.onGameoverBanner)==AdConstants.adPriorityNumber)
		{
			if(int.Parse(AdConstants.onGameoverBanner)==0)
			{
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdmobAdListener>().HideBannerAd();
			}
			else
			{
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdmobAdListener>().ShowBannerAd();
			}
			
			
		}
		
		
		// showAd is read anew for each network, so if a shown ad clears it, later networks in this
		// slot and all later slots are skipped; if it stays true, two networks set to the same
		// slot are both called, in the order below.
		if(AdConstants.onGameoverAdmobAd!=string.Empty && int.Parse(AdConstants.onGameoverAdmobAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			// Video codes used here: 1 Admob, 4 Adcolony, 5 Unity, 6 Vungle, 3 Facebook, 2
			// Chartboost.
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowVideoAd(1);
		}
		

		if(AdConstants.onGameoverAdColonyAd!=string.Empty && int.Parse(AdConstants.onGameoverAdColonyAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowVideoAd(4);
		}
		
		
		if(AdConstants.onGameoverUnityAd!=string.Empty && int.Parse(AdConstants.onGameoverUnityAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowVideoAd(5);
		}
		
		
		if(AdConstants.onGameoverVungleAd!=string.Empty && int.Parse(AdConstants.onGameoverVungleAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowVideoAd(6);
		}
		
		
		if(AdConstants.onGameoverFacebookAd!=string.Empty && int.Parse(AdConstants.onGameoverFacebookAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowVideoAd(3);
		}
		
		
		if(AdConstants.onGameoverChartboostAd!=string.Empty && int.Parse(AdConstants.onGameoverChartboostAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowVideoAd(2);
		}
		

	}

	

	/// <summary>
	/// Same slot-matching pattern, but Admob, Chartboost and Facebook use the static path (codes 1
	/// to 3) and the other networks use video codes 4 to 6.
	/// </summary>
	public void OnPlayingAd()
	{
		Debug.Log(" enter . priority number "+AdConstants.adPriorityNumber+" show ad "+AdConstants.showAd);
		if(AdConstants.onPlayingBanner!=string.Empty && int.Parse(AdConstants.onPlayingBanner)==AdConstants.adPriorityNumber)
		{
			if(int.Parse(AdConstants.onPlayingBanner)==0)
			{
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdmobAdListener>().HideBannerAd();
			}
			else
			{
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdmobAdListener>().ShowBannerAd();
			}
			
		}
		
		
		// Example: onPlayingAdmobAd "2" and onPlayingUnityAd "5" show the Admob static ad at slot
		// 2, then the Unity video at slot 5 if showAd is still true.
		if(AdConstants.onPlayingAdmobAd!=string.Empty && int.Parse(AdConstants.onPlayingAdmobAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowStaticAd(1);
		}
		
		
		if(AdConstants.onPlayingChartboostAd!=string.Empty && int.Parse(AdConstants.onPlayingChartboostAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowStaticAd(2);
		}
		
		
		if(AdConstants.onPlayingFacebookAd!=string.Empty && int.Parse(AdConstants.onPlayingFacebookAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowStaticAd(3);
		}

		if(AdConstants.onPlayingAdColonyAd!=string.Empty && int.Parse(AdConstants.onPlayingAdColonyAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowVideoAd(4);
		}
		
		
		if(AdConstants.onPlayingUnityAd!=string.Empty && int.Parse(AdConstants.onPlayingUnityAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowVideoAd(5);
		}
		
		
		if(AdConstants.onPlayingVungleAd!=string.Empty && int.Parse(AdConstants.onPlayingVungleAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowVideoAd(6);
		}
		

	}

	/// <summary>
	/// Main-menu handler; it has the same banner rule and code mapping as OnPlayingAd.
	/// </summary>
	public void OnMainMenuAd()
	{
		if(AdConstants.onMainMenuBanner!=string.Empty && int.Parse(AdConstants.onMainMenuBanner)==AdConstants.adPriorityNumber)
		{
			if(int.Parse(AdConstants.onMainMenuBanner)==0)
			{
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdmobAdListener>().HideBannerAd();
			}
			else
			{
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdmobAdListener>().ShowBannerAd();
			}
			
		}
		
		
		if(AdConstants.onMainMenuAdmobAd!=string.Empty && int.Parse(AdConstants.onMainMenuAdmobAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowStaticAd(1);
		}
		
		
		if(AdConstants.onMainMenuChartboostAd!=string.Empty && int.Parse(AdConstants.onMainMenuChartboostAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowStaticAd(2);
		}
		
		
		if(AdConstants.onMainMenuFacebookAd!=string.Empty && int.Parse(AdConstants.onMainMenuFacebookAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowStaticAd(3);
		}
		

		
		if(AdConstants.onMainMenuAdColonyAd!=string.Empty && int.Parse(AdConstants.onMainMenuAdColonyAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowVideoAd(4);
		}
		
		
		if(AdConstants.onMainMenuUnityAd!=string.Empty && int.Parse(AdConstants.onMainMenuUnityAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowVideoAd(5);
		}
		
		
		if(AdConstants.onMainMenuVungleAd!=string.Empty && int.Parse(AdConstants.onMainMenuVungleAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowVideoAd(6);
		}
		
		
	}

	/// <summary>
	/// Handler for becoming active; it has the same banner rule and code mapping as OnPlayingAd.
	/// </summary>
	public void OnBecomeActiveAd()
	{
		if(AdConstants.onBecomeActiveBanner!=string.Empty && int.Parse(AdConstants.onBecomeActiveBanner)==AdConstants.adPriorityNumber)
		{
			if(int.Parse(AdConstants.onBecomeActiveBanner)==0)
			{
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdmobAdListener>().HideBannerAd();
			}
			else
			{
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdmobAdListener>().ShowBannerAd();
			}
			
		}
		
		
		if(AdConstants.onBecomeActiveAdmobAd!=string.Empty && int.Parse(AdConstants.onBecomeActiveAdmobAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowStaticAd(1);
		}
		
		
		if(AdConstants.onBecomeActiveChartboostAd!=string.Empty && int.Parse(AdConstants.onBecomeActiveChartboostAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowStaticAd(2);
		}
		
		
		if(AdConstants.onBecomeActiveFacebookAd!=string.Empty && int.Parse(AdConstants.onBecomeActiveFacebookAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowStaticAd(3);
		}
		
		
		
		if(AdConstants.onBecomeActiveAdColonyAd!=string.Empty && int.Parse(AdConstants.onBecomeActiveAdColonyAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowVideoAd(4);
		}
		
		
		if(AdConstants.onBecomeActiveUnityAd!=string.Empty && int.Parse(AdConstants.onBecomeActiveUnityAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowVideoAd(5);
		}
		
		
		if(AdConstants.onBecomeActiveVungleAd!=string.Empty && int.Parse(AdConstants.onBecomeActiveVungleAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowVideoAd(6);
		}

	}

	
	/// <summary>
	/// Pause handler; it has the same banner rule and code mapping as OnPlayingAd.
	/// </summary>
	public void OnPauseAd()
	{
		if(AdConstants.onPauseBanner!=string.Empty && int.Parse(AdConstants.onPauseBanner)==AdConstants.adPriorityNumber)
		{
			if(int.Parse(AdConstants.onPauseBanner)==0)
			{
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdmobAdListener>().HideBannerAd();
			}
			else
			{
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdmobAdListener>().ShowBannerAd();
			}
			
		}
		
		if(AdConstants.onPauseAdmobAd!=string.Empty && int.Parse(AdConstants.onPauseAdmobAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowStaticAd(1);
		}
		
		
		if(AdConstants.onPauseChartboostAd!=string.Empty && int.Parse(AdConstants.onPauseChartboostAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowStaticAd(2);
		}


		
		
		if(AdConstants.onPauseFacebookAd!=string.Empty && int.Parse(AdConstants.onPauseFacebookAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowStaticAd(3);
		}

		
		if(AdConstants.onPauseAdColonyAd!=string.Empty && int.Parse(AdConstants.onPauseAdColonyAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowVideoAd(4);
		}
		
		
		if(AdConstants.onPauseUnityAd!=string.Empty && int.Parse(AdConstants.onPauseUnityAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowVideoAd(5);
		}
		
		
		if(AdConstants.onPauseVungleAd!=string.Empty && int.Parse(AdConstants.onPauseVungleAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowVideoAd(6);
		}
		

	}

	/// <summary>
	/// Half-summary handler; it has the same banner rule and code mapping as OnPlayingAd.
	/// </summary>
	public void OnHalfSummaryMenuAd()
	{
		if(AdConstants.onHalfSummaryMenuBanner!=string.Empty && int.Parse(AdConstants.onHalfSummaryMenuBanner)==AdConstants.adPriorityNumber)
		{
			if(int.Parse(AdConstants.onHalfSummaryMenuBanner)==0)
			{
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdmobAdListener>().HideBannerAd();
			}
			else
			{
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdmobAdListener>().ShowBannerAd();
			}
			
		}
		
		
		if(AdConstants.onHalfSummaryMenuAdmobAd!=string.Empty && int.Parse(AdConstants.onHalfSummaryMenuAdmobAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowStaticAd(1);
		}
		
		
		if(AdConstants.onHalfSummaryMenuChartboostAd!=string.Empty && int.Parse(AdConstants.onHalfSummaryMenuChartboostAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowStaticAd(2);
		}

		
		if(AdConstants.onHalfSummaryMenuFacebookAd!=string.Empty && int.Parse(AdConstants.onHalfSummaryMenuFacebookAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowStaticAd(3);
		}

		
		if(AdConstants.onHalfSummaryMenuAdColonyAd!=string.Empty && int.Parse(AdConstants.onHalfSummaryMenuAdColonyAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowVideoAd(4);
		}
		
		
		if(AdConstants.onHalfSummaryMenuUnityAd!=string.Empty && int.Parse(AdConstants.onHalfSummaryMenuUnityAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowVideoAd(5);
		}
		
		
		if(AdConstants.onHalfSummaryMenuVungleAd!=string.Empty && int.Parse(AdConstants.onHalfSummaryMenuVungleAd)==AdConstants.adPriorityNumber && AdConstants.showAd)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowVideoAd(6);
		}
		


	}

	
	/// <summary>
	/// Reached from ChangeState without the shoudDisplayAds gate. It needs an AdController on the
	/// "UI" object.
	/// </summary>
	public void MoreGames()
	{
		GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowMoreGames();
	}
	
	
	
}
