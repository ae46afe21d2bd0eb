/*
 * One leaderboard row: the user, global rank, score, and Details value.
 */
namespace SteamWrapper
{
	public struct LeaderboardEntry
	{
		public SteamID SteamIDUser;

		public int GlobalRank;

		public int Score;

		public int Details;
	}
}
