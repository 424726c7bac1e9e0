// Stand-in for Google Play Games (GooglePlayGames.PlayGamesPlatform): a local sign-in that always succeeds;
// scores per board and achievement progress are kept in memory, and every action prints a "social:" line.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
		// For tests to read: every score reported per board, and progress per achievement
		// (percent from ReportProgress, steps from IncrementAchievement).
		public readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();
		public readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
		bool signedIn;

		static PlayGamesPlatform() { Cengine.onReset += () => { Instance.signedIn = false; Instance.scores.Clear(); Instance.achievements.Clear(); }; }

		public static PlayGamesPlatform Activate() { Social.Active = Instance; return Instance; }

		public ILocalUser localUser => this;
		public bool authenticated => signedIn;

		public void Authenticate(Action<bool> callback)
		{
			signedIn = true;
			Cengine.print("social: signed in");
			callback(true);
		}

		public void SignOut()
		{
			signedIn = false;
			Cengine.print("social: signed out");
		}

		// Reports made while signed out are not kept; the callback gets false.
		bool report(string what)
		{
			Cengine.print("social: " + what + (signedIn ? "" : " not reported (not signed in)"));
			return signedIn;
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			bool ok = report("score " + score + " -> " + board);
			if (ok)
			{
				if (!scores.ContainsKey(board)) scores[board] = new List<long>();
				scores[board].Add(score);
			}
			callback(ok);
		}

		public void ReportProgress(string id, double progress, Action<bool> callback)
		{
			bool ok = report("achievement " + id + " " + progress + "%");
			if (ok) achievements[id] = progress;
			callback(ok);
		}

		public void IncrementAchievement(string id, int steps, Action<bool> callback)
		{
			bool ok = report("achievement " + id + " +" + steps + " steps");
			if (ok) achievements[id] = achievements.GetValueOrDefault(id) + steps;
			callback(ok);
		}

		string board(string id) => "social: leaderboard " + id + ": " + (scores.ContainsKey(id) ? string.Join(", ", scores[id].OrderByDescending(s => s)) : "no scores");

		public void ShowLeaderboardUI()
		{
			if (!signedIn) { Cengine.print("social: leaderboards not shown (not signed in)"); return; }
			Cengine.print("social: leaderboards (" + scores.Count + ")");
			foreach (string id in scores.Keys) Cengine.print(board(id));
		}

		public void ShowLeaderboardUI(string id) => Cengine.print(signedIn ? board(id) : "social: leaderboard " + id + " not shown (not signed in)");

		public void ShowAchievementsUI()
		{
			if (!signedIn) { Cengine.print("social: achievements not shown (not signed in)"); return; }
			Cengine.print("social: achievements (" + achievements.Count + ")");
			foreach (var a in achievements) Cengine.print("social: achievement " + a.Key + ": " + a.Value);
		}
	}
}

// GoogleTest imports this namespace; nothing in it is called.
namespace GooglePlayGames.BasicApi
{
	static class BasicApi { }
}
