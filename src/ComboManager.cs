/*
 * Runs the combo and tag-team switch flow in a fight, using state kept in GameConstants. Start
 * spawns an idle model of the benched fighter and runs INIT, which locks touch zones and restores
 * or records health. Each frame, Update checks player 1's gauge: when it is full, one random combo
 * zone is shown, and when it drops, DisableCombo hides it. Pressing SwitchPlayer saves health
 * values, swaps player1Character and restarts the game, so the next Start and INIT run against the
 * swapped setup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ComboManager : MonoBehaviour
{

    public GameObject CFinputButtons;
    public Slider ComboSlider;
    public bool SliderCheck,ButtonCheck;
    int randomenumber;

    /// <summary>
    /// Static handle set in Awake; if more than one instance exists, the last to wake wins.
    /// </summary>
    public static ComboManager Share;
    void Awake()
    {

        // Default zone index, so DisableCombo has a value to use even before Combo has picked one.
        randomenumber = 5;
        Share = this;

    }
    GameObject Player2;
    void Start()

    {
        Destroy(Player2);
        if (GameConstants.PLayer1Back)
        {
            // Resource name is the character index minus 12, so index 14 loads "Players/2".
            // PLayer1Back shows which fighter is active after the last switch, and the other one
            // is shown idle.
            int a = GameConstants.getCurrentPlayer2() - 12;
            Player2 = (GameObject)Instantiate(Resources.Load("Players/" + a));
            Player2.transform.localRotation = Quaternion.Euler(0, 180, 0);
            Player2.transform.localScale = new Vector3(40f, 40f, 40f);
            Animator ani = Player2.GetComponent<Animator>();
            // Swaps in the Karatte controller so the idle model can play its "Wait" state.
            ani.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;
            Player2.transform.localRotation = Quaternion.Euler(0, 160, 0);
            ani.Play("Wait");

            Player2.tag = "WaitingPlayer1";
            Player2.transform.localPosition = new Vector3(-12, 0, 7);

        }

        else
        {
            int a = GameConstants.getCurrentPlayer() - 12;
            Player2 = (GameObject)Instantiate(Resources.Load("Players/" + a));
            Player2.transform.localRotation = Quaternion.Euler(0, 180, 0);
            Player2.transform.localScale = new Vector3(40f, 40f, 40f);
            Animator ani = Player2.GetComponent<Animator>();
            ani.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;
            Player2.transform.localRotation = Quaternion.Euler(0, 160, 0);
            ani.Play("Wait");
            Player2.tag = "WaitingPlayer1";
            Player2.transform.localPosition = new Vector3(-12, 0, 7);

        }

        StartCoroutine("INIT");
}

    public IEnumerator INIT()

    {

        yield return new WaitForSeconds(0f);
        ComboSlider.value = 0;
        CFinputButtons = GameObject.FindGameObjectWithTag("GameController");
        SliderCheck = true;
        ButtonCheck = false;

        // Hides combo zones 4 to 9 and zone 12 until they are enabled later.
        for (int a = 4; a < 10; a++)
        {

            CFinputButtons.GetComponent<TouchController>().touchZones[a].Disable();
            CFinputButtons.GetComponent<TouchController>().touchZones[a].DisableGUI();

        }
        CFinputButtons.GetComponent<TouchController>().touchZones[12].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[12].DisableGUI();
        yield return new WaitForSeconds(.1f);
        if (!GameConstants.ExceptPlayerSwitch)
        {
            // After a switch, the saved health values are applied again. On a fresh fight, each
            // fighter's starting health comes from its character config instead.
            if (GameConstants.PlayerSwitch)
            {
                Health();
                Debug.Log("...............Health111");
                Debug.Log("...............Health222");
            }
            else
            {

                Debug.Log("...............Health1   " + UFE.config.characters[GameConstants.getCurrentPlayer()].lifePoints);
                Debug.Log("...............Health2   " + UFE.config.characters[GameConstants.getCurrentPlayer2()].lifePoints);
                Debug.Log("...............Enemy Health1  " + UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints);
                GameConstants.Player1Health = UFE.config.characters[GameConstants.getCurrentPlayer()].lifePoints;
                GameConstants.Player2Health = UFE.config.characters[GameConstants.getCurrentPlayer2()].lifePoints;
            }
        }
        // Zone 12 stays disabled for about 10 seconds after the 0.1 second wait.
        yield return new WaitForSeconds(10f);



        CFinputButtons.GetComponent<TouchController>().touchZones[12].Enable(true);
        CFinputButtons.GetComponent<TouchController>().touchZones[12].EnableGUI();
    }

    /// <summary>
    /// Gives player 1 one of the two saved health values, chosen by PLayer1True, and then flips the
    /// flag so the next call takes the other value. The enemy gets back the life it had when the
    /// switch was pressed.
    /// </summary>
    public void Health()
    {

       
        if (GameConstants.PLayer1True)
        {
            DefaultBattleGUI.Share.player1.targetLife = GameConstants.Player1Health;
            UFE.config.player1Character.currentLifePoints = GameConstants.Player1Health;
            GameConstants.PLayer1True = false;
        }
        else
        {

            DefaultBattleGUI.Share.player1.targetLife = GameConstants.Player2Health;
            UFE.config.player1Character.currentLifePoints = GameConstants.Player2Health;
            GameConstants.PLayer1True = true;
        }

        DefaultBattleGUI.Share.player2.targetLife = GameConstants.EnemyHealthCurrent;
        UFE.config.player2Character.currentLifePoints = GameConstants.EnemyHealthCurrent;


    }

    float CurrentGauge;
    void Update()
    {
        // Equals 1 when current gauge points match the maximum.
        CurrentGauge = UFE.config.player1Character.currentGaugePoints / UFE.config.player1Character.maxGaugePoints;
        if (CurrentGauge == 1)
        {
            // SliderCheck and ButtonCheck work as a two-state latch, so each full gauge shows only
            // one combo zone, and the reset happens only after the gauge has dropped.
            if (SliderCheck)
            {
                Combo();
                SliderCheck = false;
                ButtonCheck = true;
            }
        }

        else
        {
            if (ButtonCheck)
            {
                StartCoroutine("DisableCombo");
                ButtonCheck = false;
            }
        }



        // Health values are read from the battle GUI before the fight objects are destroyed and
        // StartGame restarts the scene.
        if (CFInput.GetButtonDown("SwitchPlayer"))
        {

            Destroy(Player2);
            GameConstants.EnemySwitch = false;
            CFinputButtons.GetComponent<TouchController>().touchZones[12].Disable();
            CFinputButtons.GetComponent<TouchController>().touchZones[12].DisableGUI();
            Destroy(GameObject.FindGameObjectWithTag("WaitingPlayer2"));
            Debug.Log(".....Alex  DoN......" + UFE.config.player1Character);
            Instantiate(Resources.Load("SubMenus/SwitchDialog"));

   
            GameConstants.EnemyHealthCurrent = DefaultBattleGUI.Share.player2.targetLife;
            GameConstants.PlayerSwitch = true;
            // If PLayer1True is set, the game restarts on the first character and saves the second
            // character's current life as Player2Health. Otherwise it goes the other way.
            if (GameConstants.PLayer1True)
            {
                UFE.config.player1Character = UFE.config.characters[GameConstants.getCurrentPlayer()];
                GameConstants.Player2Health = DefaultBattleGUI.Share.player1.targetLife;
                Destroy(GameObject.Find("Player1"));
                Destroy(GameObject.Find("Player2"));
                Destroy(GameObject.Find("Game"));

                Debug.Log("..............." + GameConstants.Player1Health);
                UFE.StartGame(UFE.config.gameGUI.screenFadeDuration);
                // Tells the next Start to show the second character as the idle model.
                GameConstants.PLayer1Back = true;
            }

            else
            {

               

                GameConstants.Player1Health = DefaultBattleGUI.Share.player1.targetLife;
                UFE.config.player1Character = UFE.config.characters[GameConstants.getCurrentPlayer2()];
                Destroy(GameObject.Find("Player1"));
                Destroy(GameObject.Find("Player2"));
                Destroy(GameObject.Find("Game"));
                UFE.StartGame(UFE.config.gameGUI.screenFadeDuration);
                GameConstants.PLayer1Back = false;
            }

        }

    }

    public void Combo()
    {
        // The integer form of Random.Range leaves out the upper bound, so this picks a zone from 5
        // to 9. Zone 4 is never chosen.
        randomenumber = Random.Range(5, 10);
        CFinputButtons.GetComponent<TouchController>().touchZones[randomenumber].Enable(true);
        CFinputButtons.GetComponent<TouchController>().touchZones[randomenumber].EnableGUI();
    }


    /// <summary>
    /// Hides the zone that the last Combo call picked, resets the slider, and sets SliderCheck
    /// again so the next full gauge can trigger a new combo.
    /// </summary>
    public IEnumerator DisableCombo()
    {
        yield return new WaitForSeconds(0f);
        ComboSlider.value = 0;

        CFinputButtons.GetComponent<TouchController>().touchZones[randomenumber].Disable();
        CFinputButtons.GetComponent<TouchController>().touchZones[randomenumber].DisableGUI();
        SliderCheck = true;


    }


    void FixedUpdate()
    {
    }
}
