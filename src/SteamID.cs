namespace SteamWrapper
{
	/// <summary>
	/// Wraps the raw 64-bit user identifier.
	/// </summary>
	public struct SteamID
	{
		internal ulong value;
	}
}
