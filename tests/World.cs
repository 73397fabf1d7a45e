using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh world (engine, saved prefs, GlobalVar) and builds the smallest
/// scene its job needs with the host part, joined as the game's scenes join the scripts.
/// </summary>
public abstract class World
{
	static readonly FieldInfo[] globals = typeof(GlobalVar).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
	static readonly object[] initial = System.Array.ConvertAll(globals, f => f.GetValue(null));

	protected World()
	{
		Host.Reset();
		for (int i = 0; i < globals.Length; i++) globals[i].SetValue(null, initial[i]);
	}

	/// <summary>Builds the scene as Application.LoadLevel does.</summary>
	protected static void Load(Action build)
	{
		Host.AddScene("test", build);
		Application.LoadLevel("test");
	}

	protected static void Run(float seconds) { Host.Run(seconds); }

	protected static GameObject Obj(string name, float x, float y, params Type[] parts)
	{
		GameObject g = new GameObject(name, parts);
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	protected static Collider Box(GameObject g, float w, float h, bool trigger = false)
	{
		Collider c = g.AddComponent<Collider>();
		c.size = new Vector3(w, h, 4);
		c.isTrigger = trigger;
		return c;
	}

	/// <summary>"Main Camera" (tagged MainCamera, with an AudioSource), "headprefab" with
	/// HeadScript and its boss clip, and a ground whose top is y 0 from x -50 to 250.</summary>
	protected static GameObject Stage(float x = 0, float y = 0)
	{
		GameObject cam = Obj("Main Camera", x, y, typeof(Camera), typeof(AudioSource));
		cam.tag = "MainCamera";
		GameObject head = Obj("headprefab", 0, 0, typeof(HeadScript), typeof(AudioSource));
		head.GetComponent<HeadScript>().bossmuisc = new AudioClip();
		Box(Obj("ground", 100, -0.5f), 300, 1);
		return cam;
	}

	/// <summary>"ThePlayer" (tag Player): CharacterController, EnmeyController,
	/// ThirdPersonControllers and its sprite.</summary>
	protected static ThirdPersonControllers Player(float x, float y = 1)
	{
		GameObject p = Obj("ThePlayer", x, y, typeof(CharacterController), typeof(EnmeyController), typeof(ThirdPersonControllers), typeof(tk2dAnimatedSprite));
		p.tag = "Player";
		ThirdPersonControllers t = p.GetComponent<ThirdPersonControllers>();
		t.enAm = p.GetComponent<tk2dAnimatedSprite>();
		return t;
	}

	/// <summary>An enemy as the prefabs hold one (tag "enemy"): EnmeyController, CharacterController,
	/// a trigger box wider than it, a Rigidbody without gravity, a sprite (enAm), an AudioSource
	/// and the AI T.</summary>
	protected static T Enemy<T>(float x, float y = 1) where T : Component
	{
		GameObject e = Obj(typeof(T).Name, x, y, typeof(CharacterController), typeof(EnmeyController), typeof(tk2dAnimatedSprite), typeof(AudioSource), typeof(Rigidbody));
		e.tag = "enemy";
		e.rigidbody.useGravity = false;
		Box(e, 2, 2, true);
		T ai = e.AddComponent<T>();
		FieldInfo f = typeof(T).GetField("enAm");
		if (f != null) f.SetValue(ai, e.GetComponent<tk2dAnimatedSprite>());
		return ai;
	}

	/// <summary>The HUD camera with Btn and its two buttons on layer 8, sending to target.</summary>
	protected static Btn Hud(GameObject target)
	{
		GameObject hud = Obj("hud", 0, 0, typeof(Camera));
		hud.transform.position = new Vector3(0, 0, -5); // in front of the buttons: a ray starting inside a box misses it
		hud.camera.orthographicSize = 1;
		Btn b = hud.AddComponent<Btn>();
		b.cam = hud.camera;
		b.targetObject = target;
		b.messageName = "DoJump";
		b.jpbtn = Button("jpbtn");
		b.thbtn = Button("thbtn");
		return b;
	}

	static tk2dSprite Button(string name)
	{
		GameObject g = Obj(name, 0, -0.7f, typeof(tk2dSprite));
		g.layer = 8;
		Box(g, 0.3f, 0.3f, true);
		return g.GetComponent<tk2dSprite>();
	}

	/// <summary>Touches a HUD button for one frame.</summary>
	protected static void Touch(Btn b, tk2dSprite button, TouchPhase phase)
	{
		Host.Touch(b.cam.WorldToScreenPoint(button.transform.position), phase);
		Host.Step();
	}

	/// <summary>The "lostLf" prefab: lostLfScript with its sprites and labels, and its buttons.</summary>
	protected static void LostLfPrefab()
	{
		Host.Prefab("lostLf", () =>
		{
			GameObject root = Obj("lostLf", 0, 0, typeof(lostLfScript), typeof(Renderer));
			lostLfScript s = root.GetComponent<lostLfScript>();
			s.youloastaliftstr = Part(root, "youlost", typeof(UISlicedSprite)).GetComponent<UISlicedSprite>();
			s.levelstr = Part(root, "levelstr", typeof(UISlicedSprite)).GetComponent<UISlicedSprite>();
			s.guanka = Part(root, "guanka", typeof(UILabel)).GetComponent<UILabel>();
			s.prs = Part(root, "prs", typeof(UILabel)).GetComponent<UILabel>();
			Part(root, "restart", typeof(lsrestartBtn));
			Part(root, "main", typeof(lsmainBtn));
			Part(root, "getmore", typeof(lsgetmoreBtn));
			return root;
		});
	}

	protected static GameObject Part(GameObject parent, string name, params System.Type[] parts)
	{
		GameObject g = Obj(name, 0, 0, parts);
		g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>A CubeThing: trigger box, kinematic Rigidbody, TheCubeThingScript.</summary>
	protected static TheCubeThingScript Cube(float x, float y)
	{
		GameObject c = Obj("cube", x, y, typeof(Rigidbody), typeof(TheCubeThingScript));
		c.tag = "CubeThing";
		c.rigidbody.isKinematic = true;
		Box(c, 1, 1, true);
		return c.GetComponent<TheCubeThingScript>();
	}
}
