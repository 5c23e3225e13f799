using UnityEngine;

/// <summary>A level scene as the host would build it: the camera with GameHandler and the level's UI, the cannon, the goal, two collectible stars, the win and pause screens.</summary>
public class LevelScene
{
	/// <summary>GameHandler.ragdollAmmo of the next level built.</summary>
	public static int Ammo = 10;
	public static LevelScene Current;
	public static readonly Sprite Greyed = new Sprite { name = "greyed" };

	public GameObject Camera, Cannon, Goal, Star1, Star2, WinScreen, PauseScreen, Restart, Ammo_, LevelName;
	public GameObject[] Skins = new GameObject[4];
	public AudioSource Sound;

	/// <summary>"LevelN" builds scene N.</summary>
	public static void Load(string scene)
	{
		if (scene.StartsWith("Level"))
			Current = new LevelScene(int.Parse(scene.Substring(5)));
	}

	static GameObject Make(string name, float x, float y, float size, Transform parent = null)
	{
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.position = new Vector3(x, y, 0);
		g.transform.localScale = new Vector3(size, size, 1);
		return g;
	}

	public static GameObject Sprite(string name, float x, float y, float size, Transform parent = null)
	{
		GameObject g = Make(name, x, y, size, parent);
		g.AddComponent<SpriteRenderer>();
		return g;
	}

	/// <summary>A button of a screen: a sprite with a text object (with a child) and a background fill.</summary>
	static GameObject ScreenButton(string name, float x, float y, Transform parent)
	{
		GameObject g = Sprite(name, x, y, 4, parent);
		Make(name + " text", x, y, 1, g.transform).AddComponent<Renderer>();
		Make(name + " shadow", x, y, 1, g.transform.GetChild(0)).AddComponent<Renderer>();
		Sprite(name + " fill", x, y, 1, g.transform);
		return g;
	}

	public static GameObject Collider(string name, string tag, float x, float y, float size, bool trigger, Transform parent = null)
	{
		GameObject g = Make(name, x, y, size, parent);
		g.tag = tag;
		g.AddComponent<Collider2D>().isTrigger = trigger;
		return g;
	}

	/// <summary>A stickman: a root with StickmanHandler and its body, kept inactive as a prefab.</summary>
	public static GameObject Stickman(string name, Transform prefabs)
	{
		GameObject root = Make(name, 0, 0, 1, prefabs);
		GameObject body = Collider("Body", "Stickman", 0, 0, 1, false, root.transform);
		body.AddComponent<Rigidbody2D>();
		Collider("Head", "Stickman", 0, 2, 0.5f, false, root.transform);
		root.AddComponent<StickmanHandler>().Body = body;
		return root;
	}

