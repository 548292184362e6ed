// Replacement for the iTween tweening script: MoveTo and ScaleTo over game time, with linear and
// easeOutCubic easing and an oncomplete message. iTween is not in the repository; see README.md.
using System.Collections;
using UnityEngine;

/// <summary>
/// A tween is a component on the object it moves, so it runs only while that object is active; a
/// new tween of the same kind replaces the running one.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutCubic
	}

	string kind;
	bool isLocal;
	Vector3 from;
	Vector3 to;
	float time;
	float elapsed;
	EaseType easeType;
	string onComplete;
	GameObject onCompleteTarget;

	public static Hashtable Hash (params object[] args)
	{
		var table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, "position", args);
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch (target, "scale", args);
	}

	public static void ScaleTo (GameObject target, Vector3 scale, float time)
	{
		ScaleTo (target, Hash ("scale", scale, "time", time));
	}

	static void Launch (GameObject target, string kind, Hashtable args)
	{
		foreach (iTween running in target.GetComponents<iTween> ())
			if (running.kind == kind) {
				running.enabled = false;
				Destroy (running);
			}
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.isLocal = args ["islocal"] is bool local && local;
		tween.to = (Vector3)args [kind];
		tween.from = tween.Current ();
		tween.time = args ["time"] is float t ? t : 1;
		tween.easeType = args ["easetype"] is EaseType ease ? ease : EaseType.linear;
		tween.onComplete = args ["oncomplete"] as string;
		tween.onCompleteTarget = args ["oncompletetarget"] as GameObject ?? target;
	}

	Vector3 Current ()
	{
		if (kind == "scale")
			return transform.localScale;
		return isLocal ? transform.localPosition : transform.position;
	}

	void Apply (Vector3 value)
	{
		if (kind == "scale")
			transform.localScale = value;
		else if (isLocal)
			transform.localPosition = value;
		else
			transform.position = value;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float t = System.Math.Min (elapsed / time, 1);
		if (easeType == EaseType.easeOutCubic)
			t = 1 - (1 - t) * (1 - t) * (1 - t);
		Apply (elapsed >= time ? to : Vector3.Lerp (from, to, t));
		if (elapsed >= time) {
			enabled = false;
			Destroy (this);
			if (onComplete != null)
				onCompleteTarget.SendMessage (onComplete);
		}
	}
}
