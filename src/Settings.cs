/*
 * Persists three Utils.Global flags through PlayerPrefs as 0/1 integers. Save writes and flushes
 * them. Load reads each one back through LoadVariable, which maps 0 to false and any other stored
 * value to true.
 */
using UnityEngine;

public class Settings : MonoBehaviour {


	public static void Save()
	{
		PlayerPrefs.SetInt ("Settings_SoundMuted", Utils.Global.soundMuted == true ? 1 : 0);
		PlayerPrefs.SetInt ("Settings_MusicMuted", Utils.Global.musicMuted == true ? 1 : 0);
		PlayerPrefs.SetInt ("Utils_AlreadyRated", Utils.Global.alreadyRated == true ? 1 : 0);
		
		PlayerPrefs.Save ();
	}
	
	public static void Load()
	{
		LoadVariable ("Settings_SoundMuted", ref	Utils.Global.soundMuted);
		LoadVariable ("Settings_MusicMuted", ref	Utils.Global.musicMuted);
		LoadVariable ("Utils_AlreadyRated", ref Utils.Global.alreadyRated);
	}
	
	public static void LoadVariable(string variableName, ref bool whatToChange, int standard)
	{
		if (PlayerPrefs.GetInt (variableName, standard) == 0) {
			whatToChange = false;
		}else {
			whatToChange = true;
		}
	}
	
	public static void LoadVariable(string variableName, ref bool whatToChange)
	{
		// Missing keys default to 0, so on a fresh install all three flags load as false.
		LoadVariable(variableName, ref whatToChange, 0);
	}
}
