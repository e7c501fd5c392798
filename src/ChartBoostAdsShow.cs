/*
 * On start, asks the Chartboost SDK to cache an interstitial and a rewarded video for the default
 * location, then calls show on both straight away.
 */
using UnityEngine;
using ChartboostSDK;

public class ChartBoostAdsShow : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Chartboost.cacheInterstitial(CBLocation.Default);
		Chartboost.cacheRewardedVideo(CBLocation.Default);
		Chartboost.hasInterstitial(CBLocation.Default);
		Chartboost.hasRewardedVideo(CBLocation.Default);
		Chartboost.showInterstitial(CBLocation.Default);
		Chartboost.showRewardedVideo(CBLocation.Default);
		
	}
}
