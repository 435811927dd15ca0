/*
 * Builds and stores the two all-star rosters on a shared singleton. Each is held in arrays indexed
 * by team 0 or 1 and has nine starting batters, five bench batters, one starting pitcher and six
 * relief pitchers. Init allocates the cards unless the all-star data store has already been read,
 * and then loads that store. CaculatePlayer is also skipped once the store is read. It fills the
 * rosters either from a fixed table (CaculateTeamByTBL) or from each league's season rank list
 * (BatterCaculate, then PitcherCaculate). MyTeamCaculate then adds one of the user's own batters
 * and pitchers where the user's team has none, and the result is written back. Lookups by card ID
 * or slot, a stamina reset and an MVP ownership check all read the same arrays.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllStarManager : Singlton<AllStarManager> {

	public bool				bALHome = false;							// false 면 내가NL실 AL방문

	/// <summary>
	/// Starting batters as [team, slot], with nine slots per team. In every path of CaculatePlayer,
	/// bALHome is set to false, so team 0 is the AL side and team 1 is the NL side.
	/// </summary>
	public PlayerCard[,]	m_StartingBatterList = new PlayerCard[2, 9];
	public PlayerCard[]		m_StartingPitcherList = new PlayerCard[2];
	/// <summary>
	/// Bench batters as [team, slot]; BatterCaculate fills slots 0 to 4 in rank order and stops at
	/// five.
	/// </summary>
	public PlayerCard[,]	m_SubBatterList = new PlayerCard[2, 5];
	/// <summary>
	/// Relief pitchers as [team, slot]; PitcherCaculate fills slots 0 to 5 and stops at six.
	/// </summary>
	public PlayerCard[,]	m_SubPitcherList = new PlayerCard[2, 6];

	/// <summary>
	/// Loaded from PlayerPrefs in Init; only a stored value of exactly 1 (also the default when no
	/// key exists) gives true.
	/// </summary>
	public bool		bAllStarUniform = true;

	public static void Init()
	{
		int nUniform = PlayerPrefs.GetInt("AllstarUniform", 1);

		if (nUniform == 1)
		{
			I.bAllStarUniform = true;
		}
		else
		{
			I.bAllStarUniform = false;
		}

		// When the store was already read, the roster arrays are not allocated here. Every later
		// method calls members on each element, so the elements must already exist by then.
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_AllStarTeamDataDB.m_Read == true)
			return;

		// Allocates 2 × (9 + 5 + 1 + 6) = 42 cards before ReadData, so that the read has objects
		// to fill.
		for (int nTeam = 0; nTeam < 2; ++nTeam)
		{
			for (int i = 0; i < 9; ++i)
			{
				I.m_StartingBatterList[nTeam, i] = new PlayerCard();
			}
			for (int i = 0; i < 5; ++i)
			{
				I.m_SubBatterList[nTeam, i] = new PlayerCard();
			}
			I.m_StartingPitcherList[nTeam] = new PlayerCard();
			for (int i = 0; i < 6; ++i)
			{
				I.m_SubPitcherList[nTeam, i] = new PlayerCard();
			}
		}

		GlobalData.GetLevelManager().m_GameDataStorage.m_AllStarTeamDataDB.ReadData();
	}

	/// <summary>
	/// Returns 1 if the card ID is on the user's side and 0 if not. In an all-star league, the
	/// user's side is the all-star team of their own league: team 1 for NL and team 0 otherwise. In
	/// any other league type, the user's own card manager is searched instead.
	/// </summary>
	public static int CheckMyMvp(uint cardID)
	{
		LEAGUE_START_TYPE type = BLeagueStartTBL.GetLeagueType(LeagueManager.LeagueInfo.GetLeagueTotalCount());

		PlayerCard card = null;
		if (type == LEAGUE_START_TYPE.ALLSTAR)
		{
			TEAM_LEAGUE nLeague = Utility.GetLeague(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
			if (nLeague == TEAM_LEAGUE.NL)
			{
				card = GetPlayerCardByCardID(1, cardID);
			}
			else
			{
				card = GetPlayerCardByCardID(0, cardID);
			}
		}
		else
		{
			card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardtoCardID(cardID);
		}

		if (card != null)
		{
			return 1;
		}

		return 0;
	}

	/// <summary>
	/// Resets league stamina on all 21 cards of both teams; it needs every slot to be allocated.
	/// </summary>
	public static void RollBackStamina()
	{
		for (int team = 0; team < 2; ++team)
		{
			for (int i = 0; i < 9; ++i)
			{
				I.m_StartingBatterList[team, i].SetLeagueFullStamina();
			}

			for (int i = 0; i < 5; ++i)
			{
				I.m_SubBatterList[team, i].SetLeagueFullStamina();
			}
			I.m_StartingPitcherList[team].SetLeagueFullStamina();
			for (int i = 0; i < 6; ++i)
			{
				I.m_SubPitcherList[team, i].SetLeagueFullStamina();
			}
		}
	}

	/// <summary>
	/// Searches in a fixed order: starting batters, then bench batters, then the starting pitcher,
	/// then relief pitchers. It returns the first card whose ID matches, or null. If an ID appears
	/// twice, the slot that comes earlier in this order wins.
	/// </summary>
	public static PlayerCard GetPlayerCardByCardID(int teamtype, uint cardID)
	{
		for (int i = 0; i < 9; ++i)
		{
			if (I.m_StartingBatterList[teamtype, i].GetCardID()== cardID)
				return I.m_StartingBatterList[teamtype, i];
		}
		for (int i = 0; i < 5; ++i)
		{
			if (I.m_SubBatterList[teamtype, i].GetCardID() == cardID)
				return I.m_SubBatterList[teamtype,i];
		}
		if(I.m_StartingPitcherList[teamtype].GetCardID() == cardID)
			return I.m_StartingPitcherList[teamtype];

		for (int i = 0; i < 6; ++i)
		{
			if (I.m_SubPitcherList[teamtype, i].GetCardID() == cardID)
				return I.m_SubPitcherList[teamtype,i];
		}
		return null;
	}

	/// <summary>
	/// The index is ignored for the starting pitcher. Card types other than these four return null,
	/// and an index outside 0–8, 0–4 or 0–5 for the chosen array throws IndexOutOfRangeException.
	/// </summary>
	public static PlayerCard GetPlayerCard(TEAM_TYPE teamtype, BPLAYER_CARD_TYPE type, int index)
	{
		switch (type)
		{
			case BPLAYER_CARD_TYPE.ePT_STARTING_BATTER:
				return I.m_StartingBatterList[(int)teamtype, index];
			case BPLAYER_CARD_TYPE.ePT_STARTING_PITCHER:
				return I.m_StartingPitcherList[(int)teamtype];
			case BPLAYER_CARD_TYPE.ePT_SUB_PITCHER:
				return I.m_SubPitcherList[(int)teamtype, index];
			case BPLAYER_CARD_TYPE.ePT_SUB_BATTER:
				return I.m_SubBatterList[(int)teamtype, index];
		}		
		return null;
	}
	public static void Clear()
	{
		GlobalData.GetLevelManager().m_GameDataStorage.m_AllStarTeamDataDB.DeleteData();
	}
	/// <summary>
	/// Returns false without touching anything once the all-star store has been read, so the
	/// rosters are built only once per stored data set. Otherwise it always ends by writing the
	/// store and returning true.
	/// </summary>
	public static bool CaculatePlayer()
	{
		if(GlobalData.GetLevelManager().m_GameDataStorage.m_AllStarTeamDataDB.m_Read == true)
			return false;

		LEAGUE_START_TYPE type = BLeagueStartTBL.GetLeagueType(LeagueManager.LeagueInfo.GetLeagueTotalCount());
		TEAM_LEAGUE nLeague = Utility.GetLeague(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
		// In an all-star league the rosters come straight from the team table. Note that the write
		// happens here and the method returns before reaching the final write below.
		if (type == LEAGUE_START_TYPE.ALLSTAR)
		{
			AllStarManager.CaculateTeamByTBL();
			AllStarManager.I.bALHome = false;
			GlobalData.GetLevelManager().m_GameDataStorage.m_AllStarTeamDataDB.WriteData();
			// bALHome is false, so an AL user passes false and an NL user passes true to
			// SetMyHomeGround.
			if (nLeague == TEAM_LEAGUE.AL)
			{
				GlobalData.SetMyHomeGround(AllStarManager.I.bALHome);				
			}
			else
			{
				GlobalData.SetMyHomeGround(!AllStarManager.I.bALHome);	
			}

			return true;
		}
		else
		{
			AllStarManager.I.bALHome = false;	
			if (nLeague == TEAM_LEAGUE.AL)
			{
				GlobalData.SetMyHomeGround(AllStarManager.I.bALHome);				
			}
			else
			{
				GlobalData.SetMyHomeGround(!AllStarManager.I.bALHome);	
			}
			List<PlayerCard> rankList = null;
			// Rank lists are refreshed before either league's list is fetched, so both selections
			// use the same updated ranking.
			LeagueManager.LeagueInfo.GetLeagueRank().UpdatePlayerRankList();
			
			LeagueManager.LeagueInfo.GetLeagueRank().SeasonGPRankComparer(TEAM_LEAGUE.AL, out rankList);
			// With bALHome false, the AL ranking fills team 0. The last argument is true only when
			// the ranking belongs to the user's own league, which turns on the cap on the user's
			// own cards.
			if (AllStarManager.I.bALHome == true)
			{
				AllStarManager.BatterCaculate(1, rankList,nLeague == TEAM_LEAGUE.AL? true : false);
				AllStarManager.PitcherCaculate(1, rankList, nLeague == TEAM_LEAGUE.AL ? true : false);
				
			}
			else
			{
				AllStarManager.BatterCaculate(0, rankList, nLeague == TEAM_LEAGUE.AL ? true : false);
				AllStarManager.PitcherCaculate(0, rankList, nLeague == TEAM_LEAGUE.AL ? true : false);
			}
			rankList = null;
			LeagueManager.LeagueInfo.GetLeagueRank().SeasonGPRankComparer(TEAM_LEAGUE.NL, out rankList);
			// With bALHome false, the NL ranking fills team 1.
			if (AllStarManager.I.bALHome == true) // 1 : AL , 0 : NL
			{
				AllStarManager.BatterCaculate(0,rankList, nLeague == TEAM_LEAGUE.NL?true : false);
				AllStarManager.PitcherCaculate(0,rankList, nLeague == TEAM_LEAGUE.NL ? true : false);
			}
			else
			{
				AllStarManager.BatterCaculate(1,rankList, nLeague == TEAM_LEAGUE.NL ? true : false);
				AllStarManager.PitcherCaculate(1,rankList, nLeague == TEAM_LEAGUE.NL ? true : false);
			}
			// Picks the team built from the user's league ranking: with bALHome false, AL maps to
			// 0 and NL to 1. MyTeamCaculate must run after both leagues are filled, because it
			// counts the cards that are already placed.
			if (AllStarManager.I.bALHome == true) // 1 : AL , 0 : NL
			{
				if (nLeague == TEAM_LEAGUE.AL)
				{
					AllStarManager.MyTeamCaculate(1);
				}
				else
				{
					AllStarManager.MyTeamCaculate(0);
				}
			}
			else
			{
				if (nLeague == TEAM_LEAGUE.AL)
				{
					AllStarManager.MyTeamCaculate(0);
				}
				else
				{
					AllStarManager.MyTeamCaculate(1);
				}
			}
		}
		GlobalData.GetLevelManager().m_GameDataStorage.m_AllStarTeamDataDB.WriteData();
		return true;
	}

	/// <summary>
	/// Copies each team's fixed lineup from the all-star team table. The table is keyed by league
	/// enum + 1 and by league level + 1. With bALHome true, camp 0 takes the NL row and camp 1 the
	/// AL row; with bALHome false, the order is reversed.
	/// </summary>
	public static void CaculateTeamByTBL()
	{
		BPlayerCard RowCard;

		for (int CampIdx = 0; CampIdx < 2; ++CampIdx)
		{
			AllStar_TeamInfo RowTeam;

			if (AllStarManager.I.bALHome == true)
			{
				if (CampIdx == 0)
				{
					RowTeam = BAllStarGame_TeamTBL.GetAllStarTeam((int)TEAM_LEAGUE.NL + 1, (int)LeagueManager.LeagueInfo.GetLeagueLevel() + 1);
				}
				else
				{
					RowTeam = BAllStarGame_TeamTBL.GetAllStarTeam((int)TEAM_LEAGUE.AL + 1, (int)LeagueManager.LeagueInfo.GetLeagueLevel() + 1);
				}
			}
			else
			{
				if (CampIdx == 0)
				{
					RowTeam = BAllStarGame_TeamTBL.GetAllStarTeam((int)TEAM_LEAGUE.AL + 1, (int)LeagueManager.LeagueInfo.GetLeagueLevel() + 1);
				}
				else
				{
					RowTeam = BAllStarGame_TeamTBL.GetAllStarTeam((int)TEAM_LEAGUE.NL + 1, (int)LeagueManager.LeagueInfo.GetLeagueLevel() + 1);
				}				
			}
			uint nCardUid = RowTeam.m_StartingPitcher;
			RowCard = BPlayerCardTBL.GetCard(nCardUid);
			I.m_StartingPitcherList[CampIdx].Clear();
			I.m_StartingPitcherList[CampIdx].SetCardID(RowCard.m_UID);
			I.m_StartingPitcherList[CampIdx].SetPlayerID(RowCard.m_PlayerUID);

			I.m_StartingPitcherList[CampIdx].SetCurrGameDefensePosition((int)BPLAYER_DEF_POSITION.eBPDP_PITCHER);
			I.m_StartingPitcherList[CampIdx].ClearRecord();

			// A fresh base-info object is built for each card, and it supplies that card's random
			// condition, team number and league stamina (its common strength).
			BPlayerCardBaseInfo playerBaseInfo = new BPlayerCardBaseInfo();
			playerBaseInfo.initialize(RowCard.m_UID);
			I.m_StartingPitcherList[CampIdx].SetCondition(playerBaseInfo.GetRandomCondition());
			I.m_StartingPitcherList[CampIdx].SetTeamID((byte)playerBaseInfo.GetTeamNo());

			I.m_StartingPitcherList[CampIdx].SetLeagueStamina(playerBaseInfo.GetCommonStrength());
			I.m_StartingPitcherList[CampIdx].SetFullStamina();

			for (int i=0; i < 9; ++i)
			{
				nCardUid = RowTeam.m_StartingBatterLineUp[i];
				RowCard = BPlayerCardTBL.GetCard(nCardUid);

				I.m_StartingBatterList[CampIdx, i].Clear();
				I.m_StartingBatterList[CampIdx, i].SetCardID(RowCard.m_UID);
				I.m_StartingBatterList[CampIdx, i].SetPlayerID(RowCard.m_PlayerUID);
				// Batting order is 1-based here (1 to 9), while the array slot is 0-based.
				I.m_StartingBatterList[CampIdx, i].SetBattingOrder(i + 1);
				I.m_StartingBatterList[CampIdx,i].ClearRecord();

				playerBaseInfo = new BPlayerCardBaseInfo();
				playerBaseInfo.initialize(RowCard.m_UID);
				I.m_StartingBatterList[CampIdx, i].SetCondition(playerBaseInfo.GetRandomCondition());

				I.m_StartingBatterList[CampIdx, i].SetCurrGameDefensePosition((int)RowTeam.m_BatterPosition[i]);

				I.m_StartingBatterList[CampIdx, i].SetLeagueStamina(playerBaseInfo.GetCommonStrength());
				I.m_StartingBatterList[CampIdx, i].SetFullStamina();
				I.m_StartingBatterList[CampIdx, i].SetTeamID((byte)playerBaseInfo.GetTeamNo());

			}

			for (int i=0; i < 5; ++i)
			{
				nCardUid = RowTeam.m_SubBatter[i];
				RowCard = BPlayerCardTBL.GetCard(nCardUid);

				I.m_SubBatterList[CampIdx, i].Clear();
				I.m_SubBatterList[CampIdx, i].SetCardID(RowCard.m_UID);
				I.m_SubBatterList[CampIdx, i].SetPlayerID(RowCard.m_PlayerUID);

				// Bench batters get no defensive position until they enter the game. Unlike the
				// other three groups, their records are not cleared here.
				I.m_SubBatterList[CampIdx, i].SetCurrGameDefensePosition((int)BPLAYER_DEF_POSITION.eBPDP_NONE);

				playerBaseInfo = new BPlayerCardBaseInfo();
				playerBaseInfo.initialize(RowCard.m_UID);
				I.m_SubBatterList[CampIdx, i].SetTeamID((byte)playerBaseInfo.GetTeamNo());
				I.m_SubBatterList[CampIdx, i].SetCondition(playerBaseInfo.GetRandomCondition());

				I.m_SubBatterList[CampIdx, i].SetLeagueStamina(playerBaseInfo.GetCommonStrength());
				I.m_SubBatterList[CampIdx, i].SetFullStamina();
			}

			for (int i=0; i < 6; ++i)
			{
				nCardUid = RowTeam.m_SubPitcher[i];
				RowCard = BPlayerCardTBL.GetCard(nCardUid);

				I.m_SubPitcherList[CampIdx, i].Clear();
				I.m_SubPitcherList[CampIdx, i].SetCardID(RowCard.m_UID);
				I.m_SubPitcherList[CampIdx, i].SetPlayerID(RowCard.m_PlayerUID);

				I.m_SubPitcherList[CampIdx, i].SetCurrGameDefensePosition((int)BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER);
				I.m_SubPitcherList[CampIdx, i].ClearRecord();

				playerBaseInfo = new BPlayerCardBaseInfo();
				playerBaseInfo.initialize(RowCard.m_UID);
				I.m_SubPitcherList[CampIdx, i].SetCondition(playerBaseInfo.GetRandomCondition());
				I.m_SubPitcherList[CampIdx, i].SetLeagueStamina(playerBaseInfo.GetCommonStrength());
				I.m_SubPitcherList[CampIdx, i].SetFullStamina();
				I.m_SubPitcherList[CampIdx, i].SetTeamID((byte)playerBaseInfo.GetTeamNo());
			}
		}
	}

	/// <summary>
	/// Works on one team. If none of that team's starting or bench batters belong to the user, it
	/// puts one of the user's equipped batters in. Likewise, if none of its pitchers belong to the
	/// user, it puts one of the user's equipped pitchers in. Ownership is tested by each card's
	/// unique ID, and duplicates are tested by the player UID from the card table.
	/// </summary>
	static void MyTeamCaculate(int index)
	{
		int nCount = 0;

		for (int i = 0; i < 9; ++i)
		{
			if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsPlayerCardoUID(I.m_StartingBatterList[index, i].GetUniqueID())==true)
				nCount++;
		}
		for (int i = 0; i < 5; ++i)
		{
			if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsPlayerCardoUID(I.m_SubBatterList[index, i].GetUniqueID()) == true)
				nCount++;
		}

		BPlayerCard card = null;
		BPlayerCard FindCard = null;
		BPlayerCardTBL tblPlayerCard = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		int nHighGongRate = 0;
		int nTempRate = 0;
		int nIndex = 0;
		if (nCount == 0)
		{
			PlayerCard[] MyBatterList;
			GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList(out MyBatterList);	

			for (int i = 0; i < MyBatterList.Length; ++i)
			{
				nTempRate = MyBatterList[i].GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT);
				
				// The comparison is strict and the running best starts at 0, so only totals above
				// 0 qualify and ties keep the earlier card. For example, totals 3, 7, 7 pick index
				// 1.
				if (nHighGongRate < nTempRate)
				{
					bool bFind = false;
					tblPlayerCard.FindFromTBL(MyBatterList[i].GetCardID(), out FindCard);

					// A candidate is rejected if the same player is already a starter on this
					// team, even under a different card. Bench batters are not checked.
					for (int j = 0; j < 9; ++j)
					{
						tblPlayerCard.FindFromTBL(I.m_StartingBatterList[index, j].GetCardID(), out card);
						if (FindCard.m_PlayerUID == card.m_PlayerUID)
						{
							Debug.LogError("선수가같음");
							bFind = true;
						}

					}
					if (bFind == true)
					{
						continue;
					}
					nHighGongRate = nTempRate;
					nIndex = i;
				}
			}

			for (int j = 0; j < 9; ++j)
			{
				// The chosen batter replaces the starter who plays his defense position in this
				// game (not the designated hitter, whose own position may be the same). If no
				// starter plays it, nothing changes.
				if(I.m_StartingBatterList[index,j].GetCurrGameDefensePosition()== MyBatterList[nIndex].GetDefensePosition())
				{
					I.m_StartingBatterList[index, j].SetCardInfo(MyBatterList[nIndex]);
					I.m_StartingBatterList[index, j].SetCopyRecord(MyBatterList[nIndex]);
					I.m_StartingBatterList[index, j].SetCurrGameDefensePosition(MyBatterList[nIndex].GetDefensePosition()); 
					I.m_StartingBatterList[index, j].SetLeagueFullStamina();
					break;
				}
			}
		}

		nCount = 0;
		// An index of -1 marks "no pitcher chosen", which the check after the loop relies on.
		nIndex = -1;
		if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsPlayerCardoUID(I.m_StartingPitcherList[index].GetUniqueID()) == true)
			nCount++;

		for (int i = 0; i < 6; ++i)
		{
			if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsPlayerCardoUID(I.m_SubPitcherList[index, i].GetUniqueID()) == true)
				nCount++;
		}

		// Drawn before the ownership count, so it is drawn even when no swap follows. A value of 0
		// replaces the starting pitcher; any other value n replaces relief slot n - 1.
		int nRandType = NGUITools.RandomRange(0, 5);
		// Starting at -1000 lets cards with zero or negative totals qualify, unlike the batter
		// search above.
		nHighGongRate = -1000;
		if (nCount == 0)
		{
			PlayerCard[] MyCardList;
			GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out MyCardList);
			for (int i = 0; i < MyCardList.Length; ++i)
			{
				nTempRate = MyCardList[i].GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT);
				if (nHighGongRate < nTempRate)
				{
					bool bFind = false;
					tblPlayerCard.FindFromTBL(MyCardList[i].GetCardID(), out FindCard);

					for (int j = 0; j < 6; ++j)
					{
						tblPlayerCard.FindFromTBL(I.m_SubPitcherList[index, j].GetCardID(), out card);
						if (FindCard.m_PlayerUID == card.m_PlayerUID)
						{
							Debug.LogError("선수가같음2");
							bFind = true;
						}

					}
					tblPlayerCard.FindFromTBL(I.m_StartingPitcherList[index].GetCardID(), out card);
					if (FindCard.m_PlayerUID == card.m_PlayerUID)
					{
						Debug.LogError("선수가같음3");
						bFind = true;
					}
					if (bFind == true)
					{
						continue;
					}
					nHighGongRate = nTempRate;
					nIndex = i;
				}
			}

			if (nIndex >= 0)
			{
				if (nRandType == 0)
				{
					I.m_StartingPitcherList[index].SetCardInfo(MyCardList[nIndex]);
					I.m_StartingPitcherList[index].SetCopyRecord(MyCardList[nIndex]);
					I.m_StartingPitcherList[index].SetCurrGameDefensePosition((int)BPLAYER_DEF_POSITION.eBPDP_PITCHER);
					I.m_StartingPitcherList[index].SetLeagueFullStamina();
				}
				else 
				{
					I.m_SubPitcherList[index, nRandType - 1].SetCardInfo(MyCardList[nIndex]);
					I.m_SubPitcherList[index, nRandType - 1].SetCopyRecord(MyCardList[nIndex]);
                    I.m_SubPitcherList[index, nRandType - 1].SetCurrGameDefensePosition((int)BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER);
					I.m_SubPitcherList[index, nRandType - 1].SetLeagueFullStamina();
				}
			}
		}
	}

	/// <summary>
	/// Returns -1 when the checked card is not the user's. Otherwise it returns how many cards in
	/// the list are the user's, so an empty list gives 0.
	/// </summary>
	static int CheckMyTeamCount(List<PlayerCard> Batter, PlayerCard checkcard)
	{
		int nMyTeamCount = 0;

		if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsPlayerCardoUID(checkcard.GetUniqueID()) == false)
		{			
			return -1;
		}

		for (int i = 0; i < Batter.Count; ++i)
		{
			if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsPlayerCardoUID(Batter[i].GetUniqueID()) == true)
				nMyTeamCount++;
		}
		return nMyTeamCount;
	}

	/// <summary>
	/// Two cards count as duplicates when their table rows share a player UID, even if their card
	/// IDs differ. An empty list returns false.
	/// </summary>
	static bool CheckDuplicate(List<PlayerCard> list, PlayerCard Card)
	{
		BPlayerCard card;
		BPlayerCard Findcard;
		BPlayerCardTBL tblPlayerCard = (BPlayerCardTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
		tblPlayerCard.FindFromTBL(Card.GetCardID(), out card);
		for (int i = 0; i < list.Count; ++i)
		{
			tblPlayerCard.FindFromTBL(list[i].GetCardID(), out Findcard);
			if (card.m_PlayerUID == Findcard.m_PlayerUID)
			{
				Debug.LogError("선수가같음");
				return true;
			}

		}
		return false;
	}
	/// <summary>
	/// Fills one team from a league ranking in three passes: one starter per position, then one
	/// designated hitter, then up to five bench batters. Cards are placed by walking rankList in
	/// order, so cards nearer the front are chosen first.
	/// </summary>
	static void BatterCaculate(int idx, List<PlayerCard> rankList, bool myteam = false)
	{
		int nCount = 0;
		int nHighRank = 0;
		List<PlayerCard> newCardList = new List<PlayerCard>();
		int[] nCatcherIndex = new int[8];
		int nMyTeamCount = 0;
		int nDefPos = 0;
		// Covers each position value from catcher up to 9. For each position it takes the first
		// card in the ranking that plays it and is neither over the user's-card cap nor a player
		// already picked.
		for (BPLAYER_DEF_POSITION pos = BPLAYER_DEF_POSITION.eBPDP_CATCHER; (int)pos < 10; pos++)
		{
			for (int i = 0; i < rankList.Count; ++i)
			{
				nDefPos = rankList[i].GetDefensePosition();
				if (nDefPos == (int)pos)
				{
					// The counter is incremented whenever one of the user's cards is met, even if
					// that card is later rejected as a duplicate. The first two pass and every
					// later one is skipped. The same counter carries on into the bench pass.
					if(myteam == true && GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsPlayerCardoUID(rankList[i].GetUniqueID()) == true)
					{
						nMyTeamCount++;
						if(nMyTeamCount >= 3)
							continue;
					}
					if (CheckDuplicate(newCardList, rankList[i]))
					{
						continue;
					}
					newCardList.Add(rankList[i]);
					// This sets the position on the rank-list card object itself, before it is
					// copied into a roster slot.
					rankList[i].SetCurrGameDefensePosition(rankList[i].GetDefensePosition());
					// Records the rank index of each pick so the designated-hitter pass can skip
					// cards already taken.
					nCatcherIndex[nCount] = i;
					nCount++;
					if (nHighRank < i)
					{
						nHighRank = i;
					}
					break;
				}
			}
		}
		for (int i = 0; i < rankList.Count; ++i)
		{
			bool bIsSame = true;
			for (int j = 0; j < 8; ++j)
			{
				if (nCatcherIndex[j] == i)
				{
					bIsSame = false;
					break;
				}
			}
			nDefPos = rankList[i].GetDefensePosition();
			// Pitchers and relief pitchers are never chosen as the designated hitter.
			if (bIsSame && nDefPos != (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER && nDefPos != (int)BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER)
			{
				if (CheckDuplicate(newCardList, rankList[i]))
				{
					continue;
				}
				// The extra batter is the designated hitter.
				rankList[i].SetCurrGameDefensePosition((int)BPLAYER_DEF_POSITION.eBPDP_DH);
				newCardList.Add(rankList[i]);
				break;
			}
		}
		BPlayerCard card;
		BPlayerCard Findcard;
		for (int i = 0; i < newCardList.Count; ++i)
		{
			// The card's own batting order picks the slot. A value outside 0–8 falls back to slot
			// 0.
			int index = newCardList[i].GetBattingOrder();

			if (index > 8 || index < 0)
			{
				index = 0;
			}

			// Only slots whose card ID is 0 are filled. If the preferred slot is taken, the card
			// goes to the first empty slot; if all nine are taken, the card is not placed.
			if (I.m_StartingBatterList[idx, index].GetCardID() == 0)
			{
				I.m_StartingBatterList[idx, index].SetCardInfo(newCardList[i]);
				I.m_StartingBatterList[idx,index].SetCopyRecord(newCardList[i]);
				I.m_StartingBatterList[idx, index].SetLeagueFullStamina();
			}
			else
			{
				for (int j = 0; j < 9; ++j)
				{
					if (I.m_StartingBatterList[idx, j].GetCardID() == 0)
					{
						I.m_StartingBatterList[idx, j].SetCardInfo(newCardList[i]);
						I.m_StartingBatterList[idx, j].SetCopyRecord(newCardList[i]);
						I.m_StartingBatterList[idx, j].SetLeagueFullStamina();
						break;
					}
				}
			}
		}
		int nSubCount = 0;
		bool bFind = false;
		//sub
		for (int i = 0; i < rankList.Count; ++i)
		{
			bFind = false;


			if (myteam == true && GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsPlayerCardoUID(rankList[i].GetUniqueID()) == true)
			{
				nMyTeamCount++;
				if(nMyTeamCount >= 3)
					continue;
			}

			nDefPos = rankList[i].GetDefensePosition();
			if (nDefPos == (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER || nDefPos == (int)BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER)
			{
				continue;
			}

			// The bench pass checks each card against the starters and the designated hitter by
			// player UID, so a player already starting is never on the bench.
			BPlayerCardTBL tblPlayerCard = (BPlayerCardTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
			tblPlayerCard.FindFromTBL(rankList[i].GetCardID(), out Findcard);
			for (int j = 0; j < newCardList.Count; ++j)
			{
				tblPlayerCard.FindFromTBL(newCardList[j].GetCardID(), out card);
				if (card.m_PlayerUID == Findcard.m_PlayerUID)
				{
					bFind = true;
					break;
				}
			}

			if (bFind)
				continue;

			I.m_SubBatterList[idx, nSubCount].SetCardInfo(rankList[i]);
			I.m_SubBatterList[idx, nSubCount].SetCopyRecord(rankList[i]);
			I.m_SubBatterList[idx, nSubCount].SetLeagueFullStamina();
			nSubCount++;

			if (5 <= nSubCount)
			{
				break;
			}
		}
	}

	/// <summary>
	/// Picks the starting pitcher, then up to six relief pitchers, from one league ranking.
	/// </summary>
	static void PitcherCaculate(int idx, List<PlayerCard> rankList, bool myteam = false)
	{
		int n = 0;
		int nDefPos = 0;
		for (int i = 0; i < rankList.Count; ++i)
		{
			nDefPos = rankList[i].GetDefensePosition();
			if (nDefPos == (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER)
			{
			
				BPlayerCardBaseInfo playerBaseInfo = new BPlayerCardBaseInfo();
				playerBaseInfo.initialize(rankList[i].GetCardID());
				// The starter must have a defense position of pitcher and a base-info sub position
				// of starting pitcher. The first such card in rankList wins, and n is set to the
				// index just after it.
				if (playerBaseInfo.GetSubPosition() == BPLAYER_SUB_POSITION.eBPP_SPITCHER)
				{
					I.m_StartingPitcherList[idx].SetCardInfo(rankList[i]);
					I.m_StartingPitcherList[idx].SetCopyRecord(rankList[i]);
					I.m_StartingPitcherList[idx].SetLeagueFullStamina();
                    I.m_StartingPitcherList[idx].SetCurrGameDefensePosition((int)BPLAYER_DEF_POSITION.eBPDP_PITCHER);

					n = i+1;
					break;
				}	
			}
		}


		int nSubCount = 0;
		int nMyTeamCount = 0;
		BPlayerCard card;
		BPlayerCard subCard;
		BPlayerCard Findcard;
		BPlayerCardTBL tblPlayerCard = (BPlayerCardTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);

		// If no starter was found, n stays 0 and the slot keeps whatever card it held before. That
		// card is then the one relief candidates are compared against.
		tblPlayerCard.FindFromTBL(I.m_StartingPitcherList[idx].GetCardID(), out card);

		// Relief candidates are taken only from after the starter's rank index, so pitchers ranked
		// above the starter are not considered. Both pitchers and relief pitchers qualify.
		for (int i = n; i < rankList.Count; ++i)
		{
			nDefPos = rankList[i].GetDefensePosition();
			if (nDefPos == (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER || nDefPos == (int)BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER)
			{
				if(myteam == true && GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsPlayerCardoUID(rankList[i].GetUniqueID()) == true)
				{
					nMyTeamCount++;
					// Here the check is "greater than 3", so up to three of the user's cards pass,
					// one more than in the batter passes. A card counts toward the cap even if it
					// is later rejected as the starter's player or as a repeat.
					if(nMyTeamCount>3)
						continue;
				}

				tblPlayerCard.FindFromTBL(rankList[i].GetCardID(), out Findcard);
				if (Findcard.m_PlayerUID == card.m_PlayerUID)
				{
					continue;
				}

				bool bFind = false;
				// Only the slots filled so far in this call are compared, so a player can appear
				// in the relief list at most once.
				for (int j = 0; j < nSubCount; ++j)
				{
					tblPlayerCard.FindFromTBL(I.m_SubPitcherList[idx, j].GetCardID(), out subCard);
					if (Findcard.m_PlayerUID == subCard.m_PlayerUID)
					{
						bFind = true;
						break;
					}
				}

				if (bFind)
					continue;

				I.m_SubPitcherList[idx, nSubCount].SetCardInfo(rankList[i]);
				I.m_SubPitcherList[idx, nSubCount].SetCopyRecord(rankList[i]);
				I.m_SubPitcherList[idx, nSubCount].SetCurrGameDefensePosition((int)BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER);
				I.m_SubPitcherList[idx, nSubCount].SetLeagueFullStamina();
				nSubCount++;

				if (6 <= nSubCount)
				{
					break;
				}
			}
		}
	}
}
