using System.IO;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class ServicesSpec
{
	// The stand-in platform is static, so steps are compared with what was there before.
	static double Progress(string id)
	{
		PlayGamesPlatform.Instance.Progress.TryGetValue(id, out double n);
		return n;
	}

	static void PauseAndResume(Player p)
	{
		p.Click("pause");
		p.Tap("bplay");
	}

	[Fact]
	public void CoinPickedUpAddsOneCoinStep()
	{
		Player p = Play.Level(1);
		while (GameObject.FindGameObjectsWithTag("Coin").Length == 0) p.Step(1);
		double coins = Progress("achievement_coins");
		GameObject.FindGameObjectsWithTag("Coin")[0].transform.position = GameObject.Find("frog").transform.position;
		p.Step(3);
		Assert.Equal(coins + 1, Progress("achievement_coins"));
	}

	[Fact]
	public void FinishingLevel1CountsAGameAndCompletesItsAchievement()
	{
		Player p = Play.Level(1);
		PlayGamesPlatform.Instance.Progress.Remove("achievement_level_1");
		double games = Progress("achievement_games_played");
		p.Wait(121);
		Assert.Equal(games + 1, Progress("achievement_games_played"));
		Assert.Equal(100, Progress("achievement_level_1"));
	}

	[Fact]
	public void AdLoadedOnTheLastLifeIsShownOnLeavingPause()
	{
		var log = new StringWriter();
		Player p = Play.Level(1, log);
		PauseAndResume(p); // shows an ad left loaded by an earlier test, if any
		ScoreCounter.LifeTake(100);
		p.Wait(3); // the next frog comes 2 s after a lost life
		log.GetStringBuilder().Clear();
		PauseAndResume(p);
		Assert.DoesNotContain("ad ", log.ToString());
		ScoreCounter.LifeTake(100);
		PauseAndResume(p);
		string[] ads = log.ToString().Split("ad ");
		Assert.Equal(3, ads.Length);
		Assert.StartsWith("loaded", ads[1]);
		Assert.StartsWith("shown", ads[2]);
	}
}
