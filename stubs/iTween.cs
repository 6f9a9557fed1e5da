// Stand-in for the iTween plug-in (a tween library), written from its callers: it moves and turns
// objects for real. A tween is a component on its object that the frame loop moves on each frame,
// removed when it ends.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBounce, easeOutElastic }
	public enum LoopType { loop, pingPong }

	Hashtable args;
	bool rotate, by, running, paused;
	float delay, elapsed, time = 1;
	Vector3 from, to;

	/// <summary>
	/// Keys are read without regard to case; a key that no tween knows is ignored.
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>
	/// To "position", or to "x", "y" and "z" with the other axes kept.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, false, false);
	}

	/// <summary>
	/// By "x", "y" and "z" from wherever the object stands when the tween starts.
	/// </summary>
	public static void MoveBy(GameObject target, Hashtable args)
	{
		Launch(target, args, false, true);
	}

	/// <summary>
	/// To Euler angles "x", "y" and "z", in "time" seconds or at "speed" degrees a second.
	/// </summary>
	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, args, true, false);
	}

	public static void Pause(GameObject target)
	{
		foreach (var c in target.components)
			if (c is iTween)
				((iTween)c).paused = true;
	}

	/// <summary>
	/// Restarts paused tweens from where the object stands now.
	/// </summary>
	public static void Resume(GameObject target)
	{
		foreach (var c in target.components)
			if (c is iTween && ((iTween)c).paused)
			{
				((iTween)c).paused = false;
				((iTween)c).Begin();
			}
	}

	/// <summary>
	/// A new tween replaces the one of the same kind on the object.
	/// </summary>
	static void Launch(GameObject target, Hashtable args, bool rotate, bool by)
	{
		foreach (var c in target.components)
			if (c is iTween && ((iTween)c).rotate == rotate)
				Destroy(c);
		var t = target.AddComponent<iTween>();
		t.args = args;
		t.rotate = rotate;
		t.by = by;
		t.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0;
	}

	Vector3 current
	{
		get { return rotate ? transform.rotation.eulerAngles : transform.position; }
		set
		{
			if (rotate)
				transform.rotation = Quaternion.Euler(value);
			else
				transform.position = value;
		}
	}

	void Begin()
	{
		running = true;
		elapsed = 0;
		from = current;
		to = args.ContainsKey("position") ? (Vector3)args["position"] : by ? from : current;
		if (args.ContainsKey("x")) to.x = Convert.ToSingle(args["x"]) + (by ? from.x : 0);
		if (args.ContainsKey("y")) to.y = Convert.ToSingle(args["y"]) + (by ? from.y : 0);
		if (args.ContainsKey("z")) to.z = Convert.ToSingle(args["z"]) + (by ? from.z : 0);
		if (args.ContainsKey("time"))
			time = Convert.ToSingle(args["time"]);
		else if (args.ContainsKey("speed"))
			time = Vector3.Distance(from, to) / Convert.ToSingle(args["speed"]);
	}

	void Update()
	{
		if (paused)
			return;
		if (!running)
		{
			delay -= Time.deltaTime;
			if (delay > 0)
				return;
			Begin();
		}
		elapsed += Time.deltaTime;
		float p = Math.Min(elapsed / time, 1);
		if (args.ContainsKey("looptype") && (LoopType)args["looptype"] == LoopType.pingPong)
			p = 1 - Math.Abs(elapsed / time % 2 - 1);
		else if (p == 1 && args.ContainsKey("looptype"))
			elapsed = 0;
		else if (p == 1)
			Destroy(this);
		current = from + (to - from) * Ease(p);
	}

	float Ease(float p)
	{
		var ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		if (ease == EaseType.easeOutElastic)
			return p == 0 || p == 1 ? p : MathF.Pow(2, -10 * p) * MathF.Sin((p * 10 - 0.75f) * 2 * MathF.PI / 3) + 1;
		if (ease == EaseType.easeOutBounce)
		{
			if (p < 1 / 2.75f)
				return 7.5625f * p * p;
			if (p < 2 / 2.75f)
				return 7.5625f * (p -= 1.5f / 2.75f) * p + 0.75f;
			if (p < 2.5f / 2.75f)
				return 7.5625f * (p -= 2.25f / 2.75f) * p + 0.9375f;
			return 7.5625f * (p -= 2.625f / 2.75f) * p + 0.984375f;
		}
		return p;
	}
}
