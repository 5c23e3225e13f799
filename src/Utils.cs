/*
 * Shared static state of the game, grouped by area in nested classes: in-level progress, menu and
 * shop scroll positions, global settings and level stars, highlight colors, and shop gems, skins
 * and prices. Scripts read and write these fields directly. Shop state and the license flag are
 * kept in PlayerPrefs as ints, with booleans written as 1 or 0.
 */
using UnityEngine;

public enum GameStates {
	Mainmenu,
	Playing,
	Settings
}

public enum MimicComponents {
	textMeshAlpha
}

public enum amountType {
	infinite,
	text
}

public class Utils {
	
	public static bool premiumVersion = true;
	
	public const int lastFreeLevel = 15;
	
	public const bool DEBUG = false;
	
	//define the key for checking the license state
	public static void SaveLicenseInfo(bool licenseActive) {
		PlayerPrefs.SetInt( "FullVersionActive", licenseActive? 1:0 );
	}
	
	//get the key for checking the license state
	public static bool LoadLicenseInfo() {
		// A missing key reads as 0, so a fresh install reports false; any nonzero value counts as
		// true.
		int i = PlayerPrefs.GetInt( "FullVersionActive" , 0 );
		if(i==0) {
			return false;
		} else {
			return true;
		}
	}
	/**
	 * In game object
	 * 
	 */
	public class Ingame {
		
		public static bool gameFinished;
		
		public static int shotRagdolls;
		public static int spawnedBubbles;
		public static int currentShotStrength;
		public static bool shootingAllowed;
		
		public static bool collectedStar1;
		public static bool collectedStar2;
		public static bool collectedGoalStar;
		
		public static bool pauseMenuActive;
		
		/// <summary>
		/// Applies the level's settings through Levels, then clears the finish, star and pause
		/// flags and zeroes the shot count and strength, so no state carries over from the previous
		/// level.
		/// </summary>
		public static void InitLevel(int whatDisplayLevel) {
			Levels.SetLevelVariablesByDisplay(whatDisplayLevel);
			
			Ingame.gameFinished = false;
			Ingame.shotRagdolls = 0;
			Ingame.shootingAllowed = true;
			Ingame.currentShotStrength = 0;
			
			Ingame.collectedStar1 = false;
			Ingame.collectedStar2 = false;
			Ingame.collectedGoalStar = false;
			
			Ingame.pauseMenuActive = false;
		}
	}
	
	/**
	 * Mainmenu object
	 * 
	 */
	public class Mainmenu {
		
		public static float lastPosition = 0;
		/// <summary>
		/// ShopHandler sets this to -1 once a drag passes its threshold, which disarms a pending
		/// press; on release, inertia starts only while it is -1.
		/// </summary>
		public static int tappedLevelButton = 0;
	}
	
	/**
	 * Global object
	 */
	public class Global {
		
		public static bool gameInitialized = false;
		/// <summary>
		/// Stars per level, indexed by display number minus 1.
		/// </summary>
		public static int[] levelStats = new int[maxLevel];
		/// <summary>
		/// A const, so levelStats above gets 50 entries even though it is declared first.
		/// </summary>
		public const int maxLevel = 50;
		public static bool alreadyRated = false;
		
		//sound
		public static bool musicStarted = false;
		public static bool soundMuted = false;
		public static bool musicMuted = false;
		public static int currentStars;
		
		public static bool restoreCannonRot;
		public static float prevCannonRot;
		
		public static GameStates currentGameState = GameStates.Mainmenu;
		
	}
	
	public class Colors {
		
		/// <summary>
		/// Components are divided by 255 to map 0-255 values into the 0-1 float range of Color.
		/// </summary>
		public static Color HOVERYELLOW = new Color(210f/255f, 187f/255f, 0f);
		public static Color HOVERORANGE = new Color(198f/255f, 78f/255f, 0f);
		public static Color HOVERBLUE = new Color(0f, 175f/255f, 232/255f);
		
		public static Color INACTIVERED = new Color(120f/255f, 0f, 0f);
	}
	
	public class Advertisements {
		public static bool adHandlerSpawned = false;
	}
	
	public class Shop {
		public static int Gems;
		public static float lastPosition = 0;

		/// <summary>
		/// The shop buttons set 1, 2 and 3 for the super, fat and skinny skins; Load defaults this
		/// to 0.
		/// </summary>
		public static int selectedSkin;
		public static bool supermanSkin;
		public static bool fatmanSkin;
		public static bool skinnymanSkin;
		public static int supermanSkin_price = 400;
		public static int fatmanSkin_price = 250;
		public static int skinnymanSkin_price = 250;
		
		/// <summary>
		/// Writes every shop field, then PlayerPrefs.Save commits them to storage.
		/// </summary>
		public static void Save() {
			
			PlayerPrefs.SetInt("Shop_selectedSkin", selectedSkin);
			PlayerPrefs.SetInt("Shop_Gems", Gems);
			
			// for booleans, first set a converted int value. If int is 1, it's true, else it's false
			PlayerPrefs.SetInt("BoughtItems_supermanSkin", supermanSkin ? 1 : 0);
			PlayerPrefs.SetInt("BoughtItems_fatmanSkin", fatmanSkin ? 1 : 0);
			PlayerPrefs.SetInt("BoughtItems_skinnymanSkin", skinnymanSkin ? 1 : 0);
			
			//save everything!
			PlayerPrefs.Save();
			
		}
		
		public static void Load() {
			selectedSkin = PlayerPrefs.GetInt("Shop_selectedSkin", 0);
			Gems = PlayerPrefs.GetInt("Shop_Gems", 0);
			
			//(variablename, ref cboughtItem... make that boolean to whatever it is in Savefile)
			
			LoadVariable("BoughtItems_supermanSkin", ref supermanSkin);
			LoadVariable("BoughtItems_fatmanSkin", ref fatmanSkin);
			LoadVariable("BoughtItems_skinnymanSkin", ref skinnymanSkin);
		}
		
		/// <summary>
		/// Any stored value other than 0 reads as true; standard is the value used when the key is
		/// missing.
		/// </summary>
		public static void LoadVariable(string variableName, ref bool whatToChange, int standard) {
			// if parsed integer value is 1, it's true, else it's false
			if (PlayerPrefs.GetInt(variableName, standard) == 0) { whatToChange = false; } else { whatToChange = true; }
		}
		/// <summary>
		/// Missing keys read as false.
		/// </summary>
		public static void LoadVariable(string variableName, ref bool whatToChange) {
			LoadVariable(variableName, ref whatToChange, 0);
		}
		
	}
}
