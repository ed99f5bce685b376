/*
 * Runs the player profile screen, where two fighter slots are previewed and chosen. Start removes
 * the locks of unlocked items and spawns previews of both saved players with a shared animator.
 * ItemButtonClicked reads a number from the clicked button's name: numbers below 6 replace the
 * first preview and higher numbers the second, each showing either OK or a Buy button with its
 * price. unlockItem and unlockItem2 spend coins for their slot, and okBtnClicked saves the name
 * and any unlocked choices, refreshes the header, then returns to the main menu after one second.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserProfileData : MonoBehaviour {

	public Text nameLabel;
	public Text ageLabel;
	public Text status;
	public Text itemCost;
	public Text itemCost2;
	public GameObject okButton;
	public GameObject buyButton;
	public GameObject PlayerPostion;
	public GameObject Player;
	public GameObject Player2;
	public GameObject Player2Postion;
	public GameObject buyButton2;
	public GameObject StatuBg;
	private string itemName;
	/// <summary>
	/// First-slot button number, parsed from the button's name; it stays 0 until a first-slot
	/// button is clicked or a second-slot click restores TempButton.
	/// </summary>
	private int buttonNumber;
	/// <summary>
	/// Second-slot button number, set only when a button numbered 6 or higher is clicked.
	/// </summary>
	private int buttonNumber2;
	/// <summary>
	/// Holds the last first-slot pick, seeded in Start from the saved first player. A second-slot
	/// click copies it back into buttonNumber so that OK still saves the first slot.
	/// </summary>
	private int TempButton;
	public Material bg;
	public Material ground;

	public static UserProfileData Share;

	private int indexOfTeam1 = 1;
	public GameObject[] locks;

	private string name;
	private int age;
	public enum customPlayerMenuState
	{
		NONE,
		SKIN_MENU,
		SHIRT_MENU,
		BAND_MENU,
		TROUSER_MENU,
		BELT_MENU,
		HAIR_MENU
	}

	public static customPlayerMenuState customMenuState;
	public GameObject closeBtn;
	private string[] arrayOfTeamLogo;
	private Transform mainCamera;
	private Vector3 camInit;
	private Vector3 camFace;
	private Vector3 camShirt;
	private Vector3 camLegs;
	void Awake()
	{
		Share = this;
	}

	// Use this for initialization
	void Start () {

		mainCamera = GameObject.FindGameObjectWithTag ("MainCamera").transform;
		camInit = mainCamera.transform.position;
		camFace = new Vector3 (-1.5f, 8f, -15f);
		camShirt = new Vector3 (-1.5f, 7f, -15f);
		camLegs = new Vector3 (-1.5f, 4f, -15f);

		nameLabel.text = GameConstants.getPlayerName();
		status.text = "";
		StatuBg.SetActive (false);
		buyButton.SetActive(false);
		buyButton2.SetActive(false);
		okButton.SetActive(true);
			GameConstants.unlockLimitedItems();
				// locks[k] belongs to item Player(k+13). Since button n maps to Player(n+12), lock
				// 0 pairs with button 1, matching the locks[buttonNumber-1] index used in the
				// unlock methods.
				for (int k = 0; k < locks.Length; k++) {
							if (GameConstants.isItemUnlocked ("Player" + (k + 13))) {
									Destroy (locks [k].gameObject);
							}
				}

		// Saved ids carry an offset of 12, so id 13 loads prefab Players/1, the same number that
		// prefab's button carries.
		int i = GameConstants.getCurrentPlayer () - 12;
		Player =  Instantiate(Resources.Load("Players/" + i )) as GameObject;
		Player.transform.parent = PlayerPostion.transform;
		Player.transform.localPosition = new Vector3(0,0,0);
		// The same scale, animator, Start clip and 180-degree turn are applied wherever a preview
		// is spawned, here and in ItemButtonClicked, so replacement previews look alike.
		Player.transform.localScale = new Vector3(10000,10000,10000);
		Animator anim = Player.GetComponent<Animator>();
		anim.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;
		anim.Play("Start");
		Player.transform.localRotation = Quaternion.Euler(0,180,0);

		TempButton = i;

		int j = GameConstants.getCurrentPlayer2()-12;
		Player2 =  Instantiate(Resources.Load("Players/" + j )) as GameObject;
		Player2.transform.parent = Player2Postion.transform;
		Player2.transform.localPosition = new Vector3(0,0,0);
		Player2.transform.localScale = new Vector3(10000,10000,10000);
		Animator anim2 = Player2.GetComponent<Animator>();
		anim2.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;
		anim2.Play("Start");
		Player2.transform.localRotation = Quaternion.Euler(0,180,0);

		// The ground material's texture is chosen by GroundTextures.TexturesNumber; a value of 2
		// loads Textures/g2.
		ground.mainTexture = Instantiate( Resources.Load("Textures/g" + GroundTextures.TexturesNumber ) ) as Texture2D;

	}

	// Update is called once per frame
	void Update () {
	
	}

	public void backButtonClicked()
	{
		Instantiate(Resources.Load("Menus/MainMenu") );
		Destroy(this.transform.root.gameObject);
	}

	public void okBtnClicked()
	{
		name = nameLabel.text;
		// An empty label leaves the saved name unchanged.
		if(nameLabel.text != "")
		{
			PlayerPrefs.SetString("playerName", name);
		}
		else
		{

		}

		PlayerPrefs.SetString ("tempPlayerName" , GameConstants.getPlayerName ());
		PlayerPrefs.Save();

				if (GameObject.FindGameObjectWithTag ("Header") != null) {
						GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();
				}

		// A choice is saved only if its item is unlocked, using the offset of 12: button 3 saves
		// player 15 in the first slot, and button 7 saves player 19 in the second. Both branches
		// return to the main menu after one second.
		if (buttonNumber != 0) {
			Debug.Log ("///////////////////// " + buttonNumber);
			if ( buttonNumber<6&&GameConstants.isItemUnlocked ("Player" + (buttonNumber +12) )) {
				                GameConstants.saveCurrentPlayer (buttonNumber + 12);
			}

			if (buttonNumber2 > 5){
				if (GameConstants.isItemUnlocked ("Player" + (buttonNumber2+12) )) {
					GameConstants.saveCurrentPlayer2 (buttonNumber2 + 12);
				}
			} else {
			}
			Invoke("backButtonClicked",1);

		} else if (buttonNumber == 0) {
			Invoke("backButtonClicked",1);
				}

		// Runs at once, before the delayed return, so the header avatars show any newly saved
		// players.
		HeaderMenuListener.Share.ChangeAvatar();
	}

	public void ItemButtonClicked(GameObject buttonClicked)
	{
		// The clicked button's object name must be an integer or int.Parse throws; a button named
		// 3 selects Players/3.
		buttonNumber = int.Parse(buttonClicked.name);
		StatuBg.SetActive (true);
		status.text = "Every Palyer Have Different Career";


		// Clears the status line after 2 s; the unlock methods schedule the same clear after 0.5
		// s.
		Invoke ("hideCoinStatusLabel",2.0f);
		if (buttonNumber < 6) {
						TempButton = buttonNumber;
			if (GameConstants.isItemUnlocked ("Player" + (buttonNumber +12))) {
								buyButton.SetActive (false);
								okButton.SetActive (true);
			} else {
								okButton.SetActive (false);
								buyButton.SetActive (true);
								// itemPrice is 0-based while button numbers start at 1, so button
								// 3 shows itemPrice[2].
								itemCost.text = GameConstants.itemPrice [buttonNumber - 1] +"";
			}
			// The old preview is destroyed before its replacement is spawned under the same
			// position object.
			Destroy(this.Player.gameObject);
			this.Player =  Instantiate(Resources.Load("Players/" + buttonNumber )) as GameObject;
			this.Player.transform.parent = PlayerPostion.transform;
			this.Player.transform.localPosition = new Vector3(0,0,0);
			this.Player.transform.localScale = new Vector3(10000,10000,10000);
			Animator anim = this.Player.GetComponent<Animator>();
			anim.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;
			anim.Play("Start");
			this.Player.transform.localRotation = Quaternion.Euler(0,180,0);
				} else {
									// Numbers 6 and above go to the second slot, and buttonNumber
									// is restored from TempButton so okBtnClicked still sees the
									// first slot's last pick.
									buttonNumber2 = buttonNumber;

									buttonNumber = TempButton;
										if (GameConstants.isItemUnlocked ("Player" + (buttonNumber2 +12))) {
												buyButton2.SetActive (false);
												okButton.SetActive (true);
										} else {
												okButton.SetActive (false);
												buyButton2.SetActive (true);
												itemCost2.text = GameConstants.itemPrice [buttonNumber2 - 1] +"";  
										}
										Destroy(this.Player2.gameObject);
										this.Player2 =  Instantiate(Resources.Load("Players/" + buttonNumber2 )) as GameObject;
										this.Player2.transform.parent = Player2Postion.transform;
										this.Player2.transform.localPosition = new Vector3(0,0,0);
										this.Player2.transform.localScale = new Vector3(10000,10000,10000);
										Animator anim = this.Player2.GetComponent<Animator>();
										anim.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;
										anim.Play("Start");
										this.Player2.transform.localRotation = Quaternion.Euler(0,180,0);
						}
	}



	private void InstantiatePlayer()
	{
		// Spawns the PlayerMenu prefab under this menu's root at a fixed world position and scale.
		GameObject teamPlate = Instantiate(Resources.Load("Menus/PlayerMenu") ) as GameObject;
		teamPlate.transform.parent = this.transform.root.gameObject.transform;
		teamPlate.transform.position = new Vector3(-268.6f, -161.28f, -65.28f);
		teamPlate.transform.localScale = new Vector3 (300, 300, 300);
	}

	public void unlockItem()
	{
		// The price index is buttonNumber-1, as in ItemButtonClicked. Coins are deducted and the
		// header refreshed before the item is marked unlocked and its lock removed.
		if (GameConstants.getCoins () >= GameConstants.itemPrice [buttonNumber - 1]) {
			GameConstants.updateCoins (GameConstants.getCoins () - GameConstants.itemPrice [buttonNumber - 1]);
			GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();

			GameConstants.unlockItem ("Player" + (buttonNumber +12));
			Debug.Log("..... Unlock "+ buttonNumber);
			Destroy (locks[buttonNumber-1].gameObject);
			buyButton.SetActive (false);
			okButton.SetActive (true);
			status.text = "bought successfully";
			StatuBg.SetActive (true);
		}else{
			status.text = "not enough Coins";
			StatuBg.SetActive (true);
			GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();
		}
		// Clears the status line after half a second in both outcomes.
		Invoke ("hideCoinStatusLabel",0.5f);
	}


	public void unlockItem2()
	{
		// Follows the same purchase steps as unlockItem, but keyed by buttonNumber2 and the second
		// Buy button.
		if (GameConstants.getCoins () >= GameConstants.itemPrice [buttonNumber2 - 1]) {
			GameConstants.updateCoins (GameConstants.getCoins () - GameConstants.itemPrice [buttonNumber2 - 1]);
			GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();
			Debug.Log("..... Unlock "+ buttonNumber2);
			GameConstants.unlockItem ("Player" + (buttonNumber2 +12));
			Destroy(locks [buttonNumber2-1].gameObject);
			buyButton2.SetActive (false);
			okButton.SetActive (true);
			status.text = "bought successfully";
			StatuBg.SetActive (true);
		}else{
			status.text = "not enough Coins";
			StatuBg.SetActive (true);
			GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();
		}
		Invoke ("hideCoinStatusLabel",0.5f);
	}

	void hideCoinStatusLabel()
	{
		status.text = "";
		StatuBg.SetActive (false);
	}

	public void selectPlayer()
	{
	}


}
/// <summary>
/// Static tables, one int array per category, readable without an instance.
/// </summary>
public class itemsPriceMenu {
	public static int[] glovePrice= {0,60,70,100,100,100};
	public static int[] beardPrice= {0,70,80,100,100,100};
	public static int[] moustachePrice= {0,60,60,100,100,100};
	public static int[] shortsPrice= {0,80,80,100,100,100};
	public static int[] tattoosPrice= {70,70,70,100,100,200};
	public static int[] skinPrice = {0, 150, 200};
	public static int[] hairPrice = {0,70,80,100,120,120};
	/// <summary>
	/// Unlike the price arrays, this one holds 11 rising values starting at 0.
	/// </summary>
	public static int[] playerGymUpgradeLevel = {0, 15, 30, 45, 70, 100, 120, 150, 200, 210, 250};
	public static int[] shoesPrice= {0,80,80,100,100,100};
	public static int[] unlockEnemyPrice = {70, 70, 60, 60, 60, 50, 50, 50,0};
}
