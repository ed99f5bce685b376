/*
 * Shows a popup stating how many coins are required. Start reads the static requiredCoins once, so
 * it must be set before the dialog starts, and both buttons destroy the dialog's root object.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsAlertDialog : MonoBehaviour {

	public static int requiredCoins;
	public Text requiredCoinsLabel;
	
	// Use this for initialization
	void Start () {
		requiredCoinsLabel.text = requiredCoins + "";
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void WatchVideoAdsClicked()
	{
		GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowRewardedVideo ();
		Destroy (this.transform.root.gameObject);
	}

	public void exitButton()
	{
		Destroy (this.transform.root.gameObject);
	}
}
