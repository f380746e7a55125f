// Stand-in for the Unity engine: scene loading, resources, input, the immediate-mode GUI and the log.
using System;
using System.IO;

namespace UnityEngine {
	public static class Application {
		/// <summary>Carried out at the end of the frame.</summary>
		public static void LoadLevel(int index) {
			Host.pendingLevel = index;
		}

		public static bool isLoadingLevel { get { return Host.loading; } }
		public static int loadedLevel { get { return Host.loadedLevel; } }
	}

	/// <summary>Text files under the Resources folder; "Levels/Level1" is Resources/Levels/Level1.txt.</summary>
	public static class Resources {
		public static Object Load(string path) {
			string full = Path.Combine(Host.resources, path);
			string folder = Path.GetDirectoryName(full);
			if (!Directory.Exists(folder))
				return null;
			string[] files = Directory.GetFiles(folder, Path.GetFileName(full) + ".*");
			return files.Length == 0 ? null : Read(files[0]);
		}

		/// <summary>Sorted by name.</summary>
		public static Object[] LoadAll(string path) {
			string folder = Path.Combine(Host.resources, path);
			string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
			Array.Sort(files, StringComparer.Ordinal);
			return Array.ConvertAll(files, Read);
		}

		static Object Read(string file) {
			return new TextAsset { name = Path.GetFileNameWithoutExtension(file), text = File.ReadAllText(file) };
		}
	}

	/// <summary>Keys pressed by the host last for one frame; axes hold until the host changes them.</summary>
	public static class Input {
		public static bool GetKeyDown(KeyCode key) {
			return Host.keys.Contains(key);
		}

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && Host.keys.Contains(KeyCode.Mouse0);
		}

		public static bool anyKeyDown { get { return Host.keys.Count > 0; } }

		public static float GetAxis(string axisName) {
			float value;
			Host.axes.TryGetValue(axisName, out value);
			return value;
		}
	}

	/// <summary>Each call records what it drew this frame in Host.drawn.</summary>
	public static class GUI {
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) {
			Host.drawn.Add("scroll view");
			return scrollPosition;
		}

		public static void EndScrollView() {
		}

		/// <summary>The host's pending choice, else the current one.</summary>
		public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount) {
			Host.drawn.Add("list: " + string.Join(", ", texts));
			return Host.choice ?? selected;
		}

		/// <summary>True when the host clicked this label.</summary>
		public static bool Button(Rect position, string text) {
			Host.drawn.Add(text);
			return text == Host.click;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.Error.WriteLine(message);
		}
	}
}
