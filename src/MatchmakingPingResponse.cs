using System;

namespace SteamWrapper
{
	/// <summary>
	/// Native ping response object, laid out as ISteamMatchmakingPingResponse: the function
	/// pointers of the managed handlers.
	/// </summary>
	internal struct MatchmakingPingResponse
	{
		internal IntPtr mResponded;

		internal IntPtr mFailedToRespond;
	}
}
