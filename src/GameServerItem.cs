/*
 * Holds a managed copy of one server's query answer, built from the native gameserveritem_t that
 * ping responses receive.
 */
using System;
using System.Runtime.InteropServices;

namespace SteamWrapper
{
	/// <summary>
	/// Managed copy of one game server's details.
	/// </summary>
	public class GameServerItem
	{
		public uint IP;

		public ushort QueryPort;

		public ushort ConnectionPort;

		public int Ping;

		public string ServerName;

		public string Map;

		public int Players;

		public int MaxPlayers;

		/// <summary>
		/// Reads the fixed name and map buffers as NUL-terminated ANSI strings, so only the bytes
		/// before the first zero are kept.
		/// </summary>
		internal static unsafe GameServerItem GetInstance(gameserveritem_t* server)
		{
			return new GameServerItem
			{
				IP = server->IP,
				QueryPort = server->QueryPort,
				ConnectionPort = server->ConnectionPort,
				Ping = server->Ping,
				ServerName = Marshal.PtrToStringAnsi(new IntPtr(server->ServerName)),
				Map = Marshal.PtrToStringAnsi(new IntPtr(server->Map)),
				Players = server->Players,
				MaxPlayers = server->MaxPlayers
			};
		}
	}
}
