/*
 * Socket transport: not connected, direct UDP, or UDP relay.
 */
namespace SteamWrapper
{
	public enum SNetSocketConnectionType
	{
		NotConnected = 0,
		UDP = 1,
		UDPRelay = 2
	}
}
