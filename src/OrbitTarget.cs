using UnityEngine;

public class OrbitTarget : MonoBehaviour {

	public Transform target;
	public float speed;

	private Quaternion startRot;
	public bool keepRotation = true;

	// Use this for initialization
	void Start () {
		startRot = transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
		if (target != null) {
			transform.RotateAround(target.position, Vector3.back, speed * Time.deltaTime);
			// Restoring the start rotation undoes the spin RotateAround adds, so only the position
			// orbits.
			if(keepRotation)
				transform.rotation = startRot;
		}
	}
}
