/*
 * Drives enemy scripts in a stepped scene and checks their walking, turning at markers, touching
 * the player, thrown yuci and xueqiu objects, rise-and-sink timing and flight paths. Each test
 * builds its scene inside Load and spawns enemies through World.Enemy. It then advances time with
 * Run or Host.Step and asserts on EnmeyController state, transforms, tags and GlobalVar counters.
 * Spawn reaches the generic Enemy method by reflection, so one theory can cover several enemy
 * types. It also fills a public yuci field whenever the type declares one.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Jobs 12 and 13: the enemy mover and the small enemies.</summary>
public class EnemyTests : World
{
	/// <summary>
	/// Direction assertions read h from the EnmeyController on the AI's object rather than from the
	/// AI component itself.
	/// </summary>
	static EnmeyController Rr(Component ai) { return ai.GetComponent<EnmeyController>(); }

	static GameObject Yuci()
	{
		// The factory tags its object "yuci", which is what Tagged("yuci") counts in the throwing
		// tests.
		return Host.Prefab("yuci", () => { GameObject g = Obj("yuci", 0, 0, typeof(Rigidbody), typeof(yuciScript)); g.tag = "yuci"; return g; });
	}

	static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }

	/// <summary>Enemy&lt;type&gt;(x, y), given a yuci prefab if it throws them.</summary>
	static Component Spawn(System.Type type, float x, float y = 1)
	{
		// Enemy is a static non-public generic method on World. It is looked up with those binding
		// flags and closed over the runtime type, and x and y are passed as the two boxed
		// arguments.
		Component ai = (Component)typeof(World).GetMethod("Enemy", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
			.MakeGenericMethod(type).Invoke(null, new object[] { x, y });
		// Only types with a public field named yuci get a prefab. For the others GetField returns
		// null and the AI is returned as spawned.
		System.Reflection.FieldInfo f = type.GetField("yuci");
		if (f != null) f.SetValue(ai, Yuci());
		return ai;
	}

	[Fact]
	public void SheWalksByHAndRollsOnlyEvery2Seconds()
	{
		UnityEngine.Random.seed = 14; // rolls: stop, then walk
		sheAi she = null;
		Load(() => { Stage(); she = Enemy<sheAi>(0); she.h = 1; });
		Run(2);
		// After 2 seconds the first roll has left she standing at x 0. One more step lets the next
		// roll set h to 1, and a further second of walking should cover between 2 and 3.1 units.
		Assert.Equal(0, Rr(she).h);
		Assert.Equal(0, she.transform.position.x, 3);
		Host.Step();
		Assert.Equal(1, Rr(she).h);
		Run(1);
		Assert.InRange(she.transform.position.x, 2, 3.1f);
	}

	[Fact]
	public void WalkerJumpsOverALowWallItRunsInto()
	{
		UnityEngine.Random.seed = 0; // she's first roll walks
		sheAi she = null;
		// The wall is a 1 by 0.4 box at x 3. She, walking right from 0, is expected to get over it
		// and be past x 4 within 1.9 seconds.
		Load(() => { Stage(); she = Enemy<sheAi>(0); she.h = 1; Box(Obj("wall", 3, 0.2f), 1, 0.4f); });
		Run(1.9f);
		Assert.True(she.transform.position.x > 4);
	}

	[Theory]
	[InlineData(typeof(laoshuAi), true, -1)]
	[InlineData(typeof(laoshuAi), false, 1)]
	[InlineData(typeof(sheAi), false, -1)]
	public void PathMarkerTurnsTheWalker(System.Type type, bool pathlaoshu, float h)
	{
		UnityEngine.Random.seed = 0; // she's first roll walks
		Component ai = null;
		Load(() =>
		{
			Stage();
			ai = Spawn(type, 0);
			type.GetField("h").SetValue(ai, 1f);
			// The marker is a trigger at x 3. Per the rows, laoshuAi turns back only when
			// pathlaoshu is true, while sheAi turns even with it false.
			Box(Obj("marker", 3, 1, typeof(pathreturnScript)), 0.5f, 2, true).GetComponent<pathreturnScript>().pathlaoshu = pathlaoshu;
		});
		Run(1.5f);
		Assert.Equal(h, Rr(ai).h);
		// A walker that turned should end left of 1.5 after 1.5 seconds, and one that kept going
		// should end right of it.
		Assert.Equal(h < 0, ai.transform.position.x < 1.5f);
	}

	public static IEnumerable<object[]> Touchers()
	{
		// Each type appears twice. Against a standing player it should cost a heart and stay
		// active, and against a hidden player it should be knocked away.
		foreach (System.Type t in new[] { typeof(laoshuAi), typeof(zhanglangAI), typeof(xuerenAI), typeof(qieScript), typeof(yuAi), typeof(mifengAI) })
		{
			yield return new object[] { t, false, false };
			yield return new object[] { t, true, true };
		}
		// The ghost starts hidden, and a hidden ghost is not knocked away.
		yield return new object[] { typeof(ghostAII), false, false };
		yield return new object[] { typeof(ghostAII), true, false };
	}

	[Theory]
	[MemberData(nameof(Touchers))]
	public void TouchCostsAHeartOrAHiddenPlayerKnocksItAway(System.Type type, bool hidden, bool knocked)
	{
		Component ai = null;
		Load(() => { Stage(); Player(0); ai = Spawn(type, 1.2f); });
		GlobalVar.isable = true;
		// A Vertical axis of -1 gives the hidden case, and 0 leaves the player standing.
		Host.SetAxis("Vertical", hidden ? -1 : 0);
		Run(0.3f);
		// Lives start at 3 here, so a standing touch leaves 2 and a hidden one loses none.
		Assert.Equal(hidden ? 3 : 2, GlobalVar.nowLife);
		Assert.Equal(knocked, !Rr(ai).enabled);
		// A knocked enemy has its controller disabled and is pushed left, away from the player at
		// x 0.
		Assert.Equal(knocked, ai.rigidbody.velocity.x < 0);
	}

	[Fact]
	public void ZhanglangThrowsYuciTheWayItLastWalked()
	{
		zhanglangAI z = null;
		Load(() => { Stage(); z = Enemy<zhanglangAI>(100); z.yuci = Yuci(); });
		float last = -1;
		int n = 0;
		HashSet<float> ways = new HashSet<float>();
		// n counts the yuci already checked, so each new one is compared exactly once against the
		// last nonzero h seen before it appeared.
		for (int i = 0; i < 1800; i++)
		{
			Host.Step();
			GameObject[] all = Tagged("yuci");
			for (; n < all.Length; n++)
			{
				// A yuci's up vector points the way it was thrown. Its x sign must therefore match
				// the last walking direction, and last starts at -1 for throws made before any
				// walking.
				Assert.Equal(last, System.Math.Sign(all[n].transform.up.x));
				ways.Add(last);
			}
			// An h of 0 means standing and must not overwrite the remembered direction.
			if (Rr(z).h != 0) last = Rr(z).h;
		}
		// Both directions must have been seen, so throws are not fixed to one side.
		Assert.Equal(2, ways.Count);
	}

	[Fact]
	public void XuerenThrowsThreeSnowballsLeft0_3SecondsApart()
	{
		Host.Prefab("enemies/xueqiu", () => { GameObject g = Obj("xueqiu", 0, 0, typeof(Rigidbody), typeof(xueqiuScript)); g.tag = "xueqiu"; return g; });
		Load(() => { Stage(); Enemy<xuerenAI>(5); });
		List<float> at = new List<float>();
		// Times are recorded when each new xueqiu is first seen. A single step that spawns two
		// adds two equal times.
		while (Time.time < 5.2f)
		{
			Host.Step();
			while (at.Count < Tagged("xueqiu").Length) at.Add(Time.time);
		}
		Assert.Equal(3, at.Count);
		// The first throw is expected between 2.5 and 4.55 seconds, the next two 0.3 seconds apart
		// to two decimals, and all of them moving toward negative x.
		Assert.InRange(at[0], 2.5f, 4.55f);
		Assert.Equal(0.3f, at[1] - at[0], 2);
		Assert.Equal(0.3f, at[2] - at[1], 2);
		Assert.All(Tagged("xueqiu"), g => Assert.True(g.rigidbody.velocity.x < 0));
	}

	[Theory]
	[InlineData("L", -1)]
	[InlineData("R", 1)]
	[InlineData("", 0)]
	public void QieSteps0_08PerFrameByFangxiang(string fangxiang, float way)
	{
		qieScript q = null;
		Load(() => { Stage(); q = Enemy<qieScript>(0); q.fangxiang = fangxiang; });
		// Ten steps at 0.08 per frame move 0.8, to the left for "L" and to the right for "R".
		Host.Step(10);
		Assert.Equal(0.8f * way, q.transform.position.x, 3);
	}

	[Fact]
	public void GhostHidesEvery5SecondsAndPatrols3_5EitherSide()
	{
		ghostAII g = null;
		Load(() => { Stage(); g = Enemy<ghostAII>(10); });
		// At 1.1 seconds the ghost is untagged and drawn at alpha 0.08. Five seconds later it
		// carries the enemy tag again at full alpha.
		Run(1.1f);
		Assert.Equal("Untagged", g.tag);
		Assert.Equal(0.08f, g.enAm.color.a, 3);
		Run(5);
		Assert.Equal("enemy", g.tag);
		Assert.Equal(1, g.enAm.color.a, 3);
		float min = 10, max = 10;
		// Over 1200 steps of patrol from x 10, the left extreme must fall between 6.3 and 7 and
		// the right between 13 and 13.7.
		for (int i = 0; i < 1200; i++)
		{
			Host.Step();
			min = Mathf.Min(min, g.transform.position.x);
			max = Mathf.Max(max, g.transform.position.x);
		}
		Assert.InRange(min, 6.3f, 7);
		Assert.InRange(max, 13, 13.7f);
	}

	[Theory]
	[InlineData(typeof(jiangsiAI), 1.5f, 3)]
	[InlineData(typeof(yuAi), 8, 2)]
	public void RisesThrowsYuciAtTheTopSinksAndDiesToAnAttackingCube(System.Type type, float height, int throws)
	{
		Component ai = null;
		Load(() =>
		{
			Stage(); Player(0); ai = Spawn(type, 5);
			Rr(ai).gravity = 0; // a floating prefab: only its tweens move it
			// The kill should add this enemyfen to GlobalVar.nowfen.
			Rr(ai).enemyfen = 5;
		});
		Run(1.05f);
		// At 1.05 seconds the enemy has risen by height from y 1, to 2.5 for jiangsiAI and 9 for
		// yuAi. By 4.6 seconds it is back at y 1 and has thrown the given count of yuci, all
		// leftward.
		Assert.Equal(1 + height, ai.transform.position.y, 2);
		Run(3.55f);
		Assert.Equal(1, ai.transform.position.y, 2);
		Assert.Equal(throws, Tagged("yuci").Length);
		Assert.All(Tagged("yuci"), y => Assert.True(y.transform.up.x < 0));
		// An attacking cube at the top of the rise should kill it. That adds 5 to nowfen, disables
		// its controller, and stops any more yuci during the next 6 seconds.
		Cube(5, 1 + height).isattck = true;
		Run(6);
		Assert.Equal(5, GlobalVar.nowfen);
		Assert.False(Rr(ai).enabled);
		Assert.Equal(throws, Tagged("yuci").Length);
	}

	[Fact]
	public void MifengFlies15DownLeftIn6SecondsThenIsGone()
	{
		mifengAI m = null;
		Load(() => { Stage(); m = Enemy<mifengAI>(20, 16); });
		Run(3);
		// Starting at (20, 16), halfway through the 6 seconds it should be 7.5 left and 7.5 down,
		// at (12.5, 8.5).
		Assert.Equal(12.5f, m.transform.position.x, 1);
		Assert.Equal(8.5f, m.transform.position.y, 1);
		Run(2.95f);
		// Unity's overloaded == makes a destroyed object compare equal to null. These two checks
		// therefore place the destroy between 5.95 and 6.05 seconds.
		Assert.False(m.gameObject == null);
		Run(0.1f);
		Assert.True(m.gameObject == null);
	}
}
