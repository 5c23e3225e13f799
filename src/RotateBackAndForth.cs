/*
 * Swings its object about Z by speed degrees each physics step, reversing direction at the
 * rotation limits.
 */
using UnityEngine;

public class RotateBackAndForth : MonoBehaviour {

	private bool goingBack;
	public float speed;
	public float minRotation;
	public float maxRotation;

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		if(!goingBack)
		{
			transform.Rotate(new Vector3(0,0,speed));
		}else
		{
			transform.Rotate(new Vector3(0,0,-speed));
		}

		// eulerAngles.z is reported in 0–360, so both limits compare in that range.
		if(transform.rotation.eulerAngles.z > maxRotation){goingBack = true;}
		if(transform.rotation.eulerAngles.z < minRotation){goingBack = false;}

	}
}
