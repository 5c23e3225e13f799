/*
 * Exercises the level-select menu: tile stars and locks from saved scores, taps and drags that
 * load scenes or scroll, the scroll limits, the rate prompt and the menu buttons. `StartMenu`
 * rebuilds the menu fresh for each step. `Drag` and `AssertLoads` wrap `Host` touches followed by
 * frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	static void StartMenu()
	{
		// Setting the builder first makes loading "Mainmenu" create the menu objects that the
		// later lookups find.
		Engine.BuildScene = MenuScene.Load;
		Application.LoadLevel("Mainmenu");
		Engine.Run(2);
	}

	static float CameraY => Camera.main.transform.position.y;

	/// <summary>
	/// The touch begins, is reported moved `frames` times with `pixelsPerFrame` as each step, and
	/// then ends.
	/// </summary>
	static void Drag(GameObject from, float pixelsPerFrame, int frames)
	{
		Vector2 at = Host.OnScreen(from);
		Host.Touch(at, TouchPhase.Began);
		for (int i = 0; i < frames; i++)
			Host.Touch(at, TouchPhase.Moved, pixelsPerFrame);
		Host.Touch(at, TouchPhase.Ended);
	}

	static void AssertLoads(string scene, string tap)
	{
		Host.Tap(GameObject.Find(tap));
		Engine.Run(2);
		Assert.Equal(scene, Engine.LoadedLevelName);
	}

	[Fact]
	public void TilesShowSavedStarsLockBelowTheirStarsAndLoadTheirScene()
	{
		// Display level 1 is scene 46, so two stars there light star 2 and leave star 3 grey. At
		// two stars per earlier level, level 2 needs 2 and opens, while level 3 needs 4 and stays
		// locked.
		Levels.SaveLevelScore(46, 2);
		StartMenu();
		GameObject first = GameObject.Find("Level 1");
		Assert.Equal(Utils.Colors.HOVERYELLOW, first.transform.FindChild("Star 2").GetComponent<SpriteRenderer>().color);
		Assert.Equal(Color.grey, first.transform.FindChild("Star 3").GetComponent<SpriteRenderer>().color);
		Assert.False(GameObject.Find("Level 2").transform.FindChild("Lock").gameObject.activeSelf);
		Assert.True(GameObject.Find("Level 3").transform.FindChild("Lock").gameObject.activeSelf);

		AssertLoads("Mainmenu", "Level 3");
		// A press that is dragged must scroll rather than load the tile's scene.
		Drag(first, 10, 2);
		Engine.Run(2);
		Assert.Equal("Mainmenu", Engine.LoadedLevelName);
		AssertLoads("Level46", "Level 1");
	}

	[Fact]
	public void PressThatBeganOnAnotherTileLoadsNothing()
	{
		StartMenu();
		Host.Touch(Host.OnScreen(GameObject.Find("Level 1")), TouchPhase.Began);
		Host.Touch(Host.OnScreen(GameObject.Find("Level 2")), TouchPhase.Ended);
		Engine.Run(2);
		Assert.Equal("Mainmenu", Engine.LoadedLevelName);
	}

	[Fact]
	public void EveryDisplayLevelHasItsOwnSceneAndNeedsTwoStarsPerEarlierLevel()
	{
		int[] scenes = Enumerable.Range(1, 50).Select(d => Levels.GetLevelVariables(d).sceneID).ToArray();
		// Sorted, the fifty scene ids must be exactly 1 to 50: each scene is used once.
		Assert.Equal(Enumerable.Range(1, 50), scenes.OrderBy(s => s));
		Assert.Equal(29, Levels.GetLevelVariables(33).sceneID);
		// Required stars are 2 × (display − 1): 0 for level 1 and 2 × 49 = 98 for level 50.
		Assert.Equal(0, Levels.GetRequiredStars(1));
		Assert.Equal(98, Levels.GetRequiredStars(50));
	}

	[Fact]
	public void DragScrollsAndAFlickGlidesWithFrictionWithinBoundsAndBackQuits()
	{
		StartMenu();
		Drag(GameObject.Find("Level 8"), 40, 3);
		float released = CameraY;
		Assert.True(released < -5);
		// After release the camera keeps gliding the same way, then stops within 60 frames with
		// its speed at zero.
		Engine.Run(3);
		Assert.True(CameraY < released);
		Engine.Run(60);
		float stopped = CameraY;
		Engine.Run(5);
		Assert.Equal(stopped, CameraY);
		Assert.Equal(0f, Camera.main.GetComponent<MainmenuHandler>().lastSpeed);

		Host.Back();
		Assert.True(Engine.QuitAsked);
	}

	[Fact]
	public void ScrollingStopsAtTheListsEnds()
	{
		StartMenu();
		Drag(GameObject.Find("Level 8"), 200, 10);
		Engine.Run(80);
		// Scrolling is clamped between -56 at the list's end and 0 at its start.
		Assert.Equal(-56f, CameraY);
		Drag(GameObject.Find("Level 48"), -200, 10);
		Engine.Run(80);
		Assert.Equal(0f, CameraY);
	}

	[Fact]
	public void OverThirtyStarsShowsTheRatePromptOnceAndRateOpensTheStore()
	{
		// Eleven scenes at three stars each give 33, above the thirty that triggers the prompt.
		for (int scene = 1; scene <= 11; scene++)
			Levels.SaveLevelScore(scene, 3);
		StartMenu();
		Assert.Equal(50f, CameraY);
		Assert.True(Camera.main.GetComponent<MainmenuHandler>().scrollingLocked);
		// The rated flag is saved as soon as the prompt is shown, which is why it appears only
		// once.
		Assert.Equal(1, PlayerPrefs.GetInt("Utils_AlreadyRated"));

		Host.Tap(GameObject.Find("Rate"));
		Assert.Equal("market://details?id=com.sampledev.StickManPh", Engine.OpenedURL);
		Assert.Equal(0f, CameraY);
		Assert.False(Camera.main.GetComponent<MainmenuHandler>().scrollingLocked);
	}

	[Fact]
	public void RatePromptBackReturnsWithoutTheStoreAndThePromptDoesNotReturn()
	{
		for (int scene = 1; scene <= 11; scene++)
			Levels.SaveLevelScore(scene, 3);
		StartMenu();
		Host.Tap(GameObject.Find("Rate back"));
		Assert.Null(Engine.OpenedURL);
		Assert.Equal(0f, CameraY);
		StartMenu();
		// The second start stays at 0 because the flag saved on the first start keeps the prompt
		// away.
		Assert.Equal(0f, CameraY);
	}

	[Fact]
	public void MenuButtonsOpenTheirScenes()
	{
		StartMenu();
		AssertLoads("Shop", "Shop");
		StartMenu();
		AssertLoads("Settings", "Settings");
		StartMenu();
		AssertLoads("BuyPremium", "Premium");
		StartMenu();
		AssertLoads("BuyPremium", "Adfree");
	}

	[Fact]
	public void PremiumButtonsHideForAPremiumPlayer()
	{
		Utils.SaveLicenseInfo(true);
		StartMenu();
		Assert.Null(GameObject.Find("Premium"));
		Assert.Null(GameObject.Find("Adfree"));
		Assert.NotNull(GameObject.Find("Shop"));
	}
}
