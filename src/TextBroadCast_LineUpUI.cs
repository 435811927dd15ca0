/*
 * Fills a two-team lineup panel with nine batters and a pitcher per side, each with name, order
 * and grade icon, plus team names, colours, logos and deck-name labels, and marks the current
 * batter. Initialize caches the row widgets and must run first. OnEnter calls SetLineup to fill
 * both sides from the simulation teams, then SetLineUp to show only the batting side's panel and
 * record m_bTop, which SetCurBatter reads to pick which side to highlight. Deck names depend on
 * battle mode and on IsMyHomeGround, and team visuals differ for league all-star games.
 */
using UnityEngine;
using System.Text;




/// <summary>
/// The team-header widgets below are assigned in the inspector; the row widgets are found by name
/// in Initialize.
/// </summary>
class TextBroadCast_LineUpUI : MonoBehaviour
{
	public GameObject HomeLineUp;
	public GameObject AwayLineUp;

	/// <summary>
	/// Nine entries per side, indexed by zero-based batting order.
	/// </summary>
	UILabel[] m_HomeLineUpBatterName = new UILabel[9];
	UILabel[] m_HomeLineUpBatterOrder = new UILabel[9];
	UISprite[] m_HomeLineUpBatterGrade = new UISprite[9];

	UILabel   m_HomeLineUpPitcherName;
	UILabel   m_HomeLineUpPitcherPos;
	UISprite  m_HomeLineUpPitcherGrade;
	
	/// <summary>
	/// Highlight backgrounds; after SetCurBatter at most one across both sides is active.
	/// </summary>
	GameObject[] m_HomeLineUpSelect = new GameObject[9];

	
	UILabel[] m_AwayLineUpBatterName = new UILabel[9];
	UILabel[] m_AwayLineUpBatterOrder = new UILabel[9];
	UISprite[] m_AwayLineUpBatterGrade = new UISprite[9];
	
	UILabel   m_AwayLineUpPitcherName;
	UILabel   m_AwayLineUpPitcherPos;
	UISprite  m_AwayLineUpPitcherGrade;
	
	GameObject[] m_AwayLineUpSelect = new GameObject[9];
	
	public GameObject HomeTeamColorGroup;
	public UILabel HomeTeamName;
	public UISprite HomeTeamColor;
	public UISprite HomeTeamColor2;
    public UITexture HomeTeamLogo;

	public GameObject HomeTeamPlayerIcon;
	
	public GameObject AwayTeamColorGroup;
	public UILabel AwayTeamName;
	public UISprite AwayTeamColor;


	public UISprite AwayTeamColor2;

	public UITexture AwayTeamLogo;
	public GameObject AwayTeamPlayerIcon;

	public GameObject m_HomeTeamDeckName;
	public GameObject m_AwayTeamDeckName;

	/// <summary>
	/// True while the away panel is shown; only SetLineUp writes it.
	/// </summary>
	bool m_bTop = false;
	

