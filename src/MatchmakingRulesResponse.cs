using System;

namespace SteamWrapper
{
	/// <summary>
	/// Native rules response object, laid out as ISteamMatchmakingRulesResponse: the function
	/// pointers of the managed handlers.
	/// </summary>
	internal struct MatchmakingRulesResponse
	{
		internal IntPtr mResponded;

		internal IntPtr mFailedToRespond;

		internal IntPtr mComplete;
	}
}
