/*
 * How a server query ended: responded, failed, or no servers listed.
 */
namespace SteamWrapper
{
	public enum MatchMakingServerResponse
	{
		ServerResponded = 0,
		ServerFailedToRespond = 1,
		NoServersListedOnMasterServer = 2
	}
}
