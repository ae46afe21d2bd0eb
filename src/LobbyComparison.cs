/*
 * Lobby filter operators; negative values are less-than forms, positive values greater-than.
 */
namespace SteamWrapper
{
	public enum LobbyComparison
	{
		EqualToOrLessThan = -2,
		LessThan = -1,
		Equal = 0,
		GreaterThan = 1,
		EqualToOrGreaterThan = 2,
		NotEqual = 3
	}
}
