/*
 * Server authentication modes; Invalid is zero.
 */
namespace SteamWrapper
{
	public enum ServerMode
	{
		Invalid = 0,
		NoAuthentication = 1,
		Authentication = 2,
		AuthenticationAndSecure = 3
	}
}
