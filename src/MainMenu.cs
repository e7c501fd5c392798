/*
 * Runs the main menu, scaled from a 1280x800 layout. OnGUI draws play, full version, sound and
 * music toggles, more games and rate. Escape in Update toggles a quit panel with Yes, No and three
 * game links, and opening that panel shows a StartApp ad and loads the next one. Sound and Music
 * are stored as 1 for muted and 0 for on. Update reads Music every frame to enable or disable the
 * AudioSource.
 */
using UnityEngine;
using StartApp;

public class MainMenu : MonoBehaviour {
	public GUIStyle playStyle;
	public Rect playR;
	public GUIStyle soundStyle;
	public Rect soundR;
	public GUIStyle musicStyle;
	public Rect musicR;
	public GUIStyle NoSoundStyle;
	public Rect NoSoundR;
	public GUIStyle NoMusicStyle;
	public Rect NoMusicR;
	public GUIStyle moreGamesStyle;
	public Rect moreGamesR;
	public GUIStyle rateStyle;
	public Rect rateR;
	public GUIStyle fullVersionStyle;
	public Rect fullVersionR;

	public GUIStyle exitScreen;
	public Rect exitScreenR;
	public GUIStyle yesStyle;
	public Rect yesR;
	public GUIStyle noStyle;
	public Rect noR;

	public bool isShowExit;

	public GUIStyle game1;
	public Rect game1R;

	public GUIStyle game2;
	public Rect game2R;
	
	public GUIStyle game3;
	public Rect game3R;

	private float native_width = 1280;
	private float native_height = 800;


	void Start () {
		isShowExit = false;
		// Loads an ad up front; every later showAd is followed by loadAd, so one is loaded before
		// each show.
		StartAppWrapper.loadAd ();
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape opens and closes the panel alike, but an ad shows only when it opens.
			isShowExit = !isShowExit;
			if(isShowExit)
			{
				StartAppWrapper.showAd();
				StartAppWrapper.loadAd();
			}
		}

		// A Music value of 1 disables the AudioSource. Any other value, including a missing key,
		// enables it and restarts playback if stopped, so the toggle in OnGUI takes effect on the
		// next frame.
		if (PlayerPrefs.GetInt ("Music") == 1) {
						this.gameObject.GetComponent<AudioSource> ().enabled = false;
				} else {
			this.gameObject.GetComponent<AudioSource> ().enabled = true;
			if (!audio.isPlaying) {
				audio.Play();
			}
				}
	}

	void OnGUI () {
		
		float ratio_width = Screen.width  / native_width;
		float ratio_height = Screen.height / native_height;
		
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3 (ratio_width , ratio_height , 1));

			// While the quit panel is open, none of the normal menu buttons are drawn.
			if(isShowExit)
			{

				GUI.Label(exitScreenR,"Do you want to Quit Game?",exitScreen);

				if(GUI.Button(yesR,"Yes",yesStyle))
				{
					Application.Quit();

				}
				if(GUI.Button(noR,"No",noStyle))
				{
					isShowExit = false;
				}

				if(GUI.Button(game1R,string.Empty,game1))
				{
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.TorroLin.ClansSubwayRunner");

				}


			
			if(GUI.Button(game2R,string.Empty,game2))
			{

				Application.OpenURL("https://play.google.com/store/apps/details?id=com.TorroLin.game100BallsSoccer");
				
			}

			
			
			if(GUI.Button(game3R,string.Empty,game3))
			{
				
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.TorroLin.game100BallsPremium");
				
			}



			}else
			{
		
		if(GUI.Button(playR,"Play",playStyle))
		{
			Application.LoadLevel("Level1");
		}

		if(GUI.Button(fullVersionR,"Full Version",fullVersionStyle))
		{
			
			Application.OpenURL("https://play.google.com/store/apps/details?id=traffic.racer.bmw.vision.concept.torrolin.com");
			
		}

		// Only one button of each pair is drawn. A value of 1 shows the muted button, which writes
		// 0; any other value shows the unmuted button, which writes 1.
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			if(GUI.Button(NoSoundR,"Sound Muted",NoSoundStyle))
			{
				PlayerPrefs.SetInt("Sound",0);
			}
			
		}else
		{
			if(GUI.Button(soundR,"Sound Unmuted",soundStyle))
			{
				PlayerPrefs.SetInt("Sound",1);
			}
			
			
		}

		if(PlayerPrefs.GetInt("Music") == 1)
		{
			if(GUI.Button(NoMusicR,"Music  Muted",NoMusicStyle))
			{
				PlayerPrefs.SetInt("Music",0);
			}
			
		}else
		{
			if(GUI.Button(musicR,"Music Unmuted",musicStyle))
			{
				PlayerPrefs.SetInt("Music",1);
			}
			
			
		}

			if(GUI.Button(moreGamesR,"More Games",moreGamesStyle))
			{

				Application.OpenURL("https://play.google.com/store/apps/developer?id=TorroLin+Techs");
				
			}


			
			if(GUI.Button(rateR,"Rate",rateStyle))
			{
				
				Application.OpenURL("https://play.google.com/store/apps/details?id=traffic.racer.bmw.vision.torrolin.com");
				
			}
		}

	}

}
