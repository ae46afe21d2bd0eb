// A plain in-memory stand-in for the Steamworks library and the Steam client, which cannot run
// here. It holds only the types and calls that SteamWrapper uses; it is not the real library.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

public struct SteamServersConnected_t { }
public struct SteamServerConnectFailure_t { }
public struct SteamServersDisconnected_t { }
public struct ClientGameServerDeny_t { }
public struct IPCFailure_t { }
public struct LicensesUpdated_t { }
public struct ValidateAuthTicketResponse_t { }
public struct UserAchievementStored_t { }
public struct UserStatsUnloaded_t { }
public struct UserAchievementIconFetched_t { }
public struct UserStatsStored_t { }
public struct GSClientApprove_t { }
public struct GSClientDeny_t { }
public struct GSClientKick_t { }
public struct GSClientAchievementStatus_t { }
public struct GSPolicyResponse_t { }
public struct GSGameplayStats_t { }
public struct GSReputation_t { }
public struct GSClientGroupStatus_t { }
public struct P2PSessionRequest_t { }
public struct P2PSessionConnectFail_t { }
public struct SocketStatusCallback_t { }
public struct LobbyChatUpdate_t { }
public struct LobbyDataUpdate_t { }
public struct GameLobbyJoinRequested_t { }
public struct LobbyChatMsg_t { }
public struct GameOverlayActivated_t { }
public struct GameServerChangeRequested_t { }

public struct LeaderboardFindResult_t
{
	public ulong SteamLeaderboard;
	public byte LeaderboardFound;
}

public struct LeaderboardScoreUploaded_t
{
	public byte Success;
	public ulong SteamLeaderboard;
	public int Score;
	public byte ScoreChanged;
	public int GlobalRankNew;
	public int GlobalRankPrevious;
}

public struct LeaderboardScoresDownloaded_t
{
	public ulong SteamLeaderboard;
	public ulong SteamLeaderboardEntries;
	public int EntryCount;
}

public struct LeaderboardEntry_t
{
	public ulong SteamIDUser;
	public int GlobalRank;
	public int Score;
	public int Details;
}

public struct NumberOfCurrentPlayers_t
{
	public byte Success;
	public int Players;
}

public struct UserStatsReceived_t
{
	public ulong GameID;
	public int Result;
	public ulong SteamIDUser;
}

public unsafe struct gameserveritem_t
{
	public uint IP;
	public ushort QueryPort;
	public ushort ConnectionPort;
	public int Ping;
	public fixed sbyte ServerName[64];
	public fixed sbyte Map[32];
	public int Players;
	public int MaxPlayers;
}

/// <summary>The handlers a ping query answers, as unmanaged function pointers.</summary>
public struct ISteamMatchmakingPingResponse
{
	public IntPtr ServerResponded;
	public IntPtr ServerFailedToRespond;
}

/// <summary>The handlers a rules query answers, as unmanaged function pointers.</summary>
public struct ISteamMatchmakingRulesResponse
{
	public IntPtr RulesResponded;
	public IntPtr RulesFailedToRespond;
	public IntPtr RulesRefreshComplete;
}

public static unsafe class steam_api
{
	public class GameServer
	{
		public uint IP;
		public ushort QueryPort;
		public ushort ConnectionPort;
		public string Name;
		public string Map;
		public int Players;
		public int MaxPlayers;
		public Dictionary<string, string> Rules = new Dictionary<string, string>();
	}

	private class Leaderboard
	{
		public ulong Handle;
		public int SortMethod;
		// user id, score and details, in upload order; ranks come from sorting them
		public List<(ulong User, int Score, int[] Details)> Rows = new List<(ulong, int, int[])>();
	}

	public static uint AppID = 480;
	public static ulong CurrentUser = 76561197960265729;
	public static int CurrentPlayers;
	public static List<GameServer> Servers = new List<GameServer>();
	public static List<(ulong GameID, int Event, string ExtraInfo)> AppUsageEvents = new List<(ulong, int, string)>();

	private static readonly object sLock = new object();
	private static ulong sLastHandle;
	private static readonly Dictionary<ulong, IntPtr> sCallResults = new Dictionary<ulong, IntPtr>();
	private static List<Action> sPending = new List<Action>();
	private static readonly Dictionary<string, Leaderboard> sLeaderboards = new Dictionary<string, Leaderboard>();
	private static readonly Dictionary<ulong, (LeaderboardEntry_t Entry, int[] Details)[]> sDownloads = new Dictionary<ulong, (LeaderboardEntry_t, int[])[]>();

	public static void RegisterCallResult(ulong call, IntPtr func)
	{
		lock (sLock) sCallResults[call] = func;
	}

