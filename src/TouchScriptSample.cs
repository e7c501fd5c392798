/*
 * Each frame reads only the first touch, records its time and position while it begins or stays
 * still, logs when it lies in one of two fixed screen boxes, and clears the time when it ends.
 */
using UnityEngine;

public class TouchScriptSample : MonoBehaviour {

	//swiping control var
	private float fingerDownTime = -1f;
	private Vector2 fingerDownPos = Vector2.zero;
	public Rect myPos;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		//swiping control
		myPos = new Rect(Screen.width - 180 ,Screen.height - 750, 200, 120);
		
		if(Input.touchCount > 0) {
			
			Touch touch = Input.GetTouch(0);
			
			if(touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary) {
				fingerDownTime = Time.time;
				fingerDownPos =  touch.position;
				// Touch positions count from the bottom-left, so with an 800-wide screen x must be
				// between 720 and 780.
				if (fingerDownPos.x > Screen.width - 80 && fingerDownPos.x < Screen.width -20 && fingerDownPos.y > 10 && fingerDownPos.y < 100) {
					Debug.Log ("In range");
				} else if (fingerDownPos.x > 40f && fingerDownPos.x < 130f && fingerDownPos.y > 10f && fingerDownPos.y < 50){
					Debug.Log ("In range 1");
				}

			}
			else if(touch.phase == TouchPhase.Ended) {
				// -1 marks no finger down, matching the field's starting value.
				fingerDownTime = -1;
			}
		}
	}
}
