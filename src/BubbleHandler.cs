/*
 * Steers a bubble's rigidbody sideways from device tilt each physics step and, while isFlying is
 * set, pushes it upward until its upward speed reaches flyingMaxSpeed.
 */
using UnityEngine;

public class BubbleHandler : MonoBehaviour {
	
	[Range(-0.5f,0.5f)]
	public float inputAccX;

	public bool isFlying = false;
	public float flyingMaxSpeed;


	float upSpeed = 0.04f;	//m/s
	float sideSpeed =	.3f;	// acc time
	public bool isMoving = true;

	float velocityFactor = 60f;	//impecable
	float forceFactor = 10000f;
	// Use this for initialization
	void Start () {

		// With the defaults the cap is 0.04 * 60 = 2.4, and a flying bubble that starts still is
		// given a third of it, 0.8, as its upward speed.
		flyingMaxSpeed = upSpeed*velocityFactor;

		if(isFlying)
		{
			if(rigidbody2D.velocity.y == 0)
				rigidbody2D.velocity = new Vector3( rigidbody2D.velocity.x, upSpeed*velocityFactor/3,0);
		}
	}
	
	void FixedUpdate () {
	
		inputAccX=Input.acceleration.x;

		if(isMoving)
			rigidbody2D.AddForce(new Vector2(sideSpeed*Mathf.Clamp(inputAccX,-.5f,.5f)*forceFactor,0));
		if(rigidbody2D.velocity.y < flyingMaxSpeed && isFlying)
			rigidbody2D.AddForce(new Vector2(0, 1000));
	}
}
