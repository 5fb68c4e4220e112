using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// A fresh start of the game for each test: an empty world with the example's scenes, and what the game
/// prints caught for reading.
/// </summary>
public abstract class World {

	protected readonly StringWriter log = new StringWriter ();

	protected World () {
		System.Console.SetOut (log);
		PlayerLoop.Reset ();
		Scenes.registerAll ();
		GameConstants.activeLevel = 1;
		GameConstants.activeCharacter = 1;
		GameConstants.rateUsCount = 0;
		GameConstants.privacyCount = 0;
		Scenes.inspector.Clear ();
		play ("load MainMenu");
	}

	protected static void play (params string[] commands) {
		foreach (string command in commands) {
			Program.run (command);
		}
	}

	/// <summary>A mission loaded as the level selection loads it, past mission 1's cutscene.</summary>
	protected static void mission (int level) {
		GameConstants.activeLevel = level;
		play ("load GamePlay");
		if (level == 1) {
			play ("tap GamePlayManager.skipStartCS", "wait 1");
		}
	}

	protected static bool shown (string name) => find (name).activeInHierarchy;
	protected int count (string text) => log.ToString ().Split (text).Length - 1;
	protected static GameObject find (string name) => Program.find (name);
	protected static T get<T> () => Object.FindObjectOfType<T> ();
}
