using UnityEngine;

public class HammerPickup : MonoBehaviour {
	public GameObject		manager;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag == "Player")
		{
			// The hammer lets buttons be pressed and sets the room's walls moving.
			collision.gameObject.GetComponent<BasicPlayer>().pickedHammerUp = true;
			manager.GetComponent<ButtonDoorManager>().moveWalls = true;
			Destroy(gameObject);
		}
	}
}
