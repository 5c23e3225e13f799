/*
 * Each frame, tints the sprite active or inactive by whether star 1 or star 2, chosen by
 * whatStarUI, has been collected.
 */
using UnityEngine;

public class StarGUIHandler : MonoBehaviour {
	
	public Color activeColor;
	public Color inactiveColor;
	
	[Range(1, 2)]
	public int whatStarUI = 1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Any value other than 1 or 2 leaves the colour unchanged.
		switch(whatStarUI) {
		case 1:
			if(Utils.Ingame.collectedStar1) {
				GetComponent<SpriteRenderer>().color = activeColor;
			}else
				GetComponent<SpriteRenderer>().color = inactiveColor;
			break;
		case 2:
			if(Utils.Ingame.collectedStar2) {
				GetComponent<SpriteRenderer>().color = activeColor;
			}else
				GetComponent<SpriteRenderer>().color = inactiveColor;
			break;
		}
	}
}
