/*
 * Tests level objects built in code: colliders from LevelScene.Collider with components added,
 * moved by setting positions while Engine runs frames. They cover a button and what it drives,
 * moving and rotating obstacles, hinges, a spawner, a moving platform, and stickman bubbles with
 * their spawner and spike. Tests that need LevelScene.Current for sound or skins open Level1
 * first; the rest run without a scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelObjectTests : GameTest
{
	/// <summary>
	/// Kinematic, so physics leaves it wherever the test puts it.
	/// </summary>
	static GameObject Body(string name, float x, float y)
	{
		GameObject g = LevelScene.Collider(name, "Untagged", x, y, 1, false);
		g.AddComponent<Rigidbody2D>().isKinematic = true;
		return g;
	}

	/// <summary>
	/// Templates go under this inactive holder. The bubble limit test finds 2 objects tagged Bubble
	/// although the four skin templates also carry that tag, so the holder's children stay out of
	/// such searches.
	/// </summary>
	static GameObject Prefabs()
	{
		var holder = new GameObject("Prefabs");
		holder.SetActive(false);
		return holder;
	}

	/// <summary>
	/// Two frames let the body's enter and exit contacts be handled before the test checks.
	/// </summary>
	static void MoveTo(GameObject g, float x, float y)
	{
		g.transform.position = new Vector3(x, y, 0);
		Engine.Run(2);
	}

	[Fact]
	public void ButtonTogglesAndItsStampsRotorsMotorsAndGravityFollow()
	{
		Open("Level1");
		GameObject button = LevelScene.Collider("Button", "Untagged", 0, 0, 2, true);
		var trigger = button.AddComponent<ButtonTrigger>();
		var rotor = Body("Rotor", 10, 0).AddComponent<RigidRotating>();
		rotor.connectedButton = button;
		rotor.rotateSpeed = 5;
		var hinge = new GameObject("Hinge").AddComponent<HingeJoint2D>();
		hinge.gameObject.AddComponent<MotorHingeJoint>().connectedButton = button;
		var gravity = new GameObject("Gravity").AddComponent<GravSwitch>();
		gravity.connectedButton = button;
		gravity.indicatorArrow = new GameObject("Arrow");
		var stamp = Body("Stamp", -5, 5).AddComponent<StampObject>();
		var rigidStamp = Body("Rigid stamp", 5, 5).AddComponent<StampObjectRigid>();
		var holder = new GameObject("Holder");
		holder.transform.position = new Vector3(0, 10, 0);
		// dynamic lets one loop set the same-named fields on both stamp types, which share no type
		// the code names.
		foreach (dynamic s in new object[] { stamp, rigidStamp })
		{
			s.transform.parent = holder.transform;
			s.connectedButton = button;
			s.pointDelta = new Vector2(0, -4);
			s.stampTime = s.backTime = 1f;
		}
		Engine.Run(3);
		// Before anything presses the button, the rotor stays at 0, the motor is off and the rigid
		// stamp keeps its height of 5.
		float stampY = stamp.transform.position.y;
		Assert.False(trigger.isTriggered);
		Assert.Equal(0f, rotor.transform.eulerAngles.z);
		Assert.False(hinge.useMotor);
		Assert.Equal(5f, rigidStamp.transform.position.y);

		GameObject box = LevelScene.Collider("Box", "PhysicBox", 0, 5, 1, false);
		MoveTo(box, 0, 0);
		Engine.Run(8);
		Assert.True(trigger.isTriggered);
		// Pressed, the button sinks 0.3. The rotor turns at 5 a frame, so it is checked for at
		// least 40. Gravity flips to +9.81. The rigid stamp moves at pointDelta.y over stampTime,
		// -4 / 1 = -4.
		Assert.Equal(-0.3f, button.transform.localPosition.y, 3);
		Assert.Equal("press", LevelScene.Current.Sound.oneShots.Last().clip.name);
		Assert.True(rotor.transform.eulerAngles.z >= 40);
		Assert.True(hinge.useMotor);
		Assert.Equal(9.81f, Physics2D.gravity.y);
		Assert.True(stamp.transform.position.y < stampY - 0.5f);
		Assert.Equal(-4f, rigidStamp.rigidbody2D.velocity.y);
		Assert.True(rigidStamp.transform.position.y < 5f);
		// After 60 more frames the stamps head back: the plain one rises between frames and the
		// rigid one moves at +4 / backTime 1.
		Engine.Run(60);
		stampY = stamp.transform.position.y;
		Engine.Frame();
		Assert.True(stamp.transform.position.y > stampY);
		Assert.Equal(4f, rigidStamp.rigidbody2D.velocity.y);

		// After the first box leaves, a different box entering turns the button off: release
		// sound, motor off, gravity back to -9.81, arrow at 180.
		GameObject other = LevelScene.Collider("Other box", "PhysicBox", 0, 5, 1, false);
		MoveTo(box, 0, 8);
		MoveTo(other, 0, 0);
		Assert.False(trigger.isTriggered);
		Assert.Equal("release", LevelScene.Current.Sound.oneShots.Last().clip.name);
		Assert.False(hinge.useMotor);
		Assert.Equal(-9.81f, Physics2D.gravity.y);
		Assert.Equal(180f, gravity.indicatorArrow.transform.localEulerAngles.z);
	}

	[Fact]
	public void ButtonIgnoresTheSameBodyTwice()
	{
		Open("Level1");
		GameObject button = LevelScene.Collider("Button", "Untagged", 0, 0, 2, true);
		var trigger = button.AddComponent<ButtonTrigger>();
		GameObject box = LevelScene.Collider("Box", "PhysicBox", 0, 5, 1, false);
		Engine.Frame();
		MoveTo(box, 0, 0);
		// The same box entering again does not toggle the button, which stays on.
		MoveTo(box, 0, 5);
		MoveTo(box, 0, 0);
		Assert.True(trigger.isTriggered);

		var man = (GameObject)Object.Instantiate(LevelScene.Current.Skins[0], new Vector3(0, 8, 0), Quaternion.identity);
		// Kinematic, so the stickman stays where MoveTo puts it; as a new body it turns the button
		// off.
		man.GetComponent<StickmanHandler>().Body.rigidbody2D.isKinematic = true;
		MoveTo(man, 0, -1);
		Assert.False(trigger.isTriggered);
	}

	[Fact]
	public void ObstaclesMoveRotateAndOrbit()
	{
		var mover = new GameObject("Mover").AddComponent<MoveBetweenPoints>();
		mover.pointDelta = new Vector2(4, 0);
		mover.travelTime = 1;
		var spinner = new GameObject("Spinner").AddComponent<RotatingObstacle>();
		spinner.rotateSpeed = 3;
		var rocker = new GameObject("Rocker").AddComponent<RotateBackAndForth>();
		rocker.speed = 5;
		rocker.minRotation = 10;
		rocker.maxRotation = 40;
		rocker.transform.localEulerAngles = new Vector3(0, 0, 20);
		var orbiter = new GameObject("Orbiter").AddComponent<OrbitTarget>();
		orbiter.target = new GameObject("Center").transform;
		orbiter.target.position = new Vector3(10, 10, 0);
		orbiter.transform.position = new Vector3(12, 10, 0);
		orbiter.transform.localEulerAngles = new Vector3(0, 0, 15);
		orbiter.speed = 90;

		// The values fit 25 frames being half of travelTime 1. The mover is halfway along its 4,
		// at x = 2. The orbiter has gone 45 of its 90 clockwise at radius 2 and keeps its own 15
		// degrees. The spinner's 75 is rotateSpeed 3 times 25.
		Engine.Run(25);
		Assert.Equal(2f, mover.transform.position.x, 1);
		Assert.Equal(75f, spinner.transform.eulerAngles.z, 2);
		Assert.Equal(10 + 2 * Mathf.Cos(Mathf.Deg2Rad * 45), orbiter.transform.position.x, 2);
		Assert.Equal(10 - 2 * Mathf.Sin(Mathf.Deg2Rad * 45), orbiter.transform.position.y, 2);
		Assert.Equal(15f, orbiter.transform.eulerAngles.z, 2);

		// Fifty more frames take the mover out to 4 and back to 2. The rocker starts at 20 and
		// turns at 5 past each bound before reversing, so its extremes overshoot 40 and 10 by up
		// to one 5-degree step.
		float[] angles = Enumerable.Range(0, 50).Select(_ => { Engine.Frame(); return rocker.transform.eulerAngles.z; }).ToArray();
		Assert.Equal(2f, mover.transform.position.x, 1);
		Assert.InRange(angles.Max(), 40.1f, 45.1f);
		Assert.InRange(angles.Min(), 4.9f, 9.9f);
	}

	[Fact]
	public void HingesBreakOnBallsAndAnchorToTheBackground()
	{
		GameObject swing = LevelScene.Collider("Swing", "Untagged", 0, 0, 1, false);
		var hinge = swing.AddComponent<HingeJoint2D>();
		LevelScene.Collider("Breaker", "Untagged", 0, 5, 1, true, swing.transform).AddComponent<BreakHingeJoint>();
		GameObject anchored = LevelScene.Collider("Anchored", "Untagged", 3, 4, 1, false);
		anchored.AddComponent<HingeJoint2D>();
		anchored.AddComponent<HingeJointToBackground>();
		GameObject ball = LevelScene.Collider("Ball", "NormalBall", -10, 5, 1, false);
		Engine.Frame();
		// One frame sets the anchored hinge's connected anchor to its own position, (3, 4).
		Assert.Equal(new Vector2(3, 4), anchored.GetComponent<HingeJoint2D>().connectedAnchor);
		Assert.True(hinge.enabled);

		MoveTo(ball, 0, 5);
		Assert.False(hinge.enabled);
	}

	[Fact]
	public void SpawnerSpawnsAfterItsDelayThenEveryInterval()
	{
		GameObject ball = LevelScene.Collider("Ball", "NormalBall", 0, 0, 1, false);
		ball.transform.parent = Prefabs().transform;
		var spawner = new GameObject("Spawner").AddComponent<SpawnObjects>();
		spawner.transform.position = new Vector3(4, 4, 0);
		spawner.theObject = ball;
		spawner.startDelay = 0.1f;
		spawner.inBetween = 0.2f;
		// At half a second per 25 frames, nothing has spawned after 5 frames (0.1 s). By 30 frames
		// (0.6 s), spawns at 0.1, 0.3 and 0.5 make three, at the spawner's x of 4.
		Engine.Run(5);
		Assert.Empty(GameObject.FindGameObjectsWithTag("NormalBall"));
		Engine.Run(25);
		GameObject[] spawned = GameObject.FindGameObjectsWithTag("NormalBall");
		Assert.Equal(3, spawned.Length);
		Assert.Equal(4f, spawned[0].transform.position.x);
	}

	[Fact]
	public void StickmanRidesAMovingPlatformUntilItTouchesSomethingElse()
	{
		GameObject platform = LevelScene.Collider("Platform", "MovingPlatform", 0, 0, 2, false);
		var mover = platform.AddComponent<MoveBetweenPoints>();
		mover.pointDelta = new Vector2(4, 0);
		mover.travelTime = 2;
		var rider = new GameObject("Rider");
		rider.transform.position = new Vector3(0, 1.4f, 0);
		LevelScene.Collider("Feet", "Stickman", 0, 1.4f, 1, false, rider.transform).AddComponent<StickmanStayPlatform>();
		Engine.Run(25);
		// After 25 frames the rider is a child of the platform and has been carried past x = 0.5.
		Assert.Equal(platform.transform, rider.transform.parent);
		Assert.Equal(platform.transform.position.x, rider.transform.position.x, 3);
		Assert.True(rider.transform.position.x > 0.5f);

		// On other ground away from the platform, the rider loses its parent within two frames.
		rider.transform.position = new Vector3(20, 1.5f, 0);
		LevelScene.Collider("Ground", "Untagged", 20, 0, 2, false);
		Engine.Run(2);
		Assert.Null(rider.transform.parent);
	}

	/// <summary>A bubble spawner over four bubble skins (a bubble holds a StickmanInBubble); a freed stickman takes the pose template's.</summary>
	static BubbleSpawn Spawner(int max, bool flying = false)
	{
		Transform prefabs = Prefabs().transform;
		var skins = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			skins[i] = LevelScene.Collider("Bubble skin " + i, "Bubble", 0, 0, 2, false, prefabs);
			skins[i].AddComponent<Rigidbody2D>();
			skins[i].AddComponent<BubbleHandler>().isFlying = flying;
			var inside = new GameObject("StickmanInBubble");
			inside.transform.parent = skins[i].transform;
			inside.transform.localEulerAngles = new Vector3(0, 0, 90);
		}
		var spawner = LevelScene.Collider("Spawner", "Untagged", 0, 0, 3, true).AddComponent<BubbleSpawn>();
		spawner.bubbleSkins = skins;
		spawner.maxSpawnedBubbles = max;
		spawner.movingPossible = true;
		spawner.movingIndic = new GameObject("Moving");
		spawner.veloIndic = new GameObject("Velocity");
		return spawner;
	}

	static GameObject Fire(float x, float y) => (GameObject)Object.Instantiate(LevelScene.Current.Skins[Utils.Shop.selectedSkin], new Vector3(x, y, 0), Quaternion.identity);

	[Fact]
	public void StickmanBecomesABubbleThatTiltMovesAndASpikeFreesKeepingItsVelocity()
	{
		Utils.Shop.selectedSkin = 2;
		Open("Level1");
		Spawner(2);
		var pose = new GameObject("Pose");
		for (int i = 0; i < 2; i++)
			new GameObject("Limb " + i).transform.parent = pose.transform;
		pose.transform.GetChild(1).localPosition = new Vector3(0.5f, 0.7f, 0);
		var spike = LevelScene.Collider("Spike", "Untagged", 10, 0, 2, true).AddComponent<SpikeHandler>();
		spike.stickmanSkins = LevelScene.Current.Skins;
		spike.stickManInBubble = pose;
		spike.keepVelocity = true;
		Engine.Frame();

		GameObject man = Fire(0, 0);
		Engine.Run(2);
		// The stickman turns into a clone of bubble skin 2, matching selectedSkin 2, and moves
		// because movingPossible is set.
		GameObject bubble = GameObject.Find("Bubble skin 2(Clone)");
		Assert.NotNull(bubble);
		Assert.True(man == null);
		Assert.True(bubble.GetComponent<BubbleHandler>().isMoving);
		// A tilt of 0.5 on x takes the bubble past an x velocity of 10 within two frames.
		Engine.Acceleration = new Vector3(0.5f, 0, 0);
		Engine.Run(2);
		Assert.True(bubble.rigidbody2D.velocity.x > 10);

		// In the spike, the bubble gives way to stickman skin 2: scale 0.27, the bubble's
		// 90-degree inner rotation, the pose's limb positions and, with keepVelocity set, the
		// bubble's velocity.
		bubble.transform.position = new Vector3(10, 0, 0);
		Engine.Frame();
		GameObject freed = GameObject.Find("Stickman skin 2(Clone)");
		Assert.True(bubble == null);
		Assert.Equal(0.27f, freed.transform.localScale.x);
		Assert.Equal(90f, freed.transform.eulerAngles.z, 3);
		Assert.Equal(new Vector3(0.5f, 0.7f, 0), freed.transform.GetChild(1).localPosition);
		Assert.Equal(bubble.rigidbody2D.velocity, freed.GetComponent<StickmanHandler>().Body.rigidbody2D.velocity);
	}

	[Fact]
	public void SpawnerKeepsAtMostItsLimitOfBubbles()
	{
		Open("Level1");
		Spawner(2);
		Engine.Frame();
		// Three stickmen enter, but only maxSpawnedBubbles, 2, bubbles remain.
		for (int i = 0; i < 3; i++)
		{
			Fire(0, 0);
			Engine.Run(2);
		}
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Bubble").Length);
	}

	[Fact]
	public void FlyingBubbleRises()
	{
		Open("Level1");
		Spawner(2, true);
		Engine.Frame();
		Fire(0, 0);
		Engine.Run(2);
		GameObject bubble = GameObject.Find("Bubble skin 0(Clone)");
		float y = bubble.transform.position.y;
		Engine.Run(10);
		Assert.True(bubble.transform.position.y > y + 0.2f);
	}
}
