// Stand-in for iTween, an outside tween library that no package registry here serves: a small
// working replacement, written from this game's calls, that tweens frame by frame on the stand-in
// engine. Each tween is a component of the object that it moves, turns, scales or shakes.
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutSine,
		easeInElastic,
		easeOutElastic
	}

	public enum LoopType
	{
		none,
		loop,
		pingPong
	}

	string kind;
	Hashtable args;
	Vector3 from, to;
	double elapsed, delay, time;
	bool begun, paused, stopped;

	/// <summary>
	/// The arguments as key and value pairs; keys are read without regard to case.
	/// </summary>
	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable (System.StringComparer.OrdinalIgnoreCase);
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

	public static void ShakePosition (GameObject target, Hashtable args)
	{
		Launch (target, "shake", args);
	}

	/// <summary>
	/// Ends the object's tweens with no message.
	/// </summary>
	public static void Stop (GameObject target)
	{
		foreach (iTween tween in Running (target))
			tween.End ();
	}

	public static void Pause (GameObject target)
	{
		foreach (iTween tween in Running (target))
			tween.paused = true;
	}

	public static void Resume (GameObject target)
	{
		foreach (iTween tween in Running (target))
			tween.paused = false;
	}

	static iTween[] Running (GameObject target)
	{
		return target.components.OfType<iTween> ().Where (t => !t.stopped).ToArray ();
	}

	/// <summary>
	/// A new tween of the same kind on an object replaces the one that runs there.
	/// </summary>
	static void Launch (GameObject target, string kind, Hashtable args)
	{
		foreach (iTween tween in Running (target))
			if (tween.kind == kind)
				tween.End ();
		iTween added = target.AddComponent<iTween> ();
		added.kind = kind;
		added.args = args;
		added.delay = added.Number ("delay");
	}

	void End ()
	{
		stopped = true;
		Destroy (this);
	}

	double Number (string key)
	{
		return args [key] == null ? 0 : System.Convert.ToDouble (args [key]);
	}

	bool Local {
		get { return args ["islocal"] is bool local && local; }
	}

	void Update ()
	{
		if (paused || stopped)
			return;
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (!begun)
			Begin ();
		double run = elapsed - delay;
		if (run + 1e-5 < time) {
			Apply ((float)(run / time));
			return;
		}
		LoopType loop = args ["looptype"] is LoopType type ? type : LoopType.none;
		if (loop == LoopType.none) {
			Apply (1);
			End ();
			(args ["oncompletetarget"] as GameObject ?? gameObject).SendMessage (args ["oncomplete"] as string);
			return;
		}
		if (loop == LoopType.pingPong) {
			Vector3 turn = from;
			from = to;
			to = turn;
		}
		elapsed = delay;
		Apply (0);
	}

	/// <summary>
	/// The start value is taken when the delay ends; with a speed, the time is the distance over it.
	/// </summary>
	void Begin ()
	{
		begun = true;
		from = Value ();
		to = kind == "shake" ? (Vector3)args ["amount"] : args ["position"] as Vector3? ?? from;
		if (args ["x"] != null)
			to.x = (float)Number ("x");
		if (args ["y"] != null)
			to.y = (float)Number ("y");
		if (args ["z"] != null)
			to.z = (float)Number ("z");
		time = args ["speed"] != null ? (to - from).magnitude / Number ("speed") : Number ("time");
	}

	Vector3 Value ()
	{
		if (kind == "rotate")
			return transform.localRotation.eulerAngles;
		if (kind == "scale")
			return transform.localScale;
		return Local ? transform.localPosition : transform.position;
	}

	void Apply (float t)
	{
		Vector3 value;
		if (kind == "shake")
			value = from + new Vector3 (to.x * Random.Range (-1f, 1f), to.y * Random.Range (-1f, 1f), to.z * Random.Range (-1f, 1f)) * (1 - t);
		else
			value = t >= 1 ? to : from + (to - from) * Ease (t);
		if (kind == "rotate")
			transform.localRotation = Quaternion.Euler (value.x, value.y, value.z);
		else if (kind == "scale")
			transform.localScale = value;
		else if (Local)
			transform.localPosition = value;
		else
			transform.position = value;
	}

	float Ease (float t)
	{
		switch (args ["easetype"] is EaseType ease ? ease : EaseType.linear) {
		case EaseType.easeOutSine:
			return Mathf.Sin (t * Mathf.PI / 2);
		case EaseType.easeInElastic:
			return t <= 0 ? 0 : -Mathf.Pow (2, 10 * t - 10) * Mathf.Sin ((t * 10 - 10.75f) * Mathf.PI * 2 / 3);
		case EaseType.easeOutElastic:
			return Mathf.Pow (2, -10 * t) * Mathf.Sin ((t * 10 - 0.75f) * Mathf.PI * 2 / 3) + 1;
		default:
			return t;
		}
	}
}
