using System;
using UnityEngine;

/// <summary>The "Mainmenu" scene as the scene holds it.</summary>
public static class MenuScene
{
	public static void Load(string scene)
	{
		if (!scene.Equals("Mainmenu", StringComparison.OrdinalIgnoreCase))
			return;
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<MainmenuHandler>();
		new GameObject("InitGame").AddComponent<InitGame>();
		new GameObject("AdHandlerObject").AddComponent<AdHandler>().interstitialAdUnitId = "menu-interstitial";
		new GameObject("BackgroundMusic").AddComponent<BackgroundMusic>().SoundClip = new AudioClip { name = "menu music" };

		var background = new Sprite { name = "tile" };
		for (int i = 1; i <= Utils.Global.maxLevel; i++)
		{
			GameObject tile = LevelScene.Sprite("Level " + i, -14 + (i - 1) % 5 * 7, 20 - (i - 1) / 5 * 11, 5);
			var button = tile.AddComponent<LevelButton>();
			button.displayID = i;
			button.normalColor = Color.white;
			button.hoverColor = Utils.Colors.HOVERBLUE;
			button.greyedColor = Color.grey;
			button.Backgrounds = new[] { background };
			button.levelNumber = Child(tile, "Number", 0, 0.2f);
			button.levelNumber.AddComponent<TextMesh>();
			button.levelStars = new GameObject[3];
			for (int s = 0; s < 3; s++)
			{
				button.levelStars[s] = Child(tile, "Star " + (s + 1), -0.3f + s * 0.3f, -0.3f);
				button.levelStars[s].AddComponent<SpriteRenderer>().color = Color.grey;
			}
			button.lockSymbol = Child(tile, "Lock", 0, 0);
			button.lockSymbol.AddComponent<SpriteRenderer>();
			button.lockSymbol.SetActive(false);
		}

		Button<MainmenuToShopButton>("Shop", -12, 27).normalColor = Color.white;
		Button<SettingsButton>("Settings", -4, 27).normalColor = Color.white;
		Button<MainmenuToBuyPremium>("Premium", 4, 27).normalColor = Color.white;
		Button<BuyAdfreeVersion>("Adfree", 12, 27).normalColor = Color.white;
		Button<BuyFullVersion>("Full version", 12, 33).normalColor = Color.white;
		Button<RateButton>("Rate", -6, 50).type = RateButton.RateButtonTypes.RateIt;
		Button<RateButton>("Rate back", 6, 50).type = RateButton.RateButtonTypes.Back;
	}

	static GameObject Child(GameObject parent, string name, float x, float y)
	{
		var g = new GameObject(name);
		g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		g.transform.localScale = new Vector3(0.25f, 0.25f, 1);
		return g;
	}

	static T Button<T>(string name, float x, float y) where T : Component, new() => LevelScene.Sprite(name, x, y, 4).AddComponent<T>();
}