	public void Initialize()
	{
		// Home rows are found globally by the names HomeBatter1 to HomeBatter9, which
		// GameObject.Find reaches only while they are active.
		for( int i = 0 ; i < 9 ; ++i )
		{
			GameObject Obj = GameObject.Find("HomeBatter" + (i+1).ToString() );
			m_HomeLineUpBatterName[i]	= Obj.transform.Find("BatterName").GetComponent<UILabel>();
			m_HomeLineUpBatterOrder[i]	= Obj.transform.Find("BatterOrder").GetComponent<UILabel>();
			m_HomeLineUpSelect[i]		= Obj.transform.Find("BatterSelectBg").gameObject;
			m_HomeLineUpBatterGrade[i]	= Obj.transform.Find("BatterGrade").GetComponent<UISprite>();
		}
		
		m_HomeLineUpPitcherName = GameObject.Find("HomePitcherName").GetComponent<UILabel>();
		m_HomeLineUpPitcherPos  = GameObject.Find("HomePitcherPos").GetComponent<UILabel>();
		m_HomeLineUpPitcherGrade  = GameObject.Find("HomePitcherGrade").GetComponent<UISprite>();
		
		for( int i = 0 ; i < 9 ; ++i )
		{
			// Away rows are searched under AwayLineUp with Transform.Find, which also finds
			// inactive children, using the names Batter1 to Batter9.
			Transform Obj				= AwayLineUp.transform.Find("Batter" + (i+1).ToString() );
			m_AwayLineUpBatterName[i]   = Obj.Find("BatterName").GetComponent<UILabel>();
			m_AwayLineUpBatterOrder[i]  = Obj.Find("BatterOrder").GetComponent<UILabel>();
			m_AwayLineUpBatterGrade[i]  = Obj.Find("BatterGrade").GetComponent<UISprite>();
			m_AwayLineUpSelect[i]		= Obj.Find("BatterSelectBg").gameObject;
		}
		{
			Transform Obj           = AwayLineUp.transform.Find("Pitcher");
			m_AwayLineUpPitcherName = Obj.Find("PitcherName").GetComponent<UILabel>();
			m_AwayLineUpPitcherPos  = Obj.Find("PitcherPos").GetComponent<UILabel>();
			m_AwayLineUpPitcherGrade  = Obj.Find("PitcherGrade").GetComponent<UISprite>();
		}
	}

	public void OnEnter()
	{
		// Both sides are filled first; then the top inning shows the away panel, since the away
		// team bats, and the bottom the home panel.
		SetLineup();
		HDLSceneManager Mgr = (HDLSceneManager)(GlobalData.GetGameManager());
		if( Mgr.m_TBCManager.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP )
		{
			SetLineUp(true);
		}
		else
		{
			SetLineUp(false);
		}
	}

	public void SetLineup()
	{
		HDLSceneManager Mgr = (HDLSceneManager)(GlobalData.GetGameManager());
		AISimulationTeam Home = Mgr.m_TBCManager.m_SimulationManager.m_Team[(int)TEAM_TYPE.eTM_HOME];
		AISimulationTeam Away = Mgr.m_TBCManager.m_SimulationManager.m_Team[(int)TEAM_TYPE.eTM_AWAY];
		
		
		// One card-info object is re-initialized from each card ID in turn, so its getters reflect
		// only the latest initialize call and must be read before the next.
		BPlayerCardBaseInfo player = new BPlayerCardBaseInfo();

		// Each team's m_BatterLineup must hold at least nine entries.
		for( int i = 0 ; i < 9 ; ++i )
		{
			player.initialize( Home.m_BatterLineup[i].GetPlayerCardInfo().GetCardID() );

			AddHomeLineup(i, 
				player.GetName(), 
				Utility.GetDefPositionString((BPLAYER_DEF_POSITION)Home.m_BatterLineup[i].GetPlayerCardInfo().GetCurrGameDefensePosition()), 
				player.GetKind(),
				player.IsSeCard()
				);

			player.initialize( Away.m_BatterLineup[i].GetPlayerCardInfo().GetCardID() );

			AddAwayLineup(i, 
				player.GetName(), 
				Utility.GetDefPositionString( (BPLAYER_DEF_POSITION)Away.m_BatterLineup[i].GetPlayerCardInfo().GetCurrGameDefensePosition() ), 
				player.GetKind(),
				player.IsSeCard()
				);
		}
		
		player.initialize( Home.m_Pitcher.GetPlayerCardInfo().GetCardID() );
		// Pitchers get the fixed position text "P".
		AddHomeLineupPitcher(player.GetName(), "P", player.GetKind(), player.IsSeCard() );
		
		player.initialize( Away.m_Pitcher.GetPlayerCardInfo().GetCardID() );
		AddAwayLineupPitcher(player.GetName(), "P", player.GetKind(), player.IsSeCard() );

		BCommonStringTBL pStrTable = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;

		// In battle mode the team-colour groups are hidden, and both deck names come from the two
		// battle-mode deck managers; IsMyHomeGround decides which label each goes to.
		if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE )
		{
			AwayTeamColorGroup.SetActive(false);
			HomeTeamColorGroup.SetActive(false);

			// At home the my-team deck goes on the home label and the user-team deck on the away
			// label; otherwise they swap. This branch gets the grade text from the table's
			// GetGradeString, the other from getString.
			if( GlobalData.IsMyHomeGround() )
			{
				int TeamDeckUID = GlobalData.GetLevelManager().m_BattleModeMyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
				string DeckNameString = pStrTable.GetString(220941u);
				// A deck UID of 0 keeps the default table string; otherwise the text is the grade
				// string, three spaces and the deck name.
				if( TeamDeckUID != 0 )
				{
					BTeamDeckTBL TeamDeckTable = (BTeamDeckTBL)(GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_DECK_TBL) );
					BTeamDeckData TeamDeck = TeamDeckTable.GetTeamDeckData(TeamDeckUID);
					DeckNameString = BCommonStringTBL.GetStringG( TeamDeckTable.GetGradeString( TeamDeckUID ) ) + "   "+ TeamDeck.GetName();
				}

				SetHomeTeamDeckName(DeckNameString);

				TeamDeckUID = GlobalData.GetLevelManager().m_BattleModeUserTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
				DeckNameString = pStrTable.GetString(220941u);
				if( TeamDeckUID != 0 )
				{
					BTeamDeckTBL TeamDeckTable = (BTeamDeckTBL)(GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_DECK_TBL) );
					BTeamDeckData TeamDeck = TeamDeckTable.GetTeamDeckData(TeamDeckUID);
					DeckNameString = BCommonStringTBL.GetStringG( TeamDeckTable.GetGradeString( TeamDeckUID ) ) + "   "+ TeamDeck.GetName();
				}

