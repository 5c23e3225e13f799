/*
 * Sets the global 2D gravity to point down or up and turns indicatorArrow to match. Without
 * connectedButton, desiredButtonState fixes the direction once in Start. With a button, Update
 * makes gravity point up while the button's isTriggered equals desiredButtonState, and down
 * otherwise.
 */
using UnityEngine;

public class GravSwitch : MonoBehaviour {

	public GameObject indicatorArrow;

	public GameObject connectedButton; //if its controlled by a button
	private ButtonTrigger buttTrig;
	public bool desiredButtonState = true; //this state will turn to down arrow


	private float normalGrav = -9.81f;
	private float antiGrav = 9.81f;

	// Use this for initialization
	void Start () {
		if(connectedButton !=null)
		{
			buttTrig = connectedButton.GetComponent<ButtonTrigger>();
		}
		else if(desiredButtonState)
		{
			Physics2D.gravity = new Vector2(0,normalGrav);
			indicatorArrow.transform.localEulerAngles =new Vector3(0,0,180);
		}
		else if( !desiredButtonState)
		{
			Physics2D.gravity = new Vector2(0,antiGrav);
			indicatorArrow.transform.localEulerAngles =new Vector3(0,0,0);
		}
	}
	
	void Update () {
		if(connectedButton == null)
			return;

		// Each branch checks the current gravity first, so gravity and the arrow are only written
		// when the direction actually changes.
		if(Physics2D.gravity.y != normalGrav && buttTrig.isTriggered!=desiredButtonState)
		{
			Physics2D.gravity = new Vector2(0,normalGrav);
			indicatorArrow.transform.localEulerAngles =new Vector3(0,0,180);
		}
		else if(Physics2D.gravity.y != antiGrav && buttTrig.isTriggered==desiredButtonState)
		{
			Physics2D.gravity = new Vector2(0,antiGrav);
			indicatorArrow.transform.localEulerAngles =new Vector3(0,0,0);
		}
	}

}
