/*
 * Selects which leaderboard rows to request: global, around user, or friends.
 */
namespace SteamWrapper
{
	public enum LeaderboardDataRequest
	{
		Global = 0,
		GlobalAroundUser = 1,
		Friends = 2
	}
}
