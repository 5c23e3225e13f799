using UnityEngine;

/// <summary>
/// Sits on a stickman's root. Body is the child whose rigidbody carries the stickman.
/// </summary>
public class StickmanHandler : MonoBehaviour {

	public GameObject Body;

	// Set once the body became a bubble, so it is not spawned twice.
	public bool bodySpawnedBubble = false;
}
