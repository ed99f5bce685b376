/*
 * Drives the header bar shown over the menus. Awake publishes the instance as Share, and Start
 * copies the selected team into ControllerScript.team1, fills the coin and name labels, writes the
 * name into the current UFE character and the tempPlayerName pref, and loads both avatars. Other
 * menus, such as UserProfileData, call updateCoins and ChangeAvatar after they change saved
 * values. The buttons open the settings and profile prefabs, add coins, go home, or pass control
 * to ad components found through the UI tag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HeaderMenuListener : MonoBehaviour {

	public Text coinsLabel;
	public Text playerName;
	private int PLayerAvatarNumber; 
	private int PLayer2AvatarNumber; 
	public Image PlayerAvatar;
	public Image Player2Avatar;
	public static HeaderMenuListener Share;

	void Awake()
	{
		// The last instance to wake replaces any earlier one; UserProfileData.okBtnClicked reaches
		// ChangeAvatar through this reference.
		Share = this;
	}

	// Use this for initialization
	void Start () {
		GameConstants.loadMySelectedTeam ();
		ControllerScript.team1 = GameConstants.mySelectedTeam;
		updateCoins();

		coinsLabel.text = "" + GameConstants.getCoins();
		playerName.text = GameConstants.getPlayerName().ToString();
		UFE.config.characters[GameConstants.getCurrentPlayer()].characterName = playerName.text;
		PlayerPrefs.SetString("tempPlayerName",playerName.text);
		ChangeAvatar();
	}
	
	// Update is called once per frame
	void Update () {

	}

	// Changing Avatar
	public void ChangeAvatar()
	{
		// Player ids are stored with an offset of 12, so avatar sprites are numbered from 1; id 13
		// loads CharacterAvatar/1.
		PLayerAvatarNumber  = GameConstants.getCurrentPlayer () -12;
		PlayerAvatar.sprite = Resources.Load<Sprite>("CharacterAvatar/" + PLayerAvatarNumber);

		PLayer2AvatarNumber = GameConstants.getCurrentPlayer2 () - 12;
		Player2Avatar.sprite = Resources.Load<Sprite>("CharacterAvatar/" + PLayer2AvatarNumber);
	}

	public void updateCoins()
	{
		// Pops the label up from zero scale over 0.6 s, ignoring time scale so it also plays while
		// the game is paused. ScaleTo then settles it at scale 1 after 0.05 s.
		iTween.ScaleFrom(coinsLabel.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true, "EaseType", "easeOutBounce"));
		iTween.ScaleTo(coinsLabel.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "Time", 0.2f, "ignoretimescale", true, "EaseType", "easeOutBounce", "delay", 0.05f));
		coinsLabel.text = "" + GameConstants.getCoins();
		playerName.text = GameConstants.getPlayerName().ToString();
		UFE.config.characters[GameConstants.getCurrentPlayer()].characterName = playerName.text;
	}

	public void settingsButtonClicked()
	{
		Instantiate(Resources.Load("SubMenus/SettingsMenu") );
	}

	public void addCoinsButtonClicked()
	{
		// Adds 100 to the saved total, then refreshes the label and replays the pop.
		GameConstants.updateCoins(GameConstants.getCoins() + 100);
		updateCoins();
	}

	public void updateProfileButtonClicked()
	{
		Instantiate(Resources.Load("Menus/PlayerProfileMenu") );
	}
	public void homeButtonClicked()
	{
		// Does nothing while no menu state is set or while in the post-custom player menu.
		if(MenuManager.state != MenuManager.MenuState.NONE && MenuManager.state != MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU){
			MenuManager.state = MenuManager.MenuState.MAIN_MENU;
			ControllerScript.LoadMainMenuScene();
		}
	}	

	public void enableHomeButton()
	{
	}
	public void disableHomeButton()
	{
	}

	public void enableSettingButton()
	{
	}
	public void disableSettingButton()
	{

	}

	public void moreGamesButtonClicked()
	{
		GameObject ads = GameObject.FindGameObjectWithTag("UI");
		if (ads != null) {
			AdConstants.currentState = AdConstants.States.OnMoreGames;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
		}
	}

	public void WatchVideoAdsClicked()
	{
		GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowRewardedVideo ();
	}

}
