// Stand-in of the Heyzap ad SDK: no ads are fetched; each one that would show is printed.
// A fetched ad shows once, then it must be fetched again.
using System.Collections.Generic;
using UnityEngine;

public static class HeyzapAds {
	public const int FLAG_NO_OPTIONS = 0;

	internal static bool started;

	public static void start (string publisherId, int options) {
		started = true;
	}
}

public static class HZVideoAd {
	static HashSet<string> fetched = new HashSet<string> ();

	public static void fetch (string tag) { if (HeyzapAds.started) fetched.Add (tag); }
	public static bool isAvailable (string tag) { return fetched.Contains (tag); }
	public static void show (string tag) { if (fetched.Remove (tag)) Engine.Print ("ad: Heyzap video " + tag); }
}

public static class HZIncentivizedAd {
	static HashSet<string> fetched = new HashSet<string> ();

	public static void fetch (string tag) { if (HeyzapAds.started) fetched.Add (tag); }
	public static bool isAvailable (string tag) { return fetched.Contains (tag); }
	public static void show (string tag) { if (fetched.Remove (tag)) Engine.Print ("ad: Heyzap incentivized " + tag); }
}

// Heyzap fetches interstitials itself once started.
public static class HZInterstitialAd {
	public static void show (string tag) { if (HeyzapAds.started) Engine.Print ("ad: Heyzap interstitial " + tag); }
}
