/*
 * Sets up each level scene: fits the camera to the screen aspect, finds the scene's display
 * number, resets gravity, then in Start restores a saved cannon angle and starts the level;
 * FinishLevel stops shooting and shows the win screen.
 */
using UnityEngine;

public class GameHandler : MonoBehaviour {
	public GameObject winningScreen;
	
	public int level;
	public int ragdollAmmo;
	
	private int thedisplayID;

	// Use this for initialization
	void Awake () {
		
		//Camera Adjust
		var prevZoom = Camera.main.orthographicSize;
		var widthRatio = (float)Screen.width / Screen.height;
		
		print (widthRatio);
		// Dividing by the aspect keeps the visible half-width near 17.7 plus the scene's zoom
		// offset; a 16:9 screen with size 10 gives 17.7/1.78 ≈ 9.96.
		Camera.main.orthographicSize = 17.7f / widthRatio + (prevZoom-10);
		
		if(GameObject.Find ("AdHandlerObject") != null)
			GameObject.Find ("AdHandlerObject").GetComponent<AdHandler>().CheckForInterstitial();
		
		for(int i = 1; i <= Utils.Global.maxLevel; i++) {
			if(Levels.GetLevelVariables(i).sceneID == level) {
				thedisplayID = Levels.GetLevelVariables(i).displayID;
				break;
			}
		}
		
		// - Init Gravity
		Physics2D.gravity = new Vector2(0, -9.81f);
	}
	
	void Start () {
		// A restart sets this flag before reloading; it is cleared here so the angle is applied
		// only once.
		if(Utils.Global.restoreCannonRot) {
			Utils.Global.restoreCannonRot = false;
			GameObject.Find ("Cannon").transform.localRotation = Quaternion.Euler(new Vector3(0, 0, Utils.Global.prevCannonRot));
		}
		
		Utils.Ingame.InitLevel(thedisplayID);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void FinishLevel() {
		Utils.Ingame.shootingAllowed = false;
		winningScreen.SetActive(true);
	}
}
