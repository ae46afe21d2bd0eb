/*
 * Peer-to-peer send modes, reliable or unreliable, buffered or immediate.
 */
namespace SteamWrapper
{
	public enum P2PSend
	{
		Unreliable = 0,
		UnreliableNoDelay = 1,
		Reliable = 2,
		ReliableWithBuffering = 3
	}
}
