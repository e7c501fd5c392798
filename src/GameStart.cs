using System;
using UnityEngine;

public class GameStart : MonoBehaviour
{
	// Car Index
	// Int
	private int index;
	
	// Car Spawn
	// GameObject
	public GameObject carSpawn;
	// GameObject[] Cars
	public GameObject[] cars;
	
	// Player
	// GameObject
	private GameObject player;
	
	/// <summary>
	/// PlayerPrefs returns 0 for a missing "Index" key, so the first car spawns by default.
	/// </summary>
	private void Start()
	{
		// Get Player Index
		index = PlayerPrefs.GetInt("Index");
		
		// Control0 saves a car reached backward as -k, which shows car 6 - k
		if(index < 0)
		{
			index = index + 6;
		}
		
		// Reset Index if Not Valid
		if(index == 5)
		{
			// A stored 5 has no car of its own and spawns the first.
			index = 0;
		}
		
		// Instantiate
		// Position and Rotation
		GameObject car = Instantiate(cars[index], carSpawn.transform.position, carSpawn.transform.rotation) as GameObject;
		
		// Give It Tag
		car.tag = "Player";
		
		// Get Car With Tag
		car = GameObject.FindGameObjectWithTag("Player");
		
		/// ** Set Componenets ** ///
		
		// Infinite Path
		car.AddComponent("InfinitePath");
		
		// Traffic Script
		car.AddComponent("TrafficAI");
		
		// Start Drive Script
		car.AddComponent("CarContolScript");
	}
}
