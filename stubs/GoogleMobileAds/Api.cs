// Stand-in of the Google Mobile Ads (AdMob) SDK: no ads are fetched; each one that would show or
// hide is printed. A loaded ad shows once, then it must be loaded again.
using UnityEngine;

namespace GoogleMobileAds.Api {

	public enum AdPosition { Bottom }

	public class AdSize {
		public static readonly AdSize Banner = new AdSize ();
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class BannerView {
		string id;
		AdPosition position;
		bool loaded;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			id = adUnitId;
			this.position = position;
		}
		public void LoadAd (AdRequest request) { loaded = true; }
		public void Show () {
			if (loaded) Engine.Print ("ad: AdMob banner " + id + " " + position);
			loaded = false;
		}
		public void Hide () { Engine.Print ("ad: AdMob banner " + id + " hidden"); }
		public void Destroy () { Engine.Print ("ad: AdMob banner " + id + " destroyed"); }
	}

	public class InterstitialAd {
		string id;
		bool loaded;

		public InterstitialAd (string adUnitId) {
			id = adUnitId;
		}
		public void LoadAd (AdRequest request) { loaded = true; }
		public bool IsLoaded () { return loaded; }
		public void Show () {
			if (loaded) Engine.Print ("ad: AdMob interstitial " + id);
			loaded = false;
		}
		public void Destroy () {
			loaded = false;
			Engine.Print ("ad: AdMob interstitial " + id + " destroyed");
		}
	}
}
