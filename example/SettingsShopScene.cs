using System.Linq;
using UnityEngine;

/// <summary>The "Settings" and "Shop" scenes.</summary>
public static class SettingsShopScene
{
	static T Button<T>(string name, float x, float y, Transform parent = null) where T : Component, new() => LevelScene.Sprite(name, x, y, 2, parent).AddComponent<T>();

	/// <summary>Builds "Settings" or "Shop" as the scene holds its objects.</summary>
	public static void Load(string scene)
	{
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
}
