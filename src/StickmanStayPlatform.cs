using UnityEngine;

public class StickmanStayPlatform : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Reparents this object's parent onto a touched MovingPlatform so it rides along. Any other
	/// contact detaches it.
	/// </summary>
	void OnCollisionStay2D(Collision2D hit){

	
		if (hit.gameObject.tag == "MovingPlatform") {
			print (transform.parent.gameObject.name);
			transform.parent.transform.parent = hit.transform;
		}
		else
		{
			transform.parent.transform.parent = null;
		}
	}
}
