/*
 * Pushes the ball with a constant relative force each physics step; a good ball touching the
 * player raises the spawner's collected count, then destroys itself.
 */
using UnityEngine;

public class BallBehaviour : MonoBehaviour {
	
	public GameObject		spawner;
	private Vector3			Direction;
	
	void Start () {
		Direction.x = 30;
		Direction.z = 20;
	}
	
	// Update is called once per frame
	void Update () {
		//find and set spawner
		spawner = GameObject.Find ("Room03_Floor");
	}
	
	//move
	void FixedUpdate () {
		rigidbody.AddRelativeForce (Direction);
	}
	
	void OnCollisionEnter(Collision collision)
	{
		// The clone name covers copies made by Instantiate at runtime.
		if(name == "GoodBall" || name == "GoodBall(Clone)")
		{
			if(collision.gameObject.tag == "Player")
			{
				spawner.GetComponent<BallSpawner>().ballsCollected += 1;
				Destroy (gameObject);
			}
		}
	}
}
