/*
 * Maps the level numbers shown in the menu to scene numbers, keeps the current level, and stores a
 * score for each scene in PlayerPrefs. Scores are keyed by scene number, so menu buttons turn
 * their display number into a scene number through GetLevelVariables before they read a score or
 * load a scene named Level followed by that number.
 */
using UnityEngine;

public class Levels {

	public Levels()
	{
	
	}
	public class Level
	{
		public int sceneID;
		public int displayID;
	}

	/// <summary>
	/// Starts as a Level with both numbers at 0 until SetLevelVariablesByDisplay replaces it.
	/// </summary>
	public static Level current = new Level();

	//global accessable
	public static void SetLevelVariablesByDisplay(int displayLevelID)
	{
		current = GetLevelVariables(displayLevelID);
	}

	/// <summary>
	/// Returns a new Level on each call. Display numbers 1 to 50 use a fixed table: display 3 gives
	/// scene 1, and display 1 gives scene 46.
	/// </summary>
	public static Level GetLevelVariables(int displayLevelID)
	{ 
		Level switcher = new Level();
		switcher.displayID = displayLevelID;

		//here we check with our displayid in what scene we are
		switch (displayLevelID) {
		case 1:
			switcher.sceneID = 46;
			break;
		case 2:
			switcher.sceneID = 47;
			break;
		case 3:
			switcher.sceneID = 1;
			break;
		case 4:
			switcher.sceneID = 48;
			break;
		case 5:
			switcher.sceneID = 49;
			break;
		case 6:
			switcher.sceneID = 50;
			break;
		case 7:
			switcher.sceneID = 2;
			break;
		case 8:
			switcher.sceneID = 3;
			break;
		case 9:
			switcher.sceneID = 5;
			break;
		case 10:
			switcher.sceneID = 6;
			break;
		case 11:
			switcher.sceneID = 4;
			break;
		case 12:
			switcher.sceneID = 7;
			break;
		case 13:
			switcher.sceneID = 8;
			break;
		case 14:
			switcher.sceneID = 10;
			break;
		case 15:
			switcher.sceneID = 9;
			break;
		case 16:
			switcher.sceneID = 35;
			break;
		case 17:
			switcher.sceneID = 39;
			break;
		case 18:
			switcher.sceneID = 31;
			break;
		case 19:
			switcher.sceneID = 21;
			break;
		case 20:
			switcher.sceneID = 18;
			break;
		case 21:
			switcher.sceneID = 11;
			break;
		case 22:
			switcher.sceneID = 12;
			break;
		case 23:
			switcher.sceneID = 13;
			break;
		case 24:
			switcher.sceneID = 24;
			break;
		case 25:
			switcher.sceneID = 28;
			break;
		case 26:
			switcher.sceneID = 32;
			break;
		case 27:
			switcher.sceneID = 33;
			break;
		case 28:
			switcher.sceneID = 34;
			break;
		case 29:
			switcher.sceneID = 25;
			break;
		case 30:
			switcher.sceneID = 36;
			break;
		case 31:
			switcher.sceneID = 37;
			break;
		case 32:
			switcher.sceneID = 38;
			break;
		case 33:
			switcher.sceneID = 29;
			break;
		case 34:
			switcher.sceneID = 14;
			break;
		case 35:
			switcher.sceneID = 15;
			break;
		case 36:
			switcher.sceneID = 20;
			break;
		case 37:
			switcher.sceneID = 22;
			break;
		case 38:
			switcher.sceneID = 23;
			break;
		case 39:
			switcher.sceneID = 26;
			break;
		case 40:
			switcher.sceneID = 30;
			break;
		case 41:
			switcher.sceneID = 40;
			break;
		case 42:
			switcher.sceneID = 17;
			break;
		case 43:
			switcher.sceneID = 19;
			break;
		case 44:
			switcher.sceneID = 16;
			break;
		case 45:
			switcher.sceneID = 27;
			break;
		case 46:
			switcher.sceneID = 45;
			break;
		case 47:
			switcher.sceneID = 42;
			break;
		case 48:
			switcher.sceneID = 41;
			break;
		case 49:
			switcher.sceneID = 44;
			break;
		case 50:
			switcher.sceneID = 43;
			break;
		// Any other number, including 0 or a negative one, maps to itself, so display 51 gives
		// scene 51.
		default:
			switcher.sceneID = displayLevelID;
			break;
		}
		return switcher;
	}

	// Score things
	public static void SaveLevelScore(int whatSceneLevel,int score)
	{
		// Writes under a key such as SceneLevel_46_Score for scene 46 and saves at once so the
		// score survives quitting.
		PlayerPrefs.SetInt("SceneLevel_"+whatSceneLevel+"_Score",score);
		PlayerPrefs.Save();
	}

	public static int GetLevelScore(int whatSceneLevel)
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so an unplayed scene reads as zero
		// stars.
		return PlayerPrefs.GetInt("SceneLevel_"+whatSceneLevel+"_Score");
	}

	public static int GetRequiredStars(int displayID)
	{
		// Two stars are needed per earlier level: display 1 needs 0 and display 10 needs 18.
		return (displayID-1)*2;
	}

}
