using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>The host: a phone's portrait screen, its own PlayerPrefs file, the scenes the game loads, and taps, the back key, shots and looks from standard input.</summary>
public static class Host
{
	public static void Main()
	{
		Screen.width = 720;
		Screen.height = 1280;
		Engine.PrefsPath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		Engine.BuildScene = Load;
		Application.LoadLevel("Mainmenu");
		Engine.Run(3);
		Console.WriteLine("scene: " + Engine.LoadedLevelName);
		string line;
		while (!Engine.QuitAsked && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			string[] words = line.Split(' ');
			if (line == "back")
				Back();
			else if (words[0] == "shoot" && words.Length == 3 && GameObject.Find("Cannon") != null)
				Shoot(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
			else if (words[0] == "look")
				Look(line.Substring(4).Trim());
			else if (GameObject.Find(line) is GameObject target)
				Tap(target);
			else
				Console.WriteLine("nothing named \"" + line + "\" to tap");
			Engine.Run((int)(2 / Engine.FixedStep));
			if (Engine.OpenedURL != null)
				Console.WriteLine("open: " + Engine.OpenedURL);
			Engine.OpenedURL = null;
			Console.WriteLine("scene: " + Engine.LoadedLevelName);
		}
		if (Engine.QuitAsked)
			Console.WriteLine("quit");
	}

	/// <summary>Builds the scene the game loads; "BuyPremium" loads empty (billing is not rebuilt).</summary>
	public static void Load(string scene)
	{
		MenuScene.Load(scene);
		SettingsShopScene.Load(scene);
		LevelScene.Load(scene);
	}

	/// <summary>Prints what the screen would show of the object: active or not, its position, its sprite's colour, its text.</summary>
	static void Look(string name)
	{
		GameObject g = GameObject.Find(name) ?? Engine.Objects.FirstOrDefault(o => o.name == name);
		if (g == null)
		{
			Console.WriteLine("nothing named \"" + name + "\"");
			return;
		}
		Vector3 at = g.transform.position;
		string look = name + ": " + (g.activeInHierarchy ? "active" : "inactive") + $" at ({at.x}, {at.y})";
		if (g.GetComponent<SpriteRenderer>() is SpriteRenderer sprite)
			look += $", colour ({sprite.color.r}, {sprite.color.g}, {sprite.color.b}, {sprite.color.a})";
		if (g.GetComponent<TextMesh>() is TextMesh text)
			look += ", text \"" + text.text + "\"";
		Console.WriteLine(look);
	}

	public static Vector2 OnScreen(GameObject g) => Camera.main.WorldToScreenPoint(g.transform.position);

	public static void Touch(Vector2 at, TouchPhase phase, float dy = 0)
	{
		Engine.Touches.Add(new Touch { position = at, phase = phase, deltaPosition = new Vector2(0, dy), deltaTime = Engine.FixedStep });
		Engine.Frame();
	}

	/// <summary>A press on the object's centre, then a release.</summary>
	public static void Tap(GameObject g)
	{
		Touch(OnScreen(g), TouchPhase.Began);
		Touch(OnScreen(g), TouchPhase.Ended);
	}

	/// <summary>A press on the cannon, a drag to the world point (x, y), a release there.</summary>
	public static void Shoot(float x, float y)
	{
		Vector2 at = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
		Touch(OnScreen(GameObject.Find("Cannon")), TouchPhase.Began);
		Touch(at, TouchPhase.Moved);
		Touch(at, TouchPhase.Ended);
	}

	/// <summary>The phone's back key: held for a frame, then released.</summary>
	public static void Back()
	{
		Engine.HeldKeys.Add(KeyCode.Escape);
		Engine.Frame();
		Engine.HeldKeys.Remove(KeyCode.Escape);
		Engine.ReleasedKeys.Add(KeyCode.Escape);
		Engine.Frame();
	}
}
