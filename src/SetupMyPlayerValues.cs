using UnityEngine;

public class SetupMyPlayerValues : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The Animator is switched on 0.5 s after Start.
		Invoke ("Updater",0.5f);
	}

	void Updater()
	{
		GetComponent<Animator>().enabled = true;
	}
}
