/*
 * Runs a stamp cycle through MovePosition in FixedUpdate: move along pointDelta over stampTime,
 * wait botWaitTime, return over backTime, wait topWaitTime, and repeat. While connectedButton's
 * state differs from desiredButtonState, it retreats toward startPos instead. End-of-travel checks
 * use only the y axis.
 */
using UnityEngine;

public class StampObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		startPos = transform.localPosition;
		point = startPos + new Vector3(pointDelta.x, pointDelta.y);
	}
	
	void FixedUpdate () {

		if(connectedButton != null && connectedButton.GetComponent<ButtonTrigger>().isTriggered != desiredButtonState )
		{
			// The object is already past startPos on the retreat side, so it stays put.
			if((transform.localPosition.y < startPos.y && pointDelta.y > 0) || (transform.localPosition.y > startPos.y && pointDelta.y < 0) )
			{
			}
			else
			{
				print ("why");
				// Moves at pointDelta/backButtonSpeed per second; the default 0.1 gives ten times
				// pointDelta.
				rigidbody2D.MovePosition (rigidbody2D.position - pointDelta / backButtonSpeed * Time.deltaTime);
			}
		
		
		}
		else
		{
			if(startDelay > 0)
			{
				startDelay -= Time.deltaTime;
			}
			else
			{
				if(currBotWait > 0)
				{
					currBotWait -= Time.deltaTime;
				}
				else
				{
					if(currTopWait > 0)
					{
						currTopWait -= Time.deltaTime;
					}
					else
					{
						if (toPoint == true) 
						{
							// A rate of pointDelta/stampTime covers the full delta in stampTime
							// seconds; for example, (0,-4) with stampTime 0.5 moves 8 units per
							// second down.
							rigidbody2D.MovePosition (rigidbody2D.position + pointDelta / stampTime * Time.deltaTime);
						} else 
						{
							rigidbody2D.MovePosition (rigidbody2D.position - pointDelta / backTime * Time.deltaTime);
						}
		
						// Only y decides arrival. Because toPoint flips here, each bottom wait
						// starts once per leg.
						if( (transform.localPosition.y > point.y && pointDelta.y > 0) || (transform.localPosition.y < point.y && pointDelta.y < 0) )
						{
							if(toPoint == true)
							{
								toPoint = false;
								currBotWait = botWaitTime;
							}
						}
						else if((transform.localPosition.y < startPos.y && pointDelta.y > 0) || (transform.localPosition.y > startPos.y && pointDelta.y < 0))
						{
							if(toPoint == false)
							{
								toPoint = true;
								currTopWait = topWaitTime;
							}
						}
					}
				}
			}
		}
	}

	private Vector3 startPos;

	public Vector2 pointDelta;
	private Vector2 point;
	public float stampTime;
	public float backTime;

	public float topWaitTime;
	float currTopWait;
	public float botWaitTime;
	float currBotWait;
	private bool buttonBack = false;

	public float startDelay;

	public GameObject connectedButton;
	bool toPoint = true;

	public bool desiredButtonState = true;
	public float backButtonSpeed = 0.1f;
}
