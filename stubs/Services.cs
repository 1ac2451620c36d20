// Plain stand-ins for the engine's Social API, the Google Play Games plugin and the mobile ad SDK: no
// service is reached. A local player signs in, reported achievements are kept and their screens print
// them through Host.Noticed; an ad loads at once, and showing it prints that it was shown.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		/// <summary>Not the plugin's: what was reported, by achievement id (percent, or steps for incremental ones).</summary>
		public readonly Dictionary<string, double> Progress = new Dictionary<string, double>();

		public static PlayGamesPlatform Activate() { Social.Active = Instance; return Instance; }

		public ILocalUser localUser { get { return this; } }

		public void Authenticate(Action<bool> callback)
		{
			Host.Notice(null, "signed in as the local player");
			callback(true);
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			Progress.TryGetValue(achievementID, out double now);
			Progress[achievementID] = now + steps;
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Progress[achievementID] = progress;
			Host.Notice(null, "achievement " + achievementID + " reported at " + progress);
			callback(true);
		}

		public void ShowAchievementsUI()
		{
			Host.Notice(null, "achievements: " + (Progress.Count == 0 ? "none" : string.Join(", ", Progress.Select(p => p.Key + " " + p.Value))));
		}

		public void ShowLeaderboardUI() { Host.Notice(null, "leaderboard: no scores reported"); }
	}
}

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class InterstitialAd
	{
		private readonly string unit;
		private bool loaded;

		public InterstitialAd(string adUnitId) { unit = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Host.Notice(null, "ad loaded (" + unit + ")");
		}

		public bool IsLoaded() { return loaded; }

		/// <summary>Prints that the ad was shown and forgets it.</summary>
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Host.Notice(null, "ad shown (" + unit + ")");
		}
	}
}
