// Stand-in for Unity's Social API with Google Play Games behind it (GooglePlayGames), not the real
// service: sign-in always succeeds for a local player, and scores and achievements are kept in memory
// for the run. The leaderboard and achievement screens print what is kept.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public class LocalUser
	{
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Console.WriteLine("Play Games: signed in");
			callback(true);
		}
	}
}

namespace UnityEngine
{
	public static class Social
	{
		static readonly SortedDictionary<string, long> scores = new SortedDictionary<string, long>();
		static readonly SortedDictionary<string, double> achievements = new SortedDictionary<string, double>();

		public static LocalUser localUser { get; private set; } = new LocalUser();

		/// <summary>Keeps each leaderboard's best score.</summary>
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!scores.TryGetValue(board, out long best) || score > best)
				scores[board] = score;
			callback(true);
		}

		/// <summary>Keeps each achievement's progress; the first unlock shows a line, as Play Games does.</summary>
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (progress >= 100.0 && !(achievements.TryGetValue(achievementID, out double kept) && kept >= 100.0))
				Console.WriteLine("Play Games: achievement unlocked " + achievementID);
			achievements[achievementID] = progress;
			callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			Console.WriteLine("Play Games leaderboards:" + string.Concat(scores.Select(s => " " + s.Key + "=" + s.Value)));
		}

		public static void ShowAchievementsUI()
		{
			Console.WriteLine("Play Games achievements:" + string.Concat(achievements.Select(a => " " + a.Key + "=" + a.Value)));
		}

		internal static void Reset()
		{
			localUser = new LocalUser();
			scores.Clear();
			achievements.Clear();
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static bool DebugLogEnabled;

		public static void Activate()
		{
			Console.WriteLine("Play Games: activated");
		}
	}
}
