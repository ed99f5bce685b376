/*
 * Starts one iTween rotation in Start toward the x, y and z angles set in the inspector, using the
 * given ease, loop type, delay and time.
 */
using UnityEngine;

public class RotateSample : MonoBehaviour {

	public float x;
	public float y;
	public float z;
	public float Delay;
	public float TimeCompletion;
	public string EaseType;
	public string loopType;

	// Use this for initialization
	void Start () {
		iTween.RotateTo (gameObject, iTween.Hash ("x", x, "y", y, "z", z, "easeType", EaseType,
                                          "loopType", loopType, "delay", Delay, "time" , TimeCompletion ));
	}
}
