/*
 * Drives the baseball scene's transition overlays: the inning-change opening card (regular or
 * battle mode) and the admission panels that introduce the current batter or pitcher. Initialize
 * must run first; it caches every widget by scene-object name and then hides all four top-level
 * groups. OnEnter and OnExit switch the opening card on and off for a UI state, and OnBoardExit
 * hides everything. The SetOpening methods and the two Admission methods fill the widgets from
 * GlobalData, the scene manager, the league and All-Star managers and the player's card records.
 * Which numbers and layout appear depends mostly on whether the game mode is league.
 */
using System;
using System.Collections.Generic;


public class HDLChangeSceneUI
{
	/// <summary>
	/// Opening-card widgets. The battle-mode group's children are looked up again on every
	/// SetOpeningString_BattleMode call rather than cached here.
	/// </summary>
	private UnityEngine.GameObject m_GameOpenningGroup_BattleMode;
	private UnityEngine.GameObject m_GameOpenningGroup;
	private UnityEngine.GameObject m_GameOpenningGroundName;
	private UITexture m_GameOpenningHomeLogo;
	private UITexture m_GameOpenningAwayLogo;
	private UnityEngine.GameObject m_SeasonText;
	private UISprite m_SeasonImg;
	
	/// <summary>
	/// Pitcher admission panel. The two record arrays have seven slots, matching the loop in
	/// Initialize that binds objects named PitcherRecordTitle1..7 and PitcherRecordValue1..7.
	/// </summary>
	private UnityEngine.GameObject m_AdmissionPitcher;
	private UILabel m_PitcherTeamName;
	private UILabel m_PitcherName;
	private UILabel m_PitcherTitle;
	private UITexture m_PitcherLogo;
	private UISprite m_PitcherTeamColor;
	private UISprite m_PitcherTeamColor2;
	private UISprite m_PitcherGrade;
	private UILabel[] m_PitcherRecordTitle = new UILabel[7];
	private UILabel[] m_PitcherRecordValue = new UILabel[7];
	
	/// <summary>
	/// Batter admission panel. Its four-slot record arrays pair with BatterRecordTitle1..4 and
	/// BatterRecordValue1..4.
	/// </summary>
	private UnityEngine.GameObject m_AdmissionBatter;
	private UILabel m_BatterName;
	private UILabel m_BatterToday;
	private UILabel m_BatterBackNumber;
	private UILabel m_BatterPosition;
	private UISprite m_BatterTeamColor;
	private UISprite m_BatterTeamColor2;
	private UISprite m_BatterGrade;
	private UITexture m_BatterLogo;
	private UILabel[] m_BatterRecordTitle = new UILabel[4];
	private UILabel[] m_BatterRecordValue = new UILabel[4];
	
	/// <summary>
	/// The batter's own-record box. Initialize binds its children through this group's transform
	/// rather than by global name, so each child name only has to be unique inside the group.
	/// </summary>
	private UnityEngine.GameObject MyBatterRecordGroup;
	private UILabel MyRecordTitle;
	private UISprite m_RecordBoard;
	private UILabel m_RecordAB;
	private UILabel m_Record;
	private UILabel[] MyRecordTitleLabal = new UILabel[4];
	private UILabel[] MyRecordValue = new UILabel[4];
	private UISprite m_BatterGroupSubBG;
	
	public HDLChangeSceneUI()
	{
	}
	
