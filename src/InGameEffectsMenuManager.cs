/*
 * Shows full-screen overlays for the own player and the opponent through a scene singleton reached
 * via instance. Each display call waits 0.2 s, activates its overlay and fades it to half alpha
 * over 0.7 s; iTween's completion callback then resets the alpha to zero and hides it. The
 * low-power overlay is switched on and off directly, with no fade.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameEffectsMenuManager : MonoBehaviour {

	public GameObject ownPlayerBlood;
	public GameObject opponentPlayerBlood;
	public GameObject ownPlayerLowPowerBlood;

	static InGameEffectsMenuManager mInstance = null;	
	
	public static InGameEffectsMenuManager instance 
	{
		get { return mInstance; }
	}

	public void Awake() 
	{
		// The first instance is kept; a later one, for example from a reloaded scene, destroys its
		// own object so that instance keeps pointing at the first.
		if(mInstance == null) 
		{
			mInstance = this;
		} 
		else 
		{
			// e.g. Scene is re-loaded whereby creating a new one of these object therefore destroy it as a singleton
			Debug.Log ("DESTROY");
			Destroy(this.gameObject);
		}	
	}

	// Use this for initialization
	void Start () {
	
	}
	#region  Own Team Effects
	// own Player Blood Effect
	public void displayOwnPlayerBoold(){
		// Invoke looks up the method by name, so renaming showOwnPlayerBoold stops this call from
		// finding it.
		Invoke ("showOwnPlayerBoold",0.2f);
	}

		void showOwnPlayerBoold(){
			ownPlayerBlood.SetActive (true);
			// The completion callback is found by name on this object and sets alpha back to zero
			// before deactivating, so the next display starts fully transparent.
			iTween.FadeTo(ownPlayerBlood, iTween.Hash("alpha", 0.5f,"Time", 0.7f,"oncompletetarget", gameObject, "oncomplete", "hideOwnPlayerBoold"));
		}

	void hideOwnPlayerBoold(){
		iTween.FadeTo (ownPlayerBlood, iTween.Hash ("alpha", 0, "Time", 0f));
		ownPlayerBlood.SetActive (false);
	}
	#endregion

	#region  opponent Team Effects
	// Opponent Player Blood Effect
	public void displayOpponentPlayerBoold(){
		Invoke ("showOpponentPlayerBoold",0.2f);
	}
	
		void showOpponentPlayerBoold(){
			opponentPlayerBlood.SetActive (true);
			iTween.FadeTo(opponentPlayerBlood, iTween.Hash("alpha", 0.5f,"Time", 0.7f,"oncompletetarget", gameObject, "oncomplete", "hideOpponentPlayerBoold"));
		}

	void hideOpponentPlayerBoold(){
		iTween.FadeTo (opponentPlayerBlood, iTween.Hash ("alpha", 0, "Time", 0f));
		opponentPlayerBlood.SetActive (false);
	}
	#endregion

	#region Own Team Low Power
	// own Player Low Power Effect
	public void displayOwnLowPowerSprite(){
		ownPlayerLowPowerBlood.SetActive (true);
	}
	
	public void hideOwnLowPowerSprite(){
		ownPlayerLowPowerBlood.SetActive (false);
	}
	#endregion
}
