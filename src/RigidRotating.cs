/*
 * Turns a 2D rigidbody by a fixed angle each physics step. With no connectedButton it always uses
 * rotateSpeed. When buttonStopIt is true it rotates only while isTriggered equals
 * desiredButtonState. When buttonStopIt is false it uses buttonSpeed while matched and rotateSpeed
 * otherwise.
 */
using UnityEngine;

public class RigidRotating : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public float rotateSpeed;
	public GameObject connectedButton;
	public float buttonSpeed;
	public bool desiredButtonState = true;
	public bool buttonStopIt = true;

	void FixedUpdate () {

		if (connectedButton != null && buttonStopIt == true) {
			if (connectedButton.GetComponent<ButtonTrigger> ().isTriggered != desiredButtonState) {
				return;
			} else if (connectedButton.GetComponent<ButtonTrigger> ().isTriggered == desiredButtonState) {
				// The angle is applied per FixedUpdate, so rotateSpeed 2 at 50 steps per second
				// turns the body 100 degrees per second.
				rigidbody2D.MoveRotation (rigidbody2D.rotation + rotateSpeed);
			}

		}
		else if (connectedButton != null && buttonStopIt == false) {

			if (connectedButton.GetComponent<ButtonTrigger> ().isTriggered == desiredButtonState) {
				rigidbody2D.MoveRotation (rigidbody2D.rotation + buttonSpeed);
			}
			else
			{
				rigidbody2D.MoveRotation (rigidbody2D.rotation + rotateSpeed);
			}
		}
		else if (connectedButton == null){
			rigidbody2D.MoveRotation (rigidbody2D.rotation + rotateSpeed);
		}

	}
}
