/*
 * Spawns balls on a timer while spawning is on, walking two looping index lists: spawnOrder picks
 * the location and spawnTypeOrder picks the prefab, with type 4 meaning the objective ball. Ball
 * scripts raise ballsCollected. At five or more, spawning stops, every object tagged Ball is
 * destroyed, and the door slides along x until it has moved past 5 units.
 */
using UnityEngine;

public class BallSpawner : MonoBehaviour {
	
	//arrays
	public GameObject[]		nonBalls;//good ball is not here, will be done special
	public GameObject		objectiveBall;
	public GameObject[]		spawnLocations;
	public int[]			spawnOrder;
	public int[]			spawnTypeOrder;
	//counters
	private int				spawnPlaceCounter;
	private int				spawnTypeCounter;//4 is good ball
	private float			counter;
	public GameObject		theDoor;
	public int				ballsCollected;
	//variables
	public float 			spawnTimer = 2;
	public bool				spawning = false;
	private bool			moving;
	private float			moveDist;
	public float			doorSpeed = 10;
	private GameObject[] allBalls;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(spawning)
		{
			counter += Time.deltaTime;
			if(counter > spawnTimer)
			{
				counter = 0;
				
				//if not a regular ball, spawn an objective ball
				if(spawnTypeOrder[spawnTypeCounter] == 4)
				{
					// Type 4 spawns objectiveBall instead of indexing nonBalls.
					Instantiate(objectiveBall, spawnLocations[spawnOrder[spawnPlaceCounter]].transform.position, spawnLocations[spawnOrder[spawnPlaceCounter]].transform.rotation);
					spawnPlaceCounter++;
					spawnTypeCounter++;
					// Both indices wrap on their own, so the two orders may differ in length. For
					// example, lengths 3 and 2 give location and type pairs (0,0), (1,1), (2,0),
					// (0,1).
					if(spawnPlaceCounter >= spawnOrder.Length)
						spawnPlaceCounter = 0;
					if(spawnTypeCounter >= spawnTypeOrder.Length)
						spawnTypeCounter = 0;
				}
				else
				{
					Instantiate(nonBalls[spawnTypeOrder[spawnTypeCounter]], spawnLocations[spawnOrder[spawnPlaceCounter]].transform.position, spawnLocations[spawnOrder[spawnPlaceCounter]].transform.rotation);
					spawnPlaceCounter++;
					spawnTypeCounter++;
					if(spawnPlaceCounter >= spawnOrder.Length)
						spawnPlaceCounter = 0;
					if(spawnTypeCounter >= spawnTypeOrder.Length)
						spawnTypeCounter = 0;
				}
				
			}
		}
		//once all balls collected open door
		if(ballsCollected >= 5)
		{
			spawning = false;
			moving = true;
			
			allBalls = GameObject.FindGameObjectsWithTag("Ball");
			
			for(int i = 0; i < allBalls.Length;i++)
			{
				Destroy(allBalls[i]);
			}
			
		}
		if(moving)
		{
			theDoor.transform.Translate(Time.deltaTime * doorSpeed, 0,0);
			moveDist += Time.deltaTime * doorSpeed;
			if(moveDist > 5)
			{
				// Clearing ballsCollected stops the check above from setting moving again on the
				// next frame, so the door halts.
				moving = false;
				ballsCollected = 0;
			}
		}
	}
}
