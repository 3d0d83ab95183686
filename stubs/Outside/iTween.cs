// Replacement for the iTween tweening library: the calls that the game makes. Each call adds a tween
// component to the target that moves or scales it over the given time, then removes itself; a new
// move on an object replaces the move it had.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind
	{
		MoveTo,
		MoveFrom,
		PunchScale,
		ShakeScale
	}

	Kind kind;
	float duration, elapsed, lookTime;
	Vector3 from, to, amount, baseScale;
	object lookTarget;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	static float Number(Hashtable args, string key, float fallback)
	{
		return args.Contains(key) ? System.Convert.ToSingle(args[key]) : fallback;
	}

	static iTween Add(GameObject target, Kind kind, float time)
	{
		if (kind == Kind.MoveTo || kind == Kind.MoveFrom)
			foreach (iTween running in target.GetComponents<iTween>())
				if (running.kind == Kind.MoveTo || running.kind == Kind.MoveFrom)
					Destroy(running);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.duration = System.Math.Max(time, 0.0001f);
		tween.baseScale = target.transform.localScale;
		return tween;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		// Only the time, position, looktarget and looktime keys are read; keys that iTween
		// honours, such as delay, easetype or oncomplete, have no effect here.
		iTween tween = Add(target, Kind.MoveTo, Number(args, "time", 1));
		object position = args["position"];
		tween.from = target.transform.position;
		tween.to = position is Transform ? ((Transform)position).position : (Vector3)position;
		tween.lookTarget = args["looktarget"];
		tween.lookTime = Number(args, "looktime", tween.duration);
	}

	public static void MoveFrom(GameObject target, Hashtable args)
	{
		iTween tween = Add(target, Kind.MoveFrom, Number(args, "time", 1));
		Vector3 p = target.transform.position;
		tween.to = p;
		tween.from = new Vector3(Number(args, "x", p.x), Number(args, "y", p.y), Number(args, "z", p.z));
		target.transform.position = tween.from;
	}

	public static void PunchScale(GameObject target, Vector3 amount, float time)
	{
		Add(target, Kind.PunchScale, time).amount = amount;
	}

	public static void ShakeScale(GameObject target, Hashtable args)
	{
		Add(target, Kind.ShakeScale, Number(args, "time", 1)).amount =
			new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0));
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = Mathf.Clamp01(elapsed / duration);
		// Every tween uses this quadratic ease-out, whereas iTween's own default ease type is
		// easeOutExpo.
		float eased = 1 - (1 - t) * (1 - t);
		switch (kind)
		{
		case Kind.MoveTo:
		case Kind.MoveFrom:
			transform.position = Vector3.Lerp(from, to, eased);
			if (lookTarget != null)
			{
				Vector3 look = lookTarget is Transform ? ((Transform)lookTarget).position : (Vector3)lookTarget;
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(look - transform.position), elapsed / lookTime);
			}
			break;
		case Kind.PunchScale:
			transform.localScale = baseScale + amount * ((float)System.Math.Sin(t * System.Math.PI * 4) * (1 - t));
			break;
		case Kind.ShakeScale:
			transform.localScale = baseScale + Vector3.Scale(amount, new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f))) * (1 - t);
			break;
		}
		if (t >= 1)
		{
			if (kind == Kind.PunchScale || kind == Kind.ShakeScale)
				transform.localScale = baseScale;
			Destroy(this);
		}
	}
}
