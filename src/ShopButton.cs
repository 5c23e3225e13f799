/*
 * Base class for shop item buttons. Update detects a touch that begins and ends inside the sprite
 * bounds, then calls ClickedButton, which does nothing here and is overridden by each skin button.
 * Start sets the normal tint, but the skin subclasses recolor theSprite every physics step.
 */
using UnityEngine;

public abstract class ShopButton : MonoBehaviour {
	
	public Color normalColor;
	public Color hoverColor;
	/// <summary>
	/// Set when a touch begins inside the button and cleared when one ends or is canceled outside;
	/// thisClickedButton requires it.
	/// </summary>
	private bool btnClickActive;
	public SpriteRenderer theSprite;
	public GameObject BuyMessageBox;
	public GameObject FailedMessageBox;
	public GameObject PriceObject;
	
	// Use this for initialization
	void Start () {
		theSprite.color = normalColor;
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
					thisClickedButton();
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
		btnClickActive = true;
	}
	
	void TouchEndedOut()
	{
		if (btnClickActive) {
			btnClickActive = false;
		}
	}
	
	public void thisClickedButton()
	{
		if(!btnClickActive) {
			return;
		}
		ClickedButton();
	}
	
	/// <summary>
	/// Override this to act on a confirmed tap.
	/// </summary>
	protected virtual void ClickedButton()
	{
	}
	
}
