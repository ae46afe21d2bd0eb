/*
 * Status codes for an authentication session, from OK at zero through AuthTicketInvalid at eight.
 */
namespace SteamWrapper
{
	public enum AuthSessionResponse
	{
		OK = 0,
		UserNotConnectedToSteam = 1,
		NoLicenseOrExpired = 2,
		VACBanned = 3,
		LoggedInElseWhere = 4,
		VACCheckTimedOut = 5,
		AuthTicketCanceled = 6,
		AuthTicketInvalidAlreadyUsed = 7,
		AuthTicketInvalid = 8
	}
}