	public static void UnregisterCallResult(ulong call)
	{
		lock (sLock) sCallResults.Remove(call);
	}

	/// <summary>Delivers every result and server answer that was waiting, each once.</summary>
	public static void RunCallbacks()
	{
		List<Action> pending;
		lock (sLock)
		{
			pending = sPending;
			sPending = new List<Action>();
		}
		foreach (Action action in pending)
		{
			action();
		}
	}

	private static void Enqueue(Action action)
	{
		lock (sLock) sPending.Add(action);
	}

	/// <summary>Returns a new call handle whose result reaches its registered function at the next RunCallbacks.</summary>
	private static ulong Post<T>(T result) where T : unmanaged
	{
		ulong call;
		lock (sLock) call = ++sLastHandle;
		Enqueue(() =>
		{
			IntPtr func;
			lock (sLock)
			{
				if (!sCallResults.Remove(call, out func)) return;
			}
			T copy = result;
			((delegate* unmanaged<void*, void>)func)(&copy);
		});
		return call;
	}

	public static void TrackAppUsageEvent(ulong gameID, int appUsageEvent, string extraInfo)
	{
		AppUsageEvents.Add((gameID, appUsageEvent, extraInfo));
	}

	public static ulong FindOrCreateLeaderboard(string name, int sortMethod, int displayType)
	{
		LeaderboardFindResult_t result = default;
		if (!string.IsNullOrEmpty(name))
		{
			lock (sLock)
			{
				if (!sLeaderboards.TryGetValue(name, out Leaderboard board))
				{
					board = new Leaderboard { Handle = ++sLastHandle, SortMethod = sortMethod };
					sLeaderboards[name] = board;
				}
				result.SteamLeaderboard = board.Handle;
			}
			result.LeaderboardFound = 1;
		}
		return Post(result);
	}

	private static Leaderboard FindBoard(ulong handle)
	{
		lock (sLock) return sLeaderboards.Values.FirstOrDefault(b => b.Handle == handle);
	}

	/// <summary>The rows from best to worst: highest first unless the board is Ascending (1).</summary>
	private static List<(ulong User, int Score, int[] Details)> Ranked(Leaderboard board)
	{
		return board.SortMethod == 1
			? board.Rows.OrderBy(r => r.Score).ToList()
			: board.Rows.OrderByDescending(r => r.Score).ToList();
	}

	private static int RankOf(Leaderboard board, ulong user)
	{
		return Ranked(board).FindIndex(r => r.User == user) + 1;
	}

	public static ulong UploadLeaderboardScore(ulong leaderboard, int uploadMethod, int score, int* details, int detailCount)
	{
		LeaderboardScoreUploaded_t result = new LeaderboardScoreUploaded_t { SteamLeaderboard = leaderboard, Score = score };
		Leaderboard board = FindBoard(leaderboard);
		if (board != null)
		{
			int[] kept = new int[detailCount];
			for (int i = 0; i < detailCount; i++) kept[i] = details[i];
			result.Success = 1;
			result.GlobalRankPrevious = RankOf(board, CurrentUser);
			int index = board.Rows.FindIndex(r => r.User == CurrentUser);
			bool better = index < 0 || (board.SortMethod == 1 ? score < board.Rows[index].Score : score > board.Rows[index].Score);
			if (uploadMethod == 2 || better)
			{
				result.ScoreChanged = (byte)(index < 0 || board.Rows[index].Score != score ? 1 : 0);
				if (index >= 0) board.Rows.RemoveAt(index);
				board.Rows.Add((CurrentUser, score, kept));
			}
			result.GlobalRankNew = RankOf(board, CurrentUser);
		}
		return Post(result);
	}

	/// <summary>Request 0 is Global, 1 GlobalAroundUser (ranks relative to the user's), 2 Friends.</summary>
	public static ulong DownloadLeaderboardEntries(ulong leaderboard, int request, int rangeStart, int rangeEnd)
	{
		var rows = new List<(ulong User, int Score, int[] Details)>();
		var ranks = new List<int>();
		Leaderboard board = FindBoard(leaderboard);
		if (board != null)
		{
			List<(ulong User, int Score, int[] Details)> ranked = Ranked(board);
			int userRank = RankOf(board, CurrentUser);
			for (int rank = 1; rank <= ranked.Count; rank++)
			{
				// Friends (2) yields only the current user's own row here, because the stub keeps
				// no friends list; Steam returns the entries of the user's friends.
				bool take = request == 0 ? rank >= rangeStart && rank <= rangeEnd
					: request == 1 ? userRank > 0 && rank >= userRank + rangeStart && rank <= userRank + rangeEnd
					: rank == userRank;
				if (take)
				{
					rows.Add(ranked[rank - 1]);
					ranks.Add(rank);
				}
			}
		}
		LeaderboardScoresDownloaded_t result = new LeaderboardScoresDownloaded_t { SteamLeaderboard = leaderboard, EntryCount = rows.Count };
		lock (sLock)
		{
			result.SteamLeaderboardEntries = ++sLastHandle;
			sDownloads[result.SteamLeaderboardEntries] = rows.Select((r, i) => (new LeaderboardEntry_t { SteamIDUser = r.User, GlobalRank = ranks[i], Score = r.Score, Details = r.Details.Length }, r.Details)).ToArray();
		}
		return Post(result);
	}

