/*
 * Drives the wrapper against the in-memory steam_api. It seeds one server and a player count,
 * queues server queries and then leaderboard and stats requests, and calls SteamAPI.RunCallbacks
 * after each batch so the queued answers reach the handlers and lambdas. Values captured inside
 * callbacks (the board handle, the downloaded entries, the GameID) feed later calls. Each
 * RunCallbacks must therefore come before the call that reads what its callbacks set.
 */
using System;
using System.Collections.Generic;
using SteamWrapper;

// Sets up the Steam stand-in, then uses each public call of the library once.
internal static class Program
{
	/// <summary>
	/// Prints a ping answer; the stub reports the ping as the milliseconds between PingServer and
	/// the RunCallbacks that delivers it.
	/// </summary>
	private class Ping : SteamMatchmakingPingResponse
	{
		public override void ServerResponded(GameServerItem server)
		{
			Console.WriteLine($"ping: {server.ServerName} on {server.Map}, {server.Players}/{server.MaxPlayers} players, {server.Ping} ms");
		}

		public override void ServerFailedToRespond()
		{
			Console.WriteLine("ping: server failed to respond");
		}
	}

	/// <summary>
	/// Prints each rule as it arrives; RulesRefreshComplete follows the last rule, while a server
	/// that is not found gets only RulesFailedToRespond.
	/// </summary>
	private class Rules : SteamMatchmakingRulesResponse
	{
		public override void RulesResponded(string pchRule, string pchValue)
		{
			Console.WriteLine($"rule: {pchRule} = {pchValue}");
		}

		public override void RulesFailedToRespond()
		{
			Console.WriteLine("rules: server failed to respond");
		}

		public override void RulesRefreshComplete()
		{
			Console.WriteLine("rules: complete");
		}
	}

	private static void Main()
	{
		// Queries find a server by this IP together with its query port, not its connection port.
		const uint ip = 0x7F000001;
		steam_api.CurrentPlayers = 1234;
		steam_api.Servers.Add(new steam_api.GameServer
		{
			IP = ip, QueryPort = 27016, ConnectionPort = 27015, Name = "Example server", Map = "harbor", Players = 3, MaxPlayers = 8,
			Rules = new Dictionary<string, string> { ["mode"] = "ctf", ["timelimit"] = "20" }
		});

		using Ping ping = new Ping();
		using Ping unknown = new Ping();
		using Rules rules = new Rules();
		SteamMatchmakingServers.PingServer(ip, 27016, ping);
		// Port 27099 matches no registered server, so this ping is answered through
		// ServerFailedToRespond.
		SteamMatchmakingServers.PingServer(ip, 27099, unknown);
		SteamMatchmakingServers.ServerRules(ip, 27016, rules);
		// One RunCallbacks delivers all three queued answers in call order; the using declarations
		// keep the handlers undisposed until Main returns.
		SteamAPI.RunCallbacks();

		// Stays 0 until the find callback runs in the RunCallbacks below; an upload to handle 0
		// would find no board and report Success false.
		ulong board = 0;
		SteamUserStats.FindOrCreateLeaderboard("Arena", LeaderboardSortMethod.Descending, LeaderboardDisplayType.Numeric, r =>
		{
			Console.WriteLine($"leaderboard: found {r.LeaderboardFound}, handle {r.SteamLeaderboard}");
			board = r.SteamLeaderboard;
		});
		SteamAPI.RunCallbacks();

		// The board is new, so the current user has no row: KeepBest treats the score as better,
		// ScoreChanged is true and the rank goes from 0 (no entry) to 1. Details 7 comes back in
		// the download below.
		SteamUserStats.UploadLeaderboardScore(board, LeaderboardUploadScoreMethod.KeepBest, 1200, 7, r =>
			Console.WriteLine($"upload: success {r.Success}, changed {r.ScoreChanged}, rank {r.GlobalRankPrevious} -> {r.GlobalRankNew}"));
		SteamAPI.RunCallbacks();

		LeaderboardEntry[] entries = null;
		// Global ranks 1 to 10; with one uploaded row, entries holds one element, but only after
		// the next RunCallbacks.
		SteamUserStats.DownloadLeaderboardEntries(board, LeaderboardDataRequest.Global, 1, 10, r => entries = r.Entries);
		SteamAPI.RunCallbacks();
		foreach (LeaderboardEntry entry in entries)
		{
			Console.WriteLine($"entry: rank {entry.GlobalRank}, score {entry.Score}, details {entry.Details}");
		}

		GameID game = default;
		// entries[0] is the current user's own row, so the stats request answers OK and its GameID
		// is the stub's AppID.
		SteamUserStats.RequestUserStats(entries[0].SteamIDUser, r =>
		{
			Console.WriteLine($"user stats: {r.Result}");
			game = r.GameID;
		});
		SteamUserStats.GetNumberOfCurrentPlayers(r => Console.WriteLine($"players: {r.Players} (success {r.Success})"));
		// Delivers both queued results in the order they were requested, so game is set before the
		// line below uses it.
		SteamAPI.RunCallbacks();

		SteamUser.TrackAppUsageEvent(game, 1);
		Console.WriteLine($"app usage events sent: {steam_api.AppUsageEvents.Count}");
	}
}
