/*
 * Checkbox that toggles either music or sound mute, chosen by type. A touch that begins and ends
 * inside its padded bounds flips the matching Utils.Global flag, saves settings and redraws the
 * check mark. The mark shows while that output is playing.
 */
using UnityEngine;

public enum settingsButtonType {
	music,
	sound
}

public class SettingsCheckboxButton : MonoBehaviour {
	
	public settingsButtonType type;
	private bool clickAccept;
	private bool isActive;
	public GameObject checkBox;
	

	// Use this for initialization
	void Start () {
		setCheckbox();
	}
	
	// Update is called once per frame
	void Update () {
		
		// The hit box is wider than the renderer bounds: 3 units more on the left only, and 1 unit
		// more above and below. For example, bounds of 4×2 centred at (0,0) give x from -5 to 2
		// and y from -2 to 2.
		Rect buttonRect = new Rect(
			this.gameObject.transform.position.x - ( this.gameObject.renderer.bounds.size.x / 2f ) - 3f,
			this.gameObject.transform.position.y - ( this.gameObject.renderer.bounds.size.y / 2f ) - 1f,
			this.gameObject.renderer.bounds.size.x + 3f,
			this.gameObject.renderer.bounds.size.y + 2f);
		
		if (Input.touchCount > 0) {
			Vector3 touchPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			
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
				TouchEndedOut();
			}
		}
	}
	
	void ButtonDown()
	{
		clickAccept = true;
	}
	
	void TouchEndedOut()
	{
		clickAccept = false;
	}
	
	void setCheckbox() {
		switch(type){
			case settingsButtonType.music:
				// isActive is the inverse of the mute flag, so the box is checked when that output
				// plays.
				isActive = Utils.Global.musicMuted? false : true;
			break;
			case settingsButtonType.sound:
				isActive = Utils.Global.soundMuted? false : true;
			break;
		}
		
		if(isActive) {
			checkBox.SetActive(true);
		} else {
			checkBox.SetActive(false);
		}
		
		
	}
	
	void ClickedButton()
	{
		if(!clickAccept) {
			return;
		}
		
		switch(type){
			case settingsButtonType.music:
				Utils.Global.musicMuted = !Utils.Global.musicMuted;
			break;
			case settingsButtonType.sound:
				Utils.Global.soundMuted = !Utils.Global.soundMuted;
			break;
		}
		
		Settings.Save();
		setCheckbox();
	}
}
