/*
 * Plays in-level sound effects on request: PlaySound maps each IngameSounds value to a clip and a
 * volume and plays it once on the attached AudioSource, unless sound is muted globally.
 */
using UnityEngine;

public enum IngameSounds {
	shotlow,
	shotmedium,
	shothard,
	wonLevel,
	drawStar,
	strengthIndics,
	buttonPress,
	buttonRelease,
}

public class InLevelSoundHandler : MonoBehaviour {
	
	public AudioClip[] shotFired;
	public AudioClip[] shotFiredMedium;
	public AudioClip[] shotFiredHard;
	
	public AudioClip levelWon;
	public AudioClip winStarDrawing;
	public AudioClip buttonPressSound;
	public AudioClip buttonReleaseSound;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
		
	/// <summary>
	/// Shot sounds pick a random clip from their array; Random.Range with ints excludes the upper
	/// bound, so the index runs from 0 to Length-1, and each array must hold at least one clip.
	/// strengthIndics has no case and plays nothing.
	/// </summary>
	public void PlaySound(IngameSounds inSound) {
		
		if (!Utils.Global.soundMuted) {
			
			switch(inSound) {
				case IngameSounds.shotlow:
					audio.PlayOneShot(shotFired[Random.Range(0,shotFired.Length)], 0.8f);
				break;
				case IngameSounds.shotmedium:
					audio.PlayOneShot(shotFiredMedium[Random.Range(0,shotFiredMedium.Length)], 1.0f);
				break;
				case IngameSounds.shothard:
					audio.PlayOneShot(shotFiredHard[Random.Range(0,shotFiredHard.Length)], 1.0f);
				break;
				case IngameSounds.wonLevel:
					audio.PlayOneShot(levelWon, 0.5f);
				break;
				case IngameSounds.drawStar:
					audio.PlayOneShot(winStarDrawing, 0.8f);
				break;
				case IngameSounds.buttonPress:
					audio.PlayOneShot(buttonPressSound, 0.4f);
				break;
				case IngameSounds.buttonRelease:
					audio.PlayOneShot(buttonReleaseSound, 0.4f);
				break;
			}
			
		}
		

	}
}
