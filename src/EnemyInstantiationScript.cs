/*
 * During Awake, loads the opponent prefab named after ControllerScript.team2 and parents it under
 * this object with a fixed local scale and offset. It then messages this object to play its idle
 * animation.
 */
using UnityEngine;

public class EnemyInstantiationScript : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		GameObject teamPlateEnemy = Instantiate(Resources.Load("Prefabs/Opponents/Opponent_" + ControllerScript.team2) ) as GameObject;
		teamPlateEnemy.name = "mixamorig:Hips";
		teamPlateEnemy.transform.parent = this.gameObject.transform;
		teamPlateEnemy.transform.localScale = new Vector3(0.8372937f, 0.8372937f, 0.8372937f);
		teamPlateEnemy.transform.localPosition = new Vector3(0.0f, 1.142179f, 0.0f);
		teamPlateEnemy.transform.eulerAngles = new Vector3 (0, 0.0001f, 0);
		this.gameObject.SendMessage("playIdleAnimation");
	}

}
