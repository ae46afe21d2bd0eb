/*
 * A string key and value; both are null until assigned.
 */
namespace SteamWrapper
{
	public struct MatchMakingKeyValuePair
	{
		public string Key;

		public string Value;
	}
}
