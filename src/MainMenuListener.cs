/*
 * Runs the main menu. Start sets the fight framework and menu state to the main menu, syncs the
 * music toggle, tells the ad manager which state applies, refreshes the header coin count, and
 * spawns two idle preview fighters plus a ground texture. Each menu button sets the game mode and
 * which side is CPU-controlled, spawns the next menu from Resources, then destroys this menu's
 * root object. Other handlers quit the app or open external store pages. Sound and music share one
 * toggle whose checked state means muted.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuListener : MonoBehaviour {
	public GameObject Player;
	public GameObject PlayerPostion;
	public GameObject Player2;
	public GameObject Player2Postion;
    public Toggle musicToggle;
public Material bg;
public Material ground;
    /// <summary>
    /// Start this instance.
    /// </summary>
	void Start () {
		
        UFEBridgeScript.state = UFEBridgeScript.MenuState.MAIN_MENU;
        UFE.gameMode = GameMode.VersusMode;
        
        // Overwrites the name of the first configured character with the stored temporary player
        // name.
        UFE.config.characters[0].characterName = GameConstants.getTempPlayerName();

		UFE.EnableCanvasScaler();

        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        MenuManager.subState = MenuManager.SubMenuState.MAIN_MENU;
        UFEBridgeScript.instance.HeaderMenu.SetActive(true);

        if(musicToggle != null)
        {
            // The toggle is inverted against the music setting, so checked means music off;
            // SoundOnOff applies the same inversion.
            musicToggle.isOn = !UFE.config.music;
        }
        GameObject ui = GameObject.FindGameObjectWithTag("UI");
        if (ui != null)
        {
            // The static flag makes only the first Start of a session send OnBecomeActive; it is
            // cleared at once, so every later return to this menu sends OnMainMenu instead.
            if (GameConstants.isfirstTime)
            {
                AdConstants.currentState = AdConstants.States.OnBecomeActive;
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
                GameConstants.isfirstTime = false;
            }
            else
            {
                AdConstants.currentState = AdConstants.States.OnMainMenu;
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
            }
        }
        if (GameObject.FindGameObjectWithTag("Header") != null)
        {
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        }

		// Stored player numbers are offset by 12 to get the prefab name; for example, 13 loads
		// "Players/1".
		int index = (GameConstants.getCurrentPlayer() - 12);
		Player = (GameObject)Instantiate (Resources.Load ("Players/" + index));
		Player.transform.parent = PlayerPostion.transform;
		Player.transform.localPosition = new Vector3 (0, 0, 0);
		Player.transform.localScale = new Vector3 (10000, 10000, 10000);

		Animator anm = Player.GetComponent<Animator> ();
		// Both preview fighters get the same animator controller from "Players/Karatte", whichever
		// model was loaded.
		anm.runtimeAnimatorController = Resources.Load ("Players/Karatte") as RuntimeAnimatorController;

		Player.transform.localRotation = Quaternion.Euler (0, 180, 0);
		anm.Play ("Idle");

        //=======================For Player Two

        int index2 = (GameConstants.getCurrentPlayer2() - 12);
        Player2 = (GameObject)Instantiate(Resources.Load("Players/" + index2));
        Player2.transform.parent = Player2Postion.transform;
        Player2.transform.localPosition = new Vector3(0, 0, 0);
        Player2.transform.localScale = new Vector3(10000, 10000, 10000);

        Animator anm2 = Player2.GetComponent<Animator>();
        anm2.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;

        Player2.transform.localRotation = Quaternion.Euler(0, 180, 0);
        anm2.Play("Idle");
        
        // The ground material gets a copy of the texture picked by GroundTextures.TexturesNumber;
        // for example, 3 loads "Textures/g3".
        ground.mainTexture = Instantiate(Resources.Load("Textures/g" + GroundTextures.TexturesNumber)) as Texture2D;
        // The banner shows only when the flag equals exactly 1 and a UI-tagged object exists.
        if (AdConstants.shouldBannerShowInMatch == 1 && GameObject.FindGameObjectWithTag("UI") != null)
        {
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowBannerAd();
        }
	}

    void OnEnable()
    {
        // OnEnable runs before Start and on every re-enable, so the camera is reset each time this
        // menu becomes active.
        UFEBridgeScript.instance.setCameraToInitialPosition();
    }

    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape)) // Here we are checking if back button was pressed...
        {
            Application.Quit();
        }
    }

    public void SoundOnOff(bool Enalble)
    {
        // The toggle value is inverted because a checked toggle means muted, so sound effects,
        // music and the controller all get the opposite of isOn.
        Enalble = !Enalble;
        UFE.SetSoundFX(Enalble);
        UFE.SetMusic(Enalble);
        ControllerScript.toggleSoundOnOff(Enalble);
    }

	/// <summary>
	/// Exits the button.
	/// </summary>
	public void exitButton(){
		Application.Quit ();
	}

    public void quickStartButtonClicked()
    {
        UFEBridgeScript.state = UFEBridgeScript.MenuState.MAP_MENU;
        GameConstants.mode = GameConstants.GameMode.MAP;
        UFE.gameMode = GameMode.MapMode;
        // Player one stays human and player two is CPU-controlled.
        UFE.SetCPU(1, false);
        UFE.SetCPU(2, true);
        

        // The next menu is created before this menu's root is destroyed, so a menu is always
        // present.
        Instantiate(Resources.Load("Menus/EpisodeMenu"));
        Destroy(transform.root.gameObject);
    }

    public void GoToCareerModeScreen()
    {
        UFE.SetCPU(1, false);
        UFE.SetCPU(2, true);
        
        UFE.gameMode = GameMode.KnockoutMode;
        Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
        Destroy(transform.root.gameObject);
    }

    /// <summary>
    /// Edits the player button clicked.
    /// </summary>
    public void editPlayerButtonClicked(){
        // A prefab held by the music controller is preferred; the Resources copy is loaded only
        // when that reference is null.
        if(BackgroundMusicController.instance.PlayerProfileMenu != null)
        {
            Instantiate(BackgroundMusicController.instance.PlayerProfileMenu);
        }
        else
        {
            Instantiate(Resources.Load("Menus/PlayerProfileMenu"));
        }
        
        Destroy(transform.root.gameObject);
    }
    /// <summary>
    /// Settings the button clicked.
    /// </summary>
    public void settingButtonClicked(){
        UFE.StartOptionsScreen();
        Destroy (transform.root.gameObject);
	}
	
	public void clearAllClicked(){
		// This erases every saved preference, including the knockout match number kept under
		// "Knockout#".
		PlayerPrefs.DeleteAll ();
	}

	public void RateUsButtonClicked(){
        // The store page address is built from the app's package name.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + AdConstants.packageName);
    }

    public void moreGames()
    {
        Application.OpenURL(AdConstants.developerAccountLink);
    }

    public void YoutubeLink()
    {
        Application.OpenURL("market://search?q=pub:Sample+Studio                        ");
    }

    public void MoreGamesLink()
    {

        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio       ");
    }
}
