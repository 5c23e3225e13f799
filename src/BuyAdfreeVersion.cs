/*
 * Runs a touch button that hides itself when Utils.premiumVersion is true and otherwise loads the
 * BuyPremium scene on a finished tap. Update hit-tests the first touch each frame and sends it to
 * ButtonDown, TouchEndedOut or ClickedButton. These share btnClickActive, so the scene loads only
 * for a touch that began on the button and was not dragged off.
 */
using UnityEngine;

public class BuyAdfreeVersion : MonoBehaviour {

	void Awake () {
	
	}

	// Use this for initialization
	void Start () {

		if (Utils.premiumVersion == true)
			gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {

		
		if (Input.touchCount > 0) {
			
			Vector3 tch = Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position);
			
			// The rectangle is centred on the transform and sized by the renderer bounds; for
			// example, position (2,1) with 4x2 bounds gives x 0..4 and y 0..2.
			Rect buttonRect = new Rect (gameObject.transform.position.x - gameObject.renderer.bounds.size.x / 2, gameObject.transform.position.y - gameObject.renderer.bounds.size.y / 2, gameObject.renderer.bounds.size.x, gameObject.renderer.bounds.size.y);
			
			if (buttonRect.Contains (tch)) {
				
				if (Input.GetTouch (0).phase == TouchPhase.Ended) {
					ClickedButton ();

				} else if (Input.GetTouch (0).phase == TouchPhase.Began) {

					ButtonDown ();

				}
				
			} else {
				if (Input.GetTouch (0).phase == TouchPhase.Ended
				    || Input.GetTouch (0).phase == TouchPhase.Moved) {
					
					TouchEndedOut ();
				}
				
			}
			
		}
	}

	public Color normalColor;
	public Color hoverColor;
	bool btnClickActive = false;
	
	void ButtonDown()
	{

		(renderer as SpriteRenderer).color = hoverColor;
		btnClickActive = true;

	}
	void TouchEndedOut()
	{

		(renderer as SpriteRenderer).color = normalColor;
		btnClickActive = false;

	}

	void ClickedButton()
	{
		if (btnClickActive == false)
			return;


		Application.LoadLevel ("BuyPremium");

		btnClickActive = false;
	}
}
