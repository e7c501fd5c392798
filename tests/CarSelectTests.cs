/*
 * Plays the car-select level through Play sessions that open Level1 with preset preferences and
 * click its GUI controls by name. Each test then checks which car sits in the middle, what the
 * screen draws, what PlayerPrefs holds and what was printed.
 */
using UnityEngine;
using Xunit;

// The car-select screen (Level1, Control0).
public class CarSelectTests {

	/// <summary>
	/// Returns the index of the car whose x equals the middle marker's x exactly, or -1 when none
	/// does, so a car still between slots counts as not shown.
	/// </summary>
	static int Shown (Play p) {
		Control0 control = p.Find ("Control0").GetComponent<Control0> ();
		return System.Array.FindIndex (control.cars, c => c.transform.position.x == control.middle.transform.position.x);
	}

	[Fact]
	public void BrowseWrapsThroughSixCars () {
		using (Play p = new Play ("Level1", "TotalCash=1234")) {
			Assert.NotNull (p.Gui ("$1234"));
			Quaternion before = p.Find ("Car3").transform.rotation;
			p.Click ("forward");
			Assert.Equal (1, Shown (p));
			Assert.Equal (-20f, p.Find ("Car0").transform.position.x);
			Assert.NotNull (p.Gui ("lockTex"));
			Assert.NotNull (p.Gui ("Speed"));
			Assert.NotEqual (before, p.Find ("Car3").transform.rotation);
			p.Click ("backward");
			p.Click ("backward");
			Assert.Equal (5, Shown (p));
			Assert.NotNull (p.Gui ("lockTex"));
			Assert.Null (p.Gui ("Speed"));
			// From car 5, five backward steps end on 0 and six forward steps return to 0, so the
			// carousel wraps over six cars in both directions.
			for (int i = 0; i < 5; i++) p.Click ("backward");
			Assert.Equal (0, p.Find ("Control0").GetComponent<Control0> ().index);
			for (int i = 0; i < 6; i++) p.Click ("forward");
			Assert.Equal (0, p.Find ("Control0").GetComponent<Control0> ().index);
		}
	}

	[Fact]
	public void BuyStaysUnlocked () {
		using (Play p = new Play ("Level1", "TotalCash=150000")) {
			p.Click ("forward");
			Assert.Null (p.Gui ("play"));
			p.Click ("unlock");
			Assert.Equal (50000, PlayerPrefs.GetInt ("TotalCash"));
			Assert.Null (p.Gui ("lockTex"));
			Assert.NotNull (p.Gui ("play"));
			Engine.LoadLevel ("Level1");
			p.Frames (1);
			p.Click ("forward");
			Assert.Null (p.Gui ("lockTex"));
			Assert.NotNull (p.Gui ("play"));
		}
	}

	// A price is paid at and over it, and nothing changes under it.
	[Fact]
	public void PricesAtUnderAndOver () {
		int[] prices = { 100000, 200000, 300000, 450000 };
		for (int car = 1; car <= 4; car++) {
			foreach (int change in new[] { -1, 0, 1 }) {
				using (Play p = new Play ("Level1", "TotalCash=" + (prices[car - 1] + change))) {
					for (int i = 0; i < car; i++) p.Click ("forward");
					p.Click ("unlock");
					// For car 1 at 99999 nothing is paid and 99999 stays with no play button; at
					// 100000 the balance becomes 0, at 100001 it becomes 1, and play appears in
					// both cases.
					Assert.Equal (change < 0 ? prices[car - 1] - 1 : change, PlayerPrefs.GetInt ("TotalCash"));
					Assert.Equal (change < 0, p.Gui ("play") == null);
				}
			}
		}
	}

	[Fact]
	public void PlayPicksDayOrNight () {
		using (Play p = new Play ("Level1", "Car2Unlock=1")) {
			// Backward from car 0 lands on locked car 5; three forward steps then go 0, 1, 2 and
			// stop on car 2, which the preset unlocked.
			p.Click ("backward");
			Assert.Null (p.Gui ("play"));
			p.Click ("forward");
			p.Click ("forward");
			p.Click ("forward");
			p.Click ("play");
			Assert.Equal (2, PlayerPrefs.GetInt ("Index"));
			Assert.Null (p.Gui ("forward"));
			p.Click ("sunny");
			Assert.True (p.Printed ("scene: 1"));
			Assert.Equal (1, PlayerPrefs.GetInt ("Scene"));
		}
		using (Play p = new Play ("Level1")) {
			p.Click ("play");
			p.Click ("night");
			Assert.True (p.Printed ("scene: 2"));
			Assert.Equal (2, PlayerPrefs.GetInt ("Scene"));
		}
	}

	[Fact]
	public void ExitQuitsASecondLater () {
		using (Play p = new Play ("Level1")) {
			p.Click ("moreGames");
			Assert.True (p.Printed ("url: https://play.google.com/store/apps/developer?id=TorroLin+Techs"));
			p.Click ("exit");
			// Quit has not happened 25 frames after the click but has by 35, so the two checks
			// bracket the delay.
			p.Frames (25);
			Assert.False (Engine.quit);
			p.Frames (10);
			Assert.True (Engine.quit);
		}
		using (Play p = new Play ("Level1")) {
			p.Do ("key Escape");
			p.Frames (35);
			Assert.True (Engine.quit);
		}
	}
}
