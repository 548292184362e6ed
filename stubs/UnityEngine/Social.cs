// Stand-in for Unity's Social API: there is no game service here, so a local player signs in at once
// and no scores have been reported. Unity itself is not in the repository; see README.md.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface IScore
	{
	}

	public class LocalUser
	{
		public bool authenticated { get; private set; }

		public void Authenticate (Action<bool> callback)
		{
			authenticated = true;
			callback (true);
		}
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		public static LocalUser localUser { get; internal set; } = new LocalUser ();

		/// <summary>
		/// Answers the board's scores; none are reported anywhere, so there are none.
		/// </summary>
		public static void LoadScores (string leaderboardID, Action<IScore[]> callback)
		{
			callback (new IScore[0]);
		}

		public static void ShowLeaderboardUI ()
		{
			Console.WriteLine ("leaderboard shown");
		}
	}
}
