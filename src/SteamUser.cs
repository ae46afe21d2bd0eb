/*
 * Records an app usage event for a game. The two-argument overload passes an empty extra-info
 * string, and both forward the raw GameID value to steam_api.
 */
namespace SteamWrapper
{
	public static partial class SteamUser
	{
		public static void TrackAppUsageEvent(GameID gameID, int eAppUsageEvent)
		{
			TrackAppUsageEvent(gameID, eAppUsageEvent, "");
		}

		public static void TrackAppUsageEvent(GameID gameID, int eAppUsageEvent, string extraInfo)
		{
			steam_api.TrackAppUsageEvent(gameID.value, eAppUsageEvent, extraInfo);
		}
	}
}
