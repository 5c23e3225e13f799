/*
 * Checks the settings and shop scenes through taps and the back key. The settings part covers the
 * mute toggles, their saved keys, the background music volume, the credits pan and the rate
 * button. The shop part covers gem prices, skin selection, the buy and failed boxes and what is
 * saved. `Tap` finds an object by name, taps it and runs two frames so its effect is visible.
 */
using UnityEngine;
using Xunit;

public class SettingsShopTests : GameTest
{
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
		// The music starts at 0.4, and each mute toggle moves it between that and 0.
		Assert.True(music.isPlaying);
		Assert.Equal(0.4f, music.volume);
		Tap("Settings");
		Assert.NotNull(GameObject.Find("Rate settings"));
		Tap("Rate settings");
		Assert.Equal("market://details?id=com.sampledev.StickManPh", Engine.OpenedURL);

		Tap("Music");
		Assert.True(Utils.Global.musicMuted);
		Assert.Equal(1, PlayerPrefs.GetInt("Settings_MusicMuted"));
		// A muted button hides its first child.
		Assert.False(GameObject.Find("Music").transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal(0f, music.volume);
		Tap("Sound");
		Assert.True(Utils.Global.soundMuted);
		Assert.Equal(1, PlayerPrefs.GetInt("Settings_SoundMuted"));
		// With both flags set, Mute clears the music flag, its saved key and the crossed sprite,
		// and brings the volume back to 0.4.
		Tap("Mute");
		Assert.False(Utils.Global.musicMuted);
		Assert.Equal(0, PlayerPrefs.GetInt("Settings_MusicMuted"));
		Assert.Null(GameObject.Find("Crossed").GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(0.4f, music.volume);

		// Credits pans the camera 50 to the right; its back button returns it to 0.
		Tap("Credits");
		Assert.Equal(50f, Camera.main.transform.position.x);
		Tap("Credits back");
		Assert.Equal(0f, Camera.main.transform.position.x);
		Tap("Back");
		Assert.Equal("Mainmenu", Engine.LoadedLevelName);
		// Going back must keep a single music object, the same `AudioSource` that was playing, so
		// the music is not restarted.
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "BackgroundMusic");
		Assert.Same(music, GameObject.Find("BackgroundMusic").GetComponent<AudioSource>());
		// Once rated, the settings screen leaves out its rate button.
		Utils.Global.alreadyRated = true;
		Tap("Settings");
		Assert.Null(GameObject.Find("Rate settings"));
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
		// 300 gems are not enough for this skin, so the failed box opens instead of the buy box
		// and nothing is bought.
		Tap("Super");
		Assert.NotNull(GameObject.Find("Failed box"));
		Assert.Null(GameObject.Find("Buy box"));
		Tap("Failed ok");
		Assert.Null(GameObject.Find("Failed box"));
		Assert.False(Utils.Shop.supermanSkin);

		Tap("Fat");
		Tap("Buy confirm");
		Assert.Null(GameObject.Find("Buy box"));
		// The skin costs 250 (300 − 250 = 50), is selected as skin 2 and is then labelled as
		// owned.
		Assert.Equal(50, Utils.Shop.Gems);
		Assert.Equal(2, Utils.Shop.selectedSkin);
		Assert.Equal("owned", GameObject.Find("Fat price").GetComponent<TextMesh>().text);
		// The reset and reload show that the purchase, gems and selection come back from saved
		// data.
		Engine.Reset();
		Utils.Shop.Load();
		Assert.True(Utils.Shop.fatmanSkin);
		Assert.Equal(50, Utils.Shop.Gems);
		Assert.Equal(2, Utils.Shop.selectedSkin);

		Open("Shop");
		Vector2 at = Host.OnScreen(GameObject.Find("Default"));
		Host.Touch(at, TouchPhase.Began);
		// A drag that starts on a button scrolls the list to -3 and must not open a buy box.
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
		// An owned skin is selected without a box and without charging gems.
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
		// A press that begins on another object and ends on the skin opens nothing; a full tap
		// does.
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
