namespace SteamWrapper
{
	/// <summary>
	/// Result of a current-player-count request.
	/// </summary>
	public class NumberOfCurrentPlayers
	{
		public bool Success;

		public int Players;

		internal unsafe NumberOfCurrentPlayers(NumberOfCurrentPlayers_t* p)
		{
			Success = p->Success != 0;
			Players = p->Players;
		}
	}
}
