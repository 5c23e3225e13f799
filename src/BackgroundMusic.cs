/*
 * Keeps one looping music player alive across scene loads, with its volume following the shared
 * music mute flag.
 */
using UnityEngine;

public class BackgroundMusic : MonoBehaviour {
	
	public AudioClip SoundClip;
	private AudioSource SoundSource;
	
	void Awake() {
		DontDestroyOnLoad(this.gameObject);
		SoundSource = gameObject.AddComponent<AudioSource>();
		SoundSource.loop = true;
		
		// The static flag marks that a player already exists, so a copy from a reloaded scene
		// removes itself instead of playing twice.
		if (Utils.Global.musicStarted) {
			Destroy(this.gameObject);
			return;
		}
		
		Utils.Global.musicStarted = true;
		
	}

	// Use this for initialization
	void Start () {
		
		if (Utils.Global.musicMuted) {
			SoundSource.volume = 0f;
		} else {
			SoundSource.volume = 0.4f;
		}
		
		SoundSource.clip = SoundClip;
        SoundSource.Play();
	}
	
	
	void FixedUpdate () {
		
		if (Utils.Global.musicMuted) {
			SoundSource.volume = 0f;
		} else {
			SoundSource.volume = 0.4f;
		}
		
	}

}
