// Stand-in for the iTween tween library. Hash builds the argument table; MoveTo, MoveFrom, ScaleTo,
// FadeTo and FadeFrom add a tween to the object that, after "delay" seconds, takes the named axes
// ("x", "y", "z"), the scale or the alpha of its GUITexture to the target over "time" seconds,
// linearly. The From forms start at the given values and go back to the current ones.
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind { Move, Scale, Fade }

	Kind kind;
	Hashtable args;
	double begin;
	float time;
	bool running;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Add(target, Kind.Move, args, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Add(target, Kind.Move, args, true); }
	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, Kind.Scale, args, false); }
	public static void FadeTo(GameObject target, Hashtable args) { Add(target, Kind.Fade, args, false); }
	public static void FadeFrom(GameObject target, Hashtable args) { Add(target, Kind.Fade, args, true); }

	static void Add(GameObject target, Kind kind, Hashtable args, bool fromGiven)
	{
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = Number(args, "time", 1f);
		tween.begin = Time.time + Number(args, "delay", 0f);
		if (!fromGiven) return;
		tween.running = true;
		tween.to = tween.Value();
		tween.from = tween.Target(tween.to);
		tween.Set(tween.from);
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key], CultureInfo.InvariantCulture) : otherwise;
	}

	// The current value with the axes that the arguments name replaced.
	Vector3 Target(Vector3 current)
	{
		if (kind == Kind.Fade) return new Vector3(Number(args, "alpha", current.x), 0f, 0f);
		return new Vector3(Number(args, "x", current.x), Number(args, "y", current.y), Number(args, "z", current.z));
	}

	Vector3 Value()
	{
		if (kind == Kind.Move) return transform.position;
		if (kind == Kind.Scale) return transform.localScale;
		return guiTexture != null ? new Vector3(guiTexture.color.a, 0f, 0f) : Vector3.zero;
	}

	void Set(Vector3 value)
	{
		if (kind == Kind.Move) transform.position = value;
		else if (kind == Kind.Scale) transform.localScale = value;
		else if (guiTexture != null) guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, value.x);
	}

	void Update()
	{
		if (Time.time < begin) return;
		if (!running)
		{
			running = true;
			from = Value();
			to = Target(from);
		}
		float done = time > 0f ? Mathf.Clamp01((float)(Time.time - begin) / time) : 1f;
		Set(Vector3.Lerp(from, to, done));
		if (done >= 1f) Destroy(this);
	}
}
