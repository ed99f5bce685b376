/*
 * Builds the pre-fight versus screen. In Awake it works out the two opponent indices from the game
 * mode, has UFEBridgeScript set up both fighters, and spawns two display models that later screens
 * find by the tags Player3 and Player4. It then fills the health and gauge sliders. The buttons
 * either go back to the mode's menu and tear down those models, or open the warm-up menu that
 * reuses them. addHealth and addPower spend coins to raise the player's stored life and gauge
 * values.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using CharacterInfoEditor;

public class VersusMenuListener : MonoBehaviour {

	public Text player1Name;
	public Text player2Name;

	public GameObject instruction;
	public Text instructionText;
    public CharacterInfo myInfo;
    public  Slider ownhealth;
    public Slider enemyHealth;
    public Slider ownGauge;
    public Slider enemyGauge;

	void Awake()
	{
        player1Name.text = GameConstants.getTempPlayerName();
		UFEBridgeScript.instance.setCameraToInitialPosition ();

		UFEBridgeScript.state = UFEBridgeScript.MenuState.VERSUS_MENU;

		// Knockout rows are addressed by enemyIndex minus one. enemy2Index must be read before
		// enemyIndex is overwritten with column 0 of the same row; for example, enemyIndex 3 reads
		// row 2 for both.
		if (UFE.gameMode == GameMode.KnockoutMode) {
			UFEBridgeScript.instance.enemyIndex =  UFEBridgeScript.instance.enemyIndex;
			UFEBridgeScript.instance.enemy2Index = GameConstants.KnouckoutPairs[UFEBridgeScript.instance.enemyIndex - 1, 1];
			UFEBridgeScript.instance.enemyIndex = GameConstants.KnouckoutPairs[UFEBridgeScript.instance.enemyIndex - 1, 0];
		} else if (UFE.gameMode == GameMode.MapMode) {
			// Each map episode after the first shifts the row by 11 levels. Episode 3 at
			// MapLevelNo 5 gives Player1index 27, so row 26 of OpponentsPairs supplies both
			// opponents; any other episode uses MapLevelNo unchanged.
			if (Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.Episode == 2) {

				GameConstants.Player1index = GameConstants.MapLevelNo + 11;
				UFEBridgeScript.instance.enemyIndex = GameConstants.OpponentsPairs [GameConstants.Player1index - 1, 0];
				UFEBridgeScript.instance.enemy2Index = GameConstants.OpponentsPairs [GameConstants.Player1index - 1, 1];

			} else if (Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.Episode == 3) {
				
				GameConstants.Player1index = GameConstants.MapLevelNo + 22;
				UFEBridgeScript.instance.enemyIndex = GameConstants.OpponentsPairs [GameConstants.Player1index - 1, 0];
				UFEBridgeScript.instance.enemy2Index = GameConstants.OpponentsPairs [GameConstants.Player1index - 1, 1];
			} else if (Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.Episode == 4) {
				
				GameConstants.Player1index = GameConstants.MapLevelNo + 33;
				UFEBridgeScript.instance.enemyIndex = GameConstants.OpponentsPairs [GameConstants.Player1index - 1, 0];
				UFEBridgeScript.instance.enemy2Index = GameConstants.OpponentsPairs [GameConstants.Player1index - 1, 1];
			} else {
				GameConstants.Player1index = GameConstants.MapLevelNo;
				UFEBridgeScript.instance.enemyIndex = GameConstants.OpponentsPairs [GameConstants.Player1index - 1, 0];
				UFEBridgeScript.instance.enemy2Index = GameConstants.OpponentsPairs [GameConstants.Player1index - 1, 1];
			}
		}

		// Both configured characters are cleared before selectMyPlayer and InstantiateEnemy run.
		// The writes to player1Character further down rely on selectMyPlayer assigning it again.
		UFE.config.player1Character = null;
		UFE.config.player2Character = null;

		UFEBridgeScript.instance.selectMyPlayer();

		UFEBridgeScript.instance.InstantiateEnemy ();
		player2Name.text = UFEBridgeScript.instance.enemyName;

		//--------------------------------------------------------------------------------------

		int enemyIndex = GameConstants.getCurrentPlayer2() - 12;
		int myIndex = GameConstants.getCurrentPlayer() - 12;

		GameObject player1 = (GameObject)Instantiate (Resources.Load(("Players/"+enemyIndex)));
		player1.transform.localRotation = Quaternion.Euler(0,140,0);
		player1.transform.localScale = new Vector3(28,28,28);
		// The Player3 and Player4 tags let WarmUpPlayersMenuListener and backButtonClicked find
		// these models after this method returns.
		player1.tag = "Player3";
		Animator anim = player1.GetComponent<Animator> ();
		anim.runtimeAnimatorController = (RuntimeAnimatorController)Resources.Load ("Players/Karatte");
		player1.transform.localRotation = Quaternion.Euler(0,130,0);
		// Starts off to the left at x -8, and iTween slides it to x -3.5 over one second; the
		// second model mirrors this, moving from x 8 to 4.
		player1.transform.localPosition = new Vector3(-8f,1f,-1.5f);
		iTween.MoveTo (player1, iTween.Hash ("x", -3.5f, "time", 1f));
		anim.Play ("Idle");

		GameObject player2 = (GameObject)Instantiate (Resources.Load(("Players/"+UFEBridgeScript.instance.enemy2Index)));
		player2.transform.localRotation = Quaternion.Euler(0,-140,0);
		player2.transform.localScale = new Vector3(28,28,28);
		player2.tag = "Player4";
		Animator anim2 = player2.GetComponent<Animator> ();
        anim2.runtimeAnimatorController = (RuntimeAnimatorController)Resources.Load ("Players/Karatte");
        player2.transform.localRotation = Quaternion.Euler(0,-130,0);
		player2.transform.localPosition = new Vector3(8f,1f,-1.5f);
		iTween.MoveTo (player2, iTween.Hash ("x", 4f, "time", 1f));
		anim2.Play ("Idle");

        // Life and gauge come from the values stored per player, which are the same values
        // addHealth and addPower write back.
        UFE.config.player1Character.lifePoints = GameConstants.getHealth(GameConstants.getCurrentPlayer());
        UFE.config.player1Character.maxGaugePoints = GameConstants.getStamina(GameConstants.getCurrentPlayer());

		if (UFE.gameMode != GameMode.KnockoutMode && UFE.gameMode != GameMode.MapMode) {
            instructionText.text = "VERSUS MENU";
		}

        myInfo = UFE.config.player1Character;
        UFE.config.player1Character = myInfo;

        // Sliders are normalised against 5000 life and 2000 gauge, so 2500 life shows as 0.5.
        ownhealth.value = myInfo.lifePoints / 5000f;
        ownGauge.value = myInfo.maxGaugePoints / 2000f;
        // Map and knockout modes overwrite the enemy's life based on progress. Map level 5 gives
        // 1000 + 600 = 1600 (slider 0.32), and knockout match 0 gives 1300; other modes keep the
        // configured value.
        if (UFE.gameMode == GameMode.MapMode) {
            UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints = 1000+(120*GameConstants.MapLevelNo);
        }else if (UFE.gameMode == GameMode.KnockoutMode)
        {
            UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints =1000 + (300*(UFEGameConstants.getKnockoutMatchNumber()+1));
        }
        enemyHealth.value = UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints / 5000f;
        enemyGauge.value = UFE.config.characters[UFEBridgeScript.instance.enemyIndex].maxGaugePoints / 2000f;
    }

	/// <summary>
	/// Returns to the menu for the current mode and destroys every model tagged Player1 to Player4;
	/// in any other mode only this menu's root is removed.
	/// </summary>
	public void backButtonClicked()
	{
		Debug.Log ("/////////////////////backButtonClicked");

        if (UFE.gameMode == GameMode.VersusMode)
        {
            UFEBridgeScript.instance.mainMenuCalled();
            Destroy(GameObject.FindGameObjectWithTag("Player1"));
            Destroy(GameObject.FindGameObjectWithTag("Player2"));
            Destroy(GameObject.FindGameObjectWithTag("Player3"));
            Destroy(GameObject.FindGameObjectWithTag("Player4"));
        }
        else if (UFE.gameMode == GameMode.KnockoutMode)
        {
            UFEBridgeScript.instance.GoToKnockoutModeScreen();
            Destroy(GameObject.FindGameObjectWithTag("Player1"));
            Destroy(GameObject.FindGameObjectWithTag("Player2"));
            Destroy(GameObject.FindGameObjectWithTag("Player3"));
            Destroy(GameObject.FindGameObjectWithTag("Player4"));
        }
        else if (UFE.gameMode == GameMode.MapMode)
        {
            UFEBridgeScript.instance.GoToMapModeScreen();
            Destroy(GameObject.FindGameObjectWithTag("Player1"));
            Destroy(GameObject.FindGameObjectWithTag("Player2"));
            Destroy(GameObject.FindGameObjectWithTag("Player3"));
            Destroy(GameObject.FindGameObjectWithTag("Player4"));
        }
        Destroy(this.transform.root.gameObject);
    }

	/// <summary>
	/// The tagged models are left in place because the warm-up menu looks them up by tag.
	/// </summary>
	public void nextMatchButtonClicked()
	{
		GameObject	obj =(GameObject)Instantiate(Resources.Load("SubMenus/WarmUpPlayersMenu"));
        Destroy(this.transform.root.gameObject);
    }

	public void changeEnemyIndexUp()
	{
		// The bridge changes the enemy and its name, and the label is then refreshed from
		// enemyName.
		UFEBridgeScript.instance.enemyChangeIndexUp ();
		player2Name.text = UFEBridgeScript.instance.enemyName;
	}

	public void changeEnemyIndexDown()
	{
		UFEBridgeScript.instance.enemyChangeIndexDown ();
		player2Name.text = UFEBridgeScript.instance.enemyName;
	}


	void randomEnemyCountry()
	{
		int randomCountry = UnityEngine.Random.Range(1, ControllerScript.getArrayOfTeams().Length);
	}

    public void addHealth()
    {
        // Buying stops once the slider is full. Each purchase costs 50 coins for 100 life, is
        // saved with setHealth, and refreshes the header's coin count.
        if (ownhealth.value < 1)
        {
            if (GameConstants.getCoins() >= 50 && UFE.config.player1Character.lifePoints < 5000)
            {

                UFE.config.player1Character.lifePoints = UFE.config.player1Character.lifePoints + 100;
                GameConstants.setHealth(GameConstants.getCurrentPlayer(), UFE.config.player1Character.lifePoints);
                GameConstants.updateCoins(GameConstants.getCoins() - 50);
                GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
                ownhealth.value = myInfo.lifePoints / 5000f;
            }
            else
            {
                // When the check fails, an alert shows the shortfall; with 30 coins, requiredCoins
                // is 20.
                Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));
                CoinsAlertDialog.requiredCoins = 50 - GameConstants.getCoins();
            }
        }
    }
    public void addPower()
    {
        if (ownGauge.value < 1)
        {
            // Same flow as addHealth, but 100 coins buy 20 gauge, the 2000 check caps it, and
            // setStamina saves it; the alert asks for 100 minus the current coins.
            if (GameConstants.getCoins() >= 100 && UFE.config.player1Character.maxGaugePoints < 2000)
            {

                UFE.config.player1Character.maxGaugePoints = UFE.config.player1Character.maxGaugePoints + 20;
                GameConstants.setStamina(GameConstants.getCurrentPlayer(), UFE.config.player1Character.maxGaugePoints);
                GameConstants.updateCoins(GameConstants.getCoins() - 100);
                GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
                ownGauge.value = myInfo.maxGaugePoints / 2000f;
            }
            else
            {
                Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));
                CoinsAlertDialog.requiredCoins = 100 - GameConstants.getCoins();
            }
        }
    }
}
