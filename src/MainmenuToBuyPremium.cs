/*
 * Main menu button that opens the BuyPremium scene when tapped and hides itself while
 * Utils.premiumVersion is true. A touch that begins inside the sprite bounds highlights the button
 * and sets clickAccept. The scene loads only if that touch also ends inside; ending outside resets
 * the color and the flag.
 */
using UnityEngine;

public class MainmenuToBuyPremium : MonoBehaviour {
	
	public Color normalColor;
	public Color hoverColor;
	
	private bool clickAccept=false;


	void Start () {

		if(Utils.premiumVersion)
			gameObject.SetActive(false);

		((SpriteRenderer)renderer).color = normalColor;
	}
	
	
	void Update () {
		//if premium already IS premium -> delete it (after buying it)
		if(Utils.premiumVersion)
			gameObject.SetActive(false);
		else
			gameObject.SetActive(true);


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
		// The touch must have started on this button; one that began elsewhere and ended here does
		// nothing.
		if(!clickAccept)
			return;

		Application.LoadLevel("BuyPremium");
	}
}
