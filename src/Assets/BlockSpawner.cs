using UnityEngine;

public class BlockSpawner : MonoBehaviour {
	public GameObject[]		Obstacle;
	public Transform[]		SpawnPoints;
	public float			SpawnTime = 2;
	public int[]			SpawnOrder;
	private float			timeCounter;
	private int				cycleCounter;//resets after reaching amt in spawnorder array
	private int				blockTypeCounter;//resets after reaching amt of balls
	public bool				activated;
	// Use this for initialization
	void Start () {
		// Starting above SpawnTime makes the first block appear on the first activated frame.
		timeCounter = SpawnTime +1;
	}
	
	// Update is called once per frame
	void Update () {
		if(activated)
		{
			timeCounter += Time.deltaTime;
			if(timeCounter > SpawnTime)
			{
				Instantiate(Obstacle[blockTypeCounter], SpawnPoints[SpawnOrder[cycleCounter]].position, SpawnPoints[SpawnOrder[cycleCounter]].rotation);
				cycleCounter++;
				blockTypeCounter++;
				// Spawn point and obstacle type wrap separately, so with 3 points and 2 obstacles
				// the pairing repeats every 6 spawns.
				if(cycleCounter>= SpawnOrder.Length)
				{
					cycleCounter = 0;
				}
				
				if(blockTypeCounter>= Obstacle.Length)
				{
					blockTypeCounter = 0;
				}
				timeCounter = 0;
			}
		}
	}
}
