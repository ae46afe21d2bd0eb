/*
 * Lobby visibility; there is no zero member, so default(LobbyType) matches no name.
 */
namespace SteamWrapper
{
	public enum LobbyType
	{
		Invisible = 3,
		Public = 2,
		FriendsOnly = 1
	}
}
