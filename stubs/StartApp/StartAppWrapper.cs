// Stand-in of the StartApp ad SDK: no ads are fetched; each one that would show is printed.
// An interstitial that was loaded shows once, then it must be loaded again.
using UnityEngine;

namespace StartApp {

	public static class StartAppWrapper {
		public enum BannerType { AUTOMATIC }
		public enum BannerPosition { BOTTOM }

		static bool loaded;

		public static void loadAd () {
			loaded = true;
		}
		public static void showAd () {
			if (loaded) Engine.Print ("ad: StartApp interstitial");
			loaded = false;
		}
		public static void addBanner (BannerType type, BannerPosition position) {
			Engine.Print ("ad: StartApp banner " + type + " " + position);
		}
		// The back key shows a loaded ad; without one the press is not handled.
		public static bool onBackPressed (string gameObjectName) {
			bool handled = loaded;
			showAd ();
			return handled;
		}
	}
}
