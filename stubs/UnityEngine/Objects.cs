// Stand-in for the Unity 4 engine (UnityEngine): objects, components, scripts and transforms.
// Only what the scripts in src/ call; the frame loop that calls the scripts is in Host.cs.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		static bool Gone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !Gone(o); }
		public static bool operator ==(Object a, Object b) { return Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		internal Object Copy() { return (Object)MemberwiseClone(); }

		public static void Destroy(Object obj, float t = 0f) { Host.destroys.Add(new KeyValuePair<Object, double>(obj, Host.clock + t)); }

		public static void DontDestroyOnLoad(Object target)
		{
			Host.Root(target is Component c ? c.gameObject : (GameObject)target).kept = true;
		}

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied here. Unity also takes a component, cloning its
			// whole object and returning the copy's matching component.
			if (!(original is GameObject go)) throw new System.ArgumentException("The Object you want to instantiate is null.");
			GameObject copy = Clone(go, null);
			copy.name = go.name + "(Clone)";
			return copy;
		}

		static GameObject Clone(GameObject source, Transform parent)
		{
			var go = new GameObject(source.name) { tag = source.tag, active = source.active };
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				// This is a shallow copy: a field that points at an object in the source's
				// hierarchy keeps pointing there. Unity redirects such references to the clone's
				// counterparts.
				var copy = (Component)c.Copy();
				// Unity runs Awake on an active clone's scripts inside Instantiate. Here the flags
				// are cleared, so Awake, OnEnable and Start wait for the next Host.Frame.
				if (copy is MonoBehaviour mb) mb.awoken = mb.started = mb.live = false;
				go.Add(copy);
			}
			foreach (Transform child in source.transform.children) Clone(child.gameObject, go.transform);
			return go;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			Add(new Transform());
			Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			Host.Refresh(this);
		}

		public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }

		internal Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) if (c is T found && !c.destroyed) return found;
			return null;
		}

		public void SendMessage(string methodName, object value = null)
		{
			if (!Host.Send(this, methodName, value)) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// This matches the whole name only. Unity's Find also takes a path of names joined by '/'.
		/// </summary>
		public static GameObject Find(string name) { return Host.objects.Find(o => o.name == name && o.activeInHierarchy && !o.destroyed); }
		public static GameObject FindWithTag(string tag) { return Host.objects.Find(o => o.tag == tag && o.activeInHierarchy && !o.destroyed); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get { return on; }
			set { on = value; if (this is MonoBehaviour mb) Host.Refresh(mb); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		// awoken: Awake has run; started: Start has run; live: OnEnable was called last, not OnDisable.
		internal bool awoken, started, live;

		public static void print(object message) { Debug.Log(message); }
		public void StartCoroutine(IEnumerator routine) { Host.Start(this, routine); }
		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Host.Method(GetType(), methodName).Invoke(this, null)); }
		public void Invoke(string methodName, float time) { Host.Start(this, Delay(methodName, time)); }

		IEnumerator Delay(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Host.Call(this, methodName, null);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return up == null ? localPosition : up.position + up.rotation * localPosition; }
			set { localPosition = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position); }
		}

		public Quaternion rotation
		{
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// Keeps the world position and rotation, as the engine does.
		public Transform parent
		{
			get { return up; }
			set
			{
				if (up == value) return;
				Vector3 p = position;
				Quaternion r = rotation;
				if (up != null) up.children.Remove(this);
				up = value;
				if (up != null) up.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			if (d.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(d);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}
}
