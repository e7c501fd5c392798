/*
 * Starts the ad library and prefetches video and incentivized ads. On a button press it refetches
 * both and shows video if available, otherwise incentivized, otherwise an interstitial.
 */
using UnityEngine;

public class HeyZapAdsShowing : MonoBehaviour {

	// Use this for initialization
	void Start () {
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZVideoAd.fetch("default");
		
		
		HZIncentivizedAd.fetch("default");
	}
	void OnGUI()
	{
		
		
		if(GUI.Button(new Rect(100,0,200,100),"HeyZap Ads Showing")) 
		{
			
			HZVideoAd.fetch("default");
			HZIncentivizedAd.fetch("default");
			
			if(HZVideoAd.isAvailable("default")) {
				
				HZVideoAd.show("default");
			}
			else if(HZIncentivizedAd.isAvailable("default")) {
				HZIncentivizedAd.show("default");
			}else
			{
				HZInterstitialAd.show("default");
			}
		}
	}
}
