/*
 * Checks the player's jump, walk, hiding, heart loss, cube throw and death area, driving the
 * on-screen buttons through Touch and the axes through Host.SetAxis. Scene registers the lostLf
 * prefab and builds a stage with the player at x 0 and a Hud wired to it as btn. It then enables
 * input and runs 0.2 seconds. Peak steps for a span of game time and returns the highest y
 * reached.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 5 and 6: the touch buttons and the player.</summary>
public class PlayerTests : World
{
	ThirdPersonControllers pl;
	Btn btn;

	void Scene(System.Action more = null)
	{
		LostLfPrefab();
		Load(() => { Stage(); pl = Player(0); btn = Hud(pl.gameObject); pl.btn = btn; if (more != null) more(); });
		GlobalVar.isable = true;
		Run(0.2f);
	}

	float Peak(float seconds)
	{
		float top = pl.transform.position.y;
		// The loop advances by Time.deltaTime, so seconds means game time, not a count of steps.
		for (float t = 0; t < seconds; t += Time.deltaTime) { Host.Step(); top = Mathf.Max(top, pl.transform.position.y); }
		return top;
	}

	[Fact]
	public void JumpButtonJumpsAndItsEndCutsTheJump()
	{
		Scene();
		Touch(btn, btn.jpbtn, TouchPhase.Began);
		Assert.True(pl.jumping);
		float full = Peak(1);
		// A full jump peaks between 1.4 and 1.6. Ending the touch after 0.08 seconds must peak
		// lower, between 1.05 and 0.1 below the full peak.
		Assert.InRange(full, 1.4f, 1.6f);
		Assert.False(pl.jumping);
		Touch(btn, btn.jpbtn, TouchPhase.Began);
		Run(0.08f);
		Touch(btn, btn.jpbtn, TouchPhase.Ended);
		Assert.InRange(Peak(1), 1.05f, full - 0.1f);
	}

	[Fact]
	public void HorizontalMovesThePlayerRight()
	{
		Scene();
		Host.SetAxis("Horizontal", 1);
		Run(1);
		Assert.Equal(1, pl.h);
		Assert.InRange(pl.transform.position.x, 2, 3.1f);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void SheTakesAHeartOrIsKnockedAwayByAHiddenPlayer(bool hidden)
	{
		sheAi she = null;
		// sheAi starts at x 3 walking left toward the player.
		Scene(() => { she = Enemy<sheAi>(3); she.h = -1; });
		Host.SetAxis("Vertical", hidden ? -1 : 0);
		Run(2);
		Assert.Equal(hidden ? 3 : 2, GlobalVar.nowLife);
		Assert.Equal(hidden, !she.GetComponent<EnmeyController>().enabled);
		Assert.Equal(hidden ? "attack" : null, pl.enAm.playingClip);
		if (hidden) Assert.True(she.rigidbody.velocity.x < 0);
	}

	[Fact]
	public void ThreeHeartsLostBringUpTheLostLifeScreen()
	{
		Scene();
		// The first two losses leave the screen away. The third shows it after one step, drops
		// person to 2 and stops input.
		pl.minuslife();
		pl.minuslife();
		Assert.Null(GameObject.Find("lostLf(Clone)"));
		pl.minuslife();
		Host.Step();
		Assert.NotNull(GameObject.Find("lostLf(Clone)"));
		Assert.Equal(2, GlobalVar.person);
		Assert.False(pl.isliving);
		Assert.False(GlobalVar.isable);
	}

	[Fact]
	public void CubePickedUpLightsThrowAndThrownAtLaoshuScores()
	{
		laoshuAi laoshu = null;
		Scene(() => { Cube(2, 1); laoshu = Enemy<laoshuAi>(7); laoshu.GetComponent<EnmeyController>().enemyfen = 10; });
		Run(0.5f);
		Assert.False(btn.canThrow);
		// The throw button is dark until walking right picks up the cube at x 2. Its red then goes
		// above 1 with canThrow set, and a throw clears canThrow.
		Assert.True(btn.thbtn.color.r < 0.1f);
		Host.SetAxis("Horizontal", 1);
		Run(0.8f);
		Host.SetAxis("Horizontal", 0);
		Host.Step();
		Assert.True(btn.canThrow);
		Assert.True(btn.thbtn.color.r > 1);
		Touch(btn, btn.thbtn, TouchPhase.Began);
		Assert.False(btn.canThrow);
		Run(1.5f);
		// The thrown cube should kill laoshuAi at x 7, add its enemyfen of 10 to nowfen, and be
		// gone itself.
		Assert.Equal(10, GlobalVar.nowfen);
		Assert.False(laoshu.GetComponent<EnmeyController>().enabled);
		Assert.Empty(GameObject.FindGameObjectsWithTag("CubeThing"));
	}

	[Fact]
	public void DeathAreaKillsAtOnce()
	{
		Scene(() => Box(Obj("death", 3, 1, typeof(DeathAreaScript)), 1, 4, true));
		Host.SetAxis("Horizontal", 1);
		// The death area at x 3 ends the life without spending hearts: nowLife stays 3, person
		// drops to 2 and the lost-life screen appears.
		Run(1.5f);
		Assert.False(pl.isliving);
		Assert.Equal(3, GlobalVar.nowLife);
		Assert.Equal(2, GlobalVar.person);
		Assert.NotNull(GameObject.Find("lostLf(Clone)"));
	}
}
