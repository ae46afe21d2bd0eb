namespace SteamWrapper
{
	/// <summary>
	/// Result of a leaderboard search; SteamLeaderboard is the board's handle when found.
	/// </summary>
	public class LeaderboardFindResult
	{
		public ulong SteamLeaderboard;

		public bool LeaderboardFound;

		internal unsafe LeaderboardFindResult(LeaderboardFindResult_t* p)
		{
			SteamLeaderboard = p->SteamLeaderboard;
			LeaderboardFound = p->LeaderboardFound != 0;
		}
	}
}
