/*
 * Back button in the shop scene. A touch that begins and ends inside its sprite bounds saves shop
 * state and loads the main menu scene; the button shows the hover tint while pressed.
 */
using UnityEngine;

public class ShopBackButton : MonoBehaviour {
	
	public Color normalColor;
	public Color hoverColor;
	private bool clickAccept;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {
			Vector3 touchPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			
			Rect buttonRect = new Rect(
				this.gameObject.transform.position.x - ( this.gameObject.renderer.bounds.size.x / 2f ),
				this.gameObject.transform.position.y - ( this.gameObject.renderer.bounds.size.y / 2f ),
				this.gameObject.renderer.bounds.size.x,
				this.gameObject.renderer.bounds.size.y);
			

			if(buttonRect.Contains(touchPos))
			{
				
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
				// A touch ending or canceled outside the bounds restores the normal tint and
				// disarms the click.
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
		// Ignores a release unless the same touch first began on the button, which sets
		// clickAccept.
		if(!clickAccept) {
			return;
		}
		
		// Saving first stores gems, owned skins and the selected skin before the scene changes.
		Utils.Shop.Save();
		
		Application.LoadLevel("MainMenu");
		((SpriteRenderer)this.renderer).color = normalColor;
		
	}
	
}
