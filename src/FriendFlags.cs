/*
 * Bit flags for friend categories; combine them with bitwise OR, and All sets all low sixteen
 * bits.
 */
using System;

namespace SteamWrapper
{
	[Flags]
	public enum FriendFlags
	{
		None = 0x0,
		Blocked = 0x1,
		FriendshipRequested = 0x2,
		Immediate = 0x4,
		ClanMember = 0x8,
		OnGameServer = 0x10,
		RequestingFriendship = 0x80,
		RequestingInfo = 0x100,
		Ignored = 0x200,
		IgnoredFriend = 0x400,
		All = 0xFFFF
	}
}
