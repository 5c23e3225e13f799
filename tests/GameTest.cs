using System.IO;
using UnityEngine;
using Xunit;

// The engine and the game keep their state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a new run: no objects, its own empty PlayerPrefs file, the game's statics as at launch.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Engine.Reset();
		Engine.BuildScene = null;
		Engine.PrefsPath = Path.GetTempFileName();
		File.Delete(Engine.PrefsPath);
		Screen.width = 720;
		Screen.height = 1280;
		Soomla.Store.StoreInventory.owned.Clear();
		Utils.premiumVersion = true;
		Utils.Global.gameInitialized = false;
		Utils.Global.levelStats = new int[50];
		Utils.Global.alreadyRated = Utils.Global.musicStarted = Utils.Global.soundMuted = Utils.Global.musicMuted = false;
		Utils.Global.currentStars = 0;
		Utils.Global.restoreCannonRot = false;
		Utils.Mainmenu.lastPosition = 0;
		Utils.Mainmenu.tappedLevelButton = 0;
		Utils.Advertisements.adHandlerSpawned = false;
		Utils.Shop.Gems = Utils.Shop.selectedSkin = 0;
		Utils.Shop.lastPosition = 0;
		Utils.Shop.supermanSkin = Utils.Shop.fatmanSkin = Utils.Shop.skinnymanSkin = false;
		Utils.Ingame.InitLevel(0);
		Utils.Ingame.spawnedBubbles = 0;
		LevelScene.Ammo = 10;
	}

	/// <summary>Loads the scene as the host builds it and runs it past Start.</summary>
	protected static void Open(string scene)
	{
		Engine.BuildScene = Host.Load;
		Application.LoadLevel(scene);
		Engine.Run(2);
	}
}
