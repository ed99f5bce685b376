/*
 * Builds the sudden-death ladder from the saved knockout count. Start sets the bridge's enemyIndex
 * to one past that count, then labels each slot with a character name and a descending rank.
 * Earlier slots are marked K.O, the current slot Fight, and later slots Locked. The Next button
 * opens the versus menu until 8 knockouts are reached; after that it asks through the shared alert
 * dialog whether to start over.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuddenDeathTournamentScript : MonoBehaviour {
	public GameObject[] locked;
	public Text[] playerNames;
	public Text[] playerRank;
	public Text[] playerstatus;
	public Text message;
	public Text totalKOTeamsLabel;
	public Font bloodyFonts;
	public GameObject[] Players;
	public GameObject nextBtn;

	// Use this for initialization
	void Start () {

			// With 3 knockouts, enemyIndex becomes 4; the message check below compares this value
			// with 9.
			UFEBridgeScript.instance.enemyIndex = UFEGameConstants.getKnockoutMatchNumber () + 1;
			Debug.Log ("asd:" + UFEBridgeScript.instance.enemyIndex);
				totalKOTeamsLabel.text = "" + UFEGameConstants.getKnockoutMatchNumber ();

		if (AdConstants.shouldBannerShowInMatch == 1 && GameObject.FindGameObjectWithTag ("UI") != null) {
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowBannerAd ();
		}

		// Slots are filled only while the count is no larger than Players.Length, and the three
		// Text arrays need at least that many entries. Slot i shows character i+1, so character 0
		// is never listed. Ranks count down: with 8 slots, slot 0 is rank 8 and slot 7 is rank 1.
		if (UFEGameConstants.getKnockoutMatchNumber () <= Players.Length) {
			Debug.Log ( Players.Length);
						for (int i = 0; i <= Players.Length-1; i++) {
								playerNames[i].text = UFE.config.characters [i + 1].characterName;
								playerRank [i].text = "" + (Players.Length-(i));
						}

						for (int i = 0; i <= Players.Length-1; i++) {
								if (UFEGameConstants.getKnockoutMatchNumber () >= 0) {
										// With 2 knockouts, slots 0 and 1 show K.O, slot 2 shows
										// Fight and the rest show Locked.
										if (i < UFEGameConstants.getKnockoutMatchNumber ()) {
												playerstatus [i].text = "K.O";

												playerstatus [i].fontSize = 25;
												playerstatus [i].color = Color.red;
												playerstatus [i].font = bloodyFonts;
										} else if (i == UFEGameConstants.getKnockoutMatchNumber ()) {
													playerstatus [i].fontSize = 20;
													playerstatus [i].color = Color.green;
													playerstatus [i].text = "Fight";

										} else {
												playerstatus [i].fontSize = 18;
												playerstatus [i].color = Color.gray;
												playerstatus [i].text = "Locked";
										}
						}
				}
		}


		// A value of 9 (eight knockouts, the last pair beaten) shows the win message. Lower values
		// show the prompt, and higher ones the knocked-out message.
		if (UFEBridgeScript.instance.enemyIndex == 9) {
			message.text = "Congratulations!!!\n You knocked out all rivals.";
		} else if (UFEBridgeScript.instance.enemyIndex < 9) {
			message.text = "Knockout all enemies.";
		} else {
			message.text = "You are knocked out !!!";
		}
		UFEBridgeScript.instance.HeaderMenu.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void backButtonClicked()
	{
		UFEBridgeScript.state = UFEBridgeScript.MenuState.MAIN_MENU;
		Instantiate(Resources.Load("Menus/MainMenu") );
		Destroy(this.transform.root.gameObject);
	}

	public void nextButtonClicked()
	{
		Debug.Log ("////nextButtonClicked");
		// Below 8 knockouts another match remains; otherwise the dialog offers a restart.
		if(UFEGameConstants.getKnockoutMatchNumber()<8){
			Debug.Log ("////nextButtonClicked1");
			Instantiate(Resources.Load("SubMenus/VersusMenu") );
			Destroy(this.transform.root.gameObject);
		}else{
			Debug.Log ("////nextButtonClicked2");
			// The handler is attached to the static event before the dialog is created, so a
			// confirm click reaches this screen.
			AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
			AlertDialogManager.descriptionText = "you knockout all enemies, want to play again?";
			AlertDialogManager.enableCloseButton = true;
			AlertDialogManager.shouldShowCoinWidget = false;
			Instantiate (Resources.Load ("SubMenus/AlertDialog"));
		}
	}

	private void AlertDialogConfirmButtonClicked()
	{
		
		// Zeroing the saved count makes the next ladder start again at slot 0 before control
		// returns to the main menu.
		UFEGameConstants.setKnockoutMatchNumber(0);
		restartSuddenDeathTournament();

	}

	private void restartSuddenDeathTournament()
	{
		UFEBridgeScript.instance.mainMenuCalled();


		Destroy(this.transform.root.gameObject);
	}
}
