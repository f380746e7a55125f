using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Drives the start program, as a user would, through its own commands.</summary>
static class Game {
	/// <summary>Starts on the shipped levels, or on a Resources folder of the test's own holding these levels.</summary>
	public static void Start(params string[] levels) {
		Console.SetError(TextWriter.Null);
		Host.resources = Path.Combine(AppContext.BaseDirectory, "Resources");
		if (levels.Length > 0) {
			Host.resources = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(Path.Combine(Host.resources, "Levels"));
			for (int i = 0; i < levels.Length; i++)
				File.WriteAllText(Path.Combine(Host.resources, "Levels", "Test" + i + ".txt"), levels[i]);
		}
		Program.Start();
	}

	/// <summary>Past the intro and into the game on a level of the test's own.</summary>
	public static void Play(string level) {
		Start(level);
		Run("wait 5", "click Play!", "wait 0.05");
	}

	public static string Run(params string[] commands) {
		string printed = "";
		foreach (string command in commands)
			printed += Program.Run(command);
		return printed;
	}

	public static Vector3 At(string name) {
		return GameObject.Find(name).transform.position;
	}

	public static void Near(Vector3 expected, Vector3 actual, float tolerance = 1e-3f) {
		Assert.True(Math.Abs(expected.x - actual.x) < tolerance && Math.Abs(expected.y - actual.y) < tolerance,
			"expected " + expected + ", was " + actual);
	}
}
