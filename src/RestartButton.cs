/*
 * Reloads the current scene on tap and keeps the cannon's angle; the button tints on press and
 * goes back to its normal colour when a touch ends off it.
 */
using UnityEngine;

public class RestartButton : MonoBehaviour {
	
	public Color normalColor;
	public Color hoverColor;
	
	// Use this for initialization
	void Start () {
		((SpriteRenderer)renderer).color = normalColor;
	}
	
	void Update() {
		
		if(Input.touchCount > 0) { 
			Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			
			if(new Rect(gameObject.transform.position.x-gameObject.renderer.bounds.size.x/2, gameObject.transform.position.y-gameObject.renderer.bounds.size.y/2, gameObject.renderer.bounds.size.x, gameObject.renderer.bounds.size.y).Contains (wp)) {
				// No press flag is kept, so any touch released over the button reloads, even one
				// that began elsewhere.
				if(Input.GetTouch(0).phase == TouchPhase.Ended) {
					ClickedButton();
				}else if(Input.GetTouch(0).phase == TouchPhase.Began) {
					ButtonDown();
				}
			}else if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled) {
				TouchEndedOut();
			}
		}
	}
	
	void ButtonDown() {
		((SpriteRenderer)renderer).color = hoverColor;
	}
	
	void TouchEndedOut() {
		((SpriteRenderer)renderer).color = normalColor;
	}
	/// <summary>
	/// Stores the cannon's z angle and sets restoreCannonRot so that GameHandler.Start reapplies it
	/// after the reload.
	/// </summary>
	void ClickedButton() {
		Utils.Global.restoreCannonRot = true;
		Utils.Global.prevCannonRot = GameObject.Find("Cannon").transform.localRotation.eulerAngles.z;
		
		Application.LoadLevel(Application.loadedLevel);
	}
}
