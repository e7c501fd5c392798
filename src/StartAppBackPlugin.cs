using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartApp.StartAppWrapper.loadAd();
	}
	
	// Update is called once per frame
	void Update () {
        // Quits only if the StartApp plugin does not handle the back press itself, for example by
        // showing an ad.
        if (Input.GetKeyUp(KeyCode.Escape) && !StartApp.StartAppWrapper.onBackPressed(gameObject.name))
        {
            exit();
        }
	}
    void exit()
    {
        Application.Quit();
    }
}
