/*
 * Ends the level when a stickman, bubble or ball enters the goal's trigger: it marks the goal
 * star, calls FinishLevel on the camera's GameHandler, hides the goal and plays the win sound.
 */
using UnityEngine;

public class GoalHandler : MonoBehaviour {
	InLevelSoundHandler soundHandler;
	
	// Use this for initialization
	void Start () {
		soundHandler = Camera.main.transform.FindChild("ContinuedIngameUI").transform.FindChild("SoundHandler").GetComponent<InLevelSoundHandler>();
	}
	
	void OnTriggerEnter2D(Collider2D coll) {
		if(coll.tag == "Stickman" || coll.tag == "Bubble" || coll.tag == "BouncyBall" || coll.tag == "NormalBall") {
			Utils.Ingame.collectedGoalStar = true;
			Camera.main.gameObject.GetComponent<GameHandler>().FinishLevel();
			gameObject.SetActive(false);
			soundHandler.PlaySound(IngameSounds.wonLevel);
		}
	}
}
