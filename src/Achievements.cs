/*
 * Thin static wrappers over Google Play Games and Unity's Social API. Initialization activates the
 * Play Games platform, which Social then routes through, so it comes before SignIn and the other
 * calls. Counters rise one step per call, and a finished level is reported at full progress under
 * the level's own id.
 */
using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Google Play Games sign-in, achievements and leaderboard. The results of the calls are ignored.
/// </summary>
public static class Achievements {
	private const string Coins       = "achievement_coins";
	private const string Mills       = "achievement_mills";
	private const string GamesPlayed = "achievement_games_played";
	// Followed by the level number, e.g. "achievement_level_3".
	private const string LevelPrefix = "achievement_level_";

	public static void Initialization(){
		PlayGamesPlatform.Activate();
	}

	public static void SignIn(){
		Social.localUser.Authenticate( (bool success) => { } );
	}

	public static void ShowAchievements(){
		Social.ShowAchievementsUI();
	}

	public static void ShowLeaderboard(){
		Social.ShowLeaderboardUI();
	}

	public static void IncreaseCoin(){
		// A step of 1, so each call counts one coin.
		PlayGamesPlatform.Instance.IncrementAchievement( Coins, 1, (bool success) => { } );
	}

	public static void IncreaseMill(){
		PlayGamesPlatform.Instance.IncrementAchievement( Mills, 1, (bool success) => { } );
	}

	public static void IncreaseGamesPlayed(){
		PlayGamesPlatform.Instance.IncrementAchievement( GamesPlayed, 1, (bool success) => { } );
	}

	public static void UnlockLevelComplete( int level ){
		Social.ReportProgress( LevelPrefix + level, 100.0, (bool success) => { } );
	}
}
