// Stand-in for the game engine (UnityEngine): the GameObject tree and its components.
// Plain C#: only the members the game's scripts call, plus what the host needs to build scenes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>
		/// Unity also overloads == so that a destroyed object compares equal to null; here only
		/// this conversion to bool sees destruction, and obj == null stays false after Destroy.
		/// </summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.IsDestroyed(); }

		internal virtual bool IsDestroyed() { return false; }

		public static Object Instantiate(Object original)
		{
			if (original is GameObject go) return Engine.Clone(go);
			if (original is Component c) return Engine.Clone(c.gameObject).GetComponent(c.GetType());
			return original;
		}

		public static void Destroy(Object obj)
		{
			// Destroy takes effect at once here, while Unity waits until the end of the current
			// frame.
			if (obj is GameObject go) Engine.Destroy(go);
			else if (obj is Component c) c.gameObject.RemoveComponent(c);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool selfActive = true;
		internal bool destroyed;
		internal bool isAsset;
		internal bool keepOnLoad;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			isAsset = Engine.buildingAsset;
			components.Add(new Transform { gameObject = this });
			Engine.Register(this);
		}

		public Transform transform { get { return (Transform) components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy
		{
			get { return selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		internal override bool IsDestroyed() { return destroyed; }

		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			selfActive = value;
			Engine.ActiveChanged(this);
		}

		public T AddComponent<T>() where T : Component { return (T) AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			var c = (Component) Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		internal void RemoveComponent(Component c)
		{
			Engine.Removed(c);
			components.Remove(c);
			c.destroyed = true;
		}

		public T GetComponent<T>() { return (T) (object) GetComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public T GetComponentInChildren<T>()
		{
			foreach (var go in transform.Walk())
			{
				if (!go.activeInHierarchy) continue;
				var c = go.GetComponent(typeof(T));
				if (c != null) return (T) (object) c;
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return transform.Walk().Where(g => includeInactive || g.activeInHierarchy)
				.SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		public void SendMessage(string method) { SendMessage(method, null); }

		public void SendMessage(string method, object value)
		{
			// A message that no component receives is ignored silently, unlike Unity's default
			// SendMessageOptions.RequireReceiver, which logs an error.
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour) Engine.Call(c, method, value);
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				var parts = name.Trim('/').Split('/');
				foreach (var root in Engine.Roots())
					if (root.name == parts[0])
					{
						var t = root.transform.Find(string.Join("/", parts.Skip(1)));
						if (parts.Length == 1) t = root.transform;
						if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
					}
				return null;
			}
			foreach (var root in Engine.Roots())
				foreach (var go in root.transform.Walk())
					if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool destroyed;
		internal override bool IsDestroyed() { return destroyed || (gameObject != null && gameObject.destroyed); }

		public Transform transform { get { return gameObject.transform; } }
		public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string method) { gameObject.SendMessage(method); }
		public void SendMessage(string method, object value) { gameObject.SendMessage(method, value); }
		public override string ToString() { return gameObject == null ? GetType().Name : gameObject.name + " (" + GetType().Name + ")"; }
	}

	public class Transform : Component, System.Collections.IEnumerable
	{
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public void SetParent(Transform value)
		{
			// Unity's SetParent keeps the world position by default; this one keeps localPosition,
			// so the world position shifts to be relative to the new parent.
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this);
			Engine.ActiveChanged(gameObject);
		}

		internal void SetParentSilently(Transform value)
		{
			parentTransform = value;
			value.children.Add(this);
		}

		public Vector3 position
		{
			// World position is only the sum of local positions, whereas Unity also applies each
			// parent's rotation and scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// This returns the local rotation only, whereas Unity composes it with the parents'
		/// rotations.
		/// </summary>
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (var part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public Transform FindChild(string path) { return Find(path); }

		public void Translate(Vector3 delta) { localPosition += delta; }

		internal IEnumerable<GameObject> Walk()
		{
			yield return gameObject;
			foreach (var c in children.ToArray())
				foreach (var g in c.Walk()) yield return g;
		}

		public System.Collections.IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class Behaviour : Component
	{
		private bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				Engine.EnabledChanged(this);
			}
		}
		internal void SetEnabledSilently(bool value) { isEnabled = value; }
		public bool isActiveAndEnabled { get { return isEnabled && gameObject != null && gameObject.activeInHierarchy; } }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
}
