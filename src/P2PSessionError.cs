/*
 * Why a peer-to-peer session failed; None is zero.
 */
namespace SteamWrapper
{
	public enum P2PSessionError
	{
		None = 0,
		NotRunningApp = 1,
		NoRightsToApp = 2,
		DestinationNotLoggedIn = 3,
		Timeout = 4
	}
}
