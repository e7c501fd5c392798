using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobAdds : MonoBehaviour {
	public bool MainMenu_Banner;
	public bool GameOver_Interstitial;
	public string BannerID;
	public string InterstitialID;

	static BannerView bannerView;
	static InterstitialAd interstitial;

	/// <summary>
	/// The banner is created and requested here but only made visible by Load_Banner; the static
	/// fields make the last created instance the one the static methods act on.
	/// </summary>
	void _LoadBanner ()
	{
		// One left from an earlier load of the scene is released before a new one is made.
		if (bannerView != null) bannerView.Destroy ();
		bannerView = new BannerView(BannerID,AdSize.Banner,AdPosition.Bottom);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerView.LoadAd(request);
	}
	void _LoadInterstitial ()
	{
		if (interstitial != null) interstitial.Destroy ();
		interstitial = new InterstitialAd(InterstitialID);

		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}
	void Start () {
		_LoadBanner ();
		_LoadInterstitial ();
	}
	
	// Update is called once per frame
	void Update () {
		if (MainMenu_Banner) {
			Load_Banner();
		}
		// Checking IsLoaded first keeps the interstitial from being shown before an ad has
		// arrived; it is shown once, not again for the ad that Load_Interstitial requests.
		if (GameOver_Interstitial && interstitial.IsLoaded()) {
			Load_Interstitial();
			GameOver_Interstitial = false;
		}
	}

	/// <summary>
	/// Requests a new ad on the same interstitial and then shows it, so what appears is whatever
	/// was already loaded.
	/// </summary>
	public static void Load_Interstitial(){
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
		interstitial.Show ();
	}
	public static void Load_Banner(){
		bannerView.Show ();

	}

	public static void Hide_Banner() {
		bannerView.Hide ();
	}
	public static void Hide_Interstitial() {
		interstitial.Destroy  ();
	}
}
