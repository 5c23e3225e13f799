/*
 * Checks what `InitGame` reads at start and how settings, shop and licence state save and load.
 * `StartMenu` adds an `InitGame` object and runs one frame. The tests then seed saved keys or
 * store ownership and read back the `Utils` fields; `Engine.Reset` sits between saving and
 * loading.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	static void StartMenu()
	{
		new GameObject("InitGame").AddComponent<InitGame>();
		Engine.Frame();
	}

	[Fact]
	public void NewPlayerStartsUnpaidWithSavedSettingsAndShopOnceARun()
	{
		PlayerPrefs.SetInt("Settings_SoundMuted", 1);
		PlayerPrefs.SetInt("Shop_Gems", 120);
		PlayerPrefs.SetInt("BoughtItems_fatmanSkin", 1);
		PlayerPrefs.Save();
		// The reset comes between saving and starting, so the start must read these keys back.
		Engine.Reset();

		StartMenu();
		Assert.False(Utils.premiumVersion);
		// A new player's licence flag is written as 0; the default of -1 would mean it had not
		// been saved.
		Assert.Equal(0, PlayerPrefs.GetInt("FullVersionActive", -1));
		Assert.True(Utils.Global.soundMuted);
		Assert.False(Utils.Global.musicMuted);
		Assert.Equal(120, Utils.Shop.Gems);
		Assert.True(Utils.Shop.fatmanSkin);

		Utils.Shop.Gems = 5;
		// A second start in the same run must not reload the shop, so the 5 set in memory stays.
		StartMenu();
		Assert.Equal(5, Utils.Shop.Gems);
	}

	[Fact]
	public void SavedLicenceFlagCounts()
	{
		Utils.SaveLicenseInfo(true);
		StartMenu();
		Assert.True(Utils.premiumVersion);
	}

	[Fact]
	public void ItemTheStoreSaysIsOwnedCountsAndIsSaved()
	{
		// When the store reports the full version as owned, the start grants premium and saves the
		// licence.
		Soomla.Store.StoreInventory.owned.Add(StickmanAssets.FULL_VERSION.ItemId);
		StartMenu();
		Assert.True(Utils.premiumVersion);
		Assert.True(Utils.LoadLicenseInfo());
	}

	[Fact]
	public void SettingsAndShopRoundTripThroughTheSavedFile()
	{
		Utils.Global.musicMuted = Utils.Global.alreadyRated = true;
		Settings.Save();
		Utils.Shop.Gems = 77;
		Utils.Shop.selectedSkin = 3;
		Utils.Shop.skinnymanSkin = true;
		Utils.Shop.Save();
		Utils.Global.musicMuted = Utils.Global.alreadyRated = Utils.Shop.skinnymanSkin = false;
		Utils.Shop.Gems = Utils.Shop.selectedSkin = 0;

		Engine.Reset();
		Settings.Load();
		Utils.Shop.Load();
		Assert.True(Utils.Global.musicMuted);
		Assert.True(Utils.Global.alreadyRated);
		// Values never set come back false or 0 after the round trip.
		Assert.False(Utils.Global.soundMuted);
		Assert.Equal(77, Utils.Shop.Gems);
		Assert.Equal(3, Utils.Shop.selectedSkin);
		Assert.True(Utils.Shop.skinnymanSkin);
		Assert.False(Utils.Shop.supermanSkin);
	}

	[Fact]
	public void MissingKeysLoadAsNothingSaved()
	{
		// Every field is set first, so the loads must actively reset them when no keys are saved.
		Utils.Global.soundMuted = Utils.Global.alreadyRated = Utils.Shop.supermanSkin = true;
		Utils.Shop.Gems = Utils.Shop.selectedSkin = 9;
		Settings.Load();
		Utils.Shop.Load();
		Assert.False(Utils.Global.soundMuted);
		Assert.False(Utils.Global.alreadyRated);
		Assert.False(Utils.Shop.supermanSkin);
		Assert.Equal(0, Utils.Shop.Gems);
		Assert.Equal(0, Utils.Shop.selectedSkin);
		Assert.False(Utils.LoadLicenseInfo());
	}
}
