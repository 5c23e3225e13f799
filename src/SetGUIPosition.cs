/*
 * Places its object once at Start, a given distance inward from a screen edge of the orthographic
 * main camera. The distance can optionally be scaled by the camera's scale.
 */
using UnityEngine;

public class SetGUIPosition : MonoBehaviour {

	public bool fromBottom;
	public float distanceVertical;

	public bool fromLeft;
	public float distanceHorizontal;

	public bool scaleAfterCamera;

	// Use this for initialization
	void Start () {

		Vector2 scaleValue = Vector2.one;
		if(scaleAfterCamera)
		{
			scaleValue = Camera.main.transform.lossyScale;
		}

		Vector3 camPos = Camera.main.transform.position;
		float camOrthoSize = Camera.main.orthographicSize;
		
		Vector2 res = new Vector2(Screen.width,Screen.height);

		float fromLeftSign = 1;
		// A sign of -1 picks the left or bottom edge, and the distance is then added inward.
		if(fromLeft){fromLeftSign = -1;}

		float fromBottomSign = 1;
		if(fromBottom){fromBottomSign = -1;}

		// An axis with distance 0 keeps its current position, and z is always set to 10.
		if(distanceHorizontal != 0 && distanceVertical != 0)
		{
			// With ortho size 5 at 16:9, the half-width is about 8.89. From the left edge at
			// camera x 0 with distance 1, x ends up at about -7.89.
			transform.position = new Vector3(camPos.x + (res.x/res.y)*camOrthoSize * fromLeftSign + (distanceHorizontal*scaleValue.x) * -fromLeftSign,camPos.y + camOrthoSize * fromBottomSign + (distanceVertical*scaleValue.y) * -fromBottomSign,10);
		}else if(distanceHorizontal == 0 && distanceVertical != 0)
		{
			transform.position = new Vector3(transform.position.x,camPos.y + camOrthoSize * fromBottomSign + (distanceVertical*scaleValue.y) * -fromBottomSign,10);
		}else if(distanceHorizontal != 0 && distanceVertical==0)
		{
			transform.position = new Vector3(camPos.x + (res.x/res.y)*camOrthoSize * fromLeftSign + (distanceHorizontal*scaleValue.x) * -fromLeftSign,transform.position.y,10);
		}

	}
}
