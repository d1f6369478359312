/*
 * Places the camera at its start point and waits for any key to enable player movement and tilt
 * the view 90 degrees. While the player is in room 2, it follows the player's x, clamped between
 * lowerLimit and upperLimit.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour {
	public GameObject		myPlayer;
	public float			upperLimit = 0;
	public float			lowerLimit = 0;
	public Vector3			startingPoint;
	private bool			starting = true;
	//audio
	public AudioClip		whatNow1;
	public AudioClip		whatNow2;
	public AudioClip		whatNow3;

	// Use this for initialization
	void Start () {
		transform.position = startingPoint;
	}
	
	// Update is called once per frame
	void Update () {
		//move camera up at beginning
		if(starting)
		{
			if(Input.anyKey)
			{
				myPlayer.GetComponent<BasicPlayer>().canMove = true;
				transform.Rotate(90,0,0);
				starting = false;
			}
		}
		if(myPlayer.GetComponent<BasicPlayer>().roomNum == 2)
		{
			// For example, with limits 0 and 40, player x 55 holds the camera at 40, x -3 holds it
			// at 0, and x 12 puts it at 12.
			if(myPlayer.gameObject.transform.position.x > upperLimit)
			{
				gameObject.transform.position = new Vector3(upperLimit,transform.position.y,transform.position.z);
			}
			else if(myPlayer.gameObject.transform.position.x < lowerLimit)
			{
				gameObject.transform.position = new Vector3(lowerLimit,transform.position.y,transform.position.z);
			}
			else
			{
				gameObject.transform.position = new Vector3(myPlayer.transform.position.x,transform.position.y,transform.position.z);
			}
		}
	}
}
