// Stand-in of the platform's online leaderboard service behind Unity's Social API; not a real service.
// Sign-in succeeds at the end of the frame it was asked in, as the platform answers later; scores and
// achievement progress are kept in memory per id.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface IAchievement
	{
		string id { get; }
		double percentCompleted { get; }
	}

	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }
			public readonly List<Action<bool>> waiting = new List<Action<bool>>();

			public void Authenticate(Action<bool> callback)
			{
				waiting.Add(callback);
			}
		}

		class Achievement : IAchievement
		{
			public string id { get; set; }
			public double percentCompleted { get; set; }
		}

		static LocalUser user = new LocalUser();
		static readonly SortedDictionary<string, List<long>> boards = new SortedDictionary<string, List<long>>(StringComparer.Ordinal);
		static readonly SortedDictionary<string, double> achievements = new SortedDictionary<string, double>(StringComparer.Ordinal);

		public static ILocalUser localUser { get { return user; } }

		internal static void Reset()
		{
			user = new LocalUser();
			boards.Clear();
			achievements.Clear();
		}

		// The platform's answer to the sign-ins asked for: the engine calls it at the end of each frame.
		internal static void AnswerSignIns()
		{
			Action<bool>[] answered = user.waiting.ToArray();
			user.waiting.Clear();
			foreach (Action<bool> callback in answered)
			{
				user.authenticated = true;
				callback(true);
			}
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (user.authenticated)
			{
				if (!boards.ContainsKey(board))
				{
					boards[board] = new List<long>();
				}
				boards[board].Add(score);
			}
			callback(user.authenticated);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (user.authenticated)
			{
				achievements[achievementID] = progress;
			}
			callback(user.authenticated);
		}

		public static void LoadAchievements(Action<IAchievement[]> callback)
		{
			callback(achievements.Select(a => (IAchievement)new Achievement { id = a.Key, percentCompleted = a.Value }).ToArray());
		}

		/// <summary>
		/// Prints each board, highest score first. Unity opens the platform's leaderboard screen.
		/// </summary>
		public static void ShowLeaderboardUI()
		{
			foreach (KeyValuePair<string, List<long>> board in boards)
			{
				Console.WriteLine("leaderboard " + board.Key + ": " + string.Join(", ", board.Value.OrderByDescending(s => s)));
			}
		}
	}
}
