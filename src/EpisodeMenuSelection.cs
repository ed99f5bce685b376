/*
 * Episode selection menu. Awake stores the current player pair in PlayerPrefsMapProgressManager,
 * and Start unlocks episode 1 for that pair and removes the lock icons of episodes already
 * unlocked. Each of the medium, hard and impossible buttons first checks the pair's Episode key
 * for its episode and shows an alert if it is locked. Easy, and any unlocked episode, sets the AI
 * difficulty and episode number, opens the map menu and destroys this menu's root. IsLevelLocked
 * judges a level by the star count of the level before it.
 */
using Assets.Plugins.SmartLevelsMap.Scripts;
using UnityEngine;

public class EpisodeMenuSelection : MonoBehaviour
{
    /// <summary>
    /// locks[i] covers episode i+1 and is destroyed once that episode's key is unlocked.
    /// </summary>
    public GameObject[] locks;
    private static IMapProgressManager _mapProgressManager = new PlayerPrefsMapProgressManager();
    /// <summary>
    /// Runs before Start, so the player numbers are set before Start builds the Episode keys.
    /// </summary>
    private void Awake()
    {
        PlayerPrefsMapProgressManager.PlayerNumber = GameConstants.getCurrentPlayer();
        PlayerPrefsMapProgressManager.PlayerNumber2 = GameConstants.getCurrentPlayer2();
    }
    void Start()
    {
        // Reads row 16 of OpponentsPairs, which therefore needs at least 17 rows.
        Debug.Log("Pair " + GameConstants.OpponentsPairs[16, 0] + "Pair2  " + GameConstants.OpponentsPairs[16, 1]);
        // Episode 1 is unlocked every time the menu starts, so the easy button needs no check; for
        // example, players 2 and 5 give the key "Episode251".
        GameConstants.unlockItem("Episode" + PlayerPrefsMapProgressManager.PlayerNumber + PlayerPrefsMapProgressManager.PlayerNumber2 + "1");
        for (int i = 0; i < locks.Length; i++)
        {
            if (GameConstants.isItemUnlocked("Episode" + PlayerPrefsMapProgressManager.PlayerNumber + PlayerPrefsMapProgressManager.PlayerNumber2 + (i + 1)))
                Destroy(locks[i].gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Easy has no unlock check; it sets VeryEasy difficulty and episode 1 in both GameConstants
    /// and the map progress manager.
    /// </summary>
    public void EasyButton()
    {
        UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.VeryEasy;
        GameConstants.EpisodeNumber = 1;
        PlayerPrefsMapProgressManager.Episode = 1;
        // Uses the MapMenus prefab held by BackgroundMusicController when one is set, and
        // otherwise loads Menus/MapMenu from Resources.
        if (BackgroundMusicController.instance.MapMenus != null)
        {
            Debug.Log("///////////////1");
            Instantiate(BackgroundMusicController.instance.MapMenus);
        }
        else
        {
            Debug.Log("///////////////2");
            Instantiate(Resources.Load("Menus/MapMenu"));
        }
        // The new menu is created before the current menu's root object is destroyed.
        Destroy(transform.root.gameObject);
    }
    public void MediumeButton()
    {
        // Medium needs episode 2 to be unlocked and sets AIDifficultyLevel.Hard.
        if (GameConstants.isItemUnlocked("Episode" + PlayerPrefsMapProgressManager.PlayerNumber + PlayerPrefsMapProgressManager.PlayerNumber2 + "2") == true)
        {
            UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.Hard;
            GameConstants.EpisodeNumber = 2;
            PlayerPrefsMapProgressManager.Episode = 2;
            if (BackgroundMusicController.instance.MapMenus != null)
                Instantiate(BackgroundMusicController.instance.MapMenus);
            else
                Instantiate(Resources.Load("Menus/MapMenu"));
            Destroy(transform.root.gameObject);
        }
        else
        {
            AlertDialogManager.descriptionText = "Complete the Easy Mode";
            AlertDialogManager.enableCloseButton = true;
            AlertDialogManager.shouldShowCoinWidget = false;
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }

    }
    public void HardButton()
    {
        // Hard needs episode 3 and sets VeryHard.
        if (GameConstants.isItemUnlocked("Episode" + PlayerPrefsMapProgressManager.PlayerNumber + PlayerPrefsMapProgressManager.PlayerNumber2 + "3") == true)
        {
            UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.VeryHard;
            GameConstants.EpisodeNumber = 3;
            PlayerPrefsMapProgressManager.Episode = 3;
            if (BackgroundMusicController.instance.MapMenus != null)
                Instantiate(BackgroundMusicController.instance.MapMenus);
            else
                Instantiate(Resources.Load("Menus/MapMenu"));
            Destroy(transform.root.gameObject);
        }
        else
        {
            AlertDialogManager.descriptionText = "Complete the Mediume Mode";
            AlertDialogManager.enableCloseButton = true;
            AlertDialogManager.shouldShowCoinWidget = false;
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }
    }
    public void ImpossibleButton()
    {
        // Impossible needs episode 4 and sets Impossible.
        if (GameConstants.isItemUnlocked("Episode" + PlayerPrefsMapProgressManager.PlayerNumber + PlayerPrefsMapProgressManager.PlayerNumber2 + "4") == true)
        {
            UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.Impossible;
            GameConstants.EpisodeNumber = 4;
            PlayerPrefsMapProgressManager.Episode = 4;
            if (BackgroundMusicController.instance.MapMenus != null)
                Instantiate(BackgroundMusicController.instance.MapMenus);
            else
                Instantiate(Resources.Load("Menus/MapMenu"));

            Destroy(transform.root.gameObject);
        }
        else
        {
            AlertDialogManager.descriptionText = "Complete the Hard Mode";
            AlertDialogManager.enableCloseButton = true;
            AlertDialogManager.shouldShowCoinWidget = false;
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }
    }
    public void Back()
    {
        // The menu state is set before the main menu is instantiated.
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        Instantiate(Resources.Load("Menus/MainMenu"));
        Destroy(transform.root.gameObject);
    }
    /// <summary>
    /// Level 1 is never locked, and level n stays locked while level n-1 has zero stars; for
    /// example, level 5 opens once level 4 has at least one star.
    /// </summary>
    public static bool IsLevelLocked(int number)
    {
        return number > 1 && _mapProgressManager.LoadLevelStarsCount(number - 1) == 0;
    }
}
