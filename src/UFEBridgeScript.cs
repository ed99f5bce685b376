using System;
using UnityEngine;
using Assets.Plugins.SmartLevelsMap.Scripts;

/// <summary>
/// Bridge between the game's menus and the fighting engine: picks the fighters, shows their
/// models, starts the fight, opens the menus and records who won.
/// </summary>
public class UFEBridgeScript : MonoBehaviour
{
	public enum MenuState { MAIN_MENU, MAP_MENU, VERSUS_MENU, FIGHT_MENU }

	public static UFEBridgeScript instance;
	public static MenuState state;

	public GameObject HeaderMenu;
	public int enemyIndex = 1;
	public int enemy2Index = 2;
	public string enemyName;
	public string winnerName;
	public string looserName;
	public string Category;

	Vector3 cameraPosition;
	Quaternion cameraRotation;
	bool cameraSaved;

	void Awake()
	{
		instance = this;
		saveCameraPosition();
		UFE.OnGameEnds += OnGameEnds;
		LevelsMap.LevelSelected += OnLevelSelected;
	}

	void OnDestroy()
	{
		UFE.OnGameEnds -= OnGameEnds;
		LevelsMap.LevelSelected -= OnLevelSelected;
	}

	void saveCameraPosition()
	{
		GameObject cam = GameObject.FindGameObjectWithTag("MainCamera");
		if (cam == null)
			return;
		cameraPosition = cam.transform.position;
		cameraRotation = cam.transform.rotation;
		cameraSaved = true;
	}

	/// <summary>
	/// Puts the main camera back where the scene placed it.
	/// </summary>
	public void setCameraToInitialPosition()
	{
		if (!cameraSaved)
		{
			// The camera was built after this object, and nothing has moved it yet.
			saveCameraPosition();
			return;
		}
		GameObject cam = GameObject.FindGameObjectWithTag("MainCamera");
		if (cam == null)
			return;
		cam.transform.position = cameraPosition;
		cam.transform.rotation = cameraRotation;
	}

	GameObject showModel(int modelNumber, string tag, float x, float angle)
	{
		GameObject model = Instantiate(Resources.Load("Players/" + modelNumber)) as GameObject;
		model.tag = tag;
		model.transform.localScale = new Vector3(28, 28, 28);
		model.transform.localRotation = Quaternion.Euler(0, angle, 0);
		model.transform.localPosition = new Vector3(x, 1f, -1f);
		Animator anim = model.GetComponent<Animator>();
		if (anim != null)
		{
			anim.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;
			anim.Play("Idle");
		}
		return model;
	}

	/// <summary>
	/// Player 1's character is the current fighter (ids 13-22 use models 1-10).
	/// </summary>
	public void selectMyPlayer()
	{
		UFE.config.player1Character = UFE.config.characters[GameConstants.getCurrentPlayer()];
		showModel(GameConstants.getCurrentPlayer() - 12, "Player1", -1.5f, 120);
	}

	public void InstantiateEnemy()
	{
		selectEnemy();
		enemyName = UFE.config.player2Character.characterName;
		showModel(enemyIndex, "Player2", 1.5f, -120);
	}

	public void enemyChangeIndexUp()
	{
		enemyIndex = enemyIndex % 12 + 1;
		replaceEnemy();
	}

	public void enemyChangeIndexDown()
	{
		enemyIndex = (enemyIndex + 10) % 12 + 1;
		replaceEnemy();
	}

	void replaceEnemy()
	{
		Destroy(GameObject.FindGameObjectWithTag("Player2"));
		InstantiateEnemy();
	}

	public void selectEnemy()
	{
		UFE.config.player2Character = UFE.config.characters[enemyIndex];
	}

	public void fightMenuCalled()
	{
		state = MenuState.FIGHT_MENU;
		HeaderMenu.SetActive(false);
		UFE.StartGame(UFE.config.gameGUI.gameFadeDuration);
	}

	// Each of these leaves the after-battle screen (EndGame closes it) for a menu.
	public void mainMenuCalled()
	{
		UFE.EndGame();
		state = MenuState.MAIN_MENU;
		HeaderMenu.SetActive(true);
		Instantiate(Resources.Load("Menus/MainMenu"));
	}

	public void GoToKnockoutModeScreen()
	{
		UFE.EndGame();
		HeaderMenu.GetComponent<HeaderMenuListener>().updateCoins();
		Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
	}

	public void GoToMapModeScreen()
	{
		UFE.EndGame();
		state = MenuState.MAP_MENU;
		HeaderMenu.SetActive(true);
		HeaderMenu.GetComponent<HeaderMenuListener>().updateCoins();
		Instantiate(Resources.Load("Menus/MapMenu"));
	}

	void OnGameEnds(CharacterInfo winner, CharacterInfo loser)
	{
		winnerName = winner.characterName;
		looserName = loser.characterName;
		Category = winner == UFE.config.player1Character ? "me" : "opponent";
	}

	/// <summary>
	/// A level picked on the map: the versus menu opens against that level's pair and the map closes.
	/// </summary>
	void OnLevelSelected(object sender, LevelReachedEventArgs e)
	{
		GameConstants.MapLevelNo = e.Number;
		Instantiate(Resources.Load("SubMenus/VersusMenu"));
		LevelsMap map = sender as LevelsMap;
		if (map == null)
			map = FindObjectOfType<LevelsMap>();
		if (map != null)
			Destroy(map.transform.root.gameObject);
	}
}
