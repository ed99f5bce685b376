/*
 * Runs the results screen shown after a fight. On start it sets the player configuration to the
 * fighters from the bridge and the saved player, and hides the HUD and the touch controller. It
 * then picks the message, the coin reward and which of the next and repeat buttons show, based on
 * UFE.gameMode and the bridge's Category. Map mode also records stars, may unlock a new episode
 * and awards coins, while knockout mode advances or resets a stored match counter. OnShow handles
 * audio, and each fixed update drives menu navigation.
 */
using UnityEngine;
using UnityEngine.UI;

public class DefaultVersusModeAfterBattleScreen : VersusModeAfterBattleScreen
{
    public AudioClip onLoadSound;
    public AudioClip music;
    public float delayBeforePlayingMusic = 0.1f;
    public AudioClip selectSound;
    public AudioClip cancelSound;
    public AudioClip moveCursorSound;
    /// <summary>
    /// Star count recorded for the completed map level; assigned only in the map-mode branch of
    /// Start.
    /// </summary>
    int stars;
    public Text instruction;
    public Text coinLabel;
    public GameObject replayButton;
    public GameObject RestartButton;
    public bool stopPreviousSoundEffectsOnLoad;
    public GameObject nextBattleButton,repeatBattleButton,mainMenuButton;

    public override void DoFixedUpdate()
    {
        base.DoFixedUpdate();
        var parentScreen = (UFEScreen)this;
        // Passes GoToMainMenu to the navigation system as its callback, along with the three
        // cursor sounds.
        parentScreen.DefaultNavigationSystem(moveCursorSound, selectSound, cancelSound, GoToMainMenu);
    }
    void Awake()
    {
        // The replay button is shown only when EveryPlay video is reported as supported, and this
        // is decided in Awake, before Start runs.
        if (GameConstants.isEveryPlayVideoSupported)
            replayButton.SetActive(true);
        else
            replayButton.SetActive(false);
    }

