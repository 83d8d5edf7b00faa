// Stand-in for the iTween tweening library. A tween is a script on the moved object: it waits
// "delay" seconds, then runs its axes to their end values over "time" seconds of scaled time
// (every ease type is run as linear), sends "onupdate" each frame (ValueTo) and "oncomplete" at
// the end.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInOutExpo
	}

	Hashtable args;
	string kind;
	float elapsed;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash(params object[] pairs)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2)
		{
			table[pairs[i]] = pairs[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }

	public static void Stop(GameObject target)
	{
		foreach (var tween in target.components.FindAll(c => c is iTween))
		{
			tween.destroyed = true;
			target.components.Remove(tween);
		}
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		var tween = (iTween)target.AddComponent(typeof(iTween));
		tween.kind = kind;
		tween.args = args;
	}

	float Number(string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	public void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0);
		if (elapsed < delay)
		{
			return;
		}
		if (!begun)
		{
			begun = true;
			from = kind == "move" ? transform.position : kind == "rotate" ? transform.localRotation.eulerAngles : new Vector3(Number("from", 0), 0, 0);
			to = kind == "rotate" ? (Vector3)args["rotation"] : kind == "value" ? new Vector3(Number("to", 0), 0, 0) : new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
		}
		float time = Number("time", 1);
		float done = time <= 0 ? 1 : Math.Min(1, (elapsed - delay) / time);
		var now = from + (to - from) * done;
		if (kind == "move")
		{
			transform.position = now;
		}
		else if (kind == "rotate")
		{
			var rotation = transform.localRotation;
			rotation.eulerAngles = now;
			transform.localRotation = rotation;
		}
		else
		{
			((GameObject)args["onupdatetarget"] ?? gameObject).SendMessage((string)args["onupdate"], now.x);
		}
		if (done >= 1)
		{
			destroyed = true;
			gameObject.components.Remove(this);
			if (args.ContainsKey("oncomplete"))
			{
				((GameObject)args["oncompletetarget"] ?? gameObject).SendMessage((string)args["oncomplete"], null);
			}
		}
	}
}
