/*
 * Tests for the two bonus types the frog can pick up. Type 0 adds 50 points and doubles every
 * speed factor for about 15 s. Type 1 turns on god mode with the fanfare, shield and speed-up
 * music, and also doubles the factors. A second pickup during the shield extends nothing, and a
 * level restart clears it. Pick builds a bonus and moves it onto the frog, and Factors checks that
 * the layers, the score and all spawned objects share one factor.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class BonusSpec
{
	// A bonus of that type, made as BonusGenerator.Generate makes it, put on the frog.
	static void Pick(Player p, int type)
	{
		// Setting bonusType after Instantiate makes the type follow the index passed in, whatever
		// the prefab carries.
		GameObject g = Object.Instantiate(Play.Get<BonusGenerator>("Bonus").bonuses[type]);
		g.GetComponent<Bonus>().bonusType = type;
		g.transform.position = GameObject.Find("frog").transform.position;
		// Two frames let the overlap be detected and handled before the caller asserts.
		p.Step(2);
	}

	// The distinct factors of the layers, the score and every live spawned object.
	static float[] Factors()
	{
		// Missing components become null through ?. and are filtered out. The level's own factor
		// is appended, so any object out of step shows up as a second distinct value, and a
		// one-element result proves they all agree.
		return Host.Objects.SelectMany(g => new float?[] {
			g.GetComponent<BackgroundMover>()?.factor, g.GetComponent<CloudGenerator>()?.factor, g.GetComponent<ScoreCounter>()?.factor,
			g.GetComponent<Coin>()?.factor, g.GetComponent<Mill>()?.factor, g.GetComponent<Bird>()?.factor,
			g.GetComponent<Balloon>()?.factor, g.GetComponent<Bonus>()?.factor })
			.Where(f => f != null).Select(f => f.Value).Append(LevelSelector.factor).Distinct().ToArray();
	}

	static Player Level(TextWriter o = null)
	{
		Player p = Play.Level(1, o);
		// Spawns the generator's own bonuses above the frog, so that only Pick's are taken.
		Play.Get<BonusGenerator>("Bonus").limits = new Vector2(4, 4);
		return p;
	}

	/// <summary>
	/// Play.Find also returns inactive objects, so this can report false instead of failing to find
	/// the object.
	/// </summary>
	static bool Shown(string name) { return Play.Find(name).activeSelf; }

	[Fact]
	public void SpeedBonusDoublesEveryFactorFor15s()
	{
		Player p = Level();
		p.Wait(20);
		int score = ScoreCounter.Get();
		Pick(p, 0);
		float t = Time.time;
		// Allows 50 or 51, because the two frames of Pick may also add a time point.
		Assert.InRange(ScoreCounter.Get() - score, 50, 51);
		Assert.False(ScoreCounter.GodMode);
		Assert.Equal(new[] { 2f }, Factors());
		// The generator's next bonus comes at factor 2 too.
		while (GameObject.FindGameObjectsWithTag("Bonus").Length == 0) p.Step(1);
		Assert.Equal(new[] { 2f }, Factors());
		// Waits until 14.9 s after the pickup, where the factor is still 2. The next 0.2 s passes
		// the 15 s mark and brings it back to 1.
		p.Wait(t + 14.9f - Time.time);
		Assert.Equal(new[] { 2f }, Factors());
		p.Wait(0.2f);
		Assert.Equal(new[] { 1f }, Factors());
	}

	[Fact]
	public void ShieldLasts2079sAndASecondPickupChangesNothing()
	{
		StringWriter o = new StringWriter();
		Player p = Level(o);
		p.Wait(3);
		AudioSource music = Play.Get<AudioSource>("Camera");
		AudioClip before = music.clip;
		Pick(p, 1);
		float t = Time.time;
		Assert.True(ScoreCounter.GodMode);
		Assert.True(Shown("BonusFanfare") && Shown("shield"));
		Assert.Equal("speed-up", music.clip.name);
		Assert.Equal(new[] { 2f }, Factors());
		p.Wait(10);
		// Both pickups come 10 s into the shield. The asserts below still expect the shield to end
		// between 20.7 and 20.9 s after the first pickup, with the factor back to 1.
		Pick(p, 1);
		Pick(p, 0);
		p.Wait(t + 16 - Time.time);
		Assert.True(ScoreCounter.GodMode);
		p.Wait(t + 20.7f - Time.time);
		Assert.True(ScoreCounter.GodMode);
		p.Wait(0.2f);
		Assert.False(ScoreCounter.GodMode || Shown("BonusFanfare") || Shown("shield"));
		// The clip from before the shield is restored and plays again.
		Assert.Equal(before, music.clip);
		Assert.True(music.isPlaying);
		Assert.Equal(new[] { 1f }, Factors());
		// A single "plays speed-up" and a single "BonusFanfare shown" show that the second shield
		// did not restart them.
		Assert.Single(Regex.Matches(o.ToString(), "plays speed-up"));
		Assert.Single(Regex.Matches(o.ToString(), "BonusFanfare shown"));
	}

	[Fact]
	public void LevelRestartedDuringShieldStartsWithout()
	{
		// Plain Play.Level is used, so the bonus generator keeps its normal spawn limits here.
		Player p = Play.Level(1);
		p.Wait(3);
		Pick(p, 1);
		p.Click("pause");
		p.Tap("breload");
		p.Tap("restartok");
		p.Wait(1);
		// The shield flags are read from the static ScoreCounter, which outlives the reload, so
		// the restart itself must clear them.
		Assert.False(ScoreCounter.GodMode || Shown("BonusFanfare") || Shown("shield"));
		Assert.Equal(new[] { 1f }, Factors());
	}
}
