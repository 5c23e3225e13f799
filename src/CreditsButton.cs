/*
 * Toggles the main camera between a settings view and a credits view. Start fixes the two camera
 * positions, and Update hit-tests the first touch. ClickedButton reads and writes
 * SettingsHandler.currState on the main camera, so the state and the camera position always change
 * together.
 */
using UnityEngine;

public class CreditsButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Both positions keep z at -10 and differ only in x, so each toggle slides the camera 50
		// units sideways.
		settingsPos = new Vector3 (0, 0, -10);
		creditsPos = new Vector3 (50, 0, -10);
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
	Vector3 settingsPos;
	Vector3 creditsPos;
	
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

		// Only the Settings and Credits states toggle; in the Normal state the tap changes nothing
		// except disarming the button.
		if (Camera.main.GetComponent<SettingsHandler> ().currState ==
		   SettingsState.Settings) {
			
			Camera.main.transform.position = creditsPos;
			Camera.main.GetComponent<SettingsHandler> ().currState = SettingsState.Credits;
			
		} else if (Camera.main.GetComponent<SettingsHandler> ().currState ==
		          SettingsState.Credits) {
			
			Camera.main.transform.position = settingsPos;
			Camera.main.GetComponent<SettingsHandler> ().currState = SettingsState.Settings;
			
		}

		// After this, a new Began inside is needed before the next toggle; the hover tint is left
		// as it is.
		btnClickActive = false;
	}
}
