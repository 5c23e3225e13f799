using UnityEngine;

public class PauseMenuHandler : MonoBehaviour {
	
	public GameObject activeHandler;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Escape is also the Android back key; the global flag mirrors whether the menu shows.
		if(Input.GetKeyUp(KeyCode.Escape)) {
			activeHandler.SetActive(!activeHandler.activeSelf);
			
			Utils.Ingame.pauseMenuActive = activeHandler.activeSelf;
		}
	}
}
