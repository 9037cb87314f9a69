// Stand-in for iTween: MoveTo/MoveBy, RotateTo/RotateBy/RotateAdd, ScaleTo/ScaleFrom driven by an
// argument table (iTween.Hash; names in any case). Each call adds one tween to the object: after its
// "delay" it goes from the values it then finds to the target over "time" seconds (1 by default),
// on the game clock or, with "ignoretimescale", the unscaled one. Easing is linear. "looptype"
// "loop" starts it again and "pingpong" goes back and forth, forever; otherwise it ends on the
// target and sends "oncomplete" to "oncompletetarget" (or its own object).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind { Move, Rotate, Scale }

	Kind kind;
	Hashtable args;
	bool relative;
	bool local;
	float delay;
	float duration;
	string loop;
	bool unscaled;
	float elapsed;
	bool running;
	Vector3 from;
	Vector3 to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[((string)args[i]).ToLowerInvariant()] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Move, false);
	}

	public static void MoveBy(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Move, true);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Rotate, false);
	}

	// Amounts are in whole turns: 0.25 is a quarter turn.
	public static void RotateBy(GameObject target, Hashtable args)
	{
		Hashtable degrees = Clean(args);
		foreach (string axis in new[] { "x", "y", "z" })
			if (degrees.ContainsKey(axis)) degrees[axis] = Number(degrees[axis]) * 360f;
		Launch(target, degrees, Kind.Rotate, true);
	}

	// Amounts are in degrees.
	public static void RotateAdd(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Rotate, true);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Scale, false);
	}

	// Puts the object at the given scale at once and tweens it back to the scale it had.
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Hashtable back = Clean(args);
		Vector3 original = target.transform.localScale;
		target.transform.localScale = Target(back, original);
		back["x"] = original.x;
		back["y"] = original.y;
		back["z"] = original.z;
		Launch(target, back, Kind.Scale, false);
	}

	static Hashtable Clean(Hashtable args)
	{
		Hashtable table = new Hashtable();
		foreach (DictionaryEntry entry in args) table[((string)entry.Key).ToLowerInvariant()] = entry.Value;
		return table;
	}

	static float Number(object value)
	{
		return Convert.ToSingle(value);
	}

	static bool Flag(Hashtable args, string name)
	{
		return args.ContainsKey(name) && (bool)args[name];
	}

	// The target, axis by axis, over the values given; "position" gives all three.
	static Vector3 Target(Hashtable args, Vector3 current)
	{
		if (args.ContainsKey("position")) return (Vector3)args["position"];
		return new Vector3(args.ContainsKey("x") ? Number(args["x"]) : current.x,
						   args.ContainsKey("y") ? Number(args["y"]) : current.y,
						   args.ContainsKey("z") ? Number(args["z"]) : current.z);
	}

	static void Launch(GameObject target, Hashtable args, Kind kind, bool relative)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = Clean(args);
		tween.kind = kind;
		tween.relative = relative;
		tween.local = Flag(tween.args, "islocal");
		tween.unscaled = Flag(tween.args, "ignoretimescale");
		tween.delay = tween.args.ContainsKey("delay") ? Number(tween.args["delay"]) : 0f;
		tween.duration = tween.args.ContainsKey("time") ? Number(tween.args["time"]) : 1f;
		tween.loop = tween.args.ContainsKey("looptype") ? ((string)tween.args["looptype"]).ToLowerInvariant() : "none";
	}

	Vector3 Current
	{
		get
		{
			if (kind == Kind.Scale) return transform.localScale;
			if (kind == Kind.Rotate) return local ? transform.localEulerAngles : transform.eulerAngles;
			return local ? transform.localPosition : transform.position;
		}
		set
		{
			if (kind == Kind.Scale) transform.localScale = value;
			else if (kind == Kind.Rotate && local) transform.localEulerAngles = value;
			else if (kind == Kind.Rotate) transform.eulerAngles = value;
			else if (local) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update()
	{
		elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
		if (elapsed < delay) return;
		if (!running)
		{
			running = true;
			from = Current;
			to = relative ? from + Target(args, Vector3.zero) : Target(args, from);
		}
		float t = duration > 0f ? (elapsed - delay) / duration : 1f;
		if (loop == "loop") t = t % 1f;
		else if (loop == "pingpong") t = Mathf.PingPong(t, 1f);
		else if (t >= 1f)
		{
			Current = to;
			Destroy(this);
			if (args.ContainsKey("oncomplete"))
			{
				GameObject receiver = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
				receiver.SendMessage((string)args["oncomplete"], null, SendMessageOptions.DontRequireReceiver);
			}
			return;
		}
		Current = Vector3.Lerp(from, to, t);
	}
}
