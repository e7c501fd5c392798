/*
 * Cycles through seven scene cameras with an on-screen button, one step per press. OnGUI only
 * raises camVar; Update then turns on the camera for the current index and turns off the one
 * before it. After camera6, the index wraps back to camera0. The button is hidden while the
 * PauseResume component on the same object reports a pause.
 */
using UnityEngine;

public class CameraChanging : MonoBehaviour {
	public GameObject camera0;
	public GameObject camera1;
	public GameObject camera2;
	public GameObject camera3;
	public GameObject camera4;
	public GameObject camera5;
	public GameObject camera6;
	public GUIStyle cameraStyle;
	public Rect cameraR;
	public int camVar;
	private float native_width = 1280f;
	private float native_height = 800f;
	// Use this for initialization
	void Start () {
		// Starting at 0 makes camera0 the first view. Every other camera is expected to begin
		// inactive in the scene.
		camVar = 0;

	}
	
	// Update is called once per frame
	void Update () {
	
		// Each branch turns off only the camera just before it in the cycle. For example, pressing
		// at 6 gives 7, this line resets it to 0, and on the next frame camera0 comes on and
		// camera6 goes off.
		if(camVar == 0){
			camera0.SetActive(true);
			camera6.SetActive(false);
		
		}
		else if(camVar == 1){
			camera1.SetActive(true);
			camera0.SetActive(false);

		}
		else if(camVar == 2){
			camera2.SetActive(true);
			camera1.SetActive(false);
			
		}
		else if(camVar == 3){
			camera3.SetActive(true);
			camera2.SetActive(false);
		}
		else if(camVar == 4){
			camera4.SetActive(true);
			camera3.SetActive(false);
		}
		else if(camVar == 5){
			camera5.SetActive(true);
			camera4.SetActive(false);
		}
		else if(camVar == 6){
			camera6.SetActive(true);
			camera5.SetActive(false);
		}
		else if(camVar > 6){
			camVar = 0;
		}
	
	}

	void OnGUI() {
		
		// GUI is laid out in a 1280x800 design space and scaled to the real screen. On a 1920x1200
		// screen, rx and ry are both 1.5.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
		
		if (!GetComponent<PauseResume>().isPause && GUI.Button(cameraR, "",cameraStyle)) {

			camVar++;
			
		}
	}
}
