/*
 * Disables the parent object's HingeJoint2D when a ball or bubble enters this trigger, or a
 * stickman while breakBalls is false.
 */
using UnityEngine;

public class BreakHingeJoint : MonoBehaviour {


	public bool breakBalls = false;

	// Use this for initialization
	void Start () {
	
	}

	
	void OnTriggerEnter2D(Collider2D coll)
	{
		if((coll.tag == "Stickman" && !breakBalls) || coll.tag == "Bubble" || coll.tag =="BouncyBall" || coll.tag == "NormalBall")
		{
			transform.parent.gameObject.GetComponent<HingeJoint2D>().enabled =false;
		}
	}

}
