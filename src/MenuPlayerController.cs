using UnityEngine;

public class MenuPlayerController : MonoBehaviour {

	public GameObject player;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Hides the menu fighter while the fight or versus menu is showing and shows it in every
		// other state.
		if (UFEBridgeScript.state == UFEBridgeScript.MenuState.FIGHT_MENU||UFEBridgeScript.state == UFEBridgeScript.MenuState.VERSUS_MENU) {
			player.SetActive (false);
		}
		else{
			player.SetActive (true);
		}

	}
}
