// Stand-in of the iTween asset: moves, turns, scales or fades an object from where it is to the values
// given, linearly over "time" seconds of frames, then sends "oncomplete" to its target. Not iTween itself.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Launch first destroys any running tween of the same kind on the target, then records the start
/// values; axes missing from the hash keep their start value. Update advances the interpolation
/// each frame until the time has elapsed, then removes the component before sending oncomplete.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutExpo, easeOutQuart, easeOutSine, easeInExpo, linear }

	string kind;
	Hashtable args;
	Vector3 from, to;
	float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate"); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, "fade"); }

	static void Launch(GameObject target, Hashtable args, string kind)
	{
		foreach (iTween running in target.GetComponents<iTween>())
		{
			if (running.kind == kind)
			{
				Destroy(running);
			}
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.from = tween.Current();
		tween.to = new Vector3(tween.Value("x", tween.from.x), tween.Value("y", tween.from.y), tween.Value("z", tween.from.z));
		if (kind == "fade")
		{
			tween.to = new Vector3(tween.Value("a", tween.from.x), 0, 0);
		}
	}

	float Value(string key, float current)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current;
	}

	bool Local { get { return args.ContainsKey("islocal") && (bool)args["islocal"]; } }

	Vector3 Current()
	{
		switch (kind)
		{
		case "move":
			return Local ? transform.localPosition : transform.position;
		case "rotate":
			return transform.eulerAngles;
		case "scale":
			return transform.localScale;
		default:
			Graphic graphic = GetComponent<Graphic>();
			Renderer renderer = GetComponent<Renderer>();
			return new Vector3(graphic != null ? graphic.color.a : renderer != null ? renderer.material.color.a : 1, 0, 0);
		}
	}

	void Apply(Vector3 value)
	{
		switch (kind)
		{
		case "move":
			if (Local)
			{
				transform.localPosition = value;
			}
			else
			{
				transform.position = value;
			}
			break;
		case "rotate":
			transform.eulerAngles = value;
			break;
		case "scale":
			transform.localScale = value;
			break;
		default:
			Graphic graphic = GetComponent<Graphic>();
			if (graphic != null)
			{
				graphic.color = new Color(graphic.color.r, graphic.color.g, graphic.color.b, value.x);
			}
			Renderer renderer = GetComponent<Renderer>();
			if (renderer != null)
			{
				Color color = renderer.material.color;
				renderer.material.color = new Color(color.r, color.g, color.b, value.x);
			}
			break;
		}
	}

	void Update()
	{
		float time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		elapsed += Time.deltaTime;
		float t = time <= 0 ? 1 : Math.Min(1, elapsed / time);
		// Any easetype in the hash is ignored and the step is always linear, unlike iTween, whose
		// default ease is easeOutExpo.
		Apply(from + (to - from) * t);
		if (t >= 1)
		{
			Destroy(this);
			if (args.ContainsKey("oncomplete"))
			{
				GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
				target.SendMessage((string)args["oncomplete"]);
			}
		}
	}
}
