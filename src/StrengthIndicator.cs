/*
 * Shows one randomly chosen sprite while the current shot strength is at least thisStrengthId and
 * hides it otherwise; RenewSprite picks a new sprite.
 */
using UnityEngine;

public class StrengthIndicator : MonoBehaviour {
	
	[Range(0, 10)]
	public int thisStrengthId;
	
	SpriteRenderer spriteRenderer;
	
	public Sprite[] indicators;
	private Sprite activeIndic;
	
	// Use this for initialization
	void Start () {
		spriteRenderer = (SpriteRenderer)renderer;	
		
		// indicators needs at least one sprite; the exclusive upper bound lets every index be
		// chosen.
		activeIndic = indicators[UnityEngine.Random.Range (0, indicators.Length)];
	}
	
	// Update is called once per frame
	void Update () {
		if(Utils.Ingame.currentShotStrength >= thisStrengthId) {
			if( spriteRenderer.sprite != activeIndic)
				spriteRenderer.sprite = activeIndic;
		}else{ spriteRenderer.sprite = null;}
	}
	
	public void RenewSprite() {
		activeIndic = indicators[UnityEngine.Random.Range (0, indicators.Length)];
	}
}