    /// <summary>
    /// Must be called once while every named object is still active in the scene. GameObject.Find
    /// does not return inactive objects, and this method deactivates the groups at its end. A later
    /// call, or a missing name, makes Find return null, and the chained GetComponent call then
    /// throws.
    /// </summary>
    public void Initialize()
    {
		//Game Openning.
		m_GameOpenningGroup_BattleMode	=	UnityEngine.GameObject.Find("GameOpenningGroup_BattleMode");
		m_GameOpenningGroup				=	UnityEngine.GameObject.Find("GameOpenningGroup");
		m_GameOpenningGroundName		=	UnityEngine.GameObject.Find("GameOpenningGroundName");
		m_GameOpenningHomeLogo			=	UnityEngine.GameObject.Find("GameOpenningHomeLogo").GetComponent<UITexture>();
		m_GameOpenningAwayLogo			=	UnityEngine.GameObject.Find("GameOpenningAwayLogo").GetComponent<UITexture>();
		m_SeasonText					=	UnityEngine.GameObject.Find("SeasonText");
		m_SeasonImg						=	UnityEngine.GameObject.Find("SeasonImg").GetComponent<UISprite>();
		//Pitcher.
		m_AdmissionPitcher				=	UnityEngine.GameObject.Find("Admission_PitcherGroup");
		m_PitcherLogo					=	UnityEngine.GameObject.Find("AdmissionLogo").GetComponent<UITexture>();
		m_PitcherTeamColor				=	UnityEngine.GameObject.Find("Admission_PitcherTeamColor").GetComponent<UISprite>();
		m_PitcherTeamColor2				=	UnityEngine.GameObject.Find("Admission_PitcherProfileColor").GetComponent<UISprite>();
		m_PitcherTitle					=	UnityEngine.GameObject.Find("Admission_PitcherTitle").GetComponent<UILabel>();
		m_PitcherTeamName				=	UnityEngine.GameObject.Find("Admission_PitcherTeamName").GetComponent<UILabel>();
		m_PitcherName					=	UnityEngine.GameObject.Find("Admission_PitcherName").GetComponent<UILabel>();
		m_PitcherGrade					=	UnityEngine.GameObject.Find("Admission_PitcherGrade").GetComponent<UISprite>();
		// Builds names with a 1-based suffix, so index 0 binds PitcherRecordTitle1 and index 6
		// binds PitcherRecordTitle7.
		for(int i=0; i<7; i++)
		{
			m_PitcherRecordTitle[i] = UnityEngine.GameObject.Find("PitcherRecordTitle"+(i+1).ToString()).GetComponent<UILabel>();
			m_PitcherRecordValue[i] = UnityEngine.GameObject.Find("PitcherRecordValue"+(i+1).ToString()).GetComponent<UILabel>();
		}
		//Batter.
		m_BatterLogo					=	UnityEngine.GameObject.Find("Admission_BatterLogo").GetComponent<UITexture>();
		m_AdmissionBatter				=	UnityEngine.GameObject.Find("Admission_BatterGroup");
		m_BatterGroupSubBG				=	UnityEngine.GameObject.Find("AdmissionBatterBg2").GetComponent<UISprite>();
		m_BatterName					=	UnityEngine.GameObject.Find("Admission_BatterName").GetComponent<UILabel>();
		m_BatterGrade					=	UnityEngine.GameObject.Find("Admission_BatterGrade").GetComponent<UISprite>();
		m_BatterToday					=	UnityEngine.GameObject.Find("Admission_BatterToday").GetComponent<UILabel>();
		m_BatterBackNumber				=	UnityEngine.GameObject.Find("Admission_BatterBackNumber").GetComponent<UILabel>();
		m_BatterPosition				=	UnityEngine.GameObject.Find("Admission_BatterPosition").GetComponent<UILabel>();
		m_BatterTeamColor				=	UnityEngine.GameObject.Find("Admission_BatterTeamColor").GetComponent<UISprite>();
		m_BatterTeamColor2				=	UnityEngine.GameObject.Find("Admission_BatterTeamColor2").GetComponent<UISprite>();
		for(int i=0; i<4; i++)
		{
			m_BatterRecordTitle[i] = UnityEngine.GameObject.Find("BatterRecordTitle"+(i+1).ToString()).GetComponent<UILabel>();
			m_BatterRecordValue[i] = UnityEngine.GameObject.Find("BatterRecordValue"+(i+1).ToString()).GetComponent<UILabel>();
		}
		
		//MyBatterRecord.
		MyBatterRecordGroup				=	UnityEngine.GameObject.Find("Admission_MyBatterRecord");
		// Transform.FindChild searches the group's children by name. Unlike GameObject.Find, it
		// also reaches children that are currently inactive.
		MyRecordTitle					=	MyBatterRecordGroup.transform.FindChild("MyTitle").GetComponent<UILabel>();
		for(int i=0; i<4; i++)
		{
			int index = i+1;
			string titleName = "MyRecordTitle" + index;
			string valueName = "MyRecordValue" + index;
			MyRecordTitleLabal[i] = MyBatterRecordGroup.transform.FindChild(titleName).GetComponent<UILabel>();
			MyRecordValue[i] = MyBatterRecordGroup.transform.FindChild(valueName).GetComponent<UILabel>();
		}
		m_RecordBoard					=	MyBatterRecordGroup.transform.FindChild("MyRecordBoard").GetComponent<UISprite>();
		m_RecordAB						=	MyBatterRecordGroup.transform.FindChild("MyTodayRecordAB").GetComponent<UILabel>();
		m_Record						=	MyBatterRecordGroup.transform.FindChild("MyTodayRecord").GetComponent<UILabel>();

		// Hides all four top-level groups so nothing shows until an OnEnter or Admission call
		// turns a group on.
		m_AdmissionPitcher.SetActive(false);
		m_AdmissionBatter.SetActive(false);
		m_GameOpenningGroup.SetActive(false);
		m_GameOpenningGroup_BattleMode.SetActive(false);
    }
	
	/// <summary>
	/// Only INNINGCHANGE has an effect: it hides both opening groups, whichever one OnEnter showed.
	/// Any other state falls through the switch and does nothing.
	/// </summary>
	public void OnExit(HDLSCENE_UI_STATE eType)
	{
		switch(eType)
		{
			case HDLSCENE_UI_STATE.INNINGCHANGE:
			{
				m_GameOpenningGroup.SetActive(false);
				m_GameOpenningGroup_BattleMode.SetActive(false);
			}
			break;
		}
	}
	
