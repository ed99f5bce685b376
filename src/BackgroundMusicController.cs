using UnityEngine;

/// <summary>
/// Scene object that can hold menu prefabs; left unset, the scripts load them from Resources.
/// </summary>
public class BackgroundMusicController : MonoBehaviour
{
	public static BackgroundMusicController instance;
	public GameObject MapMenus;
	public GameObject PlayerProfileMenu;

	void Awake()
	{
		instance = this;
	}
}
