using System;
using UnityEngine;
using System.Collections;

/// <summary>
/// Leapfrogs two road pieces. Entering one road's trigger moves the other road to that road's end.
/// </summary>
public class InfinitePath : MonoBehaviour
{
	// Create an Instance of the 2 Main Paths
	// and the Paths Ends for the Player
	// GameObject
	private GameObject path1;
	private GameObject path2;
	private GameObject end1;
	private GameObject end2;
	
	// New Paths That Will Always be Active
	// GameObject
	public GameObject path1Collider;
	/// <summary>
	/// Overwritten in Start from tags, so Inspector values are ignored.
	/// </summary>
	public GameObject path2Collider;

	// Road Switch In Progress
	// Bool
	bool flag;

	private void Start()
	{
		// Disable Screen Dimming
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// Get Road With Name
		// In Order
		path1 = GameObject.Find("Road1");
		path2 = GameObject.Find("Road2");
		
		// Get Road Ends
		end1 = GameObject.Find("End1");
		end2 = GameObject.Find("End2");
		
		// Get Roads With Tag
		path1Collider = GameObject.FindGameObjectWithTag("NewRoad1");
		// Tag lookup finds only active objects, so both tagged roads must be active when this
		// runs.
		path2Collider = GameObject.FindGameObjectWithTag("NewRoad2");

	}
	
	/// <summary>
	/// While flag is set, neither trigger moves a road, so one entry causes only one move.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
		// Check NewRoad1 Tag
		if(other.gameObject.tag == "NewRoad1" && flag == false)
		{
			// Start Delay
			StartCoroutine(waitForActive());
			
			// Set Flag
			flag = true;
			
			// Move Road 2 to the End of Road1
			path2.transform.position = end1.transform.position;
			
			// Start Kill Timer
			StartCoroutine(kill_time());
		}
		
		// Check NewRoad2 Tag
		else if(other.gameObject.tag == "NewRoad2" && flag == false)
		{
			// Start Delay
			StartCoroutine(waitForActive1());
			
			// Set Flag
			flag = true;
			
			// Move Road 1 to the End of Road 2
			path1.transform.position = end2.transform.position;
			
			// Start Kill Timer
			StartCoroutine(kill_time());
		}
	}
	
	/// <summary>
	/// Clears flag one second after a move, re-enabling both triggers.
	/// </summary>
	private IEnumerator kill_time()
	{
		// Wait 1 Seccond
		yield return new WaitForSeconds(1f);
		
		// Set Flag to False
		flag = false;
	}
	
	private IEnumerator waitForActive()
	{
		// Wait 1 Second
		// Then kill path1 and keep path 2 active
		yield return new WaitForSeconds(1f);
		
		// Set Roads To Active and Inactive
		path1Collider.SetActive(false);
		path2Collider.SetActive(true);
	}

	/// <summary>
	/// Mirror of waitForActive for a NewRoad2 hit: the collider roles are reversed.
	/// </summary>
	private IEnumerator waitForActive1()
	{
		// Wait 1 Second
		// Then kill path2 and keep path1 active
		yield return new WaitForSeconds(1f);
		
		// Set Roads to Active and Inactive
		path1Collider.SetActive(true);
		path2Collider.SetActive(false);
		
		
	}



}
