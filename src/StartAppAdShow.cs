/*
 * Draws two test buttons with the immediate-mode GUI. One shows a StartApp interstitial and the
 * other adds an automatic banner at the bottom; an ad is preloaded at start.
 */
using UnityEngine;

public class StartAppAdShow : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartApp.StartAppWrapper.loadAd();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnGUI()
    {
        if (GUI.Button(new Rect(100f, 120f, 200f, 100f), "Show Intertial StartApp"))
        {
            StartApp.StartAppWrapper.showAd();
            // Loading again right after showing keeps an ad ready for the next press.
            StartApp.StartAppWrapper.loadAd();
        }
        if (GUI.Button(new Rect(100f, 240f, 200f, 100f), "Show Banner"))
        {
            StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.AUTOMATIC, StartApp.StartAppWrapper.BannerPosition.BOTTOM);
        }
    }
}
