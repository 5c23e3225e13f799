/*
 * Drives one pause-menu button: each time it is enabled it fades in from near-transparent and
 * greys out Next Level when no further level exists or too few stars are held. Update routes the
 * first touch to ButtonDown, ClickedButton or TouchEndedOut, which share btnClickActive so that
 * only a press that started on the button counts.
 */
using UnityEngine;

public class PauseScreenButtons : MonoBehaviour {
	
	public enum PauseScreenButtonTypes { Restart = 0, Mainmenu, NextLevel };
	public PauseScreenButtonTypes type;
	
	public Color normalColor;
	public Color hoverColor;
	
	public Sprite activeSprite;
	public Sprite greyedOutSprite;
	
	public GameObject textObject;
	public GameObject backgroundfill;
	
	private bool btnClickActive;
	private bool isGreyed;
	private float currOpacity = 0.01f;
	int thedisplayID;
	
	void OnEnable() {
		// Reset on every enable so the fade restarts each time the pause menu opens.
		currOpacity = 0.01f;
		
		// Scans levels 1 to maxLevel for the current scene; if no sceneID matches, thedisplayID
		// keeps its previous value, which is 0 at first.
		for(int i = 1; i <= Utils.Global.maxLevel; i++) {
			if(Levels.GetLevelVariables(i).sceneID == Levels.current.sceneID) {
				thedisplayID = Levels.GetLevelVariables(i).displayID;
				break;
			}
		}
		
		if(thedisplayID +1 > Utils.Global.maxLevel && type == PauseScreenButtonTypes.NextLevel) {
			isGreyed = true;
		}
		print (Utils.Global.currentStars);
		if(Utils.Global.currentStars < Levels.GetRequiredStars(thedisplayID+1) && type == PauseScreenButtonTypes.NextLevel) {
			isGreyed = true;
		}
		
		if(isGreyed) {
			((SpriteRenderer)renderer).color = Color.grey;
			((SpriteRenderer)renderer).sprite = greyedOutSprite;
		} else {
			((SpriteRenderer)renderer).color = normalColor;
			((SpriteRenderer)renderer).sprite = activeSprite;
		}
		((SpriteRenderer)renderer).color = new Color(((SpriteRenderer)renderer).color.r, ((SpriteRenderer)renderer).color.g, ((SpriteRenderer)renderer).color.b, currOpacity);
		((SpriteRenderer)backgroundfill.renderer).color = new Color(((SpriteRenderer)backgroundfill.renderer).color.r, ((SpriteRenderer)backgroundfill.renderer).color.g, ((SpriteRenderer)backgroundfill.renderer).color.b, currOpacity / 2);
		textObject.renderer.material.color = new Color(textObject.renderer.material.color.r, textObject.renderer.material.color.g, textObject.renderer.material.color.b, currOpacity);
		textObject.transform.GetChild(0).renderer.material.color = new Color(textObject.transform.GetChild(0).renderer.material.color.r, textObject.transform.GetChild(0).renderer.material.color.g, textObject.transform.GetChild(0).renderer.material.color.b, currOpacity);
	}
	
	/// <summary>
	/// Rewrites only alpha and keeps each current colour, so a hover tint stays while its alpha
	/// follows the fade; the background fill fades to half.
	/// </summary>
	void FixedUpdate() {
		// Adds 0.05 per fixed step, so from 0.01 it reaches about 1.01 after 20 steps and is held
		// at 1 on the next step.
		if(currOpacity < 1f) {
			currOpacity += 0.05f;
		} else currOpacity = 1f;
		((SpriteRenderer)renderer).color = new Color(((SpriteRenderer)renderer).color.r, ((SpriteRenderer)renderer).color.g, ((SpriteRenderer)renderer).color.b, currOpacity);
		((SpriteRenderer)backgroundfill.renderer).color = new Color(((SpriteRenderer)backgroundfill.renderer).color.r, ((SpriteRenderer)backgroundfill.renderer).color.g, ((SpriteRenderer)backgroundfill.renderer).color.b, currOpacity / 2);
		textObject.renderer.material.color = new Color(textObject.renderer.material.color.r, textObject.renderer.material.color.g, textObject.renderer.material.color.b, currOpacity);
		textObject.transform.GetChild(0).renderer.material.color = new Color(textObject.transform.GetChild(0).renderer.material.color.r, textObject.transform.GetChild(0).renderer.material.color.g, textObject.transform.GetChild(0).renderer.material.color.b, currOpacity);
	}
	
	void Update() {
		
		if(Input.touchCount > 0) { 
			Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			
			// The hit box is a rectangle the size of the renderer's bounds, centred on the
			// transform position; only the first touch is checked.
			if(new Rect(gameObject.transform.position.x-gameObject.renderer.bounds.size.x/2, gameObject.transform.position.y-gameObject.renderer.bounds.size.y/2, gameObject.renderer.bounds.size.x, gameObject.renderer.bounds.size.y).Contains (wp)) {
				if(Input.GetTouch(0).phase == TouchPhase.Ended) {
					ClickedButton();
				}else if(Input.GetTouch(0).phase == TouchPhase.Began) {
					ButtonDown();
				}
			}else if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled) {
				// A release or cancel away from the button drops the pending press.
				TouchEndedOut();
			}
		}
	}
	
	void ButtonDown() {
		if(isGreyed) return;
		((SpriteRenderer)renderer).color = hoverColor;
		
		btnClickActive = true;
	}
	
	void TouchEndedOut() {
		if(isGreyed) return;
		((SpriteRenderer)renderer).color = normalColor;
		
		btnClickActive = false;
	}
	void ClickedButton() {
		if(!btnClickActive) return;
		if(isGreyed) return;
		switch(type) {
		case PauseScreenButtonTypes.Mainmenu:
			Application.LoadLevel("Mainmenu");
			break;
		case PauseScreenButtonTypes.Restart:
			// Unlike the win screen's Restart, no cannon angle is stored, so the reloaded level
			// starts with the scene's own cannon rotation.
			Application.LoadLevel("Level"+Levels.current.sceneID);
			break;
		case PauseScreenButtonTypes.NextLevel:
			// The next level is found by display number: from display 4 it loads "Level" plus the
			// sceneID of display 5.
			Application.LoadLevel ("Level"+Levels.GetLevelVariables(Levels.current.displayID +1).sceneID);
			break;
		}
		
		((SpriteRenderer)renderer).color = normalColor;
	}
}
