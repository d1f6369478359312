/*
 * Drives the player from WASD or the arrow keys, runs a timer while movement is allowed, and shows
 * timed banner images and the finish screen. Update picks a facing angle and a force, FixedUpdate
 * applies that force in the player's local frame, and OnGUI draws whatever flags other scripts
 * set. Escape quits at any time.
 */
using UnityEngine;

public class BasicPlayer : MonoBehaviour {
	//variables
	public int 				movementSpeed = 10;
	public bool				canMove = true;
	public int				roomNum;
	private Vector3			Direction;
	public bool				pickedHammerUp;
	public bool				isDone;
	public float			timer=0;
	/// <summary>
	/// Seconds a banner stays up before all three banner flags are cleared together.
	/// </summary>
	public float			guiShowTime = 5;
	//gui
	public Texture2D		congratulations;
	public Texture2D		otherSide;
	public Texture2D		catchBalls;
	public Texture2D		hammerTime;
	public bool			otherSideBool;
	public bool			catchBallsBool;
	public bool			hammerTimeBool;
	private float			guiTimer;
	
	//audio
	public AudioClip		themeSong;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
		if(canMove)
		{
			// The timer only advances while canMove is true, so it freezes once movement is turned
			// off and OnGUI shows the frozen value.
			timer += Time.deltaTime;
			//basic backwards... etc movements
			//diagonals
			if((Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow)) && (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow)))
			{
				// Each branch clears velocity and spin, so the body restarts from rest every frame
				// and its speed comes only from the force added since.
				rigidbody.velocity = Vector3.zero;
				rigidbody.angularVelocity = Vector3.zero;
				transform.eulerAngles = new Vector3(0,45,0);
				// Force always points along local x, so the heading comes only from the y
				// rotation, and movementSpeed sets the size of the push.
				Direction = new Vector3(movementSpeed,0,0);
			}
			else if((Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow)) && (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow)))
			{
				rigidbody.velocity = Vector3.zero;
				rigidbody.angularVelocity = Vector3.zero;
				transform.eulerAngles = new Vector3(0,135,0);
				Direction = new Vector3(movementSpeed,0,0);
			}
			else if((Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow)) && (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow)))
			{
				rigidbody.velocity = Vector3.zero;
				rigidbody.angularVelocity = Vector3.zero;
				transform.eulerAngles = new Vector3(0,225,0);
				Direction = new Vector3(movementSpeed,0,0);
			}
			else if((Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow)) && (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow)))
			{
				rigidbody.velocity = Vector3.zero;
				rigidbody.angularVelocity = Vector3.zero;
				transform.eulerAngles = new Vector3(0,315,0);
				Direction = new Vector3(movementSpeed,0,0);
			}
			//double input
			//if opposites pressed, don't move
			else if((Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow)) && (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow)))
			{
				rigidbody.velocity = Vector3.zero;
				rigidbody.angularVelocity = Vector3.zero;
				Direction = new Vector3(0,0,0);
			}
			else if((Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow)) && (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow)))
			{
				rigidbody.velocity = Vector3.zero;
				rigidbody.angularVelocity = Vector3.zero;
				Direction = new Vector3(0,0,0);
			}
			//basic
			else if(Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
			{
				rigidbody.velocity = Vector3.zero;
				rigidbody.angularVelocity = Vector3.zero;
				transform.eulerAngles = new Vector3(0,0,0);
				Direction = new Vector3(movementSpeed,0,0);
			}
			else if(Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
			{
				rigidbody.velocity = Vector3.zero;
				rigidbody.angularVelocity = Vector3.zero;
				transform.eulerAngles = new Vector3(0,90,0);
				Direction = new Vector3(movementSpeed,0,0);
			}
			else if(Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
			{
				rigidbody.velocity = Vector3.zero;
				rigidbody.angularVelocity = Vector3.zero;
				transform.eulerAngles = new Vector3(0,180,0);
				Direction = new Vector3(movementSpeed,0,0);
			}
			else if(Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
			{
				rigidbody.velocity = Vector3.zero;
				rigidbody.angularVelocity = Vector3.zero;
				transform.eulerAngles = new Vector3(0,270,0);
				Direction = new Vector3(movementSpeed,0,0);
			}
			else if(!Input.GetKey(KeyCode.A) && !Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.W) 
				&& !Input.GetKey(KeyCode.UpArrow) && !Input.GetKey(KeyCode.RightArrow) && !Input.GetKey(KeyCode.DownArrow) && !Input.GetKey(KeyCode.LeftArrow))
			{
				rigidbody.velocity = Vector3.zero;
				rigidbody.angularVelocity = Vector3.zero;
				Direction = new Vector3(0,0,0);
			}
		}

		//gui atuff
		if(otherSideBool || catchBallsBool || hammerTimeBool)
		{
			guiTimer += Time.deltaTime;
			if(guiTimer > guiShowTime)
			{
				otherSideBool = false;
				catchBallsBool = false;
				hammerTimeBool = false;
				guiTimer = 0;
			}
		}
	}
	//performs inputted commands
	void FixedUpdate () {
		rigidbody.AddRelativeForce (Direction);
	}
	
	void OnGUI()
	{
		if(canMove)
		{
			// Draws the raw timer value, unformatted, in the top-left corner.
			GUI.Label (new Rect (10, 10, 100, 40), timer.ToString());
		}
		if(isDone)
		{
			// Centres the image by subtracting half its width from the screen centre, plus 5
			// pixels of slack per side. For example, a 400-wide image on a 1280-wide screen starts
			// at x=440.
			GUI.Label(new Rect(Screen.width/2 - (congratulations.width/2), 30,congratulations.width + 5, congratulations.height + 5), congratulations);
			GUI.Label(new Rect(Screen.width/2 - 100, Screen.height - 30, 200, 40), "Your time was: " + timer.ToString() + ". Thanks for playing! Press ESC to quit.");
		}
		
		//gui stuff
		if(otherSideBool)
		{
			GUI.Label(new Rect(Screen.width/2 - (otherSide.width/2), 40,otherSide.width + 5, otherSide.height + 5), otherSide);
		}
		if(catchBallsBool)
		{
			GUI.Label(new Rect(Screen.width/2 - (catchBalls.width/2), 40,catchBalls.width + 5, catchBalls.height + 5), catchBalls);
		}
		if(hammerTimeBool)
		{
			GUI.Label(new Rect(Screen.width/2 - (hammerTime.width/2), 40,hammerTime.width + 5, hammerTime.height + 5), hammerTime);
		}
	}
}
