/*
 * Sets a level-wide flag for one of two optional stars when a stickman, bubble or ball enters its
 * trigger, then hides the star.
 */
using UnityEngine;

public class CollectibleStar : MonoBehaviour {

	[Range(1,2)]
	public int whatStar = 1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.tag == "Stickman" || coll.tag == "Bubble" || coll.tag == "BouncyBall" || coll.tag == "NormalBall")
		{
			// A whatStar outside 1 and 2 sets no flag, but the star is still hidden.
			switch(whatStar)
			{
			case 1:
				Utils.Ingame.collectedStar1 = true;
				break;
			case 2:
				Utils.Ingame.collectedStar2 = true;
				break;
			}

			this.gameObject.SetActive(false);
		}
	}
}
