using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does, with fresh preferences and a fixed seed.</summary>
public static class Play
{
	public static Player Start(TextWriter output = null, int seed = 1)
	{
		string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Path.GetRandomFileName());
		return new Player(output ?? TextWriter.Null, prefs, seed);
	}

	/// <summary>From the main menu into level n, as a tap on the level select screen does.</summary>
	public static Player Level(int n, TextWriter output = null, int seed = 1)
	{
		Player player = Start(output, seed);
		LevelSelector.NextLevel = n;
		Application.LoadLevel(Scenes.Level);
		player.Step(2);
		return player;
	}

	/// <summary>An object of the scene by name, active or not.</summary>
	public static GameObject Find(string name) { return Host.Objects.First(g => g.name == name); }

	public static T Get<T>(string name) { return Find(name).GetComponent<T>(); }
}
