/*
 * Scrolls the shop scene's camera vertically with drag and inertia, and completes purchases.
 * Update moves the camera by the first touch's drag once the drag passes a threshold and records
 * the speed. On release, FixedUpdate keeps moving at that speed and lowers it each step until it
 * stops. Both methods clamp camera y between minPos and maxPos, and y is copied into
 * Utils.Shop.lastPosition so that Start restores it. Skin buttons set lastItem, and BuyLastItem
 * charges for it.
 */
using UnityEngine;

public enum BuyableItems {
	supermanSkin,
	fatmanSkin,
	skinnymanSkin,
}

public class ShopHandler : MonoBehaviour {

	public float lastSpeed;
	private bool afterMove;
	public bool scrollingLocked;
	/// <summary>
	/// Speed lost per physics step during inertia. For example, a speed of 0.2 moves the camera
	/// 0.2, 0.13 and 0.06, then stops after the third step.
	/// </summary>
	private float afterMoveStopper = 0.07f;
	
	private float minPos = -3f;
	private float maxPos = 0f;
	
	private float movingActiveDistance = 0.4f;
	private float currMovingDist;
	
	public BuyableItems lastItem;
	
	// Use this for initialization
	void Awake () {
		float originalCameraSize = Camera.main.orthographicSize;
		
		float widthRatio = (float)Screen.width / Screen.height;
		print(widthRatio);
		
		// Fits the view to the screen aspect: a 9:16 screen (ratio 0.5625) gives the original size
		// minus 10 plus 31.47.
		Camera.main.orthographicSize = (originalCameraSize - 10f) + (17.7f / widthRatio);
	}
	void Start () {	
		Camera.main.gameObject.transform.position = new Vector3(0, Utils.Shop.lastPosition, -10);
	}
	
	void Update () {
		
		Utils.Shop.lastPosition = Camera.main.gameObject.transform.position.y;
		
		if (Input.GetKey(KeyCode.Escape))
		{
			Utils.Shop.Save();
			Application.LoadLevel("Mainmenu");
		}
		
		if((Input.touchCount > 0) && !this.scrollingLocked ) {
		
			Touch touch = Input.GetTouch(0);
			
			if(touch.phase == TouchPhase.Began) {
				afterMove = false;
			}
			else if (touch.phase == TouchPhase.Moved) {
				float deltaTime = touch.deltaTime;
				if(deltaTime == 0)
				{
					deltaTime = 0.001f;
				}
				// Converts the pixel drag to world units through the visible height (2 ×
				// orthographicSize) and scales it by frame time over touch time; a zero touch
				// deltaTime becomes 0.001 so the division stays finite.
				float move = touch.deltaPosition.y / Screen.height * (Camera.main.orthographicSize * 2) * (Time.deltaTime / deltaTime);
				currMovingDist += Mathf.Sqrt(Mathf.Pow(move, 2f));
				// A drag totalling under 0.4 units counts as a tap, so lastSpeed stays 0 and no
				// inertia starts.
				if (currMovingDist > movingActiveDistance) {
					//disarm button press
					Utils.Mainmenu.tappedLevelButton = -1;
	           	
					Camera.main.gameObject.transform.position -= new Vector3(0, move, 0);
					this.lastSpeed = move;
				} else {
					this.lastSpeed = 0f;		
				}
			}
			else if(touch.phase == TouchPhase.Ended) {
	        		
        		 if (Utils.Mainmenu.tappedLevelButton == -1) {
        			if(Mathf.Sqrt(Mathf.Pow(this.lastSpeed, 2f)) > 0f ) {
						afterMove = true;
					}
				}
				currMovingDist = 0f;
			}
			
			if (Camera.main.gameObject.transform.position.y > maxPos) {
				Camera.main.gameObject.transform.position = new Vector3(0, maxPos, -10);
			} else if (Camera.main.gameObject.transform.position.y < minPos) {
				Camera.main.gameObject.transform.position = new Vector3(0, minPos, -10);
			}
		}
	}
	
	void FixedUpdate()
	{
		if (!this.scrollingLocked) {
			if(afterMove)
			{
				Camera.main.gameObject.transform.position -= new Vector3(0, this.lastSpeed, 0);
				if (this.lastSpeed < 0) {
					this.lastSpeed += afterMoveStopper;
					if (this.lastSpeed >= 0) {
						afterMove = false;
						this.lastSpeed = 0;
					}
				} else {
					this.lastSpeed -= afterMoveStopper;
					if (this.lastSpeed <= 0) {
						afterMove = false;
						this.lastSpeed = 0;
					}
				}
					
			}
			if (Camera.main.gameObject.transform.position.y > maxPos) {
				Camera.main.gameObject.transform.position = new Vector3(0, maxPos, -10);
			} else if (Camera.main.gameObject.transform.position.y < minPos) {
				Camera.main.gameObject.transform.position = new Vector3(0, minPos, -10);
			}
		}
	}
	
	public void BuyLastItem() {
		if (lastItem == BuyableItems.supermanSkin) {
			Utils.Shop.supermanSkin = true;
			Utils.Shop.Gems -= Utils.Shop.supermanSkin_price;
			Utils.Shop.selectedSkin = 1;
		} else if (lastItem == BuyableItems.fatmanSkin) {
			Utils.Shop.fatmanSkin = true;
			Utils.Shop.Gems -= Utils.Shop.fatmanSkin_price;
			Utils.Shop.selectedSkin = 2;
		} else if (lastItem == BuyableItems.skinnymanSkin) {
			Utils.Shop.skinnymanSkin = true;
			Utils.Shop.Gems -= Utils.Shop.skinnymanSkin_price;
			Utils.Shop.selectedSkin = 3;
		}
		
		Utils.Shop.Save();
	}
}
