/*
 * Score upload rule: keep the best score or force an update.
 */
namespace SteamWrapper
{
	public enum LeaderboardUploadScoreMethod
	{
		None = 0,
		KeepBest = 1,
		ForceUpdate = 2
	}
}
