// Stands in for the iTween tweening plug-in: MoveTo/MoveFrom over game time, with look target and completion message.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from;
	Vector3 to;
	float time;
	float elapsed;
	bool running;
	object lookTarget;
	float lookTime;
	Quaternion lookFrom;
	string onComplete;
	GameObject onCompleteTarget;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		MoveTo(target, Hash("position", position, "time", time));
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 start = target.transform.position;
		Begin(target, args, start, EndOf(start, args));
	}

	public static void MoveFrom(GameObject target, Hashtable args)
	{
		Vector3 end = target.transform.position;
		Vector3 start = EndOf(end, args);
		target.transform.position = start;
		Begin(target, args, start, end);
	}

	static Vector3 EndOf(Vector3 start, Hashtable args)
	{
		Vector3 end = start;
		if (args.ContainsKey("position")) {
			end = args["position"] is Transform ? ((Transform)args["position"]).position : (Vector3)args["position"];
		}
		if (args.ContainsKey("x")) end.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) end.y = Convert.ToSingle(args["y"]);
		return end;
	}

	// A new move on an object replaces the one it is running.
	static void Begin(GameObject target, Hashtable args, Vector3 start, Vector3 end)
	{
		iTween tween = target.GetComponent<iTween>();
		if (tween == null) {
			tween = target.AddComponent<iTween>();
		}
		tween.from = start;
		tween.to = end;
		// Keys such as delay, speed and easetype are ignored here, though iTween honours them.
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.elapsed = 0f;
		tween.lookTarget = args["looktarget"];
		tween.lookTime = args.ContainsKey("looktime") ? Convert.ToSingle(args["looktime"]) : tween.time;
		tween.lookFrom = target.transform.rotation;
		tween.onComplete = args["oncomplete"] as string;
		tween.onCompleteTarget = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
		tween.running = true;
	}

	void Update()
	{
		if (!running) {
			return;
		}
		elapsed += Time.deltaTime;
		float t = time > 0f ? Mathf.Min(1f, elapsed / time) : 1f;
		// The move is linear in time, whereas iTween's default ease is easeOutExpo.
		transform.position = Vector3.Lerp(from, to, t);
		if (lookTarget != null) {
			Vector3 point = lookTarget is Transform ? ((Transform)lookTarget).position : (Vector3)lookTarget;
			if (point != transform.position) {
				float l = lookTime > 0f ? Mathf.Min(1f, elapsed / lookTime) : 1f;
				transform.rotation = Quaternion.Slerp(lookFrom, Quaternion.LookRotation(point - transform.position), l);
			}
		}
		if (t >= 1f) {
			running = false;
			if (onComplete != null && onCompleteTarget != null) {
				onCompleteTarget.SendMessage(onComplete, null, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
