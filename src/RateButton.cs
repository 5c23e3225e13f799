/*
 * One of two buttons on the rating prompt, which the main menu shows by moving the camera and
 * locking scrolling. Both buttons unlock scrolling and return the camera to the top of the menu,
 * and RateIt also opens the app's store page. Touch handling follows the other menu buttons:
 * pressing inside highlights and arms the button, releasing inside acts, and releasing outside
 * disarms it.
 */
using UnityEngine;

public class RateButton : MonoBehaviour {
	
	public enum RateButtonTypes { RateIt,Back}

	public RateButtonTypes type;
	public Color normalColor;
	public Color hoverColor;


	public Sprite activeSprite;
	public GameObject textObject;
	public GameObject backgroundfill;

	private bool btnClickActive = false;

/// <summary>
/// Resets the color and sprite each time the object is enabled, so a button left highlighted looks
/// normal when the prompt appears again.
/// </summary>
void OnEnable()
{
	((SpriteRenderer)renderer).color = normalColor;
	((SpriteRenderer)renderer).sprite = activeSprite;
}

void Update () {
	if (Input.touchCount > 0) //if there is any touch
	{
		Vector3 position = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
		if(new Rect(gameObject.transform.position.x - gameObject.renderer.bounds.size.x/2, gameObject.transform.position.y - gameObject.renderer.bounds.size.y/2,
		            gameObject.renderer.bounds.size.x, gameObject.renderer.bounds.size.y).Contains(position))
		{
			
			//during touch 
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				ClickedButton();
			}
			//first touch
			else if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				ButtonDown();
			}
		}
		else
		{
			//touch canceled
			if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
			{
				TouchEndedOut();
			}
		}
	}
}

void ButtonDown()
{
	((SpriteRenderer)renderer).color = hoverColor;
	btnClickActive= true;
}

void TouchEndedOut()
{
	((SpriteRenderer)renderer).color = normalColor;
	btnClickActive = false;
}

void ClickedButton()
{
	if(!btnClickActive)
		return;

	switch(type)
	{
	case RateButtonTypes.RateIt:
		Camera.main.GetComponent<MainmenuHandler>().scrollingLocked=false;
		// A y position of 0 is the top of the menu's scroll range, maxPos.
		Camera.main.transform.position = new Vector3(0,0,-10);
		Application.OpenURL("market://details?id=com.sampledev.StickManPh");
		break;
	case RateButtonTypes.Back:
		Camera.main.GetComponent<MainmenuHandler>().scrollingLocked=false;
		Camera.main.transform.position = new Vector3(0,0,-10);
		break;
		
			}
		((SpriteRenderer)renderer).color = normalColor;
		}
	}
