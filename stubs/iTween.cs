// Stand-in for the iTween tween library (no registry serves it): a small working replacement
// written from the game's calls. A tween is a component on its target, eased linearly.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear }

	private float from, to, time, elapsed;
	private bool moveX, paused;
	private string onupdate, oncomplete;

	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) table.Add(args[i], args[i + 1]);
		return table;
	}

	public static void ValueTo (GameObject target, Hashtable args) {
		Add(target, args, Convert.ToSingle(args["from"]), Convert.ToSingle(args["to"]), false);
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		Add(target, args, target.transform.position.x, Convert.ToSingle(args["x"]), true);
	}

	public static void Pause (GameObject target) {
		foreach (iTween tween in Tweens(target)) tween.paused = true;
	}

	public static void Resume (GameObject target) {
		foreach (iTween tween in Tweens(target)) tween.paused = false;
	}

	public static void Stop (GameObject target) {
		foreach (iTween tween in Tweens(target)) Destroy(tween);
	}

	private static void Add (GameObject target, Hashtable args, float from, float to, bool moveX) {
		iTween tween = target.AddComponent<iTween>();
		tween.from = from;
		tween.to = to;
		tween.moveX = moveX;
		tween.time = Convert.ToSingle(args["time"]);
		tween.onupdate = args["onupdate"] as string;
		tween.oncomplete = args["oncomplete"] as string;
	}

	private static iTween[] Tweens (GameObject target) {
		return target.components.OfType<iTween>().ToArray();
	}

	// Sends the current value each frame, the last one exactly to, then oncomplete, then ends.
	void Update () {
		if (paused) return;
		elapsed += Time.deltaTime;
		float value = elapsed >= time ? to : from + (to - from) * elapsed / time;
		if (moveX) {
			transform.position = new Vector3(value, transform.position.y, transform.position.z);
		} else {
			gameObject.SendMessage(onupdate, value);
		}
		if (elapsed < time) return;
		Destroy(this);
		if (oncomplete != null) gameObject.SendMessage(oncomplete);
	}
}
