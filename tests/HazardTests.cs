/*
 * Exercises projectiles, traps, moving and falling platforms, enemy and object spawners, and a
 * switch-driven column in a stepped scene. Scene builds the stage with a player at x 0, sets
 * GlobalVar.isable and runs 0.2 seconds before each test acts. The pl field keeps that player for
 * later checks. Objects get colliders through Box or Trigger, and Shot attaches projectile scripts
 * by class name so one theory covers each script. Set writes public fields by reflection when the
 * component type comes from test data.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 15 to 18: projectiles and traps, platforms, spawners, the switch.</summary>
public class HazardTests : World
{
	ThirdPersonControllers pl;

	void Scene(System.Action more = null)
	{
		// The more callback runs inside Load after the player exists, so it may read pl.
		Load(() => { Stage(); pl = Player(0); if (more != null) more(); });
		GlobalVar.isable = true;
		Run(0.2f);
	}

	/// <summary>
	/// GetField only finds public instance fields. A missing name yields null, and SetValue then
	/// throws.
	/// </summary>
	static void Set(Component c, string field, object v) { c.GetType().GetField(field).SetValue(c, v); }

	/// <summary>
	/// Positions are compared by distance, allowing 0.05 units of drift from stepped motion.
	/// </summary>
	static void Near(Vector3 a, Vector3 b) { Assert.InRange((a - b).magnitude, 0, 0.05f); }

	static GameObject Trigger(string name, float x, float y, System.Type t, float w = 1, float h = 1)
	{
		GameObject g = Obj(name, x, y, t);
		Box(g, w, h, true);
		return g;
	}

	/// <summary>A projectile flying at vx, its sprite Am and its explosion sprite baoza.</summary>
	static GameObject Shot(string script, float x, float vx = 0)
	{
		// Gravity is off and the velocity is set directly, so the shot flies level at y 1.
		GameObject s = Obj(script, x, 1, typeof(Rigidbody), typeof(tk2dAnimatedSprite));
		s.rigidbody.useGravity = false;
		s.rigidbody.velocity = new Vector3(vx, 0, 0);
		Box(s, 0.5f, 0.5f, true);
		// AddComponent(string) attaches the script by its class name.
		Component c = s.AddComponent(script);
		// Scripts without a baoza field need no sprites wired, so the shot is returned as it is.
		if (c.GetType().GetField("baoza") == null) return s;
		Set(c, "Am", s.GetComponent<tk2dAnimatedSprite>());
		// baoza is a named child part with its own sprite, which the fireball test later finds by
		// that name.
		Set(c, "baoza", Part(s, "baoza", typeof(tk2dAnimatedSprite)).GetComponent<tk2dAnimatedSprite>());
		return s;
	}

	[Theory]
	[InlineData("yuciScript", false)]
	[InlineData("yuciScript", true)]
	[InlineData("xueqiuScript", false)]
	[InlineData("xueqiuScript", true)]
	[InlineData("pingguoScript", false)]
	[InlineData("pingguoScript", true)]
	[InlineData("daoScript", false)]
	[InlineData("daoScript", true)]
	[InlineData("huoqiuScript", false)]
	[InlineData("huoqiu1Script", false)]
	public void ProjectileTakesAHeartAndGoesOrIsBlockedByAHiddenPlayer(string script, bool hidden)
	{
		GameObject s = null;
		Host.SetAxis("Vertical", hidden ? -1 : 0);
		// The shot starts at x 3 flying left at 4 units per second, so it reaches the player
		// within the one-second run. The axis is set before Scene, so the player is already hidden
		// when it arrives.
		Scene(() => s = Shot(script, 3, -4));
		Run(1);
		Assert.Equal(hidden ? 3 : 2, GlobalVar.nowLife);
		// A hidden player keeps all three hearts and plays its attack clip. In every row the shot
		// must be destroyed.
		Assert.Equal(hidden ? "attack" : null, pl.enAm.playingClip);
		Assert.True(s == null);
	}

	[Theory]
	[InlineData("huoqiuScript", "Untagged", true)]
	[InlineData("huoqiuScript", "enemy", false)]
	[InlineData("huoqiuScript", "SongZi", false)]
	[InlineData("huoqiuScript", "CubeThing", false)]
	[InlineData("huoqiuScript", "throwc", false)]
	[InlineData("huoqiu1Script", "Untagged", false)]
	public void FireballExplodesOnOtherThingsForAWhile(string script, string tag, bool blows)
	{
		GameObject s = null;
		// There is no player in this scene. The tagged box sits at the shot's own start point, so
		// the two overlap at once.
		Load(() => { s = Shot(script, 0); Box(Obj("thing", 0, 1), 1, 1).tag = tag; });
		Run(0.2f);
		Assert.True(s != null);
		// Only huoqiuScript on an untagged thing explodes. Its baoza plays explosion, the shot's
		// renderer hides, and the shot is gone 0.2 seconds later, while the other rows leave it
		// intact.
		Assert.Equal(blows ? "explosion" : null, GameObject.Find("baoza").GetComponent<tk2dAnimatedSprite>().playingClip);
		Assert.Equal(!blows, s.renderer.enabled);
		Run(0.2f);
		Assert.Equal(blows, s == null);
	}

	[Fact]
	public void AppleKeepsTurningLegAfterLeg()
	{
		GameObject s = null;
		Load(() => s = Shot("pingguoScript", 0));
		// After 6.5 seconds the rotation must still change within the next half second.
		Run(6.5f);
		Quaternion q = s.transform.rotation;
		Run(0.5f);
		Assert.NotEqual(q, s.transform.rotation);
	}

	[Fact]
	public void FallingBallHurtsAndComesBackUp()
	{
		Scene(() => Trigger("ball", 0, 12, typeof(diaoqiuScript)));
		Run(3.1f);
		Assert.Equal(2, GlobalVar.nowLife);
		// By 3.1 seconds the ball has hit the player and sits at y -2. By 3.7 seconds the original
		// is gone and a clone is back between y 10 and 12.
		Assert.Equal(-2, GameObject.Find("ball").transform.position.y, 2);
		Run(0.6f);
		Assert.Null(GameObject.Find("ball"));
		Assert.InRange(GameObject.Find("ball(Clone)").transform.position.y, 10, 12);
	}

	[Fact]
	public void SpikesTakeAHeartOncePerEntry()
	{
		// The spike trigger is 2 wide at x 3. Walking right enters it, walking left leaves it, and
		// walking right again enters it a second time, so lives go 3, 2, 1.
		Scene(() => Trigger("dici", 3, 0.5f, typeof(dici), 2));
		Host.SetAxis("Horizontal", 1);
		Run(1);
		Assert.Equal(2, GlobalVar.nowLife);
		Host.SetAxis("Horizontal", -1);
		Run(1);
		Host.SetAxis("Horizontal", 1);
		Run(1);
		Assert.Equal(1, GlobalVar.nowLife);
	}

	[Fact]
	public void ArrowTrapDropsThePlayerAndTakesAHeart()
	{
		Scene(() => Trigger("daijian", 2, 1, typeof(daijianScript)));
		Host.SetAxis("Horizontal", 1);
		while (GlobalVar.nowLife == 3 && Time.time < 2) Host.Step();
		Assert.Equal(2, GlobalVar.nowLife);
		Assert.InRange(pl.transform.position.y, -2.1f, -1.9f);
	}

	[Fact]
	public void DestroyAnyRemovesWhatFallsIn()
	{
		GameObject rock = null;
		// The rock falls from y 3 into a trigger 4 wide and should be destroyed within a second.
		Load(() => { Trigger("pit", 0, 0, typeof(DestroyAny), 4); Box(rock = Obj("rock", 0, 3, typeof(Rigidbody)), 1, 1); });
		Run(1);
		Assert.True(rock == null);
	}

	/// <summary>A platform at (0, 3) with a solid top at 2.8 and a trigger 0.4 over it; the player above it.</summary>
	GameObject Platform(System.Type t)
	{
		// The solid box is 1 high, centred 0.7 below, and spans y 1.8 to 2.8. The trigger is 1.4
		// high, centred 0.5 below, and spans 1.8 to 3.2.
		GameObject g = Obj("platform", 0, 3, t);
		Box(g, 3, 1).center = new Vector3(0, -0.7f, 0);
		Box(g, 3, 1.4f, true).center = new Vector3(0, -0.5f, 0);
		// The player starts at y 4, above both boxes, so it comes down onto the top.
		pl.transform.position = new Vector3(0, 4, 0);
		return g;
	}

	[Fact]
	public void DropGroundFallsASecondAfterThePlayerLands()
	{
		GameObject g = null;
		// A kinematic body is not moved by physics, so the platform stays put until dropground
		// acts. The player starts higher here, at y 5.
		Scene(() => { g = Platform(typeof(dropground)); g.AddComponent<Rigidbody>().isKinematic = true; pl.transform.position = new Vector3(0, 5, 0); });
		Run(0.9f);
		// The platform is still at y 3 at 0.9 seconds and below 2.9 by 1.4 seconds.
		Assert.Equal(3, g.transform.position.y);
		Run(0.5f);
		Assert.True(g.transform.position.y < 2.9f);
	}

	[Theory]
	[InlineData(typeof(grd2A), 4, 2.28f, 3)]
	[InlineData(typeof(grd3), 8, 4.72145f, 5.28565f)]
	public void PlatformGoesItsWayAndBack(System.Type t, float period, float x, float y)
	{
		GameObject g = null;
		// The two types name their start flag differently, so the field name is chosen by type.
		Load(() => { g = Obj("platform", 0, 3, t); Set(g.GetComponent(t), t == typeof(grd2A) ? "lefttoright" : "isstartleft", true); });
		Run(2.1f);
		// Each row gives the position 2.1 seconds in and the period after which the platform is
		// back at (0, 3): 4 seconds for grd2A and 8 for grd3.
		Near(new Vector3(x, y, 0), g.transform.position);
		Run(period - 2);
		Near(new Vector3(0, 3, 0), g.transform.position);
	}

	[Theory]
	[InlineData(typeof(grd3))]
	[InlineData(typeof(leftrightground))]
	public void PlatformCarriesThePlayerUntilAJump(System.Type t)
	{
		GameObject g = null;
		// leftrightground gets a swing width of 2 so that it moves while carrying the player.
		Scene(() => { g = Platform(t); if (t == typeof(leftrightground)) Set(g.GetComponent(t), "shakwidth", 2f); });
		Run(1);
		// While carried, the player is parented to the platform and shares its x. After DoJump it
		// is unparented and isongunground is cleared.
		Assert.Same(g.transform, pl.transform.parent);
		Assert.Equal(g.transform.position.x, pl.transform.position.x, 3);
		pl.SendMessage("DoJump");
		Run(0.2f);
		Assert.Null(pl.transform.parent);
		Assert.False(pl.isongunground);
	}

	[Fact]
	public void LeftRightGroundSwingsAboutHalfItsWidthInItsFirstSecondThenItsFullWidthAndBack()
	{
		GameObject g = null;
		// Starting at x 0 with width 2, it is expected between -1.4 and -0.8 after one second.
		// Over the next 24 seconds it should range from exactly -2 to 0.
		Load(() => { g = Trigger("platform", 0, 3, typeof(leftrightground)); Set(g.GetComponent<leftrightground>(), "shakwidth", 2f); });
		Run(1);
		Assert.InRange(g.transform.position.x, -1.4f, -0.8f);
		float lo = 0, hi = -2;
		for (int i = 0; i < 240; i++) { Run(0.1f); lo = Mathf.Min(lo, g.transform.position.x); hi = Mathf.Max(hi, g.transform.position.x); }
		Assert.Equal(-2, lo, 2);
		Assert.Equal(0, hi, 2);
	}

	[Fact]
	public void BgshanPushesOnce()
	{
		GameObject g = null;
		Load(() => { g = Obj("bg", 0, 0, typeof(Rigidbody), typeof(bgshan)); g.rigidbody.useGravity = false; g.GetComponent<bgshan>().x = 100; });
		Run(1);
		// One second later the velocity is 2 and the body has moved about 2, consistent with one
		// push at the start and none after.
		Assert.Equal(2, g.rigidbody.velocity.x, 4);
		Assert.Equal(2, g.transform.position.x, 1);
	}

	[Theory]
	[InlineData("1", 5)]
	[InlineData("3", 13)]
	public void CreatEnemySendsALaoshuOnceAndTwelveAheadInBigLevel3(string level, float x)
	{
		// nowBigLevel is set before the scene loads, so it is in place when the spawner fires.
		GlobalVar.nowBigLevel = level;
		GameObject prefab = Host.Prefab("laoshu", () => Enemy<laoshuAi>(0).gameObject);
		// The spawner is a 1 by 4 trigger at x 1, set to place its enemy at (5, 1) heading left.
		Scene(() => { CreatEnemyScript c = Trigger("spawner", 1, 1, typeof(CreatEnemyScript), 1, 4).GetComponent<CreatEnemyScript>(); c.enmey = prefab; c.x = 5; c.y = 1; c.h = -1; });
		Host.SetAxis("Horizontal", 1);
		while (GameObject.Find("spawner") != null && Time.time < 1) Host.Step();
		laoshuAi l = GameObject.Find("laoshuAi(Clone)").GetComponent<laoshuAi>();
		// In big level 1 the clone appears at x 5, and in big level 3 at x 13.
		Assert.Equal(new Vector3(x, 1, 0), l.transform.position);
		Assert.Equal(-1, l.h);
		Assert.Same(l.GetComponent<tk2dAnimatedSprite>(), l.enAm);
		Run(1);
		// Exactly one enemy-tagged object exists a second later, so the spawner fired once.
		Assert.Single(GameObject.FindGameObjectsWithTag("enemy"));
	}

	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	[InlineData(6)]
	public void CreatSongziSendsItsPrefabOrARowOnce(int cnt)
	{
		Host.Prefab("Thesongzi", () => Obj("songzi", 0, 0));
		Host.Prefab("songziContant", () => Obj("row", 0, 0, typeof(Rigidbody)));
		Scene(() =>
		{
			CreatSongziScript c = Trigger("spawner", 1, 1, typeof(CreatSongziScript), 1, 4).GetComponent<CreatSongziScript>();
			// For cnt 2 to 5 the object sent is the Sz prefab of that number. For 6 it is the
			// songziContant row, which should hold cnt children.
			c.cnt = cnt;
			c.y = 1;
			for (int i = 2; i < 6; i++) Set(c, "Sz" + i, Host.Prefab("sz", () => Obj("sz" + i, 0, 0, typeof(Rigidbody))));
		});
		Host.SetAxis("Horizontal", 1);
		Run(1);
		Assert.Null(GameObject.Find("spawner"));
		GameObject s = GameObject.Find(cnt < 6 ? "sz" + cnt + "(Clone)" : "row(Clone)");
		// The sent object moves left at 0.08.
		Assert.Equal(-0.08f, s.rigidbody.velocity.x, 4);
		Assert.Equal(cnt < 6 ? 0 : cnt, s.transform.childCount);
		// With children, the last one must sit 6.1 right of the parent. With none, last keeps this
		// starting value and the check passes.
		float last = s.transform.position.x + 6.1f;
		foreach (Transform c in s.transform) last = c.position.x;
		Assert.Equal(s.transform.position.x + 6.1f, last, 4);
	}

	[Fact]
	public void EveryThirdTouchOfTheSwitchSpoutsButNotWhileSpouting()
	{
		shuizhuScript sz = null;
		GameObject k = null;
		Scene(() =>
		{
			sz = Obj("shuizhu", 5, 0, typeof(shuizhuScript)).GetComponent<shuizhuScript>();
			k = Trigger("kaiguan", 9, 1, typeof(kaiguanScript));
			k.AddComponent<AudioSource>();
			k.GetComponent<kaiguanScript>().shuizhu = sz.gameObject;
		});
		// Each call moves the switch trigger onto the player at x 0 for one step and back to x 9
		// for the next, giving one entry.
		System.Action touch = () => { k.transform.position = new Vector3(0, 1, 0); Host.Step(); k.transform.position = new Vector3(9, 1, 0); Host.Step(); };
		// Two touches do nothing, and the third starts the spout.
		touch(); touch();
		Assert.False(sz.ispeng);
		touch();
		Assert.True(sz.ispeng);
		Run(1);
		// A second after starting, the column has risen from y 0 to 3.
		Assert.Equal(3, sz.transform.position.y, 2);
		// This touch comes while spouting and is not counted. After the spout ends, two more
		// touches do nothing and the third starts it again.
		touch();
		Run(1.1f);
		Assert.False(sz.ispeng);
		Assert.Equal(0, sz.transform.position.y, 2);
		touch(); touch();
		Assert.False(sz.ispeng);
		touch();
		Assert.True(sz.ispeng);
	}
}
