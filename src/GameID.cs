/*
 * Holds a 64-bit game ID; value is internal, so only this assembly sets it.
 */
namespace SteamWrapper
{
	public struct GameID
	{
		internal ulong value;
	}
}
