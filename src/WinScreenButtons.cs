/*
 * Drives one win-screen button like the pause buttons, but sets it up once in Start. Next Level
 * greys out past the last level or below the required stars. The button fades in over about 100
 * physics steps, and a press that starts on it loads the main menu, restarts with the cannon angle
 * kept, or opens the next level.
 */
using UnityEngine;

public class WinScreenButtons : MonoBehaviour {
	
	public enum WinScreenButtonTypes { Restart = 0, Mainmenu, NextLevel };
	public WinScreenButtonTypes type;
	
	public Color normalColor;
	
	public Sprite activeSprite;
	public Sprite greyedOutSprite;
	
	public GameObject textObject;
	public GameObject backgroundfill;
	
	private bool btnClickActive;
	private bool isGreyed;
	private float currOpacity = 0.01f;
	int thedisplayID;
	
	/// <summary>
	/// Runs once, so greying is decided when the win screen first appears.
	/// </summary>
	void Start() {
		for(int i = 1; i <= Utils.Global.maxLevel; i++) {
			if(Levels.GetLevelVariables(i).sceneID == Levels.current.sceneID) {
				thedisplayID = Levels.GetLevelVariables(i).displayID;
				break;
			}
		}
		
		if(thedisplayID +1 > Utils.Global.maxLevel && type == WinScreenButtonTypes.NextLevel) {
			isGreyed = true;
		}
		
		if(Utils.Global.currentStars < Levels.GetRequiredStars(thedisplayID+1) && type == WinScreenButtonTypes.NextLevel) {
			isGreyed = true;
		}
		
		if(isGreyed) {
			((SpriteRenderer)renderer).color = Color.grey;
			((SpriteRenderer)renderer).sprite = greyedOutSprite;
		} else {
			((SpriteRenderer)renderer).color = normalColor;
			((SpriteRenderer)renderer).sprite = activeSprite;
		}
		((SpriteRenderer)renderer).color = new Color(((SpriteRenderer)renderer).color.r, ((SpriteRenderer)renderer).color.g, ((SpriteRenderer)renderer).color.b, 0f);
		// The button and its text start fully transparent; the background fill keeps its alpha
		// until the first FixedUpdate sets it to half the opacity.
		textObject.renderer.material.color = new Color(textObject.renderer.material.color.r, textObject.renderer.material.color.g, textObject.renderer.material.color.b, 0f);
	}
	
	void FixedUpdate() {
		if(currOpacity < 1f) {
			// Adds 0.01 per step from 0.01, so the first step shows 0.02 and full opacity comes
			// after about 99 steps.
			currOpacity += 0.01f;
		} else currOpacity = 1f;
		((SpriteRenderer)renderer).color = new Color(((SpriteRenderer)renderer).color.r, ((SpriteRenderer)renderer).color.g, ((SpriteRenderer)renderer).color.b, currOpacity);
		((SpriteRenderer)backgroundfill.renderer).color = new Color(((SpriteRenderer)backgroundfill.renderer).color.r, ((SpriteRenderer)backgroundfill.renderer).color.g, ((SpriteRenderer)backgroundfill.renderer).color.b, currOpacity / 2);
		textObject.renderer.material.color = new Color(textObject.renderer.material.color.r, textObject.renderer.material.color.g, textObject.renderer.material.color.b, currOpacity);
	}
	
	void Update() {
		
		if(Input.touchCount > 0) { 
			Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			
			if(new Rect(gameObject.transform.position.x-gameObject.renderer.bounds.size.x/2, gameObject.transform.position.y-gameObject.renderer.bounds.size.y/2, gameObject.renderer.bounds.size.x, gameObject.renderer.bounds.size.y).Contains (wp)) {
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
	
	/// <summary>
	/// Hover uses the shared HOVERBLUE colour; greyed buttons ignore presses.
	/// </summary>
	void ButtonDown() {
		if(isGreyed) return;
		((SpriteRenderer)renderer).color = Utils.Colors.HOVERBLUE;
		
		btnClickActive = true;
	}
	
	void TouchEndedOut() {
		if(isGreyed) return;
		((SpriteRenderer)renderer).color = normalColor;
		
		btnClickActive = false;
	}
	void ClickedButton() {
		// Only a press that began on the button, with no release off it since, leads to a load.
		if(!btnClickActive) return;
		if(isGreyed) return;
		switch(type) {
		case WinScreenButtonTypes.Mainmenu:
			Application.LoadLevel("Mainmenu");
			break;
		case WinScreenButtonTypes.Restart:
			// Saves the cannon angle so that GameHandler.Start restores it in the reloaded level.
			Utils.Global.restoreCannonRot = true;
			Utils.Global.prevCannonRot = GameObject.Find("Cannon").transform.localRotation.eulerAngles.z;
			
			Application.LoadLevel("Level"+Levels.current.sceneID);
			break;
		case WinScreenButtonTypes.NextLevel:
			// From display 4, this loads "Level" plus the sceneID of display 5.
			Application.LoadLevel ("Level"+Levels.GetLevelVariables(Levels.current.displayID +1).sceneID);
			break;
		}
		
		((SpriteRenderer)renderer).color = normalColor;
	}
}
