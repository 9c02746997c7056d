// Stand-in for the Unity 4 engine's player loop: the host side that the example and the tests use to
// do what the engine does. It registers scene builders and placeholder assets, holds the input, runs
// frames in the engine's order and clears everything between runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Prime31;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static string pendingLevel;
		internal static double clock;
		static int frameCount;

		// The input of the frame to come: set by the host before it runs the frame.
		public static Vector3 mousePosition;
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static readonly List<Touch> touches = new List<Touch>();
		internal static HashSet<KeyCode> wasHeld = new HashSet<KeyCode>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double due;
			public int frame;
		}

		// Application.LoadLevel(name) calls build after it has cleared the scene.
		public static void Scene(string name, Action build) { scenes[name] = build; }

		// Resources.Load(name) gives the asset; a GameObject asset is taken out of the scene.
		public static void Asset(string name, Object asset)
		{
			assets[name] = asset;
			if (asset is GameObject go) Unlist(go.transform);
		}

		static void Unlist(Transform t)
		{
			objects.Remove(t.gameObject);
			foreach (Transform child in t.children) Unlist(child);
		}

		public static void Run(float seconds, float step = 1f / 60f)
		{
			for (int i = (int)Math.Ceiling(seconds / step - 1e-3); i > 0; i--) Frame(step);
		}

		// Holds mouse button 0 down over the button's centre for a frame.
		public static void Press(GUITexture button)
		{
			Rect r = button.GetScreenRect();
			mousePosition = new Vector3(r.x + r.width / 2f, r.y + r.height / 2f, 0f);
			held.Add(KeyCode.Mouse0);
			Frame();
		}

		// A press and, a frame later, the release.
		public static void Click(GUITexture button)
		{
			Press(button);
			held.Remove(KeyCode.Mouse0);
			Frame();
		}

		public static void Frame(float step = 1f / 60f)
		{
			frameCount++;
			Time.deltaTime = step * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			GUI.labels.Clear();
			var scripts = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				foreach (Component c in go.components)
					if (c is MonoBehaviour mb) scripts.Add(mb);

			foreach (MonoBehaviour mb in scripts)
			{
				if (mb.awoken || mb.destroyed || !mb.gameObject.activeInHierarchy) continue;
				mb.awoken = true;
				Call(mb, "Awake", null);
				Refresh(mb);
			}
			foreach (MonoBehaviour mb in scripts)
			{
				if (!Live(mb) || mb.started) continue;
				mb.started = true;
				Call(mb, "Start", null);
			}
			foreach (MonoBehaviour mb in scripts) if (Live(mb) && mb.started) Call(mb, "Update", null);
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner != null && (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)) routines.Remove(r);
				else if (r.frame < frameCount && clock >= r.due - 1e-6 && !Step(r)) routines.Remove(r);
			}
			// OnGUI runs once per script per frame here. Unity calls it once for every GUI event,
			// at least for layout and repaint.
			foreach (MonoBehaviour mb in scripts) if (Live(mb) && mb.started) Call(mb, "OnGUI", null);
			Triggers();
			foreach (var d in destroys.ToArray())
			{
				if (d.Value > clock + 1e-6) continue;
				destroys.Remove(d);
				if (d.Key is GameObject go) Kill(go);
				else if (d.Key is Component c && !c.destroyed)
				{
					c.destroyed = true;
					if (c is MonoBehaviour mb) Refresh(mb);
					c.gameObject.components.Remove(c);
				}
			}
			if (pendingLevel != null) Load();
			wasHeld = new HashSet<KeyCode>(held);
		}

		static bool Live(MonoBehaviour mb) { return mb.awoken && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		static void Load()
		{
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray()) if (!go.destroyed && !Root(go).kept) Kill(go);
			Application.loadedLevelName = level;
			if (scenes.TryGetValue(level, out Action build)) build();
		}

		internal static GameObject Root(GameObject go)
		{
			Transform t = go.transform;
			while (t.parent != null) t = t.parent;
			return t.gameObject;
		}

		static void Kill(GameObject go)
		{
			if (go.destroyed) return;
			go.destroyed = true;
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				if (c is MonoBehaviour mb) Refresh(mb);
			}
			objects.Remove(go);
			Transform t = go.transform;
			if (t.parent != null) t.parent.children.Remove(t);
			foreach (Transform child in t.children.ToArray()) Kill(child.gameObject);
		}

		// Calls OnEnable or OnDisable when a script turns live or stops being live.
		internal static void Refresh(MonoBehaviour mb)
		{
			bool live = Live(mb);
			if (live == mb.live) return;
			mb.live = live;
			Call(mb, live ? "OnEnable" : "OnDisable", null);
		}

		internal static void Refresh(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour mb) Refresh(mb);
			foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// The script's own method of that name, private or not, as the engine finds it.
		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
			return methods[(type, name)] = found;
		}

		// An exception in a script is logged and the frame goes on, as in the engine.
		internal static bool Call(MonoBehaviour mb, string name, object value)
		{
			MethodInfo m = Method(mb.GetType(), name);
			if (m == null) return false;
			try
			{
				m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(mb.GetType().Name + "." + name + ": " + e.InnerException);
			}
			return true;
		}

		internal static bool Send(GameObject go, string name, object value)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour mb && Call(mb, name, value)) received = true;
			return received;
		}

		internal static void Start(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			if (Step(r)) routines.Add(r);
		}

		// Runs the action on the next frame, as an outside service's answer would come.
		internal static void Later(Action action) { Start(null, Next(action)); }

		static IEnumerator Next(Action action)
		{
			yield return null;
			action();
		}

		static bool Step(Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				return false;
			}
			// Only WaitForSeconds sets a time here: any other yielded value resumes on the next
			// frame. Unity gives other yield instructions, such as WaitForEndOfFrame or
			// WaitForFixedUpdate, their own timing.
			r.due = r.body.Current is WaitForSeconds w ? clock + w.seconds : 0;
			r.frame = frameCount;
			return true;
		}

		internal static List<Collider> Colliders()
		{
			var list = new List<Collider>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider collider) list.Add(collider);
			return list;
		}

		static void Triggers()
		{
			List<Collider> all = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					// A pair gets OnTriggerEnter when either collider is a trigger and they
					// overlap. Unlike Unity, no Rigidbody is needed on either, and this loop sends
					// no OnTriggerStay or OnTriggerExit.
					if (!(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					Send(a.gameObject, "OnTriggerEnter", b);
					Send(b.gameObject, "OnTriggerEnter", a);
				}
			touching = now;
		}

		public static void Clear()
		{
			foreach (GameObject go in objects.ToArray()) Kill(go);
			assets.Clear();
			destroys.Clear();
			scenes.Clear();
			routines.Clear();
			touching.Clear();
			pendingLevel = null;
			clock = 0;
			frameCount = 0;
			mousePosition = Vector3.zero;
			held.Clear();
			wasHeld.Clear();
			touches.Clear();
			Time.time = Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Screen.width = 1280;
			Screen.height = 720;
			PlayerPrefs.DeleteAll();
			Application.loadedLevelName = "";
			AudioListener.volume = 1f;
			GUI.skin = null;
			GUI.labels.Clear();
			GoogleIAB.Clear();
			IntegerAdsManager.Instance.requests.Clear();
			FB.CompiledFacebookLoader.facebook = null;
		}
	}
}
