/*
 * Drives the game through a Player to check level select: the play tap fades into the select
 * scene, locked levels ignore taps, and finishing a level stores a star count that never drops and
 * shows as asterisks. Restart reloads the running level and disables birds and mills, so waiting
 * past its end finishes it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectSpec
{
	/// <summary>
	/// Play.Get finds the named object whether it is active or not.
	/// </summary>
	static string Label(string name) { return Play.Get<Text>(name).text; }

	[Fact]
	public void PlayLeadsThroughLevelSelectIntoAnOpenLevel()
	{
		Player p = Play.Start();
		LevelSelector.NextLevel = 2; // so that only the tap can make it 1
		p.Tap("bplay");
		p.Wait(0.3f);
		Assert.Equal(0, Application.loadedLevel); // still fading out
		p.Wait(1);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Null(GameObject.Find("AutoFade"));
		Assert.Equal("1", Label("1"));
		Assert.Equal("locked", Label("2"));
		p.Tap("2");
		p.Wait(1);
		Assert.Equal(1, Application.loadedLevel);
		p.Tap("1");
		p.Wait(1);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("Level 1", Label("LevelText"));
	}

	static void Restart(Player p)
	{
		p.Click("pause");
		p.Tap("breload");
		p.Tap("restartok");
		p.Wait(1);
		// No birds or mills: the level is finished without a hit.
		GameObject.Find("Birds").SetActive(false);
		GameObject.Find("Mills").SetActive(false);
	}

	[Fact]
	public void StarsFollowTheLivesLeftAndNeverDrop()
	{
		Player p = Play.Level(1);
		ScoreCounter.LifeTake(300); // a failed level leaves no lives
		p.Wait(3);
		Restart(p);
		p.Wait(121);
		Assert.Equal("3star", Play.Get<Animator>("LevelComplete").lastTrigger);
		// Level 2 still has status 0 at this point, so it remains locked.
		Assert.Equal(3, LevelSelect.GetLevelStatus(1));
		Assert.Equal(0, LevelSelect.GetLevelStatus(2));
		LevelSelect.SetLevelStatus(2, 2); // as a finish of level 2 would
		Restart(p);
		ScoreCounter.LifeTake(200);
		p.Wait(121);
		Assert.Equal("1star", Play.Get<Animator>("LevelComplete").lastTrigger);
		// Level 1 stays at 3 although this run earned one star.
		Assert.Equal(3, LevelSelect.GetLevelStatus(1));
		Assert.Equal(2, LevelSelect.GetLevelStatus(2));
		p.Click("pause");
		p.Tap("bmenu");
		p.Wait(1);
		Assert.Equal("1 ***", Label("1"));
		Assert.Equal("2 **", Label("2"));
		p.Tap("2");
		p.Wait(1);
		Assert.Equal("Level 2", Label("LevelText"));
	}
}
