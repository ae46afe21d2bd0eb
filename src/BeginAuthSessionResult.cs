/*
 * Outcomes of starting an authentication session; OK is zero, failures follow.
 */
namespace SteamWrapper
{
	public enum BeginAuthSessionResult
	{
		OK = 0,
		InvalidTicket = 1,
		DuplicateRequest = 2,
		InvalidVersion = 3,
		GameMismatch = 4,
		ExpiredTicket = 5
	}
}
