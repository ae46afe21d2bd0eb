/*
 * Leaderboard ordering: none, ascending, or descending.
 */
namespace SteamWrapper
{
	public enum LeaderboardSortMethod
	{
		None = 0,
		Ascending = 1,
		Descending = 2
	}
}