	/// <summary>
	/// When a play UI is passed, it refreshes that UI's player info before the overlays close. All
	/// four groups are hidden in either case, so this works as a full reset of the overlays.
	/// </summary>
	public void OnBoardExit(HDLPlayUI _ui = null)
	{
		if (_ui != null) 
		{
			_ui.SetPlayerInfo();
		}
		
		m_AdmissionBatter.SetActive(false);
		m_AdmissionPitcher.SetActive(false);
		m_GameOpenningGroup.SetActive(false);
		m_GameOpenningGroup_BattleMode.SetActive(false);
	}
		
	
	/// <summary>
	/// For INNINGCHANGE, shows the battle-mode opening in battle mode and the regular opening in
	/// every other mode. League and matchday modes also write their lineup storage, through
	/// WriteData, as the card appears; other modes skip that write. States other than INNINGCHANGE
	/// are ignored.
	/// </summary>
	public void OnEnter(HDLSCENE_UI_STATE eType)
	{
		switch(eType)
		{
			case HDLSCENE_UI_STATE.INNINGCHANGE:
			{
				if(GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE)
				{
					m_GameOpenningGroup_BattleMode.SetActive(true);
				}
				else
				{
					m_GameOpenningGroup.SetActive(true);
					if(GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
					{
						GlobalData.GetLevelManager().m_GameDataStorage.m_OnLeagueGameLinupDB.WriteData();
					}
					else if(GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
					{
						GlobalData.GetLevelManager().m_GameDataStorage.m_OnMatchdayGameLinupDB.WriteData();
					}
				}
			}
			break;
		}
	}
	
	/// <summary>
	/// Activates the battle-mode group itself and fills it. The logos come from the scene manager's
	/// home and away team UIDs, not from the name parameters. The season badge follows only the
	/// home team's league: AL gives the AL sprite, anything else gives NL.
	/// </summary>
	public void SetOpeningString_BattleMode(string ground, string homename, string awayname, int homeCountry, int awayCountry, int homeTeamrate, int awayTeamrate, int homeRank, int awayRank)
	{
		m_GameOpenningGroup_BattleMode.SetActive(true);
		HDLSceneManager scene = (HDLSceneManager)GlobalData.GetGameManager();
		UnityEngine.Transform homeTeamT = m_GameOpenningGroup_BattleMode.transform.FindChild("GOG_BM_HomeLogo");
		UnityEngine.Transform awayTeamT = m_GameOpenningGroup_BattleMode.transform.FindChild("GOG_BM_AwayLogo");
		
		//LOGO
		string icon = TeamIDTBL.GetIcon(scene.m_homeTeamUID, TEAM_ICON.SIZE_256x256);
		homeTeamT.GetComponent<UITexture>().mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/" + icon, false) as UnityEngine.Texture;
		icon = TeamIDTBL.GetIcon(scene.m_awayTeamUID, TEAM_ICON.SIZE_256x256);
		awayTeamT.GetComponent<UITexture>().mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/" + icon, false) as UnityEngine.Texture;

		if(Utility.GetLeague(scene.m_homeTeamUID) == TEAM_LEAGUE.AL)
		{
			m_GameOpenningGroup_BattleMode.transform.FindChild("GOG_BM_SeasonImg").GetComponent<UISprite>().spriteName = "AL_256x256";			
		}
		else
		{
			m_GameOpenningGroup_BattleMode.transform.FindChild("GOG_BM_SeasonImg").GetComponent<UISprite>().spriteName = "NL_256x256";			
		}

		m_GameOpenningGroup_BattleMode.transform.FindChild("GOG_BM_GroundName").GetComponent<UILabel>().text = ground;
		homeTeamT.FindChild("GOG_BM_HomeTeamName").GetComponent<UILabel>().text = homename;
		awayTeamT.FindChild("GOG_BM_AwayTeamName").GetComponent<UILabel>().text = awayname;
		
		// The country ints are cast straight to E_COUNTRY_CODE, so callers must pass values of
		// that enum.
		homeTeamT.FindChild("GOG_BM_HomeCountry").GetComponent<UISprite>().spriteName = Utility.GetCountrySpriteName((E_COUNTRY_CODE)homeCountry, true);
		awayTeamT.FindChild("GOG_BM_AwayCountry").GetComponent<UISprite>().spriteName = Utility.GetCountrySpriteName((E_COUNTRY_CODE)awayCountry, true);
		
		homeTeamT.FindChild("GOG_BM_HomeTeamRate").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170405u) + homeTeamrate.ToString();
		awayTeamT.FindChild("GOG_BM_AwayTeamRate").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170405u) + awayTeamrate.ToString();
		// A rank of zero or below is shown as a dash. For example, homeRank 0 gives the rank
		// caption followed by " -", and homeRank 3 gives the caption followed by " 3".
		homeTeamT.FindChild("GOG_BM_HomeTeamRank").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1001010u) + " " + (homeRank <= 0 ? "-" : homeRank.ToString());
		awayTeamT.FindChild("GOG_BM_AwayTeamRank").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1001010u) + " " + (awayRank <= 0 ? "-" : awayRank.ToString());
		
		// The font change runs after the team names are set, on the same label components that
		// were just filled.
		FontChangeManger.Instance.FontChange(homeTeamT.FindChild("GOG_BM_HomeTeamName").GetComponent<UILabel>(), true);
		FontChangeManger.Instance.FontChange(awayTeamT.FindChild("GOG_BM_AwayTeamName").GetComponent<UILabel>(), true);
	}
	
	/// <summary>
	/// Fills the regular opening card but does not activate it; OnEnter does that. A league
	/// All-Star game takes an early path: the season badge is cleared, the season text is hidden,
	/// both logos become league logos, and the ground name is set.
	/// </summary>
	public void SetOpeningString(string ground, string homename, string awayname)
	{
		HDLSceneManager scene = (HDLSceneManager)GlobalData.GetGameManager();
		
		if(GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE && LeagueManager.LeagueInfo.IsAllStarGame())
		{
			m_SeasonImg.spriteName 		= "";	
			m_SeasonText.SetActive(false);
			
			// bALHome decides which league logo sits on the home side. When it is true, AL is home
			// and NL is away; when false, they swap.
			if(Singlton<AllStarManager>.I.bALHome == true)
			{
				m_GameOpenningHomeLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_AL", false) as UnityEngine.Texture;
				m_GameOpenningAwayLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_NL", false) as UnityEngine.Texture;
			}
			else
			{
				m_GameOpenningHomeLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_NL", false) as UnityEngine.Texture;
				m_GameOpenningAwayLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_AL", false) as UnityEngine.Texture;
			}
			
			m_GameOpenningGroundName.GetComponent<UILabel>().text = ground;

			return;
		}

		
		//LOGO
		string icon = TeamIDTBL.GetIcon(scene.m_homeTeamUID, TEAM_ICON.SIZE_256x256);
		m_GameOpenningHomeLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/" + icon, false) as UnityEngine.Texture;
		icon = TeamIDTBL.GetIcon(scene.m_awayTeamUID, TEAM_ICON.SIZE_256x256);
		m_GameOpenningAwayLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/" + icon, false) as UnityEngine.Texture;
		
		// The season text is filled for every mode but hidden in battle mode here, and in matchday
		// mode further down.
		m_SeasonText.GetComponent<UILabel>().text		=	Utility.GetLeagueString(0);
		if(GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE)
		{
			m_SeasonText.SetActive(false);
		}

		// Badge priority is postseason series icon first, then the home team's league. The
		// matchday block below overwrites either choice.
		if(LeagueManager.LeagueInfo.IsLeaguePostseason())
		{
			POST_SEASON_MATCH ePostSeasonMatch = LeagueUtility.ConvertPostseasonMatch(LeagueManager.LeagueInfo.GetLeagueState(), LeagueManager.LeagueInfo.GetLeagueDivision());
			m_SeasonImg.spriteName				=	Utility.GetPSSeriesIcon(ePostSeasonMatch);
		}
		else
		if(Utility.GetLeague(scene.m_homeTeamUID) == TEAM_LEAGUE.AL)
		{
			m_SeasonImg.spriteName = "AL_256x256";
		}
		else
		{
			m_SeasonImg.spriteName = "NL_256x256";			
		}
		// In matchday mode, bDH alone picks the badge: true gives AL_256x256 and false gives
		// NL_256x256, even when the postseason icon was chosen above.
		if(GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
		{
			m_SeasonText.SetActive(false);
			if(Singlton<MatchDayManager>.I.bDH == true)
			{
				m_SeasonImg.spriteName		=	"AL_256x256";			
			}
			else
			{
				m_SeasonImg.spriteName		=	"NL_256x256";
			}
		}
		
		// The ground name is set on both paths, since the All-Star branch sets it before
		// returning.
		m_GameOpenningGroundName.GetComponent<UILabel>().text 		= 	ground;
	}
	
	/// <summary>
	/// Shows the batter panel and hides the pitcher panel. League mode shows combined
	/// season-plus-today stats in the batter record row and, in the own-record box, either today's
	/// at-bat results or the card's base record. Other modes hide the batter record row and move
	/// AdmissionBatterBg3, then use the own-record box for the same choice. The name, logo, colours
	/// and today caption are filled last for every mode.
	/// </summary>
	public void BatterAdmission(AIPlayer player)
	{		
		m_AdmissionBatter.SetActive(true);
		m_AdmissionPitcher.SetActive(false);
		BCommonStringTBL TBlCommonString = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

// Batter / MyRecord Start.
		MyRecordTitle.gameObject.SetActive(true);
		MyRecordTitle.text 	=	BCommonStringTBL.GetStringG(1181327u).ToUpper();

		// The batter row and the own-record box share the same four captions in the same order, so
		// slot i of one lines up with slot i of the other.
		m_BatterRecordTitle[0].text	=	BCommonStringTBL.GetStringG(1012060u);
		MyRecordTitleLabal[0].text	=	BCommonStringTBL.GetStringG(1012060u);
		
		m_BatterRecordTitle[1].text	=	BCommonStringTBL.GetStringG(220048u);
		MyRecordTitleLabal[1].text	=	BCommonStringTBL.GetStringG(220048u);
		
		m_BatterRecordTitle[2].text	=	BCommonStringTBL.GetStringG(220047u);
		MyRecordTitleLabal[2].text	=	BCommonStringTBL.GetStringG(220047u);
		
		m_BatterRecordTitle[3].text	=	BCommonStringTBL.GetStringG(220126u);
		MyRecordTitleLabal[3].text	=	BCommonStringTBL.GetStringG(220126u);
			
		PlayerCard playerCard				=	player.m_AIPlayerData.GetPlayerCardInfo();
		BPlayerCardBaseInfo playerBaseCard	=	player.GetCardBaseInfo();
		if(GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
		{
			// Adds slot 2 of the season total record to slot 2 of today's record. Combined stats
			// are shown only when that sum is at least 1; otherwise the fixed placeholder strings
			// in the else branch are shown.
			int GameCount 	= 	playerCard.GetTotalRecord().m_Record[2] + playerCard.GetTodayRecord().m_Record[2];
			if(GameCount >= 1)
			{
				// Season and today counts are summed before dividing. For example, 30+2 hits over
				// 100+4 at-bats gives 32/104 ≈ 0.308. A 0/0 division yields NaN, which is replaced
				// with 0.
				float hitsSum 	=	playerCard.GetTotalRecord().GetHits() + playerCard.GetTodayRecord().GetHits();
				float ABSum		=	(playerCard.GetTotalRecord().GetAB() + playerCard.GetTodayRecord().GetAB());
				float avg		=	hitsSum / ABSum;
				if(float.IsNaN(avg)) avg = 0.0f;
				m_BatterRecordValue[0].text	=	Utility.ConvertRecordValue(avg);
				m_BatterRecordValue[1].text	=	(playerCard.GetTotalRecord().m_Record[6] + playerCard.GetTodayRecord().m_Record[6]).ToString();
				m_BatterRecordValue[2].text	=	(playerCard.GetTotalRecord().m_Record[11] + playerCard.GetTodayRecord().m_Record[11]).ToString();
				// Numerator is hits plus balls for both records. Denominator is, for each record,
				// slot 2 minus slot 15, summed. For example, (30+2+8+2) / ((120-5)+(4-0)) = 42/119
				// ≈ 0.353. Only the 0/0 case is caught, as NaN becoming 0.
				float obs		=	(playerCard.GetTotalRecord().GetHits() + playerCard.GetTotalRecord().GetBalls() + playerCard.GetTodayRecord().GetHits() + playerCard.GetTodayRecord().GetBalls()) / 
									((float)(playerCard.GetTotalRecord().m_Record[2] - playerCard.GetTotalRecord().m_Record[15]) +
											(float)(playerCard.GetTodayRecord().m_Record[2] - playerCard.GetTodayRecord().m_Record[15]));
				if(float.IsNaN(obs)) obs = 0.0f;	
				m_BatterRecordValue[3].text	=	Utility.ConvertRecordValue(obs);
			}
			else
			{
				m_BatterRecordValue[0].text	=	".000";
				m_BatterRecordValue[1].text	=	"000";
				m_BatterRecordValue[2].text	=	"000";
				m_BatterRecordValue[3].text	=	".000";
				
			}
			
			// Today's slot 2 alone picks the box contents. At 1 or more, the today board with
			// hits-over-at-bats and the result list is shown and the four own-record pairs are
			// hidden. At 0, the pairs show the card's base record and the board is hidden.
			int myGameCount = playerCard.GetTodayRecord().m_Record[2];
			if(myGameCount >= 1)
			{
				MyRecordTitle.text			=	BCommonStringTBL.GetStringG(220704u);

				m_RecordBoard.gameObject.SetActive(true);
				m_RecordAB.gameObject.SetActive(true);
				m_Record.gameObject.SetActive(true);
				m_RecordAB.text				= 	string.Format(BCommonStringTBL.GetStringG(1019031u), playerCard.GetTodayRecord().GetHits().ToString(), playerCard.GetTodayRecord().GetAB().ToString());
				// Joins the result strings uppercased and separated by ", ". For example, three
				// ids give "A, B, C". A null or empty list leaves the text empty.
				List<uint> reSlt			=	playerCard.GetLastHitterRecordString();
				m_Record.text				=	string.Empty;
				if(reSlt != null)
				{
					for(int i=0; i<reSlt.Count; ++i)
					{
						if(i == 0)
						{
							m_Record.text = BCommonStringTBL.GetStringG(reSlt[i]).ToUpper();
						}
						else
						{
							m_Record.text = m_Record.text + ", " + BCommonStringTBL.GetStringG(reSlt[i]).ToUpper();
						}
					}
				}
				
				for(int i=0; i<MyRecordValue.Length; i++)
				{
					MyRecordValue[i].gameObject.SetActive(false);
				}
				
				for(int i=0; i<MyRecordTitleLabal.Length; i++)
				{
					MyRecordTitleLabal[i].gameObject.SetActive(false);
				}
			}
			else
			{
				for(int i=0; i<MyRecordValue.Length; i++)
				{
					MyRecordValue[i].gameObject.SetActive(true);
				}
				
				for(int i=0; i<MyRecordTitleLabal.Length; i++)
				{
					MyRecordTitleLabal[i].gameObject.SetActive(true);
				}
				
				// The box title follows the card type. An SE month card formats year and month
				// into the caption, another SE card formats only the year, and any other card uses
				// a fixed caption.
				if (playerBaseCard.IsSeCard()) 
				{
					if (playerBaseCard.IsMonthCard()) 
					{
						MyRecordTitle.text = string.Format(BCommonStringTBL.GetStringG(7000001u).ToUpper(), playerBaseCard.GetYear(), playerBaseCard.GetMonth());
					}
					else 
					{
						MyRecordTitle.text = string.Format(BCommonStringTBL.GetStringG(1060298u).ToUpper(), playerBaseCard.GetYear());
					}
				}
				else
				{
					MyRecordTitle.text = BCommonStringTBL.GetStringG(1015024u);
				}
				
				// A card whose main position is pitcher gets placeholder values instead of
				// base-record slots 11, 6, 7 and 12.
				if(playerBaseCard.PlayerGetData().m_MainPosition == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
				{
					MyRecordValue[0].text	=	".000";
					MyRecordValue[1].text	=	"000";
					MyRecordValue[2].text	=	"000";
					MyRecordValue[3].text	=	".000";					
				}
				else				
				{
					MyRecordValue[0].text	=	Utility.ConvertRecordValue(playerBaseCard.GetPlayerBaseRecord(11));
					MyRecordValue[1].text	=	playerBaseCard.GetPlayerBaseRecord(6).ToString();
					MyRecordValue[2].text	=	playerBaseCard.GetPlayerBaseRecord(7).ToString();
					MyRecordValue[3].text	=	Utility.ConvertRecordValue(playerBaseCard.GetPlayerBaseRecord(12));
				}
				
				m_RecordBoard.gameObject.SetActive(false);
				m_RecordAB.gameObject.SetActive(false);
				m_Record.gameObject.SetActive(false);
			}
		}
		else
		{
			// Outside league mode, the own-record box starts with the base-record values. The
			// today caption and the second background are hidden, and AdmissionBatterBg3 is looked
			// up by name and moved with SetChangePosition(1). It can only be found because the
			// batter group was activated at the top of this method.
			for(int i=0; i<MyRecordTitleLabal.Length; i++)
			{
				MyRecordTitleLabal[i].gameObject.SetActive(true);
				MyRecordValue[i].gameObject.SetActive(true);
			}
			
			MyRecordValue[0].text	=	Utility.ConvertRecordValue(playerBaseCard.GetPlayerBaseRecord(11));
			MyRecordValue[1].text	=	playerBaseCard.GetPlayerBaseRecord(6).ToString();
			MyRecordValue[2].text	=	playerBaseCard.GetPlayerBaseRecord(7).ToString();
			MyRecordValue[3].text	=	Utility.ConvertRecordValue(playerBaseCard.GetPlayerBaseRecord(12));

			m_BatterToday.gameObject.SetActive(false);
			m_BatterGroupSubBG.gameObject.SetActive(false);
			UnityEngine.GameObject AdmissionBatterBg3 = UnityEngine.GameObject.Find("AdmissionBatterBg3");
			AdmissionBatterBg3.GetComponent<UIPosition>().SetChangePosition(1);
			
			// The four batter record labels are hidden outside league mode; their captions were
			// still set above.
			for(int i=0; i<m_BatterRecordTitle.Length; i++)
			{
				m_BatterRecordTitle[i].gameObject.SetActive(false);
				m_BatterRecordValue[i].gameObject.SetActive(false);
			}
			
			if (playerBaseCard.IsSeCard()) 
			{
				if (playerBaseCard.IsMonthCard()) 
				{
					MyRecordTitle.text = string.Format(BCommonStringTBL.GetStringG(7000001u).ToUpper(), playerBaseCard.GetYear(), playerBaseCard.GetMonth());
				}
				else 
				{
					MyRecordTitle.text = string.Format(BCommonStringTBL.GetStringG(1060298u).ToUpper(), playerBaseCard.GetYear());
				}
			}
			else
			{
				MyRecordTitle.text = BCommonStringTBL.GetStringG(1015024u);
			}

			// Here the switch to the today board depends on today's at-bats from GetAB(), not on
			// slot 2 as in league mode. The result list also comes from
			// GetLastHitterRecordStringEX.
			int myABCount = playerCard.GetTodayRecord().GetAB();
			if(myABCount >= 1)
			{
				MyRecordTitle.text			=	BCommonStringTBL.GetStringG(220704u);
				
				for(int i=0; i<MyRecordTitleLabal.Length; i++)
				{
					MyRecordTitleLabal[i].gameObject.SetActive(false);
					MyRecordValue[i].gameObject.SetActive(false);
				}

				m_RecordBoard.gameObject.SetActive(true);
				m_RecordAB.gameObject.SetActive(true);
				m_Record.gameObject.SetActive(true);
				m_RecordAB.text				= 	string.Format(BCommonStringTBL.GetStringG(1019031u), playerCard.GetTodayRecord().GetHits().ToString(), playerCard.GetTodayRecord().GetAB().ToString());
				List<uint> reSlt			=	playerCard.GetLastHitterRecordStringEX();
				m_Record.text				=	string.Empty;
				if(reSlt != null)
				{
					for(int i=0; i<reSlt.Count; ++i)
					{
						if(i == 0)
						{
							m_Record.text = BCommonStringTBL.GetStringG(reSlt[i]).ToUpper();
						}
						else
						{
							m_Record.text = m_Record.text + ", " + BCommonStringTBL.GetStringG(reSlt[i]).ToUpper();
						}
					}
				}
				
				for(int i=0; i<MyRecordValue.Length; i++)
				{
					MyRecordValue[i].gameObject.SetActive(false);
				}
				
				for(int i=0; i<MyRecordTitleLabal.Length; i++)
				{
					MyRecordTitleLabal[i].gameObject.SetActive(false);
				}
			}
			else
			{
				for(int i=0; i<MyRecordTitleLabal.Length; i++)
				{
					MyRecordTitleLabal[i].gameObject.SetActive(true);
					MyRecordValue[i].gameObject.SetActive(true);
				}
				
				MyRecordValue[0].text				=	Utility.ConvertRecordValue(playerBaseCard.GetPlayerBaseRecord(11));
				MyRecordValue[1].text				=	playerBaseCard.GetPlayerBaseRecord(6).ToString();
				MyRecordValue[2].text 				=	playerBaseCard.GetPlayerBaseRecord(7).ToString();
				MyRecordValue[3].text				=	Utility.ConvertRecordValue(playerBaseCard.GetPlayerBaseRecord(12));
				m_RecordBoard.gameObject.SetActive(false);
				m_RecordAB.gameObject.SetActive(false);
				m_Record.gameObject.SetActive(false);
			}
			
			// This runs after the at-bat branch. When the today board is shown, the placeholders
			// are written into value labels that are hidden at that point.
			if(playerBaseCard.PlayerGetData().m_MainPosition == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
			{
				MyRecordValue[0].text	=	".000";
				MyRecordValue[1].text	=	"000";
				MyRecordValue[2].text	=	"000";
				MyRecordValue[3].text	=	".000";
			}				
		}
// Batter / MyRecord End.
		
		m_BatterName.text		= 	"`" + playerBaseCard.GetYear().ToString().Substring(2) + "  " + playerBaseCard.GetName().ToUpper();
		m_BatterBackNumber.text	= 	playerBaseCard.GetBackNo().ToString();
		m_BatterGrade.spriteName=	IconConverter.GetKindImage(playerBaseCard.GetKind(), playerBaseCard.IsSeCard());
		string posStr = Utility.GetCardPositionCompactNameEx((int)playerBaseCard.GetMainPosition());
		m_BatterPosition.text	=	posStr;
		
		// In a league All-Star game, branding comes from the batter's dugout side and bALHome. The
		// AL side always gets the AL logo with red, and the NL side gets the NL logo with blue.
		// For example, an away batter with bALHome true is NL and turns blue.
		if(LeagueManager.LeagueInfo.IsAllStarGame() && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
		{
			if(player.GetTeamManager().GetDugOutType() == TEAM_TYPE.eTM_AWAY)
			{
				if(Singlton<AllStarManager>.I.bALHome == true)
				{
					m_BatterLogo.mainTexture	= 	Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_NL", false) as UnityEngine.Texture;
					m_BatterTeamColor.color 	= 	UnityEngine.Color.blue;
					m_BatterTeamColor2.color	=	UnityEngine.Color.blue;
				}
				else
				{
					m_BatterLogo.mainTexture	= 	Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_AL", false) as UnityEngine.Texture;
					m_BatterTeamColor.color 	= 	UnityEngine.Color.red;
					m_BatterTeamColor2.color	=	UnityEngine.Color.red;
				}
			}
			else
			{
				if(Singlton<AllStarManager>.I.bALHome == true)
				{
					m_BatterLogo.mainTexture	= 	Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_AL", false) as UnityEngine.Texture;
					m_BatterTeamColor.color 	= 	UnityEngine.Color.red;
					m_BatterTeamColor2.color	=	UnityEngine.Color.red;
				}
				else
				{
					m_BatterLogo.mainTexture	= 	Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_NL", false) as UnityEngine.Texture;
					m_BatterTeamColor.color 	= 	UnityEngine.Color.blue;
					m_BatterTeamColor2.color	=	UnityEngine.Color.blue;
				}					
			}
		}
		else
		{
			// Outside All-Star play, the logo and both colour sprites come from the team ID. The
			// first sprite uses GetTeamColor and the second uses GetTeamColor4LogoBG, the reverse
			// of the order PitcherAdmission uses.
			string icon 				= 	TeamIDTBL.GetIcon((byte)player.GetTeamManager().GetTeamID(), TEAM_ICON.SIZE_256x256);
			m_BatterLogo.mainTexture	= 	Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/" + icon, false) as UnityEngine.Texture;
			m_BatterTeamColor.color 	= 	Utility.GetTeamColor((byte)player.GetTeamManager().GetTeamID());			
			m_BatterTeamColor2.color 	= 	Utility.GetTeamColor4LogoBG((byte)player.GetTeamManager().GetTeamID());
		}
		
		// Picks the caption by the postseason flag only, in every mode. Outside league mode this
		// label was hidden earlier but is still filled.
		if (LeagueManager.LeagueInfo.IsLeaguePostseason() == false)
		{
			m_BatterToday.text		= 	BCommonStringTBL.GetStringG(1181327u).ToUpper();
		}
		else
		{
			m_BatterToday.text		= 	BCommonStringTBL.GetStringG(220199u).ToUpper();
		}		
	}
	
	/// <summary>
	/// Maps a record kind to its result caption. BATS and OUTS share one caption, and HOMERUN and
	/// GRANDSLAM share another. Any kind not listed returns string.Empty.
	/// </summary>
	private string GetLastHitResult(PLAYERCARD_RECORD record)
	{
		switch(record)
		{
		case PLAYERCARD_RECORD.BATS:
		case PLAYERCARD_RECORD.OUTS:
			return BCommonStringTBL.GetStringG(1090001u);
		case PLAYERCARD_RECORD.HIT1:
			return BCommonStringTBL.GetStringG(1090002u);
		case PLAYERCARD_RECORD.HIT2:
			return BCommonStringTBL.GetStringG(1090003u);
		case PLAYERCARD_RECORD.HIT3:
			return BCommonStringTBL.GetStringG(1090004u);
		case PLAYERCARD_RECORD.HOMERUN:
		case PLAYERCARD_RECORD.GRANDSLAM:
			return BCommonStringTBL.GetStringG(1090005u);
		case PLAYERCARD_RECORD.BALLS:
			return BCommonStringTBL.GetStringG(1090006u);
		case PLAYERCARD_RECORD.HITBYPITCH:
			return BCommonStringTBL.GetStringG(1020042u);
		case PLAYERCARD_RECORD.STRIKEOUTS:
			return BCommonStringTBL.GetStringG(1090007u);
		case PLAYERCARD_RECORD.SACRIFICE_HIT:
			return BCommonStringTBL.GetStringG(1090008u);
		case PLAYERCARD_RECORD.SACRIFICE_FLY:
			return BCommonStringTBL.GetStringG(1090009u);
		case PLAYERCARD_RECORD.DOUBLE_PLAY:
			return BCommonStringTBL.GetStringG(1090010u);
		}
		
		return string.Empty;
	}
	
	/// <summary>
	/// Shows the pitcher panel and hides the batter panel. It fills seven captioned values from
	/// season totals in league mode, or from the card's base record otherwise. It then fills the
	/// team branding, name, grade and title. Captions come from the table instance's GetString,
	/// unlike the static GetStringG used elsewhere in this class.
	/// </summary>
	public void PitcherAdmission(AIPlayer player)
	{
		m_AdmissionBatter.SetActive(false);
		m_AdmissionPitcher.SetActive(true);
		BCommonStringTBL TBlCommonString = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		
		m_PitcherRecordTitle[0].text =	TBlCommonString.GetString(1181230u);//출전
		m_PitcherRecordTitle[1].text =	TBlCommonString.GetString(1009115u);//승패
		string strSV = TBlCommonString.GetString(220042u) + "/" + TBlCommonString.GetString(220070u);
		m_PitcherRecordTitle[2].text =	strSV;//세홀
		m_PitcherRecordTitle[3].text =	TBlCommonString.GetString(220038u);//방자
		m_PitcherRecordTitle[4].text =	TBlCommonString.GetString(220039u);//이닝
		string strSO_BB = TBlCommonString.GetString(1015041u) + "/" + TBlCommonString.GetString(1019117u);
		m_PitcherRecordTitle[5].text =	strSO_BB;//삼진/볼넷
		m_PitcherRecordTitle[6].text =	TBlCommonString.GetString(1181224u);//WHIP
		
		PlayerCard playerCard				=	player.m_AIPlayerData.GetPlayerCardInfo();
		BPlayerCardBaseInfo playerBaseCard	=	player.GetCardBaseInfo();
		if(GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
		{
			// Pair values such as win/lose and save/hold are shown as "a/b". For example, 12 wins
			// and 7 losses give "12/7".
			m_PitcherRecordValue[0].text = playerCard.GetTotalRecordValue(PLAYERCARD_RECORD.COMPETE_IN).ToString();
			int win = playerCard.GetTotalRecordValue(PLAYERCARD_RECORD.WIN);
			int lose = playerCard.GetTotalRecordValue(PLAYERCARD_RECORD.LOSE);
			m_PitcherRecordValue[1].text = win.ToString() + "/" + lose.ToString();
			int save = playerCard.GetTotalRecordValue(PLAYERCARD_RECORD.SAVE);
			int hold = playerCard.GetTotalRecordValue(PLAYERCARD_RECORD.HOLD);
			m_PitcherRecordValue[2].text = save.ToString() + "/" + hold.ToString();
			m_PitcherRecordValue[3].text = Utility.ConvertRecordValue2(playerCard.GetTotalRecord().GetERA());
			float innings = playerCard.GetTotalRecord().GetInning();
			m_PitcherRecordValue[4].text = Utility.ConvertRecordValue1(innings);
			int strikeouts = playerCard.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS);
			int balls = playerCard.GetTotalRecordValue(PLAYERCARD_RECORD.P_BALLS);
			m_PitcherRecordValue[5].text = strikeouts.ToString() + "/" + balls.ToString();
			int ab = playerCard.GetTotalRecordValue(PLAYERCARD_RECORD.OPPONENT_AB);
			int hbp = playerCard.GetTotalRecordValue(PLAYERCARD_RECORD.P_HITBYPITCH);
			int hits = playerCard.GetTotalRecordValue(PLAYERCARD_RECORD.P_HITS);
			// The divisor is opponent at-bats minus walks minus hit-by-pitch, worked in float. For
			// example, 50 hits / (200-20-5) = 50/175 ≈ 0.286. If the divisor is 0 with hits above
			// 0, the result is Infinity and is capped at 99.99. A 0/0 division gives NaN, which
			// becomes 0.
			float dInning = (float)ab - balls - hbp;
			float whip = hits / dInning;
			if(float.IsInfinity(whip)) whip = 99.99f;
			if(float.IsNaN(whip)) whip = 0.0f;
			m_PitcherRecordValue[6].text = Utility.ConvertRecordValue(whip);
		}
		else
		{
			// Outside league mode, each value comes from a numbered base-record slot, cast to int
			// where a count is shown. Slots 3, 0, 1, 5, 7, 2, 6, 12, 11 and 13 feed the same seven
			// labels in the order the league branch fills them.
			m_PitcherRecordValue[0].text = ((int)playerBaseCard.GetPlayerBaseRecord(3)).ToString();
			int win = (int)playerBaseCard.GetPlayerBaseRecord(0);
			int lose = (int)playerBaseCard.GetPlayerBaseRecord(1);
			m_PitcherRecordValue[1].text = win.ToString() + "/" + lose.ToString();
			int save = (int)playerBaseCard.GetPlayerBaseRecord(5);
			int hold = (int)playerBaseCard.GetPlayerBaseRecord(7);
			m_PitcherRecordValue[2].text = save.ToString() + "/" + hold.ToString();
			m_PitcherRecordValue[3].text = Utility.ConvertRecordValue2(playerBaseCard.GetPlayerBaseRecord(2));
			m_PitcherRecordValue[4].text = Utility.ConvertRecordValue1(playerBaseCard.GetPlayerBaseRecord(6));
			int strikeouts = (int)playerBaseCard.GetPlayerBaseRecord(12);
			int balls = (int)playerBaseCard.GetPlayerBaseRecord(11);
			m_PitcherRecordValue[5].text = strikeouts.ToString() + "/" + balls.ToString();
			m_PitcherRecordValue[6].text = Utility.ConvertRecordValue(playerBaseCard.GetPlayerBaseRecord(13));
		}
		
		
		// Same side-and-bALHome rule as for the batter, with the team name set as well: the AL
		// side gets the AL caption, AL logo and red, and the NL side gets the NL caption, NL logo
		// and blue.
		if(LeagueManager.LeagueInfo.IsAllStarGame() && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
		{
			if(player.GetTeamManager().GetDugOutType() == TEAM_TYPE.eTM_AWAY)
			{
				if(Singlton<AllStarManager>.I.bALHome == true)
				{
					m_PitcherTeamName.text 		=	BCommonStringTBL.GetStringG(1000004u);
					m_PitcherLogo.mainTexture	= 	Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_NL", false) as UnityEngine.Texture;
					m_PitcherTeamColor.color 	= 	UnityEngine.Color.blue;
					m_PitcherTeamColor2.color 	= 	UnityEngine.Color.blue;
				}
				else
				{
					m_PitcherTeamName.text		=	BCommonStringTBL.GetStringG(1000003u);
					m_PitcherLogo.mainTexture	= 	Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_AL", false) as UnityEngine.Texture;
					m_PitcherTeamColor.color 	= 	UnityEngine.Color.red;
					m_PitcherTeamColor2.color 	= 	UnityEngine.Color.red;
				}				
			}
			else
			{
				if(Singlton<AllStarManager>.I.bALHome == true)
				{
					m_PitcherTeamName.text		=	BCommonStringTBL.GetStringG(1000003u);
					m_PitcherLogo.mainTexture	= 	Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_AL", false) as UnityEngine.Texture;
					m_PitcherTeamColor.color 	= 	UnityEngine.Color.red;
					m_PitcherTeamColor2.color 	= 	UnityEngine.Color.red;
				}
				else
				{
					m_PitcherTeamName.text 		=	BCommonStringTBL.GetStringG(1000004u);
					m_PitcherLogo.mainTexture	= 	Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_NL", false) as UnityEngine.Texture;
					m_PitcherTeamColor.color 	= 	UnityEngine.Color.blue;
					m_PitcherTeamColor2.color 	= 	UnityEngine.Color.blue;
				}				
			}
		}
		else
		{	
			string icon 				=	TeamIDTBL.GetIcon((byte)player.GetTeamManager().GetTeamID(), TEAM_ICON.SIZE_256x256);
			m_PitcherLogo.mainTexture 	=	Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/" + icon, false) as UnityEngine.Texture;
			// The colour sources here are swapped relative to BatterAdmission: the first sprite
			// takes the logo-background colour and the second takes the team colour.
			m_PitcherTeamColor.color	=	Utility.GetTeamColor4LogoBG((byte)player.GetTeamManager().GetTeamID());
			m_PitcherTeamColor2.color	=	Utility.GetTeamColor((byte)player.GetTeamManager().GetTeamID());
			m_PitcherTeamName.text		=	TeamIDTBL.GetFullName((byte)player.GetTeamManager().GetTeamID());
		}
		
		// Uses the same two-digit year prefix as the batter name, followed by first and last name
		// in uppercase. It has the same requirement that the year string be at least two
		// characters long.
		m_PitcherName.text			=	"`" + playerBaseCard.GetYear().ToString().Substring(2) + "  " + playerBaseCard.GetFirstName().ToUpper() + " " + playerBaseCard.GetLastName().ToUpper();
		m_PitcherGrade.spriteName	=	IconConverter.GetKindImage(playerBaseCard.GetKind(), playerBaseCard.IsSeCard());
		
		
		// League mode titles the panel by the postseason flag. Other modes title it by card type,
		// using the same three-way SE month, SE, or default rule as the batter's own-record box.
		if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
		{
			if (LeagueManager.LeagueInfo.IsLeaguePostseason() == false)
			{
				m_PitcherTitle.text	= BCommonStringTBL.GetStringG(1181327u).ToUpper();
			}
			else
			{
				m_PitcherTitle.text	= BCommonStringTBL.GetStringG(220199u).ToUpper();
			}
		}
		else
		{
			if (playerBaseCard.IsSeCard()) 
			{
				if (playerBaseCard.IsMonthCard()) 
				{
					m_PitcherTitle.text = string.Format(BCommonStringTBL.GetStringG(7000001u).ToUpper(), playerBaseCard.GetYear(), playerBaseCard.GetMonth());
				}
				else 
				{
					m_PitcherTitle.text = string.Format(BCommonStringTBL.GetStringG(1060298u).ToUpper(), playerBaseCard.GetYear());
				}
			}
			else
			{
				m_PitcherTitle.text = BCommonStringTBL.GetStringG(1015024u);
			}			
		}
	}
}
