// Stand-in for the iTween library, which no registry serves: MoveTo slides y, easing out.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	float from, to, time, start;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.position.y;
		tween.to = Convert.ToSingle(args["y"]);
		tween.time = Convert.ToSingle(args["time"]);
		tween.start = Time.time + Convert.ToSingle(args["delay"]);
	}

	void Update()
	{
		float t = Math.Max(0, (Time.time - start) / time);
		// Keeps running after reaching the target, unlike iTween, which removes itself.
		transform.localPosition.y += (t >= 1 ? to : from + (to - from) * (1 - (float)Math.Pow(2, -10 * t))) - transform.position.y;
	}
}
