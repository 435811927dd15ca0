/*
 * Models one side of a simulated baseball game: nine lineup batters, six bench slots, a current
 * pitcher, six relief slots, score tallies and a staff card. One of the three TeamPlayerSetting
 * variants fills these slots from a card source (own-team managers, battle-mode managers,
 * match-day lists, tutorial tables, league or all-star data), each starting with ReInitLineup,
 * then PlayerSetting per slot and DefenseSetting to place fielders. During play, AddScore, AddHit
 * and AddBB keep the tallies, GetCurrBatter and AddNextLineUp cycle the batting order, and
 * ChangeBatter and ChangePitcher swap players between bench and field. After the game,
 * PlayerResult writes decisions into each card's today record, and the list getters,
 * CalOneGameRecord and GetPitcherStemina export cards and records.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Every slot array has a fixed size, and the constructor and ReInitLineup put a fresh player in
/// every slot, so most loops below dereference slots without null checks.
/// </summary>
public class AISimulationTeam
{
	/// <summary>
	/// Compared against the own team's UID to decide which card source fills the slots, and used as
	/// the key for team-table and league-data lookups.
	/// </summary>
	public byte m_UID;
	public TEAM_TYPE m_teamType = TEAM_TYPE.eTM_HOME;		// 판위치 ( AWAY, HOME, NEUTRAL )
	public int m_Score;										// 최종 득점
	public List<int> m_InningScore;							// 이닝 득점 기록
	public int m_HCount;									// 안타 숫자
	public int m_BBCount;									// 볼넷 숫자
	/// <summary>
	/// Index 0–8 into m_BatterLineup; AddNextLineUp wraps it back to 0 after 8, and ChangeBatter
	/// replaces the player at this index.
	/// </summary>
	public int m_CurrBatterLineUp;
	/// <summary>
	/// Card ID of the pitcher who started, set at the end of each filling path; PlayerResult
	/// compares it with whoever holds the ball at the end so QS, CG and SHO go only to the starter,
	/// even after relievers came in.
	/// </summary>
	public uint m_StartPitcher;

	/// <summary>
	/// Slots in batting order; in the NL paths slot 8 holds today's starting pitcher card, and
	/// ChangePitcher writes each new pitcher into slot 8 in the NL.
	/// </summary>
	public AISimulationPlayer[] m_BatterLineup;
	/// <summary>
	/// Six slots are allocated, but the AL paths fill and scan only the first five, because they
	/// use nSubNum.
	/// </summary>
	public AISimulationPlayer[] m_BatterSub;

	public AISimulationPlayer m_Pitcher;
	/// <summary>
	/// Indexed by BPLAYER_RP_SLOT; ChangePitcher moves the outgoing pitcher back into the vacated
	/// slot, so a starter can end the game sitting here.
	/// </summary>
	public AISimulationPlayer[] m_PitcherSub;

	public TEAM_LEAGUE  m_eLeague;

	/// <summary>
	/// Holds the four rotation starters not pitching today; only the own-team non-tutorial path of
	/// TeamPlayerSetting overwrites these entries, and GetEquipPlayerList appends every non-null
	/// entry.
	/// </summary>
	public PlayerCard[]   m_StartPitcherList;
	public StaffCard	  m_Staff;

	/// <summary>
	/// Set through TeamDeckSetting, from the currently applied deck, in the own-team paths only.
	/// </summary>
	public int			  m_TeamDeckID;

	/// <summary>
	/// Allocates every slot with a new player, and m_StartPitcherList with four new cards, so a
	/// team built here can be read before any filling method runs.
	/// </summary>
	public AISimulationTeam()
	{
		m_InningScore = new List<int>();

		m_BatterLineup = new AISimulationPlayer[9];
		m_BatterSub = new AISimulationPlayer[6];

		m_Pitcher = new AISimulationPlayer();
		m_PitcherSub = new AISimulationPlayer[6];

		m_StartPitcherList = new PlayerCard[4];
		for ( int jj = 0; jj < 4; ++jj )
			m_StartPitcherList[jj] = new PlayerCard();

		for ( int j = 0; j < 9; ++j )
			m_BatterLineup[j] = new AISimulationPlayer();

		for ( int j = 0; j < 6; ++j )
			m_BatterSub[j] = new AISimulationPlayer();

		m_Pitcher = new AISimulationPlayer();

		for ( int j = 0; j < 6; ++j )	// 원래는 6
			m_PitcherSub[j] = new AISimulationPlayer();

		m_Staff	= new StaffCard();
	}

	/// <summary>
	/// Full reset between games: clears counters and the inning list, replaces every slot with a
	/// new player, calls Init on each and clears the staff card. ReInitLineup only replaces the
	/// slots.
	/// </summary>
	public void Init()
	{
		m_CurrBatterLineUp = 0;
		m_StartPitcher	   = 0;

		m_Score		= 0;
		m_HCount	= 0;
		m_BBCount	= 0;
		m_InningScore.Clear();

		for ( int j = 0; j < 9; ++j )
		{
			m_BatterLineup[j] = null;
			m_BatterLineup[j] = new AISimulationPlayer();
		}

		for ( int j = 0; j < 6; ++j )
		{
			m_BatterSub[j] = null;
			m_BatterSub[j] = new AISimulationPlayer();
		}

		m_Pitcher	   = null;
		m_Pitcher	   = new AISimulationPlayer();

		for ( int j = 0; j < 6; ++j )	// 원래는 6
		{
			m_PitcherSub[j] = null;
			m_PitcherSub[j] = new AISimulationPlayer();
		}

		for ( int j = 0; j < 9; ++j )
		{
			m_BatterLineup[j].Init();
			// Stamps each lineup player's play order with its slot index. ChangeBatter later
			// copies the current index to a pinch hitter, and ChangePitcher sets the new pitcher's
			// order to the outgoing one's plus one.
			m_BatterLineup[j].GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = j;
		}

		for ( int j = 0; j < 6; ++j )
		{
			m_BatterSub[j].Init();
		}

		m_Pitcher.Init();

		for ( int j = 0; j < 6; ++j )	// 원래는 6
		{
			m_PitcherSub[j].Init();
		}

		m_Staff.Clear();
	}

	/// <summary>
	/// Counts how often the card ID appears across the lineup, the first nSubNum bench slots, the
	/// pitcher and all relief slots, and returns false only when the count is above one. For
	/// example, an ID found in lineup slot 3 and relief slot 2 gives a count of 2, so the result is
	/// false. Zero or one hit returns true. The bench range depends on m_eLeague, which each
	/// filling method sets before calling this.
	/// </summary>
	public bool CheckDuplicate( uint id )
	{
		int nDrupl = 0;

		int nSubNum;
		if ( m_eLeague == TEAM_LEAGUE.AL )
			nSubNum = 5;
		else
			nSubNum = 6;

		// lineup
		for ( int j = 0; j < 9; ++j )
		{
			// 깜깜이인 것들도 있을 수 있다(임시적으로)
			if ( m_BatterLineup[j] == null )
				continue;

			if ( m_BatterLineup[j].GetPlayerCardInfo().GetCardID() == id )
				++nDrupl;
		}

		// batter sub
		for ( int j = 0; j < nSubNum; ++j )
		{
			if ( m_BatterSub[j] == null )
				continue;

			if ( m_BatterSub[j].GetPlayerCardInfo().GetCardID() == id )
				++nDrupl;
		}

		// pitcher
		if ( m_Pitcher != null && m_Pitcher.GetPlayerCardInfo().GetCardID() == id )
			++nDrupl;

		// pitcher sub
		for ( int j = 0; j < 6; ++j )
		{
			if ( m_PitcherSub[j] == null )
				continue;

			if ( m_PitcherSub[j].GetPlayerCardInfo().GetCardID() == id )
				++nDrupl;
		}

		if ( nDrupl > 1 )
		{
			 return false;
		}

		return true;
	}

	/// <summary>
	/// Counts only the nine lineup players whose current game defense position equals the argument;
	/// the pitcher and bench are not counted. The result is false when two or more share it.
	/// </summary>
	public bool CheckDuplicatePosition( int position )
	{
		int nDrupl = 0;

		// lineup
		for ( int j = 0; j < 9; ++j )
		{
			// 깜깜이인 것들도 있을 수 있다(임시적으로)
			if ( m_BatterLineup[j] == null )
				continue;

			if ( m_BatterLineup[j].GetPlayerCardInfo().GetCurrGameDefensePosition() == position )
				++nDrupl;
		}

		if ( nDrupl > 1 )
		{
			 return false;
		}

		return true;
	}

	/// <summary>
	/// Static helper that only stores the deck ID on the given team.
	/// </summary>
	public static void TeamDeckSetting( int nInputTeamDeckID, AISimulationTeam nInputAITeam )
	{
		nInputAITeam.m_TeamDeckID = nInputTeamDeckID;
	}

	/// <summary>
	/// Reinitialises the target player before binding the card with the starting flag, so each slot
	/// is rebuilt from the card rather than keeping state from a previous fill.
	/// </summary>
	public static void PlayerSetting( PlayerCard playerData, AISimulationPlayer aiPlayer, bool starting )
	{
		aiPlayer.Init();
		aiPlayer.SetPlayerCardInfo( playerData, starting );
	}

	/// <summary>
	/// A staff card whose game limit has reached zero or below is cleared in place, on the caller's
	/// object, before being copied into m_Staff, so an exhausted staff card is applied as an empty
	/// one.
	/// </summary>
	public static void StaffSetting( StaffCard nInputStaffData, AISimulationTeam nInputAITeam )
	{
		if ( nInputStaffData.GetLimitNumberOfGames() <= 0 )
			nInputStaffData.Clear();

		nInputAITeam.m_Staff.SetStaffCard( nInputStaffData );
	}

	/// <summary>
	/// Looks up one fixed formation shift and copies the field coordinate for the player's current
	/// game defense position into m_DefensePosition. If the lookup fails, the method returns
	/// without changing the coordinate. Positions without a case, such as DH, also leave it
	/// unchanged. Callers set the current game position first, because the switch reads it.
	/// </summary>
	public static void DefenseSetting( AISimulationPlayer aiPlayer )
	{
		FormationData defData = null;

		if (!GlobalData.GetLevelManager().m_FormationDataManager.FindDefShiftData( 400004u, out defData ) )
			return;

		switch ( (BPLAYER_DEF_POSITION)aiPlayer.GetPlayerCardInfo().GetCurrGameDefensePosition() )
		{
			case BPLAYER_DEF_POSITION.eBPDP_CATCHER :
				aiPlayer.m_DefensePosition	= defData.GetPosition( AIDEF_PLAYER_ROLE2.eADPR_CATCHER );
				break;
			case BPLAYER_DEF_POSITION.eBPDP_PITCHER :
				aiPlayer.m_DefensePosition	= defData.GetPosition( AIDEF_PLAYER_ROLE2.eADPR_PITCHER );
				break;
			case BPLAYER_DEF_POSITION.eBPDP_1STBASE :
				aiPlayer.m_DefensePosition	= defData.GetPosition( AIDEF_PLAYER_ROLE2.eADPR_FBMAN );
				break;
			case BPLAYER_DEF_POSITION.eBPDP_2STBASE :
				aiPlayer.m_DefensePosition	= defData.GetPosition( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
				break;
			case BPLAYER_DEF_POSITION.eBPDP_3STBASE :
				aiPlayer.m_DefensePosition	= defData.GetPosition( AIDEF_PLAYER_ROLE2.eADPR_TBMAN );
				break;
			case BPLAYER_DEF_POSITION.eBPDP_SSMAN :
				aiPlayer.m_DefensePosition	= defData.GetPosition( AIDEF_PLAYER_ROLE2.eADPR_SSMAN );
				break;
			case BPLAYER_DEF_POSITION.eBPDP_LFMAN :
				aiPlayer.m_DefensePosition	= defData.GetPosition( AIDEF_PLAYER_ROLE2.eADPR_LFMAN );
				break;
			case BPLAYER_DEF_POSITION.eBPDP_CFMAN :
				aiPlayer.m_DefensePosition	= defData.GetPosition( AIDEF_PLAYER_ROLE2.eADPR_CFMAN );
				break;
			case BPLAYER_DEF_POSITION.eBPDP_RFMAN :
				aiPlayer.m_DefensePosition	= defData.GetPosition( AIDEF_PLAYER_ROLE2.eADPR_RFMAN );
				break;
		}
	}

	/// <summary>
	/// Replaces every slot with a new player without calling Init, and leaves score, staff, deck ID
	/// and m_StartPitcherList as they were; each filling method calls this first so no card from a
	/// previous game survives.
	/// </summary>
	public void ReInitLineup()
	{
		for ( int j = 0; j < 9; ++j )
		{
			m_BatterLineup[j] = null;
			m_BatterLineup[j] = new AISimulationPlayer();
		}

		for ( int j = 0; j < 6; ++j )
		{
			m_BatterSub[j] = null;
			m_BatterSub[j] = new AISimulationPlayer();
		}

		m_Pitcher	   = null;
		m_Pitcher	   = new AISimulationPlayer();

		for ( int j = 0; j < 6; ++j )	// 원래는 6
		{
			m_PitcherSub[j] = null;
			m_PitcherSub[j] = new AISimulationPlayer();
		}
	}

	/// <summary>
	/// Battle-mode filling path. It decides whether this side belongs to the local user, then reads
	/// either the user's or the opponent's battle-mode card manager and supervision data. The
	/// lineup, bench, starter and relievers all come from that one manager.
	/// </summary>
	public void TeamPlayerSetting_Network( int pitcherRot, TEAM_LEAGUE eLeague )
	{
		ReInitLineup();

		m_eLeague = eLeague;

		BTeamTBL tblTeam = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_TBL );
		BTeam tTeamInfo;
		// Returns after ReInitLineup and the league assignment when the UID is not in the team
		// table, so the team is left with blank players.
		if ( false == tblTeam.FindFromTBL( m_UID, out tTeamInfo ) )
			return;

		// This side is the user's when it is the home team and the user is at home, or the away
		// team and the user is not. For example, an away side with IsMyHomeGround false counts as
		// the user's.
		bool	bIsMyTeam = false;
		// 우리팀? or 상대팀
		if ( m_teamType == TEAM_TYPE.eTM_HOME  && GlobalData.IsMyHomeGround() )
		{
			// 내 팀이다.
			bIsMyTeam = true;
		}
		else if ( m_teamType == TEAM_TYPE.eTM_AWAY  && !GlobalData.IsMyHomeGround() )
		{
			bIsMyTeam = true;
		}

		MyTeamPlayerCardManager targetTeamManager = null;
		StaffCard staffData = new StaffCard();
		if ( bIsMyTeam )
		{
			targetTeamManager = GlobalData.GetLevelManager().m_BattleModeMyTeamPlayerCardManager;
			staffData.Init( 0, GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MySupervisionID, 0, 5, 162, GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MySupervisionAddState );
			StaffSetting( staffData, this );
		}
		else
		{
			targetTeamManager = GlobalData.GetLevelManager().m_BattleModeUserTeamPlayerCardManager;
			staffData.Init( 0, GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserSupervisionID, 0, 5, 162, GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserSupervisionAddState );
			StaffSetting( staffData, this );
		}

		// Makes sure the manager holds data before lists are read from it, falling back to the
		// default data of the own team UID.
		if ( !targetTeamManager.IsLoaded()  )
			targetTeamManager.SetDefaultMyTeamData(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);

		// 선수들을 꺼내온다.
		PlayerCard[] playerDataList = null;
		// 야구
		if ( eLeague == TEAM_LEAGUE.AL )
		{
			// The returned list is used as lineup entries 0–8 followed by bench entries from index
			// 9, so it needs at least 14 entries for the AL and 15 for the NL.
			targetTeamManager.GetEquipBatterCardList( out playerDataList, BATTER_TYPE.DH );
		}
		else
		{
			targetTeamManager.GetEquipBatterCardList( out playerDataList, BATTER_TYPE.NONEDH );
		}

		int nSubNum;
		if ( m_eLeague == TEAM_LEAGUE.AL )
			nSubNum = 5;
		else
			nSubNum = 6;


		// DH or P
		PlayerCard card = null;

		for( int i = 0; i < 9; ++i )
		{
			// In the NL the ninth batter is today's starting pitcher, taken from equipped pitcher
			// slot pitcherRot rather than from the batter list.
			if ( eLeague == TEAM_LEAGUE.NL && i == 8 )
				card = targetTeamManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherRot);
			else
				card = playerDataList[i];

			PlayerSetting( card, m_BatterLineup[i], true);

			if ( eLeague == TEAM_LEAGUE.NL )
			{
				// The NL uses the card's no-DH defense position, the AL its regular one;
				// DefenseSetting below reads whichever was stored here.
				m_BatterLineup[i].GetPlayerCardInfo().SetCurrGameDefensePosition( m_BatterLineup[i].GetPlayerCardInfo().GetNDHDefensePosition() );

				CheckDuplicatePosition(m_BatterLineup[i].GetPlayerCardInfo().GetNDHDefensePosition());
			}
			else
			{
				m_BatterLineup[i].GetPlayerCardInfo().SetCurrGameDefensePosition( m_BatterLineup[i].GetPlayerCardInfo().GetDefensePosition() );

				CheckDuplicatePosition(m_BatterLineup[i].GetPlayerCardInfo().GetDefensePosition());
			}

			// In league mode each card's current stamina is reset to its pre-game value before
			// play.
			if ( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
			{
				card.SetBeforeConditionStamina();
			}

			// Placed after the position is stored, so the field coordinate matches the position
			// chosen for this league.
			DefenseSetting( m_BatterLineup[i] );
		}

		// BatterSub
		// DH or P
		for( int i = 0; i < nSubNum; ++i )
		{
			// Bench cards start at index 9 of the batter list; entries with card ID 0 are skipped,
			// so that bench slot keeps the blank player from ReInitLineup.
			card = playerDataList[9+i];

			if ( card.GetCardID() > 0 )
			{
				PlayerSetting( card, m_BatterSub[i], false);

				if ( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
				{
					card.SetBeforeConditionStamina();
				}
			}
		}


		// 투수가져온다.
		PlayerCard[] pitcherDataList = null;
		// The equipped pitcher list is indexed with the rotation slot for the starter and with 5
		// to 10 for the six relievers.
		targetTeamManager.GetEquipPitcherCardList( out pitcherDataList );

		// 선발
		PlayerSetting( pitcherDataList[pitcherRot], m_Pitcher, true);
		m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition( m_Pitcher.GetPlayerCardInfo().GetDefensePosition() );
		DefenseSetting( m_Pitcher );
		m_Pitcher.GetPlayerCardInfo().SetPitcherSlot( BPLAYER_SUB_POSITION.eBPP_SPITCHER );

		card = null;
		// 구원투수
		for( int i = 0; i < 6; ++i )
		{
			card = pitcherDataList[5+i];

			if ( card.GetCardID() > 0 )
			{
				PlayerSetting( card, m_PitcherSub[i], false );
				
				if ( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE || GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
				{
					card.SetBeforeConditionStamina();
				}

				// The relief slot index is stored on the player and converted to a sub-pitcher
				// position, which ChangePitcher and PlayerResult rely on later.
				m_PitcherSub[i].m_ReliefSlot = (BPLAYER_RP_SLOT)i;
				m_PitcherSub[i].GetPlayerCardInfo().SetPitcherSlot( Utility.ConvertSubPitcherPosition( m_PitcherSub[i].m_ReliefSlot ) );
			}
		}

		m_StartPitcher = m_Pitcher.GetPlayerCardInfo().GetCardID();
	}

	/// <summary>
	/// Match-day filling path. The side is the user's when its UID matches the own team UID; it is
	/// then filled from the own-team card manager with the equipped staff and applied deck.
	/// Otherwise it is filled from the MatchDayManager lists with full stamina and a blank staff
	/// card.
	/// </summary>
	public void TeamPlayerSetting_MatchDay( int pitcherRot, TEAM_LEAGUE eLeague )
	{
		ReInitLineup();

		m_eLeague = eLeague;

		bool bIsMyTeam = false;
		if ( m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID ) 
			bIsMyTeam = true;

		int nSubNum;
		if ( m_eLeague == TEAM_LEAGUE.AL )
			nSubNum = 5;
		else
			nSubNum = 6;

		// 내 팀 정보인 경우 카드 데이터 매니저 에서 획득
		if ( bIsMyTeam )
		{
			if ( !GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsLoaded()  )
				GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.SetDefaultMyTeamData(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);

			PlayerCard card = null;
			// 1. DeckID
			// 2. Staff
			StaffCard staffData = GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetEqipStaffCard();
			StaffSetting( staffData, this );

			int teamDeckID = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
			TeamDeckSetting( teamDeckID, this );

			// 선발
			card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherRot);

			PlayerSetting( card, m_Pitcher, true);
			m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition( m_Pitcher.GetPlayerCardInfo().GetDefensePosition() );
			DefenseSetting( m_Pitcher );
			m_Pitcher.GetPlayerCardInfo().SetPitcherSlot( BPLAYER_SUB_POSITION.eBPP_SPITCHER );

			// Runs after m_Pitcher is set, because it reads the starter's card to find its
			// rotation index and records the other four starters in MatchDayManager.
			settingLinupSub4Matchday();

			// 구원투수
			for( int i = 0; i < 6; ++i )
			{
				card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 5+i);

				if ( card.GetCardID() > 0 )
				{
					PlayerSetting( card, m_PitcherSub[i], false );
					if ( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
					{
						card.SetBeforeConditionStamina();
					}

					m_PitcherSub[i].m_ReliefSlot = (BPLAYER_RP_SLOT)i;
					m_PitcherSub[i].GetPlayerCardInfo().SetPitcherSlot( Utility.ConvertSubPitcherPosition( m_PitcherSub[i].m_ReliefSlot ) );
				}
			}

			m_StartPitcher = m_Pitcher.GetPlayerCardInfo().GetCardID();

			// 야수들을 꺼내온다.
			PlayerCard[]   playerDataList = null;
			// 타순 순서..
			if ( eLeague == TEAM_LEAGUE.AL )
			{
				GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList( out playerDataList, BATTER_TYPE.DH );
			}
			else
			{
				GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList( out playerDataList, BATTER_TYPE.NONEDH );
			}

			// lineup 설정
			for( int i = 0; i < 9; ++i )
			{
				if ( eLeague == TEAM_LEAGUE.NL && i == 8 )
					card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherRot);
				else
					card = playerDataList[i];

				PlayerSetting( card, m_BatterLineup[i], true);

				if ( eLeague == TEAM_LEAGUE.AL )
				{
					// Stores the regular defense position in the AL and the no-DH position in the
					// NL before DefenseSetting reads it.
					m_BatterLineup[i].GetPlayerCardInfo().SetCurrGameDefensePosition( m_BatterLineup[i].GetPlayerCardInfo().GetDefensePosition() );
				}
				else
				{
					m_BatterLineup[i].GetPlayerCardInfo().SetCurrGameDefensePosition( m_BatterLineup[i].GetPlayerCardInfo().GetNDHDefensePosition() );
				}

				CheckDuplicatePosition(m_BatterLineup[i].GetPlayerCardInfo().GetDefensePosition());

				// 현재 스테미나를 경기전으로 설정한다.
				if ( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
				{
					card.SetBeforeConditionStamina();
				}

				DefenseSetting( m_BatterLineup[i] );
			}

			// BatterSub
			// DH or P
			for( int i = 0; i < nSubNum; ++i )
			{
				card = playerDataList[9+i];

				if ( card.GetCardID() > 0 )
				{
					PlayerSetting( card, m_BatterSub[i], false);

					if ( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
					{
						card.SetBeforeConditionStamina();
					}
				}
			}
		}
		// 상대 팀 정보인 경우
		else
		{
			BPlayerCardBaseInfo cardBaseinfo = new BPlayerCardBaseInfo();

			StaffCard staffData = new StaffCard();
			StaffSetting( staffData, this );

			// 2. lineup 설정
			for( int i = 0; i < 9; ++i )
			{
				// Opponent lineup, bench and pitchers come straight from MatchDayManager lists,
				// and each card is set to full stamina.
				PlayerCard card = Singlton<MatchDayManager>.I.m_StartingBatterList[i];
				PlayerSetting( card, m_BatterLineup[i], true);
				card.SetFullStamina();

				m_BatterLineup[i].GetPlayerCardInfo().SetCurrGameDefensePosition( m_BatterLineup[i].GetPlayerCardInfo().GetDefensePosition() );

				DefenseSetting( m_BatterLineup[i] );

				CheckDuplicate(card.GetCardID());
			}

			// Unlike the own-team path, bench and relief slots here are filled without checking
			// for card ID 0.
			for( int i = 0; i < nSubNum; ++i )
			{
				PlayerCard card = Singlton<MatchDayManager>.I.m_SubBatterList[i];
				PlayerSetting( card, m_BatterSub[i], false);
				card.SetFullStamina();
				CheckDuplicate(card.GetCardID());
			}

			// 3.투수
			PlayerSetting( Singlton<MatchDayManager>.I.m_StartingPitcherList[pitcherRot], m_Pitcher, true);
			m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition( m_Pitcher.GetPlayerCardInfo().GetDefensePosition() );
			Singlton<MatchDayManager>.I.m_StartingPitcherList[pitcherRot].SetFullStamina();
			DefenseSetting( m_Pitcher );
			m_Pitcher.GetPlayerCardInfo().SetPitcherSlot( BPLAYER_SUB_POSITION.eBPP_SPITCHER );

			for( int i = 0; i < 6; ++i )
			{
				PlayerSetting( Singlton<MatchDayManager>.I.m_SubPitcherList[i], m_PitcherSub[i], false );
				Singlton<MatchDayManager>.I.m_SubPitcherList[i].SetFullStamina();

				m_PitcherSub[i].m_ReliefSlot = (BPLAYER_RP_SLOT)i;
				m_PitcherSub[i].GetPlayerCardInfo().SetPitcherSlot( Utility.ConvertSubPitcherPosition( m_PitcherSub[i].m_ReliefSlot ) );
			}

			m_StartPitcher = m_Pitcher.GetPlayerCardInfo().GetCardID();
		}
	}

	/// <summary>
	/// Main filling path for league and other modes, with tutorial handling. It first decides
	/// whether this side is the user's, then fills it either from the own-team or tutorial card
	/// manager, or from tutorial, all-star or league team data for the opponent.
	/// </summary>
	public void TeamPlayerSetting( int pitcherRot, TEAM_LEAGUE eLeague )
	{
		ReInitLineup();

		m_eLeague = eLeague;

		bool bIsMyTeam = false;

		// During a tutorial the shared team flag alternates: a call that finds it false treats
		// this side as the user's and sets it true, and the next call treats its side as the
		// opponent and sets it false. The two sides of a tutorial game must therefore be filled in
		// that order, one call each.
		if( Singlton<TutoManager>.I.GetActive() == true )
		{
            if ( Singlton<TutoManager>.I.GetTeam() == false )
            {
                bIsMyTeam = true;
                Singlton<TutoManager>.I.SetTeam( true );
            } 
            else
            {
                bIsMyTeam = false;
                Singlton<TutoManager>.I.SetTeam( false );
            }   
		}
		else if ( m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID && !LeagueManager.LeagueInfo.IsAllStarGame() ) 
		{
			bIsMyTeam = true;
		}

		int nSubNum;
		if ( m_eLeague == TEAM_LEAGUE.AL )
			nSubNum = 5;
		else
			nSubNum = 6;

		// 내 팀 정보인 경우 카드 데이터 매니저 에서 획득
		if ( bIsMyTeam )
		{
			// 내 팀 정보인 경우 카드 데이터 매니저 에서 획득
            if ( Singlton<TutoManager>.I.GetActive() == true )
			{
				// The attack tutorial and the other tutorial type load the user team from
				// different tutorial table entries into the tutorial's own card manager.
				if ( Singlton<TutoManager>.I.GetTutoType() == eTutoType.ATTACK )
				{
                    GlobalData.GetLevelManager().ReportLogFile("TUTORIAL : ATTACK_USERTEAM : TeamPlayerSetting -------------------------------");
				    Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.SetDefaultMyTeamData( (byte)BTutorialTBL.GetBTutorialInGame((int)TUTO_INGAME.USERTEAM).m_Val );
				}
				else
				{
				    GlobalData.GetLevelManager().ReportLogFile("TUTORIAL : DEFENCE_USERTEAM : TeamPlayerSetting -------------------------------");
					Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.SetDefaultMyTeamData( (byte)BTutorialTBL.GetBTutorialInGame((int)TUTO_INGAME.USERTEAM+12).m_Val );
				}
			}
			else
			{
				if ( !GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsLoaded()  )
                    GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.SetDefaultMyTeamData(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
			}

			// 선수들을 꺼내온다.
			PlayerCard card = null;

			// Staff and deck are applied only outside the tutorial, so a tutorial team keeps
			// whatever m_Staff already held, because ReInitLineup does not touch it.
			if ( Singlton<TutoManager>.I.GetActive() == false )
			{
				// 1. DeckID
				// 2. Staff
				StaffCard staffData = GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetEqipStaffCard();
				StaffSetting( staffData, this );

				int teamDeckID = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
				TeamDeckSetting( teamDeckID, this );
			}

			if ( Singlton<TutoManager>.I.GetActive() == true )
			{
				card = Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherRot);
			}
			else
			{
				// Walks rotation slots 0–4: the slot equal to pitcherRot becomes today's starter,
				// and the other four fill m_StartPitcherList in order. For example, with
				// pitcherRot 2 the starter is slot 2 and the list holds slots 0, 1, 3 and 4.
				int nStartPitcher = 0;
				for(int j = 0; j < 5; ++j)
				{
					if(j == pitcherRot)
					{
						card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherRot);
					}
					else
					{
						m_StartPitcherList[nStartPitcher++] = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, j);
					}
				}
			}

			// 선발
			PlayerSetting( card, m_Pitcher, true);
			m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition( m_Pitcher.GetPlayerCardInfo().GetDefensePosition() );
			DefenseSetting( m_Pitcher );
			m_Pitcher.GetPlayerCardInfo().SetPitcherSlot( BPLAYER_SUB_POSITION.eBPP_SPITCHER );

			// 구원투수
			for( int i = 0; i < 6; ++i )
			{
				if ( Singlton<TutoManager>.I.GetActive() == true )
				{
					card = Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 5+i);
				}
				else
				{
					card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 5+i);
				}

				if ( card.GetCardID() > 0 )
				{
					PlayerSetting( card, m_PitcherSub[i], false );
					if ( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
					{
						card.SetBeforeConditionStamina();
					}
					// In battle mode, relievers and batters are set to full stamina and normal
					// condition rather than their league stamina.
					if ( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE )
					{
						card.SetFullStamina();
						card.SetExCondition((int)BPLAYER_CONDITION_STATE.eBPCS_NORMAL);
					}

					m_PitcherSub[i].m_ReliefSlot = (BPLAYER_RP_SLOT)i;
					m_PitcherSub[i].GetPlayerCardInfo().SetPitcherSlot( Utility.ConvertSubPitcherPosition( m_PitcherSub[i].m_ReliefSlot ) );
				}
			}

			m_StartPitcher = m_Pitcher.GetPlayerCardInfo().GetCardID();

			// 야수들을 꺼내온다.
			PlayerCard[]   playerDataList = null;
			// 타순 순서..
			if ( Singlton<TutoManager>.I.GetActive() == true )
			{
				// The tutorial always reads the no-DH batter list, whatever league was passed in.
				Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetEquipBatterCardList( out playerDataList, BATTER_TYPE.NONEDH );
			}
            else if ( eLeague == TEAM_LEAGUE.AL )
			{
				GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList( out playerDataList, BATTER_TYPE.DH );
			}
			else
			{
				GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList( out playerDataList, BATTER_TYPE.NONEDH );
			}

			// lineup 설정
			for( int i = 0; i < 9; ++i )
			{
				if ( eLeague == TEAM_LEAGUE.NL && i == 8 )
				{
					if ( Singlton<TutoManager>.I.GetActive() == true )
					{
						card = Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherRot);
					}
					else
					{
						card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherRot);
					}
				}
				else
					card = playerDataList[i];

				PlayerSetting( card, m_BatterLineup[i], true);

				// The tutorial and the AL both store the regular defense position; only the
				// non-tutorial NL uses the no-DH position.
				if ( Singlton<TutoManager>.I.GetActive() == true )
				{
					m_BatterLineup[i].GetPlayerCardInfo().SetCurrGameDefensePosition( m_BatterLineup[i].GetPlayerCardInfo().GetDefensePosition() );

					CheckDuplicatePosition(m_BatterLineup[i].GetPlayerCardInfo().GetDefensePosition());
				}
				else if ( eLeague == TEAM_LEAGUE.AL )
				{
					m_BatterLineup[i].GetPlayerCardInfo().SetCurrGameDefensePosition( m_BatterLineup[i].GetPlayerCardInfo().GetDefensePosition() );

					CheckDuplicatePosition(m_BatterLineup[i].GetPlayerCardInfo().GetDefensePosition());
				}
				else
				{
					m_BatterLineup[i].GetPlayerCardInfo().SetCurrGameDefensePosition( m_BatterLineup[i].GetPlayerCardInfo().GetNDHDefensePosition() );

					CheckDuplicatePosition(m_BatterLineup[i].GetPlayerCardInfo().GetNDHDefensePosition());
				}

				// 현재 스테미나를 경기전으로 설정한다.
				if ( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
				{
					card.SetBeforeConditionStamina();
				}
				if ( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE )
				{
					card.SetFullStamina();
					card.SetExCondition((int)BPLAYER_CONDITION_STATE.eBPCS_NORMAL);
				}

				DefenseSetting( m_BatterLineup[i] );
			}

			// BatterSub
			// DH or P
			for( int i = 0; i < nSubNum; ++i )
			{
				card = playerDataList[9+i];

				if ( card.GetCardID() > 0 )
				{
					PlayerSetting( card, m_BatterSub[i], false);

					if ( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
					{
						card.SetBeforeConditionStamina();
					}
					if ( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE )
					{
						card.SetFullStamina();
						card.SetExCondition((int)BPLAYER_CONDITION_STATE.eBPCS_NORMAL);
					}
				}
			}

			// The league game lineup storage is written only in the user's branch, after every
			// slot has been filled.
			GlobalData.GetLevelManager().m_GameDataStorage.m_OnLeagueGameLinupDB.WriteData();
		}
		// 상대 팀 정보인 경우
		else
		{
			// Opponent branch: tutorial data, league all-star data or league team data. In other
			// modes outside the tutorial, none of these runs, and the slots keep the blank players
			// from ReInitLineup.
			TeamPlayerData aiTeamData = null;

			BPlayerCardBaseInfo cardBaseinfo = new BPlayerCardBaseInfo();

			if( Singlton<TutoManager>.I.GetActive() == true )
			{
				// Builds the tutorial AI team from a team-table entry chosen by tutorial type; its
				// card lists then supply the lineup and pitchers.
				aiTeamData = new TeamPlayerData();
				BTeamTBL tblTeam = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_TBL );
				BTeam tTeamInfo;
				if ( Singlton<TutoManager>.I.GetTutoType() == eTutoType.ATTACK )
				{
                    GlobalData.GetLevelManager().ReportLogFile("TUTORIAL : ATTACK_AITEAM : TeamPlayerSetting -------------------------------");
            		tblTeam.FindFromTBL((uint)BTutorialTBL.GetBTutorialInGame((int)TUTO_INGAME.AITEAM).m_Val, out tTeamInfo);
            	}	
				else
				{
				    GlobalData.GetLevelManager().ReportLogFile("TUTORIAL : DEFENCE_AITEAM : TeamPlayerSetting -------------------------------");
					tblTeam.FindFromTBL((uint)BTutorialTBL.GetBTutorialInGame((int)TUTO_INGAME.AITEAM+12).m_Val, out tTeamInfo);
				}
				aiTeamData.SetTeamData( tTeamInfo );

				// 2. lineup 설정
				for( int i = 0; i < 9; ++i )
				{
					PlayerCard card = aiTeamData.GetStartingBatter_Tutorial( i, eLeague, pitcherRot );
					PlayerSetting( card, m_BatterLineup[i], true );
					card.SetFullStamina();

					m_BatterLineup[i].GetPlayerCardInfo().SetCurrGameDefensePosition( m_BatterLineup[i].GetPlayerCardInfo().GetDefensePosition() );

					DefenseSetting( m_BatterLineup[i] );

					CheckDuplicate(card.GetCardID());
				}

				// 3.투수
				PlayerSetting( aiTeamData.m_StartingPitcherList[pitcherRot], m_Pitcher, true );
				m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition( m_Pitcher.GetPlayerCardInfo().GetDefensePosition() );
				aiTeamData.m_StartingPitcherList[pitcherRot].SetFullStamina();
				DefenseSetting( m_Pitcher );
				m_Pitcher.GetPlayerCardInfo().SetPitcherSlot( BPLAYER_SUB_POSITION.eBPP_SPITCHER );

				for( int i = 0; i < 6; ++i )
				{
					PlayerSetting( aiTeamData.m_SubPitcherList[i], m_PitcherSub[i], false );
					aiTeamData.m_SubPitcherList[i].SetFullStamina();

					m_PitcherSub[i].m_ReliefSlot = (BPLAYER_RP_SLOT)i;
					m_PitcherSub[i].GetPlayerCardInfo().SetPitcherSlot( Utility.ConvertSubPitcherPosition( m_PitcherSub[i].m_ReliefSlot ) );
				}
				m_StartPitcher = m_Pitcher.GetPlayerCardInfo().GetCardID();
			}
			else if ( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
			{
				if ( LeagueManager.LeagueInfo.IsAllStarGame() == true )
				{
					for( int i = 0; i < 9; ++i )
					{
						// All-star lists are indexed by m_teamType, so the home and away sides
						// each get their own squad. This branch changes no stamina and stores no
						// defense position, so DefenseSetting uses the position already held by
						// each card.
						PlayerCard card = Singlton<AllStarManager>.I.m_StartingBatterList[(int)m_teamType,i];
						PlayerSetting( card, m_BatterLineup[i], true);
						DefenseSetting( m_BatterLineup[i] );
						CheckDuplicate(card.GetCardID());
					}

					// The all-star bench loop always covers five slots, whatever the league.
					for( int i = 0; i < 5; ++i )
					{
						PlayerCard card = Singlton<AllStarManager>.I.m_SubBatterList[(int)m_teamType,i];

						if ( card.GetCardID() > 0 )
						{
							PlayerSetting( card, m_BatterSub[i], false);
							CheckDuplicate(card.GetCardID());
						}
					}

					// 투수.
					PlayerSetting( Singlton<AllStarManager>.I.m_StartingPitcherList[(int)m_teamType], m_Pitcher, true );
					DefenseSetting( m_Pitcher );
					m_Pitcher.GetPlayerCardInfo().SetPitcherSlot( BPLAYER_SUB_POSITION.eBPP_SPITCHER );

					for( int i = 0; i < 6; ++i )
					{
						PlayerSetting( Singlton<AllStarManager>.I.m_SubPitcherList[(int)m_teamType,i], m_PitcherSub[i], false );

						m_PitcherSub[i].m_ReliefSlot = (BPLAYER_RP_SLOT)i;
						m_PitcherSub[i].GetPlayerCardInfo().SetPitcherSlot( Utility.ConvertSubPitcherPosition( m_PitcherSub[i].m_ReliefSlot ) );
					}

					m_StartPitcher = m_Pitcher.GetPlayerCardInfo().GetCardID();	

				}
				else
				{
					// League team data is fetched by this side's UID and supplies lineup, bench
					// and pitchers, each reset to pre-game stamina.
					aiTeamData = Singlton<LeagueManager>.I.GetLeagueTeamPlayerData(m_UID);

					AISimulationManager practieManager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
					StaffCard staffCard = null;
					// The staff card is taken from the team data only when one of the simulated teams
					// carries this UID; otherwise an empty staff is used.
					if ( (practieManager.m_Team[0].m_UID == m_UID ) || (practieManager.m_Team[1].m_UID == m_UID ) )
					{
						staffCard = aiTeamData.GetStaffCard();
						StaffSetting( staffCard, this );
					}
					else
						staffCard = new StaffCard();

					StaffSetting( staffCard, this );

					for( int i = 0; i < 9; ++i )
					{
						PlayerCard card = aiTeamData.GetStartingBatter(i, eLeague, pitcherRot);
						PlayerSetting( card, m_BatterLineup[i], true);
						card.SetBeforeConditionStamina();

						m_BatterLineup[i].GetPlayerCardInfo().SetCurrGameDefensePosition( m_BatterLineup[i].GetPlayerCardInfo().GetDefensePosition() );

						DefenseSetting( m_BatterLineup[i] );

						CheckDuplicate(card.GetCardID());
					}

					for( int i = 0; i < nSubNum; ++i )
					{
						PlayerCard card = aiTeamData.GetSubBatter(i, eLeague);
						PlayerSetting( card, m_BatterSub[i], false);
						card.SetBeforeConditionStamina();
						CheckDuplicate(card.GetCardID());
					}

					// 투수.
					PlayerSetting( aiTeamData.m_StartingPitcherList[pitcherRot], m_Pitcher, true );
					m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition( m_Pitcher.GetPlayerCardInfo().GetDefensePosition() );
					aiTeamData.m_StartingPitcherList[pitcherRot].SetBeforeConditionStamina();
					DefenseSetting( m_Pitcher );
					m_Pitcher.GetPlayerCardInfo().SetPitcherSlot( BPLAYER_SUB_POSITION.eBPP_SPITCHER );

					for( int i = 0; i < 6; ++i )
					{
						PlayerSetting( aiTeamData.m_SubPitcherList[i], m_PitcherSub[i], false );
						if ( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
						{
							aiTeamData.m_SubPitcherList[i].SetBeforeConditionStamina();
						}
						else
						{
							aiTeamData.m_SubPitcherList[i].SetFullStamina();
						}

						m_PitcherSub[i].m_ReliefSlot = (BPLAYER_RP_SLOT)i;
						m_PitcherSub[i].GetPlayerCardInfo().SetPitcherSlot( Utility.ConvertSubPitcherPosition( m_PitcherSub[i].m_ReliefSlot ) );
					}

					m_StartPitcher = m_Pitcher.GetPlayerCardInfo().GetCardID();	
				}
			}
		}
	}

	/// <summary>
	/// Writes one game's decisions into each card's today record. It first makes sure m_Pitcher
	/// holds a pitcher, then credits the finishing pitcher with QS, SHO, CG, WIN, SAVE or LOSE.
	/// Relievers who appeared get QS, HOLD, WIN or LOSE, and batters who played get WINNING_HIT.
	/// The win, lose and hold entries identify the credited players through IsPlayer.
	/// </summary>
	public void PlayerResult( bool winner, SimulPlayerInfo win, SimulPlayerInfo lose, List<SimulPlayerInfo> hold, 
							SimulPlayerInfo winningHit )
	{
		int nSubNum;
		if ( m_eLeague == TEAM_LEAGUE.AL )
			nSubNum = 5;
		else
			nSubNum = 6;

		// When the player on the mound is not a pitcher by base info, a bench slot holding a
		// pitcher is swapped with it, and an error is logged.
		if ( !m_Pitcher.GetPlayerCardBaseInfo().IsPitcher() )
		{
			for( int i = 0; i < nSubNum; ++i )
			{
				if ( m_BatterSub[i] != null )
				{
					if ( m_BatterSub[i].GetPlayerCardBaseInfo().IsPitcher() )
					{
						Debug.LogError( "PITCHER BATER END" );

						AISimulationPlayer aiPlayer = m_BatterSub[i];

						m_BatterSub[i] = m_Pitcher;
						m_Pitcher  = aiPlayer;
					}	
				}
			}
		}

		// 당일기록으로 처리한다.
		// 선발과 QS
		if ( m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) != 0 )
		{
			// Starter credit applies only if the pitcher finishing the game is the starter. A QS
			// needs at least 18 outs, six innings of three, with at most three runs; 19 outs and 3
			// runs qualifies. Zero runs plus a team win gives SHO and CG, and runs allowed plus a
			// win gives CG only.
			if ( m_StartPitcher == m_Pitcher.GetPlayerCardInfo().GetCardID() )
			{
				if ( m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 18 &&
					 m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS) <= 3 )
				{
					m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.QS, 1);
				}

				if ( m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS) == 0 )
				{
					if ( winner )
					{
						m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.SHO, 1);
						m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.CG, 1);
					}
				}
				else
				{
					if ( winner )
					{
						m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.CG, 1);
					}
				}
			}

			// 승 패 처리
			if ( winner )
			{
				// On a win, the finishing pitcher gets WIN if the win entry matches it, and SAVE
				// if any hold entry matches it. Relievers matched by the hold list get HOLD
				// instead.
				if ( win.IsPlayer(m_Pitcher)  )
				{
					m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.WIN, 1);
				}
				for( int i = 0; i < hold.Count; ++i )
				{
					if ( hold[i].IsPlayer(m_Pitcher) )
					{
						m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.SAVE, 1);
					}
				}
			}
			else
			{
				if ( lose.IsPlayer(m_Pitcher) )
				{
					m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.LOSE, 1);
				}
			}
		}

		// SUB
		for( int i = 0; i < 6; ++i )
		{
			// Relievers are credited only if they appeared. The QS check repeats here because
			// ChangePitcher moves a replaced starter into a relief slot, so the starter can be
			// found there at the end.
			if ( m_PitcherSub[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) != 0 )
			{
				if ( m_StartPitcher == m_PitcherSub[i].GetPlayerCardInfo().GetCardID() )
				{
					if ( m_PitcherSub[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 18 &&
						m_PitcherSub[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS) <= 3 )
					{
						m_PitcherSub[i].GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.QS, 1);
					}
				}

				// 승 패 처리
				for( int j = 0; j < hold.Count; ++j )
				{
					// HOLD is credited whether the team won or lost.
					if ( hold[j].IsPlayer(m_PitcherSub[i])  )
					{
						m_PitcherSub[i].GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.HOLD, 1);
					}
				}

				// 승 패 처리
				if ( winner )
				{
					if ( win.IsPlayer(m_PitcherSub[i])  )
					{
						m_PitcherSub[i].GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.WIN, 1);
					}

				}
				else
				{
					if ( lose.IsPlayer(m_PitcherSub[i])  )
					{
						m_PitcherSub[i].GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.LOSE, 1);
					}
				}
			}
		}

		// 경기승리공헌확률
		for ( int i = 0; i < 9; ++i )
		{
			// Only lineup and bench players who appeared can get the winning hit. Bench slots are
			// null-checked and lineup slots are not.
			if ( m_BatterLineup[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) != 0 )
			{
				if ( winningHit.IsPlayer(m_BatterLineup[i]) )
				{
					m_BatterLineup[i].GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.WINNING_HIT, 1);
				}
			}
		}

		// SUB
		for ( int i = 0; i < nSubNum; ++i )
		{
			if ( m_BatterSub[i] == null)
				continue;

			if ( m_BatterSub[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) != 0 )
			{
				if ( winningHit.IsPlayer(m_BatterSub[i]) )
				{
					m_BatterSub[i].GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.WINNING_HIT, 1);
				}
			}
		}
	}

	/// <summary>
	/// Pads the per-inning list with zeros up to the 0-based inning, then adds one run there and to
	/// m_Score. For example, with Count 1 and inning 3, three zeros are appended, making Count 4,
	/// and index 3 becomes 1. Both totals must only change through this method; the check logs an
	/// error when they diverge.
	/// </summary>
	public void AddScore( int inning )
	{
		if ( inning >= m_InningScore.Count )
		{
			while( m_InningScore.Count <= inning )
			{
				m_InningScore.Add(0);
			}
		}
		++m_Score;
		++m_InningScore[inning];

		if ( m_Score != GetTotalInningScore() )
		{
			Debug.LogError( "AISimulationTeam AddScore  not matched score [" + m_Score +  GetTotalInningScore() + "]" );
		}
	}

	/// <summary>
	/// Innings not yet reached report zero instead of throwing.
	/// </summary>
	public int GetInningScore( int inning )
	{
		if ( inning >= m_InningScore.Count )
			return 0;

		return m_InningScore[inning];
	}

	public int GetTotalInningScore()
	{
		int total = 0;
		for( int i = 0; i < m_InningScore.Count; ++i )
		{
			total += m_InningScore[i];
		}
		return total;
	}

	public void AddHit()
	{
		++m_HCount;
	}

	public void AddBB()
	{
		++m_BBCount;
	}

	/// <summary>
	/// Relies on m_CurrBatterLineUp staying within 0–8, which AddNextLineUp keeps.
	/// </summary>
	public AISimulationPlayer GetCurrBatter()
	{
		return m_BatterLineup[m_CurrBatterLineUp];
	}

	/// <summary>
	/// Searches the pitcher, then the lineup, all six bench slots and the relief slots, and returns
	/// the first card ID match, or null. If an ID sits in two slots, the earlier group wins.
	/// </summary>
	public AISimulationPlayer  GetPlayer( uint cardID )
	{
		if ( m_Pitcher.GetPlayerCardInfo().GetCardID() == cardID )
			return m_Pitcher;

		for ( int i = 0; i < 9; ++i )
		{
			if ( m_BatterLineup[i].GetPlayerCardInfo().GetCardID() == cardID )
				return m_BatterLineup[i];
		}

		for ( int i = 0; i < 6; ++i )
		{
			if ( m_BatterSub[i].GetPlayerCardInfo().GetCardID() == cardID )
				return m_BatterSub[i];
		}

		for ( int i = 0; i < 6; ++i )
		{
			if ( m_PitcherSub[i].GetPlayerCardInfo().GetCardID() == cardID )
				return m_PitcherSub[i];
		}

		return null;
	}

	/// <summary>
	/// Returns the first player whose today value for the record is positive, scanning the lineup,
	/// bench, pitcher and relief slots in that order, or null if none.
	/// </summary>
	public AISimulationPlayer GetRecordPlayer( PLAYERCARD_RECORD record )
	{
		for ( int i = 0; i < 9; ++i )
		{
			if ( m_BatterLineup[i].GetPlayerCardInfo().GetTodayRecordValue(record) > 0 )
				return m_BatterLineup[i];
		}

		for ( int i = 0; i < 6; ++i )
		{
			if ( m_BatterSub[i].GetPlayerCardInfo().GetTodayRecordValue(record) > 0 )
				return m_BatterSub[i];
		}

		if ( m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue(record) > 0 )
			return m_Pitcher;

		for ( int i = 0; i < 6; ++i )
		{
			if ( m_PitcherSub[i].GetPlayerCardInfo().GetTodayRecordValue(record) > 0 )
				return m_PitcherSub[i];
		}

		return null;
	}

	/// <summary>
	/// The pitcher position always maps to m_Pitcher; other positions return the first lineup slot
	/// whose current game position matches, or null.
	/// </summary>
	public AISimulationPlayer GetDefensePlayer(BPLAYER_DEF_POSITION position)
	{
		if ( position == BPLAYER_DEF_POSITION.eBPDP_PITCHER )
			return m_Pitcher;

		for ( int i = 0; i < 9; ++i )
		{
			if ( m_BatterLineup[i].GetPlayerCardInfo().GetCurrGameDefensePosition() == (int)position )
				return m_BatterLineup[i];
		}

		return null;
	}

	/// <summary>
	/// First match wins: the pitcher is checked before the lineup in batting order, so when two
	/// fielders can catch, order decides, not distance. Bench players are never checked.
	/// </summary>
	public AISimulationPlayer CatchPlayer( Vector3 pos )
	{
		if ( m_Pitcher.IsCatch( pos ) )
			return m_Pitcher;

		for ( int i = 0; i < 9; ++i )
		{
			if ( m_BatterLineup[i].IsCatch(pos) )
				return m_BatterLineup[i];
		}

		return null;
	}

	/// <summary>
	/// Same order and first-match rule as CatchPlayer, but for bounced balls through IsBoundCatch.
	/// </summary>
	public AISimulationPlayer BoundCatchPlayer( Vector3 pos )
	{
		if ( m_Pitcher.IsBoundCatch( pos ) )
			return m_Pitcher;

		for ( int i = 0; i < 9; ++i )
		{
			if ( m_BatterLineup[i].IsBoundCatch(pos) )
				return m_BatterLineup[i];
		}

		return null;
	}

	/// <summary>
	/// Returns the fielder whose stored field coordinate is closest to pos, among the pitcher and
	/// the nine lineup slots. Ties keep the earlier candidate because the comparison is strict, so
	/// the pitcher wins an exact tie with any batter.
	/// </summary>
	public AISimulationPlayer PositionNearPlayer(Vector3 pos)
	{
		float val = float.MaxValue;
		AISimulationPlayer player = null;

		if ( Vector3.Distance(m_Pitcher.m_DefensePosition, pos) < val )
		{
			player = m_Pitcher;
			val = Vector3.Distance(m_Pitcher.m_DefensePosition, pos);
		}

		for ( int i = 0; i < 9; ++i )
		{
			if ( Vector3.Distance(m_BatterLineup[i].m_DefensePosition, pos) < val )
			{
				player = m_BatterLineup[i];
				val = Vector3.Distance(m_BatterLineup[i].m_DefensePosition, pos);
			}
		}

		return player;
	}

	/// <summary>
	/// Advances the batting order and wraps 9 back to 0, so the tenth batter is slot 0 again.
	/// </summary>
	public void AddNextLineUp()
	{
		++m_CurrBatterLineUp;
		if ( m_CurrBatterLineUp == 9 )
			m_CurrBatterLineUp = 0;
	}
	
	/// <summary>
	/// Tells whether a bench batter can field a position. Card ID 0, or a failed table lookup,
	/// gives false. DH is always allowed, and catcher through right field read m_Position entries
	/// 0–7, where a positive entry allows it. The pitcher position and any other value return
	/// false.
	/// </summary>
	private bool CheckPositionDefence(BPLAYER_DEF_POSITION position, AISimulationPlayer batter )
	{
		if ( batter.GetPlayerCardInfo().GetCardID() <= 0 )
			return false;

		BPlayerPositionTBL positionTBL = (BPlayerPositionTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_POSITION_TBL );

		BPlayerPosition data = null;
		if ( !positionTBL.FindFromTBL((uint)batter.GetPlayerCardBaseInfo().GetBatterPositionID(), out data) )
			return false;

		switch ( position )
		{
			case BPLAYER_DEF_POSITION.eBPDP_DH :
				return true;
			case BPLAYER_DEF_POSITION.eBPDP_CATCHER :
				if ( data.m_Position[0] > 0 )
					return true;
				break;
			case BPLAYER_DEF_POSITION.eBPDP_1STBASE :
				if ( data.m_Position[1] > 0 )
					return true ;
				break;
			case BPLAYER_DEF_POSITION.eBPDP_2STBASE :
				if ( data.m_Position[2] > 0 )
					return true;
				break;
			case BPLAYER_DEF_POSITION.eBPDP_3STBASE :
				if ( data.m_Position[3] > 0 )
					return true;
				break;
			case BPLAYER_DEF_POSITION.eBPDP_SSMAN :
				if ( data.m_Position[4] > 0 )
					return true;
				break;
			case BPLAYER_DEF_POSITION.eBPDP_LFMAN :
				if ( data.m_Position[5] > 0 )
					return true;
				break;
			case BPLAYER_DEF_POSITION.eBPDP_CFMAN :
				if ( data.m_Position[6] > 0 )
					return true;
				break;
			case BPLAYER_DEF_POSITION.eBPDP_RFMAN :
				if ( data.m_Position[7] > 0 )
					return true;
				break;
		}

		return false;
	}

	/// <summary>
	/// Pinch-hit decision for the current batter. Each bench player who has not played and can
	/// field the batter's position is compared, by the stat split for the opposing pitcher's hand,
	/// against the current batter's stat times a revision factor. The best qualifying bench player
	/// replaces the batter; true means a swap happened.
	/// </summary>
	public bool ChangeBatter( bool LHandPitcher )
	{
		float banchStat = 0;
		float myStat = 0;

		AISimulationPlayer change = null;

		float maxStat = 0;

		int iMaxNum = 0;

		int nBatterNum = 0;
		// DH 체크
		if ( m_eLeague == TEAM_LEAGUE.NL )
		{
			// The NL scans six bench slots and never pinch-hits for slot 8, the pitcher's batting
			// slot; the AL scans five.
			nBatterNum = 6;
			if ( m_CurrBatterLineUp == 8 )
				return false;
		}
		else
			nBatterNum = 5;

		for ( int i = 0; i < nBatterNum; ++i )
		{

			// 스텟을 구해온다.	/ 출장 횟수는 일단 0으로 가정.
			// 우타를 상대한 경우 좌타 스텟	: 선수
			// 좌타를 상대한 경우 우타 스텟	: 선수
			if ( m_BatterSub[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0  &&
				 CheckPositionDefence((BPLAYER_DEF_POSITION)m_BatterLineup[m_CurrBatterLineUp].GetPlayerCardInfo().GetCurrGameDefensePosition(), m_BatterSub[i]) )
			{
				if ( LHandPitcher )
				{
					myStat		= m_BatterLineup[m_CurrBatterLineUp].GetPlayerCardBaseInfo().GetBatterStatLP();
					banchStat	= m_BatterSub[i].GetPlayerCardBaseInfo().GetBatterStatLP();
				}
				else
				{
					myStat		= m_BatterLineup[m_CurrBatterLineUp].GetPlayerCardBaseInfo().GetBatterStatRP();
					banchStat	= m_BatterSub[i].GetPlayerCardBaseInfo().GetBatterStatRP();
				}

				// The candidate must beat both the scaled current stat and the best so far. For
				// example, with myStat 50 and factor 1.2, a bench stat must exceed 60; with
				// candidates 62 and 70, the 70 is chosen. Because maxStat starts at 0, a stat of 0
				// or less is never picked.
				if ( banchStat > myStat * GlobalData.GetLevelManager().m_AISimulationData.GetData( AI_SIMULATION_DATA.eASD_BATTER_CHANGE_REVISION ) &&
						banchStat > maxStat )
				{
					change  = m_BatterSub[i];
					maxStat = banchStat;
					iMaxNum = i;
				}
			}
		}

		if ( change != null )
		{
			AISimulationPlayer middle = null;

			// The pinch hitter takes over the batter's game count, position, play order and field
			// coordinate, and the replaced batter moves into the freed bench slot with the same
			// play order.
			middle					= m_BatterLineup[m_CurrBatterLineUp];
			m_BatterLineup[m_CurrBatterLineUp]= m_BatterSub[iMaxNum];
			m_BatterLineup[m_CurrBatterLineUp].GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.GAMES, 1, false);
			m_BatterLineup[m_CurrBatterLineUp].GetPlayerCardInfo().SetCurrGameDefensePosition( middle.GetPlayerCardInfo().GetCurrGameDefensePosition() );
			m_BatterLineup[m_CurrBatterLineUp].GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = m_CurrBatterLineUp;
			m_BatterLineup[m_CurrBatterLineUp].m_DefensePosition = middle.m_DefensePosition;
			m_BatterSub[iMaxNum] = middle;
			m_BatterSub[iMaxNum].GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = m_CurrBatterLineUp;

			// Swaps are logged only for the own team or the team stored in g_OtherTeamUID.
			if ( m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID ||
				m_UID == GlobalData.g_OtherTeamUID )
			{
				string log = string.Format("AISIMULATIONTEAM CHANGEBATTER() : {0} / {1}", m_BatterSub[iMaxNum].GetPlayerCardInfo().GetCardID(), 
					m_BatterLineup[m_CurrBatterLineUp].GetPlayerCardInfo().GetCardID());
				GlobalData.GetLevelManager().ReportLogFile(log);
			}

			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Brings in a reliever. The requested slot is used when its pitcher has not appeared and has
	/// at least 30% stamina. Otherwise, the other relief slots are searched for a fallback. Returns
	/// true when a swap was made.
	/// </summary>
	public bool ChangePitcher( BPLAYER_RP_SLOT slot )
	{
		// 해당 슬롯이 출장 경력이 없고 체력이 30% 이상인 경우
		if ( m_PitcherSub[(int)slot].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0 && m_PitcherSub[(int)slot].GetPlayerCardInfo().GetCurrentStaminaRate() >= 0.3f )
		{
			AISimulationPlayer middle = null;

			middle					= m_Pitcher;
			m_Pitcher				= m_PitcherSub[(int)slot];
			m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.GAMES, 1);
			m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition( middle.GetPlayerCardInfo().GetCurrGameDefensePosition() );

			// The new pitcher's play order is the outgoing pitcher's plus one; for example, an
			// outgoing order of 8 gives the reliever order 9.
			int iUpdateOrder = middle.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder + 1;
			m_Pitcher.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = iUpdateOrder;
			
			m_Pitcher.m_DefensePosition = middle.m_DefensePosition;

			bool bFinishLineUp = false;
			// 투수가 지명타자 인지 확인하여 위치 변경
			bool bStart = middle.GetPlayerCardBaseInfo().IsPitcher();
			// DH 체크
			if ( m_eLeague == TEAM_LEAGUE.NL )
			{
				// 투수 교체가 아니면
				if ( !bStart )
				{
					// In the NL, when the outgoing player was not a pitcher by base info, a bench
					// pitcher is moved into the vacated relief slot, and the outgoing player takes
					// that bench slot.
					for( int i = 0; i < 6; ++i )
					{
						if ( m_BatterSub[i].GetPlayerCardBaseInfo().IsPitcher() )
						{
							bFinishLineUp = true;

							AISimulationPlayer middle2 = null;
							middle2	= m_BatterSub[i];
							m_BatterSub[i] = middle;
							m_PitcherSub[(int)slot] = middle2;
						}
					}

					// m_BatterLineup[8]=m_Pitcher에 넣기
				}

				// In the NL, the new pitcher also takes batting slot 8, whatever happened above.
				m_BatterLineup[8] = m_Pitcher;
			}

			// Otherwise the outgoing pitcher is parked in the vacated relief slot, so GetPlayer
			// and PlayerResult can still find and credit him.
			if ( !bFinishLineUp )
				m_PitcherSub[(int)slot] = middle;

			if ( m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID ||
				m_UID == GlobalData.g_OtherTeamUID )
			{
				string log = string.Format("AISIMULATIONTEAM CHANGEPITCHER() : {0} / {1}", m_PitcherSub[(int)slot].GetPlayerCardInfo().GetCardID(), 
					m_Pitcher.GetPlayerCardInfo().GetCardID());
				GlobalData.GetLevelManager().ReportLogFile(log);
			}
			
			return true;
		}
		else	// 투수 바꾸지 못하는 문제 수정
		{
			// 마운드에 서자마자 스테미나는 0 이다...
			if ( m_Pitcher.m_ReliefSlot == slot && m_Pitcher.GetPlayerCardInfo().GetCurrentStaminaRate() > 0 )
				return false;

			AISimulationPlayer change = null;
			float fStamina = 0;
			int nCnt = 0;

			// Fallback: picks, from relief slots 0–4, the unused card with the highest league
			// stamina. Stamina must be above zero because the comparison is strict against a start
			// of 0. The requested slot is skipped only once some candidate exists. For example, if
			// slot 2 is requested, slot 0 at 40 is chosen first, slot 2 is skipped, and slot 3 at
			// 60 replaces it.
			for(int i = 0; i <= 4; ++i)
			{
				if(i == (int)slot && change != null)
				{
					continue;
				}
								
				if ( m_PitcherSub[i].GetPlayerCardInfo().GetCardID() > 0 &&	// 카드 여부 체크하고 
					 m_PitcherSub[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0 &&	// 기록 체크하고
					 m_PitcherSub[i].GetPlayerCardInfo().GetCurrentLeagueStamina() > fStamina )	// 스태미나 체크하고 
				{
					change		= m_PitcherSub[i];
					fStamina	= m_PitcherSub[i].GetPlayerCardInfo().GetCurrentLeagueStamina();
					nCnt		= i;
				}
			}

			// 마무리 투수 체력 부족할 때 교체가 안되는 것을 방지
			if (change == null && 
				m_PitcherSub[5].GetPlayerCardInfo().GetCardID() > 0 &&	// 카드 여부 체크하고 
				m_PitcherSub[5].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0) 
			{
				// Slot 5 is taken as a last resort when no other candidate was found, provided it
				// holds a card that has not appeared; its stamina is not checked.
				change		= m_PitcherSub[5];
				nCnt		= 5;
			}

			if ( change != null )
			{
				AISimulationPlayer middle = null;

				middle					= m_Pitcher;
				// Same swap as the first branch: the new pitcher inherits play order plus one,
				// position and field coordinate, and the outgoing pitcher fills slot nCnt.
				m_Pitcher				= m_PitcherSub[nCnt];
				m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.GAMES, 1);
				int iUpdateOrder = middle.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder + 1;
				m_Pitcher.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = iUpdateOrder;
				m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition( middle.GetPlayerCardInfo().GetCurrGameDefensePosition() );
				m_Pitcher.m_DefensePosition = middle.m_DefensePosition;
				m_PitcherSub[nCnt] = middle;

				bool bFinishLineUp = false;
				bool bStart = middle.GetPlayerCardBaseInfo().IsPitcher();
				if ( m_eLeague == TEAM_LEAGUE.NL )
				{
					// 투수 교체가 아니면
					if ( !bStart )
					{
						for( int i = 0; i < 6; ++i )
						{
							if ( m_BatterSub[i].GetPlayerCardBaseInfo().IsPitcher() )
							{
								bFinishLineUp = true;

								AISimulationPlayer middle2 = null;
								middle2	= m_BatterSub[i];
								m_BatterSub[i] = middle;
								m_PitcherSub[nCnt] = middle2;
							}
						}
						// m_BatterLineup[8]=m_Pitcher에 넣기
					}

					m_BatterLineup[8] = m_Pitcher;
				}

				if ( !bFinishLineUp )
					m_PitcherSub[nCnt] = middle;

				if ( m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID ||
					m_UID == GlobalData.g_OtherTeamUID )
				{
					string log = string.Format("AISIMULATIONTEAM CHANGEPITCHER() : slot={0} {1} / {2}", nCnt.ToString(), m_PitcherSub[nCnt].GetPlayerCardInfo().GetCardID(), 
						m_Pitcher.GetPlayerCardInfo().GetCardID());
					GlobalData.GetLevelManager().ReportLogFile(log);
				}
				
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Draws only the lineup and the current pitcher; bench and relief players are not drawn.
	/// </summary>
	public void OnDrawGizmos()
	{
		for( int i = 0; i < 9; ++i )
		{
			m_BatterLineup[i].OnDrawGizmos();
		}

		m_Pitcher.OnDrawGizmos();
	}

	/// <summary>
	/// Reads the current pitcher, which after ChangePitcher is the reliever, not necessarily the
	/// starter.
	/// </summary>
	public uint GetPitcherID()
	{
		return m_Pitcher.GetPlayerCardInfo().GetCardID();
	}

	/// <summary>
	/// Returns m_Pitcher's card, so after a pitching change this is the reliever's card rather than
	/// the starter recorded in m_StartPitcher.
	/// </summary>
	public PlayerCard GetStartPitcher()
	{
		return m_Pitcher.GetPlayerCardInfo();
	}
	
	/// <summary>
	/// Builds a 7-entry list of the current pitcher followed by relief slots 0–5. Entry rot of that
	/// list goes to position 0, and entries 1–6 are copied to positions 1–6 unchanged. With rot 0
	/// the output equals the list.
	/// </summary>
	public void GetStartingPitcherCardList(out PlayerCard[] cardList, int rot )
	{
		List<PlayerCard> pitcherList = new List<PlayerCard>();

		pitcherList.Add(m_Pitcher.GetPlayerCardInfo());

		for(int i = 0; i < m_PitcherSub.Length; ++i)
		{
			pitcherList.Add(m_PitcherSub[i].GetPlayerCardInfo());
		}

		cardList = new PlayerCard[7];

		cardList[0] = pitcherList[rot];

		int nCount = 1;
		for (int i = 1; i < pitcherList.Count; i++ )
		{
			cardList[nCount] = pitcherList[i];
			nCount++;
		}
	}

	/// <summary>
	/// Returns the first pitcher, current or relief, whose today STARTING_COUNT is positive. While
	/// scanning, it sums pitch counts; if nobody threw a pitch, the current pitcher is returned;
	/// otherwise the result is null.
	/// </summary>
	public PlayerCard GetStartingPitcherCard()		// 선발의 카드 정보 얻기
	{
		List<AISimulationPlayer> list = new List<AISimulationPlayer>();

		list.Add(m_Pitcher);

		for ( int i = 0; i < m_PitcherSub.Length; ++i )
		{
			list.Add( m_PitcherSub[i] );
		}

		int nRot = 0;
		for ( int i = 0; i < list.Count; ++i )
		{
			if ( list[i].GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.STARTING_COUNT ) > 0 )
			{
				return list[i].GetPlayerCardInfo();
			}

			nRot +=  list[i].GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.PITCHCOUNT );
		}

		if ( nRot == 0 )					// 예외
		{
			return m_Pitcher.GetPlayerCardInfo();
		}

		return null;	// 신청한 선수 로스터 리스트에도 없는 상황.
	}

	/// <summary>
	/// IDs are returned in slot order, and blank slots contribute 0; the same holds for the two
	/// methods below.
	/// </summary>
	public void GetSubPitcherIDList(out uint[] cardList)
	{
		cardList = new uint[m_PitcherSub.Length];

		int nCount = 0;

		foreach(AISimulationPlayer ais in m_PitcherSub)
		{
			cardList[nCount++] = ais.GetPlayerCardInfo().GetCardID();
		}
	}

	public void GetSubBatterIDList(out uint[] cardList)
	{
		cardList = new uint[m_BatterSub.Length];

		int nCount = 0;

		foreach(AISimulationPlayer ais in m_BatterSub)
		{
			cardList[nCount++] = ais.GetPlayerCardInfo().GetCardID();
		}
	}

	public void GetBatterLineUpIDList(out uint[] cardList)
	{
		cardList = new uint[m_BatterLineup.Length];

		int nCount = 0;

		foreach(AISimulationPlayer ais in m_BatterLineup)
		{
			cardList[nCount++] = ais.GetPlayerCardInfo().GetCardID();
		}
	}
	
	/// <summary>
	/// Seven cards: the current pitcher first, then relief slots 0–5 in order.
	/// </summary>
	public void GetLineupPitcherList(out PlayerCard[] cardList)
	{
		int length = m_PitcherSub.Length + 1;
		cardList = new PlayerCard[length];

		for(int i = 0; i < length; ++i)
		{
			if ( i == 0 )
				cardList[i] = m_Pitcher.GetPlayerCardInfo();
			else
			{
				cardList[i] = m_PitcherSub[i-1].GetPlayerCardInfo();
			}
		}
	}

	/// <summary>
	/// Places each lineup or bench card at its stored batting order, DH or no-DH, rather than at
	/// its slot index. Cards with an order outside 0 to maxNum-1, card ID 0, a pitcher position or
	/// a negative position are skipped. Unused indices stay null, and a later card with the same
	/// order overwrites an earlier one.
	/// </summary>
	public void GetLineupRealBatterList(out PlayerCard[] cardList, BATTER_TYPE etype)
	{
		int maxNum = 0;

		if ( etype == BATTER_TYPE.DH )
		{
			maxNum = (int)BATTERLIST.AL_MAX;			// 14
		}
		else
		{
			maxNum = (int)BATTERLIST.NL_MAX;			// 15
		}

		cardList = new PlayerCard[maxNum];

		List<PlayerCard> list = new List<PlayerCard>();

		// 투수 제외
		for(int i = 0; i < m_BatterLineup.Length; ++i)
		{
			list.Add(m_BatterLineup[i].GetPlayerCardInfo());
		}

		for(int i = 0; i < m_BatterSub.Length; ++i)
		{
			list.Add(m_BatterSub[i].GetPlayerCardInfo());
		}

		int order = 0;
		int pos   = 0;
		for(int i = 0; i < list.Count; ++i)
		{
			if ( etype == BATTER_TYPE.DH )
			{
				order = list[i].GetBattingOrder();
				pos = list[i].GetDefensePosition();
			}
			else
			{
				order = list[i].GetNDHBattingOrder();
				pos  = list[i].GetNDHDefensePosition();
			}

			if ( order < 0 || maxNum <= order )
				continue;

			if ( list[i].GetCardID() == 0 )
				continue;

			if ( pos == (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER ||
				pos < 0 )
				continue;

			cardList[order] = list[i];
		}
	}

	/// <summary>
	/// DH: keeps lineup and bench cards whose batting order is below AL_MAX and copies the first
	/// AL_MAX of them, so at least that many must pass the filter or the list indexer throws.
	/// No-DH: the 9 lineup and 6 bench cards fill all 15 entries, and the last entry, bench slot 5,
	/// is then replaced by the current pitcher.
	/// </summary>
	public void GetLineupBatterList(out PlayerCard[] cardList, BATTER_TYPE etype)
	{
		int maxNum = 0;
		List<PlayerCard> list = new List<PlayerCard>();

		if ( etype == BATTER_TYPE.DH )
		{
			maxNum = (int)BATTERLIST.AL_MAX;
			cardList = new PlayerCard[maxNum];

			// 투수 제외
			for(int i = 0; i < m_BatterLineup.Length; ++i)
			{
				if ( m_BatterLineup[i].GetPlayerCardInfo().GetBattingOrder() < (int)BATTERLIST.AL_MAX )
					list.Add(m_BatterLineup[i].GetPlayerCardInfo());
			}

			for(int i = 0; i < m_BatterSub.Length; ++i)
			{
				if ( m_BatterSub[i].GetPlayerCardInfo().GetBattingOrder() < (int)BATTERLIST.AL_MAX )
					list.Add(m_BatterSub[i].GetPlayerCardInfo());
			}

			for(int i = 0; i < cardList.Length; ++i)
			{
				cardList[i] = list[i];
			}
		}
		else
		{
			maxNum = (int)BATTERLIST.NL_MAX;
			cardList = new PlayerCard[maxNum];

			for(int i = 0; i < m_BatterLineup.Length; ++i)
			{
				list.Add(m_BatterLineup[i].GetPlayerCardInfo());
			}

			for(int i = 0; i < 6; ++i)
			{
				list.Add(m_BatterSub[i].GetPlayerCardInfo());
			}

			for(int i = 0; i < cardList.Length; ++i)
			{
				cardList[i] = list[i];
			}

			cardList[maxNum-1] = m_Pitcher.GetPlayerCardInfo();
		}
	}

	/// <summary>
	/// Concatenates the 7 pitchers, the batter list for the given type and every non-null entry of
	/// m_StartPitcherList. For DH that is 7 + 14 + 4 = 25 cards, and a card can appear more than
	/// once.
	/// </summary>
	public void GetEquipPlayerList(out List<PlayerCard> nOutCardList, BATTER_TYPE etype)
	{
		nOutCardList = new List<PlayerCard>();

		// 투수.
		PlayerCard[] PitcherList = null;
		GetLineupPitcherList(out PitcherList);

		PlayerCard[] BatterList = null;
		GetLineupBatterList(out BatterList, etype);

		#region error
		if ( PitcherList.Length == 0 )
		{
			Debug.LogError( "ERROR NO PItcher " );
		}

		if ( PitcherList.Length == 0 )
		{
			Debug.LogError( "ERROR NO Batter " );
		}
		#endregion error

		for (int i = 0; i < PitcherList.Length; i++)
		{
			nOutCardList.Add(PitcherList[i]);
		}

		for (int i = 0; i < BatterList.Length; i++)
		{
			nOutCardList.Add(BatterList[i]);
		}

		if ( m_StartPitcherList != null )
		{
			for ( int i = 0; i < m_StartPitcherList.Length; ++i )
			{
				if ( m_StartPitcherList[i] != null )
					nOutCardList.Add( m_StartPitcherList[i] );
			}
		}
	}

	// 온나이트 게임에서 중복 uid가 나온다.
	public void GetUniqueEquipPlayerList(out List<PlayerCard> nOutCardList, BATTER_TYPE etype)
	{
		// Keeps the first card for each unique ID and preserves the order of GetEquipPlayerList,
		// using a linear scan per card.
		nOutCardList = new List<PlayerCard>();

		// 선수 중복 제거
		List<PlayerCard> EquipPlayerCardList = null;
		GetEquipPlayerList(out EquipPlayerCardList, etype);

		
		for(int i = 0; i < EquipPlayerCardList.Count; ++i)
		{
			bool bFindOverlapUID = true;
			for(int j = 0; j < nOutCardList.Count; ++j)
			{
				if(nOutCardList[j].GetUniqueID() == EquipPlayerCardList[i].GetUniqueID())
				{
					bFindOverlapUID = false;
					break;
				}
			}
			
			if(bFindOverlapUID)
				nOutCardList.Add(EquipPlayerCardList[i]);
		}
	}

	public StaffCard GetStaffCard()
	{
		return m_Staff;
	}

	/// <summary>
	/// Finds today's starter among the five starting-pitcher IDs and stores its index in
	/// MatchDayManager.nOrder. It collects the other pitchers and copies the first four IDs and
	/// enchant values into MatchDayManager's dummy arrays. Exactly one match is expected; if two
	/// IDs matched, fewer than four cards would remain and the second loop would index past the
	/// list.
	/// </summary>
	private void settingLinupSub4Matchday()
	{	
		PlayerCard card = m_Pitcher.GetPlayerCardInfo();
		uint[] pitcherList;
		GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingPitcherList( out pitcherList );

		List<PlayerCard> _Dummy = new List<PlayerCard>();
		for ( int i = 0; i < 5; ++i )
		{
			if ( pitcherList[i] == card.GetCardID() )
			{
				Singlton<MatchDayManager>.I.nOrder = i;
			}
			else
			{
				_Dummy.Add(GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetCardFromEquipPitcherCardList((int)pitcherList[i]));
			}
		}

		for ( int i = 0; i < 4; ++i )
		{
			Singlton<MatchDayManager>.I.nDummyCard[i] = (int)_Dummy[i].GetCardID();
			Singlton<MatchDayManager>.I.nDummyCardTraningPoint[i] = _Dummy[i].GetCurrentEnchant();
		}
	}

	/// <summary>
	/// Collects today's record for each unique card ID, taking the first occurrence in the order
	/// pitcher, relief, lineup, bench, so a card in two slots is counted once. It then passes the
	/// record of every card that appeared to the team totals of LeagueHandsPlayDataManager. The
	/// list keeps insertion order and the dictionary gives the lookup; a size mismatch is logged.
	/// </summary>
	public void CalOneGameRecord()
	{
		Dictionary<uint, PlayerRecord> dic = new Dictionary<uint, PlayerRecord>();
		List<uint> list = new List<uint>();

		PlayerRecord recordValue;
		recordValue = m_Pitcher.GetPlayerCardInfo().GetTodayRecord();
		dic.Add(m_Pitcher.GetPlayerCardInfo().GetUniqueID(), recordValue);
		list.Add(m_Pitcher.GetPlayerCardInfo().GetUniqueID());

		for(int i = 0; i < m_PitcherSub.Length; ++i)
		{
			PlayerRecord recordValue1;
			uint id = m_PitcherSub[i].GetPlayerCardInfo().GetUniqueID();
			PlayerRecord recordValue3 = m_PitcherSub[i].GetPlayerCardInfo().GetTodayRecord();
			if(!dic.TryGetValue(id, out recordValue1))
			{
				list.Add(id);
				dic.Add(id, recordValue3);
			}
		}

		for(int i = 0; i < m_BatterLineup.Length; ++i)
		{
			PlayerRecord recordValue2;
			uint id = m_BatterLineup[i].GetPlayerCardInfo().GetUniqueID();
			PlayerRecord recordValue4 = m_BatterLineup[i].GetPlayerCardInfo().GetTodayRecord();
			if(!dic.TryGetValue(id, out recordValue2))
			{
				list.Add(id);
				dic.Add(id, recordValue4);
			}
		}

		for(int i = 0; i < m_BatterSub.Length; ++i)
		{
			PlayerRecord recordValue1;
			uint id = m_BatterSub[i].GetPlayerCardInfo().GetUniqueID();
			PlayerRecord recordValue5 = m_BatterSub[i].GetPlayerCardInfo().GetTodayRecord();
			if(!dic.TryGetValue(id, out recordValue1))
			{
				list.Add(id);
				dic.Add(id, recordValue5);
			}
		}

		if ( list.Count != dic.Count )
		{
			Debug.LogError("<===========================ERROR================================>");
		}

		for (int i = 0; i < dic.Count; ++i )
		{
			if ( list.Count < i )
				break;
			PlayerRecord totalRecord;
			if ( dic.TryGetValue(list[i], out totalRecord) )
			{
				if ( totalRecord.m_Record[(int)PLAYERCARD_RECORD.GAMES] > 0 )
				{
					Singlton<LeagueHandsPlayDataManager>.I.SetTeamTotalData( totalRecord.m_Record );
				}
			}
		}
	}

	/// <summary>
	/// Reports stamina for pitchers who worked this game. The current pitcher is included if it
	/// threw a pitch. Relievers are included if their base info's main position is pitcher and they
	/// recorded an out, except when their unique ID equals the first entry already added. Stamina
	/// is cast to byte for the record.
	/// </summary>
	public List<CardGameRecordPitcher> GetPitcherStemina()
	{
		List<CardGameRecordPitcher> list = new List<CardGameRecordPitcher>();

		CardGameRecordPitcher card = new CardGameRecordPitcher();
		bool bAdd = false;

		if ( m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.PITCHCOUNT ) > 0 )
		{
			card.nCardUID = (int)m_Pitcher.GetPlayerCardInfo().GetUniqueID();
			card.btStamina = (byte)m_Pitcher.GetPlayerCardInfo().GetCurrentLeagueStamina();
			list.Add( card );
			bAdd = true;
		}
		
		for ( int i = 0; i < m_PitcherSub.Length; ++i )
		{
			CardGameRecordPitcher addCard = new CardGameRecordPitcher();
			BPlayerCardBaseInfo baseinfo = new BPlayerCardBaseInfo();
			baseinfo.initialize(m_PitcherSub[i].GetPlayerCardInfo().GetCardID());
			addCard.nCardUID = (int)m_PitcherSub[i].GetPlayerCardInfo().GetUniqueID();
			addCard.btStamina = (byte)m_PitcherSub[i].GetPlayerCardInfo().GetCurrentLeagueStamina();
			
			if ( baseinfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER )
			{
				PlayerRecord plyerRecord = m_PitcherSub[i].GetPlayerCardInfo().GetTodayRecord();
				if ( plyerRecord.m_Record[(int)PLAYERCARD_RECORD.OUTS] > 0 )
				{
					if ( bAdd )
					{
						if ( list[0].nCardUID != addCard.nCardUID )
							list.Add( addCard );
					}
					else
						list.Add( addCard );
				}
			}
		}

		return list;
	}
}
