/*
 * Checks that pings and rule queries reach the right handler methods through RunCallbacks. It uses
 * one server registered in the shared static steam_api list at the loopback address with query
 * port 27016. Port 27017 serves as an address with no server.
 */
using System.Collections.Generic;
using SteamWrapper;
using Xunit;

namespace SteamWrapper.Tests
{
	public class ServerQueryTests
	{
		private const uint Loopback = 0x7F000001;

		private class Ping : SteamMatchmakingPingResponse
		{
			public List<GameServerItem> Responded = new List<GameServerItem>();
			public int Failed;

			public override void ServerResponded(GameServerItem server) { Responded.Add(server); }
			public override void ServerFailedToRespond() { Failed++; }
		}

		private class Rules : SteamMatchmakingRulesResponse
		{
			public List<string> Events = new List<string>();

			public override void RulesResponded(string pchRule, string pchValue) { Events.Add(pchRule + "=" + pchValue); }
			public override void RulesFailedToRespond() { Events.Add("failed"); }
			public override void RulesRefreshComplete() { Events.Add("complete"); }
		}

		/// <summary>
		/// Servers is static and shared by all tests, so the constructor clears it before adding
		/// the one server each test expects.
		/// </summary>
		public ServerQueryTests()
		{
			steam_api.Servers.Clear();
			steam_api.Servers.Add(new steam_api.GameServer
			{
				IP = Loopback, QueryPort = 27016, ConnectionPort = 27015, Name = "Test server", Map = "dust", Players = 3, MaxPlayers = 8,
				Rules = new Dictionary<string, string> { ["mode"] = "ctf", ["timelimit"] = "20" }
			});
		}

		[Fact]
		public void PingReachesRespondedOrFailed()
		{
			using (Ping known = new Ping())
			using (Ping unknown = new Ping())
			{
				SteamMatchmakingServers.PingServer(Loopback, 27016, known);
				SteamMatchmakingServers.PingServer(Loopback, 27017, unknown);
				// The stub measures ping from PingServer to delivery, so this sleep makes the
				// reported ping at least 20 ms, the lower bound asserted below.
				System.Threading.Thread.Sleep(20);
				SteamAPI.RunCallbacks();
				// The second RunCallbacks finds an empty queue, so the single-item assertions also
				// prove each answer arrives once.
				SteamAPI.RunCallbacks();
				GameServerItem server = Assert.Single(known.Responded);
				Assert.Equal((Loopback, (ushort)27016, (ushort)27015, "Test server", "dust", 3, 8),
					(server.IP, server.QueryPort, server.ConnectionPort, server.ServerName, server.Map, server.Players, server.MaxPlayers));
				Assert.InRange(server.Ping, 20, 10000);
				Assert.Equal(0, known.Failed);
				Assert.Empty(unknown.Responded);
				Assert.Equal(1, unknown.Failed);
				known.Dispose();
			}
		}

		[Fact]
		public void RulesReachRespondedThenComplete()
		{
			using (Rules known = new Rules())
			using (Rules unknown = new Rules())
			{
				SteamMatchmakingServers.ServerRules(Loopback, 27016, known);
				SteamMatchmakingServers.ServerRules(Loopback, 27017, unknown);
				// Both rule queries are delivered by this one call; the known server yields each
				// rule and then complete, the unknown one only failed, with no complete after it.
				SteamAPI.RunCallbacks();
				Assert.Equal(new[] { "mode=ctf", "timelimit=20", "complete" }, known.Events);
				Assert.Equal(new[] { "failed" }, unknown.Events);
				known.Dispose();
			}
		}
	}
}
