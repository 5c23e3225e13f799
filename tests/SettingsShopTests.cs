using System.Linq;
using UnityEngine;
using Xunit;

public class SettingsShopTests : GameTest
{
	static T Button<T>(string name, float x, float y, Transform parent = null) where T : Component, new() => LevelScene.Sprite(name, x, y, 2, parent).AddComponent<T>();

	/// <summary>The host's scenes: the menu, and the settings and shop scenes as they hold their objects.</summary>
	static void Scenes(string scene)
	{
		MenuScene.Load(scene);
		if (scene != "Settings" && scene != "Shop")
			return;
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>().orthographicSize = 10;
		if (scene == "Settings")
		{
			camera.AddComponent<SettingsHandler>().currState = SettingsState.Settings;
			foreach (var (name, type, y) in new[] { ("Music", settingsButtonType.music, 10), ("Sound", settingsButtonType.sound, 4) })
			{
				var box = Button<SettingsCheckboxButton>(name, 0, y);
				box.type = type;
				box.checkBox = LevelScene.Sprite(name + " check", 0, y, 2, box.transform);
			}
			var mute = Button<MuteButton>("Mute", 0, -2);
			mute.crossedGameObject = LevelScene.Sprite("Crossed", 0, -2, 2, mute.transform);
			mute.crossedSprite = new Sprite { name = "crossed" };
			Button<CreditsButton>("Credits", 0, -8);
			Button<CreditsButton>("Credits back", 50, -8);
			Button<SettingsBackButton>("Back", 0, -14);
			Button<RateButtonSettings>("Rate settings", 0, -20);
			return;
		}
		camera.AddComponent<ShopHandler>();
		var gems = new GameObject("Gems");
		gems.transform.position = new Vector3(10, 20, 0);
		gems.AddComponent<TextMesh>();
		gems.AddComponent<GemDisplay>();
		GameObject buyBox = new GameObject("Buy box"), failedBox = new GameObject("Failed box");
		var boxButtons = new[] { ("Buy confirm", -8, -22, buyBox), ("Buy cancel", 8, -22, buyBox), ("Failed ok", 0, -26, failedBox) }.Select(b =>
		{
			var button = Button<MessageBoxButton>(b.Item1, b.Item2, b.Item3, b.Item4.transform);
			button.messageBox = b.Item4;
			button.confirmsBuy = b.Item1 == "Buy confirm";
			return button;
		}).ToArray();
		var skins = new ShopButton[] { Button<DefaultStickmanButton>("Default", 0, 12), Button<SuperStickmanButton>("Super", 0, 6), Button<FatStickMan>("Fat", 0, 0), Button<SkinnyStickMan>("Skinny", 0, -6) };
		foreach (ShopButton b in skins.Concat(boxButtons))
		{
			b.theSprite = b.GetComponent<SpriteRenderer>();
			b.BuyMessageBox = buyBox;
			b.FailedMessageBox = failedBox;
			b.PriceObject = new GameObject(b.gameObject.name + " price");
			b.PriceObject.AddComponent<TextMesh>();
			new GameObject("Gem icon").transform.parent = b.PriceObject.transform;
		}
		buyBox.SetActive(false);
		failedBox.SetActive(false);
		Button<ShopBackButton>("Back", 0, -14);
	}

	static void Open(string scene)
	{
		Engine.BuildScene = Scenes;
		Application.LoadLevel(scene);
		Engine.Run(2);
	}

	static void Tap(string name)
	{
		Host.Tap(GameObject.Find(name));
		Engine.Run(2);
	}

