/*
 * A one-shot trigger for room 3 that, on player entry, moves the camera, sets room 3 and the
 * catch-balls banner, starts ball spawning and stops the block spawner held in rollManager. It
 * then plays the camera's second clip.
 */
using UnityEngine;

public class CameraMove_Room03 : MonoBehaviour {
	public Vector3			cameraPos;
	public GameObject		myCamera;
	public GameObject		player;
	public GameObject		ballSpawnerManager;
	public GameObject		rollManager;
	
	//audio
	public AudioClip		whatNow;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	//camera controls
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			myCamera.transform.position = cameraPos;
			player.gameObject.GetComponent<BasicPlayer>().roomNum = 3;
			player.gameObject.GetComponent<BasicPlayer>().catchBallsBool = true;
			ballSpawnerManager.GetComponent<BallSpawner>().spawning = true;
			rollManager.GetComponent<BlockSpawner>().activated = false;
			myCamera.GetComponent<CameraMovement>().audio.clip = myCamera.GetComponent<CameraMovement>().whatNow2;
			myCamera.GetComponent<CameraMovement>().audio.Play();
			// Removing the trigger means re-entering cannot restart spawning.
			Destroy(gameObject);
		}
	}
}
