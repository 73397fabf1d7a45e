// Stand-in for iTween, the tweening package: each tween is an iTween component that moves its
// object (or a value, a volume, an alpha) every frame over "time" with the named ease (iTween's
// default, easeOutExpo, when none is named), sends "onupdate" with the value each frame and
// "oncomplete" at the end by SendMessage, then removes itself; destroying the component stops the
// tween. Keys are case-insensitive.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind { Move, Rotate, Value, Audio, Fade }

	Kind kind;
	Hashtable args;
	float duration, elapsed, fromValue, toValue, toPitch, fromPitch;
	string ease;
	Vector3 from, to, applied;
	Vector3[] path;
	AudioSource source;
	List<Material> materials = new List<Material>();
	List<float> alphas = new List<float>();

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	static iTween Launch(GameObject target, Hashtable args, Kind kind)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		t.duration = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		t.ease = args["easetype"] as string;
		return t;
	}

	static float Arg(Hashtable args, string key, float otherwise) { return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise; }

	/// <summary>Moves to x, y, z (axes not named keep their value) or along "path".</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween t = Launch(target, args, Kind.Move);
		t.from = target.transform.position;
		Vector3[] nodes = args["path"] as Vector3[];
		if (nodes != null)
		{
			t.path = new Vector3[nodes.Length + 1];
			t.path[0] = t.from;
			nodes.CopyTo(t.path, 1);
		}
		t.to = new Vector3(Arg(args, "x", t.from.x), Arg(args, "y", t.from.y), Arg(args, "z", t.from.z));
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		MoveTo(target, Hash("x", position.x, "y", position.y, "z", position.z, "time", time));
	}

	/// <summary>Turns by the x, y, z degrees given, about the object's own axes.</summary>
	public static void RotateAdd(GameObject target, Hashtable args)
	{
		iTween t = Launch(target, args, Kind.Rotate);
		t.to = new Vector3(Arg(args, "x", 0), Arg(args, "y", 0), Arg(args, "z", 0));
	}

	public static void RotateAdd(GameObject target, Vector3 amount, float time)
	{
		RotateAdd(target, Hash("x", amount.x, "y", amount.y, "z", amount.z, "time", time));
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		iTween t = Launch(target, args, Kind.Value);
		t.fromValue = Arg(args, "from", 0);
		t.toValue = Arg(args, "to", 0);
	}

	/// <summary>Moves the volume and pitch of the object's AudioSource.</summary>
	public static void AudioTo(GameObject target, float volume, float pitch, float time)
	{
		iTween t = Launch(target, Hash("time", time), Kind.Audio);
		t.source = target.audio;
		t.fromValue = t.source.volume;
		t.toValue = volume;
		t.fromPitch = t.source.pitch;
		t.toPitch = pitch;
	}

	/// <summary>Brings the material alpha of the object's and its children's renderers from alpha
	/// back to what it was.</summary>
	public static void FadeFrom(GameObject target, float alpha, float time)
	{
		iTween t = Launch(target, Hash("time", time), Kind.Fade);
		t.fromValue = alpha;
		AddRenderers(target.transform, t);
	}

	static void AddRenderers(Transform tr, iTween t)
	{
		Renderer r = tr.renderer;
		if (r != null)
		{
			t.materials.Add(r.material);
			t.alphas.Add(r.material.color.a);
			r.material.color = new Color(r.material.color.r, r.material.color.g, r.material.color.b, t.fromValue);
		}
		foreach (Transform child in tr) AddRenderers(child, t);
	}

	float Eased(float p)
	{
		switch (ease == null ? "" : ease.ToLowerInvariant())
		{
			case "linear": return p;
			case "easeinoutquad": return p < 0.5f ? 2 * p * p : -1 + (4 - 2 * p) * p;
			case "easeinoutsine": return (float)(1 - Math.Cos(Math.PI * p)) / 2;
			default: return p >= 1 ? 1 : (float)(1 - Math.Pow(2, -10 * p)); // iTween's default, easeOutExpo
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float p = Mathf.Clamp01(elapsed / Mathf.Max(duration, 1e-6f)), e = Eased(p);
		switch (kind)
		{
			case Kind.Move:
				transform.position = path == null ? from + (to - from) * e : OnPath(e);
				break;
			case Kind.Rotate:
				Vector3 d = to * e - applied;
				transform.Rotate(d.x, d.y, d.z);
				applied = applied + d;
				break;
			case Kind.Value:
				if (args.Contains("onupdate")) SendMessage((string)args["onupdate"], fromValue + (toValue - fromValue) * e, SendMessageOptions.DontRequireReceiver);
				break;
			case Kind.Audio:
				source.volume = fromValue + (toValue - fromValue) * e;
				source.pitch = fromPitch + (toPitch - fromPitch) * e;
				break;
			case Kind.Fade:
				for (int i = 0; i < materials.Count; i++)
				{
					Color c = materials[i].color;
					materials[i].color = new Color(c.r, c.g, c.b, fromValue + (alphas[i] - fromValue) * e);
				}
				break;
		}
		if (p < 1) return;
		UnityEngine.Engine.Remove(this);
		if (args.Contains("oncomplete")) SendMessage((string)args["oncomplete"], SendMessageOptions.DontRequireReceiver);
	}

	Vector3 OnPath(float e)
	{
		float total = 0;
		for (int i = 1; i < path.Length; i++) total += (path[i] - path[i - 1]).magnitude;
		float left = e * total;
		for (int i = 1; i < path.Length; i++)
		{
			float len = (path[i] - path[i - 1]).magnitude;
			if (left <= len && len > 0) return path[i - 1] + (path[i] - path[i - 1]) * (left / len);
			left -= len;
		}
		return path[path.Length - 1];
	}
}
