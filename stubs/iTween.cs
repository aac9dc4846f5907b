// Stand-in for the iTween animation package: MoveTo and ScaleTo bring the named axes (x, y, z) to
// their values over "time" scaled seconds after "delay", then send "oncomplete" to "oncompletetarget".
// A new tween of the same kind on an object replaces the running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	bool scale, begun;
	float elapsed;
	Vector3 from;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, args, false);
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch (target, args, true);
	}

	static void Launch (GameObject target, Hashtable args, bool scale)
	{
		foreach (iTween running in target.GetComponents<iTween> ())
		{
			if (running.scale == scale)
				Destroy (running);
		}
		iTween tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.scale = scale;
	}

	float Get (string key, float otherwise)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	Vector3 Value
	{
		get { return scale ? transform.localScale : transform.position; }
		set
		{
			if (scale)
				transform.localScale = value;
			else
				transform.position = value;
		}
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float delay = Get ("delay", 0f), time = Get ("time", 1f);
		if (elapsed < delay)
			return;
		if (!begun)
		{
			begun = true;
			from = Value;
		}
		float done = time > 0 ? Math.Min (1f, (elapsed - delay) / time) : 1f;
		Vector3 to = new Vector3 (Get ("x", from.x), Get ("y", from.y), Get ("z", from.z));
		Value = from + (to - from) * done;
		if (done < 1f)
			return;
		Destroy (this);
		string oncomplete = args ["oncomplete"] as string;
		if (!string.IsNullOrEmpty (oncomplete))
			((args ["oncompletetarget"] as GameObject) ?? gameObject).SendMessage (oncomplete);
	}
}
