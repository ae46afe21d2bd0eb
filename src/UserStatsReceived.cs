namespace SteamWrapper
{
	/// <summary>
	/// Result of a user-stats request.
	/// </summary>
	public class UserStatsReceived
	{
		public GameID GameID;

		public Result Result;

		public SteamID SteamIDUser;

		internal unsafe UserStatsReceived(UserStatsReceived_t* p)
		{
			GameID.value = p->GameID;
			Result = (Result)p->Result;
			SteamIDUser.value = p->SteamIDUser;
		}
	}
}
