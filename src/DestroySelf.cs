using UnityEngine;
using UnityEngine.SceneManagement;

public class DestroySelf : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The object exists only until its first Start, then removes itself.
		Destroy (this.gameObject);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
