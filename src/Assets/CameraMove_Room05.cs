using UnityEngine;

public class CameraMove_Room05 : MonoBehaviour {
	public Vector3			cameraPos;
	public GameObject		myCamera;
	public GameObject		player;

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
			player.gameObject.GetComponent<BasicPlayer>().roomNum = 5;
			// Stopping movement also freezes the timer, which isDone then shows as the final time.
			player.gameObject.GetComponent<BasicPlayer>().canMove = false;
			player.gameObject.GetComponent<BasicPlayer>().isDone = true;
			Destroy(gameObject);
		}
	}
}
