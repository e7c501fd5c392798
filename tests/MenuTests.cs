/*
 * Drives the main menu and game-over scenes through Play by clicking named GUI calls, sending keys
 * and counting frames. It then checks the printed log, stored preferences, the engine's quit flag
 * and scene objects. Each using block builds a new Play, which resets the engine before loading
 * its scene, while reloads inside one block keep earlier preferences.
 */
using UnityEngine;
using Xunit;

// The main menu (Level0) and the game-over screen.
public class MenuTests {

	[Fact]
	public void PlayLoadsCarSelect () {
		using (Play p = new Play ("Level0")) {
			p.Click ("Play");
			Assert.True (p.Printed ("scene: Level1"));
		}
	}

	[Fact]
	public void SoundAndMusicToggle () {
		using (Play p = new Play ("Level0")) {
			AudioSource music = p.Find ("MainMenu").GetComponent<AudioSource> ();
			Assert.True (music.enabled && music.isPlaying);
			p.Click ("Sound Unmuted");
			Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
			p.Click ("Sound Muted");
			Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
			p.Click ("Music Unmuted");
			Assert.Equal (1, PlayerPrefs.GetInt ("Music"));
			Assert.False (music.enabled);
			// The name holds two spaces and must match the GUI text exactly, since Gui compares
			// text or style by equality.
			p.Click ("Music  Muted");
			Assert.True (music.enabled && music.isPlaying);
		}
	}

	[Fact]
	public void StoreLinksOpen () {
		using (Play p = new Play ("Level0")) {
			p.Click ("Full Version");
			p.Click ("More Games");
			p.Click ("Rate");
			Assert.Equal (3, p.printed.FindAll (l => l.StartsWith ("url: https://play.google.com/store/apps/")).Count);
		}
	}

	[Fact]
	public void QuitDialog () {
		using (Play p = new Play ("Level0")) {
			p.Do ("key Escape", "frame");
			Assert.True (p.Printed ("ad: StartApp interstitial"));
			Assert.NotNull (p.Gui ("Do you want to Quit Game?"));
			Assert.Null (p.Gui ("Play"));
			p.Click ("No");
			Assert.NotNull (p.Gui ("Play"));
			// The first Escape reopens the dialog with a second ad, and the later Escape closes it
			// without one, so the count stays at two and "Yes" is gone.
			p.Do ("key Escape", "frame", "frame", "key Escape", "frame");
			Assert.Equal (2, p.printed.FindAll (l => l == "ad: StartApp interstitial").Count);
			Assert.Null (p.Gui ("Yes"));
			p.Do ("key Escape", "frame");
			p.Click ("game1");
			p.Click ("game2");
			p.Click ("game3");
			// No link was printed earlier in this test, so all three lines come from the three
			// game buttons.
			Assert.Equal (3, p.printed.FindAll (l => l.StartsWith ("url: ")).Count);
			p.Click ("Yes");
			Assert.True (Engine.quit);
		}
	}

	[Fact]
	public void DisplayCarTurnsADegreeAFrame () {
		using (Play p = new Play ("Level0")) {
			p.Frames (9);
			// The constructor already ran one frame, so 1 + 9 = 10 frames give 10 degrees, checked
			// to two decimals.
			Assert.Equal (10f, p.Find ("DisplayCar").transform.eulerAngles.y, 2);
		}
	}

	[Fact]
	public void AdMobBannerAndInterstitial () {
		using (Play p = new Play ("Level0")) {
			p.Frames (5);
			// Single means that six frames produce exactly one banner line, so the request is not
			// repeated each frame.
			Assert.Single (p.printed, "ad: AdMob banner banner Bottom");
			AdmobAdds.Hide_Banner ();
			Assert.True (p.Printed ("ad: AdMob banner banner hidden"));
		}
		using (Play p = new Play ("GameOver")) {
			p.Frames (5);
			Assert.True (p.Printed ("ad: AdMob banner banner destroyed"));
			Assert.Single (p.printed, "ad: AdMob interstitial interstitial");
			AdmobAdds.Hide_Interstitial ();
			Assert.Equal ("ad: AdMob interstitial interstitial destroyed", p.printed[p.printed.Count - 1]);
		}
	}

	[Fact]
	public void GameOverSummary () {
		using (Play p = new Play ("GameOver", "Score=42")) {
			// This is set after the constructor's first frame, so the next frame shows it, and
			// 1234.6 reads back rounded as 1235.
			PlayerPrefs.SetFloat ("Distance", 1234.6f);
			p.Frames (1);
			Assert.NotNull (p.Gui ("Game Over"));
			Assert.NotNull (p.Gui ("Distance: 1235M"));
			Assert.NotNull (p.Gui ("Score:  42"));
			p.Click ("Restart");
			Assert.True (p.Printed ("scene: Level1"));
		}
		using (Play p = new Play ("GameOver")) {
			p.Click ("Main Menu");
			Assert.True (p.Printed ("scene: Level0"));
		}
		using (Play p = new Play ("GameOver")) {
			p.Do ("key Escape", "frame");
			Assert.True (Engine.quit);
		}
	}

	[Fact]
	public void RatingPromptLaterAndRate () {
		using (Play p = new Play ("GameOver")) {
			p.Click ("Rate");
			Assert.True (p.Printed ("url: https://play.google.com/store/apps/details?id=traffic.racer.bmw.vision.torrolin.com"));
			p.Click ("Rate Later");
			Assert.Null (p.Gui ("Rate"));
		}
	}

	// Shown on the 1st, 2nd, 5th, 9th, 15th, 25th, 39th and 60th game over only.
	[Fact]
	public void RatingPromptCounts () {
		int[] shown = { 1, 2, 5, 9, 15, 25, 39, 60 };
		using (Play p = new Play ("GameOver")) {
			for (int count = 1; count <= 61; count++) {
				// Count 1 is the constructor's load, and each reload adds one up to 61, which must
				// not show the prompt.
				Assert.Equal (System.Array.IndexOf (shown, count) >= 0, p.Find ("GameOver").GetComponent<GameOver> ().isShowRate);
				Engine.LoadLevel ("GameOver");
				p.Frames (1);
			}
		}
	}
}
