/*
 * Tests for coin rows and mills, using FlyersSpec's Next, Hit, Meter and Shielded through the
 * static import. Coins are checked for row timing and spacing, scoring once, and being removed
 * past the left edge. Mills are checked for scoring, taking a life once and releasing debris, or,
 * under the shield, only scoring.
 */
using UnityEngine;
using Xunit;
using static FlyersSpec;

public class CoinsAndMillsSpec
{
	[Fact]
	public void CoinRowSpawnsAfterWarmupAndMovesTogether()
	{
		Player p = Play.Level(1, seed: 10); // its first row would come 1.2 s early without the warmup
		while (LevelSelector.WarmupWait) p.Step(1);
		float t0 = Time.time;
		Next(p, "coin(Clone)");
		// The upper bound carries 0.04 s of slack for stepping in whole frames.
		Assert.InRange(Time.time - t0, 8, 20.04f);
		GameObject[] row = GameObject.FindGameObjectsWithTag("Coin");
		Assert.InRange(row.Length, 5, 19);
		float x = row[0].transform.position.x;
		p.Wait(1);
		for (int i = 0; i < row.Length; i++)
		{
			Assert.Equal(row[0].transform.position.y, row[i].transform.position.y);
			// Expects the tag search to return the row left to right: same height, 0.6 apart.
			Assert.Equal(row[0].transform.position.x + i * 0.6f, row[i].transform.position.x, 3);
		}
		// In the second waited, the row moved 3 to 6 units to the left.
		Assert.InRange(x - row[0].transform.position.x, 3, 6);
	}

	[Fact]
	public void CoinAddsOnceAndGoesPastTheLeftEdge()
	{
		Player p = Play.Level(1);
		GameObject c = Next(p, "coin(Clone)");
		Assert.Equal(25, Hit(p, c));
		Assert.Equal("die", c.GetComponentInChildren<Animator>().lastTrigger);
		// Lifting the coin by 3 takes it off the frog for two frames. Hit then puts it back, and
		// the expected 0 shows it scores only once.
		c.transform.position += new Vector3(0, 3, 0);
		p.Step(2);
		Assert.Equal(0, Hit(p, c));
		GameObject[] row = GameObject.FindGameObjectsWithTag("Coin");
		row[1].transform.position = new Vector3(-11.7f, 3, 0); // edge: -8.89 - 3
		row[2].transform.position = new Vector3(-11.95f, 3, 0);
		p.Step(1);
		Assert.True(row[1] != null && row[2] == null);
	}

	[Fact]
	public void MillAtGroundScoresAndTakesLifeOnceAndFreesDebris()
	{
		Player p = Play.Level(1);
		GameObject m = Next(p, "mill(Clone)");
		Assert.Equal(-3.8f, m.transform.position.y);
		Assert.Equal(100, Hit(p, m));
		Assert.Equal(48f, Meter); // 280 of 300
		// The red label is detached from the mill, and the plain label is not found.
		Assert.Null(GameObject.Find("PointsHolderRed").transform.parent);
		Assert.Null(GameObject.Find("PointsHolder"));
		Transform blades = m.transform.FindChild("blades");
		Assert.Null(blades.GetComponent<SpriteRenderer>());
		// The blades lose their sprite, and their first child becomes active debris thrown
		// sideways at 3 to 4.8 units per second.
		GameObject d = blades.GetChild(0).gameObject;
		Assert.True(d.activeSelf);
		Assert.InRange(System.Math.Abs(d.GetComponent<Rigidbody2D>().velocity.x), 3, 4.8f);
		// Same off-and-back-on check as for the coin: no more points, and the meter stays at 48.
		m.transform.position += new Vector3(0, 4, 0);
		p.Step(2);
		Assert.Equal(0, Hit(p, m));
		Assert.Equal(48f, Meter);
	}

	[Fact]
	public void GodModeMillShowsThePlainLabelAndTakesNoLife()
	{
		Player p = Shielded();
		Assert.Equal(100, Hit(p, Next(p, "mill(Clone)")));
		// No life is taken: the meter reads 60, as in the shielded bird test.
		Assert.Equal(60f, Meter);
		Assert.NotNull(GameObject.Find("PointsHolder"));
		Assert.Null(GameObject.Find("PointsHolderRed"));
	}
}
