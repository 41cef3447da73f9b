// Stand-in for iTween, the third-party animation plug-in: nothing moves over time; each call applies
// its end state at once (ScaleTo sets the target scale, MoveBy moves by the amount).
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum EaseType
	{
		easeOutSine
	}

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Vector3 scale = target.transform.localScale;
		target.transform.localScale = new Vector3(Get(args, "x", scale.x), Get(args, "y", scale.y), Get(args, "z", scale.z));
	}

	public static void MoveBy(GameObject target, Hashtable args)
	{
		target.transform.position += new Vector3(Get(args, "x", 0f), Get(args, "y", 0f), Get(args, "z", 0f));
	}

	private static float Get(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}
}
