// The start. A Unity game starts when the engine loads a scene; here the engine is the stand-in
// and this program does the host's part and no more: it registers the prefabs level 1-1 loads and
// a builder for scene "1-1", loads it, then holds the Horizontal axis right and touches the jump
// button now and then, printing what the game's scripts do.
using System;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Filled by Level1_1 with the markers object1 to object5 at x 20, 28, 45, 53 and 70. The loop
	/// prints each time one of them turns from inactive to active.
	/// </summary>
	static GameObject[] groups = new GameObject[5];
	/// <summary>
	/// Both are set by Level1_1 while Application.LoadLevel("1-1") runs, so they are null until
	/// that call returns.
	/// </summary>
	static ThirdPersonControllers player;
	static Btn hud;

	static void Main()
	{
		Host.Reset();
		Host.Prefab("enemies/shePrefab", () => Enemy(typeof(sheAi)));
		Host.Prefab("enemies/laoshuPrefab", () => Enemy(typeof(laoshuAi)));
		Host.Prefab("lostLf", LostLf);
		Host.AddScene("1-1", Level1_1);
		// Called outside a frame, so LoadLevel builds the scene at once instead of at the end of a
		// step. When it returns, Level1_1 has already set player and hud.
		Application.LoadLevel("1-1");

		Host.SetAxis("Horizontal", 1);
		int enemies = 0, hearts = GlobalVar.nowLife;
		bool[] shown = new bool[5];
		bool lost = false, jumping = false;
		// 840 frames at the default 1/60 s per frame make 14 s of game time.
		for (int frame = 1; frame <= 60 * 14; frame++)
		{
			// Began goes in at frames 120, 240, 360 and so on, and Ended at 12, 132, 252 and so
			// on. Both stop once the lost-life screen has been reported. The touch is queued
			// before the step so that frame's scripts read it.
			if (frame % 120 == 0 && !lost) Touch(TouchPhase.Began);
			if (frame % 120 == 12 && !lost) Touch(TouchPhase.Ended);
			Host.Step();
			string at = "t=" + Time.time.ToString("F2") + " ";
			int nowEnemies = GameObject.FindGameObjectsWithTag("enemy").Length;
			if (nowEnemies > enemies) Console.WriteLine(at + "wave: a she spawned, camera x " + Camera.main.transform.position.x.ToString("F1"));
			enemies = nowEnemies;
			for (int i = 0; i < 5; i++)
			{
				if (groups[i].activeInHierarchy && !shown[i]) Console.WriteLine(at + "object" + (i + 1) + " shown");
				shown[i] = groups[i].activeInHierarchy;
			}
			if (player.jumping && !jumping) Console.WriteLine(at + "jump from x " + player.transform.position.x.ToString("F1"));
			jumping = player.jumping;
			// hearts is updated every frame, so only drops are printed; the refill that comes with
			// the lost-life screen prints nothing here.
			if (GlobalVar.nowLife < hearts) Console.WriteLine(at + "heart lost, " + GlobalVar.nowLife + " left");
			hearts = GlobalVar.nowLife;
			// Instantiate names a copy after its source plus "(Clone)", so this finds the copy of
			// the LostLf prefab.
			GameObject screen = GameObject.Find("lostLf(Clone)");
			lostLfScript s = screen == null ? null : screen.GetComponent<lostLfScript>();
			// Prints only once, because lost is set here; lost also ends the touches.
			if (s != null && s.prs.text != null && !lost)
			{
				Console.WriteLine(at + "lost-life screen: level " + s.guanka.text + ", lives " + s.prs.text + ", hearts refilled to " + GlobalVar.nowLife);
				lost = true;
			}
			// Runs once per game second.
			if (frame % 60 == 0)
				Console.WriteLine(at + "player x " + player.transform.position.x.ToString("F2") + ", hearts " + GlobalVar.nowLife + ", score " + GlobalVar.nowfen + ", enemies " + enemies);
		}
	}

	static void Touch(TouchPhase phase)
	{
		// Worked example: the HUD camera is at (1000, 0, -5) with orthographicSize 1, and the
		// screen is 960x640. That view is 3 units wide and 2 high, so the button at (1000, -0.7)
		// maps to pixel (480, 96).
		Host.Touch(hud.cam.WorldToScreenPoint(hud.jpbtn.transform.position), phase);
	}

	static GameObject Obj(string name, float x, float y, params Type[] parts)
	{
		GameObject g = new GameObject(name, parts);
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	static Collider Box(GameObject g, Vector3 center, Vector3 size, bool trigger)
	{
		Collider c = g.AddComponent<Collider>();
		c.center = center;
		c.size = size;
		c.isTrigger = trigger;
		return c;
	}

	/// <summary>An enemy prefab. Its CharacterController walks a lane just behind the player's, so
	/// the two pass each other; its trigger box spans both lanes.</summary>
	static GameObject Enemy(Type ai)
	{
		GameObject e = Obj(ai.Name, 0, 0, typeof(CharacterController), typeof(EnmeyController), typeof(Rigidbody), typeof(tk2dAnimatedSprite), typeof(AudioSource), ai);
		e.tag = "enemy";
		// The controller is 1 deep. With its centre at z 1, the enemy's solid box spans z 0.5 to
		// 1.5 and the player's spans z -0.5 to 0.5. The boxes only touch, and Move's overlap test,
		// with its negative skin, does not count touching as contact.
		e.GetComponent<CharacterController>().center = new Vector3(0, 0, 1);
		// The trigger spans z -1.5 to 1.5.
		Box(e, Vector3.zero, new Vector3(1.4f, 1.6f, 3), true);
		// With gravity on, PhysicsStep would pull the Rigidbody down by itself each frame, on top
		// of the controller's moves. The Rigidbody also makes the enemy count as moving for
		// trigger checks.
		e.rigidbody.useGravity = false;
		e.GetComponent<EnmeyController>().enemyfen = 100;
		// ai is only known as a Type, so these fields are set by reflection. Each AI class must
		// have public fields enAm and h, with h a float, or these lines throw.
		ai.GetField("enAm").SetValue(e.GetComponent(ai), e.GetComponent<tk2dAnimatedSprite>());
		ai.GetField("h").SetValue(e.GetComponent(ai), -1f);
		return e;
	}

	static GameObject LostLf()
	{
		// The widgets are children of this root. Instantiate points the copied lostLfScript fields
		// at the copy's own children, not at this prefab's.
		GameObject root = Obj("lostLf", 0, 0, typeof(lostLfScript), typeof(Renderer));
		lostLfScript s = root.GetComponent<lostLfScript>();
		s.youloastaliftstr = Child(root, "youlost", typeof(UISlicedSprite)).GetComponent<UISlicedSprite>();
		s.levelstr = Child(root, "levelstr", typeof(UISlicedSprite)).GetComponent<UISlicedSprite>();
		s.guanka = Child(root, "guanka", typeof(UILabel)).GetComponent<UILabel>();
		s.prs = Child(root, "prs", typeof(UILabel)).GetComponent<UILabel>();
		Child(root, "restart", typeof(lsrestartBtn));
		Child(root, "main", typeof(lsmainBtn));
		Child(root, "getmore", typeof(lsgetmoreBtn));
		return root;
	}

	static GameObject Child(GameObject parent, string name, params Type[] parts)
	{
		GameObject g = Obj(name, 0, 0, parts);
		g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>
	/// Runs during the scene load, when Awake and OnEnable are held back until it returns. So every
	/// field set here is in place before any script wakes.
	/// </summary>
	static void Level1_1()
	{
		// The controller is 2 high, so at y 1 its bottom rests at y 0, the top of the ground.
		player = Obj("ThePlayer", 0, 1, typeof(CharacterController), typeof(EnmeyController), typeof(ThirdPersonControllers), typeof(tk2dAnimatedSprite)).GetComponent<ThirdPersonControllers>();
		player.tag = "Player";
		player.enAm = player.GetComponent<tk2dAnimatedSprite>();

		GameObject ld = Obj("loading", 0, 0, typeof(loading));
		GameObject cam = Obj("Main Camera", 0, 2, typeof(Camera), typeof(level1_1), typeof(mainScript));
		cam.tag = "MainCamera";
		cam.GetComponent<level1_1>().alltime = 300;
		cam.GetComponent<level1_1>().starfen = 1000;
		cam.GetComponent<mainScript>().ld = ld;
		Obj("headprefab", 0, 0, typeof(HeadScript), typeof(AudioSource));
		// Spans x -10 to 130, y -1 to 0 and z -2 to 2, which lies under both lanes.
		Box(Obj("ground", 60, -0.5f), Vector3.zero, new Vector3(140, 1, 4), false);
		float[] marks = { 20, 28, 45, 53, 70 };
		for (int i = 0; i < 5; i++) groups[i] = Obj("object" + (i + 1), marks[i], 3);

		GameObject hudCam = Obj("HUD", 1000, 0, typeof(Camera));
		hudCam.transform.position = new Vector3(1000, 0, -5); // in front of the buttons: a ray starting inside a box misses it
		hudCam.camera.orthographicSize = 1;
		hud = hudCam.AddComponent<Btn>();
		hud.cam = hudCam.camera;
		hud.targetObject = player.gameObject;
		hud.messageName = "DoJump";
		hud.jpbtn = Button("jpbtn");
		hud.thbtn = Button("thbtn");
		player.btn = hud;
	}

	static tk2dSprite Button(string name)
	{
		GameObject b = Obj(name, 1000, -0.7f, typeof(tk2dSprite));
		// Physics.Raycast only considers colliders whose layer bit is in its mask; here that bit
		// is 1 << 8 = 256.
		b.layer = 8;
		Box(b, Vector3.zero, new Vector3(0.3f, 0.3f, 4), true);
		return b.GetComponent<tk2dSprite>();
	}
}
