namespace SteamWrapper
{
	/// <summary>
	/// Result of a leaderboard download; the rows are read while the native result is valid.
	/// </summary>
	public class LeaderboardScoresDownloaded
	{
		public ulong SteamLeaderboard;

		public LeaderboardEntry[] Entries;

		internal unsafe LeaderboardScoresDownloaded(LeaderboardScoresDownloaded_t* p)
		{
			SteamLeaderboard = p->SteamLeaderboard;
			Entries = new LeaderboardEntry[p->EntryCount];
			for (int i = 0; i < Entries.Length; i++)
			{
				LeaderboardEntry_t entry;
				int details = 0;
				steam_api.GetDownloadedLeaderboardEntry(p->SteamLeaderboardEntries, i, &entry, &details, 1);
				Entries[i].SteamIDUser.value = entry.SteamIDUser;
				Entries[i].GlobalRank = entry.GlobalRank;
				Entries[i].Score = entry.Score;
				Entries[i].Details = details;
			}
		}
	}
}
