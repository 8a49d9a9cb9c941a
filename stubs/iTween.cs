// Working replacement for the iTween plug-in, written from its callers in src/: MoveTo, RotateTo and
// ScaleTo with the Hash keys that the scripts pass, Stop, Pause and Resume. Each tween is a component
// on the tweened object and advances with the engine's frame loop.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Each MoveTo, RotateTo or ScaleTo call adds its own iTween component, which holds the start,
/// target, timing and ease of one tween. Update counts down the delay. Begin then reads the start
/// value, halts any running tween of the same kind on the object and works out the duration. Each
/// later frame eases the transform between the two values until a non-looping tween reaches its
/// end, sets the target, removes itself and sends the oncomplete message. Pause and Resume set a
/// flag that Update checks, and Stop halts and removes each iTween component of the object.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutSine, easeOutQuad, easeOutBack, easeInOutBack, easeOutElastic, easeInOutElastic, easeOutBounce, easeInOutBounce }

	public enum LoopType { none, loop, pingPong }

	string kind;
	Hashtable args;
	bool local, begun, paused, stopped;
	float delay, duration, elapsed;
	Vector3 from, to;
	EaseType ease;
	LoopType loop;

	/// <summary>
	/// Pairs of key and value; keys are matched without regard to case.
	/// </summary>
	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, "move", args);
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		Launch (target, "rotate", args);
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch (target, "scale", args);
	}

	/// <summary>
	/// Ends every tween on the object, with no callbacks.
	/// </summary>
	public static void Stop (GameObject target)
	{
		foreach (Component c in target.components.ToArray ())
			if (c is iTween)
				((iTween)c).Halt ();
	}

	public static void Pause (GameObject target)
	{
		foreach (Component c in target.components)
			if (c is iTween)
				((iTween)c).paused = true;
	}

	public static void Resume (GameObject target)
	{
		foreach (Component c in target.components)
			if (c is iTween)
				((iTween)c).paused = false;
	}

	static void Launch (GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
		tween.local = args.ContainsKey ("islocal") && (bool)args ["islocal"];
		tween.delay = Number (args, "delay", 0);
		// When no easetype is given, this stub eases linearly, unlike iTween, whose default ease
		// is easeOutExpo.
		tween.ease = args.ContainsKey ("easetype") ? (EaseType)args ["easetype"] : EaseType.linear;
		tween.loop = args.ContainsKey ("looptype") ? (LoopType)args ["looptype"] : LoopType.none;
	}

	static float Number (Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	void Halt ()
	{
		stopped = true;
		Destroy (this);
	}

	Vector3 Current {
		get {
			if (kind == "move")
				return local ? transform.localPosition : transform.position;
			if (kind == "rotate")
				return local ? transform.localEulerAngles : transform.eulerAngles;
			return transform.localScale;
		}
		set {
			if (kind == "move" && local)
				transform.localPosition = value;
			else if (kind == "move")
				transform.position = value;
			else if (kind == "rotate" && local)
				transform.localEulerAngles = value;
			else if (kind == "rotate")
				transform.eulerAngles = value;
			else
				transform.localScale = value;
		}
	}

	/// <summary>
	/// Reads the start values when the delay is over and replaces the tween of the same kind running
	/// on this object.
	/// </summary>
	void Begin ()
	{
		begun = true;
		foreach (Component c in gameObject.components.ToArray ()) {
			iTween other = c as iTween;
			if (other != null && other != this && other.kind == kind && !other.stopped)
				other.Halt ();
		}
		from = Current;
		to = args.ContainsKey ("position") ? (Vector3)args ["position"] : new Vector3 (Number (args, "x", from.x), Number (args, "y", from.y), Number (args, "z", from.z));
		duration = args.ContainsKey ("speed") ? (to - from).magnitude / Number (args, "speed", 1) : Number (args, "time", 1);
	}

	void Update ()
	{
		if (stopped || paused)
			return;
		if (!begun) {
			delay -= Time.deltaTime;
			if (delay > 0)
				return;
			Begin ();
		}
		elapsed += Time.deltaTime;
		float t = duration > 0 ? elapsed / duration : 1;
		if (loop == LoopType.none && t >= 1) {
			Current = to;
			Halt ();
			string message = args.ContainsKey ("oncomplete") ? (string)args ["oncomplete"] : null;
			GameObject receiver = args.ContainsKey ("oncompletetarget") ? (GameObject)args ["oncompletetarget"] : gameObject;
			if (!string.IsNullOrEmpty (message))
				receiver.SendMessage (message);
			return;
		}
		if (loop == LoopType.loop)
			t = Mathf.Repeat (t, 1);
		else if (loop == LoopType.pingPong)
			t = 1 - Math.Abs (Mathf.Repeat (t, 2) - 1);
		float f = Ease (ease, t);
		Current = from + (to - from) * f;
	}

	/// <summary>
	/// The standard easing curves: 0 at the start, 1 at the end.
	/// </summary>
	static float Ease (EaseType type, float t)
	{
		const float back = 1.70158f, backInOut = back * 1.525f;
		switch (type) {
		case EaseType.easeOutSine:
			return (float)Math.Sin (t * Math.PI / 2);
		case EaseType.easeOutQuad:
			return 1 - (1 - t) * (1 - t);
		case EaseType.easeOutBack:
			return 1 + (back + 1) * (t - 1) * (t - 1) * (t - 1) + back * (t - 1) * (t - 1);
		case EaseType.easeInOutBack:
			if (t < 0.5f)
				return (2 * t) * (2 * t) * ((backInOut + 1) * 2 * t - backInOut) / 2;
			return ((2 * t - 2) * (2 * t - 2) * ((backInOut + 1) * (2 * t - 2) + backInOut) + 2) / 2;
		case EaseType.easeOutElastic:
			if (t <= 0 || t >= 1)
				return t <= 0 ? 0 : 1;
			return (float)(Math.Pow (2, -10 * t) * Math.Sin ((t * 10 - 0.75) * 2 * Math.PI / 3) + 1);
		case EaseType.easeInOutElastic:
			if (t <= 0 || t >= 1)
				return t <= 0 ? 0 : 1;
			double w = 2 * Math.PI / 4.5;
			if (t < 0.5f)
				return (float)(-(Math.Pow (2, 20 * t - 10) * Math.Sin ((20 * t - 11.125) * w)) / 2);
			return (float)(Math.Pow (2, -20 * t + 10) * Math.Sin ((20 * t - 11.125) * w) / 2 + 1);
		case EaseType.easeOutBounce:
			return Bounce (t);
		case EaseType.easeInOutBounce:
			return t < 0.5f ? (1 - Bounce (1 - 2 * t)) / 2 : (1 + Bounce (2 * t - 1)) / 2;
		}
		return t;
	}

	static float Bounce (float t)
	{
		const float n = 7.5625f, d = 2.75f;
		if (t < 1 / d)
			return n * t * t;
		if (t < 2 / d)
			return n * (t -= 1.5f / d) * t + 0.75f;
		if (t < 2.5f / d)
			return n * (t -= 2.25f / d) * t + 0.9375f;
		return n * (t -= 2.625f / d) * t + 0.984375f;
	}
}
