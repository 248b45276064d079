// Stand-in for iTween, the tweening library, written from the game's calls: ValueTo sends the
// value between "from" and "to" to the target's "onupdate" handler each frame, then calls
// "oncomplete"; RotateTo turns the target to "z" degrees. The engine's frame loop steps them.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
	public enum LoopType { loop }

	internal static readonly List<iTween> tweens = new List<iTween>();

	private readonly GameObject target;
	private readonly Hashtable args;
	private readonly bool rotate;
	private readonly float from, to, time, delay;
	private float elapsed;
	private bool done;

	private iTween(GameObject target, Hashtable args, bool rotate, float from, float to)
	{
		this.target = target;
		this.args = args;
		this.rotate = rotate;
		this.from = from;
		this.to = to;
		time = Number(args["time"]);
		delay = Number(args["delay"]);
	}

	private static float Number(object value) { return value == null ? 0 : Convert.ToSingle(value); }

	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i < pairs.Length; i += 2) table[pairs[i]] = pairs[i + 1];
		return table;
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		tweens.Add(new iTween(target, args, false, Number(args["from"]), Number(args["to"])));
	}

	// A new rotation replaces the one the target is still running.
	public static void RotateTo(GameObject target, Hashtable args)
	{
		tweens.RemoveAll(tween => tween.target == target && tween.rotate);
		tweens.Add(new iTween(target, args, true, target.transform.localEulerAngles.z, Number(args["z"])));
	}

	// Tweens started by a handler during the step take their first step in it too.
	internal static void Step(float deltaTime)
	{
		for (int i = 0; i < tweens.Count; ++i) tweens[i].Advance(deltaTime);
		tweens.RemoveAll(tween => tween.done);
	}

	private void Advance(float deltaTime)
	{
		elapsed += deltaTime;
		if (elapsed < delay) return;
		float part = time > 0 ? Math.Min((elapsed - delay) / time, 1) : 1;
		float value = from + (to - from) * part;
		if (rotate)
		{
			target.transform.localEulerAngles.z = value;
		}
		else
		{
			Send("onupdate", value);
		}
		if (part < 1) return;
		if (Equals(args["looptype"], LoopType.loop))
		{
			elapsed = delay;
		}
		else
		{
			done = true;
			Send("oncomplete");
		}
	}

	private void Send(string key, params object[] value)
	{
		if (!(args[key] is string method)) return;
		foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>()) Engine.Send(behaviour, method, value);
	}
}
