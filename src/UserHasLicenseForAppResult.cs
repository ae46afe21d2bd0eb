/*
 * License check outcome: has license, lacks one, or no authentication.
 */
namespace SteamWrapper
{
	public enum UserHasLicenseForAppResult
	{
		HasLicense = 0,
		DoesNotHaveLicense = 1,
		NoAuth = 2
	}
}
