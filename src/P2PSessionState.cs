/*
 * Snapshot of a peer-to-peer session: connection flags, queued send totals, and the remote IP and
 * port.
 */
namespace SteamWrapper
{
	public struct P2PSessionState
	{
		public bool ConnectionActive;

		public bool Connecting;

		public bool P2PSessionError;

		public bool UsingRelay;

		public int BytesQueuedForSend;

		public int PacketsQueuedForSend;

		public uint RemoteIP;

		public ushort RemotePort;
	}
}
