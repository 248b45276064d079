using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from cleared PlayerPrefs and plays through player/'s scenes and taps.
public abstract class SceneTest : IDisposable
{
	private readonly TextWriter console = Console.Out;
	protected readonly StringWriter output = new StringWriter();

	protected SceneTest()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Player.Start(640, 1136);
	}

	public void Dispose() { Console.SetOut(console); }

	protected static void Tap(string line) { Player.Command(line); }

	protected static T Find<T>() where T : MonoBehaviour { return (T)Engine.Find(typeof(T).Name); }

	// Opens the play scene on a game saved with these item states (ITEM) and slots (HAVING).
	protected static GameMgr Play(string items = "0,0,0,0,0,0,0,0", string having = ",,,,")
	{
		PlayerPrefs.SetString("ITEM", items);
		PlayerPrefs.SetString("HAVING", having);
		Player.Load("PlayScene");
		return Find<GameMgr>();
	}

	protected static bool Shown(GameObject go) { return go.activeInHierarchy; }
	protected static bool Shown(Component component) { return Shown(component.gameObject); }
}
