/*
 * Drives one level-select button. Awake colors its stars from the saved score of the mapped scene,
 * records that score and adds it to the menu's star total. Start greys and locks the button when
 * the total is below the stars it requires. Update hit-tests the first touch against the sprite
 * bounds, and a tap opens the level scene only if it began on this button, which is tracked
 * through Utils.Mainmenu.tappedLevelButton.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour {


	public int displayID;
	public GameObject levelNumber;
	public GameObject[] levelStars;

	public Color normalColor;
	public Color hoverColor;
	public Color greyedColor;


	public Sprite[] Backgrounds;

	public GameObject lockSymbol;

	private bool isGreyed = false;
	private int requiredStars;

	void Awake()
	{
		//display number of stars of this level
		int earnedStars = Levels.GetLevelScore(Levels.GetLevelVariables(displayID).sceneID);

		//color the right amount of stars
		if(earnedStars > 2)
			((SpriteRenderer)levelStars[2].renderer).color = Utils.Colors.HOVERYELLOW;

		if(earnedStars > 1)
			((SpriteRenderer)levelStars[1].renderer).color = Utils.Colors.HOVERYELLOW;

		if(earnedStars > 0)
			((SpriteRenderer)levelStars[0].renderer).color = Utils.Colors.HOVERYELLOW;

		// save this level stats (for Bonus Unlock) and add up the stars
		Utils.Global.levelStats[displayID-1] = earnedStars;
		Camera.main.GetComponent<MainmenuHandler>().earnedStars += earnedStars;

		((SpriteRenderer)renderer).color = normalColor;
		((SpriteRenderer)renderer).sprite = Backgrounds[Random.Range(0,Backgrounds.Length)];

		levelNumber.GetComponent<TextMesh>().text = displayID.ToString();
	}

	// Use this for initialization
	void Start () {
	
		requiredStars = Levels.GetRequiredStars(displayID);

		// Start runs after the Awake of every object loaded with the scene, so this compares
		// against the summed stars of those buttons; button 5, for example, requires (5-1)*2 = 8.
		if(requiredStars > Camera.main.GetComponent<MainmenuHandler>().earnedStars)
		{
			isGreyed=true;
			((SpriteRenderer)renderer).color = greyedColor;
			lockSymbol.SetActive(true);
		}
	}
	
	// Sets the active level from clicked button or switch to scene
	void Update () {

		if (Input.touchCount > 0) //if there is any touch
		{
			Vector3 position = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			// The hit rectangle is centered on the transform position and sized by the renderer's
			// bounds.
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
		if(isGreyed)
			return;
		((SpriteRenderer)renderer).color = hoverColor;
		Utils.Mainmenu.tappedLevelButton = displayID;
	}

	void TouchEndedOut()
	{
		if(isGreyed)
			return;
		((SpriteRenderer)renderer).color = normalColor;
		if(Utils.Mainmenu.tappedLevelButton == displayID)
			Utils.Mainmenu.tappedLevelButton = 0;
	}

	void ClickedButton()
	{
		if(isGreyed)
			return;
		// Scrolling the menu sets tappedLevelButton to -1, so a drag that ends on this button only
		// restores its color and does not load anything.
		if(Utils.Mainmenu.tappedLevelButton != displayID)
		{
			((SpriteRenderer)renderer).color = normalColor;
			return;
		}
		Utils.Mainmenu.tappedLevelButton = 0;
		Application.LoadLevel("Level"+Levels.GetLevelVariables(displayID).sceneID);
	}
}
