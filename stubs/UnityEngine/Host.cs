// Stand-in for the Unity engine: the host's side. It holds the scene's state, builds scenes with the
// program's builders, runs frames, 2D physics and coroutines, and takes the keys, axes and clicks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class Host {
		/// <summary>The Resources folder, beside the program unless the host points it elsewhere.</summary>
		public static string resources = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		/// <summary>The button label clicked and the list entry picked, for the next frame.</summary>
		public static string click;
		public static int? choice;
		/// <summary>What the GUI drew in the last frame.</summary>
		public static readonly List<string> drawn = new List<string>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static int pendingLevel = -1, loadedLevel = -1;
		internal static bool loading;
		static Action[] scenes;
		static long frame;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<Transform, Vector3> lastPositions = new Dictionary<Transform, Vector3>();
		static HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double resumeAt;
		}

		static double time { get { return frame / 60.0; } }

		/// <summary>Clears everything, then loads scene 0; sceneBuilders[i] builds scene i.</summary>
		public static void Start(params Action[] sceneBuilders) {
			objects.Clear();
			routines.Clear();
			keys.Clear();
			axes.Clear();
			drawn.Clear();
			click = null;
			choice = null;
			frame = 0;
			scenes = sceneBuilders;
			Application.LoadLevel(0);
			Load();
		}

		/// <summary>Holds an object and its children outside the scene, as a prefab.</summary>
		public static void Prefab(GameObject original) {
			objects.Remove(original);
			foreach (Transform child in original.transform.children)
				Prefab(child.gameObject);
		}

		public static void Press(KeyCode key) {
			keys.Add(key);
		}

		/// <summary>One frame; a scene load asked for in it is carried out at its end, before the next.</summary>
		public static void Frame() {
			for (int i = 0; i < objects.Count; i++)
				foreach (Component c in objects[i].components.ToArray()) {
					MonoBehaviour script = c as MonoBehaviour;
					if (script != null && !script.started && objects[i].activeInHierarchy) {
						script.started = true;
						script.Call("Start");
					}
				}
			Physics();
			Broadcast("Update");
			foreach (Routine routine in routines.ToArray())
				if (time >= routine.resumeAt - 1e-9)
					Step(routine);
			drawn.Clear();
			Broadcast("OnGUI");
			keys.Clear();
			click = null;
			choice = null;
			frame++;
			Load();
		}

		internal static void Awake(int first) {
			for (int i = first; i < objects.Count; i++)
				objects[i].Send("Awake");
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps) {
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine) {
			if (!routine.steps.MoveNext()) {
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.resumeAt = time + (wait == null ? 1 / 60.0 : wait.seconds);
		}

		static void Broadcast(string message) {
			foreach (GameObject g in objects.ToArray())
				g.Send(message);
		}

		/// <summary>Destroys every object not kept, then builds the pending scene.</summary>
		static void Load() {
			if (pendingLevel < 0)
				return;
			loading = true;
			objects.RemoveAll(g => !g.root.kept);
			routines.RemoveAll(r => !objects.Contains(r.owner.gameObject));
			lastPositions.Clear();
			touching.Clear();
			int first = objects.Count;
			scenes[pendingLevel]();
			loadedLevel = pendingLevel;
			pendingLevel = -1;
			Awake(first);
			loading = false;
		}

		/// <summary>
		/// Boxes that overlap: with a trigger among them, both get OnTriggerEnter2D on the first frame
		/// and OnTriggerStay2D on every frame; two solids send back whichever moved since the last frame.
		/// </summary>
		static void Physics() {
			List<BoxCollider2D> boxes = new List<BoxCollider2D>();
			foreach (GameObject g in objects)
				if (g.activeInHierarchy && g.GetComponent<BoxCollider2D>() != null)
					boxes.Add(g.GetComponent<BoxCollider2D>());
			HashSet<Tuple<Collider2D, Collider2D>> now = new HashSet<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++) {
					BoxCollider2D a = boxes[i], b = boxes[j];
					Vector3 pa = a.transform.position, pb = b.transform.position;
					if (Math.Abs(pa.x - pb.x) >= (a.size.x + b.size.x) / 2 || Math.Abs(pa.y - pb.y) >= (a.size.y + b.size.y) / 2)
						continue;
					if (a.isTrigger || b.isTrigger) {
						Tuple<Collider2D, Collider2D> pair = Tuple.Create<Collider2D, Collider2D>(a, b);
						now.Add(pair);
						if (!touching.Contains(pair)) {
							a.gameObject.Send("OnTriggerEnter2D", b);
							b.gameObject.Send("OnTriggerEnter2D", a);
						}
						a.gameObject.Send("OnTriggerStay2D", b);
						b.gameObject.Send("OnTriggerStay2D", a);
					}
					else {
						GoBack(a.transform);
						GoBack(b.transform);
					}
				}
			touching = now;
			lastPositions.Clear();
			foreach (BoxCollider2D box in boxes)
				lastPositions[box.transform] = box.transform.position;
		}

		static void GoBack(Transform moved) {
			Vector3 last;
			if (lastPositions.TryGetValue(moved, out last))
				moved.position = last;
		}
	}
}
