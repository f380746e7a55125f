// Stand-in for the Unity engine: scripts, coroutines and the other components the game uses.
using System.Collections;
using System.Reflection;

namespace UnityEngine {
	public class MonoBehaviour : Component {
		internal bool started;

		public static void print(object message) {
			Debug.Log(message);
		}

		/// <summary>Runs the named IEnumerator method up to its first yield, then on the game clock.</summary>
		public void StartCoroutine(string methodName) {
			Host.StartCoroutine(this, (IEnumerator)Call(methodName));
		}

		/// <summary>Calls a method by name, if the script has one; what it throws is logged, as the engine does.</summary>
		internal object Call(string method, params object[] args) {
			MethodInfo found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found == null)
				return null;
			try {
				return found.Invoke(this, args);
			}
			catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
				return null;
			}
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class Material : Object {
	}

	public class Renderer : Component {
		public Material material;
	}

	public class Collider2D : Component {
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size;
	}

	public class GUIText : Component {
		public string text;
	}

	public class TextAsset : Object {
		internal string text;

		public override string ToString() {
			return text;
		}
	}

	/// <summary>Orthographic, looking along z.</summary>
	public class Camera : Component {
		public float orthographicSize = 5;

		/// <summary>The current scene's camera.</summary>
		public static Camera main {
			get {
				foreach (GameObject g in Host.objects)
					if (g.GetComponent<Camera>() != null && g.activeInHierarchy)
						return g.GetComponent<Camera>();
				return null;
			}
		}

		public Vector3 ViewportToWorldPoint(Vector3 position) {
			float aspect = (float)Screen.width / Screen.height;
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (position.x - .5f) * 2 * orthographicSize * aspect,
			                   eye.y + (position.y - .5f) * 2 * orthographicSize, eye.z + position.z);
		}
	}
}
