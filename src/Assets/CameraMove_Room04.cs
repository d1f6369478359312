/*
 * A one-shot trigger for room 4 that, on player entry, moves the camera, sets room 4, raises the
 * hammer banner and plays the camera's third clip before destroying itself.
 */
using UnityEngine;

public class CameraMove_Room04 : MonoBehaviour {
	public Vector3			cameraPos;
	public GameObject		myCamera;
	public GameObject		player;
	//audio
	public AudioClip		whatNow;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	//camera positions
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			myCamera.transform.position = cameraPos;
			// CameraMovement stops following the player once roomNum is no longer 2.
			player.gameObject.GetComponent<BasicPlayer>().roomNum = 4;
			player.gameObject.GetComponent<BasicPlayer>().hammerTimeBool = true;
			myCamera.GetComponent<CameraMovement>().audio.clip = myCamera.GetComponent<CameraMovement>().whatNow3;
			myCamera.GetComponent<CameraMovement>().audio.Play();
			Destroy(gameObject);
		}
	}
}
