// Stand-in for the iTween package, which no registry serves: a tween component that moves, scales
// or fades its object to a target over a time (linear whatever the ease type), after a delay, on
// scaled time unless told to ignore it, looping or ping-ponging if asked, and on completion sends
// its oncomplete message.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack, easeInOutBack, easeOutBounce }
	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Scale, Fade }

	Kind kind;
	Hashtable args;
	Vector3 from, to;
	float time, delay, elapsed, lastRealtime;
	bool running;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }
	public static void FadeTo(GameObject target, float alpha, float time) { Launch(target, Kind.Fade, Hash("alpha", alpha, "time", time)); }

	public static void Resume(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) tween.enabled = true;
	}

	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = Number(args, "time", 1f);
		tween.delay = Number(args, "delay", 0f);
		tween.lastRealtime = Time.realtimeSinceStartup;
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	Vector3 Value
	{
		get
		{
			if (kind == Kind.Move) return transform.position;
			if (kind == Kind.Scale) return transform.localScale;
			return new Vector3(GetComponent<SpriteRenderer>().color.a, 0, 0);
		}
		set
		{
			if (kind == Kind.Move) transform.position = value;
			else if (kind == Kind.Scale) transform.localScale = value;
			else { SpriteRenderer sprite = GetComponent<SpriteRenderer>(); Color c = sprite.color; c.a = value.x; sprite.color = c; }
		}
	}

	void Update()
	{
		bool unscaled = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
		float dt = unscaled ? Time.realtimeSinceStartup - lastRealtime : Time.deltaTime;
		lastRealtime = Time.realtimeSinceStartup;
		if (!running)
		{
			delay -= dt;
			if (delay > 0) return;
			running = true;
			from = Value;
			// Only x, y and z (or alpha) set the target here; iTween's position and islocal keys
			// are ignored.
			to = kind == Kind.Fade ? new Vector3(Number(args, "alpha", from.x), 0, 0)
				: new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
			dt = -delay;
		}
		elapsed += dt;
		Value = Vector3.Lerp(from, to, time <= 0 ? 1f : elapsed / time);
		if (elapsed < time) return;
		LoopType loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		if (loop != LoopType.none)
		{
			elapsed -= time;
			if (loop == LoopType.pingPong) { Vector3 t = from; from = to; to = t; }
			else Value = from;
			return;
		}
		Destroy(this);
		if (args.ContainsKey("oncomplete"))
		{
			GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			// oncompleteparams is not passed on, though iTween sends it with the message.
			target.SendMessage((string)args["oncomplete"]);
		}
	}
}
