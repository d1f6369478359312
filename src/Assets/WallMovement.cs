using UnityEngine;

public class WallMovement : MonoBehaviour {
	public bool			movement;
	public float		distance = 50;
	public float 		speed = 1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(movement)
		{
			// Speed follows a sine, so the wall swings back and forth, one cycle every 6.3 seconds
			// at speed 1.
			transform.Translate(new Vector3(0, 0, (Mathf.Sin(Time.time * speed)) * distance * Time.deltaTime));
		}
	}
}
