using UnityEngine;

public class ButtonDoorManager : MonoBehaviour {
	//variables and objects
	public GameObject[]		buttons;
	public GameObject[]		walls;
	public GameObject		theDoor;
	public float			doorSpeed = 10;
	private int				counter;
	private float			distance;
	
	private bool			allPressed = false;
	private bool			openDoor = false;
	public bool				moveWalls;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		//move door
		if(openDoor)
		{
			theDoor.transform.Translate(0,0,Time.deltaTime * doorSpeed);
			distance += Time.deltaTime * doorSpeed;
			// The door slides just over 10 units along its local z, then stops.
			if(distance > 10)
			{
				openDoor = false;
			}
		}
		//move walls
		if(moveWalls)
		{
			// Every wall starts moving in one frame; the shared counter is reset so buttonCheck
			// starts from zero.
			while(counter < walls.Length)
			{
				walls[counter].GetComponent<WallMovement>().movement = true;
				counter++;
			}
			
			counter = 0;
			moveWalls = false;
		}
	}
	
	//checks all buttons to see if pressed
	public void buttonCheck()
	{
		counter = 0;//reset counter var
		// Stops at the first unpressed button; with no buttons allPressed keeps its previous
		// value.
		while(counter < buttons.Length)
		{
			if(buttons[counter].gameObject.GetComponent<Button>().pressed)
			{
				allPressed = true;
			}
			else
			{
				allPressed = false;
				break;
			}
			counter++;
		}
		counter = 0;
		//if all pressed open door
		if(allPressed)
		{
			openDoor = true;
		}
	}
}
