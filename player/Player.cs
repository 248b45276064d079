// The host program: it does Unity's part for the game's scenes. It registers the scene builders,
// loads TitleScene, and reads one command a line from standard input:
//   <Type> <method> [number]   a tap: calls that public method of the scene's behaviour, then runs 2 s
//   wait <seconds>             runs that many seconds of frames
//   show                       prints what is on screen
//   pause / resume             sends OnApplicationPause(true / false)
// An optional argument WIDTHxHEIGHT sets the screen size.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	public static void Main(string[] args)
	{
		int width = 640, height = 1136;
		if (args.Length > 0)
		{
			string[] size = args[0].Split('x');
			width = int.Parse(size[0]);
			height = int.Parse(size[1]);
		}
		Start(width, height);
		Load("TitleScene");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			try
			{
				Command(line);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
		}
	}

	public static void Start(int width, int height)
	{
		Screen.width = width;
		Screen.height = height;
		Register("TitleScene", Scenes.TitleScene);
		Register("PlayScene", Scenes.PlayScene);
		Register("EndingScene", Scenes.EndingScene);
	}

	private static void Register(string scene, Action build)
	{
		Engine.Register(scene, () =>
		{
			Console.WriteLine("== " + scene + " loaded");
			build();
		});
	}

	// Loads the scene and runs its first second.
	public static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Run(1);
	}

	public static void Command(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) return;
		switch (word[0])
		{
			case "wait": Engine.Run(float.Parse(word[1], CultureInfo.InvariantCulture)); return;
			case "show": Show(null, ""); return;
			case "pause": Engine.Pause(true); return;
			case "resume": Engine.Pause(false); return;
		}
		MonoBehaviour target = Engine.Find(word[0]);
		if (target == null || word.Length < 2 || target.GetType().GetMethod(word[1]) == null)
		{
			Console.WriteLine("No button here calls " + line);
			return;
		}
		Engine.Send(target, word[1], word.Skip(2).Select(number => (object)int.Parse(number)).ToArray());
		Engine.Run(2);
	}

	// Stands in for the renderer: every object shown, under its parent.
	private static void Show(Transform parent, string indent)
	{
		foreach (GameObject go in Engine.Objects)
		{
			if (go.transform.parent != parent || !go.activeSelf) continue;
			Image image = go.GetComponent<Image>();
			Text text = go.GetComponent<Text>();
			string line = indent + go.name;
			if (image?.sprite != null) line += " [" + image.sprite.name + "]";
			if (text != null) line += " \"" + text.text + "\"";
			Color? color = image?.color ?? text?.color;
			if (color?.a < 1) line += " alpha " + color.Value.a.ToString("0.00", CultureInfo.InvariantCulture);
			Console.WriteLine(line);
			Show(go.transform, indent + "  ");
		}
	}
}
