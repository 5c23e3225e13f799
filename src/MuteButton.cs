/*
 * Sprite button that toggles background music mute. It tints on touch-down; on touch-up inside its
 * bounds it flips Utils.Global.musicMuted, saves settings and shows or hides a cross sprite.
 * BackgroundMusic reads the same flag every physics step.
 */
using UnityEngine;

public class MuteButton : MonoBehaviour {
	
	public Color normalColor;
	public Color hoverColor;
	private bool clickAccept;
	public GameObject crossedGameObject;
	public Sprite crossedSprite;

	// Use this for initialization
	void Start () {
		((SpriteRenderer)this.renderer).color = normalColor;
		if(Utils.Global.musicMuted) {
			((SpriteRenderer)crossedGameObject.renderer).sprite = crossedSprite;
		} else {
			((SpriteRenderer)crossedGameObject.renderer).sprite = null;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {
			Vector3 touchPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			
			// The hit box is the renderer's world-space size centred on the transform, tested
			// against the first touch converted by the main camera.
			Rect buttonRect = new Rect(
				this.gameObject.transform.position.x - ( this.gameObject.renderer.bounds.size.x / 2f ),
				this.gameObject.transform.position.y - ( this.gameObject.renderer.bounds.size.y / 2f ),
				this.gameObject.renderer.bounds.size.x,
				this.gameObject.renderer.bounds.size.y);
			

			if(buttonRect.Contains(touchPos))
			{
				
				// A tap counts only if it began inside, where ButtonDown sets clickAccept, and
				// also ended inside; ending outside clears the flag through TouchEndedOut.
				if (Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					ClickedButton();
				}
				else if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					ButtonDown();
				}
				
			}
			else if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
			{
				TouchEndedOut();
			}
		}
	}

	
	void ButtonDown()
	{
		((SpriteRenderer)this.renderer).color = hoverColor;
		clickAccept = true;
	}
	
	void TouchEndedOut()
	{
		((SpriteRenderer)this.renderer).color = normalColor;
		clickAccept = false;
	}
	
	void ClickedButton()
	{
		if(!clickAccept) {
			return;
		}
		clickAccept = false;
		
		Utils.Global.musicMuted = !Utils.Global.musicMuted;
		Settings.Save();
		
		// A null sprite hides the cross, so the cross shows only while music is muted.
		if(Utils.Global.musicMuted) {
			((SpriteRenderer)crossedGameObject.renderer).sprite = crossedSprite;
		} else {
			((SpriteRenderer)crossedGameObject.renderer).sprite = null;
		}
		
		((SpriteRenderer)this.renderer).color = normalColor;

	}

}
