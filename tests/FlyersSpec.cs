/*
 * Tests for birds and balloons and for the generators that spawn them. Also holds helpers shared
 * with CoinsAndMillsSpec. Next steps frames until a named object exists. Hit puts an object on the
 * frog and returns the points it gave. Shielded starts level 1 already in god mode. Meter reads
 * the life meter's width from its x scale.
 */
using UnityEngine;
using Xunit;

public class FlyersSpec
{
	public static GameObject Next(Player p, string name)
	{
		// Gives up after 6000 frames and then returns null, so the caller fails on its next use of
		// the object.
		for (int i = 0; i < 6000 && GameObject.Find(name) == null; i++) p.Step(1);
		return GameObject.Find(name);
	}

	/// <summary>Puts g on the frog for two frames; the points it gave.</summary>
	public static int Hit(Player p, GameObject g)
	{
		Play.Get<ScoreCounter>("ScoreCounter").SmallScore = 0; // no time point meanwhile
		int s = ScoreCounter.Get();
		// Moved onto the frog, the object gets two frames to collide before the score is read
		// again.
		g.transform.position = GameObject.Find("frog").transform.position;
		p.Step(2);
		return ScoreCounter.Get() - s;
	}

	public static Player Shielded()
	{
		Player p = Play.Level(1, seed: 3); // no bird hits the frog before the shield comes
		// The points from the shield bonus are not needed, only the god mode it starts.
		Hit(p, Next(p, "shield bonus(Clone)"));
		Assert.True(ScoreCounter.GodMode);
		return p;
	}

	public static float Meter => Play.Find("LifeMeter").transform.localScale.x;

	[Fact]
	public void BirdScoresTakesLifeAndLeavesFallingFeathers()
	{
		Player p = Play.Level(1);
		Assert.Equal(100, Hit(p, Next(p, "bird(Clone)")));
		Assert.Equal(42f, Meter); // 270 of 300
		Assert.Null(GameObject.Find("bird(Clone)"));
		GameObject f = GameObject.Find("feathers(Clone)");
		// Unshielded feathers move at (-3, 0, 0); the god mode test expects godModeSpeed instead.
		Assert.Equal(new Vector3(-3, 0, 0), f.GetComponent<ExplosionFeathers>().movement);
		float y = f.transform.GetChild(0).position.y;
		p.Wait(3);
		// Within 3 s the first feather falls more than one unit, and by 8 s the feathers are gone.
		Assert.True(f.transform.GetChild(0).position.y < y - 1);
		p.Wait(5);
		Assert.Null(GameObject.Find("feathers(Clone)"));
	}

	[Fact]
	public void GodModeBirdTakesNoLifeAndFeathersFlyAtGodModeSpeed()
	{
		Player p = Shielded();
		Assert.Equal(100, Hit(p, Next(p, "bird(Clone)")));
		Assert.Equal(60f, Meter);
		var f = GameObject.Find("feathers(Clone)").GetComponent<ExplosionFeathers>();
		// Under the shield, the feathers take their godModeSpeed as movement.
		Assert.Equal(f.godModeSpeed, f.movement);
	}

	[Fact]
	public void BalloonScoresAndBurstsInItsColour()
	{
		Player p = Play.Level(1);
		GameObject b = Next(p, "balloon(Clone)");
		Color c = b.GetComponent<SpriteRenderer>().color;
		Assert.Equal(30, Hit(p, b));
		Assert.Null(GameObject.Find("balloon(Clone)"));
		Transform e = GameObject.Find("explosion(Clone)").transform;
		// The burst's second child takes the colour the balloon had.
		Assert.Equal(c, e.GetChild(1).GetComponent<SpriteRenderer>().color);
	}

	[Fact]
	public void GeneratorsSpawnPastTheRightEdgeAfterTheirIntervalNotInWarmup()
	{
		// Level 40: birds every 0.5-2 s, balloons 1-3 s, shorter than the warmup can be.
		Player p = Play.Level(40);
		while (LevelSelector.WarmupWait) p.Step(1);
		// Nothing has spawned during the warmup, even at these short intervals.
		Assert.Null(GameObject.Find("bird(Clone)"));
		Assert.Null(GameObject.Find("balloon(Clone)"));
		float t0 = Time.time;
		// Both checks use the same t0, and Next returns at once if the object already exists.
		Spawn(p, "bird(Clone)", t0, 0.5f, 2);
		Spawn(p, "balloon(Clone)", t0, 1, 3);
	}

	static void Spawn(Player p, string name, float t0, float min, float max)
	{
		Transform t = Next(p, name).transform;
		// Slack of 0.04 s over the upper bound, for whole-frame stepping.
		Assert.InRange(Time.time - t0, min, max + 0.04f);
		// At 16:9 with a half-height of 5, the right edge is 5 * 16 / 9 ≈ 8.889, and spawning 3
		// further gives ≈ 11.889.
		Assert.Equal(5 * 16 / 9f + 3, t.position.x, 3);
		Assert.InRange(t.position.y, -3.2f, 4.5f);
	}
}
