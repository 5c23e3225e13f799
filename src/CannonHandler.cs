using UnityEngine;

/// <summary>
/// On the object named "Cannon". While a touch that began on the cannon is down the cannon aims at it
/// and the shot strength follows the touch's distance; its release fires a stickman of the selected skin.
/// </summary>
public class CannonHandler : MonoBehaviour {

	/// <summary>
	/// Indexed by Utils.Shop.selectedSkin.
	/// </summary>
	public GameObject[] stickmanSkins;
	public StrengthIndicator[] strengthIndicators;

	/// <summary>
	/// Speed given to the stickman's body per unit of strength.
	/// </summary>
	public float shotSpeed = 3f;

	private InLevelSoundHandler soundHandler;
	private bool touchBeganOnCannon;

	void Start () {
		soundHandler = Camera.main.transform.FindChild("ContinuedIngameUI").transform.FindChild("SoundHandler").GetComponent<InLevelSoundHandler>();
	}

	void Update () {
		if(Input.touchCount == 0 || !ShootingPossible())
			return;

		Touch touch = Input.GetTouch(0);
		Vector3 position = Camera.main.ScreenToWorldPoint(touch.position);
		// A tap elsewhere (on a button) neither aims nor fires. The hit area is the sprite bounds
		// centred on the transform, as the buttons test it.
		if(touch.phase == TouchPhase.Began)
			touchBeganOnCannon = new Rect(transform.position.x - renderer.bounds.size.x/2, transform.position.y - renderer.bounds.size.y/2,
			                              renderer.bounds.size.x, renderer.bounds.size.y).Contains(position);
		if(!touchBeganOnCannon)
			return;

		Vector3 aim = position - transform.position;
		transform.rotation = Quaternion.Euler(new Vector3(0, 0, Mathf.Atan2(aim.y, aim.x) * Mathf.Rad2Deg));
		// Whole units, at most 10, as the strength bars count them.
		Utils.Ingame.currentShotStrength = (int)Mathf.Min(Mathf.Sqrt(aim.x * aim.x + aim.y * aim.y), 10);

		if(touch.phase == TouchPhase.Ended)
			Fire();
	}

	/// <summary>
	/// No shot once the level is finished, while paused, or when the ammo is used up (0 is
	/// unlimited).
	/// </summary>
	bool ShootingPossible() {
		int ammo = Camera.main.GetComponent<GameHandler>().ragdollAmmo;
		return Utils.Ingame.shootingAllowed && !Utils.Ingame.pauseMenuActive && (ammo == 0 || Utils.Ingame.shotRagdolls < ammo);
	}

	void Fire() {
		int strength = Utils.Ingame.currentShotStrength;
		float angle = transform.rotation.eulerAngles.z * Mathf.Deg2Rad;

		var stickman = Instantiate(stickmanSkins[Utils.Shop.selectedSkin], transform.position, Quaternion.identity) as GameObject;
		stickman.GetComponent<StickmanHandler>().Body.rigidbody2D.velocity = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * strength * shotSpeed;
		Utils.Ingame.shotRagdolls++;

		// The sound follows the strength by thirds of 10.
		if(strength < 10f / 3f)
			soundHandler.PlaySound(IngameSounds.shotlow);
		else if(strength < 20f / 3f)
			soundHandler.PlaySound(IngameSounds.shotmedium);
		else
			soundHandler.PlaySound(IngameSounds.shothard);

		foreach(StrengthIndicator indicator in strengthIndicators)
			indicator.RenewSprite();
		Utils.Ingame.currentShotStrength = 0;
	}
}
