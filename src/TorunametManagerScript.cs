/*
 * Keeps one tournament object alive across scene loads, but only while
 * ControllerScript.isTorunament is set, and on creation picks a random opponent for
 * ControllerScript.team2 from the team list.
 */
using System;
using System.Collections;
using UnityEngine;

public class TorunametManagerScript: MonoBehaviour {

	public int tournamentProgressStatus = 1;
	public static int depthOfTournament = 3;
	private static TorunametManagerScript mInstance = null;
	private ArrayList arrayOfTeams; 

	public static TorunametManagerScript instance {
		get {
			if (mInstance == null) {
				Debug.Log("Instance is null");
			}
			return mInstance;
		}
	}

	public void Awake()
	{
		if (!ControllerScript.isTorunament) {
			Destroy (this.gameObject);
		} else {
			if (mInstance == null) {
				mInstance = this;
				arrayOfTeams = new ArrayList ();
				Debug.Log ("DontDestroyOnLoad");
				DontDestroyOnLoad (this.gameObject);
				selectRandomTeamsForTournament ();
			} else {
				Debug.Log ("DESTROY");
				Destroy (this.gameObject);
			}

		}
	} 
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void selectRandomTeamsForTournament()
	{
		String[] arrayteams = ControllerScript.getArrayOfTeams ();
		// Range with int arguments excludes the upper bound, so only the first nine entries
		// (indices 0 to 8) can be drawn.
		int randomCountry = UnityEngine.Random.Range (0, 9);
		string newTeam = arrayteams[randomCountry];
		// A team already picked, or one equal to team1, is rejected and the method calls itself to
		// draw again; team2 stores the drawn index, not the name.
		if (!arrayOfTeams.Contains (newTeam) && !newTeam.Equals(ControllerScript.team1)) {
			arrayOfTeams.Add (newTeam);
			ControllerScript.team2 = randomCountry;
			Debug.Log (ControllerScript.team1+" VS "+ControllerScript.team2);
		} else {
			selectRandomTeamsForTournament ();
		}
	}
}
