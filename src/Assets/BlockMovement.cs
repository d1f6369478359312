using UnityEngine;

public class BlockMovement : MonoBehaviour {
	public float			distance = 20;
	public float			speed = 50;
	private float			distanceCounter;
	private float			heightCounter;
	private float			heightOfBanishing = 5;
	private bool			hasRotated;

	// Use this for initialization
	void Start () {
		transform.eulerAngles = new Vector3(0,0,0);
	}
	
	// Update is called once per frame
	void Update () {
		if(!hasRotated)
		{
			hasRotated = true;
			// Turned once, on the first Update after Start reset rotation, so the local -z travel
			// keeps a fixed heading.
			transform.Rotate(0,270,0);
		}
		//move forwards until distance crossed then move down to spin
		transform.Translate(new Vector3(0,0,((-speed) * Time.deltaTime)));
		distanceCounter += speed * Time.deltaTime;
		if(distanceCounter > distance)
		{
			transform.Translate(new Vector3(0,(-speed) * Time.deltaTime,0));
			heightCounter += speed * Time.deltaTime;
		}
		// At speed 50 the block sinks 5 units in about 0.1 seconds after passing distance, then is
		// destroyed.
		if(heightCounter > heightOfBanishing)
		{
			Destroy(gameObject);
		}
	}
}
