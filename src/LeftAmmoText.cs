/*
 * Shows the ragdoll ammo on each physics step, and an ammo of 0 means unlimited: the infinite mode
 * shows its sprite only then, and the text mode shows the remaining count.
 */
using UnityEngine;

public class LeftAmmoText : MonoBehaviour {
	public amountType type;
	public Sprite infiniteSprite;

	// Use this for initialization
	void Start () {
		UpdateText();
	}
	
	void FixedUpdate () {
		UpdateText();
	}
	
	void UpdateText() {
		switch(type) {
		case amountType.infinite:
			if(Camera.main.GetComponent<GameHandler>().ragdollAmmo == 0) {
				((SpriteRenderer)renderer).sprite = infiniteSprite;
			}else{
				((SpriteRenderer)renderer).sprite = null;
			}
			break;
		case amountType.text:
			if(Camera.main.GetComponent<GameHandler>().ragdollAmmo == 0) {
				GetComponent<TextMesh>().text = "";
			} else {
				GetComponent<TextMesh>().text = "" + (Camera.main.GetComponent<GameHandler>().ragdollAmmo - Utils.Ingame.shotRagdolls);
				// With 3 ammo and 3 shot, the text reads 0 and turns red.
				if(Camera.main.GetComponent<GameHandler>().ragdollAmmo - Utils.Ingame.shotRagdolls == 0)
					GetComponent<TextMesh>().color = Utils.Colors.INACTIVERED;
				else
					GetComponent<TextMesh>().color = Color.black;
			}
			break;
		}
	}
}
