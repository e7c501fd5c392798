using System;
using UnityEngine;
using System.Collections;

/// <summary>
/// Touch button on this object's GUITexture. Holding it sets race and dims the back lights;
/// releasing it restores them.
/// </summary>
public class RaceScript : MonoBehaviour
{
	
	
	
	// Create an Instance of Race Bool
	// True or False
	public Boolean race;
	
	public GameObject player;
	
	public GameObject light1;
	public GameObject light2;
	
	private void Start()
	{
		
		// Set Race To False
		race = false;
	}
	
	/// <summary>
	/// Lookups run every frame because the car is spawned at runtime. Player and both lights must
	/// exist before the button is touched.
	/// </summary>
	private void Update()
	{
		
		// Get Player GameObject
		player = GameObject.FindGameObjectWithTag("Player");
		
		// Get Lights GameObject
		light1 = GameObject.FindGameObjectWithTag("BackLight1");
		light2 = GameObject.FindGameObjectWithTag("BackLight2");
		
		// Check Touches For Elements
		// If Touches Are Greater Than 0
		if(Input.touches.Length <= 0)
		{
			
			// Nothing
			
		}
		
		else
		{
			// Check Touch Count
			// Compaire To Element Count
			for(int i=0; i < Input.touchCount;i++){
				
				// Check Touch Elements
				if(this.guiTexture.HitTest(Input.GetTouch(i).position))
				{
					
					// Check Touch Input
					// When Began
					if(Input.GetTouch(i).phase == TouchPhase.Began)
					{
						
						// Turn Lights Off
						light1.GetComponent<Light>().intensity = 3;
						light2.GetComponent<Light>().intensity = 3;
						
						// Set Player X Rotation
						player.transform.eulerAngles = new Vector3(-1.5f, player.transform.eulerAngles.y, player.transform.eulerAngles.z);
						
						// Wait Before Racing
						StartCoroutine(Wait());
						
						// Set Race To True
						race = true;
					}
					
					// Check Touch Input
					// When Ended
					if(Input.GetTouch(i).phase == TouchPhase.Ended)
					{
						
						// Turn Lights On
						light1.GetComponent<Light>().intensity = 8;
						// Intensity 8 is the normal level and 3 is the dimmed level while racing.
						light2.GetComponent<Light>().intensity = 8;
						
						// Set Player X Rotation
						player.transform.eulerAngles = new Vector3(0, player.transform.eulerAngles.y, player.transform.eulerAngles.z);
						
						// Set Race To False
						race = false;

					}
					
					// Check Touch Input
					// When Moved
					if(Input.GetTouch(i).phase == TouchPhase.Moved)
					{
						
						// Turn Lights Off
						light1.GetComponent<Light>().intensity = 3;
						// A touch that slides onto the button starts racing here, without the
						// Began tilt.
						light2.GetComponent<Light>().intensity = 3;
						
						// Set Race To True
						race = true;
					}


					}
				
				}
				
		}
		
	}
	
	// Wait Function
	// IEnumrator
	private IEnumerator Wait()
	{
		
		// Wait One Second
		// Then Set Player X Rotation to 0
		yield return new WaitForSeconds(1f);
		// Levels the car one second after a press, even if the touch is still held.
		player.transform.eulerAngles = new Vector3(0, player.transform.eulerAngles.y, player.transform.eulerAngles.z);
	}
	
}
