// Stand-in for the game engine (UnityEngine): the runtime that the real engine hides. It keeps the
// scene's objects, calls the MonoBehaviour messages by reflection (Awake, OnEnable, Start, Update,
// OnGUI, OnDisable), runs coroutines, clones and destroys objects and loads scenes the host builds.
// The host (the start) drives it with Frame(); nothing here is the game's own logic.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly HashSet<Behaviour> awoken = new HashSet<Behaviour>();
		static readonly HashSet<Behaviour> started = new HashSet<Behaviour>();
		static readonly HashSet<Behaviour> enabledNow = new HashSet<Behaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static bool loading;
		internal static bool buildingAsset;
		public static float frameTime = 1f / 30f;
		/// <summary>Scene builders by name, for Application.LoadLevelAsync.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string loadedScene;

		/// <summary>Forgets every object and coroutine: a new engine run (used by tests).</summary>
		public static void Reset()
		{
			foreach (var go in objects) go.destroyed = true;
			errors.Clear(); GUI.drawn.Clear(); objects.Clear(); awoken.Clear(); started.Clear(); enabledNow.Clear(); coroutines.Clear();
			Time.time = 0; Time.levelLoadTime = 0; Application.pendingLoads.Clear();
			Application.reachable = true; Application.quitRequested = false; loading = false;
		}

		/// <summary>Objects made inside build() are assets (prefabs): out of the scene, no messages.</summary>
		public static GameObject Asset(Func<GameObject> build)
		{
			buildingAsset = true;
			try { return build(); } finally { buildingAsset = false; }
		}

		/// <summary>Builds a scene as loading it would: objects are made and wired, then woken together.</summary>
		public static void LoadScene(string sceneName, Action build)
		{
			foreach (var go in Roots().ToList())
				if (!go.keepOnLoad) Destroy(go);
			loadedScene = sceneName;
			Time.levelLoadTime = Time.time;
			loading = true;
			try { build(); } finally { loading = false; }
			foreach (var go in objects.ToList())
				if (!go.isAsset && !go.destroyed && go.activeInHierarchy) Wake(go);
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		public static IEnumerable<GameObject> Roots()
		{
			return objects.Where(o => !o.destroyed && !o.isAsset && o.transform.parent == null).ToList();
		}

		/// <summary>After an object's active state changed: wakes, enables or disables its subtree.</summary>
		internal static void ActiveChanged(GameObject go)
		{
			if (go.isAsset || loading || go.destroyed) return;
			foreach (var g in go.transform.Walk().ToList())
				foreach (var b in g.components.OfType<Behaviour>().ToList())
				{
					if (g.activeInHierarchy) Activate(b);
					else Deactivate(b);
				}
		}

		static void Wake(GameObject go)
		{
			foreach (var b in go.components.OfType<Behaviour>().ToList()) Activate(b);
		}

		static void Activate(Behaviour b)
		{
			if (b.destroyed || b.gameObject.destroyed || !b.gameObject.activeInHierarchy) return;
			if (awoken.Add(b)) Call(b, "Awake");
			if (b.enabled && b.gameObject.activeInHierarchy && enabledNow.Add(b)) Call(b, "OnEnable");
		}

		static void Deactivate(Behaviour b)
		{
			coroutines.RemoveAll(c => c.owner == b);
			if (enabledNow.Remove(b)) Call(b, "OnDisable");
		}

		internal static void Added(Component c)
		{
			if (c is Behaviour b && !c.gameObject.isAsset && !loading) Activate(b);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b.gameObject == null || b.gameObject.isAsset || loading) return;
			if (b.enabled) Activate(b);
			else if (enabledNow.Remove(b)) Call(b, "OnDisable");
		}

		internal static void Removed(Component c)
		{
			if (c is Behaviour b) Deactivate(b);
		}

		/// <summary>Calls a message method (public or private) if the component has it.</summary>
		public static object Call(Component c, string method, object arg = null)
		{
			for (var t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
				if (m == null) continue;
				var args = m.GetParameters().Length == 0 ? new object[0] : new[] { arg };
				object result;
				try { result = m.Invoke(c, args); }
				catch (TargetInvocationException e) { Report(c, method, e.InnerException); return null; }
				// Any message method that returns an IEnumerator is started as a coroutine here,
				// Update included, whereas Unity runs only Start and a few event messages as
				// coroutines and not Awake or Update.
				if (result is IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
				return result;
			}
			return null;
		}

		/// <summary>Exceptions thrown by scripts, as the engine's console would show them; the frame goes on.</summary>
		public static readonly List<Exception> errors = new List<Exception>();

		static void Report(Component c, string method, Exception e)
		{
			errors.Add(e);
			Debug.LogError(e.GetType().Name + " in " + c + "." + method + ": " + e.Message + "\n" + e.StackTrace);
		}

		/// <summary>One frame: Start for new behaviours, Update, the waiting coroutines, then OnGUI.</summary>
		public static void Frame()
		{
			// Unlike Unity, FixedUpdate and LateUpdate are never called, and OnGUI runs once per
			// frame rather than once for each GUI event.
			Time.deltaTime = frameTime;
			Time.time += frameTime;
			WWW.Settle();
			var live = objects.Where(o => !o.destroyed && !o.isAsset && o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
			foreach (var b in live)
				if (!b.destroyed && b.isActiveAndEnabled && started.Add(b)) Call(b, "Start");
			foreach (var b in live)
				if (!b.destroyed && b.isActiveAndEnabled) Call(b, "Update");
			foreach (var co in coroutines.ToList())
				if (coroutines.Contains(co) && co.Ready()) Step(co);
			GUI.drawn.Clear();
			foreach (var b in live)
				if (!b.destroyed && b.isActiveAndEnabled) Call(b, "OnGUI");
			foreach (var pending in Application.pendingLoads.ToList())
			{
				pending.progress = 0.9f;
				if (pending.allowSceneActivation)
				{
					Application.pendingLoads.Remove(pending);
					LoadScene(pending.sceneName, scenes[pending.sceneName]);
					pending.isDone = true;
				}
			}
			objects.RemoveAll(o => o.destroyed);
			// Unity writes PlayerPrefs only on Save or when the application quits; here the file
			// is rewritten at the end of each frame that changed them.
			PlayerPrefs.Flush();
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void Stop(MonoBehaviour owner, IEnumerator routine)
		{
			coroutines.RemoveAll(c => c.owner == owner && (routine == null || c.stack.Contains(routine)));
		}

		static void Step(Coroutine co)
		{
			co.wait = null;
			while (co.stack.Count > 0)
			{
				var top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					Report(co.owner, "coroutine", e);
					co.stack.Clear();
					break;
				}
				if (!more)
				{
					co.stack.Pop();
					continue;
				}
				var y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				if (y is WaitForSeconds w) co.wait = Time.time + w.seconds - frameTime / 2;
				else co.wait = y ?? new object();
				co.waitFrame = Time.time;
				return;
			}
			co.done = true;
			coroutines.Remove(co);
		}

		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<object, object>();
			bool asset = buildingAsset;
			buildingAsset = true;
			GameObject copy;
			try { copy = CopyTree(original, null, map); } finally { buildingAsset = asset; }
			foreach (var pair in map.ToList())
				if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component) pair.Value, map);
			foreach (var go in copy.transform.Walk()) go.isAsset = asset;
			copy.name = original.name + "(Clone)";
			if (!asset && !loading && copy.activeInHierarchy)
				foreach (var go in copy.transform.Walk().ToList())
					if (go.activeInHierarchy) Wake(go);
			return copy;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(src.name) { selfActive = src.selfActive, tag = src.tag };
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localScale = src.transform.localScale;
			go.transform.localRotation = src.transform.localRotation;
			if (parent != null) { go.transform.SetParentSilently(parent); }
			foreach (var c in src.components.Skip(1))
			{
				var cc = (Component) Activator.CreateInstance(c.GetType());
				cc.gameObject = go;
				go.components.Add(cc);
				map[c] = cc;
			}
			foreach (var child in src.transform.children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			for (var t = src.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Game scripts keep what the inspector keeps: public and [SerializeField] fields.
					bool serialized = (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) && (f.Attributes & FieldAttributes.NotSerialized) == 0;
					if (!serialized && t.Assembly != typeof(Engine).Assembly) continue;
					var v = f.GetValue(src);
					// A field that holds a plain object not found in the map, such as an instance
					// of a serializable class, is shared by reference with the original, whereas
					// Unity's serialization gives the clone its own copy.
					if (v != null && map.TryGetValue(v, out var mapped)) v = mapped;
					else if (v is Array a && !(v is string))
					{
						var na = (Array) a.Clone();
						for (int i = 0; i < na.Length; i++)
						{
							var e = na.GetValue(i);
							if (e != null && map.TryGetValue(e, out var me)) na.SetValue(me, i);
						}
						v = na;
					}
					else if (v is System.Collections.IList list && v.GetType().IsGenericType)
					{
						var nl = (System.Collections.IList) Activator.CreateInstance(v.GetType());
						foreach (var e in list) nl.Add(e != null && map.TryGetValue(e, out var me) ? me : e);
						v = nl;
					}
					f.SetValue(dst, v);
				}
			if (src is Behaviour b) ((Behaviour) dst).SetEnabledSilently(b.enabled);
		}

		internal static void Destroy(GameObject go)
		{
			// Unity defers destruction to the end of the frame and calls OnDestroy; here the
			// subtree is marked destroyed at once, right after OnDisable, and OnDestroy is never
			// called.
			if (go.destroyed) return;
			foreach (var g in go.transform.Walk().ToList())
			{
				foreach (var b in g.components.OfType<Behaviour>()) Deactivate(b);
				g.destroyed = true;
				foreach (var c in g.components) c.destroyed = true;
			}
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		}
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float waitFrame;
		internal bool done;

		internal bool Ready()
		{
			if (waitFrame >= Time.time) return false;
			switch (wait)
			{
				case float until: return Time.time >= until;
				case WWW www: return www.isDone;
				case AsyncOperation op: return op.isDone;
				case Coroutine other: return other.done;
				default: return true;
			}
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Start(this, routine); }
		public void StopCoroutine(IEnumerator routine) { Engine.Stop(this, routine); }
		public void StopAllCoroutines() { Engine.Stop(this, null); }
		public static void print(object message) { Debug.Log(message); }
	}
}
