/*
 * Pauses play through Time.timeScale. The pause button sets isPause, shows a StartApp ad and loads
 * the next one. While paused, OnGUI draws the pause screen with Restart, Menu and Resume, scaled
 * from 1280x800. Update writes timeScale as 0 or 1 from isPause every frame.
 */
using UnityEngine;
using StartApp;

public class PauseResume : MonoBehaviour {

	
	public bool isPause;
	public GUIStyle pause;
	public Rect pauseR;

	public GUIStyle resume;
	public Rect resumeR;

	public Texture2D pauseScreenText;
	public Rect pauseScreenR;

	public GUIStyle restartStyle;
	public Rect restartR;

	public GUIStyle mainMenuStyle;
	public Rect mainMenuR;

	public GUIStyle game1;
	public Rect game1R;

	public GUIStyle game2;
	public Rect game2R;
	
	public GUIStyle game3;
	public Rect game3R;

	private float native_width = 1280;
	private float native_height = 800;

	// Use this for initialization
	void Start () {
				StartAppWrapper.loadAd ();
				isPause = false;
		
	}
	
	// Update is called once per frame
	void Update () {

		
	if (isPause) {
			
			// Because Update reapplies this every frame, Resume only has to clear isPause.
			Time.timeScale = 0;
			
		
		} else if (!isPause) {
			
			Time.timeScale = 1;
			
		}
	}

	void OnGUI () {

		float ratio_width = Screen.width  / native_width;
		float ratio_height = Screen.height / native_height;
		
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3 (ratio_width , ratio_height , 1));

		if(!isPause)
		{
			if(GUI.Button(pauseR,"| |",pause))
			{
			
				isPause = true;

				StartAppWrapper.showAd();
				StartAppWrapper.loadAd();

			}
		}
		
		
		if (isPause) {
			Time.timeScale=0;
			GUI.DrawTexture(pauseScreenR,pauseScreenText);		


			if(GUI.Button(restartR,"Restart",restartStyle))
			{
				// Reloads the current level while timeScale is still 0. The reloaded copy of this
				// component starts with isPause false, so its Update sets timeScale back to 1.
				Application.LoadLevel(Application.loadedLevel);
			}
			if(GUI.Button(mainMenuR,"Menu",mainMenuStyle))
			{
				// timeScale carries over across scene loads, so it is reset to 1 before leaving
				// for Level0.
				Time.timeScale = 1;
				Application.LoadLevel("Level0");
			}

			if(GUI.Button(resumeR,"Resume",resume))
			{
				isPause = false;
			}
		
	
	}
	}
}
