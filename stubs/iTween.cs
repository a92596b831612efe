// Stand-in for the iTween tweening library: only MoveTo at a speed, linear, with an oncomplete
// message, as MonsterModel calls it. The tween runs in scaled time from its component's Update.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Duration of the whole move in seconds (distance / speed when added). It may be rewritten
	/// while moving: the rest of the move then goes at the rate the new time gives; 0 finishes it at
	/// once, infinity holds it still.
	/// </summary>
	public float time;

	Vector3 from;
	Vector3 to;
	float percent;
	string oncomplete;
	GameObject oncompleteTarget;
	int moves;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>
	/// Moves target to args["position"] at args["speed"] units per second; a MoveTo already on the
	/// object is replaced by this one.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween>();
		if (tween == null)
			tween = target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = (Vector3)args["position"];
		Vector3 d = tween.to - tween.from;
		float distance = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		tween.time = distance / Convert.ToSingle(args["speed"]);
		tween.percent = 0;
		tween.oncomplete = args["oncomplete"] as string;
		tween.oncompleteTarget = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
		tween.moves++;
	}

	void Update()
	{
		percent = time > 0 ? percent + Time.deltaTime / time : 1f;
		if (percent < 1f)
		{
			transform.position = from + (to - from) * percent;
			return;
		}
		transform.position = to;
		int movesBefore = moves;
		if (oncomplete != null)
			oncompleteTarget.SendMessage(oncomplete);
		// The oncomplete handler may start the next move on this same component; only an idle
		// tween removes itself.
		if (moves == movesBefore)
			Destroy(this);
	}
}
