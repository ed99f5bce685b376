/*
 * Runs a battle against two opponents in turn. The active opponent fights as player 2, and the
 * other stands as a separate posed model. The two swap when the SwitchEnemy button is pressed, or
 * once when player 2 drops below half life. A swap saves the outgoing fighter's life and player
 * 1's life into GameConstants, destroys the battle objects and restarts the game through UFE. The
 * new battle's INIT reads those values back through GetHealth and spawns the other opponent as the
 * posed model. Enemy1True decides which index fills which role and is flipped on every restored
 * start.
 */
using UnityEngine;
using System.Collections;

public class AiSwitch : MonoBehaviour

{
	GameObject Player2;
	// Use this for initialization
	void Start () {
		StartCoroutine ("INIT");

	}
	public IEnumerator INIT ()
	{
		yield return new WaitForSeconds(0.3f);
		
		// After a swap, the saved life totals are restored. On a fresh battle, both opponents'
		// saved totals are seeded from their characters' full lifePoints, so a later swap has
		// values to read back.
		if(GameConstants.EnemySwitch){GetHealth();}else
		{GameConstants.Enemy1Health=UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints;
			GameConstants.Enemy2Health=UFE.config.characters[UFEBridgeScript.instance.enemy2Index].lifePoints;
		}
		// This is read after GetHealth may have flipped Enemy1True, so the model spawned is the
		// opponent not now fighting. A swap made with Enemy1True true puts enemyIndex in the
		// fight, GetHealth sets the flag false, and the else branch spawns enemy2Index as the
		// posed model.
		if (GameConstants.Enemy1True) {
			
			int n = UFEBridgeScript.instance.enemyIndex;
			// Resources/Players must hold a prefab named after each opponent's index number, for
			// example Players/3 for index 3.
			Player2 = Instantiate (Resources.Load ("Players/"+n)) as GameObject;
			
			
			Player2.transform.localRotation = Quaternion.Euler (new Vector3 (0, 180, 0));
			
			
			Player2.transform.localScale = new Vector3 (40, 40, 40);
			
			var animator = Player2.GetComponent<Animator>();
			// Replaces the prefab's own controller with the shared Karatte controller so its Wait
			// state can be played.
			animator.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;
			Player2.transform.localRotation = Quaternion.Euler (new Vector3 (0, 160, 0));
			animator.Play("Wait");
			// The swap code and the pause screen find this model by its tag and destroy it.
			Player2.tag="WaitingPlayer2";

			Player2.transform.localPosition = new Vector3 (12,0, 7);
			
		}else
		{
			int n = UFEBridgeScript.instance.enemy2Index;
			Player2 = Instantiate (Resources.Load ("Players/"+n)) as GameObject;
			
			
			Player2.transform.localRotation = Quaternion.Euler (new Vector3 (0, 180, 0));
			
			
			Player2.transform.localScale = new Vector3 (40, 40, 40);
			
			var animator = Player2.GetComponent<Animator>();
			animator.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;
			Player2.transform.localRotation = Quaternion.Euler (new Vector3 (0, 160, 0));
			animator.Play("Wait");
			Player2.tag="WaitingPlayer2";

			Player2.transform.localPosition = new Vector3 (12,0, 7);
			
		}
		
		yield return new WaitForSeconds(0.5f);
		// Cleared 0.5 seconds after the posed model spawns, which ends the window that a swap
		// opened.
		GameConstants.ExceptPlayerSwitch=false;
	}
	/// <summary>
	/// Writes the saved totals into both the battle GUI's displayed targets and the UFE character
	/// config. It also flips Enemy1True so the next INIT and swap pick the other opponent.
	/// DefaultBattleGUI.Share must already exist.
	/// </summary>
	public void GetHealth()
	{
		
		if(GameConstants.Enemy1True)
		{
			DefaultBattleGUI.Share.player2.targetLife=GameConstants.Enemy1Health;
			UFE.config.player2Character.currentLifePoints=GameConstants.Enemy1Health;

			GameConstants.Enemy1True=false;
		}
		else
		{
			DefaultBattleGUI.Share.player2.targetLife=GameConstants.Enemy2Health;
			UFE.config.player2Character.currentLifePoints=GameConstants.Enemy2Health;
			GameConstants.Enemy1True=true;
		}
		DefaultBattleGUI.Share.player1.targetLife=GameConstants.PlayerHealthCurrent;
		UFE.config.player1Character.currentLifePoints=GameConstants.PlayerHealthCurrent;
	}
	// Update is called once per frame
	void Update () {
		
		// The manual swap does the same steps as EnemySwitch but leaves SwitchCheck untouched, so
		// the half-life swap can still fire later.
		if (CFInput.GetButtonDown ("SwitchEnemy")) {
			
			// Player 1's life is saved before the battle is destroyed so that GetHealth can
			// restore it after the restart.
			GameConstants.PlayerHealthCurrent = DefaultBattleGUI.Share.player1.targetLife;
			Instantiate (Resources.Load ("SubMenus/SwitchDialog"));
			
			
			// True makes the restarted battle's INIT call GetHealth, as the half-health switch does.
			GameConstants.EnemySwitch = true;
			GameConstants.ExceptPlayerSwitch = true;
			GameConstants.PlayerSwitch = false;
			
			if (GameConstants.Enemy1True) {
				UFE.config.player2Character = UFE.config.characters [UFEBridgeScript.instance.enemyIndex];
				Debug.Log("//////////////  EE00 "+DefaultBattleGUI.Share.player2.targetLife);
				// With Enemy1True true, the outgoing fighter is the enemy2Index opponent. Its life
				// is kept in Enemy2Health and enemyIndex becomes player 2.
				GameConstants.Enemy2Health=DefaultBattleGUI.Share.player2.targetLife;
				// These scene objects are removed before UFE.StartGame so the restart builds fresh
				// fighters and a fresh battle.
				Destroy (GameObject.Find ("Player1"));
				Destroy (GameObject.Find ("Player2"));
				Destroy (GameObject.Find ("Game"));
				UFE.StartGame (UFE.config.gameGUI.screenFadeDuration);
			} else {
				
				GameConstants.Enemy1Health=DefaultBattleGUI.Share.player2.targetLife;
				UFE.config.player2Character = UFE.config.characters [UFEBridgeScript.instance.enemy2Index];
				
				Destroy (GameObject.Find ("Player1"));
				Destroy (GameObject.Find ("Player2"));
				Destroy (GameObject.Find ("Game"));
				UFE.StartGame (UFE.config.gameGUI.screenFadeDuration);
			}
			// The posed models go too; INIT in the restarted battle spawns a new one.
			Destroy (GameObject.FindGameObjectWithTag("WaitingPlayer1"));
			Destroy (GameObject.FindGameObjectWithTag("WaitingPlayer2"));
		}
		
		// Example: with totalLife 1000, this fires once targetLife falls below 500. SwitchCheck is
		// cleared first, so it fires only once until something sets it true again.
		if (DefaultBattleGUI.Share.player2.targetLife < DefaultBattleGUI.Share.player2.totalLife / 2f && GameConstants.SwitchCheck) 
		{
			GameConstants.SwitchCheck=false;
			EnemySwitch();
		}
	}
	
	
	/// <summary>
	/// Performs the same swap as the button path; the half-life check calls it.
	/// </summary>
	public void EnemySwitch()
	{GameConstants.PlayerHealthCurrent= DefaultBattleGUI.Share.player1.targetLife;
		
		GameConstants.ExceptPlayerSwitch=true;
		GameConstants.PlayerSwitch=false;
		Debug.Log (".....Alex......" + UFE.config.player1Character);
		Instantiate (Resources.Load ("SubMenus/SwitchDialog"));
		
		
		GameConstants.EnemySwitch=true;
		
		if (GameConstants.Enemy1True) {
			UFE.config.player2Character = UFE.config.characters [UFEBridgeScript.instance.enemyIndex];
			GameConstants.Enemy2Health=DefaultBattleGUI.Share.player2.targetLife;
			Destroy (GameObject.Find ("Player1"));
			Destroy (GameObject.Find ("Player2"));
			Destroy (GameObject.Find ("Game"));
			UFE.StartGame (UFE.config.gameGUI.screenFadeDuration);
		} else {
			GameConstants.Enemy1Health=DefaultBattleGUI.Share.player2.targetLife;
			UFE.config.player2Character = UFE.config.characters [UFEBridgeScript.instance.enemy2Index];
			
			
			Destroy (GameObject.Find ("Player1"));
			Destroy (GameObject.Find ("Player2"));
			Destroy (GameObject.Find ("Game"));
			UFE.StartGame (UFE.config.gameGUI.screenFadeDuration);
		}
		Destroy (GameObject.FindGameObjectWithTag("WaitingPlayer1"));
		Destroy (GameObject.FindGameObjectWithTag("WaitingPlayer2"));
	}
	
}
