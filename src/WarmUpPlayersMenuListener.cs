/*
 * Plays the warm-up cutscene between the versus screen and the fight. Start resets the shared
 * GameConstants flags, finds the four tagged models and two position markers, hides the header and
 * starts Delay. Delay shows the player's pair at the markers with the camera on player1's head.
 * After 15 seconds WarmupPlayer2 swaps in the enemy's pair, and 14 seconds later StartGame
 * launches the match and destroys the menu and all four models. Update moves each pair forward
 * while its run flag is set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class WarmUpPlayersMenuListener : MonoBehaviour {

	public GameObject player1,player2,player3,player4,Position1,Position2;
	public Text player1Name;
	public Text player2Name;
	Camera mainCamera;

    /// <summary>
    /// Share points at the most recently awakened instance.
    /// </summary>
    public static WarmUpPlayersMenuListener Share = null;

    void Awake()  {
        Share = this;
    }

    void Start()
	{
		GameConstants.PLayer1True = false;
		GameConstants.PlayerSwitch = false;
		GameConstants.PLayer1Back = true;

		GameConstants.Enemy1True = false;
		GameConstants.EnemySwitch = false;
		GameConstants.SwitchCheck = true;

		GameConstants.ExceptPlayerSwitch = false;
		GameConstants.Player1run = false;
		GameConstants.Player2run = false;

		player1 = GameObject.FindGameObjectWithTag ("Player1");
		player2 = GameObject.FindGameObjectWithTag ("Player2");

		player3 = GameObject.FindGameObjectWithTag ("Player3");
		player4 = GameObject.FindGameObjectWithTag ("Player4");

		Position1 = GameObject.FindGameObjectWithTag ("Position1");
		Position2 = GameObject.FindGameObjectWithTag ("Position2");

		mainCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera>();
		UFEBridgeScript.instance.HeaderMenu.gameObject.SetActive (false);
		StartCoroutine ("Delay");
	}

	public IEnumerator Delay()
	{
		yield return new WaitForSeconds (0.4f);
		mainCamera.fieldOfView = 60;
		player1.transform.localScale = Vector3.one * 40f;
		// The marker's world position is copied into the model's localPosition. player2 is parked
		// at the same marker but stays hidden until WarmupPlayer2.
		player1.transform.localPosition = new Vector3 (Position1.transform.position.x, Position1.transform.position.y, Position1.transform.position.z);
		player1.transform.localRotation = Quaternion.Euler (0, 90, 0);

		player2.transform.localScale = Vector3.one * 40f;
		player2.transform.localPosition = new Vector3 (Position1.transform.position.x, Position1.transform.position.y, Position1.transform.position.z);
		player2.transform.localRotation = Quaternion.Euler (0, 90, 0);
		player2.SetActive (false);

		player4.SetActive (false);

		player1Name.text = GameConstants.getTempPlayerName();
		player1Name.gameObject.transform.parent.gameObject.SetActive(true);
		player2Name.gameObject.transform.parent.gameObject.SetActive(false);

		// Searches player1's hierarchy for the head bone to aim CutSceneCamera at. The bone is
		// then renamed, so a later search of player1 for that name no longer matches it.
		Transform head = SearchHierarchyForBone(player1.transform, "mixamorig:HeadTop_End");
		if (head != null) {
			mainCamera.GetComponent<CutSceneCamera> ().target = head.transform;
			head.name = "used";
		} else {
			Debug.Log ("bone not found.  ");
		}
		mainCamera.GetComponent<CutSceneCamera> ().enabled = true;
		mainCamera.fieldOfView = 60f;
		mainCamera.nearClipPlane = 0.01f;

		Animator anim = player1.GetComponent<Animator> ();

		// An Animator is added when missing, so SetFloat and Play have a component to act on.
		if (anim == null) {
			anim = player1.AddComponent<Animator> ();
		}
		// Range with int arguments excludes the upper bound, so player1's Blend is 0 to 4 and
		// player3's is 5 to 11, giving the two models separate Blend ranges.
		anim.SetFloat ("Blend", UnityEngine.Random.Range (0, 5));
		anim.Play ("WarmupAnimation");
		//-----------------------------------------------------------------------------------

		Animator anim3 = player3.GetComponent<Animator> ();

		if (anim3 == null) {
			anim3 = player3.AddComponent<Animator> ();
		}
		anim3.runtimeAnimatorController =  (RuntimeAnimatorController)Resources.Load ("MC_Controller");
		player3.transform.localScale = Vector3.one * 40f;
		player3.transform.localPosition = new Vector3 (Position2.transform.position.x, Position2.transform.position.y, Position2.transform.position.z);
		player3.transform.localRotation = Quaternion.Euler (0, 90, 0);

		anim3.SetFloat ("Blend", UnityEngine.Random.Range (5, 12));

		anim3.Play ("WarmupAnimation");

		// The whole cutscene lasts 0.4 + 15 + 14 seconds, about 29.4 seconds, before StartGame
		// runs.
		Invoke ("WarmupPlayer2", 15);
	}

	void WarmupPlayer2()
	{
		// Reverses the visibility set in Delay: the enemy pair is shown, the player pair is
		// hidden, and the camera moves to player2's head bone.
		player2.SetActive (true);

		player4.SetActive (true);

		player1.SetActive (false);
		player3.SetActive (false);

		player1Name.gameObject.transform.parent.gameObject.SetActive(false);
		player2Name.gameObject.transform.parent.gameObject.SetActive(true);
		player2Name.text = UFEBridgeScript.instance.enemyName;

		Transform head = SearchHierarchyForBone(player2.transform, "mixamorig:HeadTop_End");
		if (head != null) {
			mainCamera.GetComponent<CutSceneCamera> ().target = head.transform;
		} else {
			Debug.Log (" bones not found. ");
		}

		Animator anim2 = player2.GetComponent<Animator> ();

		if (anim2 == null) {
			anim2 = player2.AddComponent<Animator> ();
		}
		anim2.SetFloat ("Blend", UnityEngine.Random.Range (0, 5));
		anim2.Play ("WarmupAnimation");

		Animator anim4 = player4.GetComponent<Animator> ();

		if (anim4 == null) {
			anim4 = player4.AddComponent<Animator> ();
		}
		anim4.runtimeAnimatorController =  (RuntimeAnimatorController)Resources.Load ("MC_Controller");
		player4.transform.localScale = Vector3.one * 40f;
		player4.transform.localPosition = new Vector3 (Position2.transform.position.x, Position2.transform.position.y, Position2.transform.position.z);
		player4.transform.localRotation = Quaternion.Euler (0, 90, 0);

		anim4.SetFloat ("Blend", UnityEngine.Random.Range (5, 12));

		anim4.Play ("WarmupAnimation");

		Invoke ("StartGame", 14);
	}
		
	void Update()
	{
		// Both flags are cleared in Start, so the models only move forward, at 4 units per second,
		// once other code sets them.
		if (GameConstants.Player1run) {
			player1.transform.Translate (Vector3.forward * Time.deltaTime * 4);
			player3.transform.Translate (Vector3.forward * Time.deltaTime * 4);
		}
		if (GameConstants.Player2run) {
			player2.transform.Translate (Vector3.forward * Time.deltaTime * 4);
			player4.transform.Translate (Vector3.forward * Time.deltaTime * 4);
		}
	}


	public void StartGame()
	{
        // FindGameObjectWithTag returns null when nothing has the tag, so the ad calls are made
        // only when a UI object exists.
        if (AdConstants.shouldBannerShowInMatch == 1 && GameObject.FindGameObjectWithTag("UI") != null)
        {
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().HideBannerAd();
        }

        GameObject UI = GameObject.FindGameObjectWithTag("UI");
        if (UI != null)
        {
            AdConstants.currentState = AdConstants.States.OnPlaying;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
        }

        
        // Story mode goes to its opening screen instead of selecting the enemy and opening the
        // fight menu.
        if (UFE.gameMode != GameMode.StoryMode) {
			UFEBridgeScript.instance.selectEnemy ();
			UFEBridgeScript.instance.fightMenuCalled ();
		} else {
			UFE.StartStoryModeOpeningScreen ();
		}
		mainCamera.GetComponent<CutSceneCamera> ().enabled = false;
		// The camera settings changed for the cutscene are reset to a field of view of 20 and a
		// near clip of 10 before the menu and all four models are destroyed.
		mainCamera.fieldOfView = 20f;
		mainCamera.nearClipPlane = 10f;
		Destroy (this.transform.root.gameObject);
		Destroy (player1);
		Destroy (player2);
		Destroy (player3);
		Destroy (player4);
    }

	//--------------------------------------------
	Transform SearchHierarchyForBone(Transform current, string name)
	{
		// Searches depth-first, parent before children, returning the first match, or null when no
		// transform in the subtree has the name.
		if (current.name == name)
			return current;

		for (int i = 0; i < current.childCount; ++i)
		{
			Transform found = SearchHierarchyForBone(current.GetChild(i), name);
			if (found != null)
			{
				return found;
			}
		}

		return null;
	}
}
