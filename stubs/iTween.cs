// Stand-in for the iTween plug-in: MoveBy moves an object by an amount over time, frame by frame,
// once or back and forth ("pingPong"). The easing is linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private Vector3 amount;
	private float time;
	private float delay;
	private bool pingPong;
	private float elapsed;
	private float done;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	private static float Get(Hashtable args, string key)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0f;
	}

	public static void MoveBy(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.amount = new Vector3(Get(args, "x"), Get(args, "y"), Get(args, "z"));
		tween.time = args.ContainsKey("time") ? Get(args, "time") : 1f;
		tween.delay = Get(args, "delay");
		tween.pingPong = "pingPong".Equals(args["loopType"]);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float progress = Mathf.Clamp01((elapsed - delay) / time);
		transform.position += amount * (progress - done);
		done = progress;
		if (progress < 1f)
			return;
		if (!pingPong)
		{
			Destroy(this);
			return;
		}
		amount = -amount;
		elapsed = delay;
		done = 0f;
	}
}
