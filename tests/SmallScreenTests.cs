/*
 * Drives scene Test through Play and checks the ad lines printed at start and on button clicks,
 * plus the two-step Escape handling. It also covers a click by raw coordinates, touch zones, and a
 * gizmo that draws only when its editor callback is called directly.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

// The ad and touch test screens of scene Test.
public class SmallScreenTests {

	[Fact]
	public void ChartboostShowsBothAdsAtStart () {
		using (Play p = new Play ("Test")) {
			Assert.True (p.Printed ("ad: Chartboost interstitial Default"));
			Assert.True (p.Printed ("ad: Chartboost rewarded video Default"));
		}
	}

	[Fact]
	public void HeyzapButtonShowsAVideo () {
		using (Play p = new Play ("Test")) {
			p.Click ("HeyZap Ads Showing");
			Assert.True (p.Printed ("ad: Heyzap video default"));
		}
	}

	[Fact]
	public void StartAppInterstitialBannerAndBackKey () {
		using (Play p = new Play ("Test")) {
			p.Click ("Show Intertial StartApp");
			p.Click ("Show Intertial StartApp");
			Assert.Equal (2, p.printed.FindAll (l => l == "ad: StartApp interstitial").Count);
			p.Click ("Show Banner");
			Assert.True (p.Printed ("ad: StartApp banner AUTOMATIC BOTTOM"));
			// The first Escape only shows a third interstitial and keeps the game running, and the
			// second Escape sets the quit flag.
			p.Do ("key Escape", "frame", "frame");
			Assert.Equal (3, p.printed.FindAll (l => l == "ad: StartApp interstitial").Count);
			Assert.False (Engine.quit);
			p.Do ("key Escape", "frame", "frame");
			Assert.True (Engine.quit);
		}
	}

	[Fact]
	public void StartPlaceholderLoadsCarSelect () {
		using (Play p = new Play ("Test")) {
			// Clicks by raw coordinates rather than a GUI name, then runs one frame.
			p.Do ("click 150 110", "frame");
			Assert.True (p.Printed ("scene: Level1"));
		}
	}

	[Fact]
	public void TouchSampleZones () {
		using (Play p = new Play ("Test")) {
			p.Do ("touch 1230 50 Began", "frame");
			Assert.True (p.Printed ("log: In range"));
			// A stationary touch at another point logs a different line, so the two zones answer
			// separately.
			p.Do ("touch 80 30 Stationary", "frame");
			Assert.True (p.Printed ("log: In range 1"));
		}
	}

	[Fact]
	public void GizmoIsAYellowSphereForTheEditorOnly () {
		using (Play p = new Play ("Test")) {
			GameObject gizmo = p.Find ("DrawGizmoz");
			gizmo.transform.position = new Vector3 (1, 2, 3);
			p.Frames (3);
			Assert.DoesNotContain (p.printed, l => l.StartsWith ("gizmo:"));
			// Frames never call OnDrawGizmos, as the check above shows, so it is invoked through
			// reflection as a non-public instance method.
			typeof (DrawGizmoz).GetMethod ("OnDrawGizmos", BindingFlags.Instance | BindingFlags.NonPublic).Invoke (gizmo.GetComponent<DrawGizmoz> (), null);
			Assert.True (p.Printed ("gizmo: sphere (1.0, 2.0, 3.0) radius 1 RGBA(1.000, 0.920, 0.016, 1.000)"));
		}
	}
}
