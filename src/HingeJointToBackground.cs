/*
 * Pins this object's HingeJoint2D at its starting world position by setting connectedAnchor in
 * Start.
 */
using UnityEngine;


public class HingeJointToBackground : MonoBehaviour {

	public Vector2 Offset = new Vector2 ();


	void Start () {
		GetComponent<HingeJoint2D>().connectedAnchor = new Vector2(transform.position.x, transform.position.y);
	}
	
	
	void Update () {
	
	}
}
