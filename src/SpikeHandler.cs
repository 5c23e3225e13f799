/*
 * On trigger contact with a Bubble, BouncyBall or NormalBall, replaces it with a stickman of the
 * skin in Utils.Shop.selectedSkin. The new stickman is rotated like the bubble's StickmanInBubble
 * child and posed like stickManInBubble.
 */
using UnityEngine;

public class SpikeHandler : MonoBehaviour {

	public GameObject[] stickmanSkins;
	GameObject activeStickMan;

	public GameObject stickManInBubble;

	public bool keepVelocity = false;

	// Use this for initialization
	void Start () {

		activeStickMan = stickmanSkins [Utils.Shop.selectedSkin];
	
	}
	
	// check collision
	void OnTriggerEnter2D (Collider2D coll)
	{
		if (coll.tag == "Bubble" || coll.tag == "BouncyBall" || coll.tag == "NormalBall") {
			var veloc = new Vector2 ();

			if(keepVelocity == true)
			{
				// The velocity is read before Destroy so it can be given to the new stickman's
				// Body afterwards.
				veloc = coll.gameObject.rigidbody2D.velocity;
			}
			var obj = Instantiate(activeStickMan, coll.gameObject.transform.position, Quaternion.identity) as GameObject;
			obj.transform.localScale = new Vector3 (0.27f, 0.27f, 1f);
			obj.transform.rotation = coll.gameObject.transform.FindChild ("StickmanInBubble").rotation;

			// Skin 1 keeps its own pose. Other skins copy each child's local pose from
			// stickManInBubble, which needs at least as many children.
			if(activeStickMan != stickmanSkins[1])
			{
				for (int i = 0; i < obj.transform.childCount; i++)
				{
					obj.transform.GetChild(i).localRotation = stickManInBubble.transform.GetChild(i).localRotation;
					obj.transform.GetChild(i).localPosition = stickManInBubble.transform.GetChild(i).localPosition;
				}
			}
		
			Destroy (coll.gameObject);
		
			if(keepVelocity == true)
			{
				obj.GetComponent<StickmanHandler>().Body.rigidbody2D.velocity = veloc;
			}
		}
	}
}
