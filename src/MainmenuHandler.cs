using UnityEngine;

/// <summary>
/// Scrolls the level list vertically by moving the camera between minPos and maxPos, with a glide
/// that slows down after a flick.
/// </summary>
public class MainmenuHandler : MonoBehaviour {

	public float lastSpeed = 0f;

	private bool afterMove=false;
	/// <summary>
	/// Amount lastSpeed loses per physics step while gliding.
	/// </summary>
	private float afterMoveStopper = 0.07f;
	private float minPos=-54f;

	public bool scrollingLocked = false;

	private float maxPos = 0f;

	/// <summary>
	/// Finger travel in world units before dragging starts. Shorter moves stay a tap on a level
	/// tile.
	/// </summary>
	private float movingActiveDistance= .4f;
	private float currMovingDist=0f;

	public int earnedStars = 0;

	void Awake()
	{
		//get aspect ratio to properly set camera size
		float aspectRatio = (float)Screen.width / Screen.height;	//device

		print (aspectRatio);


		// Keeps the visible width at 35.4 world units (width = 2 * size * aspect). For example,
		// aspect 0.5625 gives a size of about 31.5.
		Camera.main.orthographicSize = 17.7f / aspectRatio;
	}

	void Start()
	{
		// The lower bound becomes -56.
		minPos-=2f;

		Camera.main.gameObject.transform.position = new Vector3(0,Utils.Mainmenu.lastPosition,-10f);

		// earnedStars is already complete here because every LevelButton added its stars in Awake.
		Utils.Global.currentStars = earnedStars;

		if(earnedStars > 30 && !Utils.Global.alreadyRated)
		{
			// Moves the camera to the rating prompt and locks scrolling until a RateButton unlocks
			// it. The flag is saved now so the prompt appears once.
			Camera.main.transform.position = new Vector3(0,50f,-10);
			scrollingLocked = true;
			Utils.Global.alreadyRated = true;
			Settings.Save();
		}


		//falling size right this time
		Physics2D.gravity = new Vector2(0,-9.81f);
	}
	
	// Update is called once per frame
	void Update () {

		Utils.Mainmenu.lastPosition = Camera.main.gameObject.transform.position.y;

		//android back button
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}

		if (Input.touchCount > 0 && !scrollingLocked) //if there is any touch
		{
			Touch touch = Input.GetTouch(0);

			if(touch.phase == TouchPhase.Began)
				afterMove=false;
			//moving the camera
			else if(touch.phase == TouchPhase.Moved)
			{
				//determine device framerate independent value
				var deltaT = touch.deltaTime;
				// Guards the division below against a zero touch time.
				if(deltaT == 0)
					deltaT=.001f;

				// Converts finger pixels to world units, since the screen height spans 2 *
				// orthographicSize. Scaling by frame time over touch time keeps the speed the same
				// across frame rates.
				float distMoved = (((touch.deltaPosition.y/Screen.height)*(Camera.main.orthographicSize*2))*(Time.deltaTime/deltaT));

				// if moves a little bit, fix the level button touch thing, after reaching a distance -> start moving
				currMovingDist+=Mathf.Sqrt(Mathf.Pow(distMoved,2f));
				if(currMovingDist > movingActiveDistance)
				{
					Utils.Mainmenu.tappedLevelButton=-1;

					Camera.main.gameObject.transform.position -= new Vector3(0,distMoved,0); 

					lastSpeed=distMoved;
				}
				else
				{
					lastSpeed=0f;
				}
			}
			// not moving anymore -.>> fix tap or aftermove
			else if(touch.phase == TouchPhase.Ended)
			{
				//dont depend on tap
				if(Utils.Mainmenu.tappedLevelButton == -1 && Mathf.Sqrt(Mathf.Pow(lastSpeed,2f)) >0)
				{
					afterMove=true;
				}
				currMovingDist=0f;
			}

			//tap fix edging down
			if(Camera.main.gameObject.transform.position.y > maxPos)
			{
				Camera.main.gameObject.transform.position = new Vector3(0,maxPos,-10f);
			}
			//tap fix edging up
			else if(Camera.main.gameObject.transform.position.y < minPos)
			{
				Camera.main.gameObject.transform.position = new Vector3(0,minPos,-10f);
			}
		}
	}

	//physiCS
	void FixedUpdate()
	{
		if(!scrollingLocked)
		{
			//after move movin
			if(afterMove){
				Camera.main.gameObject.transform.position -= new Vector3(0,lastSpeed,0); 

				// Friction moves lastSpeed toward zero from either side and stops at zero. For
				// example, 0.2 stops after 3 steps.
				if(lastSpeed <0)
				{
					lastSpeed+=afterMoveStopper;
					if(lastSpeed >=0)
					{
						afterMove=false;
						lastSpeed=0;
					}
				}
				else 
				{
					lastSpeed-=afterMoveStopper;
					if(lastSpeed <=0)
					{
						afterMove=false;
						lastSpeed=0;
					}
				}
			}
			
			//fix edging
			if(Camera.main.gameObject.transform.position.y > maxPos)
			{
				Camera.main.gameObject.transform.position = new Vector3(0,maxPos,-10f);
			}
			else if(Camera.main.gameObject.transform.position.y < minPos)
			{
				Camera.main.gameObject.transform.position = new Vector3(0,minPos,-10f);
			}
		}
	}
}
