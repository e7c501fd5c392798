// Stand-in of the Chartboost ad SDK: no ads are fetched; each one that would show is printed.
// A cached ad shows once, then it must be cached again.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK {

	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation ("Default");

		string name;

		CBLocation (string name) {
			this.name = name;
		}
		public override string ToString () { return name; }
	}

	public static class Chartboost {
		static HashSet<string> cached = new HashSet<string> ();

		public static void cacheInterstitial (CBLocation location) { cached.Add ("interstitial " + location); }
		public static void cacheRewardedVideo (CBLocation location) { cached.Add ("rewarded video " + location); }
		public static bool hasInterstitial (CBLocation location) { return cached.Contains ("interstitial " + location); }
		public static bool hasRewardedVideo (CBLocation location) { return cached.Contains ("rewarded video " + location); }
		public static void showInterstitial (CBLocation location) { Show ("interstitial " + location); }
		public static void showRewardedVideo (CBLocation location) { Show ("rewarded video " + location); }

		static void Show (string ad) {
			if (cached.Remove (ad)) Engine.Print ("ad: Chartboost " + ad);
		}
	}
}
