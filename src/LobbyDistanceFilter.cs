/*
 * Lobby search distance, from Close at zero up to Worldwide.
 */
namespace SteamWrapper
{
	public enum LobbyDistanceFilter
	{
		Close = 0,
		Default = 1,
		Far = 2,
		Worldwide = 3
	}
}
