/*
 * Online status values; Max is the highest, one past Snooze.
 */
namespace SteamWrapper
{
	public enum PersonaState
	{
		Offline = 0,
		Online = 1,
		Busy = 2,
		Away = 3,
		Snooze = 4,
		Max = 5
	}
}
