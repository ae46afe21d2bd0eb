namespace SteamWrapper
{
	/// <summary>
	/// Server queries; the answers reach the response object during SteamAPI.RunCallbacks(), so it
	/// must stay undisposed until then.
	/// </summary>
	public static class SteamMatchmakingServers
	{
		public static unsafe void PingServer(uint ip, ushort port, SteamMatchmakingPingResponse response)
		{
			steam_api.PingServer(ip, port, (ISteamMatchmakingPingResponse*)response.mBase);
		}

		public static unsafe void ServerRules(uint ip, ushort port, SteamMatchmakingRulesResponse response)
		{
			steam_api.ServerRules(ip, port, (ISteamMatchmakingRulesResponse*)response.mBase);
		}
	}
}
