// Stand-in for the iTween tweening library, written from the game's calls: after "delay" + "time"
// seconds of game time the target holds the final value and "oncomplete" is sent. No easing in between.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
	string kind;
	Hashtable args;
	Vector3 original;
	float endTime;

	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable hash = new Hashtable();
		// An odd trailing key is silently dropped; iTween's Hash logs an error and returns null
		// for an odd count.
		for (int i = 0; i + 1 < pairs.Length; i += 2) hash[pairs[i]] = pairs[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate"); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, "fade"); }

	// Sets the given scale at once; the target grows back to its own scale by the end.
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Vector3 own = target.transform.localScale;
		target.transform.localScale = Vec(args, own);
		Launch(target, args, "scalefrom", own);
	}

	static void Launch(GameObject target, Hashtable args, string kind, Vector3 original = default(Vector3))
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.original = original;
		tween.endTime = Time.time + Num(args, "delay", 0) + Num(args, "time", 1);
		if (tween.endTime <= Time.time) tween.Finish();
	}

	void Update()
	{
		if (args != null && Time.time >= endTime) Finish();
	}

	void Finish()
	{
		Transform t = transform;
		if (kind == "move") t.position = Get(args, "position") is Vector3 p ? p : Vec(args, t.position);
		else if (kind == "rotate") t.eulerAngles = Vec(args, t.eulerAngles);
		else if (kind == "scale") t.localScale = Vec(args, t.localScale);
		else if (kind == "scalefrom") t.localScale = original;
		else if (kind == "fade") Fade(Num(args, "alpha", 0));
		string message = Get(args, "oncomplete") as string;
		GameObject receiver = Get(args, "oncompletetarget") as GameObject;
		args = null;
		Destroy(this);
		if (message != null) (receiver != null ? receiver : gameObject).SendMessage(message);
	}

	/// <summary>
	/// Only this object's own Image and Text alphas change. iTween's FadeTo works on renderer
	/// materials and GUI textures and text, and by default on children as well.
	/// </summary>
	void Fade(float alpha)
	{
		foreach (Image image in gameObject.GetComponents<Image>()) { Color c = image.color; c.a = alpha; image.color = c; }
		foreach (Text text in gameObject.GetComponents<Text>()) { Color c = text.color; c.a = alpha; text.color = c; }
	}

	static object Get(Hashtable args, string key)
	{
		foreach (DictionaryEntry e in args)
			if (string.Equals(e.Key as string, key, StringComparison.OrdinalIgnoreCase)) return e.Value;
		return null;
	}

	static float Num(Hashtable args, string key, float fallback)
	{
		object value = Get(args, key);
		return value != null ? Convert.ToSingle(value) : fallback;
	}

	static Vector3 Vec(Hashtable args, Vector3 current)
	{
		return new Vector3(Num(args, "x", current.x), Num(args, "y", current.y), Num(args, "z", current.z));
	}
}
