/*
 * Client side of the league protocol. Init maps each league reply type to a Receive handler. The
 * R_ and REQ_ methods write request packets through NETMANAGER.Write. The handlers read replies
 * from NETMANAGER.Read in exact field order and update LeagueManager.LeagueInfo, the player-card
 * managers and the active scene. Several flows are chained one request at a time: the league load
 * goes info, then rounds, then records; daily match player results go one match per request before
 * the game-end or rest request; post-season player records go in batches tracked by the cursor
 * fields. Many requests show the loading UI, and many handlers hide it again.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Handlers take no arguments and pull their payload from NETMANAGER.Read, so each read must match
/// the reply's field order and width exactly, or every later field is misread.
/// </summary>
public class LeagueNetMessage : NetMessage
{
	/// <summary>
	/// Index of the daily match whose player result was last confirmed. Both the game chain and the
	/// rest-day chain reset it to 0 and advance it, so the two chains must not run at the same
	/// time.
	/// </summary>
	private int PlayerResultCount = 0;
	/// <summary>
	/// Cursor of the post-season batch upload: the row in RemainMatchPlayerList where the next
	/// batch starts. postseasoncurrnetcount2 holds the slot within that row's 42-entry record.
	/// </summary>
	private int postseasoncurrnetcount = 0;
	private int postseasoncurrnetcount2 = 0;

	/// <summary>
	/// Start of the batch being built. With postseasonoldcount2 it bounds the range the write loop
	/// sends. All four cursor values go back to 0 once a scan finds nothing left to send.
	/// </summary>
	private int postseasonoldcount = 0;
	private int postseasonoldcount2 = 0;

	public LeagueNetMessage()
	{
	}

	/// <summary>
	/// Registers the A_ and E_ league reply types and the ticket-refill reply. The R_ request types
	/// they answer are written by the methods below.
	/// </summary>
	public override void Init()
	{
		SetNetManager();

		// A_LEAGUE_INFO_ROUND and E_LEAGUE_INFO_RECORD are the later steps of the load chain that
		// ReceiveLeagueInfo starts.
		Add(PROTOCAL_TYPE.A_LEAGUE_INFO, new System.Action(this.ReceiveLeagueInfo));
		Add(PROTOCAL_TYPE.A_LEAGUE_INFO_ROUND, new System.Action(this.ReceiveLeagueRound));
		Add(PROTOCAL_TYPE.E_LEAGUE_INFO_RECORD, new System.Action(this.ReceiveLeagueRecord));
		Add(PROTOCAL_TYPE.E_LEAGUE_INFO_RECORD_EX, new System.Action(this.ReceiveLeagueInfoEx));

		Add(PROTOCAL_TYPE.A_LEAGUE_UPDATE_ROSTER, new System.Action(this.ReceiveLeagueUpdateRoster));

		Add(PROTOCAL_TYPE.A_LEAGUE_START, new System.Action(this.ReceiveLeagueStart));
		Add(PROTOCAL_TYPE.A_LEAGUE_GAME_RESET, new System.Action(this.ReceiveGameReset));
		Add(PROTOCAL_TYPE.A_LEAGUE_GAME_END, new System.Action(this.ReceiveGameEnd));
		Add(PROTOCAL_TYPE.A_LEAGUE_GAME_RESULT, new System.Action(this.ReceiveGameResult));
		Add(PROTOCAL_TYPE.A_LEAGUE_GAME_START, new System.Action(this.ReceiveGameStart));

		Add(PROTOCAL_TYPE.A_LEAGUE_END_CANCEL, new System.Action(this.ReceiveLeagueCancel));
		Add(PROTOCAL_TYPE.A_LEAGUE_REST, new System.Action(this.ReceiveLeagueRest));
		Add(PROTOCAL_TYPE.A_LEAGUE_ACHIEVEMENT_REWARD, new System.Action(this.ReceiveAchievementReward));

		Add(PROTOCAL_TYPE.A_LEAGUE_END_PENNANTRACE, new System.Action(this.ReceiveLeagueEndPennantrace));
		Add(PROTOCAL_TYPE.A_LEAGUE_END_POSTSEASON, new System.Action(this.ReceiveLeagueEndPostSeason));
		Add(PROTOCAL_TYPE.A_LEAGUE_ADVANCE_POSTSEASON, new System.Action(this.ReceiveLeagueAdvancePostSeason));

		Add(PROTOCAL_TYPE.A_LEAGUE_GAME_PLAYER_RESULT, new System.Action(this.ReceiveLeagueGamePlayerResult));
		Add(PROTOCAL_TYPE.A_LEAGUE_REST_PLAYER_RESULT, new System.Action(this.ReceiveLeagueRestPlayerResult));
		Add(PROTOCAL_TYPE.A_LEAGUE_GAME_REWARD, new System.Action(this.ReceiveGameReward));

		Add(PROTOCAL_TYPE.A_LEAGUE_POSTSEASON_PLAYER_RESULT, new System.Action(this.ReceivePostseasonPlayerResult));
        
		Add(PROTOCAL_TYPE.A_TICKET_REFILL, new System.Action(this.ReceiveTicketRefill));
	}

	/// <summary>
	/// Starts the league load chain. ReceiveLeagueInfo reads the reply and may go on to request
	/// rounds and then records. ReceiveLeagueInfoEx is the handler here that hides the loading UI.
	/// </summary>
	public void R_LEAGUE_INFO()
	{
		GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_INFO);
		NETMANAGER.Write.SerializeEnd();
	}

	public void R_LEAGUE_INFO_ROUND()
	{
		GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_INFO_ROUND);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Sent from ReceiveLeagueInfo with the local team-table version when the server reports a
	/// negative roster version. ReceiveLeagueUpdateRoster handles the reply. No loading UI is
	/// shown.
	/// </summary>
	public void R_LEAGUE_UPDATE_ROSTER(int nRosterVersion)
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_UPDATE_ROSTER);
		NETMANAGER.Write.Serialize((int)nRosterVersion);
		NETMANAGER.Write.SerializeEnd();
	}

    public void R_LEAGUE_INFO_RECORD()
    {
        GameUI.ActiveLoadingUI(true);
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_INFO_RECORD);
        NETMANAGER.Write.SerializeEnd();
    }

	/// <summary>
	/// The level goes as one byte, and the season number and roster version as 32-bit ints, in that
	/// order. ReceiveLeagueStart reads the reply.
	/// </summary>
	public void REQ_LEAGUE_START(LEAGUE_LEVEL eLeagueLevel, int nSeasonNumber, int nRosterVersion)
    {
        GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_START);
        NETMANAGER.Write.Serialize((byte)eLeagueLevel);
		NETMANAGER.Write.Serialize((int)nSeasonNumber);
		NETMANAGER.Write.Serialize((int)nRosterVersion);
        NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Closes the regular season. It sends which season awards my team won, the next league state,
	/// an optional hands-play advance record, the next bracket and every award player. If a next
	/// state is given, it then resets the season, month and today records locally.
	/// </summary>
	public void _REQ_LEAGUE_PENNANTRACE_END(byte btNextLeagueState)
    {
        GameUI.ActiveLoadingUI(true);
		
		// Rank lists and title holders are recalculated before any GetAwardPlayer call below, so
		// the award flags and the award list both read the refreshed ranking.
		LeagueManager.LeagueInfo.GetLeagueRank().UpdatePlayerRankList();
		LeagueManager.LeagueInfo.GetLeagueRank().UpdateTitleHolder();
		
		// Only the league my team plays in is checked, and both branches fill the same AL_
		// variables. An award flag is 1 when the award player's team ID equals my team UID.
		byte myuid = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		byte AL_CY_YOUNG = 0;
		byte AL_HANK_AARON = 0;
		byte AL_RELIEF_MAN = 0;
		byte AL_MVP = 0;
		// AL_MANAGER is not assigned after this, so it is always sent as 0.
		byte AL_MANAGER = 0;

        if (LeagueManager.LeagueInfo.IsAmericanLeague())
		{
			// Example: my team UID is 7 and the AL Cy Young card's GetTeamID() returns 7, so
			// AL_CY_YOUNG becomes 1. Any other team ID gives 0.
			AL_CY_YOUNG = (myuid == LeagueManager.LeagueInfo.GetLeagueRank().GetAwardPlayer(SEASON_AWARDS.eSA_AL_CY_YOUNG).GetTeamID()) ? (byte)1 : (byte)0;
			AL_HANK_AARON = (myuid == LeagueManager.LeagueInfo.GetLeagueRank().GetAwardPlayer(SEASON_AWARDS.eSA_AL_HANK_AARON).GetTeamID()) ? (byte)1 : (byte)0;
			AL_RELIEF_MAN = (myuid == LeagueManager.LeagueInfo.GetLeagueRank().GetAwardPlayer(SEASON_AWARDS.eSA_AL_RELIEF_MAN).GetTeamID()) ? (byte)1 : (byte)0;
			AL_MVP = (myuid == LeagueManager.LeagueInfo.GetLeagueRank().GetAwardPlayer(SEASON_AWARDS.eSA_AL_MVP).GetTeamID()) ? (byte)1 : (byte)0;
        }
		else // NL
		{
			AL_CY_YOUNG = (myuid == LeagueManager.LeagueInfo.GetLeagueRank().GetAwardPlayer(SEASON_AWARDS.eSA_NL_CY_YOUNG).GetTeamID()) ? (byte)1 : (byte)0;
            AL_HANK_AARON = (myuid == LeagueManager.LeagueInfo.GetLeagueRank().GetAwardPlayer(SEASON_AWARDS.eSA_NL_HANK_AARON).GetTeamID()) ? (byte)1 : (byte)0;
			AL_RELIEF_MAN = (myuid == LeagueManager.LeagueInfo.GetLeagueRank().GetAwardPlayer(SEASON_AWARDS.eSA_NL_RELIEF_MAN).GetTeamID()) ? (byte)1 : (byte)0;
			AL_MVP = (myuid == LeagueManager.LeagueInfo.GetLeagueRank().GetAwardPlayer(SEASON_AWARDS.eSA_NL_MVP).GetTeamID()) ? (byte)1 : (byte)0;
        }

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_END_PENNANTRACE);
		// This request uses XOR encryption, while the post-season end and advance requests select
		// AES. The choice is made right after SerializeStart, before the first field.
		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_XOR);
		NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeagueUID());
		NETMANAGER.Write.Serialize((byte)LeagueManager.LeagueInfo.GetLeagueState());
		// The current state and the requested next state go side by side. A next state of 0 sends
		// a single zero bracket count below and skips the local record reset after sending.
		NETMANAGER.Write.Serialize((byte)btNextLeagueState);
		NETMANAGER.Write.Serialize((byte)AL_CY_YOUNG);
		NETMANAGER.Write.Serialize((byte)AL_HANK_AARON);
		NETMANAGER.Write.Serialize((byte)AL_RELIEF_MAN);
		NETMANAGER.Write.Serialize((byte)AL_MVP);
		NETMANAGER.Write.Serialize((byte)AL_MANAGER);

		List<PlayerCard> MyPlayerList;
		GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPlayGamePlayerList(out MyPlayerList);
        // Division 1 or 2 as the next state adds one hands-play record: a count byte of 1, record
        // type 8, two shorts of 1, and the value at index 8 of R_PoiontRecord read after CalAPoint
        // runs. Any other state sends a count of 0.
        switch ((LEAGUE_STATE)btNextLeagueState)
		{
			case LEAGUE_STATE.eLS_POSTSEASON_DIVISION1:
			case LEAGUE_STATE.eLS_POSTSEASON_DIVISION2:
				Singlton<LeagueHandsPlayDataManager>.I.CalAPoint(LEAGUE_RECORD_TYPE.eLRT_TEAM_DS_ADVANCE);
				NETMANAGER.Write.Serialize((byte)0x1);
				NETMANAGER.Write.Serialize((byte)8);
				NETMANAGER.Write.Serialize((short)1);
				NETMANAGER.Write.Serialize((short)1);
				NETMANAGER.Write.Serialize((short)Singlton<LeagueHandsPlayDataManager>.I.R_PoiontRecord[8]);
				break;
			default:
				NETMANAGER.Write.Serialize((byte)0x0);
				break;

		}
		Singlton<LeagueHandsPlayDataManager>.I.Update(false);
		#region 포스트시즌 세팅
		// The bracket for the next state comes from the post-season schedule. Each entry holds the
		// type, a zero round byte, the home and away team UIDs and the two scores. The entry count
		// is cast to one byte.
		if (btNextLeagueState != 0)
		{
			List<PostSeasonTeamInfo> Postlist = LeagueManager.LeagueInfo.GetPostseasonSchedule().GetPostSeasonTeamList((LEAGUE_STATE)btNextLeagueState, 0);
			NETMANAGER.Write.Serialize((byte)Postlist.Count);
			
			for(int i=0;i<Postlist.Count;i++)
			{
				NETMANAGER.Write.Serialize((byte)Postlist[i].eType);
				NETMANAGER.Write.Serialize((byte)0);
				NETMANAGER.Write.Serialize(Postlist[i].HomeTeamUID);
				NETMANAGER.Write.Serialize(Postlist[i].AwayTeamUID);
				NETMANAGER.Write.Serialize(Postlist[i].homescore);
				NETMANAGER.Write.Serialize(Postlist[i].awayscore);
			}
			Debug.LogError(" PostSeasonTeamInfo : " + Postlist.Count);
		}
		else
		{
			NETMANAGER.Write.Serialize((byte)0);
		}
		#endregion
		// The award count is computed in its own pass because the count byte comes before the
		// entries. Both passes apply the same skips: card ID 0 for the season awards, null for
		// best-position players, and the pitcher position. That keeps the count equal to the
		// entries written, so any change to one pass must be mirrored in the other.
		int AwardPlayerCount = 0;
		// Season awards are indexed 0 through 8 by casting the loop counter to SEASON_AWARDS.
		for (int i = 0; i < 9; ++i)
		{
			PlayerCard pPlayerCard = LeagueManager.LeagueInfo.GetLeagueRank().GetAwardPlayer((SEASON_AWARDS)i);
			if (pPlayerCard.GetCardID() == 0)
				continue;
			++AwardPlayerCount;
		}
		
		// Positions run from eBPDP_DH upward while the numeric value stays below 10, skipping the
		// pitcher. Each position can add one AL player and one NL player.
		for (BPLAYER_DEF_POSITION ePos = BPLAYER_DEF_POSITION.eBPDP_DH; (int)ePos < 10; ++ePos)
		{
			if (ePos == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
				continue;

			PlayerCard pPlayerCard = LeagueManager.LeagueInfo.GetLeagueRank().GetGPBestPosition(TEAM_LEAGUE.AL, ePos);
			if (pPlayerCard != null)
				++AwardPlayerCount;
			pPlayerCard = LeagueManager.LeagueInfo.GetLeagueRank().GetGPBestPosition(TEAM_LEAGUE.NL, ePos);
			if (pPlayerCard != null)
				++AwardPlayerCount;
		}
    	NETMANAGER.Write.Serialize((byte)AwardPlayerCount);
		for (int i=0; i < 9 ; ++i)
		{
			PlayerCard pPlayerCard = LeagueManager.LeagueInfo.GetLeagueRank().GetAwardPlayer((SEASON_AWARDS)i);
			if (pPlayerCard.GetCardID() == 0)
				continue;
			// Entry layout: award type byte, a zero byte for position, team ID, then the card
			// identifier. A card on my team is sent by GetUniqueID and a card on any other team by
			// GetCardID.
			NETMANAGER.Write.Serialize((byte)SeasonAwardPlayer.GetAwardType((SEASON_AWARDS)i));
			NETMANAGER.Write.Serialize((byte)0);
			NETMANAGER.Write.Serialize(pPlayerCard.GetTeamID());
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == pPlayerCard.GetTeamID())
			{
				NETMANAGER.Write.Serialize(pPlayerCard.GetUniqueID());
			}
			else 
			{
				NETMANAGER.Write.Serialize(pPlayerCard.GetCardID());
			}
		}

		for (BPLAYER_DEF_POSITION ePos = BPLAYER_DEF_POSITION.eBPDP_DH; (int)ePos < 10; ++ePos)
		{
			if (ePos == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
				continue;
			PlayerCard pPlayerCard = LeagueManager.LeagueInfo.GetLeagueRank().GetGPBestPosition(TEAM_LEAGUE.AL, ePos);
			if (pPlayerCard != null)
			{
				// Best-position entries use award type 4 and carry the card's defense position in
				// the second byte, where the season awards send 0.
				NETMANAGER.Write.Serialize((byte)4);
				NETMANAGER.Write.Serialize((byte)pPlayerCard.GetDefensePosition());
				NETMANAGER.Write.Serialize(pPlayerCard.GetTeamID());
				if (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == pPlayerCard.GetTeamID())
				{
					NETMANAGER.Write.Serialize(pPlayerCard.GetUniqueID());
				}
				else
				{
					NETMANAGER.Write.Serialize(pPlayerCard.GetCardID());
				}
			}
			pPlayerCard = LeagueManager.LeagueInfo.GetLeagueRank().GetGPBestPosition(TEAM_LEAGUE.NL, ePos);
			if (pPlayerCard != null)
			{
				NETMANAGER.Write.Serialize((byte)4);
				NETMANAGER.Write.Serialize((byte)pPlayerCard.GetDefensePosition());
				NETMANAGER.Write.Serialize(pPlayerCard.GetTeamID());
				if (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == pPlayerCard.GetTeamID())
				{
					NETMANAGER.Write.Serialize(pPlayerCard.GetUniqueID());
				}
				else
				{
					NETMANAGER.Write.Serialize(pPlayerCard.GetCardID());
				}
			}
		}
		NETMANAGER.Write.SerializeEnd();
		Singlton<LeagueHandsPlayDataManager>.I.Update(false);

        // With a next state, every league player's and my team's records are cleared and stamina
        // refilled, and the DBs are written, right after the packet is sent.
        // ReceiveLeagueEndPennantrace does nothing on a nonzero reply, so these changes remain.
        if (btNextLeagueState != 0)
        {
            LeagueManager.LeagueInfo.GetLeaguePlayer().LeagueTeamPlayerClearSeasonRecord();
            LeagueManager.LeagueInfo.GetLeaguePlayer().LeagueTeamPlayerClearMonthRecord();
            LeagueManager.LeagueInfo.GetLeaguePlayer().LeagueTeamPlayerClearTodayRecord();
            LeagueManager.LeagueInfo.GetLeaguePlayer().LeagueTeamPlayerFullStamina();
            GlobalData.GetLevelManager().m_GameDataStorage.m_OtherTeamPlayerCardDataDBManager.WriteData();

            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearSeasonRecord();
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearMonthRecord();
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearAllTodayRecord();
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.MyteamCardPlayerDataFullLeagueStamina();
            GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamPlayerCardDataDB.WriteData();

            GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamDataDB.WriteData();
        }
	}

	/// <summary>
	/// Only the league UID and current state are sent. ReceiveLeagueEndPostSeason reads the award
	/// reply and returns the league state to eLS_NONE.
	/// </summary>
	public void _REQ_LEAGUE_POSTSEASON_END()
	{
		GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_END_POSTSEASON);
		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeagueUID());
		NETMANAGER.Write.Serialize((byte)LeagueManager.LeagueInfo.GetLeagueState());
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// The CanIPlayGames result is sent as a 32-bit staff value. The state and round fields come
	/// from LeagueInfo, so they must be current before this is called. ReceiveGameStart reads the
	/// reply.
	/// </summary>
	public void REQ_GAME_START(LEAGUE_MATCH_TYPE eMatchType, int invenUID)
	{
        GameUI.ActiveLoadingUI(true);
		int staff = GlobalData.GetLevelManager().m_MyTeamStaffCardManager.CanIPlayGames();

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_GAME_START);
		NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeagueUID());
		NETMANAGER.Write.Serialize((byte)LeagueManager.LeagueInfo.GetLeagueState());
		NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeaguePlayRound());
		NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeagueTotalRound());
		NETMANAGER.Write.Serialize((byte)eMatchType);
		NETMANAGER.Write.Serialize(staff);
		NETMANAGER.Write.Serialize((int)invenUID);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Starts the per-match chain after a game. PlayerResultCount returns to 0 and the first daily
	/// match is sent with round index 0. Each successful ReceiveLeagueGamePlayerResult then sends
	/// the next match. With no daily matches the chain is skipped and the end step runs directly.
	/// </summary>
	public void R_LEAGUE_GAME_PLAYER_RESULT()
	{
        GameUI.ActiveLoadingUI(true);
		List<TeamRoundInfo> TodayMatchList = LeagueManager.LeagueInfo.GetDailyMatchList();

		PlayerResultCount = 0;

		if (TodayMatchList.Count > 0)
		{
			REQ_LEAGUE_GAME_PLAYER_RESULT(TodayMatchList[0], 0);
		}
		else
		{
			MonoBehaviourExtend pScene = GlobalData.GetGameManager();
			// On the league main scene, game end is requested with monthly MVP 0. On the match
			// result scene, the result screen is told instead. Other scenes get no follow-up.
			if (pScene != null && pScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_MAIN)
			{
				_REQ_GAME_END(0);
			}
			if (pScene != null && pScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_MATCH_RESULT)
			{
				(pScene as LeagueMatchResultSceneManager).ReceiveMatchResult();
			}
		}
	}

	/// <summary>
	/// Sends the player records of one daily match. mySide is 1 when my team is home, 2 when away
	/// and 0 when it did not play in this match. CaculateRecord receives that side and also fills
	/// CareerList.
	/// </summary>
	void REQ_LEAGUE_GAME_PLAYER_RESULT(TeamRoundInfo roundinfo, byte btRoundIndex)
	{
		GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_GAME_PLAYER_RESULT);
		NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeagueUID());
		NETMANAGER.Write.Serialize((byte)LeagueManager.LeagueInfo.GetLeagueState());
		NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeaguePlayRound());
		NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeagueTotalRound());
		NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetMatchInfo().GetLeagueMatchUID());
		NETMANAGER.Write.Serialize(btRoundIndex);

		byte myTeamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		int mySide = 0;
		if (myTeamUID == roundinfo.m_homeTeam)
			mySide = 1;
		else if (myTeamUID == roundinfo.m_awayTeam)
			mySide = 2;
		// Only a played or not-played flag goes on the wire, not home versus away.
		NETMANAGER.Write.Serialize((byte)(mySide > 0 ? 1 : 0));

		List<uint> CareerList = null;
		List<CardRecord> recordlist = CardRecord.CaculateRecord(roundinfo, mySide, out CareerList);
		// Each record carries team ID, card ID as an int, record type and value. The count is an
		// unsigned short.
		NETMANAGER.Write.Serialize((ushort)recordlist.Count);
		for (int i = 0; i < recordlist.Count; i++)
		{
			NETMANAGER.Write.Serialize(recordlist[i].TeamID);
			NETMANAGER.Write.Serialize((int)recordlist[i].CardID);
			NETMANAGER.Write.Serialize(recordlist[i].RecordType);
			NETMANAGER.Write.Serialize(recordlist[i].record);
		}

		// The hands-play, pitcher stamina and career sections are sent only for my team's match.
		// Other matches send three zero counts in their place, so the packet always has the same
		// sections.
		if (mySide > 0)
		{
			LeagueHandsPlayDataManager handsPlay = Singlton<LeagueHandsPlayDataManager>.I;
			// _isUpdate is false while the count and entries are written. It becomes true only
			// after entries have been written, and stays false when R_count is 0.
			handsPlay.Encording();
			handsPlay._isUpdate = false;
			NETMANAGER.Write.Serialize((byte)handsPlay.R_count);
			if (handsPlay.R_count > 0)
			{
				// Record types 0 to 37 are scanned, and only those with a positive today value are
				// written. R_count was sent as the entry count, so it has to equal the number of
				// positive today entries for the receiver to stay in step.
				for (int recordType = 0; recordType < 38; recordType++)
				{
					if (handsPlay.R_Todayrecord[recordType] <= 0)
						continue;
					NETMANAGER.Write.Serialize((byte)recordType);
					NETMANAGER.Write.Serialize((short)handsPlay.R_Todayrecord[recordType]);
					NETMANAGER.Write.Serialize((short)handsPlay.R_Handrecord[recordType]);
					NETMANAGER.Write.Serialize((short)handsPlay.R_PoiontRecord[recordType]);
				}
				handsPlay._isUpdate = true;
			}

			// Stamina comes from the simulation team at index 1 when IsMyHomeGround is true,
			// otherwise index 0.
			AISimulationTeam myTeam = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0];
			List<CardGameRecordPitcher> pitcherList = myTeam.GetPitcherStemina();
			NETMANAGER.Write.Serialize((byte)pitcherList.Count);
			for (int i = 0; i < pitcherList.Count; i++)
			{
				NETMANAGER.Write.Serialize(pitcherList[i].nCardUID);
				NETMANAGER.Write.Serialize(pitcherList[i].btStamina);
			}

			// A null CareerList sends a zero count.
			if (CareerList != null)
			{
				NETMANAGER.Write.Serialize((byte)CareerList.Count);
				for (int i = 0; i < CareerList.Count; i++)
				{
					NETMANAGER.Write.Serialize((int)CareerList[i]);
				}
			}
			else
			{
				NETMANAGER.Write.Serialize((byte)0);
			}
		}
		else
		{
			NETMANAGER.Write.Serialize((byte)0);
			NETMANAGER.Write.Serialize((byte)0);
			NETMANAGER.Write.Serialize((byte)0);
		}
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Sends my game's outcome. Team index 1 is mine when its UID matches my team UID, otherwise
	/// index 0 is. Scores are cast to bytes, and bWin is 1 only for a strict win, so a 3-3 tie
	/// sends 0. Any exception while building the packet hides the loading UI, resets the league and
	/// shows the error popup.
	/// </summary>
	public void _REQ_LEAGUE_GAME_RESULT()
	{
		try
		{
			GameUI.ActiveLoadingUI(true);
			AISimulationManager AISimul = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;

			byte myScore = 0;
			byte otherScore = 0;
			byte bWin = 0;
			if (AISimul.m_Team[1].m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
			{
				myScore = (byte)AISimul.m_Team[1].m_Score;
				otherScore = (byte)AISimul.m_Team[0].m_Score;
			}
			else
			{
				myScore = (byte)AISimul.m_Team[0].m_Score;
				otherScore = (byte)AISimul.m_Team[1].m_Score;
			}
			if (myScore > otherScore)
				bWin = 1;

			NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_GAME_RESULT);
			NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeagueUID());
			NETMANAGER.Write.Serialize((byte)LeagueManager.LeagueInfo.GetLeagueState());
			NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeaguePlayRound());
			NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeagueTotalRound());
			NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetMatchInfo().GetLeagueMatchUID());
			NETMANAGER.Write.Serialize(bWin);
			// The hand-play count is sent as one byte.
			NETMANAGER.Write.Serialize((byte)AISimul.m_nHandPlayCount);
			NETMANAGER.Write.SerializeEnd();
		}
		catch (System.Exception)
		{
			GameUI.ActiveLoadingUI(false);
			Singlton<LeagueManager>.I.ReagueReset(NETMANAGER);
			LogManager.ShowErrorLogPopup(220927, GameScene.SinglePlayMenuScene, null);
		}
	}

	/// <summary>
	/// Uploads post-season player records in batches. A scan from the saved cursor counts positive
	/// entries and stops at the 301st, so a batch holds at most 301 entries. Example with 700
	/// positive entries: batches of 301, 301 and 98 go out. The third batch moves the cursor past
	/// the list, so the fourth call counts 0, clears the cursor and sends the advance request.
	/// </summary>
	public void REQ_LEAGUE_POSTSEASON_PLAYER_RESULT()
	{
		int buffercount = 0; 
		bool limitover = false;
		// Saves the cursor before scanning so the write loop below can replay exactly the range
		// this scan counted. The old pair marks where the batch starts, and the current pair marks
		// where it ends, exclusive.
		postseasonoldcount = postseasoncurrnetcount;
		postseasonoldcount2 = postseasoncurrnetcount2;
		for (int i = postseasoncurrnetcount; i < LeagueManager.LeagueInfo.GetPostseasonSchedule().RemainMatchPlayerList.Count; ++i)
		{
			// The inner start is the saved slot only on the first player. Later players start
			// from slot 0. The write loop uses postseasonoldcount2 in the same way, so the slots
			// that are counted and the slots that are sent stay the same.
			for (int j = (i == postseasonoldcount) ? postseasonoldcount2 : 0; j < 42; ++j)
			{
				if (LeagueManager.LeagueInfo.GetPostseasonSchedule().RemainMatchPlayerList[i].record.m_Record[j] > 0)
				{
					++buffercount;
					// Going past 300 ends the scan on the entry just counted, and the cursor lands
					// right after it: the next slot of the same row, or slot 0 of the next row
					// when this was slot 41. The write loop's exclusive end therefore includes
					// this entry, matching buffercount.
					if (buffercount > 300)
					{
						postseasoncurrnetcount = i;
						if (j == 41)
						{
							postseasoncurrnetcount = i + 1;
							postseasoncurrnetcount2 = 0;
						}
						else
						{
							postseasoncurrnetcount = i;
							postseasoncurrnetcount2 = j + 1;
						}
						limitover = true;
						break;
					}
				}
			}

		if (true == limitover)
		break;
		}

		// Nothing is left to send. The cursor is cleared for the next post-season, and the chain
		// moves on to the advance request with LeagueEndState.
		if (buffercount == 0)
		{
			postseasoncurrnetcount = 0;
			postseasoncurrnetcount2 = 0;
			postseasonoldcount = 0;
			postseasonoldcount2 = 0;
			_REQ_LEAGUE_POSTSEASON_ADVANCE(Singlton<LeagueManager>.I.LeagueEndState);
			return;
		}
		else if (buffercount <= 300)
		{
			postseasoncurrnetcount = LeagueManager.LeagueInfo.GetPostseasonSchedule().RemainMatchPlayerList.Count;
			postseasoncurrnetcount2 = 0;
		}

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_POSTSEASON_PLAYER_RESULT);
		NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeagueUID());
		NETMANAGER.Write.Serialize((byte)LeagueManager.LeagueInfo.GetLeagueState());
		// buffercount is sent as a short and must equal the number of entries written below.
		NETMANAGER.Write.Serialize((short)buffercount);
		int _currentmatch2 = 42;
		// The end slot is 42, exclusive, for every row except the last row of the range, which
		// stops before the saved end slot. This replays the same entries that the counting scan counted.
		for (int i = postseasonoldcount; i <= postseasoncurrnetcount; ++i)
		{
			if (postseasoncurrnetcount == i)
			{
				_currentmatch2 = postseasoncurrnetcount2;
			}
			for (int j = (i == postseasonoldcount) ? postseasonoldcount2 : 0; j < _currentmatch2; ++j)
			{
				if (LeagueManager.LeagueInfo.GetPostseasonSchedule().RemainMatchPlayerList[i].record.m_Record[j] > 0)
				{
					NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetPostseasonSchedule().RemainMatchPlayerList[i].TeamUID);
					NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetPostseasonSchedule().RemainMatchPlayerList[i].record.m_PlayOrder);
					// Each entry is the row's team UID, play order, slot index as a byte and the
					// slot value as a short.
					NETMANAGER.Write.Serialize((byte)j);
					NETMANAGER.Write.Serialize((short)LeagueManager.LeagueInfo.GetPostseasonSchedule().RemainMatchPlayerList[i].record.m_Record[j]);
				}
			}
		}
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// A zero result sends the next batch from the saved cursor. Any other result resets the league
	/// and shows the error popup, and the cursor keeps its values.
	/// </summary>
	public void ReceivePostseasonPlayerResult()
	{
		byte bReturn = NETMANAGER.Read.ReadByte();
		if (bReturn == 0)
			REQ_LEAGUE_POSTSEASON_PLAYER_RESULT();
		else
		{
			Singlton<LeagueManager>.I.ReagueReset(NETMANAGER);
			LogManager.ShowErrorLogPopup(220927, GameScene.SinglePlayMenuScene, null);
		}
	}

	/// <summary>
	/// Asks the server to advance the post-season. Division, championship, World Series and World
	/// Series win states each add one hands-play record, with types 8, 7, 6 and 5, using the value
	/// at that index after CalAPoint. Other states add no record section. Next comes one list of
	/// the next round's pairings, with round and scores sent as 0, followed by every remaining
	/// scheduled match with its stored round and scores.
	/// </summary>
	public void _REQ_LEAGUE_POSTSEASON_ADVANCE(LEAGUE_STATE eType)
	{
		GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_ADVANCE_POSTSEASON);
		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeagueUID());
		// A zero byte follows the league UID here, where the other requests send the current
		// state.
		NETMANAGER.Write.Serialize((byte)0);
		{
			switch (eType)
			{
				case LEAGUE_STATE.eLS_POSTSEASON_DIVISION1:
				case LEAGUE_STATE.eLS_POSTSEASON_DIVISION2:
					Singlton<LeagueHandsPlayDataManager>.I.CalAPoint(LEAGUE_RECORD_TYPE.eLRT_TEAM_DS_ADVANCE);
					NETMANAGER.Write.Serialize((byte)0x1);
					NETMANAGER.Write.Serialize((byte)8);
					NETMANAGER.Write.Serialize((short)1);
					NETMANAGER.Write.Serialize((short)1);
					NETMANAGER.Write.Serialize((short)Singlton<LeagueHandsPlayDataManager>.I.R_PoiontRecord[8]);
					break;
				case LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP:
					Singlton<LeagueHandsPlayDataManager>.I.CalAPoint(LEAGUE_RECORD_TYPE.eLRT_TEAM_CS_ADVANCE);
					NETMANAGER.Write.Serialize((byte)0x1);
					NETMANAGER.Write.Serialize((byte)7);
					NETMANAGER.Write.Serialize((short)1);
					NETMANAGER.Write.Serialize((short)1);
					NETMANAGER.Write.Serialize((short)Singlton<LeagueHandsPlayDataManager>.I.R_PoiontRecord[7]);
					break;
				case LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES:
					Singlton<LeagueHandsPlayDataManager>.I.CalAPoint(LEAGUE_RECORD_TYPE.eLRT_TEAM_WS_ADVANCE);
					NETMANAGER.Write.Serialize((byte)0x1);
					NETMANAGER.Write.Serialize((byte)6);
					NETMANAGER.Write.Serialize((short)1);
					NETMANAGER.Write.Serialize((short)1);
					NETMANAGER.Write.Serialize((short)Singlton<LeagueHandsPlayDataManager>.I.R_PoiontRecord[6]);
					break;
				case LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES_WIN:
					Singlton<LeagueHandsPlayDataManager>.I.CalAPoint(LEAGUE_RECORD_TYPE.eLRT_TEAM_WS_WIN);
					NETMANAGER.Write.Serialize((byte)0x1);
					NETMANAGER.Write.Serialize((byte)5);
					NETMANAGER.Write.Serialize((short)1);
					NETMANAGER.Write.Serialize((short)1);
					NETMANAGER.Write.Serialize((short)Singlton<LeagueHandsPlayDataManager>.I.R_PoiontRecord[5]);
					break;
			}

		}
		Singlton<LeagueHandsPlayDataManager>.I.Update(false);

		// The schedule list is requested with 1 here, while the pennant-race request passes 0.
		List<PostSeasonTeamInfo> nextlist = LeagueManager.LeagueInfo.GetPostseasonSchedule().GetPostSeasonTeamList(eType, 1);
		// The count byte covers both lists together; for example, 2 next pairings plus 5 remaining
		// matches send 7.
		int totalcount = nextlist.Count + LeagueManager.LeagueInfo.GetPostseasonSchedule().RemainMatchList.Count;

		NETMANAGER.Write.Serialize((byte)totalcount);

		for (int i = 0; i < nextlist.Count; i++)
		{
			NETMANAGER.Write.Serialize((byte)(int)nextlist[i].eType);
			NETMANAGER.Write.Serialize((byte)0);
			NETMANAGER.Write.Serialize(nextlist[i].HomeTeamUID);
			NETMANAGER.Write.Serialize(nextlist[i].AwayTeamUID);
			NETMANAGER.Write.Serialize((short)0);
			NETMANAGER.Write.Serialize((short)0);
		}

		for (int i = 0; i < LeagueManager.LeagueInfo.GetPostseasonSchedule().RemainMatchList.Count; i++)
		{
			NETMANAGER.Write.Serialize((byte)(int)LeagueManager.LeagueInfo.GetPostseasonSchedule().RemainMatchList[i].eType);
			NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetPostseasonSchedule().RemainMatchList[i].round);
			NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetPostseasonSchedule().RemainMatchList[i].HomeTeamUID);
			NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetPostseasonSchedule().RemainMatchList[i].AwayTeamUID);
			NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetPostseasonSchedule().RemainMatchList[i].homescore);
			NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetPostseasonSchedule().RemainMatchList[i].awayscore);
		}

		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Sends a rest day with the monthly MVP byte and every daily match result. Each entry repeats
	/// the current league state and total round ahead of the teams and scores.
	/// </summary>
	public void _REQ_LEAGUE_REST(byte btMonthlyMvp)
	{
        GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_REST);
		NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeagueUID());
		NETMANAGER.Write.Serialize((byte)LeagueManager.LeagueInfo.GetLeagueState());
		NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeaguePlayRound());
		NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeagueTotalRound());
		NETMANAGER.Write.Serialize(btMonthlyMvp);
		#region 경기 결과!
		List<TeamRoundInfo> l = LeagueManager.LeagueInfo.GetDailyMatchList();
		NETMANAGER.Write.Serialize((byte)(l.Count));
		for (int i = 0; i < l.Count; ++i)
		{
			NETMANAGER.Write.Serialize((byte)((int)LeagueManager.LeagueInfo.GetLeagueState()));
			NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeagueTotalRound());
			NETMANAGER.Write.Serialize(l[i].m_homeTeam);
			NETMANAGER.Write.Serialize(l[i].m_awayTeam);
			NETMANAGER.Write.Serialize((short)(l[i].m_homeTeamScore));
			NETMANAGER.Write.Serialize((short)(l[i].m_awayTeamScore));
		}
		#endregion
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Rest-day version of the per-match upload. Side 0 is passed to CaculateRecord, and no
	/// hands-play, stamina or career sections follow the records.
	/// </summary>
	public void REQ_LEAGUE_REST_PLAYER_RESULT(TeamRoundInfo roundinfo)
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_REST_PLAYER_RESULT);
		NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeagueUID());
		NETMANAGER.Write.Serialize((byte)LeagueManager.LeagueInfo.GetLeagueState());
		NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeaguePlayRound());
		NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeagueTotalRound());
		List<uint> CareerList;
		List<CardRecord> recordlist = CardRecord.CaculateRecord(roundinfo, 0, out CareerList);
		NETMANAGER.Write.Serialize((ushort)recordlist.Count);
		for (int i = 0; i < recordlist.Count; i++)
		{
			NETMANAGER.Write.Serialize(recordlist[i].TeamID);
			NETMANAGER.Write.Serialize(recordlist[i].CardID);
			NETMANAGER.Write.Serialize(recordlist[i].RecordType);
			NETMANAGER.Write.Serialize(recordlist[i].record);
		}
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Starts the rest-day chain with PlayerResultCount at 0. With no daily matches it goes
	/// straight to the rest request, with the monthly MVP computed by CalcMonthMVPEx.
	/// </summary>
	public void R_LEAGUE_REST_PLAYER_RESULT()
	{
		List<TeamRoundInfo> TodayMatchList = LeagueManager.LeagueInfo.GetDailyMatchList();

		PlayerResultCount = 0;

		if (TodayMatchList.Count > 0)
		{
			REQ_LEAGUE_REST_PLAYER_RESULT(TodayMatchList[0]);
		}
		else
		{
			byte MonthlyMvp = Singlton<LeagueManager>.I.CalcMonthMVPEx();
			_REQ_LEAGUE_REST(MonthlyMvp);

		}
	}

	/// <summary>
	/// Each success advances PlayerResultCount and sends the next daily match; after the last one,
	/// the rest request follows. Example: three daily matches send indexes 0, 1 and 2, and the
	/// third success moves the count to 3 and triggers _REQ_LEAGUE_REST. Any failure resets the
	/// league.
	/// </summary>
	void ReceiveLeagueRestPlayerResult()
	{
		byte bReturn = NETMANAGER.Read.ReadByte();
		if (bReturn == 0)
		{
			PlayerResultCount++;
			List<TeamRoundInfo> TodayMatchList = LeagueManager.LeagueInfo.GetDailyMatchList();

			if (PlayerResultCount < TodayMatchList.Count)
			{
				REQ_LEAGUE_REST_PLAYER_RESULT(TodayMatchList[PlayerResultCount]);
			}
			else
			{
				byte MonthlyMvp = Singlton<LeagueManager>.I.CalcMonthMVPEx();
				_REQ_LEAGUE_REST(MonthlyMvp);
			}
		}
		else
		{
			Singlton<LeagueManager>.I.ReagueReset(NETMANAGER);
			LogManager.ShowErrorLogPopup(220927, GameScene.SinglePlayMenuScene, null);
		}
	}

	/// <summary>
	/// Requests the end of the current game. An all-star game sends its own packet with the winning
	/// side and whether the match MVP is mine. Other games send the match MVP flag, the monthly MVP
	/// byte, every daily match result and the career missions completed in this game.
	/// </summary>
	public void _REQ_GAME_END(byte btMonthlyMVP)
    {
        GameUI.ActiveLoadingUI(true);
		AISimulationManager AISimul = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
		
		int MyTeamScore = AISimul.m_Team[1].m_Score;
		int AITeamScore = AISimul.m_Team[0].m_Score;

		if (Singlton<LeagueManager>.I.m_LeagueInfo.IsAllStarGame() == true)
		{

			byte alWin = 0;
			// If team 1 scores more, the result is 1 when the AL is home and 2 when not;
			// otherwise, including a tie, the values flip. Example: 5-3 for team 1 with bALHome
			// true sends 1, while 3-3 with bALHome true sends 2.
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_Score > GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_Score)
			{
				alWin = Singlton<AllStarManager>.I.bALHome ? (byte)1 : (byte)2;
			}
			else
			{
				alWin = Singlton<AllStarManager>.I.bALHome ? (byte)2 : (byte)1;
			}
			PlayerCard matchmvp = Singlton<LeagueManager>.I.m_LeagueInfo.GetLeagueMvp().GetMatchMvp();

			NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_ALLSTAR_GAME_END);
			NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeagueUID());
			NETMANAGER.Write.Serialize((byte)LeagueManager.LeagueInfo.GetLeagueState());
			NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeaguePlayRound());
			NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeagueTotalRound());
			NETMANAGER.Write.Serialize((byte)alWin);
			NETMANAGER.Write.Serialize(AllStarManager.CheckMyMvp(matchmvp.GetCardID()));
			NETMANAGER.Write.SerializeEnd();
		}
		else
		{
			byte bMatchMvp = 0;

			// bMatchMvp is 1 when the match MVP belongs to my team UID.
			if (Singlton<LeagueManager>.I.m_LeagueInfo.GetLeagueMvp().IsTeamMatchMvpBelong(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID))
			{
				bMatchMvp = 1;
			}
			
			NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_GAME_END);
			NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeagueUID());
			NETMANAGER.Write.Serialize((byte)LeagueManager.LeagueInfo.GetLeagueState());
			NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeaguePlayRound());
			NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeagueTotalRound());
			NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetMatchInfo().GetLeagueMatchUID());
			NETMANAGER.Write.Serialize(bMatchMvp);
			NETMANAGER.Write.Serialize((byte)btMonthlyMVP);
			List<TeamRoundInfo> resultList = LeagueManager.LeagueInfo.GetDailyMatchList();
			NETMANAGER.Write.Serialize((byte)resultList.Count);

			for (int i = 0; i < resultList.Count; i++)
			{
				NETMANAGER.Write.Serialize((byte)resultList[i].m_state);
				NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeagueTotalRound());
				NETMANAGER.Write.Serialize(resultList[i].m_homeTeam);
				NETMANAGER.Write.Serialize(resultList[i].m_awayTeam);
				NETMANAGER.Write.Serialize((short)resultList[i].m_homeTeamScore);
				NETMANAGER.Write.Serialize((short)resultList[i].m_awayTeamScore);
			}
			Debug.LogError(" PROTOCAL_TYPE.R_LEAGUE_GAME_END result.Count: " + resultList.Count);
			// Completed missions are counted first because the count byte precedes the mission
			// UIDs. Both loops filter on CURRENTGAMECOMPLETE, so they must stay in step.
			int total = 0;
			for (int j = 0; j < AISimul.m_CareercompleteList.Count; ++j)
			{
				if (AISimul.m_CareercompleteList[j].eState == CareerMissionState.CURRENTGAMECOMPLETE)
				{
					++total;
				}
			}
			NETMANAGER.Write.Serialize((byte)total);
			for (int j = 0; j < AISimul.m_CareercompleteList.Count;++j )
			{
				if (AISimul.m_CareercompleteList[j].eState == CareerMissionState.CURRENTGAMECOMPLETE)
				{
					NETMANAGER.Write.Serialize(AISimul.m_CareercompleteList[j].MissionUID);
				}
            }
			NETMANAGER.Write.SerializeEnd();
		}

	}

	/// <summary>
	/// Sends the cash cost of the reward choice. ReceiveGameReward subtracts the amount read from
	/// the reply, not this argument, from local cash.
	/// </summary>
	public void R_LEAGUE_GAME_REWARD(int nRewardCostCash)
	{
        GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_GAME_REWARD);
		NETMANAGER.Write.Serialize(Singlton<LeagueManager>.I.m_LeagueInfo.GetLeagueUID());
		NETMANAGER.Write.Serialize((byte)Singlton<LeagueManager>.I.m_LeagueInfo.GetLeagueState());
		NETMANAGER.Write.Serialize(nRewardCostCash);
		NETMANAGER.Write.SerializeEnd();
	}

	void ReceiveGameReward()
	{
        GameUI.ActiveLoadingUI(false);
        byte bReturn = NETMANAGER.Read.ReadByte();

		if (bReturn == 0)
		{
			int reward_cost_cash = NETMANAGER.Read.ReadInt32();
			// The cost is subtracted locally before the display refresh; for example, cash 500 and
			// cost 30 leave 470.
			GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nCash -= reward_cost_cash;
			GlobalUIManager.Instance.RefreshPointAndCash();
			MonoBehaviourExtend pScene = GlobalData.GetGameManager();
			if (pScene != null && pScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_MATCH_RESULT)
				((LeagueMatchResultSceneManager)pScene).ReceiveRandomReward();
		}
	}

	/// <summary>
	/// Result 0 continues the per-match chain, and the next request reuses PlayerResultCount as its
	/// round index byte. Every nonzero result resets the league, shows the error popup and logs.
	/// </summary>
	void ReceiveLeagueGamePlayerResult()
	{
		byte bReturn = NETMANAGER.Read.ReadByte();

		if (bReturn == 0)
		{
			PlayerResultCount++;
			List<TeamRoundInfo> TodayMatchList = LeagueManager.LeagueInfo.GetDailyMatchList();

			if (PlayerResultCount < TodayMatchList.Count)
			{
				REQ_LEAGUE_GAME_PLAYER_RESULT(TodayMatchList[PlayerResultCount], (byte)PlayerResultCount);
			}
			else
			{
				MonoBehaviourExtend pScene = GlobalData.GetGameManager();
				// After the last match, league main requests game end with monthly MVP 0. The
				// match result scene instead hides the loading UI and shows the result.
				if (pScene != null && pScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_MAIN)
					_REQ_GAME_END(0);
				if (pScene != null && pScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_MATCH_RESULT)
                {
                    GameUI.ActiveLoadingUI(false);
					(pScene as LeagueMatchResultSceneManager).ReceiveMatchResult();
                }
			}
		}
		else if (bReturn == 1)
		{
			Singlton<LeagueManager>.I.ReagueReset(NETMANAGER);
			LogManager.ShowErrorLogPopup(220927, GameScene.SinglePlayMenuScene, null);
			Debug.LogError("ReceiveLeagueGamePlayerResult");
		}
		else if (bReturn == 2)
		{
			Singlton<LeagueManager>.I.ReagueReset(NETMANAGER);
			LogManager.ShowErrorLogPopup(220927, GameScene.SinglePlayMenuScene, null);
			Debug.LogError("ReceiveLeagueGamePlayerResult");
		}
		else if (bReturn == 3)
		{
			Singlton<LeagueManager>.I.ReagueReset(NETMANAGER);
			LogManager.ShowErrorLogPopup(220927, GameScene.SinglePlayMenuScene, null);
			Debug.LogError("ReceiveLeagueGamePlayerResult");
		}
		else
		{
			Singlton<LeagueManager>.I.ReagueReset(NETMANAGER);
			LogManager.ShowErrorLogPopup(220927, GameScene.SinglePlayMenuScene, null);
			Debug.LogError("ReceiveLeagueGamePlayerResult");
		}
	}
	#region EndSeason Receive

	/// <summary>
	/// On success the next state is read and stored, and the play and total rounds are set to 1,
	/// whether or not the state is eLS_NONE. The result scene is then marked as league end.
	/// </summary>
	void ReceiveLeagueEndPennantrace()
	{
        GameUI.ActiveLoadingUI(false);
		byte bReturn = NETMANAGER.Read.ReadByte();
		
		if (bReturn == 0)
		{
			LEAGUE_STATE eNextType = (LEAGUE_STATE)(NETMANAGER.Read.ReadByte());
			if (eNextType == LEAGUE_STATE.eLS_NONE)
			{
				LeagueManager.LeagueInfo.SetLeagueState(eNextType);
				LeagueManager.LeagueInfo.SetLeaguePlayRound(1);
				LeagueManager.LeagueInfo.SetLeagueTotalRound(1);
			}
			else
			{
				LeagueManager.LeagueInfo.SetLeagueState(eNextType);
				LeagueManager.LeagueInfo.SetLeaguePlayRound(1);
				LeagueManager.LeagueInfo.SetLeagueTotalRound(1);
			}

            {
                MonoBehaviourExtend pScene = GlobalData.GetGameManager();
                if (pScene != null && pScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_MATCH_RESULT)
					(pScene as LeagueMatchResultSceneManager).SetLeagueEnd(true);
            }
		}
	}

	/// <summary>
	/// On success, reads the award players (type, position, team, card UID), then their records,
	/// sets the next state with rounds at 1 and marks league end on the result scene. Result 2 asks
	/// the result scene to check league end, results 1 and 3 only log, and any other value resets
	/// the league.
	/// </summary>
	void ReceiveLeagueAdvancePostSeason()
	{
		byte bReturn = NETMANAGER.Read.ReadByte();
        GameUI.ActiveLoadingUI(false);
		if (bReturn == 0)
		{
			byte NextType = NETMANAGER.Read.ReadByte();
			byte AwardPlayerCount = NETMANAGER.Read.ReadByte();

			for (int i = 0; i < (int)AwardPlayerCount; i++)
			{
				byte AwardType = NETMANAGER.Read.ReadByte();
				byte position = NETMANAGER.Read.ReadByte();
				byte TeamID = NETMANAGER.Read.ReadByte();
				int CardUID = NETMANAGER.Read.ReadInt32();
				LeagueManager.LeagueInfo.GetLeagueRank().SetAwardPlayer(AwardType, position, TeamID, CardUID);
			}
            // The record count is a 16-bit value, while the award count above is a single byte.
            int recordCount = NETMANAGER.Read.ReadInt16();
			for (int i = 0; i < recordCount; i++)
			{
				byte Ptype = NETMANAGER.Read.ReadByte();
                int PUid = NETMANAGER.Read.ReadInt32();
                byte Rtype = NETMANAGER.Read.ReadByte();
                int Rrecord = NETMANAGER.Read.ReadInt32();

				LeagueManager.LeagueInfo.GetLeagueRank().SetAwardPlayerRecord(Ptype, PUid, Rtype, Rrecord);
			}

			LeagueManager.LeagueInfo.SetLeagueState((LEAGUE_STATE)NextType);
			LeagueManager.LeagueInfo.SetLeaguePlayRound(1);
			LeagueManager.LeagueInfo.SetLeagueTotalRound(1);

			{
				MonoBehaviourExtend pScene = GlobalData.GetGameManager();
				if (pScene != null && pScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_MATCH_RESULT)
					(pScene as LeagueMatchResultSceneManager).SetLeagueEnd(true);
			}
		}
		else if (bReturn == 1)
		{
			Debug.LogError("A_LEAGUE_POSTSEASON_ADVANCE failed return =  :" + bReturn);
		}
		else if (bReturn == 2)
		{
			Debug.LogError("A_LEAGUE_POSTSEASON_ADVANCE failed return =  :" + bReturn);
			MonoBehaviourExtend pScene = GlobalData.GetGameManager();
			if(pScene != null && pScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_MATCH_RESULT)
			{
				(pScene as LeagueMatchResultSceneManager).CheckLeagueEnd();
			}
		
		}
		else if (bReturn == 3)
		{
			Debug.LogError("A_LEAGUE_POSTSEASON_ADVANCE failed return =  :" + bReturn);
		}
		else
		{
			Debug.LogError("A_LEAGUE_POSTSEASON_ADVANCE failed return =  :" + bReturn);
			Singlton<LeagueManager>.I.ReagueReset(NETMANAGER);
			LogManager.ShowErrorLogPopup(220927, GameScene.SinglePlayMenuScene, null);
		}
	}

	/// <summary>
	/// Reads awards the same way as the advance handler, but always returns the state to eLS_NONE,
	/// ending the league locally. A nonzero result only hides the loading UI.
	/// </summary>
	void ReceiveLeagueEndPostSeason()
	{
        GameUI.ActiveLoadingUI(false);
		byte bReturn = NETMANAGER.Read.ReadByte();

		if (bReturn == 0)
		{
			byte AwardPlayerCount = NETMANAGER.Read.ReadByte();

			for (int i = 0; i < (int)AwardPlayerCount; i++)
			{
				byte AwardType = NETMANAGER.Read.ReadByte();
				byte position = NETMANAGER.Read.ReadByte();
				byte TeamID = NETMANAGER.Read.ReadByte();
				int CardUID = NETMANAGER.Read.ReadInt32();
				LeagueManager.LeagueInfo.GetLeagueRank().SetAwardPlayer(AwardType, position, TeamID, CardUID);
			}
            int recordCount = NETMANAGER.Read.ReadInt16();
			for (int i = 0; i < recordCount; i++)
			{
                byte Ptype = NETMANAGER.Read.ReadByte();
                int PUid = NETMANAGER.Read.ReadInt32();
                byte Rtype = NETMANAGER.Read.ReadByte();
                int Rrecord = NETMANAGER.Read.ReadInt32();

                LeagueManager.LeagueInfo.GetLeagueRank().SetAwardPlayerRecord(Ptype, PUid, Rtype, Rrecord);
			}

			LeagueManager.LeagueInfo.SetLeagueState(LEAGUE_STATE.eLS_NONE);
			LeagueManager.LeagueInfo.SetLeaguePlayRound(1);
			LeagueManager.LeagueInfo.SetLeagueTotalRound(1);

			{
				MonoBehaviourExtend pScene = GlobalData.GetGameManager();
				if (pScene != null && pScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_MATCH_RESULT)
					(pScene as LeagueMatchResultSceneManager).SetLeagueEnd(true);
			}
		}
	}
	#endregion
	/// <summary>
	/// Reads the new league's fields in wire order. It deletes the intro and setting scenes, then
	/// passes the fields to LeagueManager.LeagueStart. A false return logs and stops. Any exception
	/// shows the error popup that leads to the logo scene.
	/// </summary>
	void ReceiveLeagueStart()
	{
        try
        {
            GameUI.ActiveLoadingUI(false);
            byte bReturn = NETMANAGER.Read.ReadByte();

            if (bReturn == 0)
            {
                int nLeagueUID = NETMANAGER.Read.ReadInt32();
                int nTotalMatchCount = NETMANAGER.Read.ReadInt32();
                byte nLeagueLevel = NETMANAGER.Read.ReadByte();
                byte nLeagueState = NETMANAGER.Read.ReadByte();
                byte nPlayRound = NETMANAGER.Read.ReadByte();
                byte nTotalRound = NETMANAGER.Read.ReadByte();
                int nLeaguePoint = NETMANAGER.Read.ReadInt32();
				
				LeagueManager.LeagueInfo.SetLeagueTotalCount(nTotalMatchCount);

                GlobalData.GetLevelManager().DeleteScene(GameScene.LeagueIntroScene);
                GlobalData.GetLevelManager().DeleteScene(GameScene.LeagueSettingScene);

                if (Singlton<LeagueManager>.I.LeagueStart(nLeagueUID, (LEAGUE_STATE)nLeagueState, nTotalMatchCount, (LEAGUE_LEVEL)nLeagueLevel, nPlayRound, nTotalRound, nLeaguePoint) == false)
                {
                    Debug.LogError("ERROR : onLeagueStart() LeagueManager::LeagueStart()");
                    return;
                }
				// State byte 4 builds the forced post-season schedule before the main scene loads.
				// State byte 3 pushes the all-star scene and returns, so no setting load UI is
				// created.
				if (nLeagueState == 0x04)
				{
					LeagueScheduleMaker.CreateForcePostSeasonSchedule();
				}
				else if (nLeagueState == 0x03)
				{
					GlobalData.GetLevelManager().PushScene(GameScene.AllStarScene, true);
					return;
				}

                // The setting load UI is kept alive across the scene push with DontDestroyOnLoad.
                GameObject loadingUIObj = GameUI.CreateLeagueSettingLoadUI();
                UnityEngine.Object.DontDestroyOnLoad(loadingUIObj);
                GlobalData.GetLevelManager().PushScene(GameScene.LeagueMainScene, false);
            }
            else if (bReturn == 1)
            {
                // Every nonzero result only hides the loading UI again, which was already hidden
                // at the top.
                GameUI.ActiveLoadingUI(false);
            }
            else if (bReturn == 2)
            {
                GameUI.ActiveLoadingUI(false);
            }
            else
            {
                GameUI.ActiveLoadingUI(false);
            }
        }
        catch (System.Exception e)
        {
            LogManager.ShowErrorLogPopup(220927, GameScene.LogoScene, e);
        }
	}

	/// <summary>
	/// A zero result clears the match reset flag that ReceiveLeagueInfo may have set.
	/// </summary>
	void ReceiveGameReset()
	{
        GameUI.ActiveLoadingUI(false);
		byte bReturn = NETMANAGER.Read.ReadByte();

		if (bReturn == 0)
		{
			Debug.LogError("reset 1");
			LeagueManager.LeagueInfo.GetMatchInfo().SetLeagueMatchReset(false);
		}
	}

	/// <summary>
	/// Reads the league snapshot, rebuilds the local league when needed and copies every field into
	/// LeagueInfo. It then asks for rounds or initializes the current scene.
	/// </summary>
	void ReceiveLeagueInfo()
	{
		int nLeagueUID = NETMANAGER.Read.ReadInt32(); // 리그 일련번호 LeagueInfo_Param.LeagueUID;
		int nTotalMatchCount = NETMANAGER.Read.ReadInt32(); // 리그 총 경기 수 LeagueInfo_Param.TotalMatchCount;
		byte nLeagueLevel = NETMANAGER.Read.ReadByte(); // 리그 수준 LeagueInfo_Param.LeagueLevel;  
		byte nLeagueState = NETMANAGER.Read.ReadByte();	// 시즌 상태 LeagueInfo_Param.LeagueState;
		int nLeaguePoint = NETMANAGER.Read.ReadInt32();	// 리그 포인트 LeagueInfo_Param.Point; 
		byte nPlayRound = NETMANAGER.Read.ReadByte();	// 진행 라운드 LeagueInfo_Param.PlayRound;  
		byte nTotalRound = NETMANAGER.Read.ReadByte();	// 전체 라운드 LeagueInfo_Param.TotalRound; 
		byte nAllStarGame = NETMANAGER.Read.ReadByte();
		int nRosterVersion = NETMANAGER.Read.ReadInt32();	// 리그 데이터 버전; Param.RosterVer;
		int nMatchUID = NETMANAGER.Read.ReadInt32();	// 현재 매치 일련번호 LeagueInfo_Param.MatchUID;  
		byte nMatchState = NETMANAGER.Read.ReadByte();	// 현재 매치 전/후 LeagueInfo_Param.MatchState;  
		byte nMatchType = NETMANAGER.Read.ReadByte();	// 현재 매치 일반/스페셜/취소 LeagueInfo_Param.MatchType;  
		byte nMatchSpeed = NETMANAGER.Read.ReadByte();	// 현재 매치 스피드 플레이 LeagueInfo_Param.MatchSpeed; 

		// 날짜별 MatchRecord는 별도 요청한다.
		// 리그 로스터 버전이 맞지 않으면 응답 후 로스터를 변경한다.
		if (nRosterVersion < 0)
		{
			// A negative server version is replaced by the local team-table version, which is sent
			// back through R_LEAGUE_UPDATE_ROSTER. The regeneration below stores that same value.
			nRosterVersion = GlobalData.GetLevelManager().m_TBLManager.GetTeamTBLVersionManager().GetNowVersion();
			R_LEAGUE_UPDATE_ROSTER(nRosterVersion);
		}
		else
		{
			GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueDataDB.m_Version = nRosterVersion;
		}
		// The league is regenerated and the schedule, team and other-team card DBs are written
		// when no local pennant-race schedule exists. The same happens when a stored nonzero
		// league UID differs from the server's. A stored UID of 0 alongside a schedule keeps the
		// existing data.
		if (Singlton<LeagueManager>.I.m_LeagueInfo.GetPennantraceSchedule().GetScheduleList().Count <= 0)
		{
			Singlton<LeagueManager>.I.GenerateLeague();
			GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueDataDB.m_Version = nRosterVersion;
			GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueScheduleDataDB.WriteData();
			GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueTeamDataDB.WriteData();
			GlobalData.GetLevelManager().m_GameDataStorage.m_OtherTeamPlayerCardDataDBManager.WriteData();
		}
		else
		{
			if (Singlton<LeagueManager>.I.m_LeagueInfo.GetLeagueUID() != 0 && Singlton<LeagueManager>.I.m_LeagueInfo.GetLeagueUID() != nLeagueUID)
			{
				Singlton<LeagueManager>.I.GenerateLeague();
				GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueDataDB.m_Version = nRosterVersion;
				GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueScheduleDataDB.WriteData();
				GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueTeamDataDB.WriteData();
				GlobalData.GetLevelManager().m_GameDataStorage.m_OtherTeamPlayerCardDataDBManager.WriteData();
			}
		}

		// These server values are set after any regeneration above, so they are the values left in
		// LeagueInfo. The division comes from my team UID through Utility.GetDivision.
		Singlton<LeagueManager>.I.m_LeagueInfo.SetLeagueUID(nLeagueUID);
		Singlton<LeagueManager>.I.m_LeagueInfo.SetLeagueTotalCount(nTotalMatchCount);
		Singlton<LeagueManager>.I.m_LeagueInfo.SetLeagueDivision(Utility.GetDivision(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID));
		Singlton<LeagueManager>.I.m_LeagueInfo.SetLeagueLevel((LEAGUE_LEVEL)nLeagueLevel);
		Singlton<LeagueManager>.I.m_LeagueInfo.SetLeagueState((LEAGUE_STATE)nLeagueState);
		Singlton<LeagueManager>.I.m_LeagueInfo.SetLeaguePoint(nLeaguePoint);
		Singlton<LeagueManager>.I.m_LeagueInfo.SetLeaguePlayRound(nPlayRound);
		Singlton<LeagueManager>.I.m_LeagueInfo.SetLeagueTotalRound(nTotalRound);
		Singlton<LeagueManager>.I.m_LeagueInfo.SetLeagueAllStarGame((LEAGUE_ALLSTAR_GAME)nAllStarGame);
		// The previous match UID is read before SetLeagueMatchUID overwrites it, because the reset
		// test compares the two.
		int PrevMatchUID = Singlton<LeagueManager>.I.m_LeagueInfo.GetMatchInfo().GetLeagueMatchUID();
		Singlton<LeagueManager>.I.m_LeagueInfo.GetMatchInfo().SetLeagueMatchUID(nMatchUID);
		Singlton<LeagueManager>.I.m_LeagueInfo.GetMatchInfo().SetLeagueMatchState((LEAGUE_MATCH_STATE)nMatchState);
		Singlton<LeagueManager>.I.m_LeagueInfo.GetMatchInfo().SetLeagueMatchType((LEAGUE_MATCH_TYPE)nMatchType);
		// Any positive speed byte turns on double-speed play.
		Singlton<LeagueManager>.I.m_LeagueInfo.GetMatchInfo().SetLeagueMatchDoubleSpeedPlay((0 < nMatchSpeed) ? true : false);
		bool bReset = false;
		// Reset is flagged only when the new match UID is positive, differs from the stored one
		// and the match state is nonzero. Example: stored 10, server 12, state 1 sets reset;
		// server 10, or state 0, does not.
		if (nMatchUID > 0 && PrevMatchUID != nMatchUID && nMatchState != 0)
		{
			bReset = true;
		}
		Singlton<LeagueManager>.I.m_LeagueInfo.GetMatchInfo().SetLeagueMatchReset(bReset);

		// A positive total round continues the chain with the round request. Otherwise the league
		// main or all-star scene is initialized now.
		if (nTotalRound > 0)
		{
			R_LEAGUE_INFO_ROUND();
		}
		else
		{
			MonoBehaviourExtend pScene = GlobalData.GetGameManager();
			if (pScene != null && pScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_MAIN)
			(pScene as LeagueMainSceneManager).Init();
			if (pScene != null && pScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_ALLSTAR_MAIN)
				(pScene as AllStarSceneManager).Init();
		}
	}

	/// <summary>
	/// Win and loss data is reset before the daily records are replayed into it. After all of them
	/// are read, the chain continues with the record request.
	/// </summary>
	void ReceiveLeagueRound()
	{
		int list_count = NETMANAGER.Read.ReadInt16();
		LeagueManager.LeagueInfo.InitWinLose();
		for (int i = 0; i < list_count; i++)
		{
            byte nRound = NETMANAGER.Read.ReadByte();
            byte nState = NETMANAGER.Read.ReadByte();
            byte nHomeTeam = NETMANAGER.Read.ReadByte();
			byte nAwayTeam = NETMANAGER.Read.ReadByte();
			short nHomeScore = NETMANAGER.Read.ReadInt16();
			short nAwayScore = NETMANAGER.Read.ReadInt16();

            LeagueManager.LeagueInfo.SetDailyMatchRecord(nRound, nState, nHomeTeam, nAwayTeam, nHomeScore, nAwayScore);
		}

        R_LEAGUE_INFO_RECORD();
	}

    /// <summary>
    /// Each record goes to my team's card manager when its team ID is my team UID, and to the
    /// league player store otherwise. This handler requests nothing further.
    /// </summary>
    void ReceiveLeagueRecord()
    {
        int list_count = NETMANAGER.Read.ReadInt16();
        for (int i = 0; i < list_count; i++)
        {
            byte nTeamID = NETMANAGER.Read.ReadByte();
            int nCardID = NETMANAGER.Read.ReadInt32();
            byte rtype = NETMANAGER.Read.ReadByte();
            int nRecord = NETMANAGER.Read.ReadInt32();
            
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == nTeamID)
            {
                GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.SetPlayerCardRecord(nCardID, rtype, nRecord);
            }
            else
            {
                LeagueManager.LeagueInfo.GetLeaguePlayer().SetTotalPlayerRecord(nTeamID, nCardID, rtype, nRecord);
            }
        }
    }
	/// <summary>
	/// Loads hands-play totals: the weekly index, then keyed entries whose today and hand values
	/// arrive as 64-bit and are narrowed to int. _isUpdate is true only while the entries are
	/// pushed and Update(true) runs. Then the temporary hands-play DB is read, whichever listed
	/// scene is active is initialized, and the loading UI is hidden.
	/// </summary>
	void ReceiveLeagueInfoEx()
	{
		int weeklyIndex = NETMANAGER.Read.ReadInt32();
		Singlton<LeagueHandsPlayDataManager>.I.WeeiklyIndex = weeklyIndex;
		byte count = NETMANAGER.Read.ReadByte();
		if (count > 0)
		{
			Singlton<LeagueHandsPlayDataManager>.I._isUpdate = true;
			for (int i = 0; i < count; ++i)
			{
				byte key = NETMANAGER.Read.ReadByte();
				long Today = NETMANAGER.Read.ReadInt64();
				long handRecord = NETMANAGER.Read.ReadInt64();
				int pointRecord = NETMANAGER.Read.ReadInt32();

				Singlton<LeagueHandsPlayDataManager>.I.Push(key, (int)Today, (int)handRecord, pointRecord);
			}
			Singlton<LeagueHandsPlayDataManager>.I.Update(true);
		}

		Singlton<LeagueHandsPlayDataManager>.I._isUpdate = false;

		GlobalData.GetLevelManager().m_GameDataStorage.m_MyHandPlayRecordTempDataDB.ReadData();
		MonoBehaviourExtend GameScene = GlobalData.GetGameManager();
		if (GameScene != null && GameScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_MAIN)
		(GameScene as LeagueMainSceneManager).Init();

		if (GameScene != null && GameScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_MATCH_RESULT)
			(GameScene as LeagueMatchResultSceneManager).Init();
		
		if (GameScene != null && GameScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_ALLSTAR_MAIN)
			(GameScene as AllStarSceneManager).Init();

		if (GameScene != null && GameScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_HOMERUNDERBY_INTRO)
			((HRDerby_IntroSceneManager)GameScene).Init();
        if (GameScene != null && GameScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_HOMERUNDERBY_LOBBY)
			((HRDerby_LobbySceneManager)GameScene).Init();
        if (GameScene != null && GameScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_HOMERUNDERBY_RESULT)
            ((HRDerby_ResultSceneManager)GameScene).Init();


		GameUI.ActiveLoadingUI(false);
	}
    /// <summary>
    /// On success, stores the roster version and writes the schedule, team and other-team card DBs.
    /// A nonzero result changes nothing.
    /// </summary>
    void ReceiveLeagueUpdateRoster()
    {
        byte bReturn = NETMANAGER.Read.ReadByte();

		if (bReturn == 0)
		{
			int nRosterVersion = NETMANAGER.Read.ReadInt32();
			GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueDataDB.m_Version = nRosterVersion;
			GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueScheduleDataDB.WriteData();
			GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueTeamDataDB.WriteData();
			GlobalData.GetLevelManager().m_GameDataStorage.m_OtherTeamPlayerCardDataDBManager.WriteData();
		}

    }
	/// <summary>
	/// Today's match data is saved before the reply is read. All scalar fields are read in wire
	/// order up to nDuelLose, and the player-record list starts right after it.
	/// </summary>
	void ReceiveGameEnd()
	{
        GameUI.ActiveLoadingUI(false);
		byte bReturn = NETMANAGER.Read.ReadByte();

		if (bReturn == 0)
		{
			Singlton<LeagueManager>.I.SaveTodayMatchData();
			byte bState = NETMANAGER.Read.ReadByte();
			byte bPlayRound = NETMANAGER.Read.ReadByte();
			byte bTotalRound = NETMANAGER.Read.ReadByte();
			int nDiaCash = NETMANAGER.Read.ReadInt32();
			int nPoint = NETMANAGER.Read.ReadInt32();
			int nMoney = NETMANAGER.Read.ReadInt32();
			int nTeamPoint = NETMANAGER.Read.ReadInt32();
            byte staffUseCount = NETMANAGER.Read.ReadByte();
            byte btMatchMvp = NETMANAGER.Read.ReadByte();
			int nWin = NETMANAGER.Read.ReadInt32();
			int nLose = NETMANAGER.Read.ReadInt32();
            byte nGoldGlove = NETMANAGER.Read.ReadByte();
			int nDuelWin = NETMANAGER.Read.ReadInt32();
			int nDuelLose = NETMANAGER.Read.ReadInt32();
			Singlton<LeagueManager>.I.m_LeagueInfo.SetLeagueState((LEAGUE_STATE)bState);
			Singlton<LeagueManager>.I.m_LeagueInfo.GetMatchInfo().SetLeagueMatchState(LEAGUE_MATCH_STATE.eLMS_READY);
			Singlton<LeagueManager>.I.m_LeagueInfo.SetLeaguePlayRound(bPlayRound);
			Singlton<LeagueManager>.I.m_LeagueInfo.SetLeagueTotalRound(bTotalRound);
			Singlton<LeagueManager>.I.m_LeagueInfo.SetLeaguePoint(nPoint);
			GlobalData.GetLevelManager().UpdateGamePoint(nMoney);
            // nDiaCash is passed to ChangeLimitCountOneGame, and nMoney to UpdateGamePoint.
            GlobalData.GetLevelManager().m_MyTeamStaffCardManager.ChangeLimitCountOneGame((uint)nDiaCash);
			GlobalData.GetLevelManager().UPdateGameTeamPoint(nTeamPoint);
			GlobalUIManager.Instance.RefreshPointAndCash();
			byte bPlayerRecordCount = NETMANAGER.Read.ReadByte();
			for (int i = 0; i < (int)bPlayerRecordCount; i++)
			{
				byte nTeamID = NETMANAGER.Read.ReadByte();
				int nCardID = NETMANAGER.Read.ReadInt32();
				float fAddExp = NETMANAGER.Read.ReadFloat();
				byte btCondition = NETMANAGER.Read.ReadByte();
				byte btStamina = NETMANAGER.Read.ReadByte();
				byte btStatPoint = NETMANAGER.Read.ReadByte();

				int index = 0;
				PLAYERCARD_SLOT_TYPE recordType;
				int slotIndex = 0;
				// GetCardType finds the slot type and index for the card UID. If
				// GetPlayerCardtoUID returns null or a different index, only a log is written and
				// the updates still use slotIndex. Unknown cards are logged and skipped.
				if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetCardType(out recordType, out slotIndex, nCardID) == true)
				{
					PlayerCard pPlayerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardtoUID(recordType, (uint)nCardID, out index);
					if (pPlayerCard == null || slotIndex != index)
					{
						Debug.LogError("NoHave CARD : " + nCardID);
					}
					GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateStamina(recordType, slotIndex, btStamina);
                    GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExp(recordType, slotIndex, fAddExp);
					GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateStatPoint(recordType, slotIndex, btStatPoint);
					GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateCondition(recordType, slotIndex, btCondition);
				}
				else
				{
					Debug.LogError("Have Not This CARD(UID): " + nCardID);
				}

			}

            // After the card updates, league main gets OnResponseGameEnd, and the match result
            // scene gets the win, loss, duel, MVP, gold glove and staff counts.
            Singlton<LeagueHandsPlayDataManager>.I.Update(false);

            MonoBehaviourExtend pScene = GlobalData.GetGameManager();
            
			if (pScene != null && pScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_MAIN)
            {
                (pScene as LeagueMainSceneManager).OnResponseGameEnd();
            }

            else if (pScene != null && pScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_MATCH_RESULT)
            {
                (pScene as LeagueMatchResultSceneManager).ReceiveGameEnd(nWin, nLose, nDuelWin, nDuelLose, btMatchMvp, nGoldGlove, staffUseCount);
            }

		}
		else
		{
			Singlton<LeagueManager>.I.ReagueReset(NETMANAGER);
			LogManager.ShowErrorLogPopup(220927, GameScene.SinglePlayMenuScene, null);
		}

	}

	/// <summary>
	/// On success, computes the game MVP and marks the match as a result. It starts the per-match
	/// chain on league main, or on the match result scene when a play mode is set and auto play is
	/// on. Result 3 is ignored, and other nonzero results reset the league.
	/// </summary>
	void ReceiveGameResult()
	{
		byte bReturn = NETMANAGER.Read.ReadByte();

		if (bReturn == 0)
		{
			Singlton<LeagueManager>.I.CalcGameMVP();
            GameUI.ActiveLoadingUI(false);
			MonoBehaviourExtend pScene = GlobalData.GetGameManager();
			Singlton<LeagueManager>.I.m_LeagueInfo.GetMatchInfo().SetLeagueMatchState(LEAGUE_MATCH_STATE.eLMS_RESULT);
			if (pScene != null && pScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_MAIN)
				R_LEAGUE_GAME_PLAYER_RESULT();
			else if (pScene != null && pScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_MATCH_RESULT
				&& Singlton<LeagueManager>.I.PLAYMODE != LEAGUE_PLAYMODE.NONE && LeagueManager.bAutoPlay)
				R_LEAGUE_GAME_PLAYER_RESULT();

            if (GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_bHandPlay)
            { //@ 수동 플레이 일 경우에만!
                GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.TODAY_CHECK_SEASONPLAY, 1);
            }

		}
		else if (bReturn != 3)
		{
			Singlton<LeagueManager>.I.ReagueReset(NETMANAGER);
			LogManager.ShowErrorLogPopup(220927, GameScene.SinglePlayMenuScene, null);

		}
	}

	/// <summary>
	/// Stores the new match UID and type and marks the match as playing at normal speed. One limit
	/// item is consumed when both its UID and ID are positive. The caution item, with nCaution as
	/// its UID, is decreased by 1 when that value is positive.
	/// </summary>
	void ReceiveGameStart()
	{
		byte bReturn = NETMANAGER.Read.ReadByte();

		if (bReturn == 0)
		{
			int nMatchUID = NETMANAGER.Read.ReadInt32();
			byte eMatchType = NETMANAGER.Read.ReadByte();
			int nLimitItemUID = NETMANAGER.Read.ReadInt32();
			int nLimitItemID = NETMANAGER.Read.ReadInt32();
			int nCaution = NETMANAGER.Read.ReadInt32();
			Singlton<LeagueManager>.I.m_LeagueInfo.GetMatchInfo().SetLeagueMatchUID(nMatchUID);
			Singlton<LeagueManager>.I.m_LeagueInfo.GetMatchInfo().SetLeagueMatchState(LEAGUE_MATCH_STATE.eLMS_PLAY);
			Singlton<LeagueManager>.I.m_LeagueInfo.GetMatchInfo().SetLeagueMatchDoubleSpeedPlay(false);
			Singlton<LeagueManager>.I.m_LeagueInfo.GetMatchInfo().SetLeagueMatchType((LEAGUE_MATCH_TYPE)eMatchType);

            if (0 < nLimitItemUID && 0 < nLimitItemID)
            {
                bool bStackOut = false;
                GlobalData.GetLevelManager().m_MyItemManager.DecreaseItemData((uint)nLimitItemUID, (short)nLimitItemID, out bStackOut);
            }

			if (0 < nCaution)
			{
				bool bStackOut = false;
				GlobalData.GetLevelManager().m_MyItemManager.DecreaseItemData((uint)nCaution, 1, out bStackOut);
			}

			MonoBehaviourExtend pScene = GlobalData.GetGameManager();
			if (pScene != null && pScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_MAIN)
			(pScene as LeagueMainSceneManager).OnStartGame();
			if (pScene != null && pScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_ALLSTAR_MAIN)
				(pScene as AllStarSceneManager).OnStartGame();
		}
		else
		{
			Singlton<LeagueManager>.I.ReagueReset(NETMANAGER);
			LogManager.ShowErrorLogPopup(220927, GameScene.SinglePlayMenuScene, null);
		}
	}

    /// <summary>
    /// The total count is set after InitLeague(false), so the server's value is the one left.
    /// Hands-play totals are reset and the single-play menu is pushed. On failure a popup opens and
    /// the league state is left as it was.
    /// </summary>
    void ReceiveLeagueCancel()
    {
        GameUI.ActiveLoadingUI(false);
        byte bReturn = NETMANAGER.Read.ReadByte();

        if (bReturn == 0)
        {
            int nLeagueTotalCount = NETMANAGER.Read.ReadInt32();
            Singlton<LeagueManager>.I.InitLeague(false);
            Singlton<LeagueManager>.I.m_LeagueInfo.SetLeagueTotalCount(nLeagueTotalCount);
            Singlton<LeagueHandsPlayDataManager>.I.ResetTotalData();
            GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, true);
        }
		else
		{
			Debug.LogError(string.Format("ReceiveLeagueCancel {0}",bReturn));
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1002012), true));
		}
    }

	/// <summary>
	/// On success, sets the state, the ready match state and the total round, and adds nDiaCash
	/// through UpdateGamePoint. Player updates are applied the same way as in ReceiveGameEnd. A
	/// nonzero result opens a popup showing the code.
	/// </summary>
	void ReceiveLeagueRest()
	{
		byte bReturn = NETMANAGER.Read.ReadByte();

		if (bReturn == 0)
		{
			byte bState = NETMANAGER.Read.ReadByte();
			byte bTotalRound = NETMANAGER.Read.ReadByte();
			int nDiaCash = NETMANAGER.Read.ReadInt32();

            Singlton<LeagueManager>.I.m_LeagueInfo.SetLeagueState((LEAGUE_STATE)bState);
			Singlton<LeagueManager>.I.m_LeagueInfo.GetMatchInfo().SetLeagueMatchState(LEAGUE_MATCH_STATE.eLMS_READY);
			Singlton<LeagueManager>.I.m_LeagueInfo.SetLeagueTotalRound(bTotalRound);

			GlobalData.GetLevelManager().UpdateGamePoint(nDiaCash);
			byte bPlayerRecordCount = NETMANAGER.Read.ReadByte();
			for (int i = 0; i < (int)bPlayerRecordCount; i++)
			{
				byte nTeamID = NETMANAGER.Read.ReadByte();
				int nCardID = NETMANAGER.Read.ReadInt32();
				float fAddExp = NETMANAGER.Read.ReadFloat();
				byte btCondition = NETMANAGER.Read.ReadByte();
				byte btStamina = NETMANAGER.Read.ReadByte();
				byte btStatPoint = NETMANAGER.Read.ReadByte();
				int index = 0;
				PLAYERCARD_SLOT_TYPE recordType;
				int slotIndex = 0;
				if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetCardType(out recordType, out slotIndex, nCardID) == true)
				{
					PlayerCard pPlayerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardtoUID(recordType, (uint)nCardID, out index);
					if (pPlayerCard == null || slotIndex != index)
					{
						Debug.LogError("NoHave CARD : " + nCardID);
					}
					GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateStamina(recordType, slotIndex, btStamina);
                    GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExp(recordType, slotIndex, fAddExp);
					GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateStatPoint(recordType, slotIndex, btStatPoint);
					GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateCondition(recordType, slotIndex, btCondition);
				}
				else
				{
					Debug.LogError("Have Not This CARD(UID): " + nCardID);
				}
			}
			

			MonoBehaviourExtend pScene = GlobalData.GetGameManager();
			if (pScene != null && pScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_MAIN)
				(pScene as LeagueMainSceneManager).ReceiveLeagueRestResult();
		}
		else
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), string.Format("ReceiveLeagueRest {0}", bReturn), true));
		}
	}

	/// <summary>
	/// Reads the result and string ID bytes and hides the loading UI; nothing else changes.
	/// </summary>
	void ReceiveAchievementReward()
	{
        GameUI.ActiveLoadingUI(false);
		byte result = NETMANAGER.Read.ReadByte();
		byte strid = NETMANAGER.Read.ReadByte();
	}

	/// <summary>
	/// Returns to the single-play menu without sending a request.
	/// </summary>
	public void OnClick_ErrorBack(GameObject go)
	{
		GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, false);
	}

	/// <summary>
	/// The current game mode is sent as one byte, and ReceiveTicketRefill reads the reply.
	/// </summary>
	public void R_TICKET_REFILL()
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TICKET_REFILL);
        NETMANAGER.Write.Serialize((byte)GlobalData.g_eGameMode);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Every reply field is read before the result is checked, and the scene callback runs with
	/// newGameMoney even on failure. Item type 1 adds a new inventory entry under the server's UID.
	/// Any other type increases the count of the item identified by itemId.
	/// </summary>
	void ReceiveTicketRefill()
	{
		byte bReturn = NETMANAGER.Read.ReadByte();
		byte rType = NETMANAGER.Read.ReadByte();
		int newGameMoney = NETMANAGER.Read.ReadInt32();
		byte itemType = NETMANAGER.Read.ReadByte();
		int itemId = NETMANAGER.Read.ReadInt32();
		int uid = NETMANAGER.Read.ReadInt32();
		int itemcount = NETMANAGER.Read.ReadInt32();

		if (bReturn == 0 )
		{
			if (itemType == 1)
			{
				GlobalData.GetLevelManager().m_MyItemManager.AddInventoryItem(itemId, uid, 0, 0, 0, (ushort)itemcount);
			}
			else
			{
				GlobalData.GetLevelManager().m_MyItemManager.IncreaseItemData((uint)itemId, (short)itemcount);
			}
		}

		
		MonoBehaviourExtend pScene = GlobalData.GetGameManager();
		if (pScene != null && pScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_MAIN)
			(pScene as LeagueMainSceneManager).OnReceiveTicketRefill(newGameMoney);
		else if (pScene != null && pScene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_NETWORK_MAIN)
			(pScene as BattleModeLobbySceneManager).OnReceiveTicketRefill(newGameMoney);
    }
}
