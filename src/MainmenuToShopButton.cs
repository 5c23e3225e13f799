/*
 * Main menu button that loads the Shop scene when a touch both begins and ends within its sprite
 * bounds. ButtonDown highlights it and sets clickAccept, a touch ending outside clears both, and
 * ClickedButton loads only while clickAccept is set.
 */
using UnityEngine;

public class MainmenuToShopButton : MonoBehaviour {


	public Color normalColor;
	public Color hoverColor;

	private bool clickAccept=false;

	void Start () {

		((SpriteRenderer)renderer).color = normalColor;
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
		clickAccept = true;
	}
	
	void TouchEndedOut()
	{
		((SpriteRenderer)renderer).color = normalColor;
		clickAccept= false;
	}
	
	void ClickedButton()
	{
		// A touch that started elsewhere and slid onto the button leaves clickAccept false, so
		// lifting the finger there is ignored.
		if(!clickAccept)
			return;
		Application.LoadLevel("Shop");
	}
}
