namespace SteamWrapper
{
	/// <summary>
	/// Result of a score upload; the ranks are 0 when the user has no entry.
	/// </summary>
	public class LeaderboardScoreUploaded
	{
		public bool Success;

		public ulong SteamLeaderboard;

		public int Score;

		public bool ScoreChanged;

		public int GlobalRankNew;

		public int GlobalRankPrevious;

		internal unsafe LeaderboardScoreUploaded(LeaderboardScoreUploaded_t* p)
		{
			Success = p->Success != 0;
			SteamLeaderboard = p->SteamLeaderboard;
			Score = p->Score;
			ScoreChanged = p->ScoreChanged != 0;
			GlobalRankNew = p->GlobalRankNew;
			GlobalRankPrevious = p->GlobalRankPrevious;
		}
	}
}