    void Start()
    {
        // Both indices are used to index UFE.config.characters, so either one being out of range
        // throws here.
        UFE.config.player2Character = UFE.config.characters[UFEBridgeScript.instance.enemyIndex];
        UFE.config.player1Character = UFE.config.characters[GameConstants.getCurrentPlayer()];

        GameObject ui = GameObject.FindGameObjectWithTag("UI");
        if (ui != null)
        {
            // The state field is written first so that ChangeState acts on the game-over state.
            AdConstants.currentState = AdConstants.States.OnGameOver;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
        }
        Destroy(GameObject.FindGameObjectWithTag("WaitingPlayer1"));
        Destroy(GameObject.FindGameObjectWithTag("WaitingPlayer2"));
        UFE.DisableCanvasScaler();
        if (!ControllerScript.hasUserRatedApp() && UFEBridgeScript.instance.Category == "me")
            Instantiate(Resources.Load("SubMenus/5StarRatingDialog"));
        if (GameObject.FindGameObjectWithTag("HUD") != null)
            GameObject.FindGameObjectWithTag("HUD").SetActive(false);
        if (GameObject.FindGameObjectWithTag("GameController") != null)
        {
            // The touch controller component is disabled before its object is deactivated.
            GameObject.FindGameObjectWithTag("GameController").GetComponent<TouchController>().enabled=false;
            GameObject.FindGameObjectWithTag("GameController").SetActive(false);
        }
        // Knockout mode never offers a repeat, and the outcome depends on Category and enemyIndex.
        if (UFE.gameMode == GameMode.KnockoutMode)
        {
            repeatBattleButton.SetActive(false);
            // For any Category other than "me" the run ends: no coins, the summary dialog appears
            // and the stored match number goes back to 0.
            if (UFEBridgeScript.instance.Category != "me")
            {
                instruction.text = "you are knocked out !!! better luck next time";
                KnockoutSummaryManager.descriptionText = "KNOCKED OUT !!!";
                coinLabel.text = "0";
                Instantiate(Resources.Load("SubMenus/KnockoutEndSummary"));
                nextBattleButton.SetActive(false);
                UFEGameConstants.setKnockoutMatchNumber(0);
            }
            else if (UFEBridgeScript.instance.enemyIndex != 9)
            {
                instruction.text = "Great !!! you kick out " + UFEBridgeScript.instance.looserName;
                // Fixed reward of 20 coins; the match counter moves up by one and the next battle
                // is offered.
                GameConstants.updateCoins(GameConstants.getCoins() + 20);
                coinLabel.text = string.Empty + 20;
                UFEGameConstants.setKnockoutMatchNumber(UFEGameConstants.getKnockoutMatchNumber() + 1);
                nextBattleButton.SetActive(true);
            }
            else
            {
                // Reached when enemyIndex is 9: the counter still advances, but no next battle is
                // offered and the coin label is left unchanged.
                instruction.text = "Congratulations, you kicked out all your enemies !!!";
                KnockoutSummaryManager.descriptionText = "WINNER !!!";
                Instantiate(Resources.Load("SubMenus/KnockoutEndSummary"));
                UFEGameConstants.setKnockoutMatchNumber(UFEGameConstants.getKnockoutMatchNumber() + 1);
                nextBattleButton.SetActive(false);
            }
        }
        else if (UFE.gameMode == GameMode.MapMode)
        {
			nextBattleButton.SetActive(true);

            if (UFEBridgeScript.instance.Category == "me")
            {
				// Random.Range with ints excludes its upper bound, so a win in round 3 gives 1 or
				// 2 stars, and any other round gives 3.
				if (UFE.config.currentRound == 3 )
					stars = UnityEngine.Random.Range(1, 3);
				else
					stars = 3;
                Assets.Plugins.SmartLevelsMap.Scripts.LevelsMap.CompleteLevel(GameConstants.MapLevelNo, stars);
                // Once level 12 is open, the episode counter goes up and the matching Episode key
                // (both player numbers plus the episode) is unlocked, in the same key format that
                // the episode menu checks.
                if (!Assets.Plugins.SmartLevelsMap.Scripts.LevelsMap.IsLevelLocked(12))
                {
                    Debug.Log("////// Episode Unlock  ");
                    AlertDialogManager.descriptionText = "Congratulations you Unlock the New Mode ";
                    Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.Episode++;
                    GameConstants.unlockItem("Episode" + Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber + Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber2 + Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.Episode);
                    // The dialog settings are static fields, assigned before the AlertDialog
                    // prefab is instantiated.
                    AlertDialogManager.enableCloseButton = true;
                    AlertDialogManager.shouldShowCoinWidget = false;
                    Instantiate(Resources.Load("SubMenus/AlertDialog"));
                }

                instruction.text = "Level - " + GameConstants.MapLevelNo + " cleared";
                // The reward is 1 or 2, times 10, times the level number; for example, level 4
                // gives 40 or 80 coins.
                int val = UnityEngine.Random.Range(1, 3) * 10 * GameConstants.MapLevelNo;
                GameConstants.updateCoins(GameConstants.getCoins() + val);
                coinLabel.text = string.Empty + val;
            }
            else
            {
                instruction.text = "Level-" + GameConstants.MapLevelNo + " failed";
                coinLabel.text = "0";
            }
        }
        else
        {
            // In any other mode only the repeat button is offered.
            nextBattleButton.SetActive(false);
            repeatBattleButton.SetActive(true);
            if (UFEBridgeScript.instance.Category == "me")
                instruction.text = "Welldone, you just smashed " + UFEBridgeScript.instance.looserName;
            else
                instruction.text = "Oh looser, Better luck next time";
        }
    }
    
    public override void OnShow()
    {
        base.OnShow();
        if (music != null)
        {
            UFE.DelayLocalAction(() => { UFE.PlayMusic(music); },delayBeforePlayingMusic);
        }
        // StopSounds runs immediately, while the music and the load sound are both scheduled after
        // delayBeforePlayingMusic.
        if (stopPreviousSoundEffectsOnLoad)
        {
            UFE.StopSounds();
        }
        if (onLoadSound != null)
        {
            UFE.DelayLocalAction(() => { UFE.PlaySound(onLoadSound); }, delayBeforePlayingMusic);
        }
    }
    public void viewLastRecording()
    { 

    }
    
}
