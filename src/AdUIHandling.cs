/*
 * Provides a test panel of full-width buttons that set AdConstants.currentState to one of four
 * states and then ask the AdManager on the "UI" object to run ChangeState for it.
 */
using UnityEngine;

public class AdUIHandling : MonoBehaviour {

	public AdUIHandling()
	{
		
	}
	
	void Awake()
	{
		DontDestroyOnLoad(this);
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Unity calls OnGUI only by that exact name, so these buttons appear only if other code calls
	/// this method.
	/// </summary>
	void OnGUIss()
	{
		if(GUI.Button(new Rect(0,0,Screen.width,70),"OnMainMenu"))
		{
			// The state is set before ChangeState because ChangeState reads it to choose its
			// branch.
			AdConstants.currentState=AdConstants.States.OnMainMenu;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
		}
		if(GUI.Button(new Rect(0,80,Screen.width,70),"OnPlaying"))
		{
			AdConstants.currentState=AdConstants.States.OnPlaying;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
		}
		
		if(GUI.Button(new Rect(0,160,Screen.width,70),"OnPause"))
		{
			AdConstants.currentState=AdConstants.States.OnPause;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
		}
		
		if(GUI.Button(new Rect(0,250,Screen.width,70),"OnGameOber"))
		{
			AdConstants.currentState=AdConstants.States.OnGameOver;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
		}
		
	}
}
