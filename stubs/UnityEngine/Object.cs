// Stand-in for the Unity engine: objects in the scene, their components and their positions.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>Clones a prefab with its children and own copies of its components, then wakes it.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Objects from the clone onward get Awake; the rotation argument is ignored here,
			// unlike Unity, which applies it.
			int first = Host.objects.Count;
			GameObject copy = ((GameObject)original).Clone(null);
			copy.transform.position = position;
			Host.Awake(first);
			return copy;
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).kept = true;
		}

		public static Object[] FindObjectsOfType(Type type) {
			List<Object> found = new List<Object>();
			foreach (GameObject g in Host.objects)
				if (g.activeInHierarchy)
					found.AddRange(g.components.FindAll(type.IsInstanceOfType));
			return found.ToArray();
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept;
		public Transform transform { get; private set; }

		/// <summary>Created in the current scene.</summary>
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			// No Awake is sent here, unlike Unity, which calls Awake on a new script at once when
			// its object is active.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(c => c is T);
		}

		public void SetActive(bool value) {
			// Only sets the flag; unlike Unity, no OnEnable or OnDisable is sent.
			active = value;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		/// <summary>Finds active objects only.</summary>
		public static GameObject Find(string name) {
			return Host.objects.Find(g => g.name == name && g.activeInHierarchy);
		}

		internal bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal GameObject root {
			get { return transform.parent == null ? this : transform.parent.gameObject.root; }
		}

		/// <summary>Sends a message to the scripts of an active object, by name, whether private or public.</summary>
		internal void Send(string message, params object[] args) {
			if (!activeInHierarchy)
				return;
			foreach (Component c in components.ToArray()) {
				MonoBehaviour script = c as MonoBehaviour;
				if (script != null)
					script.Call(message, args);
			}
		}

		internal GameObject Clone(Transform parent) {
			GameObject copy = new GameObject(name);
			copy.active = active;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			foreach (Component c in components)
				if (!(c is Transform))
					copy.components.Add(c.CopyTo(copy));
			foreach (Transform child in transform.children)
				child.gameObject.Clone(copy.transform);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		/// <summary>Its own copy, every field copied, on another object.</summary>
		internal Component CopyTo(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Transform : Component {
		internal Vector3 localPosition;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		/// <summary>World position: a child follows its parent.</summary>
		public Vector3 position {
			// Only offsets are added: a parent's rotation and scale play no part here, unlike
			// Unity.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Keeps the world position.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public void Translate(Vector3 translation) {
			position = position + translation;
		}

		public Transform FindChild(string name) {
			return children.Find(c => c.name == name);
		}
	}
}
