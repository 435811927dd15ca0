/*
 * Builds the post-game record tables for the player's team from the AI league simulation: one row
 * grid for batters and one for pitchers, with a toggle choosing which list is visible. Awake finds
 * the two groups and the toggle by scene name and labels their column titles. The first OnEnter
 * runs InitData once, which takes the all-star or the regular path. Both paths read starters from
 * the first nine lineup slots, place substitutes by today's play order, then collect, sort and
 * list the pitchers who played. SettingBatterList fills the lineup that the regular path uses to
 * order batter rows, so it only matters if called before that first OnEnter.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueMatchResultScene_PlayerRecordGroup : MonoBehaviour
{
	public UIGrid m_PitcherListGrid;
	public UIScrollView m_PitcherListPanel;
	public UIGrid m_BatterListGrid;
	public UIScrollView m_BatterListPanel;
	
	/// <summary>
	/// Found by global name in Awake, so each name must exist exactly once in the loaded scene for
	/// the right object to be picked.
	/// </summary>
	GameObject m_PitcherListGroup;
	GameObject m_BatterListGroup;
	UIToggle m_PitcherToggleBtn;
	
	/// <summary>
	/// Guards InitData so rows are built on the first OnEnter only; InitData appends rows without
	/// removing earlier ones, so clearing this flag would list everyone twice.
	/// </summary>
	public bool m_bInit;
	
	/// <summary>
	/// Card IDs appended by SettingBatterList; while empty, SetTodayPlayerRecord skips its
	/// lineup-matching pass and lists batters in plain slot order.
	/// </summary>
	List<int> m_BatterLineup = new List<int>();
		
	void Awake()
	{
		m_PitcherListGroup = GameObject.Find( "PitcherListGroup" );
		m_BatterListGroup = GameObject.Find( "BatterListGroup" );
		
		m_PitcherToggleBtn = GameObject.Find( "TogglePitcher" ).GetComponent<UIToggle>();
		
		// Must follow the two finds above, because the title setter reads both group fields.
		SetPlayerListTitleText();
	}		
	
	public void OnEnter()
	{
		gameObject.SetActive( true );
		
		if( !m_bInit )
		{
			m_bInit = true;
			InitData();
		}
	}
	
	/// <summary>
	/// The simulation manager is read from the same storage path that SetTodayPlayerRecord uses
	/// again, so both refer to the same teams.
	/// </summary>
	void InitData()
	{
		AISimulationManager simul = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
				
		if( LeagueManager.LeagueInfo.IsAllStarGame() )
		{
			SetAllStarTodayPlayerRecord( simul );
		}
		else
		{
			SetTodayPlayerRecord( simul );
		}
		
		// Both groups are switched on before rows are built; SetActivePlayerRecord then leaves
		// only the one chosen by the toggle on and repositions both grids.
		m_BatterListGroup.gameObject.SetActive( true );
		m_PitcherListGroup.gameObject.SetActive( true );
		SetActivePlayerRecord();
	}
	
	public void OnExit()
	{
		gameObject.SetActive( false );
	}

	/// <summary>
	/// A toggle value of true shows the pitcher list and hides the batter list; false does the
	/// reverse.
	/// </summary>
	public void SetActivePlayerRecord()
	{
		m_PitcherListGroup.SetActive( m_PitcherToggleBtn.value );
		m_BatterListGroup.SetActive( !m_PitcherToggleBtn.value );
		
		RepositionPlayerList();
	}
	
	/// <summary>
	/// Picks the player's all-star team slot from its league and which league is home. An AL team
	/// takes slot 1 only when AL is home; any other league takes slot 1 only when AL is not home
	/// and uses the no-DH lineup. Example: an NL team with bALHome false gives slot 1 and NONEDH.
	/// </summary>
	void SetAllStarTodayPlayerRecord( AISimulationManager simul )
	{
		AISimulationTeam		aiSimulTeam = null;
		
		TEAM_LEAGUE teamLeague = Utility.GetLeague( GlobalData.g_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID );
		
		int teamResourceSlotID = 0;
		BATTER_TYPE batterType = BATTER_TYPE.DH;
		if( teamLeague == TEAM_LEAGUE.AL )
		{
			if( Singlton<AllStarManager>.I.bALHome == true )
				teamResourceSlotID = 1;
		}
		else
		{
			if( Singlton<AllStarManager>.I.bALHome == false )
				teamResourceSlotID = 1;			
			batterType = BATTER_TYPE.NONEDH;
		}
				
		aiSimulTeam = simul.m_Team[ teamResourceSlotID ];

		PlayerCard[] playerCards = null;
		aiSimulTeam.GetLineupBatterList( out playerCards, batterType );

		// In a no-DH lineup the ninth slot is overwritten with the starting pitcher, who is then
		// skipped as a batter below because IsPitcher is true.
		if( batterType == BATTER_TYPE.NONEDH )
			playerCards[8] = aiSimulTeam.GetStartingPitcherCard();
		
		//타자
		for( int i = 0 ; i < 9 ;++i )
		{
			// Starters with no game today get no row, and their substitutes are skipped too
			// because the inner loop is never reached.
			if( playerCards[i].GetTodayRecordValue( PLAYERCARD_RECORD.GAMES ) <= 0 )
				continue;
			
			if( playerCards[i].IsPitcher() == false )
				AddBatterList( playerCards[i], (i+1).ToString() );
			
			// Slots from 9 on hold substitutes; each non-pitcher whose play order equals the
			// zero-based slot i is listed right under that starter with a dash. Example: i = 2
			// gives the starter row "3", then every substitute with play order 2.
			for( int j = 9 ; j < playerCards.Length ; ++j )
			{
				if( i == playerCards[j].GetTodayRecord().m_PlayOrder &&
					playerCards[j].IsPitcher() == false )
				{
					AddBatterList( playerCards[j], "-" );
				}
			}
		}
		
		//오늘 뛴 등판 투수 평소 등판 순서대로 리스팅
		List<PitcherRecordSortClass> tmpPitcherList = new List<PitcherRecordSortClass>();
		
		// Keeps the starting pitcher from being added twice when he also appears in the substitute
		// array.
		bool isStartPitcherInSub = false;
		
		for( int j = 0 ; j < aiSimulTeam.m_PitcherSub.Length ; ++j )
		{
			if( aiSimulTeam.m_PitcherSub[j].GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.GAMES ) > 0 )
			{
				if( aiSimulTeam.m_PitcherSub[j].GetPlayerCardInfo().GetCardID() == aiSimulTeam.m_Pitcher.GetPlayerCardInfo().GetCardID() )
					isStartPitcherInSub = true;
				
				PitcherRecordSortClass temp = new PitcherRecordSortClass();
				temp.Pitcher = aiSimulTeam.m_PitcherSub[j].GetPlayerCardInfo();
				tmpPitcherList.Add( temp );
			}
		}
		
		if( aiSimulTeam.m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.GAMES ) > 0 &&
			isStartPitcherInSub == false )
		{
			PitcherRecordSortClass temp = new PitcherRecordSortClass();
			temp.Pitcher = aiSimulTeam.m_Pitcher.GetPlayerCardInfo();
			tmpPitcherList.Add( temp );
		}
		
		tmpPitcherList.Sort( new PlayerOrderCompare() );
		
		for( int i = 0 ; i < tmpPitcherList.Count ; ++i )
		{
			// Pitchers who batted today also get a batter row, appended after all position
			// players; AddBatterList shows "P" as their rank.
			if( tmpPitcherList[i].Pitcher.GetTodayRecordValue( PLAYERCARD_RECORD.BATS ) > 0 )
				AddBatterList( tmpPitcherList[i].Pitcher, "P" );			
			// The pitcher list's rank is the one-based position after sorting, so numbering
			// follows PlayerOrderCompare.
			AddPitcherList( tmpPitcherList[i].Pitcher, i+1, aiSimulTeam.m_StartPitcher );
		}
		
		RepositionPlayerList();
	}
	
	void SetTodayPlayerRecord( AISimulationManager simul )
	{
		PlayerCard[] playerCards = null;
		BATTER_TYPE batterType = BATTER_TYPE.DH;
		
		TEAM_TYPE teamType = TEAM_TYPE.eTM_AWAY;
		
		// The team is the home side when the player's team UID matches simulation team 1,
		// otherwise the away side.
		if( GlobalData.g_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID == simul.m_Team[1].m_UID )
			teamType = TEAM_TYPE.eTM_HOME;
		
		AISimulationTeam		aiSimulTeam = simul.m_Team[ (int)teamType ];

		if( aiSimulTeam.m_eLeague == TEAM_LEAGUE.NL )
			batterType = BATTER_TYPE.NONEDH;

		// Same team object as aiSimulTeam, reached again through the global storage path.
		GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Team[ (int)teamType ].GetLineupBatterList( out playerCards, batterType );
		if( batterType == BATTER_TYPE.NONEDH )
			playerCards[8] = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Team[ (int)teamType ].GetStartingPitcherCard();
	
		//타자
		bool bSortSucess = false;
		// Lineup-matching pass, used only when SettingBatterList supplied card IDs.
		if( m_BatterLineup.Count > 0 )
		{
			int batterCount = 0;
			// Rows already in the grid are counted here, so the trimming below removes only rows
			// added by this pass.
			int firstBatterRow = m_BatterListGrid.transform.childCount;
			bSortSucess = true;
			for( int i = 0 ; i < 9 ;++i )
			{
				if( playerCards[i].GetTodayRecordValue( PLAYERCARD_RECORD.GAMES ) <= 0 )
					continue;
				
				int tempPlayOrderNum = 0;
				uint tempUniqueID = 0; 
								
				for( int j = 9 ; j < playerCards.Length ; ++j )
				{
					// For each substitute of slot i, every lineup ID is checked. A match lists the
					// substitute with the batting number i+1 and records him; reaching the last ID
					// without matching him lists him with a dash, but only if he had at-bats.
					// Example: a slot-3 substitute in the lineup gets "4", and the starter then
					// gets a dash.
					for( int k = 0 ; k < m_BatterLineup.Count ; ++k )
					{					
						if( i == playerCards[j].GetTodayRecord().m_PlayOrder &&
							playerCards[j].IsPitcher() == false )
						{
							if( m_BatterLineup[k] == playerCards[j].GetCardID() )
							{								
								AddBatterList( playerCards[j], (i+1).ToString() );
								tempPlayOrderNum = i + 1;
								tempUniqueID = playerCards[j].GetCardID();
								batterCount++;
							}
							else if( k == m_BatterLineup.Count -1 )
							{
								// The unique-ID check stops a substitute matched earlier in this
								// lineup scan from also getting a dash row.
								if( tempUniqueID != playerCards[j].GetCardID() && playerCards[j].GetTodayRecordValue( PLAYERCARD_RECORD.BATS ) > 0 )
								{
									// A substitute with defense position 100 borrows the position
									// text of the starter one slot up; AddBatterList only uses
									// that text when the position is 100.
									if( playerCards[j].GetCurrGameDefensePosition() == 100 && i > 0 )
										AddBatterList( playerCards[j], "-", Utility.GetDefPositionString((BPLAYER_DEF_POSITION)playerCards[i-1].GetCurrGameDefensePosition() ) );
									else
										AddBatterList( playerCards[j], "-" );
									batterCount++;
								}
							}
						}
						
					}
				}				
				
				// Starters are added after their substitutes here, unlike the fallback order; a
				// starter keeps the number i+1 unless a lineup substitute already took it.
				if( playerCards[i].IsPitcher() == false )
				{
					if( tempPlayOrderNum == i+1 )
					{
						AddBatterList( playerCards[i], "-".ToString() );
						batterCount++;
					}
					else
					{
						AddBatterList( playerCards[i], (i+1).ToString() );
						batterCount++;
					}
				}
			}
			
			// If fewer than 9 batter rows were counted, the listing below is also used. Rows
			// already added here are removed first, so no row is repeated.
			if( batterCount < 9 )
			{
				bSortSucess = false;
				for( int c = m_BatterListGrid.transform.childCount - 1 ; c >= firstBatterRow ; --c )
				{
					Transform row = m_BatterListGrid.transform.GetChild( c );
					// Destroy only takes effect at the end of the frame, so detaching first
					// removes the row from the grid's children before fallback rows are added and
					// repositioned.
					row.parent = null;
					Destroy( row.gameObject );
				}
			}
		}
		

		if( bSortSucess == false )
		{
			// Fallback listing, identical to the all-star batter loop: starter first, then dashed
			// non-pitcher substitutes with matching play order.
			for( int i = 0 ; i < 9 ;++i )
			{
				if( playerCards[i].GetTodayRecordValue( PLAYERCARD_RECORD.GAMES ) <= 0 )
					continue;
				
				if( playerCards[i].IsPitcher() == false )
					AddBatterList( playerCards[i], (i+1).ToString() );
				
				for( int j = 9 ; j < playerCards.Length ; ++j )
				{
					if( i == playerCards[j].GetTodayRecord().m_PlayOrder &&
						playerCards[j].IsPitcher() == false )
					{
						AddBatterList( playerCards[j], "-" );
					}
				}
			}
		}
		
		if( playerCards.Length == 0 )
			Debug.LogError("ERROR ! 경기 뛴 타자가 없당");
		
		//오늘 뛴 등판 투수 평소 등판 순서대로 리스팅
		List<PitcherRecordSortClass> tmpPitcherList = new List<PitcherRecordSortClass>();
		
		bool isStartPitcherInSub = false;
		
		// The pitcher listing works as in the all-star path: substitutes who played, plus the
		// starter if not already among them, sorted and then added.
		for( int j = 0 ; j < aiSimulTeam.m_PitcherSub.Length ; ++j )
		{
			if( aiSimulTeam.m_PitcherSub[j].GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.GAMES ) > 0 )
			{
				if( aiSimulTeam.m_PitcherSub[j].GetPlayerCardInfo().GetCardID() == aiSimulTeam.m_Pitcher.GetPlayerCardInfo().GetCardID() )
					isStartPitcherInSub = true;
				
				PitcherRecordSortClass temp = new PitcherRecordSortClass();
				temp.Pitcher = aiSimulTeam.m_PitcherSub[j].GetPlayerCardInfo();
				tmpPitcherList.Add( temp );
			}
		}
		
		if( aiSimulTeam.m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.GAMES ) > 0 &&
			isStartPitcherInSub == false )
		{
			PitcherRecordSortClass temp = new PitcherRecordSortClass();
			temp.Pitcher = aiSimulTeam.m_Pitcher.GetPlayerCardInfo();
			tmpPitcherList.Add( temp );
		}
		
		tmpPitcherList.Sort( new PlayerOrderCompare() );
		
		for( int i = 0 ; i < tmpPitcherList.Count ; ++i )
		{
			if( tmpPitcherList[i].Pitcher.GetTodayRecordValue( PLAYERCARD_RECORD.BATS ) > 0 )
				AddBatterList( tmpPitcherList[i].Pitcher, "P" );
			
			AddPitcherList( tmpPitcherList[i].Pitcher, i+1, aiSimulTeam.m_StartPitcher );
		}
		
		RepositionPlayerList();
	}
	
	/// <summary>
	/// Both groups share the same child label names, so one prefab layout serves both lists; only
	/// Record1 to Record6 differ. Must run after both group fields are set.
	/// </summary>
	void SetPlayerListTitleText()
	{
		//타자
		m_BatterListGroup.transform.FindChild( "PlayerRecordTitle_Rank" ).GetComponent<UILabel>().text = BCommonStringTBL.GetStringG( (uint)BCommonStringType.BCOMMON_1009060_BATTINGORDER );
		m_BatterListGroup.transform.FindChild( "PlayerRecordTitle_Position" ).GetComponent<UILabel>().text = BCommonStringTBL.GetStringG( (uint)BCommonStringType.BCOMMON_1009061_POSITIONORDER );
		m_BatterListGroup.transform.FindChild( "PlayerRecordTitle_Name" ).GetComponent<UILabel>().text = BCommonStringTBL.GetStringG( (uint)BCommonStringType.BCOMMON_1009062_PLAYERORDER );
		m_BatterListGroup.transform.FindChild( "PlayerRecordTitle_Record1" ).GetComponent<UILabel>().text = BCommonStringTBL.GetStringG( (uint)BCommonStringType.BCOMMON_1009063_ATBATORDER );//ATBAT
		m_BatterListGroup.transform.FindChild( "PlayerRecordTitle_Record2" ).GetComponent<UILabel>().text = BCommonStringTBL.GetStringG( (uint)BCommonStringType.BCOMMON_1009064_HITORDER );//HIT
		m_BatterListGroup.transform.FindChild( "PlayerRecordTitle_Record3" ).GetComponent<UILabel>().text = BCommonStringTBL.GetStringG( (uint)BCommonStringType.BCOMMON_1009065_RUNORDER );//RUN
		m_BatterListGroup.transform.FindChild( "PlayerRecordTitle_Record4" ).GetComponent<UILabel>().text = BCommonStringTBL.GetStringG( (uint)BCommonStringType.BCOMMON_1009066_RBIORDER );//RBI
		m_BatterListGroup.transform.FindChild( "PlayerRecordTitle_Record5" ).GetComponent<UILabel>().text = BCommonStringTBL.GetStringG( (uint)BCommonStringType.BCOMMON_1009067_HRORDER );//HR
		m_BatterListGroup.transform.FindChild( "PlayerRecordTitle_Record6" ).GetComponent<UILabel>().text = BCommonStringTBL.GetStringG( (uint)BCommonStringType.BCOMMON_1009068_STOLENBASEORDER );//STOLEN BASE
		m_BatterListGroup.transform.FindChild( "PlayerRecordTitle_Record7" ).GetComponent<UILabel>().text = BCommonStringTBL.GetStringG( (uint)BCommonStringType.BCOMMON_1015044_EXP );
				
		//투수
		m_PitcherListGroup.transform.FindChild( "PlayerRecordTitle_Rank" ).GetComponent<UILabel>().text = BCommonStringTBL.GetStringG( (uint)BCommonStringType.BCOMMON_1009060_BATTINGORDER );
		m_PitcherListGroup.transform.FindChild( "PlayerRecordTitle_Position" ).GetComponent<UILabel>().text = BCommonStringTBL.GetStringG( (uint)BCommonStringType.BCOMMON_1009061_POSITIONORDER );
		m_PitcherListGroup.transform.FindChild( "PlayerRecordTitle_Name" ).GetComponent<UILabel>().text = BCommonStringTBL.GetStringG( (uint)BCommonStringType.BCOMMON_1009062_PLAYERORDER );
		m_PitcherListGroup.transform.FindChild( "PlayerRecordTitle_Record1" ).GetComponent<UILabel>().text = BCommonStringTBL.GetStringG( (uint)BCommonStringType.BCOMMON_1009069_INNING );//INNING
		m_PitcherListGroup.transform.FindChild( "PlayerRecordTitle_Record2" ).GetComponent<UILabel>().text = BCommonStringTBL.GetStringG( (uint)BCommonStringType.BCOMMON_1009070_LOSERUNORDER );//실점
		m_PitcherListGroup.transform.FindChild( "PlayerRecordTitle_Record3" ).GetComponent<UILabel>().text = BCommonStringTBL.GetStringG( (uint)BCommonStringType.BCOMMON_1009071_STRIKEOUTORDER );//K(SO)
		m_PitcherListGroup.transform.FindChild( "PlayerRecordTitle_Record4" ).GetComponent<UILabel>().text = BCommonStringTBL.GetStringG( (uint)BCommonStringType.BCOMMON_1009072_FOURBASEORDER );//4구
		m_PitcherListGroup.transform.FindChild( "PlayerRecordTitle_Record5" ).GetComponent<UILabel>().text = BCommonStringTBL.GetStringG( (uint)BCommonStringType.BCOMMON_1009073_HITORDER );//피안타
		m_PitcherListGroup.transform.FindChild( "PlayerRecordTitle_Record6" ).GetComponent<UILabel>().text = BCommonStringTBL.GetStringG( (uint)BCommonStringType.BCOMMON_1009074_HRORDER );//HR
		m_PitcherListGroup.transform.FindChild( "PlayerRecordTitle_Record7" ).GetComponent<UILabel>().text = BCommonStringTBL.GetStringG( (uint)BCommonStringType.BCOMMON_1015044_EXP );
	}
	
	/// <summary>
	/// Instantiates one row prefab under the batter grid and fills its labels from today's record
	/// of the card. bat is the rank text unless the card's main position is pitcher, in which case
	/// "P" is shown. position replaces the defense position text only when that position value is
	/// 100.
	/// </summary>
	void AddBatterList( PlayerCard card, string bat, string position = "" )
	{		
		GameObject go = Instantiate( Resources.Load( "UI/League/LeagueMatchResult/LeaguePlayerRecordListItem" ) ) as GameObject;
		go.transform.parent = m_BatterListGrid.transform;
		// Reparenting keeps the world transform, so the local scale is reset to one to undo the
		// parent's scale.
		go.transform.localScale = Vector3.one;
		
		BPlayerCardBaseInfo playerCard = new BPlayerCardBaseInfo();
		playerCard.initialize( card.GetCardID() );
		
		bool bHavePlayerCard = false;
		// Ownership is looked up by unique ID and pitcher flag; cards the team does not own show
		// the Record7 label instead of experience bars.
		bHavePlayerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.DoIHaveThisCard( card.GetUniqueID(), card.IsPitcher() );
		
		if( playerCard.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER )
			go.transform.FindChild( "Rank" ).GetComponent<UILabel>().text = "P";
		else
			go.transform.FindChild( "Rank" ).GetComponent<UILabel>().text = bat;
			
		go.transform.FindChild( "Name" ).GetComponent<UILabel>().text = playerCard.GetName();
			
		go.transform.FindChild( "Position" ).GetComponent<UILabel>().text = Utility.GetDefPositionString( (BPLAYER_DEF_POSITION)card.GetCurrGameDefensePosition() );
		if( card.GetCurrGameDefensePosition() == 100 )
			go.transform.FindChild( "Position" ).GetComponent<UILabel>().text = position;
		
		go.transform.FindChild( "Record1" ).GetComponent<UILabel>().text = card.GetTodayRecord().GetAB().ToString();
		go.transform.FindChild( "Record2" ).GetComponent<UILabel>().text = card.GetTodayRecord().GetHits().ToString();
		go.transform.FindChild( "Record3" ).GetComponent<UILabel>().text = card.GetTodayRecordValue( PLAYERCARD_RECORD.RUNS ).ToString();
		go.transform.FindChild( "Record4" ).GetComponent<UILabel>().text = card.GetTodayRecordValue( PLAYERCARD_RECORD.RBI ).ToString();
		go.transform.FindChild( "Record5" ).GetComponent<UILabel>().text = card.GetTodayRecordValue( PLAYERCARD_RECORD.HOMERUN ).ToString();
		go.transform.FindChild( "Record6" ).GetComponent<UILabel>().text = card.GetTodayRecordValue( PLAYERCARD_RECORD.STEAL_SUCCESS ).ToString();
    	// Bronze or unowned cards show the Record7 column as the prefab sets it, with both
    	// experience sliders hidden.
    	if( card.GetKind() == PLAYERCARD_KIND.BRONZE || bHavePlayerCard == false )
    	{
			go.transform.FindChild( "DefaultExp" ).gameObject.SetActive( false );
			go.transform.FindChild( "AddExp" ).gameObject.SetActive( false );

			go.transform.FindChild( "Record7" ).gameObject.SetActive( true );
    	}
    	else
    	{
			go.transform.FindChild( "Record7" ).gameObject.SetActive( false );

			go.transform.FindChild( "DefaultExp" ).gameObject.SetActive( true );
			go.transform.FindChild( "AddExp" ).gameObject.SetActive( true );      	
    		
    		// AddExp shows the current experience rate, and DefaultExp shows the old experience
    		// divided by the max, so both bars are drawn as fractions of the same max.
    		go.transform.FindChild( "AddExp" ).GetComponent<UISlider>().value = card.GetCurrentExpRate();
    		
    		float defExp = card.m_OldCurrentExp / card.GetMaxExp();
    		go.transform.FindChild( "DefaultExp" ).GetComponent<UISlider>().value = defExp;
    		
    		// When the old experience already reached the max, the ratio is at least 1 and the
    		// Full marker on AddExp is shown.
    		if( defExp >= 1 )
    		{
    			go.transform.FindChild( "AddExp" ).FindChild( "Full" ).gameObject.SetActive( true );    			
    		}
    		else
    		{
    			go.transform.FindChild( "AddExp" ).FindChild( "Full" ).gameObject.SetActive( false );
    		}
    	}	
	}
	
	/// <summary>
	/// Builds one pitcher row: order is the rank shown, and the position text comes from the card's
	/// pitcher slot.
	/// </summary>
	void AddPitcherList( PlayerCard card, int order, uint startPitcher )
	{
		GameObject go = Instantiate( Resources.Load( "UI/League/LeagueMatchResult/LeaguePlayerRecordListItem" ) ) as GameObject;
		go.transform.parent = m_PitcherListGrid.transform;
		go.transform.localScale = Vector3.one;
		
		BPlayerCardBaseInfo playerCard = new BPlayerCardBaseInfo();
		playerCard.initialize( card.GetCardID() );
				
		go.transform.FindChild( "Rank" ).GetComponent<UILabel>().text = order.ToString();
			
		go.transform.FindChild( "Name" ).GetComponent<UILabel>().text = playerCard.GetName();

		if( startPitcher == card.GetCardID() )
		{
			go.transform.FindChild( "Position" ).GetComponent<UILabel>().text = Utility.GetPitcherPositionString( card.GetPitcherSlot() );
		}
		else
			go.transform.FindChild( "Position" ).GetComponent<UILabel>().text = Utility.GetPitcherPositionString( card.GetPitcherSlot() );
		
		// Innings are derived from today's recorded outs by Utility.GetInningText.
		go.transform.FindChild( "Record1" ).GetComponent<UILabel>().text = Utility.GetInningText( card.GetTodayRecordValue( PLAYERCARD_RECORD.OUTS ) );
		go.transform.FindChild( "Record2" ).GetComponent<UILabel>().text = card.GetTodayRecordValue( PLAYERCARD_RECORD.P_RUNS ).ToString();
		go.transform.FindChild( "Record3" ).GetComponent<UILabel>().text = card.GetTodayRecordValue( PLAYERCARD_RECORD.P_STRIKEOUTS ).ToString();
		// The walks column adds balls and hit-by-pitch counts; for example 3 and 1 show as 4.
		go.transform.FindChild( "Record4" ).GetComponent<UILabel>().text = (card.GetTodayRecordValue( PLAYERCARD_RECORD.P_BALLS ) + card.GetTodayRecordValue( PLAYERCARD_RECORD.P_HITBYPITCH )).ToString();
		go.transform.FindChild( "Record5" ).GetComponent<UILabel>().text = card.GetTodayRecordValue( PLAYERCARD_RECORD.P_HITS ).ToString();
		go.transform.FindChild( "Record6" ).GetComponent<UILabel>().text = card.GetTodayRecordValue( PLAYERCARD_RECORD.P_HOMERUN ).ToString();
    	
    	// Unlike batter rows, only the bronze kind hides the experience bars here; ownership is
    	// not checked.
    	if( card.GetKind() == PLAYERCARD_KIND.BRONZE )
    	{
			go.transform.FindChild( "DefaultExp" ).gameObject.SetActive( false );
			go.transform.FindChild( "AddExp" ).gameObject.SetActive( false );

			go.transform.FindChild( "Record7" ).gameObject.SetActive( true );
    	}
    	else
    	{
			go.transform.FindChild( "Record7" ).gameObject.SetActive( false );

			go.transform.FindChild( "DefaultExp" ).gameObject.SetActive( true );
			go.transform.FindChild( "AddExp" ).gameObject.SetActive( true );      	
    		
    		go.transform.FindChild( "AddExp" ).GetComponent<UISlider>().value = card.GetCurrentExpRate();
    		
    		float defAdd = card.m_OldCurrentExp / card.GetMaxExp();
    		go.transform.FindChild( "DefaultExp" ).GetComponent<UISlider>().value = defAdd;    		

    		if( defAdd >= 1 )
    		{
    			go.transform.FindChild( "AddExp" ).FindChild( "Full" ).gameObject.SetActive( true );    			
    		}
    		else
    		{
    			go.transform.FindChild( "AddExp" ).FindChild( "Full" ).gameObject.SetActive( false );
    		}
    	}
	}
	
	/// <summary>
	/// Reposition lays out the rows just added, and ResetPosition returns each scroll view to its
	/// start so a rebuilt list is not left scrolled.
	/// </summary>
	void RepositionPlayerList()
	{
		m_PitcherListGrid.Reposition();
		m_PitcherListPanel.ResetPosition();
		
		m_BatterListGrid.Reposition();
		m_BatterListPanel.ResetPosition();
	}
	
	/// <summary>
	/// Appends without clearing, so repeated calls add the IDs again; IDs are only read when
	/// InitData runs on the first OnEnter.
	/// </summary>
	public void SettingBatterList( List<int> inputBatterList )
	{
		for( int i = 0 ; i < inputBatterList.Count ; ++i )
		{
			m_BatterLineup.Add( inputBatterList[i] );			
		}
	}
}