	public static bool GetDownloadedLeaderboardEntry(ulong entries, int index, LeaderboardEntry_t* entry, int* details, int detailsMax)
	{
		(LeaderboardEntry_t Entry, int[] Details)[] rows;
		lock (sLock)
		{
			if (!sDownloads.TryGetValue(entries, out rows) || index < 0 || index >= rows.Length) return false;
		}
		*entry = rows[index].Entry;
		for (int i = 0; i < Math.Min(detailsMax, rows[index].Details.Length); i++) details[i] = rows[index].Details[i];
		return true;
	}

	public static ulong GetNumberOfCurrentPlayers()
	{
		// Success is fixed at 1 here and the count is whatever CurrentPlayers holds, whereas Steam
		// asks its servers for the live count.
		return Post(new NumberOfCurrentPlayers_t { Success = 1, Players = CurrentPlayers });
	}

	/// <summary>OK (1) for the current user or one on a leaderboard, Fail (2) for any other.</summary>
	public static ulong RequestUserStats(ulong user)
	{
		bool known;
		lock (sLock) known = user == CurrentUser || sLeaderboards.Values.Any(b => b.Rows.Any(r => r.User == user));
		return Post(new UserStatsReceived_t { GameID = AppID, Result = known ? 1 : 2, SteamIDUser = user });
	}

	private static GameServer FindServer(uint ip, ushort port)
	{
		return Servers.FirstOrDefault(s => s.IP == ip && s.QueryPort == port);
	}

	private static void CopyString(string text, sbyte* buffer, int size)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(text ?? "");
		int length = Math.Min(bytes.Length, size - 1);
		for (int i = 0; i < length; i++) buffer[i] = (sbyte)bytes[i];
		buffer[length] = 0;
	}

	/// <summary>
	/// Returns nothing here; Steam's PingServer and ServerRules return an HServerQuery handle that
	/// can be passed to CancelServerQuery.
	/// </summary>
	public static void PingServer(uint ip, ushort port, ISteamMatchmakingPingResponse* response)
	{
		long started = Stopwatch.GetTimestamp();
		IntPtr handlers = (IntPtr)response;
		Enqueue(() =>
		{
			ISteamMatchmakingPingResponse* r = (ISteamMatchmakingPingResponse*)handlers;
			GameServer server = FindServer(ip, port);
			if (server == null)
			{
				((delegate* unmanaged<void>)r->ServerFailedToRespond)();
				return;
			}
			gameserveritem_t item = new gameserveritem_t
			{
				IP = server.IP,
				QueryPort = server.QueryPort,
				ConnectionPort = server.ConnectionPort,
				Ping = (int)Stopwatch.GetElapsedTime(started).TotalMilliseconds,
				Players = server.Players,
				MaxPlayers = server.MaxPlayers
			};
			CopyString(server.Name, item.ServerName, 64);
			CopyString(server.Map, item.Map, 32);
			((delegate* unmanaged<gameserveritem_t*, void>)r->ServerResponded)(&item);
		});
	}

	public static void ServerRules(uint ip, ushort port, ISteamMatchmakingRulesResponse* response)
	{
		IntPtr handlers = (IntPtr)response;
		Enqueue(() =>
		{
			ISteamMatchmakingRulesResponse* r = (ISteamMatchmakingRulesResponse*)handlers;
			GameServer server = FindServer(ip, port);
			if (server == null)
			{
				((delegate* unmanaged<void>)r->RulesFailedToRespond)();
				return;
			}
			foreach (KeyValuePair<string, string> rule in server.Rules)
			{
				IntPtr name = Marshal.StringToHGlobalAnsi(rule.Key);
				IntPtr value = Marshal.StringToHGlobalAnsi(rule.Value);
				((delegate* unmanaged<sbyte*, sbyte*, void>)r->RulesResponded)((sbyte*)name, (sbyte*)value);
				Marshal.FreeHGlobal(name);
				Marshal.FreeHGlobal(value);
			}
			((delegate* unmanaged<void>)r->RulesRefreshComplete)();
		});
	}
}