	[Fact]
	public void SettingsFlipAndSaveTheMuteFlagsMoveToCreditsAndBackWithTheMusicFollowing()
	{
		Open("Mainmenu");
		AudioSource music = GameObject.Find("BackgroundMusic").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Assert.Equal(0.4f, music.volume);
		Tap("Settings");
		Assert.Null(GameObject.Find("Rate settings"));

		Tap("Music");
		Assert.True(Utils.Global.musicMuted);
		Assert.Equal(1, PlayerPrefs.GetInt("Settings_MusicMuted"));
		Assert.False(GameObject.Find("Music").transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal(0f, music.volume);
		Tap("Sound");
		Assert.True(Utils.Global.soundMuted);
		Assert.Equal(1, PlayerPrefs.GetInt("Settings_SoundMuted"));
		Tap("Mute");
		Assert.False(Utils.Global.musicMuted);
		Assert.Equal(0, PlayerPrefs.GetInt("Settings_MusicMuted"));
		Assert.Null(GameObject.Find("Crossed").GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(0.4f, music.volume);

		Tap("Credits");
		Assert.Equal(50f, Camera.main.transform.position.x);
		Tap("Credits back");
		Assert.Equal(0f, Camera.main.transform.position.x);
		Tap("Back");
		Assert.Equal("Mainmenu", Engine.LoadedLevelName);
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "BackgroundMusic");
		Assert.Same(music, GameObject.Find("BackgroundMusic").GetComponent<AudioSource>());
		Tap("Settings");
		Host.Back();
		Engine.Run(2);
		Assert.Equal("Mainmenu", Engine.LoadedLevelName);
	}

	[Fact]
	public void ShopSellsASkinForGemsWhenThereAreEnoughAndKeepsItSaved()
	{
		Utils.Shop.Gems = 300;
		Open("Shop");
		Assert.Equal("300", GameObject.Find("Gems").GetComponent<TextMesh>().text);
		Tap("Super");
		Assert.NotNull(GameObject.Find("Failed box"));
		Assert.Null(GameObject.Find("Buy box"));
		Tap("Failed ok");
		Assert.Null(GameObject.Find("Failed box"));
		Assert.False(Utils.Shop.supermanSkin);

		Tap("Fat");
		Tap("Buy confirm");
		Assert.Null(GameObject.Find("Buy box"));
		Assert.Equal(50, Utils.Shop.Gems);
		Assert.Equal(2, Utils.Shop.selectedSkin);
		Assert.Equal("owned", GameObject.Find("Fat price").GetComponent<TextMesh>().text);
		Engine.Reset();
		Utils.Shop.Load();
		Assert.True(Utils.Shop.fatmanSkin);
		Assert.Equal(50, Utils.Shop.Gems);
		Assert.Equal(2, Utils.Shop.selectedSkin);

		Open("Shop");
		Vector2 at = Host.OnScreen(GameObject.Find("Default"));
		Host.Touch(at, TouchPhase.Began);
		for (int i = 0; i < 4; i++)
			Host.Touch(at, TouchPhase.Moved, 60);
		Host.Touch(at, TouchPhase.Ended);
		Engine.Run(30);
		Assert.Equal(-3f, Camera.main.transform.position.y);
		Assert.Null(GameObject.Find("Buy box"));
		Tap("Back");
		Assert.Equal("MainMenu", Engine.LoadedLevelName);
		Open("Shop");
		Host.Back();
		Engine.Run(2);
		Assert.Equal("MainMenu", Engine.LoadedLevelName);
	}

	[Fact]
	public void OwnedSkinIsSelectedWithoutPayingAndTheDefaultButtonSelectsTheDefault()
	{
		Utils.Shop.Gems = 300;
		Utils.Shop.skinnymanSkin = true;
		Open("Shop");
		Tap("Skinny");
		Assert.Equal(3, Utils.Shop.selectedSkin);
		Assert.Equal(300, Utils.Shop.Gems);
		Assert.Null(GameObject.Find("Buy box"));
		Tap("Default");
		Assert.Equal(0, Utils.Shop.selectedSkin);
	}

	[Fact]
	public void ReleaseWithoutAPressOnTheButtonOpensNothing()
	{
		Utils.Shop.Gems = 300;
		Open("Shop");
		Host.Touch(Host.OnScreen(GameObject.Find("Gems")), TouchPhase.Began);
		Host.Touch(Host.OnScreen(GameObject.Find("Fat")), TouchPhase.Ended);
		Engine.Run(2);
		Assert.Null(GameObject.Find("Buy box"));
		Tap("Fat");
		Assert.NotNull(GameObject.Find("Buy box"));
		Tap("Buy cancel");
		Assert.Null(GameObject.Find("Buy box"));
		Assert.Equal(300, Utils.Shop.Gems);
	}
}
