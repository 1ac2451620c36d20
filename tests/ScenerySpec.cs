/*
 * Tests for the scrolling scenery. The three background rows move left at their speeds times the
 * factor, and their tiles wrap from the left back to the right, edge to edge. Nothing moves while
 * the level is frozen. Clouds chain past the right edge, the sky fills the view, and the walls sit
 * at its edges.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScenerySpec
{
	static readonly string[] Rows = { "Mountains", "Trees", "Ground" };
	/// <summary>
	/// Half the view width at 1280x720 with a half-height of 5: 5 * 1280 / 720 ≈ 8.889.
	/// </summary>
	const float Edge = 5f * 1280 / 720;

	static float X(string name) { return Play.Find(name).transform.position.x; }

	static Transform[] Children(string name)
	{
		Transform t = Play.Find(name).transform;
		return Enumerable.Range(0, t.childCount).Select(t.GetChild).ToArray();
	}

	[Fact]
	public void LayersScrollLeftAtTheirSpeedsTimesTheFactor()
	{
		Player p = Play.Level(1);
		foreach (float factor in new[] { 1f, 2f })
		{
			Play.Get<LevelSelector>("Levels").Factor(factor, false);
			float[] x0 = Rows.Select(X).ToArray();
			p.Wait(1);
			// Row i moves i + 1 units per second times the factor: 1, 2, 3 at factor 1, and 2, 4,
			// 6 at factor 2.
			for (int i = 0; i < 3; i++) Assert.Equal(-(i + 1) * factor, X(Rows[i]) - x0[i], 3);
		}
	}

	[Fact]
	public void TilesLeavingOnTheLeftComeBackOnTheRight()
	{
		Player p = Play.Level(1);
		// Tile counts are taken before the wait, to show that tiles are reused and not created.
		int[] counts = Rows.Select(r => Children(r).Length).ToArray();
		p.Wait(12);
		for (int i = 0; i < 3; i++)
		{
			// Same tiles, edge to edge, still covering the view.
			Transform[] tiles = Children(Rows[i]).OrderBy(t => t.position.x).ToArray();
			// The first tile's width is used as the step that every neighbouring pair must keep.
			float w = tiles[0].GetComponent<Renderer>().bounds.size.x;
			Assert.Equal(counts[i], tiles.Length);
			for (int k = 1; k < tiles.Length; k++) Assert.Equal(w, tiles[k].position.x - tiles[k - 1].position.x, 3);
			// The leftmost tile reaches past -Edge and the rightmost past Edge, so the whole view
			// stays covered.
			Assert.True(tiles[0].position.x - w / 2 <= -Edge && tiles[^1].position.x + w / 2 >= Edge);
		}
	}

	[Fact]
	public void NothingMovesWhileTheLevelIsFrozen()
	{
		Player p = Play.Level(1);
		// The last life lost fails the level, which freezes it.
		ScoreCounter.LifeTake(300);
		Assert.True(LevelSelector.LevelFreeze);
		// The three rows plus every cloud, with their x positions taken before the frozen second.
		Transform[] moving = Rows.Select(r => Play.Find(r).transform).Concat(Children("Clouds")).ToArray();
		float[] x0 = moving.Select(t => t.position.x).ToArray();
		p.Wait(1);
		Assert.Equal(x0, moving.Select(t => t.position.x));
	}

	[Fact]
	public void CloudsChainAcrossTheViewSkyFillsItWallsSitAtItsEdges()
	{
		Player p = Play.Level(1);
		// The first frame has moved the clouds by 1.5 / 60.
		Transform[] c = Children("Clouds");
		// With 1.5 / 60 = 0.025, the first cloud sits at -8.889 - 0.025 ≈ -8.914.
		Assert.Equal(-Edge - 0.025f, c[0].position.x, 3);
		for (int i = 1; i < c.Length; i++)
		{
			float w0 = c[i - 1].GetComponent<Renderer>().bounds.size.x, w = c[i].GetComponent<Renderer>().bounds.size.x;
			// Each centre is at least half its own width and at most half the summed widths from
			// the previous one, so the chain has no gaps.
			Assert.InRange(c[i].position.x - c[i - 1].position.x, w / 2 - 1e-4f, (w0 + w) / 2 + 1e-4f);
			// Every cloud lies fully inside the view's height of -5 to 5.
			Assert.InRange(Mathf.Abs(c[i].position.y), 0, 5 - c[i].GetComponent<Renderer>().bounds.size.y / 2);
		}
		// Past the right edge by the widest cloud (4) and 1.
		Assert.True(c[^1].position.x + 0.025f >= Edge + 5 && c[^2].position.x + 0.025f < Edge + 5);
		p.Wait(3);
		// After 3 s the first cloud has been carried past the right edge, not destroyed.
		Assert.True(c[0] != null && c[0].position.x > Edge);

		Vector3 sky = Play.Find("Sky").transform.localScale;
		Assert.Equal(2 * Edge, sky.x, 3);
		Assert.Equal(10f, sky.y, 3);

		// The walls stand one unit outside each edge, and the left one is a solid collider.
		Assert.Equal(new Vector3(-Edge - 1, 0, 0), Play.Find("WallLeft").transform.position);
		Assert.Equal(new Vector3(Edge + 1, 0, 0), Play.Find("WallRight").transform.position);
		Assert.False(Play.Get<BoxCollider2D>("WallLeft").isTrigger);
		foreach (string wall in new[] { "WallLeft", "WallRight", "Top", "Bottom" }) Assert.True(Play.Find(wall).activeSelf);
		// Top and bottom span the full width, 2 * 8.889 ≈ 17.78, with a height of 2.
		Assert.Equal(new Vector2(2 * Edge, 2), Play.Get<BoxCollider2D>("Top").size);
		Assert.Equal(new Vector2(2 * Edge, 2), Play.Get<BoxCollider2D>("Bottom").size);
	}
}
