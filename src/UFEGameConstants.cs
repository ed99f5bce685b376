using UnityEngine;

public class UFEGameConstants : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public static void setKnockoutMatchNumber(int matchNo)
    {
        // The getter must read the same "Knockout#" key.
        PlayerPrefs.SetInt("Knockout#", matchNo);
    }

    public static int getKnockoutMatchNumber()
    { 
        // This returns 0 when nothing is saved.
        return PlayerPrefs.GetInt("Knockout#", 0);
    }
}
