namespace SteamWrapper
{
	public static class SteamAPI
	{
		/// <summary>
		/// Called by the game each frame; delivers finished calls and server answers.
		/// </summary>
		public static void RunCallbacks()
		{
			steam_api.RunCallbacks();
		}
	}
}
