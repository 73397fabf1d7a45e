/*
 * Drives each boss script in a small scene and checks, after set amounts of simulated time, its
 * animation clip, the projectiles found by name, score, lives and the exit it leaves. Scene
 * registers the exit and projectile prefabs, then builds the stage and player and calls the test's
 * callback, where Boss places the boss and fills its fields by reflection. Boss reads fire and
 * spike, so it works only inside that callback, after Shot has set them. The xixuegui tests share
 * lv and x, which Xixuegui fills, and look up clones through Clone.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Job 14: the bosses.</summary>
public class BossTests : World
{
	ThirdPersonControllers pl;
	GameObject fire, spike;

	/// <summary>
	/// The prefabs are registered before Load, so the boss scripts can instantiate them from their
	/// first frame. camX goes to Stage. The closing Run(0.2f) means each test's first assertion
	/// comes 0.2 s into the fight.
	/// </summary>
	void Scene(Action more, float camX = 0)
	{
		Host.Prefab("levelfalishPrafab", () => Obj("exit", 0, 0, typeof(levelfalish)));
		Shot("enemies/huoqiu1Prefab", typeof(huoqiu1Script));
		fire = Shot("enemies/huoqiu2Prefab", typeof(huoqiuScript));
		Shot("enemies/pingguo", typeof(pingguoScript));
		Shot("enemies/xueqiu", typeof(xueqiuScript));
		spike = Shot("enemies/yuci", typeof(yuciScript));
		// The xingxing test finds these rat clones by the name laoshuAi(Clone) and the tag enemy.
		Host.Prefab("enemies/laoshuPrefab", () => Enemy<laoshuAi>(0).gameObject);
		Load(() => { Stage(camX); pl = Player(0); more(); });
		GlobalVar.isable = true;
		Run(0.2f);
	}

	/// <summary>
	/// Builds a prefab named by its path, with a Rigidbody, the given script and a 0.5 by 0.5 box.
	/// Gravity is on only for scripts that declare no public speed field. The fields Am, baoza and
	/// speed are set only where the script declares them: speed gets 100, and the other two get a
	/// child animated sprite of the same name.
	/// </summary>
	static GameObject Shot(string path, Type script)
	{
		return Host.Prefab(path, () =>
		{
			GameObject g = Obj(path, 0, 0, typeof(Rigidbody), script);
			Component s = g.GetComponent(script);
			g.rigidbody.useGravity = script.GetField("speed") == null;
			Box(g, 0.5f, 0.5f, true);
			foreach (string n in new[] { "Am", "baoza", "speed" })
			{
				FieldInfo f = script.GetField(n);
				// FieldInfo.SetValue throws if the script declares one of these names with a type
				// that doesn't fit.
				if (f != null) f.SetValue(s, n == "speed" ? 100f : Sprite(g, n));
			}
			return g;
		});
	}

	static tk2dAnimatedSprite Sprite(GameObject g, string name) { return Part(g, name, typeof(tk2dAnimatedSprite)).GetComponent<tk2dAnimatedSprite>(); }

	/// <summary>
	/// World.Enemy&lt;T&gt; is non-public, static and generic, so it is called by reflection with
	/// the runtime type t. The result then gets whichever of enAm1, baoza (sprites), diua, jiaoa
	/// (audio clips), huoqiu (fire) and yuci (spike) the boss type declares. GetField returns null
	/// for names it lacks, and ?. skips them.
	/// </summary>
	Component Boss(Type t, float x, float y = 1)
	{
		Component b = (Component)typeof(World).GetMethod("Enemy", BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(t).Invoke(null, new object[] { x, y });
		foreach (string n in new[] { "enAm1", "baoza" }) t.GetField(n)?.SetValue(b, Sprite(b.gameObject, n));
		foreach (string n in new[] { "diua", "jiaoa" }) t.GetField(n)?.SetValue(b, new AudioClip());
		t.GetField("huoqiu")?.SetValue(b, fire);
		t.GetField("yuci")?.SetValue(b, spike);
		// Flyers' movers, as their prefabs set them: no gravity, counted as grounded.
		if ("DragonBossAI wenziBossAI yingBossAI xixueguiBossAi xingxingBossAI".Contains(t.Name)) { EnmeyController rr = b.GetComponent<EnmeyController>(); rr.gravity = 0; rr.isflying = true; }
		return b;
	}

	/// <summary>
	/// Matches the exact name, so clones need Instantiate's "(Clone)" suffix, and untagged objects
	/// are searched under Unity's default tag.
	/// </summary>
	static GameObject[] Found(string name, string tag = "Untagged") { return Array.FindAll(GameObject.FindGameObjectsWithTag(tag), g => g.name == name); }

	/// <summary>
	/// Each row gives the boss type, the xleft its exit must carry, and whether the final hit comes
	/// from the player touching the boss instead of a direct behit(-1).
	/// </summary>
	[Theory]
	[InlineData(typeof(BianhuBossAI), -2.230319f, true)]
	[InlineData(typeof(DragonBossAI), 69.76281f, true)]
	[InlineData(typeof(wenziBossAI), 35.86513f, false)]
	[InlineData(typeof(xingxingBossAI), 158.1002f, true)]
	[InlineData(typeof(xuerenBoddAI), 8.866702f, true)]
	[InlineData(typeof(yingBossAI), 34.22837f, true)]
	[InlineData(typeof(youtongBOSSAI), 8.866702f, false)]
	public void SurvivedHitBlinksLastHitKnocksAwayAndOpensItsExit(Type t, float xleft, bool hiddenPlayer)
	{
		Component b = null;
		Scene(() => b = Boss(t, 20));
		// With shengming at 2, the first hit is survived and the second is the last.
		t.GetField("shengming").SetValue(b, 2);
		EnmeyController rr = b.GetComponent<EnmeyController>();
		rr.enemyfen = 10;
		// The survived hit must leave GlobalVar.nowfen at the 10 set in enemyfen.
		rr.behit(1);
		Assert.Equal(10, GlobalVar.nowfen);
		bool[] seen = new bool[4];
		// Samples before each 0.1 s step. The expected off, on, off, on shows the blink starts
		// hidden and flips every 0.1 s.
		for (int i = 0; i < 4; i++) { seen[i] = b.renderer.enabled; Run(0.1f); }
		Assert.Equal(new[] { false, true, false, true }, seen);
		// 2.6 s later the blink must be over, with no exit spawned yet.
		Run(2.6f);
		Assert.True(b.renderer.enabled);
		Assert.Empty(Found("exit(Clone)"));
		if (hiddenPlayer)
		{
			Host.SetAxis("Vertical", -1);
			Host.SetAxis("Horizontal", -1);
			Host.Step();
			// After one step with both axes at -1, the player is put 1.4 units to the boss's
			// right. The positive x velocity asserted below shows the boss is knocked away from
			// that side.
			pl.transform.position = b.transform.position + new Vector3(1.4f, 0, 0);
		}
		else rr.behit(-1);
		Host.Step();
		Assert.True(b.renderer.enabled);
		Assert.Equal(3, GlobalVar.nowLife);
		Assert.True(b.rigidbody.velocity.x > 0 && b.rigidbody.velocity.y > 0);
		// Exactly one exit must appear, carrying the row's xleft.
		Assert.Equal(xleft, Assert.Single(Found("exit(Clone)")).GetComponent<levelfalish>().xleft);
	}

	[Fact]
	public void BianhuWaitsThenFiresThreeFireballsDownwardAndTurns()
	{
		BianhuBossAI b = null;
		Scene(() => { b = (BianhuBossAI)Boss(typeof(BianhuBossAI), 20); b.h = 1; }); // as level1_2 wakes it
		UnityEngine.Random.seed = 3; // its roll then sends it left, against h
		// Nothing is fired by 1.8 s, and clip g is playing by 2.0 s.
		Run(1.8f);
		Assert.Empty(Found("enemies/huoqiu1Prefab(Clone)"));
		Run(0.2f);
		Assert.Equal("g", b.enAm.playingClip);
		Run(1);
		GameObject[] shots = Found("enemies/huoqiu1Prefab(Clone)");
		Assert.Equal(3, shots.Length);
		Assert.All(shots, s => Assert.True(s.rigidbody.velocity.y < -1));
		EnmeyController rr = b.GetComponent<EnmeyController>();
		// While it fires, rr.h stays 0, and 1.5 s later it is -1.
		Assert.Equal(0, rr.h);
		Run(1.5f);
		Assert.Equal(-1, rr.h);
		// A pathreturnScript marker 2 units to the boss's left, in its way while rr.h is -1, must
		// set rr.h to 1 within a second.
		Box(Obj("marker", b.transform.position.x - 2, 1, typeof(pathreturnScript)), 0.5f, 2, true);
		Run(1);
		Assert.Equal(1, rr.h);
	}

	[Fact]
	public void DragonHidesItsBodyFiresThreeLeftThenBobs()
	{
		DragonBossAI d = null;
		Scene(() => d = (DragonBossAI)Boss(typeof(DragonBossAI), 20, 3));
		// 0.2 s into the fight, one fireball is already heading left, with the body sprite enAm1
		// off and clip attack playing.
		Assert.True(Assert.Single(Found("enemies/huoqiu2Prefab(Clone)")).rigidbody.velocity.x < -1);
		Assert.False(d.enAm1.gameObject.active);
		Assert.Equal("attack", d.enAm.playingClip);
		Run(2.3f);
		Assert.Equal(3, Found("enemies/huoqiu2Prefab(Clone)").Length);
		// By 2.5 s all three fireballs are out and the dragon still holds y 3.
		Assert.Equal(3, d.transform.position.y, 3);
		Run(2.3f);
		Assert.True(d.enAm1.gameObject.active);
		Assert.Equal("body", d.enAm.playingClip);
		Run(0.5f);
		// Once enAm1 is back and clip body plays, y must leave 3 by more than 0.3 within half a
		// second.
		Assert.True(Mathf.Abs(d.transform.position.y - 3) > 0.3f);
	}

	[Fact]
	public void WenziKeepsToItsArenaThenFiresThreeAtThePlayer()
	{
		wenziBossAI w = null;
		Scene(() => w = (wenziBossAI)Boss(typeof(wenziBossAI), 33, 3));
		Run(2.8f);
		// Starting at x 33, it must settle between x 29.9 and 30.31 and level with the player
		// within 0.5.
		Assert.InRange(w.transform.position.x, 29.9f, 30.31f);
		Assert.InRange(w.transform.position.y - pl.transform.position.y, -0.5f, 0.5f);
		Run(2.2f);
		Assert.Equal("attack", w.enAm.playingClip);
		Run(1.6f);
		GameObject[] shots = Found("enemies/huoqiu2Prefab(Clone)");
		Assert.Equal(3, shots.Length);
		Assert.All(shots, s => Assert.True(s.rigidbody.velocity.x < -1));
	}

	[Fact]
	public void WenziIgnoresHitsWhileItRecovers()
	{
		wenziBossAI w = null;
		Scene(() => w = (wenziBossAI)Boss(typeof(wenziBossAI), 20));
		EnmeyController rr = w.GetComponent<EnmeyController>();
		w.shengming = 3;
		rr.behit(1);
		// A hit 1 s after the first is ignored and one 3 s after counts, so the recovery ends
		// somewhere in between.
		Run(1);
		rr.behit(1);
		Assert.Equal(2, w.shengming);
		Run(2);
		rr.behit(1);
		Assert.Equal(1, w.shengming);
	}

	/// <summary>
	/// iTweenPath.GetPath copies nodes at lookup, so filling the list after creating the object is
	/// enough, provided lookup comes later.
	/// </summary>
	static void Path(string name, params Vector3[] nodes)
	{
		iTweenPath p = Obj(name, 0, 0, typeof(iTweenPath)).GetComponent<iTweenPath>();
		p.pathName = name;
		p.nodes.AddRange(nodes);
	}

	[Fact]
	public void XingxingGoesAlongPathAThrowsThreeApplesThenBackAlongBAndSummonsFiveRats()
	{
		UnityEngine.Random.seed = 19;
		xingxingBossAI x = null;
		Scene(() =>
		{
			Path("A", new Vector3(23, 4, 0), new Vector3(26, 4, 0));
			Path("B", new Vector3(20, 1, 0));
			x = (xingxingBossAI)Boss(typeof(xingxingBossAI), 20);
		});
		// MoveTo puts the start point before the path nodes, so path A runs (20,1) to (23,4) to
		// (26,4). On its first leg y = x - 19: x 21.5 gives y 2.5.
		Vector3 p = x.transform.position;
		Assert.True(p.x > 20.1f && p.x < 23);
		Assert.Equal(p.x - 19, p.y, 3);
		Run(1);
		Assert.Equal(new Vector3(26, 4, 0), x.transform.position);
		Run(1.2f);
		Assert.Equal("diu", x.enAm.playingClip);
		GameObject[] shots = Found("enemies/pingguo(Clone)");
		Assert.Equal(3, shots.Length);
		Assert.All(shots, s => Assert.True(s.rigidbody.velocity.x < -0.1f));
		Run(3.6f);
		// Path B has one node, so the trip back goes straight from (26,4) to (20,1).
		Assert.Equal(new Vector3(20, 1, 0), x.transform.position);
		Assert.Equal("jiao", x.enAm.playingClip);
		Run(5.1f);
		GameObject[] rats = Found("laoshuAi(Clone)", "enemy");
		Assert.Equal(5, rats.Length);
		Assert.All(rats, r => Assert.Equal(-1, r.GetComponent<laoshuAi>().h));
	}

	[Fact]
	public void XuerenShootsLowThenJumpsThenLobs()
	{
		UnityEngine.Random.seed = 6;
		xuerenBoddAI x = null;
		Scene(() => x = (xuerenBoddAI)Boss(typeof(xuerenBoddAI), 20));
		GameObject low = Assert.Single(Found("enemies/xueqiu(Clone)"));
		Assert.False(low.rigidbody.useGravity);
		Assert.True(low.rigidbody.velocity.x < 0);
		// The first snowball flies low and level: no gravity, leftward, at y 0.4.
		Assert.Equal(0.4f, low.transform.position.y, 3);
		Run(1.5f);
		Assert.Equal(2, Found("enemies/xueqiu(Clone)").Length);
		Run(1.2f);
		Assert.True(x.transform.position.y > 1.2f);
		Run(3.3f);
		Assert.Equal("attackA", x.enAm.playingClip);
		Assert.Equal(5, Found("enemies/xueqiu(Clone)").Length);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void YingTurnsSwoopsOnThePlayerFliesToItsPostAndSwoopsAgain(bool hidden)
	{
		yingBossAI y = null;
		Scene(() => y = (yingBossAI)Boss(typeof(yingBossAI), 12, 5));
		// Holding Vertical at -1 all test is what the hidden case varies.
		Host.SetAxis("Vertical", hidden ? -1 : 0);
		Run(2.9f);
		Assert.Equal("f", y.enAm.playingClip);
		Assert.True(y.transform.forward.z < -0.9f);
		Run(2);
		// A hidden player keeps 3 lives and the swoop costs the boss one shengming; otherwise the
		// player drops to 2 and the boss keeps 5.
		Assert.Equal(hidden ? 3 : 2, GlobalVar.nowLife);
		Assert.Equal(hidden ? 4 : 5, y.shengming);
		Assert.Equal("p", y.enAm.playingClip);
		Run(1.5f);
		Assert.Equal(30.09861f, y.transform.position.x, 3);
		Assert.InRange(y.transform.position.y, 2.53f, 6.52f);
		Run(3.5f);
		Assert.Equal("f", y.enAm.playingClip);
		Assert.True(y.transform.position.x < 29);
	}

	[Fact]
	public void YoutongDriftsLeftAndHurtsOnlyBySolidContact()
	{
		youtongBOSSAI y = null;
		Scene(() => y = (youtongBOSSAI)Boss(typeof(youtongBOSSAI), 2.5f));
		Run(2);
		// Over 2 s it drifts 1.32 units left without costing a life. The next 0.4 s brings the
		// contact that does.
		Assert.Equal(2.5f - 1.32f, y.transform.position.x, 3);
		Assert.Equal(3, GlobalVar.nowLife);
		Run(0.4f);
		Assert.Equal(2, GlobalVar.nowLife);
	}

	level6_3 lv;
	xixueguiBossAi[] x = new xixueguiBossAi[3];

	/// <summary>
	/// Array.Find returns null when no clone has that istrue, and the GetComponent call then
	/// throws.
	/// </summary>
	EnmeyController Clone(bool real) { return Array.Find(x, c => c.istrue == real).GetComponent<EnmeyController>(); }

	void Xixuegui()
	{
		// The camera sits at x 110. The three clones stand at x 105, 108 and 111, y 3, and are
		// handed to level6_3 as x1 to x3.
		Scene(() =>
		{
			lv = Camera.main.gameObject.AddComponent<level6_3>();
			for (int i = 0; i < 4; i++) Obj("object" + (i + 1), 0, 0);
			for (int i = 0; i < 3; i++) x[i] = (xixueguiBossAi)Boss(typeof(xixueguiBossAi), 105 + 3 * i, 3);
			lv.x1 = x[0].gameObject; lv.x2 = x[1].gameObject; lv.x3 = x[2].gameObject;
		}, 110);
		Assert.All(x, c => Assert.Equal("Untagged", c.tag));
		Run(1.5f);
		// They start untagged, and within 1.5 s all must be enemies with enAm fully opaque.
		Assert.All(x, c => Assert.True(c.tag == "enemy" && c.enAm.color.a == 1));
	}

	[Fact]
	public void XixueguiClonesFadeInExplodeIntoSpikesAndComeBackAndAFalseOneHitExplodesThemAtOnce()
	{
		Xixuegui();
		Assert.Empty(Found("enemies/yuci(Clone)"));
		Run(3);
		// Each clone drops three spikes, for 9 in all.
		Assert.Equal(9, Found("enemies/yuci(Clone)").Length);
		Assert.All(x, c => Assert.True(c.baoza.playingClip == "explosion" && !c.enAm.renderer.enabled && c.tag == "Untagged"));
		Run(5.5f);
		Assert.All(x, c => Assert.True(c.enAm.renderer.enabled && !c.baoza.renderer.enabled && c.tag == "enemy"));
		Clone(false).behit(1);
		// Hitting a false clone explodes all three at once: 9 more spikes and every enAm hidden.
		Assert.Equal(18, Found("enemies/yuci(Clone)").Length);
		Assert.All(x, c => Assert.False(c.enAm.renderer.enabled));
	}

	[Fact]
	public void XixueguiTrueCloneHitBlinksAllOnceAndTheLastEndsTheFightWithItsExit()
	{
		Xixuegui();
		Clone(true).behit(1);
		Clone(true).behit(1);
		// Two hits in the same frame are expected to leave livecount at 4, the value the level6_3
		// test expects after a single hit.
		Assert.Equal(4, lv.livecount);
		Assert.All(x, c => Assert.False(c.enAm.renderer.enabled));
		Run(0.1f);
		Assert.All(x, c => Assert.True(c.enAm.renderer.enabled));
		Run(3.1f);
		Assert.All(x, c => Assert.Equal("enemy", c.tag));
		lv.livecount = 1;
		Clone(true).behit(1);
		// The exit appears within the same call as the last hit, before any time passes.
		Assert.Equal(104.669f, GameObject.Find("exit(Clone)").GetComponent<levelfalish>().xleft);
		Run(1.1f);
		// Unity's overloaded == makes destroyed clones compare equal to null.
		Assert.All(x, c => Assert.True(c == null));
	}
}
