/*
 * How leaderboard scores are displayed: plain number, seconds, or milliseconds.
 */
namespace SteamWrapper
{
	public enum LeaderboardDisplayType
	{
		None = 0,
		Numeric = 1,
		TimeSeconds = 2,
		TimeMilliSeconds = 3
	}
}
