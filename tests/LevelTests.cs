/*
 * Drives level scenes through touch, frames and assertions on shared static state. Each test sets
 * `Utils`, `LevelScene.Ammo` or ad state first, then opens a level through `Open` and checks what
 * its start and its cannon do. `Host.Touch` and `Host.Shoot` stand in for the player's finger.
 * `Engine.Frame` and `Engine.Run` advance time, so animations, flight and typing can be checked
 * afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Common;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	static LevelScene Level => LevelScene.Current;

	static Vector2 Screen(float x, float y) => Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));

	[Fact]
	public void LevelStartFitsTheCameraResetsTheLevelRestoresTheCannonAndShowsAnAd()
	{
		// The handler is created and given one frame before the level opens, so it exists when the
		// level start asks for an ad.
		Utils.premiumVersion = false;
		var ads = new GameObject("AdHandlerObject").AddComponent<AdHandler>();
		Engine.Frame();
		Physics2D.gravity = new Vector2(0, 9.81f);
		// These are leftovers from a finished run; the level start must clear them and turn the
		// cannon back to 30 degrees.
		Utils.Ingame.gameFinished = true;
		Utils.Ingame.shotRagdolls = 4;
		Utils.Global.restoreCannonRot = true;
		Utils.Global.prevCannonRot = 30;

		Open("Level1");
		// The size is chosen so that half the view width, size times 0.5625, comes to 17.7: 31.467
		// × 0.5625 ≈ 17.7.
		Assert.Equal(17.7f / 0.5625f, Camera.main.orthographicSize, 3);
		Assert.Equal(3, Levels.current.displayID);
		Assert.False(Utils.Ingame.gameFinished);
		Assert.Equal(0, Utils.Ingame.shotRagdolls);
		// Gravity was set upward above, so this shows the start always sets it downward.
		Assert.Equal(-9.81f, Physics2D.gravity.y);
		Assert.Equal(30f, Level.Cannon.transform.localRotation.eulerAngles.z, 3);
		Assert.Equal(1, ((InterstitialClient)ads.interstitial).shown);
		Assert.True(ads.interstitial.IsLoaded());
	}

	[Fact]
	public void PremiumPlayerSeesNoAdAndTheAdHandlerStaysOneAcrossScenes()
	{
		// The menu is loaded twice, the second time as premium; only one handler object may
		// survive both loads.
		Engine.BuildScene = MenuScene.Load;
		Application.LoadLevel("Mainmenu");
		Engine.Run(2);
		Utils.premiumVersion = true;
		Application.LoadLevel("Mainmenu");
		Engine.Run(2);
		AdHandler ads = GameObject.Find("AdHandlerObject").GetComponent<AdHandler>();
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "AdHandlerObject");

		Open("Level1");
		Assert.Equal(0, ((InterstitialClient)ads.interstitial).shown);
	}

	[Fact]
	public void LevelNameTypesAndClearsAndGuiPinsToTheScreensEdges()
	{
		Open("Level1");
		var pinned = new GameObject("Pinned").AddComponent<SetGUIPosition>();
		pinned.fromLeft = pinned.fromBottom = true;
		pinned.distanceHorizontal = 2;
		pinned.distanceVertical = 3;
		var seen = new HashSet<string>();
		// Over 200 frames the name must type out ("Lev" is caught midway), reach the full "Level
		// 3" and then clear to empty.
		for (int i = 0; i < 200; i++)
		{
			Engine.Frame();
			seen.Add(Level.LevelName.GetComponent<TextMesh>().text);
		}
		Assert.Contains("Level 3", seen);
		Assert.Contains("Lev", seen);
		Assert.Equal("", Level.LevelName.GetComponent<TextMesh>().text);
		Vector3 at = pinned.transform.position;
		float size = Camera.main.orthographicSize;
		// The pinned object sits 2 right of the left edge and 3 above the bottom edge. At the
		// fitted size 31.467 that is x ≈ -17.7 + 2 = -15.7 and y ≈ -28.467.
		Assert.Equal(-0.5625f * size + 2, at.x, 3);
		Assert.Equal(-size + 3, at.y, 3);
	}

	[Fact]
	public void ReleaseFiresAStickmanOfTheSelectedSkinCountedAgainstTheAmmo()
	{
		LevelScene.Ammo = 3;
		Utils.Shop.selectedSkin = 2;
		Open("Level1");
		Assert.Equal("3", Level.Ammo_.GetComponent<TextMesh>().text);

		Host.Touch(Host.OnScreen(Level.Cannon), TouchPhase.Began);
		// Read from a pivot at (-12,-20), as the sound test's offsets are, the release point lies
		// (6,6) away: 45 degrees and about 8.49 long, asserted as strength 8.
		Host.Touch(Screen(-6, -14), TouchPhase.Moved);
		Host.Touch(Screen(-6, -14), TouchPhase.Stationary);
		Assert.Equal(8, Utils.Ingame.currentShotStrength);
		Assert.Equal(45f, Level.Cannon.transform.eulerAngles.z, 2);
		// The strength bar lights sprites only up to the current strength, so bar 8 has a sprite
		// and bar 9 has none.
		Assert.NotNull(GameObject.Find("Strength 8").GetComponent<SpriteRenderer>().sprite);
		Assert.Null(GameObject.Find("Strength 9").GetComponent<SpriteRenderer>().sprite);
		Host.Touch(Screen(-6, -14), TouchPhase.Ended);

		GameObject shot = GameObject.Find("Stickman skin 2(Clone)");
		Assert.NotNull(shot);
		Vector3 from = shot.GetComponent<StickmanHandler>().Body.transform.position;
		Engine.Run(5);
		Vector3 to = shot.GetComponent<StickmanHandler>().Body.transform.position;
		// Within five frames the body must have moved more than one unit both right and up.
		Assert.True(to.x > from.x + 1 && to.y > from.y + 1);
		Assert.Equal(1, Utils.Ingame.shotRagdolls);
		Assert.Equal(0, Utils.Ingame.currentShotStrength);
		Assert.Equal("2", Level.Ammo_.GetComponent<TextMesh>().text);
		Assert.Equal("shot hard", Level.Sound.oneShots.Last().clip.name);
	}

	[Fact]
	public void NoShotWhenOutOfAmmoPausedFinishedOrFromATouchThatBeganOffTheCannon()
	{
		LevelScene.Ammo = 1;
		Open("Level1");
		// The touch begins off the cannon, so neither the move nor the release on the cannon may
		// aim or charge it.
		Host.Touch(Screen(-6, -20), TouchPhase.Began);
		Host.Touch(Screen(-6, -14), TouchPhase.Moved);
		Host.Touch(Host.OnScreen(Level.Cannon), TouchPhase.Ended);
		Assert.Equal(0f, Level.Cannon.transform.eulerAngles.z);
		Assert.Equal(0, Utils.Ingame.currentShotStrength);
		// A pause and a cleared `shootingAllowed` must each block a shot on their own.
		Utils.Ingame.pauseMenuActive = true;
		Host.Shoot(-6, -14);
		Utils.Ingame.pauseMenuActive = false;
		Utils.Ingame.shootingAllowed = false;
		Host.Shoot(-6, -14);
		Assert.Equal(0, Utils.Ingame.shotRagdolls);
		Utils.Ingame.shootingAllowed = true;
		// With one round, only the first of these shots is fired, and the ammo label turns to the
		// inactive red.
		Host.Shoot(-6, -14);
		Host.Shoot(-6, -14);
		Assert.Equal(1, Utils.Ingame.shotRagdolls);
		Assert.Equal(Utils.Colors.INACTIVERED, Level.Ammo_.GetComponent<TextMesh>().color);
	}

	[Fact]
	public void ShotSoundFollowsTheStrengthByThirds()
	{
		Open("Level1");
		// Each distance lies in a different third of the strength range, so each picks its own
		// sound.
		foreach (var (distance, sound) in new[] { (2.5f, "shot low"), (5.5f, "shot medium"), (9.5f, "shot hard") })
		{
			Host.Shoot(-12 + distance, -20);
			Assert.Equal(sound, Level.Sound.oneShots.Last().clip.name);
		}
	}
}
