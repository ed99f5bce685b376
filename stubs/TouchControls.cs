// Stand-in for the touch-controls library (TouchController, TouchZone, CFInput), written from the
// game's calls: a zone is named after the button it raises and remembers whether it is on and shown.
using System;
using UnityEngine;

public class TouchController : MonoBehaviour
{
	public TouchZone[] touchZones;
}

[Serializable]
public class TouchZone
{
	public string name;
	bool enabledState = true, guiState = true;

	public TouchZone(string name) { this.name = name; }

	public bool isEnabled { get { return enabledState; } }
	public bool isGUIEnabled { get { return guiState; } }

	public void Enable(bool on) { enabledState = on; }
	public void Disable() { enabledState = false; }
	public void EnableGUI() { guiState = true; }
	public void DisableGUI() { guiState = false; }
}

public static class CFInput
{
	// True in the frame in which the button was pressed, unless its zone on the active controller is off.
	public static bool GetButtonDown(string name)
	{
		if (!Input.GetButtonDown(name)) return false;
		TouchController controller = UnityEngine.Object.FindObjectOfType<TouchController>();
		if (controller == null || !controller.isActiveAndEnabled || controller.touchZones == null) return true;
		foreach (TouchZone zone in controller.touchZones)
			if (zone != null && zone.name == name && !zone.isEnabled) return false;
		return true;
	}
}
