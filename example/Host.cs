using System;
using System.IO;
using UnityEngine;

/// <summary>The host: a phone's portrait screen, its own PlayerPrefs file, the menu scene, and taps and the back key from standard input.</summary>
public static class Host
{
	public static void Main()
	{
		Screen.width = 720;
		Screen.height = 1280;
		Engine.PrefsPath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		Engine.BuildScene = MenuScene.Load;
		Application.LoadLevel("Mainmenu");
		Engine.Run(3);
		Console.WriteLine("scene: " + Engine.LoadedLevelName);
		string line;
		while (!Engine.QuitAsked && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line == "back")
				Back();
			else if (GameObject.Find(line) is GameObject target)
				Tap(target);
			else
				Console.WriteLine("nothing named \"" + line + "\" to tap");
			Engine.Run(3);
			if (Engine.OpenedURL != null)
				Console.WriteLine("open: " + Engine.OpenedURL);
			Engine.OpenedURL = null;
			Console.WriteLine("scene: " + Engine.LoadedLevelName);
		}
		if (Engine.QuitAsked)
			Console.WriteLine("quit");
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
