/*
 * Shows a rate button on the settings screen, hidden once Utils.Global.alreadyRated is true. A
 * touch that begins inside tints and arms it, and moving or ending outside disarms it. Ending
 * inside while armed opens the store page.
 */
using UnityEngine;

public class RateButtonSettings : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (Utils.Global.alreadyRated == true) {
			gameObject.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.touchCount > 0) {
			
			Vector3 tch = Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position);
			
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

		// Disarmed before opening the page, so another Ended touch does nothing until a fresh
		// Began arms the button again.
		btnClickActive = false;
		Application.OpenURL("market://details?id=com.sampledev.StickManPh");
	}
}
