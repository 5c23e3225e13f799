/*
 * Each physics step, turns the hinge motor on while the connected button's isTriggered equals
 * desiredButtonState and off otherwise; without a button, the motor setting is left as it is.
 */
using UnityEngine;

public class MotorHingeJoint : MonoBehaviour {


	HingeJoint2D hinge;

	public GameObject connectedButton; //if its controlled by a button
	public bool desiredButtonState = true;

	void Start () {
		hinge = GetComponent<HingeJoint2D>();
	}
	
	
	void FixedUpdate () {
		if(connectedButton !=null)
		{
			if(connectedButton.GetComponent<ButtonTrigger>().isTriggered != desiredButtonState)
				hinge.useMotor = false;
			else 
				hinge.useMotor = true;
		}
	}
}
