/*
 * Turns each request into a steam_api call, casting the enums to int and unwrapping SteamID to its
 * raw 64-bit value. It then gives the returned call handle and the callback to a call-result
 * object of the matching result type.
 */
using System;

namespace SteamWrapper
{
	/// <summary>
	/// Each call returns at once; its callback runs during a later SteamAPI.RunCallbacks().
	/// </summary>
	public static class SteamUserStats
	{
		public static void FindOrCreateLeaderboard(string name, LeaderboardSortMethod sortMethod, LeaderboardDisplayType displayType, Action<LeaderboardFindResult> callback)
		{
			new LeaderboardFindResultCallResult(steam_api.FindOrCreateLeaderboard(name, (int)sortMethod, (int)displayType), callback);
		}

		/// <summary>
		/// Uploads one detail integer with the score, as LeaderboardEntry.Details holds.
		/// </summary>
		public static unsafe void UploadLeaderboardScore(ulong leaderboard, LeaderboardUploadScoreMethod uploadMethod, int score, int details, Action<LeaderboardScoreUploaded> callback)
		{
			// Passes the address of the details parameter with a count of 1; the stub copies the
			// value during the call, so the pointer is not read afterwards.
			new LeaderboardScoreUploadedCallResult(steam_api.UploadLeaderboardScore(leaderboard, (int)uploadMethod, score, &details, 1), callback);
		}

		public static void DownloadLeaderboardEntries(ulong leaderboard, LeaderboardDataRequest request, int rangeStart, int rangeEnd, Action<LeaderboardScoresDownloaded> callback)
		{
			// As the stub reads them, rangeStart and rangeEnd are ranks for Global and offsets
			// from the user's rank for GlobalAroundUser.
			new LeaderboardScoresDownloadedCallResult(steam_api.DownloadLeaderboardEntries(leaderboard, (int)request, rangeStart, rangeEnd), callback);
		}

		public static void GetNumberOfCurrentPlayers(Action<NumberOfCurrentPlayers> callback)
		{
			new NumberOfCurrentPlayersCallResult(steam_api.GetNumberOfCurrentPlayers(), callback);
		}

		public static void RequestUserStats(SteamID user, Action<UserStatsReceived> callback)
		{
			new UserStatsReceivedCallResult(steam_api.RequestUserStats(user.value), callback);
		}
	}
}
