/*
 * Moves an object back and forth in a straight line between its start local position and start
 * plus pointDelta, after startDelay. Update advances currTime and flips toPoint every travelTime
 * seconds, and MovePos maps currTime/travelTime onto the current leg.
 */
using UnityEngine;

public class MoveBetweenPoints : MonoBehaviour {

	private Vector3 startPos;

	public Vector2 pointDelta;
	private Vector2 point;
	public float travelTime;
	public float currTime;

	public float startDelay;
	bool toPoint = true;

	// Use this for initialization
	void Start () {
	
		startPos = transform.localPosition;

		point = startPos + new Vector3(pointDelta.x, pointDelta.y);

		MovePos ();
	}
	
	// Update is called once per frame
	void Update () {
	
		if (startDelay <= 0) {
			currTime += Time.deltaTime;

			if(currTime >= travelTime)
			{
				// Subtracting instead of zeroing carries the overshoot into the next leg; for
				// example, travelTime 2 with currTime 2.1 leaves 0.1.
				currTime -= travelTime;
				toPoint = !toPoint;
			}

			MovePos();
		} else {
			startDelay -= Time.deltaTime;
		}

	}

	void MovePos()
	{
		if(toPoint == true)
			transform.localPosition = new Vector3(startPos.x + pointDelta.x * (currTime / travelTime), startPos.y + pointDelta.y * (currTime / travelTime) , startPos.z );
		else
			transform.localPosition = new Vector3(point.x + (-pointDelta.x) * (currTime / travelTime), point.y + (-pointDelta.y) * (currTime / travelTime) , startPos.z );
 

	}
}
