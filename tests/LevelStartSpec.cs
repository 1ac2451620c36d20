/*
 * Tests the start of a level. Level 2 is expected to take its row of settings: sky colours, layer
 * speeds, two-value spawn times for each generator, and the frog's top speed. Its title shows,
 * fades and hides while the two warmup flags clear one after the other.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelStartSpec
{
	[Fact]
	public void LevelTwoTakesItsRowOfTheTable()
	{
		Play.Level(2);
		// The first two vertex colours of the sky mesh, compared as Color after converting from
		// 0–255 values.
		Color[] sky = Play.Get<MeshFilter>("Sky").mesh.colors;
		Assert.Equal((Color)new Color32(216, 243, 247, 255), sky[0]);
		Assert.Equal((Color)new Color32(173, 222, 220, 255), sky[1]);
		Assert.Equal(new Vector3(-2, 0, 0), Play.Get<CloudGenerator>("Clouds").speed);
		Assert.Equal(new Vector3(-1.6f, 0, 0), Play.Get<BackgroundMover>("Mountains").speed);
		Assert.Equal(new Vector3(-2.6f, 0, 0), Play.Get<BackgroundMover>("Trees").speed);
		Assert.Equal(new Vector3(-3.6f, 0, 0), Play.Get<Ground>("Ground").speed);
		// Each generator's time is a two-value Vector2 taken straight from the table row.
		Assert.Equal(new Vector2(8.4f, 20.5f), Play.Get<CoinGenerator>("Coins").time);
		Assert.Equal(new Vector2(15.3f, 30.5f), Play.Get<BonusGenerator>("Bonus").time);
		Assert.Equal(new Vector2(5.7f, 9.6f), Play.Get<MillsGenerator>("Mills").time);
		Assert.Equal(new Vector2(2.9f, 9.7f), Play.Get<BalloonGenerator>("Balloons").time);
		Assert.Equal(new Vector2(4.8f, 13.4f), Play.Get<BirdsGenerator>("Birds").time);
		// Mills ride the ground, whatever their own table speed.
		Assert.Equal(-3.6f, Play.Get<MillsGenerator>("Mills").speed);
		Assert.Equal(8.25f, Play.Get<FrogController>("frog").maxSpeed);
	}

	[Fact]
	public void TitleShowsThenFadesAndTheWarmupEnds()
	{
		Player p = Play.Level(2);
		Text title = Play.Get<Text>("LevelText");
		Assert.Equal("Level 2", title.text);
		// 100 fixed steps (2 s) shown, the warmup ending at 1.24 s, then 26 steps of fading.
		p.Wait(1);
		// At 1 s the warmup is still on; by 1.5 s it has ended (at 1.24 s), while the title is
		// still fully opaque.
		Assert.True(LevelSelector.WarmupWait);
		p.Wait(0.5f);
		Assert.False(LevelSelector.WarmupWait);
		Assert.True(title.gameObject.activeSelf && title.color.a == 1);
		p.Wait(0.8f);
		// At 2.3 s the title is 0.3 s into its 0.52 s fade (26 steps), so partly transparent, and
		// the level warmup is still on.
		Assert.InRange(title.color.a, 0.01f, 0.99f);
		Assert.True(LevelSelector.LevelWarmupWait);
		p.Wait(0.4f);
		// By 2.7 s the fade has ended at 2.52 s, the title is hidden and the level warmup is over.
		Assert.False(title.gameObject.activeSelf);
		Assert.False(LevelSelector.LevelWarmupWait);
	}
}