				SetAwayTeamDeckName(DeckNameString);

			}
			else
			{

				int TeamDeckUID = GlobalData.GetLevelManager().m_BattleModeMyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
				string DeckNameString = pStrTable.GetString(220941u);
				if( TeamDeckUID != 0 )
				{
					BTeamDeckTBL TeamDeckTable = (BTeamDeckTBL)(GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_DECK_TBL) );
					BTeamDeckData TeamDeck = TeamDeckTable.GetTeamDeckData(TeamDeckUID);
					DeckNameString = BCommonStringTBL.GetStringG( getString(TeamDeck) ) + "   "+ TeamDeck.GetName();
				}

				SetAwayTeamDeckName(DeckNameString);

				TeamDeckUID = GlobalData.GetLevelManager().m_BattleModeUserTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
				DeckNameString = pStrTable.GetString(220941u);
				if( TeamDeckUID != 0 )
				{
					BTeamDeckTBL TeamDeckTable = (BTeamDeckTBL)(GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_DECK_TBL) );
					BTeamDeckData TeamDeck = TeamDeckTable.GetTeamDeckData(TeamDeckUID);
					DeckNameString = BCommonStringTBL.GetStringG( getString(TeamDeck) ) + "   "+ TeamDeck.GetName();
				}

				SetHomeTeamDeckName(DeckNameString);
			}
		}
		else
		{
			// Outside battle mode only the player's side shows its m_TeamDeckID deck name; the
			// other side gets the default string.
			if( GlobalData.IsMyHomeGround() )
			{
                int TeamDeckUID = Home.m_TeamDeckID;
				string DeckNameString = pStrTable.GetString(220941u);
				if( TeamDeckUID != 0 )
				{
					BTeamDeckTBL TeamDeckTable = (BTeamDeckTBL)(GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_DECK_TBL) );
					BTeamDeckData TeamDeck = TeamDeckTable.GetTeamDeckData(TeamDeckUID);
					DeckNameString = BCommonStringTBL.GetStringG( getString(TeamDeck) ) + "   "+ TeamDeck.GetName();
				}

				SetHomeTeamDeckName(DeckNameString);
				SetAwayTeamDeckName(pStrTable.GetString(220941u));
			}
			else
			{
                int TeamDeckUID = Away.m_TeamDeckID;
				string DeckNameString = pStrTable.GetString(220941u);
				if( TeamDeckUID != 0 )
				{
					BTeamDeckTBL TeamDeckTable = (BTeamDeckTBL)(GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_DECK_TBL) );
					BTeamDeckData TeamDeck = TeamDeckTable.GetTeamDeckData(TeamDeckUID);
					DeckNameString = BCommonStringTBL.GetStringG( getString(TeamDeck) ) + "   "+ TeamDeck.GetName();
				}

				SetAwayTeamDeckName(DeckNameString);
				SetHomeTeamDeckName(pStrTable.GetString(220941u));
			}

			TeamIDTBL pTeamIDTable = (TeamIDTBL)( GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_ID_TBL ) );
			TeamID pAwayTeamID = null;
			
			// A missing away team UID logs an error and returns, leaving names, colours, logos and
			// icons as they were; the deck names are already written by then.
			if( !pTeamIDTable.FindFromTBL( Mgr.m_awayTeamUID, out pAwayTeamID ) )
			{
				Debug.LogError("BTeamTBL ID not Exist!! ID : " + Mgr.m_awayTeamUID );
				return;
			}

			// League all-star games use fixed name strings, red and blue colours and the Logo_AL
			// and Logo_NL textures, swapped by bALHome; the player icon marks home when
			// IsMyHomeGround is true, else away.
			if( LeagueManager.LeagueInfo.IsAllStarGame() && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
			{
			    if( Singlton<AllStarManager>.I.bALHome == true )
			    {
				    AwayTeamName.text 		= BCommonStringTBL.GetStringG( 1000004u );
				    HomeTeamName.text  		= BCommonStringTBL.GetStringG( 1000003u );
				    HomeTeamColor.color		= Color.red;
				    HomeTeamColor2.color	= Color.red;
				    AwayTeamColor.color		= Color.blue;
				    AwayTeamColor2.color	= Color.blue;

				    HomeTeamLogo.mainTexture	= Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_AL", false) as Texture;
				    AwayTeamLogo.mainTexture	= Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_NL", false) as Texture;
			    }
			    else
			    {
				    AwayTeamName.text 		= BCommonStringTBL.GetStringG( 1000003u );
				    HomeTeamName.text  		= BCommonStringTBL.GetStringG( 1000004u );
				    HomeTeamColor.color		= Color.blue;
				    AwayTeamColor.color		= Color.red;
				    HomeTeamColor2.color	= Color.blue;
				    AwayTeamColor2.color	= Color.red;

				    AwayTeamLogo.mainTexture	= Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_AL", false) as Texture;
				    HomeTeamLogo.mainTexture	= Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_NL", false) as Texture;
			    }
			    HomeTeamPlayerIcon.SetActive( GlobalData.IsMyHomeGround() );
			    AwayTeamPlayerIcon.SetActive( !GlobalData.IsMyHomeGround() );
			}
			else
			{
				// Other games take colours, full names and 256x256 logos from each team's UID;
				// each player icon shows only when that side's UID equals the stored m_teamUID.
				HomeTeamColor.color = Utility.GetTeamColor( Mgr.m_homeTeamUID );
				AwayTeamColor.color = Utility.GetTeamColor( Mgr.m_awayTeamUID );

				HomeTeamColor2.color = Utility.GetTeamColor4LogoBG( Mgr.m_homeTeamUID );
				AwayTeamColor2.color = Utility.GetTeamColor4LogoBG( Mgr.m_awayTeamUID );

				HomeTeamName.text  = TeamIDTBL.GetFullName(Home.m_UID);
				AwayTeamName.text  = TeamIDTBL.GetFullName(Away.m_UID);

				HomeTeamPlayerIcon.SetActive(Home.m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
				AwayTeamPlayerIcon.SetActive(Away.m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);

		        string path = TeamIDTBL.GetIcon( Home.m_UID, TEAM_ICON.SIZE_256x256 );
		        HomeTeamLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/" +  path, false)  as Texture;

		        path = TeamIDTBL.GetIcon( Away.m_UID, TEAM_ICON.SIZE_256x256 );
		        AwayTeamLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/" +  path, false)  as Texture;
            }
		}
	}
	
	public void SetCurBatter( int index )
	{
		// Clears all eighteen highlights, then lights row index on the side chosen by m_bTop;
		// index must be 0 to 8, and m_bTop reflects the last SetLineUp call.
		for( int i = 0 ; i < 9 ; ++i )
		{
			m_AwayLineUpSelect[i].SetActive(false);
			m_HomeLineUpSelect[i].SetActive(false);
		}

		if( m_bTop )
		{
			m_AwayLineUpSelect[index].SetActive(true);
		}
		else
		{
			m_HomeLineUpSelect[index].SetActive(true);
		}
	}
	
	
	/// <summary>
	/// The order label shows order plus one, and the grade icon comes from the card kind and its SE
	/// flag.
	/// </summary>
	void AddHomeLineup(int order, string name, string position, PLAYERCARD_KIND grade, bool bSE)
	{
		
		m_HomeLineUpBatterName[order].text    = name;
		m_HomeLineUpBatterOrder[order].text   = (order+1).ToString();
		m_HomeLineUpBatterGrade[order].spriteName = IconConverter.GetKindImage(grade, bSE);
	}
	
	/// <summary>
	/// Pitcher rows also show the position text passed in.
	/// </summary>
	void AddHomeLineupPitcher(string name, string position, PLAYERCARD_KIND grade, bool bSE)
	{
		m_HomeLineUpPitcherName.text  = name;
		m_HomeLineUpPitcherPos.text   = position;
		m_HomeLineUpPitcherGrade.spriteName = IconConverter.GetKindImage(grade, bSE);
	}


	void AddAwayLineup(int order, string name, string position, PLAYERCARD_KIND grade, bool bSE)
	{
		m_AwayLineUpBatterName[order].text    = name;
		m_AwayLineUpBatterOrder[order].text   = (order+1).ToString();
		m_AwayLineUpBatterGrade[order].spriteName = IconConverter.GetKindImage(grade, bSE);
		
	}
	
	void AddAwayLineupPitcher(string name, string position, PLAYERCARD_KIND grade, bool bSE)
	{
		m_AwayLineUpPitcherName.text  = name;
		m_AwayLineUpPitcherPos.text   = position;
		m_AwayLineUpPitcherGrade.spriteName = IconConverter.GetKindImage(grade, bSE);
	}
	
	/// <summary>
	/// Exactly one panel is visible afterwards: true shows away, false shows home.
	/// </summary>
	public void SetLineUp(bool bTop)
	{
		AwayLineUp.SetActive(bTop);
		HomeLineUp.SetActive(!bTop);

		m_bTop = bTop;
	}

	/// <summary>
	/// The UILabel is fetched on every call, so the deck-name object must carry one.
	/// </summary>
	public void SetAwayTeamDeckName( string str )
	{
		m_AwayTeamDeckName.GetComponent<UILabel>().text = str;
	}

	public void SetHomeTeamDeckName( string str )
	{
		m_HomeTeamDeckName.GetComponent<UILabel>().text = str;
	}

	/// <summary>
	/// Chooses a grade string ID from the deck's two-dimensional Condition array: row 0 when
	/// TeamNumber is 0, otherwise row 1, column 1 either way. Values 1 to 6 each map to their own
	/// ID and any other value falls back to the ID for 1, so 4 returns 1181007u and 9 returns
	/// 1181004u.
	/// </summary>
	uint getString( BTeamDeckData Data )
	{
		if(Data.TeamNumber == 0)
		{
			switch(Data.Condition[0,1])
			{
			case 1:
				return 1181004u;
			case 2:
				return 1181005u;
			case 3:
				return 1181006u;
			case 4:
				return 1181007u;
			case 5:
				return 1181008u;
			case 6:
				return 7001331u;
			default:
				return 1181004u;
			}
		}
		else
		{
			switch(Data.Condition[1,1])
			{
			case 1:
				return 1181004u;
			case 2:
				return 1181005u;
			case 3:
				return 1181006u;
			case 4:
				return 1181007u;
			case 5:
				return 1181008u;
			case 6:
				return 7001331u;
			default:
				return 1181004u;
			}
		}
	}
}