	LevelScene(int sceneId)
	{
		var prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		for (int i = 0; i < Skins.Length; i++)
			Skins[i] = Stickman("Stickman skin " + i, prefabs.transform);

		Camera = Make("Main Camera", 0, 0, 1);
		Camera.tag = "MainCamera";
		Camera.transform.position = new Vector3(0, 0, -10);
		Camera.AddComponent<Camera>().orthographicSize = 10;
		var game = Camera.AddComponent<GameHandler>();
		game.level = sceneId;
		game.ragdollAmmo = Ammo;

		Transform ui = Make("ContinuedIngameUI", 0, 0, 1, Camera.transform).transform;
		GameObject soundObject = Make("SoundHandler", 0, 0, 1, ui);
		Sound = soundObject.AddComponent<AudioSource>();
		var sounds = soundObject.AddComponent<InLevelSoundHandler>();
		sounds.shotFired = new[] { new AudioClip { name = "shot low" } };
		sounds.shotFiredMedium = new[] { new AudioClip { name = "shot medium" } };
		sounds.shotFiredHard = new[] { new AudioClip { name = "shot hard" } };
		sounds.levelWon = new AudioClip { name = "won" };
		sounds.winStarDrawing = new AudioClip { name = "star" };
		sounds.buttonPressSound = new AudioClip { name = "press" };
		sounds.buttonReleaseSound = new AudioClip { name = "release" };

		var bars = new StrengthIndicator[11];
		for (int i = 0; i <= 10; i++)
		{
			bars[i] = Sprite("Strength " + i, -16 + i, -28, 1, ui).AddComponent<StrengthIndicator>();
			bars[i].thisStrengthId = i;
			bars[i].indicators = new[] { new Sprite { name = "bar" } };
		}
		Ammo_ = Make("Ammo", 14, 24, 1, ui);
		Ammo_.AddComponent<TextMesh>();
		Ammo_.AddComponent<LeftAmmoText>().type = amountType.text;
		for (int i = 1; i <= 2; i++)
		{
			var gui = Sprite("Star GUI " + i, -14 + i * 2, 28, 1, ui).AddComponent<StarGUIHandler>();
			gui.whatStarUI = i;
			gui.activeColor = Utils.Colors.HOVERYELLOW;
			gui.inactiveColor = Color.grey;
		}
		LevelName = Make("Level name", 0, 20, 1, ui);
		LevelName.AddComponent<TextMesh>();
		LevelName.AddComponent<LevelName>();
		Restart = Sprite("Restart", 14, 28, 3, ui);
		Restart.AddComponent<RestartButton>();

		PauseScreen = Make("PauseMenuActiveHandler", 0, 0, 1, ui);
		for (int i = 0; i < 3; i++)
		{
			var button = ScreenButton("Pause " + (PauseScreenButtons.PauseScreenButtonTypes)i, -8 + i * 8, -10, PauseScreen.transform).AddComponent<PauseScreenButtons>();
			button.type = (PauseScreenButtons.PauseScreenButtonTypes)i;
			button.greyedOutSprite = Greyed;
			button.textObject = button.transform.GetChild(0).gameObject;
			button.backgroundfill = button.transform.GetChild(1).gameObject;
		}
		PauseScreen.SetActive(false);
		Make("PauseMenu", 0, 0, 1, ui).AddComponent<PauseMenuHandler>().activeHandler = PauseScreen;

		WinScreen = Make("WinScreen", 0, 0, 1, ui);
		var finish = WinScreen.AddComponent<FinishgameHandler>();
		finish.showStarAnim = new AnimationClip { length = 0.5f };
		finish.Stars = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			finish.Stars[i] = Sprite("Win star " + (i + 1), -6 + i * 6, 10, 3, WinScreen.transform);
			finish.Stars[i].AddComponent<Animator>();
			finish.Stars[i].SetActive(false);
		}
		GameObject gems = Make("Gems", 0, 5, 1, WinScreen.transform);
		gems.AddComponent<TextMesh>();
		finish.winScreenGems = gems.AddComponent<WinScreenGems>();
		finish.winScreenGems.premiumVersionText = Make("Premium text", 0, 3, 1, WinScreen.transform);
		finish.winScreenGems.premiumVersionText.SetActive(false);
		finish.Buttons = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			var button = ScreenButton("Win " + (WinScreenButtons.WinScreenButtonTypes)i, -8 + i * 8, 0, WinScreen.transform).AddComponent<WinScreenButtons>();
			button.type = (WinScreenButtons.WinScreenButtonTypes)i;
			button.greyedOutSprite = Greyed;
			button.textObject = button.transform.GetChild(0).gameObject;
			button.backgroundfill = button.transform.GetChild(1).gameObject;
			finish.Buttons[i] = button.gameObject;
		}
		WinScreen.SetActive(false);
		game.winningScreen = WinScreen;

		Cannon = Sprite("Cannon", -12, -20, 2);
		var cannon = Cannon.AddComponent<CannonHandler>();
		cannon.stickmanSkins = Skins;
		cannon.strengthIndicators = bars;

		Goal = Collider("Goal", "Untagged", 12, -20, 3, true);
		Goal.AddComponent<GoalHandler>();
		Star1 = Collider("Star 1", "Untagged", 0, 10, 2, true);
		Star1.AddComponent<CollectibleStar>().whatStar = 1;
		Star2 = Collider("Star 2", "Untagged", 6, 10, 2, true);
		Star2.AddComponent<CollectibleStar>().whatStar = 2;
	}
}
