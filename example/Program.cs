/*
 * Reads commands from standard input, one a line, and runs each through Run, writing what it
 * returns; when a command throws, only the exception's message is printed and reading goes on.
 * Frames run at 60 a second, so wait turns seconds into a count of frames. Click, select and key
 * set an input and then run exactly one frame, which uses that input and clears it. Axis sets a
 * value that stays until changed, and runs no frame.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's part: holds the scenes, loads scene 0 and drives frames, keys, axes and the menu from
/// commands read one a line.
/// </summary>
public static class Program {
	public static void Main() {
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) {
			try {
				Console.Write(Run(line));
			}
			catch (Exception e) {
				Console.WriteLine(e.Message);
			}
		}
	}

	/// <summary>Loads scene 0 and runs its first frame, at game time 0.</summary>
	public static void Start() {
		Host.Start(Scenes.Start, Scenes.Game, Scenes.Menu);
		Host.Frame();
	}

	/// <summary>Runs one command; returns what it prints.</summary>
	public static string Run(string line) {
		string[] words = line.Trim().Split(' ');
		// Everything after the first word, so a button label with spaces, such as "Play Again",
		// stays whole.
		string rest = line.Trim().Substring(words[0].Length).Trim();
		switch (words[0]) {
		case "wait":
			// Rounds to whole frames: "wait 0.05" runs 3 frames and "wait 5" runs 300.
			for (int frames = (int)Math.Round(double.Parse(rest, CultureInfo.InvariantCulture) * 60); frames > 0; frames--)
				Host.Frame();
			return "";
		case "click":
			Host.click = rest;
			break;
		case "select":
			Host.choice = int.Parse(rest);
			break;
		case "key":
			Host.Press((KeyCode)Enum.Parse(typeof(KeyCode), rest));
			break;
		case "axis":
			// Only words[1] and words[2] are read, so "axis Horizontalp1 1" sets that axis to 1.
			Host.axes[words[1]] = float.Parse(words[2], CultureInfo.InvariantCulture);
			return "";
		case "show":
			return Show();
		default:
			return "unknown command: " + line + "\n";
		}
		// The one frame that sees the click, choice or key; the host clears them at the end of it.
		Host.Frame();
		return "";
	}

	static string Show() {
		GUIScript gui = GameObject.Find("Menu GUI").GetComponent<GUIScript>();
		StringBuilder text = new StringBuilder();
		text.AppendLine("scene " + Application.loadedLevel + ", state " + gui.currentState + ", gameOver " + gui.gameOver);
		foreach (GUIText shown in UnityEngine.Object.FindObjectsOfType(typeof(GUIText)))
			text.AppendLine("text: " + shown.text);
		text.AppendLine("controls: " + string.Join(" | ", Host.drawn));
		string[] levels = (string[])gui.levels.Clone();
		// Brackets the selected level only when its index is inside the list.
		if (gui.selectedFile < levels.Length)
			levels[gui.selectedFile] = "[" + levels[gui.selectedFile] + "]";
		text.AppendLine("levels: " + string.Join(", ", levels));
		foreach (string name in new[] { "Player1", "Player2", "Candy" }) {
			GameObject thing = GameObject.Find(name);
			if (thing != null)
				text.AppendLine(name + " at " + thing.transform.position);
		}
		return text.ToString();
	}
}
