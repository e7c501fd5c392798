/*
 * Shows braking while a touch rests on this object's GUI texture. Start finds the player and two
 * back lights by tag, then Update tests every touch against the texture each frame. A new touch
 * raises both lights to intensity 8, tips the player's X angle to 2 and starts Wait, which levels
 * it to 0 a second later. A held touch keeps the lights at 8 with the angle at 0, and a released
 * touch drops them to 3. The public brake flag follows these phases.
 */
using UnityEngine;
using System.Collections;

public class BrakeScript : MonoBehaviour {
	
	public bool brake;
	
	public GameObject player;
	
	
	
	public GameObject light1,light2;
	
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		
		
		light1 = GameObject.FindGameObjectWithTag("BackLight1");
		light2 = GameObject.FindGameObjectWithTag("BackLight2");
		
		brake = false;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.touches.Length <= 0) {
			
		} else {
			for (int i = 0; i < Input.touchCount; i++) {
				if (guiTexture.HitTest (Input.GetTouch (i).position)) {
					
					if (Input.GetTouch (i).phase == TouchPhase.Began) {
						light1.GetComponent<Light>().intensity = 8f;
						light2.GetComponent<Light>().intensity = 8f;
						
						// Only X changes; Y and Z are copied back so the player's heading and roll
						// stay as they were.
						player.transform.eulerAngles = new Vector3 (2, player.transform.eulerAngles.y, player.transform.eulerAngles.z);
						
						
						StartCoroutine(Wait());
						brake = true;
					}
					
					if (Input.GetTouch (i).phase == TouchPhase.Ended) {
						
						light1.GetComponent<Light>().intensity = 3f;
						light2.GetComponent<Light>().intensity = 3f;
						
						
						player.transform.eulerAngles = new Vector3 (0, player.transform.eulerAngles.y, player.transform.eulerAngles.z);
						
						brake = false;
						
					}
					
					if (Input.GetTouch (i).phase == TouchPhase.Stationary) {
						light1.GetComponent<Light>().intensity = 8f;
						light2.GetComponent<Light>().intensity = 8f;
						
						
						player.transform.eulerAngles = new Vector3 (0, player.transform.eulerAngles.y, player.transform.eulerAngles.z);
						
						brake = true;
					}
					
				}
				
			}
			
		}
		
		
	}
	IEnumerator Wait() {
		
		yield return new WaitForSeconds (1);
		player.transform.eulerAngles = new Vector3(0,player.transform.eulerAngles.y,player.transform.eulerAngles.z);
		
	}
	
}
