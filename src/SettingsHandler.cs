/*
 * Sizes the orthographic camera for the screen aspect, loads Mainmenu on Escape, and holds the
 * currState that CreditsButton toggles.
 */
using UnityEngine;

public enum SettingsState{Settings, Credits, Normal}

public class SettingsHandler : MonoBehaviour {

	// Use this for initialization
	void Awake () {

		float standardCameraSize = Camera.main.orthographicSize;
		float aspect = (float)Screen.width / Screen.height;

		print (aspect);
		// Adds the inspector size's excess over 10; for example, size 10 on a 1.78 aspect screen
		// gives 17.7/1.78, about 9.96.
		Camera.main.orthographicSize = 17.7f / aspect + (standardCameraSize - 10f);
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape)) {
			Application.LoadLevel("Mainmenu"); 
		}

	}

	public SettingsState currState = SettingsState.Credits;
}
