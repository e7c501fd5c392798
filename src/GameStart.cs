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
		
		// Reset Index if Not Valid
		if(index == 5)
		{
			// Only a stored 5 is remapped; any other value indexes cars directly.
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
