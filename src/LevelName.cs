/*
 * Types out the level name one letter per waitTime, holds it for endWaitTime, then erases it
 * letter by letter; a name left as "none" becomes "Level " plus the current display number.
 */
using UnityEngine;
using System.Collections;

public class LevelName : MonoBehaviour {
	
	public string theName = "none";
	
	public float waitTime = 0.200f;
	public float endWaitTime = 0.400f;
	
	// Use this for initialization
	void Start () {
		
		if(theName == "none") {
			theName = "Level " + Levels.current.displayID;
		}
		
		StartCoroutine(ShowAndHide());
	}
	
	IEnumerator ShowAndHide() {
		for(int i = 0; i <= theName.Length; i++) {
			
			// Skips the step that would end on a space, so "Level 12" goes from "Level" straight
			// to "Level 1".
			if(i != 0 && i != theName.Length-1 && theName.ToCharArray()[(i-1)] == ' ') i += 1;
			
			GetComponent<TextMesh>().text = theName.Substring (0, i);
			
			yield return new WaitForSeconds(waitTime);
		}
		
		yield return new WaitForSeconds(endWaitTime);
		
		for(int i = theName.Length-1; i >= 0; i--) {
			
			if(i != 0 && i != theName.Length-1 && theName.ToCharArray()[(i-1)] == ' ') i -= 1;
			
			GetComponent<TextMesh>().text = theName.Substring (0, i);
			
			yield return new WaitForSeconds(waitTime);
		}
	}
}
