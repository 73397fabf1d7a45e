/*
 * Tests the level directors by adding one to the stage's camera through Dir, moving that camera
 * with At, and checking which groups are missing, how many objects are tagged enemy, the music on
 * headprefab, and GlobalVar's timer, score, stars, level names and save slot. Dir registers every
 * prefab the directors load and creates every group, so one setup serves any director. cam, head
 * and pl are set in Dir's stage callback, and xs by Boss for the level6_3 tests, so Dir or Boss
 * must run first.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 10 and 11: the level directors on "Main Camera", moved by the test.</summary>
public class DirectorTests : World
{
	/// <summary>
	/// Hidden reports missing groups in this order, so expected strings follow it.
	/// </summary>
	static readonly string[] groups = { "object1", "object2", "object22", "object3", "object4", "object5", "object6", "xuerenobject1", "xuerenobject2", "xuerenobject3", "zobject1", "zobject2" };
	GameObject cam, head;
	ThirdPersonControllers pl;
	xixueguiBossAi[] xs;

	/// <summary>
	/// The prefab is an Enemy&lt;T&gt; built at x 0.
	/// </summary>
	static void P<T>(string path) where T : Component { Host.Prefab(path, () => Enemy<T>(0).gameObject); }

	/// <summary>
	/// Returns what Resources.Load gives for the name just registered, so tests can hand that
	/// prefab to director or boss fields.
	/// </summary>
	static GameObject Tagged(string name, string tag, params Type[] parts)
	{
		Host.Prefab(name, () => { GameObject g = Obj(name, 0, 0, parts); g.tag = tag; Box(g, 4, 1, true); return g; });
		return (GameObject)Resources.Load(name);
	}

	/// <summary>Main Camera at x, y with director t (alltime 120, starfen 3), every group, the
	/// player at px, the prefabs the directors load; entered with 77 s carried over and score 30.
	/// Checks the timer, the score baseline, the star count and the saved slot.</summary>
	Component Dir(Type t, float x, float y, Action<Component> more, float px)
	{
		P<sheAi>("enemies/shePrefab"); P<xuerenAI>("enemies/xueren"); P<qieScript>("enemies/qie");
		P<xuerenBoddAI>("enemies/xuerenBoss"); P<wenziBossAI>("enemies/wenzi");
		Tagged("enemies/xueqiu", "Untagged", typeof(Rigidbody));
		Tagged("grounds/grd6", "grd", typeof(upandownGroundScript));
		Tagged("grounds/grd7", "grd", typeof(upandownGroundScript));
		Tagged("levelfalishPrafab", "Untagged", typeof(levelfalish));
		// These are set before Load so the director starts with 77 s carried over and score 30.
		GlobalVar.lastllevetime = 77;
		GlobalVar.nowfen = 30;
		Component d = null;
		Load(() =>
		{
			cam = Stage(x, y);
			head = GameObject.Find("headprefab");
			d = cam.AddComponent(t);
			// Only types that declare alltime or starfen get them. The asserts below expect the
			// others to keep the carried-over 77 and a star count of 0.
			t.GetField("alltime")?.SetValue(d, 120);
			t.GetField("starfen")?.SetValue(d, 3);
			foreach (string n in groups) Obj(n, 0, 0);
			pl = Player(px);
			more?.Invoke(d);
		});
		Host.Step();
		Assert.Equal(t.GetField("alltime") != null ? 120 : 77, GlobalVar.nowtime);
		Assert.Equal(t.GetField("starfen") != null ? 3 : 0, GlobalVar.starfen);
		Assert.Equal(30, GlobalVar.lastlevelfen);
		string big = GlobalVar.nowBigLevel, next = GlobalVar.nextlevel;
		// Both names are cleared first, so readslot(0) returning 1 and restoring both shows the
		// director wrote them to slot 0.
		GlobalVar.nextlevel = GlobalVar.nowBigLevel = null;
		Assert.Equal(1, GlobalVar.readslot(0));
		Assert.Equal(big + next, GlobalVar.nowBigLevel + GlobalVar.nextlevel);
		return d;
	}

	T Dir<T>(float x, float y = 0, Action<T> more = null, float px = 0) where T : Component
	{
		// Wraps the typed callback so the untyped Dir can call it with the component it created.
		return (T)Dir(typeof(T), x, y, c => more?.Invoke((T)c), px);
	}

	void At(float x, float y = 0, int frames = 1)
	{
		cam.transform.position = new Vector3(x, y, 0);
		Host.Step(frames);
	}

	/// <summary>
	/// GameObject.Find skips inactive objects, so a group deactivated by the director counts as
	/// missing, as does a destroyed one.
	/// </summary>
	static string Hidden() { return string.Join(",", groups.Where(n => GameObject.Find(n) == null)); }

	static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

	void Music()
	{
		AudioSource a = head.audio;
		// The boss track must be on head's AudioSource, playing and looped.
		Assert.Same(head.GetComponent<HeadScript>().bossmuisc, a.clip);
		Assert.True(a.isPlaying && a.loop);
	}

	[Fact]
	public void Level1_1ShowsEachGroupAndSpawnsEachWaveOnceAsTheCameraPassesItsMark()
	{
		Dir<level1_1>(0);
		Assert.Equal("1", GlobalVar.nowBigLevel);
		Assert.Equal("2-1", GlobalVar.nextlevel);
		Assert.Equal("object1,object2,object3,object4,object5", Hidden());
		float[] marks = { 4, 11, 19, 31, 41, 59, 61 };
		string[] hidden = { "object2,object3,object4,object5", "object3,object4,object5", "object3,object4,object5", "object4,object5", "object5", "object5", "" };
		for (int i = 0; i < marks.Length; i++)
		{
			// Three frames at each mark. The enemy count is capped at 5: marks 59 and 61 add no
			// wave, so each of the five spawns only once.
			At(marks[i], 0, 3);
			Assert.Equal(hidden[i], Hidden());
			Assert.Equal(Math.Min(i + 1, 5), Count("enemy"));
		}
	}

	[Fact]
	public void LaterPartStartsWithTheTimeThePartBeforeLeftThroughTheLoadingScreen()
	{
		Dir<level1_1>(0, 0, l => Obj("loading", 0, 0, typeof(loading)));
		Host.AddScene("1-2", () => { Stage().AddComponent<level1_2>().bh = Obj("bh", 0, 0); Player(0); });
		GameObject.Find("loading").GetComponent<loading>().show("1-2");
		Host.Step();
		Assert.Equal("1-2", Application.loadedLevelName);
		// Level 1-2 starts with the 120 s level1_1 was given, not a fresh alltime.
		Assert.Equal(120, GlobalVar.nowtime);
	}

	[Theory]
	[InlineData(typeof(level1_1), "1", "2-1", "object1,object2,object3,object4,object5", "", 5)]
	[InlineData(typeof(level2_1), "2", "3-1", "", "", 0)]
	[InlineData(typeof(level5_1), "5", "6-1", "xuerenobject1,xuerenobject2,xuerenobject3", "", 20)]
	[InlineData(typeof(level6_1), "6", "7-1", "object1,object2,object22,object3,object4,object5", "object1,object2,object22,object3", 0)]
	[InlineData(typeof(level7_1), "7", "8-1", "object1,object2,object3,object4", "object1", 0)]
	[InlineData(typeof(level2_2), "1", "1-1", "", "", 0)]
	[InlineData(typeof(level6_2), "1", "1-1", "object1,object2,object3,object4", "object1", 0)]
	[InlineData(typeof(level7_2), "1", "1-1", "object2,object3,object4,object5,object6", "object1,object2,object3,object4", 0)]
	public void DirectorSetsItsLevelAndHidesThenShowsItsGroupsOnTheWay(Type t, string big, string next, string atStart, string atEnd, int enemies)
	{
		// Each row gives big and next level, the groups missing at start, those still missing
		// after 20 frames at (200,200), and the enemy count then.
		Dir(t, 0, 0, null, 0);
		Assert.Equal(big + next, GlobalVar.nowBigLevel + GlobalVar.nextlevel);
		Assert.Equal(atStart, Hidden());
		At(200, 200, 20);
		Assert.Equal(atEnd, Hidden());
		Assert.Equal(enemies, Count("enemy"));
	}

	[Fact]
	public void Level1_2SwitchesToBossMusicBelow75AndWakesBianhuBelow79()
	{
		level1_2 d = Dir<level1_2>(0, 0, l => l.bh = Enemy<BianhuBossAI>(2, -85).gameObject);
		// bh is the Bianhu placed at (2,-85), off until the camera drops far enough.
		Assert.False(d.bh.active);
		// At y -76 the music switches but bh stays off; at -80 it wakes with h set to 1.
		At(0, -76);
		Music();
		Assert.False(d.bh.active);
		At(0, -80);
		Assert.True(d.bh.active);
		Assert.Equal(1, d.bh.GetComponent<BianhuBossAI>().h);
	}

	[Theory]
	[InlineData(typeof(level2_3), 73, 0, 77.9324f)]
	[InlineData(typeof(level5_3), 10.5f, 1, 15.49785f)]
	[InlineData(typeof(level7_3), 29, 1, 0)]
	public void BossPartSwitchesMusicSpawnsTheBossOnceAndDropsABlockWhileNoneIsLeft(Type t, float mark, int bosses, float blockX)
	{
		GameObject cul = Host.Prefab("cul", () => Cube(0, 0).gameObject);
		// cul goes to thecul only on directors that declare it. A blockX of 0 means no block is
		// expected.
		Dir(t, 0, 0, c => t.GetField("thecul")?.SetValue(c, cul), 0);
		head.audio.volume = 0.2f;
		At(mark, 0, 2);
		Music();
		Run(0.1f);
		// Head's volume, set to 0.2, must be part way up after 0.1 s and at 1 a second later.
		Assert.InRange(head.audio.volume, 0.3f, 0.9f);
		Run(1);
		Assert.Equal(1, head.audio.volume);
		Assert.Equal(bosses, Count("enemy"));
		GameObject[] b = GameObject.FindGameObjectsWithTag("CubeThing");
		Assert.Equal(blockX == 0 ? 0 : 1, b.Length);
		if (blockX == 0) return;
		Assert.Equal(blockX, b[0].transform.position.x);
		Assert.InRange(b[0].transform.position.y, 0.3f, 2);
		UnityEngine.Object.Destroy(b[0]);
		Host.Step();
		Assert.Equal(0, Count("CubeThing"));
		// A taken block comes back within a second, but not within 2 s once GlobalVar.isable is
		// false.
		Run(1);
		Assert.Equal(1, Count("CubeThing"));
		GlobalVar.isable = false;
		UnityEngine.Object.Destroy(GameObject.FindGameObjectsWithTag("CubeThing")[0]);
		Run(2);
		Assert.Equal(0, Count("CubeThing"));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void Level5_2RaisesAndDropsPlatformsEvery2_8sAndTheHarmfulOneTakesAHeart(bool able)
	{
		UnityEngine.Random.seed = 5; // the first Random.Range(0,6) gives 2: g2 is grd7
		// The player starts at x 29.
		Dir<level5_2>(0, 0, null, 29);
		GlobalVar.isable = able;
		Assert.Equal("zobject1,zobject2", Hidden());
		GameObject[] g = GameObject.FindGameObjectsWithTag("grd");
		Assert.Equal(new[] { "grounds/grd6(Clone)", "grounds/grd7(Clone)" }, g.Select(o => o.name));
		Assert.True(g[1].GetComponent<upandownGroundScript>().isattack);
		Run(2.85f);
		// A second pair of platforms appears 2.85 s in, matching the 2.8 s cycle.
		Assert.Equal(4, Count("grd"));
		Run(2.2f);
		Assert.InRange(g[0].transform.position.y, 2, 2.6f);
		Run(2);
		// The harmful platform costs a life only when GlobalVar.isable is true.
		Assert.Equal(able ? 2 : 3, GlobalVar.nowLife);
		if (!able) return;
		pl.transform.position = new Vector3(-20, 1, 0); // out of the way of later harmful rolls
		Run(3);
		// Each platform is destroyed on its own schedule, the first one before the second.
		Assert.True(g[0] == null);
		Assert.False(g[1] == null);
		Run(2);
		Assert.True(g[1] == null);
		At(21);
		Assert.Equal("zobject2", Hidden());
		Assert.Equal(2, Count("enemy"));
		Run(2.85f);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("grd").Count(o => o.transform.position.x > 52 && o.transform.position.x < 62));
		At(140, 0, 6);
		At(148);
		// x 158.1168 marks the enemy to pick. Its y is compared to 2 decimals.
		GameObject last = GameObject.FindGameObjectsWithTag("enemy").Single(o => o.transform.position.x == 158.1168f);
		Assert.Equal(5.999867f, last.transform.position.y, 2);
	}

	level6_3 Boss(float x)
	{
		GameObject yuci = Tagged("yuci", "yuci");
		level6_3 d = Dir<level6_3>(x, 0, l =>
		{
			// Three clones at x 104, 108 and 112, y 5, each with the yuci prefab and a baoza
			// sprite, wired into x1 to x3. The player is at x 50.
			xs = new[] { 104f, 108, 112 }.Select(bx => Enemy<xixueguiBossAi>(bx, 5)).ToArray();
			foreach (xixueguiBossAi b in xs) { b.yuci = yuci; b.baoza = Part(b.gameObject, "baoza", typeof(tk2dAnimatedSprite)).GetComponent<tk2dAnimatedSprite>(); }
			l.x1 = xs[0].gameObject; l.x2 = xs[1].gameObject; l.x3 = xs[2].gameObject;
		}, 50);
		Host.Step(10);
		return d;
	}

	/// <summary>
	/// Hits the first clone whose istrue matches.
	/// </summary>
	void Hit(bool istrue) { Array.Find(xs, b => b.istrue == istrue).GetComponent<EnmeyController>().behit(0); }

	[Fact]
	public void Level6_3TrueCloneCostsALifeFalseOneMakesAllAttackAndTheLastHitBringsTheExit()
	{
		level6_3 d = Boss(110);
		Music();
		Assert.Single(xs, b => b.istrue);
		Run(1.6f);
		Hit(true);
		Assert.Equal(4, d.livecount);
		Run(3.2f);
		// After the hit, exactly one clone must still be the true one.
		Assert.Single(xs, b => b.istrue);
		Hit(false);
		// A false-clone hit leaves livecount alone but makes all three explode and drop 9 yuci.
		Assert.Equal(4, d.livecount);
		Assert.All(xs, b => Assert.Equal("explosion", b.baoza.playingClip));
		Assert.Equal(9, Count("yuci"));
		Run(5.7f);
		d.livecount = 1;
		Hit(true);
		Assert.Equal(104.669f, GameObject.Find("levelfalishPrafab(Clone)").GetComponent<levelfalish>().xleft);
		Run(1.1f);
		Assert.All(xs, b => Assert.True(b == null));
	}

	[Fact]
	public void UpcubeComesBackOnTheOtherSideEachTimeItsBlockIsTaken()
	{
		Host.Prefab("upcublelevel6", () => { GameObject u = Obj("upcube", 0, 0, typeof(upcube)); Part(u, "block"); return u; });
		level6_3 d = Boss(0);
		UnityEngine.Object.Instantiate(Resources.Load("upcublelevel6"), new Vector3(102.9055f, -2.081821f, 0), Quaternion.identity);
		foreach (float x in new[] { 102.9055f, 113.6603f, 102.9055f })
		{
			Run(2.2f);
			// Each time its block is taken, the upcube must reappear on the other side: x
			// 102.9055, then 113.6603, then back, with isleft true only on the side below x 110.
			Assert.Equal(new Vector3(x, 2.75976f, 0), GameObject.Find("upcube(Clone)").transform.position);
			Assert.Equal(x < 110, d.isleft);
			UnityEngine.Object.Destroy(GameObject.Find("block")); // taken by the player
		}
	}
}
