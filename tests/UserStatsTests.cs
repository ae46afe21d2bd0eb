/*
 * Tests the stats and leaderboard calls end to end against steam_api, whose static state (boards,
 * current user, player count, event list) persists across tests, so test parallelization is
 * disabled below. Each test uses its own board name. Uploads switch steam_api.CurrentUser because
 * the stub files each score under the current user.
 */
using System.Collections.Generic;
using SteamWrapper;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SteamWrapper.Tests
{
	public class UserStatsTests
	{
		/// <summary>
		/// Runs one request, drains the queue twice and asserts the callback fired exactly once, so
		/// a result delivered twice or never fails here.
		/// </summary>
		private static T Run<T>(System.Action<System.Action<T>> call)
		{
			T result = default;
			int calls = 0;
			call(r => { result = r; calls++; });
			SteamAPI.RunCallbacks();
			SteamAPI.RunCallbacks();
			Assert.Equal(1, calls);
			return result;
		}

		private static ulong Board(string name, LeaderboardSortMethod sort)
		{
			return Run<LeaderboardFindResult>(c => SteamUserStats.FindOrCreateLeaderboard(name, sort, LeaderboardDisplayType.Numeric, c)).SteamLeaderboard;
		}

		/// <summary>
		/// Passes the user id as the detail value, so each downloaded row's Details echoes its
		/// owner.
		/// </summary>
		private static LeaderboardScoreUploaded Upload(ulong board, ulong user, LeaderboardUploadScoreMethod method, int score)
		{
			steam_api.CurrentUser = user;
			return Run<LeaderboardScoreUploaded>(c => SteamUserStats.UploadLeaderboardScore(board, method, score, (int)user, c));
		}

		[Fact]
		public void TrackAppUsageEventReachesSteamWithEmptyExtraInfo()
		{
			SteamUser.TrackAppUsageEvent(new GameID { value = 480 }, 3);
			// Reads the latest event with [^1] because the list keeps events from earlier tests;
			// the wrapper is expected to send an empty extra-info string.
			Assert.Equal((480ul, 3, ""), steam_api.AppUsageEvents[^1]);
		}

		[Fact]
		public void FindOrCreateLeaderboardKeepsOneHandlePerName()
		{
			LeaderboardFindResult first = Run<LeaderboardFindResult>(c => SteamUserStats.FindOrCreateLeaderboard("Arena", LeaderboardSortMethod.Descending, LeaderboardDisplayType.Numeric, c));
			Assert.True(first.LeaderboardFound);
			Assert.NotEqual(0ul, first.SteamLeaderboard);
			// A second find for the same name reuses the stored board and returns the same handle.
			Assert.Equal(first.SteamLeaderboard, Board("Arena", LeaderboardSortMethod.Descending));
			// An empty name creates nothing and answers with LeaderboardFound false.
			Assert.False(Run<LeaderboardFindResult>(c => SteamUserStats.FindOrCreateLeaderboard("", LeaderboardSortMethod.Descending, LeaderboardDisplayType.Numeric, c)).LeaderboardFound);
		}

		[Fact]
		public void UploadKeepsBestScoreUnlessForced()
		{
			ulong board = Board("Upload", LeaderboardSortMethod.Descending);
			Upload(board, 7, LeaderboardUploadScoreMethod.KeepBest, 1000);
			// User 7 holds 1000; user 1 has no row, so 1200 counts as better and is stored,
			// ranking first.
			Assert.True(Upload(board, 1, LeaderboardUploadScoreMethod.KeepBest, 1200).ScoreChanged);
			// 900 is below 1200 on a descending board, so KeepBest keeps 1200: nothing changes and
			// the rank stays 1.
			LeaderboardScoreUploaded kept = Upload(board, 1, LeaderboardUploadScoreMethod.KeepBest, 900);
			Assert.True(kept.Success);
			Assert.False(kept.ScoreChanged);
			Assert.Equal((1, 1), (kept.GlobalRankPrevious, kept.GlobalRankNew));
			// ForceUpdate replaces 1200 with 900; 900 is below user 7's 1000, so the rank drops
			// from 1 to 2.
			LeaderboardScoreUploaded forced = Upload(board, 1, LeaderboardUploadScoreMethod.ForceUpdate, 900);
			Assert.True(forced.ScoreChanged);
			Assert.Equal((1, 2), (forced.GlobalRankPrevious, forced.GlobalRankNew));
			// 12345 is taken to be no board's handle; the upload then fails without touching any
			// rows.
			Assert.False(Upload(12345, 1, LeaderboardUploadScoreMethod.KeepBest, 5).Success);
		}

		[Fact]
		public void DownloadReturnsRowsInRankOrder()
		{
			ulong board = Board("Download", LeaderboardSortMethod.Descending);
			int[] scores = { 300, 500, 100, 400, 200 };
			for (int i = 0; i < scores.Length; i++)
			{
				Upload(board, (ulong)(i + 1), LeaderboardUploadScoreMethod.KeepBest, scores[i]);
			}
			List<(ulong, int, int, int)> Rows(LeaderboardDataRequest request, int start, int end)
			{
				var rows = new List<(ulong, int, int, int)>();
				foreach (LeaderboardEntry e in Run<LeaderboardScoresDownloaded>(c => SteamUserStats.DownloadLeaderboardEntries(board, request, start, end, c)).Entries)
				{
					rows.Add((e.SteamIDUser.value, e.GlobalRank, e.Score, e.Details));
				}
				return rows;
			}
			// Descending order gives 500, 400, 300, 200, 100 for users 2, 4, 1, 5, 3; the last
			// field is Details, which Upload set to the user id.
			Assert.Equal(new List<(ulong, int, int, int)> { (2, 1, 500, 2), (4, 2, 400, 4), (1, 3, 300, 1), (5, 4, 200, 5), (3, 5, 100, 3) }, Rows(LeaderboardDataRequest.Global, 1, 10));
			steam_api.CurrentUser = 1;
			// User 1 ranks 3rd, so offsets -1 to 1 select ranks 2 through 4.
			Assert.Equal(new List<(ulong, int, int, int)> { (4, 2, 400, 4), (1, 3, 300, 1), (5, 4, 200, 5) }, Rows(LeaderboardDataRequest.GlobalAroundUser, -1, 1));
			// The range is ignored for Friends; the stub returns only the current user's row.
			Assert.Equal(new List<(ulong, int, int, int)> { (1, 3, 300, 1) }, Rows(LeaderboardDataRequest.Friends, 1, 10));
			Assert.Empty(Run<LeaderboardScoresDownloaded>(c => SteamUserStats.DownloadLeaderboardEntries(12345, LeaderboardDataRequest.Global, 1, 10, c)).Entries);
		}

		[Fact]
		public void NumberOfCurrentPlayersComesFromSteam()
		{
			// The stub answers with whatever this static field holds when the request is made.
			steam_api.CurrentPlayers = 42;
			NumberOfCurrentPlayers count = Run<NumberOfCurrentPlayers>(SteamUserStats.GetNumberOfCurrentPlayers);
			Assert.True(count.Success);
			Assert.Equal(42, count.Players);
		}

		[Fact]
		public void RequestUserStatsAnswersOkOnlyForKnownUsers()
		{
			ulong board = Board("Stats", LeaderboardSortMethod.Descending);
			Upload(board, 99, LeaderboardUploadScoreMethod.KeepBest, 10);
			// Switching away from user 99 leaves 99 known only through its leaderboard row, so the
			// OK below comes from the board lookup.
			steam_api.CurrentUser = 1;
			SteamID user = Run<LeaderboardScoresDownloaded>(c => SteamUserStats.DownloadLeaderboardEntries(board, LeaderboardDataRequest.Global, 1, 1, c)).Entries[0].SteamIDUser;
			UserStatsReceived stats = Run<UserStatsReceived>(c => SteamUserStats.RequestUserStats(user, c));
			Assert.Equal(Result.OK, stats.Result);
			Assert.Equal(99ul, stats.SteamIDUser.value);
			Assert.Equal((ulong)steam_api.AppID, stats.GameID.value);
			// default(SteamID) is user 0, which is not the current user and which no test uploads
			// as, so the answer is Fail.
			Assert.Equal(Result.Fail, Run<UserStatsReceived>(c => SteamUserStats.RequestUserStats(default(SteamID), c)).Result);
		}
	}
}
