/*
 * Tests what happens when a level ends: each test opens a level by its display number, pushes a
 * ball onto the star or goal objects, then checks the saved score, gems, star total, win screen,
 * win and pause buttons and sounds. StartDisplay turns the display number into a scene through
 * Levels.GetLevelVariables and opens it with GameTest.Open. Enter and Finish build on it. Premium
 * is on unless a test turns it off, as set by GameTest's constructor.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FinishTests : GameTest
{
	static LevelScene Level => LevelScene.Current;

	static void StartDisplay(int display) => Open("Level" + Levels.GetLevelVariables(display).sceneID);

	/// <summary>
	/// Makes the ball away from the target and lets one frame pass before moving it onto the
	/// target, then runs two frames and destroys the ball so it cannot touch anything later.
	/// </summary>
	static void Enter(GameObject target)
	{
		GameObject ball = LevelScene.Collider("Ball", "NormalBall", -5, -5, 1, false);
		Engine.Frame();
		ball.transform.position = target.transform.position;
		Engine.Run(2);
		Object.Destroy(ball);
	}

	/// <summary>Finishes display level N with the stars given; returns the gems it gave.</summary>
	static int Finish(int display, bool star1, bool star2)
	{
		StartDisplay(display);
		// Gems are read first, so the return value is only what this finish added.
		int gems = Utils.Shop.Gems;
		Utils.Ingame.collectedStar1 = star1;
		Utils.Ingame.collectedStar2 = star2;
		Enter(Level.Goal);
		Engine.Run(2);
		return Utils.Shop.Gems - gems;
	}

	static void AssertLoads(string scene, GameObject tap)
	{
		Host.Tap(tap);
		Engine.Run(2);
		Assert.Equal(scene, Engine.LoadedLevelName);
	}

	static bool Greyed(string button) => GameObject.Find(button).GetComponent<SpriteRenderer>().sprite == LevelScene.Greyed;

	[Fact]
	public void StarsAndGoalFinishTheLevelScoringSavingAndGivingGems()
	{
		Utils.premiumVersion = false;
		// With 2 stars already in levelStats[0], the 3 earned here give the currentStars of 5
		// checked below.
		Utils.Global.levelStats[0] = 2;
		StartDisplay(30);
		Enter(Level.Star1);
		Enter(Level.Star2);
		Assert.False(Level.Star1.activeSelf);
		Assert.Equal(Utils.Colors.HOVERYELLOW, GameObject.Find("Star GUI 2").GetComponent<SpriteRenderer>().color);

		Enter(Level.Goal);
		Assert.True(Level.WinScreen.activeSelf);
		Assert.False(Utils.Ingame.shootingAllowed);
		Assert.Equal(3, Levels.GetLevelScore(36));
		Assert.Equal(10, Utils.Shop.Gems);
		Assert.Equal(10, PlayerPrefs.GetInt("Shop_Gems"));
		Assert.Equal(5, Utils.Global.currentStars);
		Assert.True(GameObject.Find("Premium text").activeSelf);
		// Only one star sound plays at the moment of winning; by 75 frames the win screen has
		// drawn all three stars and three star sounds have played.
		Assert.Equal(new[] { "won", "star" }, Level.Sound.oneShots.Select(s => s.clip.name));
		Assert.False(Level.WinScreen.GetComponent<FinishgameHandler>().Stars[1].activeSelf);

		Engine.Run(75);
		Assert.Equal("10", GameObject.Find("Gems").GetComponent<TextMesh>().text);
		Assert.All(Level.WinScreen.GetComponent<FinishgameHandler>().Stars, s => Assert.Equal("DrawStar", s.GetComponent<Animator>().triggers.Single()));
		Assert.Equal(3, Level.Sound.oneShots.Count(s => s.clip.name == "star"));
	}

	[Fact]
	public void StarScoreCountsTheGoalAndEachBonusStarAndAWorseScoreIsNotSaved()
	{
		// Goal plus one star scores 2; the run with no stars would score 1, so 2 stays stored, and
		// both stars raise it to 3.
		Finish(5, false, true);
		Assert.Equal(2, Levels.GetLevelScore(49));
		Finish(5, false, false);
		Assert.Equal(2, Levels.GetLevelScore(49));
		Assert.Equal(1, Utils.Global.levelStats[4]);
		Finish(5, true, true);
		Assert.Equal(3, Levels.GetLevelScore(49));
	}

	[Fact]
	public void GemsAreAtLeastOneAndAThirdWithoutPremium()
	{
		// Display 1 with no stars still gives 1 gem; display 30 gives 30 with premium and a third,
		// 10, without.
		Assert.Equal(1, Finish(1, false, false));
		Assert.Equal(30, Finish(30, true, true));
		Utils.premiumVersion = false;
		Assert.Equal(10, Finish(30, true, true));
	}

	[Fact]
	public void WinButtonsRestartKeepingTheCannonGoToTheMenuOrTheNextLevel()
	{
		Utils.Global.levelStats[0] = 6;
		Finish(3, true, true);
		// The angle is set after finishing, so Restart has to carry it into the reloaded level.
		Level.Cannon.transform.localEulerAngles = new Vector3(0, 0, 33);
		AssertLoads("Level1", GameObject.Find("Win Restart"));
		Assert.Equal(33f, Level.Cannon.transform.localRotation.eulerAngles.z, 3);
		Finish(3, true, true);
		AssertLoads("Level48", GameObject.Find("Win NextLevel"));
		Finish(4, true, true);
		AssertLoads("Mainmenu", GameObject.Find("Win Mainmenu"));
	}

	[Fact]
	public void NextLevelIsGreyedPastFiftyOrWithoutTheStarsItNeeds()
	{
		Finish(3, false, false);
		Assert.True(Greyed("Win NextLevel"));
		Assert.False(Greyed("Win Restart"));
		// With stars to spare, only being display 50 can grey the button, and tapping it then
		// still loads Level43.
		Utils.Global.levelStats[0] = 100;
		Finish(50, true, true);
		Assert.True(Greyed("Win NextLevel"));
		AssertLoads("Level43", GameObject.Find("Win NextLevel"));
	}

	[Fact]
	public void BackKeyTogglesThePauseScreenWhoseButtonsLeaveTheLevel()
	{
		StartDisplay(3);
		Host.Back();
		Assert.True(Level.PauseScreen.activeSelf);
		Assert.True(Utils.Ingame.pauseMenuActive);
		// After 25 frames the pause buttons have faded in to an alpha of 1.
		Engine.Run(25);
		Assert.Equal(1f, GameObject.Find("Pause Restart shadow").GetComponent<Renderer>().material.color.a);
		Host.Back();
		Assert.False(Level.PauseScreen.activeSelf);
		Host.Back();
		AssertLoads("Level1", GameObject.Find("Pause Restart"));
		Utils.Global.currentStars = 6;
		Host.Back();
		AssertLoads("Level48", GameObject.Find("Pause NextLevel"));
		Host.Back();
		AssertLoads("Mainmenu", GameObject.Find("Pause Mainmenu"));
	}

	[Fact]
	public void RestartButtonReloadsTheLevelKeepingTheCannonsAngle()
	{
		StartDisplay(3);
		Host.Shoot(-6, -14);
		Host.Tap(Level.Restart);
		// The shot counts as soon as Restart is tapped, before the two frames that load the scene.
		Assert.Equal(1, Utils.Ingame.shotRagdolls);
		Engine.Run(2);
		Assert.Equal("Level1", Engine.LoadedLevelName);
		Assert.Equal(45f, Level.Cannon.transform.localRotation.eulerAngles.z, 3);
	}

	[Fact]
	public void SoundHandlerPlaysEachEventsClipAtItsVolumeUnlessMuted()
	{
		StartDisplay(3);
		var sounds = Level.Sound.GetComponent<InLevelSoundHandler>();
		foreach (IngameSounds sound in System.Enum.GetValues(typeof(IngameSounds)))
			sounds.PlaySound(sound);
		Assert.Equal(new[] { "shot low 0.8", "shot medium 1", "shot hard 1", "won 0.5", "star 0.8", "press 0.4", "release 0.4" },
			Level.Sound.oneShots.Select(s => s.clip.name + " " + s.volume));
		Utils.Global.soundMuted = true;
		// Muted, the call adds nothing, so the count stays at the loop's seven.
		sounds.PlaySound(IngameSounds.wonLevel);
		Assert.Equal(7, Level.Sound.oneShots.Count);
	}
}
