using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ImageChanges : MonoBehaviour {


    public Image Rafree;
    public Sprite[] Empire;
    int i;
	// Use this for initialization
	void Start () {
    
        InvokeRepeating("EmpireChange", 0.5f, 0.5f);
	}
    /// <summary>
    /// Every half second this alternates between Empire[0] and Empire[1], so the array needs at
    /// least two sprites.
    /// </summary>
    void EmpireChange()
    {
        if (i > 1)
        {
            i = 0;
        }
        
            Rafree.sprite = Empire[i];
        i=i+1;
    }
	// Update is called once per frame
	void Update () {
	
	}
}
