/*
 * A one-shot trigger that, on player entry, snaps the camera into place, sets the player to room 2
 * with the other-side banner, starts the block spawner and plays the camera's first clip.
 */
using UnityEngine;

public class CameraMove_Room02 : MonoBehaviour {
	public Vector3			cameraPos;
	public GameObject		myCamera;
	public GameObject		player;
	public Vector3			playerPos;
	public GameObject		blockSpawnerManager;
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
			player.gameObject.GetComponent<BasicPlayer>().roomNum = 2;
			player.gameObject.GetComponent<BasicPlayer>().otherSideBool = true;
			blockSpawnerManager.GetComponent<BlockSpawner>().activated = true;
			myCamera.GetComponent<CameraMovement>().audio.clip = myCamera.GetComponent<CameraMovement>().whatNow1;
			myCamera.GetComponent<CameraMovement>().audio.Play();
			// Destroying the trigger keeps these entry steps from repeating.
			Destroy(gameObject);
		}
	}
}
