/*
 * Delegate signatures for callbacks raised from native code; all are internal, and all but
 * DRulesComplete and DPingFailed are unsafe because they receive raw pointers. A delegate turned
 * into a function pointer with Marshal.GetFunctionPointerForDelegate must stay referenced for as
 * long as native code may call it. That is why the response and call-result classes keep their
 * delegate instances in fields rather than in locals.
 */
namespace SteamWrapper
{
	/// <summary>
	/// Receives the request handle and an int server index exactly as native code passes them.
	/// </summary>
	internal unsafe delegate void DServerResponse(void* hRequest, int iServer);
	/// <summary>
	/// Carries the same request handle plus a MatchMakingServerResponse value describing how the
	/// server list request ended.
	/// </summary>
	internal unsafe delegate void DRefreshComplete(void* hRequest, MatchMakingServerResponse response);
	/// <summary>
	/// Takes two ANSI char pointers, which SteamMatchmakingRulesResponse converts to managed
	/// strings before calling its abstract RulesResponded.
	/// </summary>
	internal unsafe delegate void DRulesResponded(sbyte* pchRule, sbyte* pchValue);
	/// <summary>
	/// Has no parameters, so SteamMatchmakingRulesResponse reuses this one type for both its
	/// failure callback and its completion callback.
	/// </summary>
	internal delegate void DRulesComplete();
	internal delegate void DPingFailed();
	/// <summary>
	/// SteamMatchmakingPingResponse turns this gameserveritem_t pointer into a GameServerItem with
	/// GameServerItem.GetInstance.
	/// </summary>
	internal unsafe delegate void DPingResponded(gameserveritem_t* server);
	/// <summary>
	/// From here on, each delegate takes a pointer to the struct its name ends with, for example
	/// D_UserStatsReceived_t receives a UserStatsReceived_t pointer.
	/// </summary>
	internal unsafe delegate void D_SteamServersConnected_t(SteamServersConnected_t* iValue);
	internal unsafe delegate void D_SteamServerConnectFailure_t(SteamServerConnectFailure_t* iValue);
	internal unsafe delegate void D_SteamServersDisconnected_t(SteamServersDisconnected_t* iValue);
	internal unsafe delegate void D_ClientGameServerDeny_t(ClientGameServerDeny_t* iValue);
	internal unsafe delegate void D_IPCFailure_t(IPCFailure_t* iValue);
	internal unsafe delegate void D_LicensesUpdated_t(LicensesUpdated_t* iValue);
	internal unsafe delegate void D_ValidateAuthTicketResponse_t(ValidateAuthTicketResponse_t* iValue);
	internal unsafe delegate void D_UserAchievementStored_t(UserAchievementStored_t* iValue);
	internal unsafe delegate void D_LeaderboardFindResult_t(LeaderboardFindResult_t* iValue);
	internal unsafe delegate void D_LeaderboardScoresDownloaded_t(LeaderboardScoresDownloaded_t* iValue);
	internal unsafe delegate void D_LeaderboardScoreUploaded_t(LeaderboardScoreUploaded_t* iValue);
	internal unsafe delegate void D_NumberOfCurrentPlayers_t(NumberOfCurrentPlayers_t* iValue);
	internal unsafe delegate void D_UserStatsUnloaded_t(UserStatsUnloaded_t* iValue);
	internal unsafe delegate void D_UserAchievementIconFetched_t(UserAchievementIconFetched_t* iValue);
	internal unsafe delegate void D_UserStatsReceived_t(UserStatsReceived_t* iValue);
	internal unsafe delegate void D_UserStatsStored_t(UserStatsStored_t* iValue);
	internal unsafe delegate void D_GSClientApprove_t(GSClientApprove_t* iValue);
	internal unsafe delegate void D_GSClientDeny_t(GSClientDeny_t* iValue);
	internal unsafe delegate void D_GSClientKick_t(GSClientKick_t* iValue);
	internal unsafe delegate void D_GSClientAchievementStatus_t(GSClientAchievementStatus_t* iValue);
	internal unsafe delegate void D_GSPolicyResponse_t(GSPolicyResponse_t* iValue);
	internal unsafe delegate void D_GSGameplayStats_t(GSGameplayStats_t* iValue);
	internal unsafe delegate void D_GSReputation_t(GSReputation_t* iValue);
	internal unsafe delegate void D_GSClientGroupStatus_t(GSClientGroupStatus_t* iValue);
	internal unsafe delegate void D_P2PSessionRequest_t(P2PSessionRequest_t* iValue);
	internal unsafe delegate void D_P2PSessionConnectFail_t(P2PSessionConnectFail_t* iValue);
	internal unsafe delegate void D_SocketStatusCallback_t(SocketStatusCallback_t* iValue);
	internal unsafe delegate void D_LobbyChatUpdate_t(LobbyChatUpdate_t* iValue);
	internal unsafe delegate void D_LobbyDataUpdate_t(LobbyDataUpdate_t* iValue);
	internal unsafe delegate void D_GameLobbyJoinRequested_t(GameLobbyJoinRequested_t* iValue);
	internal unsafe delegate void D_LobbyChatMsg_t(LobbyChatMsg_t* iValue);
	internal unsafe delegate void D_GameOverlayActivated_t(GameOverlayActivated_t* iValue);
	internal unsafe delegate void D_GameServerChangeRequested_t(GameServerChangeRequested_t* iValue);
}
