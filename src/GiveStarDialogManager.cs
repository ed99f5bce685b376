/*
 * Runs a rating dialog. Picking any star only reveals the OK button. OK opens the app's store page
 * built from AdConstants.packageName, records the rating through ControllerScript and destroys the
 * whole dialog hierarchy. Exit destroys the dialog without rating.
 */
using UnityEngine;

public class GiveStarDialogManager : MonoBehaviour
{
    public GameObject[] stars;
    private int starNumber;
    public GameObject OkButton;
    
    // Use this for initialization
    void Start()
    {
        OkButton.SetActive(false);
    }
    
    // Update is called once per frame
    void Update()
    {
    }
    void OnCollisionEnter(Collision col)
    {
        print(col.gameObject.name);
    }

    /// <summary>
    /// The clicked star is ignored, so every star has the same effect.
    /// </summary>
    public void starButtonClicked(GameObject buttonClicked){
        OkButton.SetActive(true);
    }

    public void exitButtonClicked()
    {
        Destroy(transform.root.gameObject);
    }

    public void okClicked()
    {
        rateNowButtonClicked();
    }

    void rateNowButtonClicked(){
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + AdConstants.packageName);
        ControllerScript.userHasRatedApp();
        Destroy(transform.root.gameObject);
    }

}
