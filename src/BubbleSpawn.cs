/*
 * Turns a stickman whose Body enters this trigger into a bubble. The stickman is destroyed and a
 * bubble of the shop-selected skin is spawned at the body's position, optionally keeping the
 * body's velocity and allowing tilt steering. Spawned bubbles are kept in a ring of
 * maxSpawnedBubbles slots, so once the ring is full each new bubble destroys the oldest one.
 */
using UnityEngine;

public class BubbleSpawn : MonoBehaviour {
	
	public GameObject[] bubbleSkins;
	private GameObject bubble;

	public int maxSpawnedBubbles;
	private int currbubbleCount=0;
	private GameObject[] bubbles;

	public bool movingPossible =false;
	public GameObject movingIndic;

	public GameObject veloIndic;
	public bool keepVelocity = false;



	// Use this for initialization
	void Start () {
	
		bubble = bubbleSkins[Utils.Shop.selectedSkin];

		bubbles = new GameObject[maxSpawnedBubbles];

		if(!movingPossible)
			movingIndic.SetActive(false);

		if(!keepVelocity)
			veloIndic.SetActive(false);
	}

	
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.tag =="Stickman" && coll.gameObject.name =="Body" && !coll.gameObject.transform.parent.GetComponent<StickmanHandler>().bodySpawnedBubble)
		{
			Vector2 velo = new Vector2();

			// init bubble
			if(keepVelocity)
				velo=coll.gameObject.rigidbody2D.velocity;

			//lock spawnability -> so it isnt spawned twice
			coll.gameObject.transform.parent.GetComponent<StickmanHandler>().bodySpawnedBubble=true;

			//spawn right bubble
			GameObject tempBubb =(GameObject)GameObject.Instantiate(bubble,coll.gameObject.transform.position,Quaternion.identity);
			

			tempBubb.GetComponent<BubbleHandler>().isMoving = movingPossible;

			//delete stickman
			Destroy(coll.gameObject.transform.parent.gameObject);

			//spawn into array
			if(bubbles[currbubbleCount]!=null)
				Destroy(bubbles[currbubbleCount]);

			bubbles[currbubbleCount]=tempBubb;
			currbubbleCount++;
			// Wraps the ring index: with maxSpawnedBubbles 3 the slots go 0, 1, 2, 0, so the
			// fourth bubble replaces the first.
			if(currbubbleCount>maxSpawnedBubbles-1)
				currbubbleCount=0;


			if(keepVelocity)
				tempBubb.rigidbody2D.velocity = velo;
		}
	}
}
