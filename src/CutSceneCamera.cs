using UnityEngine;

/// <summary>
/// Keeps the camera looking at its target while enabled.
/// </summary>
public class CutSceneCamera : MonoBehaviour
{
	public Transform target;

	void LateUpdate()
	{
		if (target != null)
			transform.LookAt(target);
	}
}
