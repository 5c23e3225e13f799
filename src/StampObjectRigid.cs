/*
 * Moves a stamp along pointDelta by setting rigidbody velocity, with waits at both ends, a start
 * delay and optional ButtonTrigger gating. Update compares y with startPos and point, flips
 * toPoint, sets a wait flag and starts MovePos. MovePos pauses for that wait, clears both flags,
 * then sets the new velocity.
 */
using UnityEngine;
using System.Collections;

public class StampObjectRigid : MonoBehaviour {

	// Use this for initialization
	void Start () {

		startPos = transform.localPosition;
		point = startPos + new Vector3(pointDelta.x, pointDelta.y);

		// While startDelay is positive this call sets no velocity; Update restarts MovePos once
		// the delay ends.
		StartCoroutine (MovePos ());
	}
	
	// Update is called once per frame
	void Update () {

		if (connectedButton != null) {
			if(checkIt == true)
			{
				waitBot = false;
				waitTop = false;
				StartCoroutine(MovePos());
				checkIt = false;
			}
			// Holds the object at startPos each frame while the button is off; checkIt makes the
			// first matching frame restart motion.
			if(connectedButton.GetComponent<ButtonTrigger> ().isTriggered != desiredButtonState)
			{
				transform.localPosition = startPos;
				checkIt = true;
				return;
			}
		}
	

		if ((transform.localPosition.y > point.y && pointDelta.y > 0) || (transform.localPosition.y < point.y && pointDelta.y < 0)) {
			
			if( waitBot == false && toPoint == true)
			{
				print ("inside: waitBot " + waitBot);
				toPoint = false;
				waitBot = true;
				StartCoroutine(MovePos());
			}
		}
		else if( (transform.localPosition.y < startPos.y && pointDelta.y > 0) || (transform.localPosition.y > startPos.y && pointDelta.y < 0))
		{
			if(waitTop == false && toPoint == false)
			{
				print ("inside: waitTop " + waitTop);
				toPoint = true;
				waitTop = true;
				StartCoroutine(MovePos());
			}
		}


		if (startDelay > 0) {
			startDelay -= Time.deltaTime;
		} else {
			if(startDelay <0 && startDelayActive == true)
			{
				startDelayActive = false;
				// startDelayActive limits this restart to once, on the first frame after the delay
				// has run out.
				StartCoroutine(MovePos());
			}
		}
	}

	IEnumerator MovePos(){

		if (startDelay <= 0) {

			if (waitTop == true) {
				
				rigidbody2D.velocity = new Vector3 (0, 0, 0);
				yield return new WaitForSeconds (topWaitTime);
				
			}
			if (waitBot == true) {
				
				rigidbody2D.velocity = new Vector3 (0, 0, 0);
				yield return new WaitForSeconds (botWaitTime);
				
			}
			waitBot = false;
			waitTop = false;
			
			bool movePossible = true;
			
			if (connectedButton != null
			    && connectedButton.GetComponent<ButtonTrigger> ().isTriggered != desiredButtonState) {
				movePossible = false;
			}
			
			if (movePossible == true) {
				if (toPoint == true) {
					// A velocity of pointDelta/stampTime covers the delta in stampTime seconds;
					// for example, (0,-3) with stampTime 0.5 gives (0,-6).
					rigidbody2D.velocity = new Vector3 (pointDelta.x / stampTime, pointDelta.y / stampTime, 0f);
				} else {
					rigidbody2D.velocity = new Vector3 (-pointDelta.x / backTime, -pointDelta.y / backTime, 0f);
				}
			}
		}
		
		yield return null;
	}

	private Vector3 startPos;

	public Vector2 pointDelta;
	private Vector2 point;
	public float stampTime;
	public float backTime;

	public float topWaitTime;
	public float botWaitTime;
	private bool waitTop = false;
	private bool waitBot = false;

	public float startDelay;

	public GameObject connectedButton;
	bool toPoint = true;
	private bool startDelayActive = true;
	private bool checkIt = false;

	public bool desiredButtonState = true;
}
