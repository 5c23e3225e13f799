/*
 * Spins its object about Z by rotateSpeed degrees each physics step.
 */
using UnityEngine;

public class RotatingObstacle : MonoBehaviour {

	public float rotateSpeed;

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		transform.Rotate(new Vector3(0,0,rotateSpeed));
	}
}
