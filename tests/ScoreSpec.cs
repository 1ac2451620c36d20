using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScoreSpec
{
	// Runs exactly n fixed steps (a frame holds at most one).
	static void Steps(Player p, int n)
	{
		float end = Time.fixedTime + n * 0.02f - 0.01f;
		while (Time.fixedTime < end) p.Step(1);
	}

	[Fact]
	public void ScoreRisesWithTimeAndFactor()
	{
		// Nothing spawned can reach the frog in these 3.7 s.
		Player p = Play.Level(1);
		int score = ScoreCounter.Get();
		Steps(p, 123); // a point per 41 steps at factor 1
		Assert.Equal(score + 3, ScoreCounter.Get());
		Play.Get<LevelSelector>("Levels").Factor(2f, true); // as the speed bonus does
		Steps(p, 63); // per 21 at factor 2
		Assert.Equal(score + 6, ScoreCounter.Get());
		Assert.Equal((score + 6).ToString(), Play.Get<Text>("ScoreNum").text);
	}

	[Fact]
	public void LosingALifeBreaksTheFrogAndBringsANewOne()
	{
		Player p = Play.Level(1);
		Transform meter = Play.Find("LifeMeter").transform;
		Text spare = Play.Get<Text>("LivesNum");
		ScoreCounter.LifeTake(50);
		Assert.Equal(30f, meter.localScale.x, 3);
		Assert.Equal("2", spare.text);
		GameObject frog = GameObject.Find("frog");
		ScoreCounter.LifeTake(50);
		Assert.Equal(60f, meter.localScale.x, 3);
		Assert.Equal("1", spare.text);
		Assert.Equal("deadfrog", frog.name);
		Assert.NotNull(frog.transform.GetChild(8).GetComponent<Rigidbody2D>());
		p.Wait(1.9f);
		Assert.Null(GameObject.Find("frog"));
		p.Wait(0.2f);
		Assert.Equal("Frog", GameObject.Find("frog").transform.parent.name);
		p.Wait(4); // the remains pass the trigger wall and end past x = -22
		Assert.Null(GameObject.Find("deadfrog"));
	}

	[Fact]
	public void LifeZeroFailsTheLevel()
	{
		Player p = Play.Level(1);
		GameObject frog = GameObject.Find("frog");
		ScoreCounter.LifeTake(300);
		Assert.Equal(0f, Play.Find("LifeMeter").transform.localScale.x);
		Assert.Equal("", Play.Get<Text>("LivesNum").text);
		Assert.Equal("deadfrog", frog.name);
		Assert.NotNull(frog.transform.GetChild(8).GetComponent<Rigidbody2D>());
		AudioSource music = Play.Get<AudioSource>("Camera");
		Assert.Equal("game over", music.clip.name);
		Assert.True(music.isPlaying);
		GameObject failed = Play.Find("LevelFailed");
		p.Wait(1.9f);
		Assert.False(failed.activeSelf);
		p.Wait(0.2f);
		Assert.True(failed.activeSelf);
		int score = ScoreCounter.Get();
		p.Wait(120); // past the level's 2 minutes: frozen, no completion
		Assert.False(Play.Find("LevelComplete").activeSelf);
		Assert.Equal(score, ScoreCounter.Get());
	}
}
