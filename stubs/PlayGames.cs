// Stand-in for the Google Play Games plugin, a sign-in service that is not rebuilt: sign-in succeeds
// unless the switch says it fails; scores and achievements are recorded in memory and printed.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		/// <summary>The switch: sign-in fails.</summary>
		public static bool signInFails;
		private static bool signedIn;
		private static long best;
		private static List<string> unlocked = new List<string>();

		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		public static void Activate()
		{
			Social.Active = Instance;
			Console.WriteLine("[Play Games] activated");
		}

		public ILocalUser localUser => this;

		public bool authenticated => signedIn;

		public void Authenticate(Action<bool> callback)
		{
			SignInStatus status = signInFails ? SignInStatus.Failed : SignInStatus.Success;
			Console.WriteLine("[Play Games] sign-in: " + status);
			signedIn = status == SignInStatus.Success;
			callback(signedIn);
		}

		public void SignOut()
		{
			signedIn = false;
			Console.WriteLine("[Play Games] signed out");
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			best = Math.Max(best, score);
			Console.WriteLine($"[Play Games] score {score} reported to {board}");
			callback(true);
		}

		/// <summary>Prints an achievement once, when it is first unlocked.</summary>
		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (progress >= 100 && !unlocked.Contains(achievementID))
			{
				unlocked.Add(achievementID);
				Console.WriteLine("[Play Games] achievement unlocked: " + achievementID);
			}
			callback(true);
		}

		public void ShowAchievementsUI() => Console.WriteLine("[Play Games] achievements: " + string.Join(", ", unlocked));

		public void ShowLeaderboardUI() => Console.WriteLine("[Play Games] leaderboard: best " + best);
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum SignInStatus
	{
		Success,
		Failed
	}
}
