/*
 * The first time a player who has picked up the hammer touches the button, it marks itself
 * pressed, swaps its material and asks the door manager to recheck every button.
 */
using UnityEngine;

public class Button : MonoBehaviour {
	public bool				pressed = false;
	public Material			pressedMat;
	public GameObject		buttonManager;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(!pressed)
		{
			if(collision.gameObject.tag == "Player")
			{
				if(collision.gameObject.GetComponent<BasicPlayer>().pickedHammerUp)
				{
					pressed = true;
					gameObject.renderer.material = pressedMat;
					buttonManager.gameObject.GetComponent<ButtonDoorManager>().buttonCheck();
				}
			}
		}
	}
}
