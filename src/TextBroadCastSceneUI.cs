/*
 * Runs the on-screen side of a text-broadcast game for league, battle and matchday modes. It wires
 * UI widgets found by name and passes simulation events to five helper objects: the text
 * broadcast, runners, current player, scoreboard and lineup. Awake and Init look up widgets and
 * must run before OnEnter, which resets state each time the screen is shown. Events such as inning
 * end, game end, scoreboard refresh and matchday points are only recorded in fields, and GoPlay
 * applies them on the next play step. Pause, fast-mode, intervention and popup paths stop the
 * broadcast by clearing m_Manager.m_On and restart it through m_Manager.SetOn or GoPlay.
 */
using UnityEngine;

public class TextBroadCastSceneUI : MonoBehaviour {
	// ScoreBoard
	public TextBroadCast_ScoreBoardUI	m_ScoreBaordUI;

	// LineUp
	TextBroadCast_LineUpUI				m_LineUpUI;

	// Background
	UITexture							m_BackGround;

	/// <summary>
	/// These three helpers are created along with the component and given the manager in Init.
	/// OnEnter restarts them each time the screen is shown.
	/// </summary>
	BroadCast							m_BroadCast		= new BroadCast();
	BroadCastRunner						m_Runner		= new BroadCastRunner();
	TextBroadCast_CurPlayerUI			m_CurPlayer		= new TextBroadCast_CurPlayerUI();

	UIToggle							m_FastBtn;
	UIToggle							m_NormalBtn;
	UIButton							m_FastModeActiveBtn;
	UIToggle							m_Career;

	GameObject							m_ChanceAlarmButton;
	GameObject							m_ChanceAlarmButton_BattleMode;

	GameObject							m_InterventionButton;

	TextBroadCastSceneManager			m_Manager;

	ChancePlayPopUp						m_ChancePlayPopUp;

	UseItemPopUp						m_UseItemPopup;

	// Update Flags
	bool                            	m_InningEnd;
	/// <summary>
	/// These flags, together with m_InningEnd above, are set by SetBroadCast, UpdateScoreBoard and
	/// ActiveFocusHomeTeam. GoPlay applies each one and then clears it, so the visible change waits
	/// until the next play step instead of happening in the middle of an event.
	/// </summary>
	bool								m_UpdateScoreboard;
	bool								m_UpdateScoreboard_focus;
	bool								m_GameEnd;

	// matchdaypoint ui
	GameObject							MatchDayUI;
	/// <summary>
	/// There are two independent point popups. The plain labels show the primary slot and the
	/// labels ending in 2 show the secondary slot. Each slot has its own timer, which Update uses
	/// to hide it.
	/// </summary>
	UILabel								MatchDaytotalPoint;
	UILabel								MatchDayCurrentPoint;
	UILabel								MatchDayCurrentString;
	float								MatchDayTimer;
	UILabel								MatchDayCurrentPoint2;
	UILabel								MatchDayCurrentString2;
	float								MatchDayTimer2;

	/// <summary>
	/// Running sum of secondary-slot points since the last display. For example, calls that yield
	/// +3 and then +2 leave 5 here, and GoPlay resets it to 0 after showing it.
	/// </summary>
	int									MatchDayScorePoint;

	/// <summary>
	/// MAX marks a slot with no pending record. ShowMatchDayPoint and GoPlay act only on slots that
	/// hold some other value.
	/// </summary>
	MATCHDAYRECORD						m_UpdateMatchdayPoint	= MATCHDAYRECORD.MAX;
	MATCHDAYRECORD						m_UpdateMatchdayPoint2	= MATCHDAYRECORD.MAX;

	/// <summary>
	/// Caption text and point value for each slot, both filled through out parameters of
	/// MatchDayManager.CaculateCurrentGamePoint.
	/// </summary>
	string								MaxtchDayScoreString;
	string								MaxtchDayScoreString2;
	int									MatchDayPoint;
	int									MatchDayPoint2;
	//---------------------

	void Awake()
	{
		// Lookups by name happen here, before Init's lookups. GameObject.Find returns only active
		// objects, so these objects must be active when the component wakes.
		m_LineUpUI = GameObject.Find("LineUp").GetComponent<TextBroadCast_LineUpUI>();

		// matchdaypoint
		MatchDayUI				= GameObject.Find( "AIMatchDayPoint");
		MatchDaytotalPoint		= GameObject.Find( "AITotalPoint").GetComponent<UILabel>();
		MatchDayCurrentPoint	= GameObject.Find( "AICurrentPoint").GetComponent<UILabel>();
		MatchDayCurrentString	= GameObject.Find( "AICurrentType").GetComponent<UILabel>();
		MatchDayCurrentPoint2	= GameObject.Find( "AICurrentPoint2").GetComponent<UILabel>();
		MatchDayCurrentString2	= GameObject.Find( "AICurrentType2").GetComponent<UILabel>();

		m_Career = GameObject.Find("CareerToggle").GetComponent<UIToggle>();

		// Starts the labels at neutral values and hides the panel. OnEnter turns the panel on
		// again only in matchday mode.
		MatchDayCurrentPoint.text		= "0";
		MatchDayCurrentString.text		= string.Empty;
		MatchDaytotalPoint.text			= "0";
		MatchDayUI.SetActive( false);
	}

	/// <summary>
	/// 컷씬 틱마다 매치데이 포인트 업데이트 라인에 보여주지 않도록 변수에 저장해 놈.
	/// </summary>
	public void UpdateMatchDayPoint( MATCHDAYRECORD eType)
	{
		// A record that is not the enum's default goes into the primary slot and overwrites any
		// earlier pending value there. The default value goes into the secondary slot, and its
		// points are added to MatchDayScorePoint. Neither path displays anything; GoPlay shows the
		// pending slots on its next call.
		if( (eType != default(MATCHDAYRECORD)) )
		{
			m_UpdateMatchdayPoint = eType;
			MatchDayManager.CaculateCurrentGamePoint( m_UpdateMatchdayPoint, out MaxtchDayScoreString, out MatchDayPoint);
		}
		else
		{
			m_UpdateMatchdayPoint2 = eType;
			MatchDayManager.CaculateCurrentGamePoint( m_UpdateMatchdayPoint2, out MaxtchDayScoreString2, out MatchDayPoint2);
			// The points accumulate across calls until GoPlay shows them. A single display can
			// therefore cover several records.
			MatchDayScorePoint += MatchDayPoint2;
		}
	}

	public void ShowMatchDayPoint( )
	{
		// The secondary label shows the accumulated MatchDayScorePoint, but its sign and colour
		// come from the latest MatchDayPoint2 alone. For example, +4 followed by -1 shows "3" in
		// red, because the last value was not positive.
		if( m_UpdateMatchdayPoint2 != MATCHDAYRECORD.MAX)
		{
			if( 0 < MatchDayPoint2)
			{
				MatchDayCurrentPoint2.text			= "+" + MatchDayScorePoint.ToString();	
				MatchDayCurrentPoint2.color			= new Color(0.44f, 0.71f, 0.97f) ;
			}
			else
			{
				MatchDayCurrentPoint2.text			= MatchDayScorePoint.ToString();
				MatchDayCurrentPoint2.color			= new Color(0.78f, 0.0f, 0.0f) ;
			}

			MatchDayCurrentString2.text				= MaxtchDayScoreString2;
			// Resetting the timer restarts the two-second hide countdown in Update, even if the
			// label was already visible.
			MatchDayTimer2							= 0.0f;
			MatchDayCurrentPoint2.gameObject.SetActive(true);
			// The total is read from the MatchDayManager singleton rather than summed here, so it
			// matches whatever that manager has recorded.
			MatchDaytotalPoint.text					= Singlton<MatchDayManager>.I.nCurrentGamePoint.ToString();
		}

		if( m_UpdateMatchdayPoint != MATCHDAYRECORD.MAX)
		{
			MatchDayCurrentString.text				= MaxtchDayScoreString;
			MatchDayTimer							= 0.0f;

			// Zero takes the else branch, so a zero result shows "0" in red and plays the danger
			// sound. Only a strictly positive value gets the "+" prefix, the light blue colour and
			// the reward sound.
			if(0 < MatchDayPoint)
			{
				CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_TRAINING_EXP);
				MatchDayCurrentPoint.color			= new Color(0.44f, 0.71f, 0.97f) ;
				MatchDayCurrentPoint.text			= "+" + MatchDayPoint.ToString();
			}
			else
			{
				CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_DANGER);
				MatchDayCurrentPoint.color			= new Color(0.78f, 0.0f, 0.0f) ;
				MatchDayCurrentPoint.text			= MatchDayPoint.ToString();
			}

			MatchDayCurrentPoint.gameObject.SetActive(true);
			MatchDaytotalPoint.text					= Singlton<MatchDayManager>.I.nCurrentGamePoint.ToString();
		}
	}
	
	/// <summary>
	/// Init has to run first, because this method uses m_FastBtn and m_Manager, which Init assigns.
	/// </summary>
	public void OnEnter()
	{
		gameObject.SetActive(true);

		// The fast toggle starts unchecked on each entry. SetChanceAlarmBtn and
		// SetInterventionItemCount then refresh the button states from the saved config and the
		// cost tables.
		m_FastBtn.value = false;
		SetChanceAlarmBtn();
		SetInterventionItemCount();

		m_ScoreBaordUI.OnEnter();
		m_BroadCast.OnEnter();
		m_Runner.OnEnter();
		m_CurPlayer.OnEnter();
		m_LineUpUI.OnEnter();

		// Clearing the deferred flags stops events recorded before the screen was last left from
		// being applied by the next GoPlay.
		m_InningEnd = false;
		m_UpdateScoreboard = false;
		m_UpdateScoreboard_focus = false;
		m_GameEnd = false;

		// In matchday mode the point labels start empty and hidden, and only the total is filled.
		// ShowMatchDayPoint later turns each label on.
		if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY) // matchday
		{
			MatchDayUI.SetActive(true);
			MatchDayCurrentPoint.text		= string.Empty;
			MatchDayCurrentString.text		= string.Empty;
			MatchDayCurrentPoint2.text		= string.Empty;
			MatchDayCurrentString2.text		= string.Empty;
			MatchDaytotalPoint.text			= Singlton<MatchDayManager>.I.nCurrentGamePoint.ToString();
			MatchDayTimer					= 0.0f;
			MatchDayTimer2					= 0.0f;
			MatchDayCurrentPoint.gameObject.SetActive(false);
			MatchDayCurrentPoint2.gameObject.SetActive(false);
		}
		else
		{
			MatchDayUI.SetActive(false);
		}
		// The career toggle appears only in league games that are not all-star games. Every other
		// case hides it, and its state is loaded from LeagueManager.
		if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE && !LeagueManager.LeagueInfo.IsAllStarGame() )
		{
			m_Career.gameObject.SetActive(true);
			SetCareer();
		}
		else
		{
			m_Career.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Copies LeagueManager.bCareerOn into the toggle. The label is a shared prefix string followed
	/// by either the "on" or the "off" suffix string.
	/// </summary>
	public void SetCareer()
	{
		m_Career.value = Singlton<LeagueManager>.I.bCareerOn;
		if( Singlton<LeagueManager>.I.bCareerOn )
			m_Career.Text = BCommonStringTBL.GetStringG(7000770) + BCommonStringTBL.GetStringG(220273);
		else
			m_Career.Text = BCommonStringTBL.GetStringG(7000770) + BCommonStringTBL.GetStringG(220274);
	}
	
	/// <summary>
	/// Works the other way round from SetCareer: it writes the toggle's value back to LeagueManager
	/// and then builds the label the same way.
	/// </summary>
	public void OnCareer()
	{
		Singlton<LeagueManager>.I.bCareerOn = m_Career.value;
		if( Singlton<LeagueManager>.I.bCareerOn )
			m_Career.Text = BCommonStringTBL.GetStringG(7000770) + BCommonStringTBL.GetStringG(220273);
		else
			m_Career.Text = BCommonStringTBL.GetStringG(7000770) + BCommonStringTBL.GetStringG(220274);
	}

	// matchdaypoint update
	public void Update()
	{
		// Each visible point label is hidden on the first frame where its timer has reached 2.0
		// seconds. The check comes before the increment, so the label stays up for the frame in
		// which the threshold is crossed.
		if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY) // matchday
		{
			if(MatchDayCurrentPoint.gameObject.activeSelf)
			{
				if(MatchDayTimer >= 2.0f)
				{
					MatchDayCurrentPoint.gameObject.SetActive(false);
					MatchDayTimer = 0.0f;
				}
				MatchDayTimer += RealTime.deltaTime;
			}
			if(MatchDayCurrentPoint2.gameObject.activeSelf)
			{
				if(MatchDayTimer2 >= 2.0f)
				{
					MatchDayCurrentPoint2.gameObject.SetActive(false);
					MatchDayTimer2 = 0.0f;
				}
				MatchDayTimer2 += RealTime.deltaTime;
			}
		}
	}
	
	/// <summary>
	/// Only deactivates the screen. The helper objects get no exit call here; OnEnter resets them
	/// on the next entry.
	/// </summary>
	public void OnExit()

	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Does nothing after the game has ended or while an OK/Cancel popup is open. The second check
	/// keeps repeated taps from stacking prompts.
	/// </summary>
	public void OnFastModeActiveBtn()
	{
		if( m_Manager.m_gameEnd.Equals( true))
			return ;

		if( GamePopupUI.IsOpenPopup( E_COMMON_POPUP.eCP_OK_CANCLE))
			return ;

		// Stops the broadcast while the prompt is open. FastModeActiveCancel restarts it through
		// SetOn, and FastModeStart does the same when fast mode begins.
		m_Manager.m_On = false;

		// Both costs stay 0 in modes other than league, battle and matchday, because no table is
		// read for them.
		int	nSpeedCost			= 0;
		int	hardmodespeedCost	= 0;
		if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
		{
			BLeagueCommonTBL	pBTBL	= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_LEAGUE_COMMON_TBL) as BLeagueCommonTBL;
			pBTBL.GetDoubleSpeedPlayCost( out nSpeedCost, out hardmodespeedCost);
		}
		else if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE)
		{
			BBattleModeCommonTBL    pBTBL   = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BATTLEMODE_COMMON_TBL) as BBattleModeCommonTBL;
			pBTBL.GetDoubleSpeedPlayCost(out nSpeedCost, out hardmodespeedCost);
		}
		else if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY) // matchday
		{
			BMatchdayCommonTBL	pBTBL	= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_MATCHDAY_COMMON_TBL) as BMatchdayCommonTBL;
			pBTBL.GetDoubleSpeedPlayCost( out nSpeedCost, out hardmodespeedCost);
		}

		// With no hard-mode cost, the caption shows the player's points and nSpeedCost. Otherwise
		// it shows the hard-mode cost and nSpeedCost reduced by 30%, truncated to an int. For
		// example, 100 becomes 70 and 15 becomes (int)10.5 = 10.
		if( 0 == hardmodespeedCost )
		{
			int kLine = (int)nSpeedCost;
			string kCaption = "^&" + BCommonStringTBL.GetStringG( 220872) + GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint.ToString() + "^&" + string.Format(BCommonStringTBL.GetStringG(1170079), kLine);
			GamePopupUI.OpenPopup_OkCancel( new CPopupInfo_OkCancel( BCommonStringTBL.GetStringG(1170077), BCommonStringTBL.GetStringG(1170078), false, FastModeActiveOK, FastModeActiveCancel, null, null, Utility.GetLinePeedText( kCaption), true));
		}
		else
		{

			float Percent = 0.3f;
			float Factor = 1.0f - Percent;
			int kLine = (int)((float)nSpeedCost * Factor);

			string kCaption = "^&" + BCommonStringTBL.GetStringG( 220872) + GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint.ToString() + " ^&" + string.Format(BCommonStringTBL.GetStringG(1170080), hardmodespeedCost, kLine);
			GamePopupUI.OpenPopup_OkCancel( new CPopupInfo_OkCancel( BCommonStringTBL.GetStringG(1170077), BCommonStringTBL.GetStringG(1170078), false, FastModeActiveOK, FastModeActiveCancel, null, null, Utility.GetLinePeedText( kCaption), true, true));
		}
	}

	/// <summary>
	/// Reads the mode's cost table again in the same way as OnFastModeActiveBtn, rather than
	/// keeping the values from the prompt.
	/// </summary>
	void FastModeActiveOK( GameObject btn)
	{
		int	nSpeedCost			= 0;
		int	hardmodespeedCost	= 0;
		if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
		{
			BLeagueCommonTBL	pBTBL	= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_LEAGUE_COMMON_TBL) as BLeagueCommonTBL;
			pBTBL.GetDoubleSpeedPlayCost( out nSpeedCost, out hardmodespeedCost);
		}
		else if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE)
		{
			BBattleModeCommonTBL    pBTBL   = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BATTLEMODE_COMMON_TBL) as BBattleModeCommonTBL;
			pBTBL.GetDoubleSpeedPlayCost(out nSpeedCost, out hardmodespeedCost);
		}
		else if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY) // matchday
		{
			BMatchdayCommonTBL	pBTBL	= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_MATCHDAY_COMMON_TBL) as BMatchdayCommonTBL;
			pBTBL.GetDoubleSpeedPlayCost( out nSpeedCost, out hardmodespeedCost);
		}

		// Compares the player's points with nSpeedCost as read from the table. When points are
		// short, it opens a charge popup; closing the payment screen reopens the fast-mode prompt
		// through onClosePayment_FastMode.
		if( GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint < nSpeedCost)
		{
			GamePopupUI.OpenPopup_OkCancel( new CPopupInfo_OkCancel( BCommonStringTBL.GetStringG( 1015104), BCommonStringTBL.GetStringG( 1170081), false, GoldChargePopupOpen_FastMode));
			return;
		}

		// While the tutorial is active, no request is sent and the method returns at once.
		if(Singlton<TutoManager>.I.GetActive() == true)
			return;
		
		// Sends the double-speed request with the cost. The switch itself is carried out by
		// FastModeStart, which closes the popup, restarts the broadcast and applies fast mode.
		m_Manager.m_SceneManager._REQ_DOUBLE_SPEED_PLAY(nSpeedCost);
	}

	void FastModeActiveCancel( GameObject btn)
	{
		m_Manager.SetOn();
	}

	public void FastModeStart()
	{
		GamePopupUI.ClosePopup(true, false);
		m_Manager.SetOn();
		SetFastMode();
	}

	/// <summary>
	/// Saves the fast setting per mode. Matchday and battle set the simulation's m_FastMode flag
	/// and write that mode's game data. League marks the current league match as double speed.
	/// </summary>
	public void SetFastMode()
	{
	    switch (GlobalData.g_eGameMode)
	    {
		    case (int)GAMEMODE.GAMEMODE_MATCHDAY:
		        m_Manager.m_SimulationManager.m_FastMode = true;
		        GlobalData.GetLevelManager().m_GameDataStorage.m_OnMatchDayGameDataDB.WriteData();
		        break;
		    case (int)GAMEMODE.GAMEMODE_LEAGUE:
		        LeagueManager.LeagueInfo.GetMatchInfo().SetLeagueMatchDoubleSpeedPlay(true);
		        break;
		    case (int)GAMEMODE.GAMEMODE_BATTLE:
		        m_Manager.m_SimulationManager.m_FastMode = true;
		        GlobalData.GetLevelManager().m_GameDataStorage.m_OnBattleModeGameDataDB.WriteData();
		        break;
	    }

        if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
		{
			LeagueManager.LeagueInfo.GetMatchInfo().SetLeagueMatchDoubleSpeedPlay(true);
		}
		// Hides the purchase button, checks the fast toggle and applies the fast interval. Init
		// also calls this method when the saved state is already fast, so fast mode carries over
		// when the screen is entered again.
		m_FastModeActiveBtn.gameObject.SetActive(false);
		m_FastBtn.value = true;
		OnTBCFastButton();
	}

	/// <summary>
	/// Must run once before OnEnter. It stores the manager, finds the control widgets by name and
	/// sets up the mode-specific panels.
	/// </summary>
	public void Init(TextBroadCastSceneManager manager)
	{
		m_Manager = manager;

		m_FastBtn					= GameObject.Find("FastBtn").GetComponent<UIToggle>();
		m_NormalBtn					= GameObject.Find("NormalBtn").GetComponent<UIToggle>();
		m_FastModeActiveBtn			= GameObject.Find("FastModeActiveBtn").GetComponent<UIButton>();
		GameObject	sk_Button		= GameObject.Find("InterventionButton");
		m_ChanceAlarmButton			= GameObject.Find("ChanceAlarmBtn");
		m_ChanceAlarmButton_BattleMode= GameObject.Find("ChanceAlarmBtn_BattleMode");
		m_InterventionButton		= GameObject.Find("InterventionButton");

		// In battle mode the home panel shows the player's own team when g_bMyHomeGround is true,
		// and the opponent otherwise. The away panel below uses the reverse choice for its name,
		// flag, colours and logo.
		if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE)
		{
			UILabel teamname	= GameObject.Find("HomeLineUp_bg_Battlemode").transform.FindChild("BattleModeTeamName").GetComponent<UILabel>();
			teamname.text		= GlobalData.g_bMyHomeGround ? GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName : GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserTeamName;
			FontChangeManger.Instance.FontChange(teamname, true);

			GameObject.Find("HomeLineUp_bg_Battlemode").transform.FindChild("BattleModeNational").GetComponent<UISprite>().spriteName = 
				GlobalData.g_bMyHomeGround ? Utility.GetCountrySpriteName( (E_COUNTRY_CODE)GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nCountry, true) : Utility.GetCountrySpriteName( (E_COUNTRY_CODE)GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserCountry, true);

			UISprite teamColor	= GameObject.Find("HomeLineUp_bg_Battlemode").transform.FindChild("TeamColor").GetComponent<UISprite>();
			UISprite teamColor2	= GameObject.Find("HomeLineUp_bg_Battlemode").transform.FindChild("TeamColor2").GetComponent<UISprite>();
			// The byte cast keeps only the low 8 bits of the team ID. That value is used for both
			// the colours and the logo icon lookup.
			byte bTeamId		= (byte)(GlobalData.g_bMyHomeGround ? (short)GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyTeamID : (short)GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserTeamID);
			teamColor.color		= Utility.GetTeamColor( bTeamId);
			teamColor2.color	= Utility.GetTeamColor4LogoBG( bTeamId);

			UITexture teamLogo	= GameObject.Find("HomeLineUp_bg_Battlemode").transform.FindChild("TeamLogo").GetComponent<UITexture>();
			string teamLogoTexture		= TeamIDTBL.GetIcon( bTeamId, TEAM_ICON.SIZE_256x256);
			// The logo is loaded from the asset bundle under the "MLB_UITexture/" prefix. The "as
			// Texture" cast yields null if the loaded object is not a texture.
			teamLogo.mainTexture		= Singlton<AssetBundleManager>.I.LoadData_Object( "MLB_UITexture/" + teamLogoTexture, false) as Texture;
			FontChangeManger.Instance.FontChange(teamname, true);

			GameObject.Find("AwayLineUp_bg_Battlemode").transform.FindChild("BattleModeNational").GetComponent<UISprite>().spriteName = 
				GlobalData.g_bMyHomeGround ? Utility.GetCountrySpriteName( (E_COUNTRY_CODE)GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserCountry, true) : Utility.GetCountrySpriteName( (E_COUNTRY_CODE)GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nCountry, true);

			teamname			= GameObject.Find("AwayLineUp_bg_Battlemode").transform.FindChild("BattleModeTeamName").GetComponent<UILabel>();
			teamname.text		= GlobalData.g_bMyHomeGround ? GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserTeamName : GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName;

			teamColor			= GameObject.Find("AwayLineUp_bg_Battlemode").transform.FindChild("TeamColor").GetComponent<UISprite>();
			teamColor2			= GameObject.Find("AwayLineUp_bg_Battlemode").transform.FindChild("TeamColor2").GetComponent<UISprite>();
			bTeamId				= (byte)(GlobalData.g_bMyHomeGround ? (short)GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserTeamID : (short)GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyTeamID);
			teamColor.color		= Utility.GetTeamColor( bTeamId);
			teamColor2.color	= Utility.GetTeamColor4LogoBG( bTeamId);

			teamLogo			= GameObject.Find("AwayLineUp_bg_Battlemode").transform.FindChild("TeamLogo").GetComponent<UITexture>();
			teamLogoTexture		= TeamIDTBL.GetIcon( bTeamId, TEAM_ICON.SIZE_256x256);
			teamLogo.mainTexture	= Singlton<AssetBundleManager>.I.LoadData_Object( "MLB_UITexture/" + teamLogoTexture, false) as Texture;

			// Battle mode hides the normal chance-alarm button. The else branch hides both battle
			// panels and the battle-mode alarm button, so each mode has exactly one alarm button.
			m_ChanceAlarmButton.SetActive(false);
		}
		else
		{
			GameObject.Find("HomeLineUp_bg_Battlemode").SetActive(false);
			GameObject.Find("AwayLineUp_bg_Battlemode").SetActive(false);

			m_ChanceAlarmButton_BattleMode.SetActive(false);
		}

		// Background Texture
		m_BackGround = GameObject.Find("TextBroadCastGroup_Background").GetComponent<UITexture>();

		// Pause Button
		GameObject.Find("PauseBtn").GetComponent<UIButton>().onClickEx = OnTBCPauseButton;

		// The chance-alarm buttons use ClickDelegate, which takes no arguments. The pause and
		// intervention buttons use onClickEx, which passes the clicked object.
		m_InterventionButton.GetComponent<UIButton>().onClickEx = OnInterventionButton;

		m_ChanceAlarmButton.GetComponent<UIButton>().ClickDelegate = OnChanceAlarmButton;
		m_ChanceAlarmButton_BattleMode.GetComponent<UIButton>().ClickDelegate = OnChanceAlarmButton_BattleMode;

		// Hands the manager to each helper. OnEnter expects these helpers to be initialized
		// already.
		m_Runner.Initialize( m_Manager);
		m_ScoreBaordUI.Initialize( m_Manager);
		m_LineUpUI.Initialize();
		m_BroadCast.Initialize( m_Manager);
		m_CurPlayer.Initialize( m_Manager);

		// set background texture
		HDLSceneManager	pHDLSceneManager	= (HDLSceneManager)GlobalData.GetGameManager();
		// The background comes from the home team's ground. League all-star games use a fixed team
		// index instead.
		string			curBackGround		= BCommonGroundTBL.GetAIBG(BTeamTBL.GetGroundIdx(pHDLSceneManager.m_homeTeamUID));
		Texture			backGround;
		if( LeagueManager.LeagueInfo.IsAllStarGame() && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
		{
			curBackGround	= BCommonGroundTBL.GetAIBG( BTeamTBL.GetGroundIdx(23));
			backGround		= Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/" + curBackGround, false) as Texture;
		}
		else
		{
			backGround		= Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/" + curBackGround, false) as Texture;
		}

		m_BackGround.mainTexture = backGround;

		// The screen stays hidden after setup until OnEnter activates it.
		gameObject.SetActive(false);

		// Restores fast mode if it was already saved: from the league match info in league mode,
		// or from the simulation flag in battle and matchday.
		switch( GlobalData.g_eGameMode)
		{
			case (int)GAMEMODE.GAMEMODE_LEAGUE:
				if( LeagueManager.LeagueInfo.IsLeagueMatchDoubleSpeedPlay())
				{
					SetFastMode();
				}
				break;
			case (int)GAMEMODE.GAMEMODE_BATTLE:
			case (int)GAMEMODE.GAMEMODE_MATCHDAY:
				if( m_Manager.m_SimulationManager.m_FastMode)
				{
					SetFastMode();
				}
				break;
		}
	}

	public void SetLineUp()
	{
		m_LineUpUI.SetLineup( );
	}

	public void UpdateScoreBoard()
	{
		m_UpdateScoreboard = true;
	}

	/// <summary>
	/// With bForce the focus change and lineup switch happen at once. Without it they are only
	/// flagged and applied by the next GoPlay. The top inning passes true to SetLineUp, and the
	/// bottom inning passes false.
	/// </summary>
	public void ActiveFocusHomeTeam( bool bForce = false)
	{
		if( bForce)
		{
			m_ScoreBaordUI.ActiveFocusHomeTeam();
			m_UpdateScoreboard_focus = false;
			if( m_Manager.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP)
			{
				m_LineUpUI.SetLineUp( true);
			}
			else
			{
				m_LineUpUI.SetLineUp( false);
			}
		}
		else
		{
			m_UpdateScoreboard_focus = true;
		}
	}

	public void SetRunnerBroadCast( int distance, AISimulationPlayer player, RUNNER_STATE state)
	{
		m_Runner.SetRunnerBroadCast( distance, player, state);
	}

	/// <summary>
	/// A steal-out sends distance 0 with STEAL_OUT, and any other colour sends distance 1 with
	/// STEAL_SAFE. The runner receives index - 1, while the broadcast text keeps the original
	/// index; for example, index 2 becomes runner slot 1.
	/// </summary>
	public void SetBroudCastSteal( int index, AISimulationPlayer player, TEXT_COLOR_TYPE color)
	{
		if( color == TEXT_COLOR_TYPE.eTCT_STEAL_OUT)
		{
			m_Runner.SetRunnerBroadCast( 0, player, RUNNER_STATE.STEAL_OUT, index - 1);
		}
		else
		{
			m_Runner.SetRunnerBroadCast( 1, player, RUNNER_STATE.STEAL_SAFE, index - 1);
		}
		m_BroadCast.SetBroadCastSteal( index, color);
	}

	public void SetBroadCast( TEXT_COLOR_TYPE color, BROADECAST_SUB_TYPE eSubType = BROADECAST_SUB_TYPE.NONE)
	{
		// Foul balls and steal-outs add no text here; steals are reported through
		// SetBroudCastSteal. INNING_END and eTCT_END mostly just set flags that GoPlay acts on.
		switch( color)
		{
			case TEXT_COLOR_TYPE.eTCT_BATTER_HIT:
				m_BroadCast.BroadCast_Hit( eSubType);
				break;
			case TEXT_COLOR_TYPE.eTCT_CHANGE_BATTER:
				m_BroadCast.BroadCast_ChangeBatter();
				break;
			case TEXT_COLOR_TYPE.eTCT_CHANGE_PITCHER:
				m_BroadCast.BroadCast_ChangePitcher();
				m_CurPlayer.ChangePitcher();
				break;
			case TEXT_COLOR_TYPE.eTCT_BASEONBALL:
				m_BroadCast.BroadCast_BaseOnBall();
				break;
			case TEXT_COLOR_TYPE.eTCT_BASEONBALL_POINT:
				m_BroadCast.BroadCast_BaseOnBall_Point();
				break;
			case TEXT_COLOR_TYPE.eTCT_STRIKEOUT:
				m_BroadCast.BroadCast_StrikeOut();
				break;
			case TEXT_COLOR_TYPE.eTCT_FOULBALL:
				break;
			case TEXT_COLOR_TYPE.eTCT_STEAL_OUT:
				break;
			case TEXT_COLOR_TYPE.INNING_END:
				m_BroadCast.BroadCast_InningEnd();
				m_InningEnd = true;
				break;
			case TEXT_COLOR_TYPE.INNING_START:
				m_BroadCast.BroadCast_InningStart();
				m_CurPlayer.InningStart();
				break;
			case TEXT_COLOR_TYPE.eTCT_END:
				m_GameEnd = true;
				break;
		}
	}

	/// <summary>
	/// The button is shown in every mode. Battle mode shows m_BattleModeInGameCost with "N0" digit
	/// grouping (1500 shows as "1,500" in a culture that uses commas). Other modes show the
	/// matchday entrance cost, or 0 outside matchday, without grouping.
	/// </summary>
	public void SetInterventionItemCount()
	{
		if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE)
		{
			m_InterventionButton.SetActive( true);
			UIButton b = m_InterventionButton.GetComponent<UIButton>();
			b.Text = GlobalData.GetLevelManager().m_BattleModeInGameCost.ToString("N0");
		}
		else
		{
			m_InterventionButton.SetActive( true);

            int nCost = 0;
            if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
            {
                BMatchdayCommonTBL pBMatchdayCommonTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_MATCHDAY_COMMON_TBL) as BMatchdayCommonTBL;
                nCost = pBMatchdayCommonTBL.GetEntranceCost();
            }

            UIButton b = m_InterventionButton.GetComponent<UIButton>();
			b.Text	= nCost.ToString();
		}
	}

	public void BatterHide()
	{
		m_Runner.goPlay();
		m_CurPlayer.SetBatterHide();
	}

	/// <summary>
	/// Unity overloads == for its objects, so a destroyed component also counts as null here. A
	/// popup that was never created therefore reads as inactive.
	/// </summary>
	public bool IsActive( MonoBehaviour mono)
	{
		if(null == mono)
		{
			return false;
		}
		return mono.gameObject.activeSelf;
	}

	/// <summary>
	/// bForce restarts play unconditionally. Otherwise play resumes only when the batter animation
	/// count is exactly 2 and no item popup, chance popup, common popup, payment popup or pending
	/// packet is in the way. The pending updates below are applied either way.
	/// </summary>
	public void GoPlay( bool bForce = false)
	{
		if( bForce)
		{
			m_Manager.m_On = true;
			m_Runner.CheckRunner();
		}
		else
		{
			if( 2 == m_CurPlayer.m_BatterAnicount )
			{
				if( !IsActive(m_UseItemPopup) && !IsActive(m_ChancePlayPopUp ) && !GamePopupUI.IsOpenPopup() && 
					!GlobalUIManager.Instance.IsPaymentPopupActive() && !m_Manager.m_SceneManager.IsWaitingPacket() )
				{
					m_Manager.m_On = true;
					m_Runner.CheckRunner();
				}
			}
		}
		
		// ShowMatchDayPoint displays every slot that is still pending. The secondary slot and its
		// running sum are therefore cleared before the primary slot is checked.
		if( m_UpdateMatchdayPoint2 != MATCHDAYRECORD.MAX)
		{
			ShowMatchDayPoint();
			m_UpdateMatchdayPoint2 = MATCHDAYRECORD.MAX;
			MatchDayScorePoint = 0;
		}


		if( m_UpdateMatchdayPoint != MATCHDAYRECORD.MAX)
		{
			ShowMatchDayPoint();
			m_UpdateMatchdayPoint = MATCHDAYRECORD.MAX;
		}

		// Runners are reset only at this step after an inning end, so the last play's runners stay
		// visible until the next GoPlay.
		if( m_InningEnd)
		{
			m_InningEnd = false;
			m_Runner.InitRunner();
		}

		if( m_UpdateScoreboard)
		{
			m_ScoreBaordUI.UpdateScoreBoard();
			m_UpdateScoreboard = false;
		}
		if( m_UpdateScoreboard_focus)
		{
			m_ScoreBaordUI.ActiveFocusHomeTeam();
			m_UpdateScoreboard_focus = false;
			if( m_Manager.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP)
			{
				m_LineUpUI.SetLineUp( true);
			}
			else
			{
				m_LineUpUI.SetLineUp( false);
			}
		}

		// The game-end text and the final scoreboard are shown once, and then the flag is cleared.
		if( m_GameEnd)
		{
			m_BroadCast.BroadCast_GameEnd();
			m_ScoreBaordUI.SetResultScoreboard();
			m_GameEnd = false;
		}
	}

	public void SetPitcherInfo( AISimulationPlayer pitcher)
	{
		m_CurPlayer.SetPitcherInfo( pitcher);
		m_ScoreBaordUI.SetPitcherInfo( pitcher);
	}

	/// <summary>
	/// Team 0's current batter is highlighted in the top of the inning, and team 1's in the bottom.
	/// </summary>
	public void BatterAppear()
	{
		m_CurPlayer.BatterAppear();
		if( m_Manager.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP)
		{
			m_LineUpUI.SetCurBatter( m_Manager.m_SimulationManager.m_Team[0].m_CurrBatterLineUp);
		}
		else
		{
			m_LineUpUI.SetCurBatter( m_Manager.m_SimulationManager.m_Team[1].m_CurrBatterLineUp);
		}
	}

	/// <summary>
	/// Stops the broadcast and asks whether to leave. OK returns to the main menu, and Cancel
	/// restarts play through SetOn. OnBackButton also calls this with null.
	/// </summary>
	public void OnTBCPauseButton( GameObject go)
	{
		if( m_Manager.m_gameEnd.Equals( true))
			return ;
		
		m_Manager.m_On = false;

		GamePopupUI.OpenPopup_OkCancel( new CPopupInfo_OkCancel( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220911), false, OnTBCOutOK, OnTBCOutCancel));
	}

	/// <summary>
	/// Battle mode shows its own button driven by m_NetworkInningAlarm. Other modes show the state
	/// of m_ChancePlayPush only for chance-type games and hide the button otherwise.
	/// </summary>
	void SetChanceAlarmBtn()
	{
		if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE)
		{
			SetChanceAlarmButtonState_BattleMode(GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_NetworkInningAlarm);
			m_ChanceAlarmButton_BattleMode.SetActive(true);
		}
		else
		{
			if( m_Manager.m_SimulationManager.m_Type == eGAME_PLAY_TYPE.eGPT_CHANCE)
			{
				SetChanceAlarmButtonState(GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_ChancePlayPush);
			}
			else
			{
				m_ChanceAlarmButton.SetActive(false);
			}
		}
	}

	/// <summary>
	/// The label turns white when the alarm is on and gray when it is off, matching the toggle
	/// value.
	/// </summary>
	public void SetChanceAlarmButtonState( bool bState)
	{
		m_ChanceAlarmButton.GetComponent<UIToggle>().value = bState;

		if( bState)
		{
			m_ChanceAlarmButton.transform.FindChild("Label").GetComponent<UILabel>().color = Color.white;
		}
		else
		{
			m_ChanceAlarmButton.transform.FindChild("Label").GetComponent<UILabel>().color = Color.gray;
		}
	}

	public void SetChanceAlarmButtonState_BattleMode( bool bState)
	{
		m_ChanceAlarmButton_BattleMode.GetComponent<UIToggle>().value = bState;
	}

	/// <summary>
	/// Flips the saved push setting, writes the config to storage, and then redraws the button from
	/// the saved value.
	/// </summary>
	void OnChanceAlarmButton()
	{
		if(true == GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_ChancePlayPush)
		{
			GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_ChancePlayPush = false;
		}
		else
		{
			GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_ChancePlayPush = true;
		}

		GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigDataDB.WriteData();

		SetChanceAlarmBtn();
	}

	/// <summary>
	/// Copies the toggle's current value into the network inning alarm setting, saves it, and then
	/// redraws the button from that setting.
	/// </summary>
	void OnChanceAlarmButton_BattleMode()
	{
		GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_NetworkInningAlarm = m_ChanceAlarmButton_BattleMode.GetComponent<UIToggle>().value;
		GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigDataDB.WriteData();

		SetChanceAlarmBtn();
	}

	void OnTBCOutOK( GameObject go)
	{
		HDLSceneManager pHDLSceneManager = (HDLSceneManager)GlobalData.GetGameManager();
		pHDLSceneManager.GoMainmenu();
	}

	void OnTBCOutCancel( GameObject go)
	{
		m_Manager.SetOn();
	}

	/// <summary>
	/// m_Interval is set on this manager, while INTERVARSPEED is a static field, so the speed
	/// change is visible through the class and not just this instance.
	/// </summary>
	public void OnTBCFastButton()
	{
		m_Manager.m_Interval = TextBroadCastSceneManager.INTERVARTIMEFAST;
		TextBroadCastSceneManager.INTERVARSPEED = TextBroadCastSceneManager.INTERVARSPEED_FAST;
	}

	public void OnTBCNormalButton()
	{
		m_Manager.m_Interval = TextBroadCastSceneManager.INTERVARTIME;
		TextBroadCastSceneManager.INTERVARSPEED = TextBroadCastSceneManager.INTERVARSPEED_DEFAULT;
	}

	/// <summary>
	/// When points are below the battle in-game cost, shows the points and cost and offers a charge
	/// popup. Closing that popup reopens the intervention prompt through onClosePayment_BattleMode.
	/// </summary>
	void BattleModeInterventionOK( GameObject btn)
	{
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint < GlobalData.GetLevelManager().m_BattleModeInGameCost)
		{
			BCommonStringTBL	pBCommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
			
			string	goldString = pBCommonStringTBL.GetString( 220872) + GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint.ToString( "N0") + ", " +

			pBCommonStringTBL.GetString( 220873) + GlobalData.GetLevelManager().m_BattleModeInGameCost.ToString("N0");

			string msg = pBCommonStringTBL.GetString( 220905) + System.Environment.NewLine + System.Environment.NewLine + goldString;
			GamePopupUI.OpenPopup_OkCancel( new CPopupInfo_OkCancel( BCommonStringTBL.GetStringG( 1015104 ), msg, false, GoldChargePopupOpen));
			return;
		}
		
		// While the tutorial is active, the battle enter request is not sent.
		if(Singlton<TutoManager>.I.GetActive() == true)
			return;

		m_Manager.m_SceneManager._REQ_BATTLE_ENTER_GAME();
	}

	/// <summary>
	/// The three charge-popup handlers differ only in their close callback. This one restarts play;
	/// the others reopen the battle intervention prompt or the fast-mode prompt.
	/// </summary>
	void GoldChargePopup( GameObject go)
	{
		GlobalUIManager.Instance.OnChargeGold(true, false);
		GlobalUIManager.Instance.m_PaymentPopUp.SetCloseEvent(onClosePayment);
	}

	void GoldChargePopupOpen( GameObject go)
	{
		GlobalUIManager.Instance.OnChargeGold(true, false);
		GlobalUIManager.Instance.m_PaymentPopUp.SetCloseEvent(onClosePayment_BattleMode);
	}

	void GoldChargePopupOpen_FastMode( GameObject go)
	{
		GlobalUIManager.Instance.OnChargeGold(true, false);
		GlobalUIManager.Instance.m_PaymentPopUp.SetCloseEvent(onClosePayment_FastMode);
	}

	void onClosePayment_BattleMode(GameObject go)
	{
		OnBattleModeIntervention();
	}

	void onClosePayment_FastMode(GameObject go){
		OnFastModeActiveBtn();
	}

	/// <summary>
	/// The message template for the top or the bottom of the inning is formatted with the inning
	/// number. A shared line follows, then the player's points and the battle cost, both with digit
	/// grouping.
	/// </summary>
	void OnBattleModeIntervention()
	{
        string ioValue = null;
        if (m_Manager.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP)
        {
            ioValue = string.Format(BCommonStringTBL.GetStringG(220868), m_Manager.m_SimulationManager.m_Inning) + "\n\n" +
                        BCommonStringTBL.GetStringG(1060259) + "\n\n" +
                        BCommonStringTBL.GetStringG(220872) + GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint.ToString("N0") + "\n" +
                        BCommonStringTBL.GetStringG(220873) + GlobalData.GetLevelManager().m_BattleModeInGameCost.ToString("N0");
        }
        else
        {
            ioValue = string.Format(BCommonStringTBL.GetStringG(220869), m_Manager.m_SimulationManager.m_Inning) + "\n\n" +
                       BCommonStringTBL.GetStringG(1060259) + "\n\n" +
                       BCommonStringTBL.GetStringG(220872) + GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint.ToString("N0") + "\n" +
                       BCommonStringTBL.GetStringG(220873) + GlobalData.GetLevelManager().m_BattleModeInGameCost.ToString("N0");
        }       

		GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220707), ioValue, false, BattleModeInterventionOK));
	}

	/// <summary>
	/// Returns early after the game has ended or while an OK/Cancel popup is open. Battle mode
	/// leaves for its own prompt before m_On is cleared.
	/// </summary>
	void OnInterventionButton( GameObject go)
	{
		if( m_Manager.m_gameEnd.Equals( true))
			return ;

		if( GamePopupUI.IsOpenPopup( E_COMMON_POPUP.eCP_OK_CANCLE))
		{
			return ;	
		}
		
		if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE)
		{
			OnBattleModeIntervention();
			return;
		}
		
		// Stops the broadcast first. onClosePayment restarts it after a charge popup, and GoPlay
		// resumes once the item popup is no longer active.
		m_Manager.m_On = false;

        // The entry cost is the matchday entrance cost in matchday mode and 0 otherwise. With a
        // cost of 0, the points check below can fail only for a negative balance.
        int nCost = 0;
        if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
        {
            BMatchdayCommonTBL pBMatchdayCommonTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_MATCHDAY_COMMON_TBL) as BMatchdayCommonTBL;
            nCost = pBMatchdayCommonTBL.GetEntranceCost();
        }

        if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint < nCost)
		{
			BCommonStringTBL	pBCommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
			string				goldString = pBCommonStringTBL.GetString( 220872) + GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint.ToString() + ", " + pBCommonStringTBL.GetString( 220873) + nCost.ToString();
			string				msg = pBCommonStringTBL.GetString( 220905) + System.Environment.NewLine + System.Environment.NewLine + goldString;

			GamePopupUI.OpenPopup_OkCancel( new CPopupInfo_OkCancel( BCommonStringTBL.GetStringG( 1015104), msg, false, GoldChargePopup));
			return;
		}

		// The item popup is created on first use and then reused. Later calls only run its OnEnter
		// again.
		if( null == m_UseItemPopup)
		{
			m_UseItemPopup = ICreate.Create<UseItemPopUp>( "PopUp", "UI/PlayGame/UseItemPopUp");

		}
		m_UseItemPopup.OnEnter();
	}

	void onClosePayment( GameObject go)
	{
		m_Manager.SetOn();
	}
	
	/// <summary>
	/// Closes the open item or chance popup first, and only with neither open does it show the
	/// pause prompt. Every path returns false.
	/// </summary>
	public bool OnBackButton()
	{
		if( true == IsActive( m_UseItemPopup))
		{
			m_UseItemPopup.OnExit();
			return false;
		}

		if( true == IsActive( m_ChancePlayPopUp))
		{
			m_ChancePlayPopUp.OnExit();
			return false;
		}

		OnTBCPauseButton( null);

		return false;
	}
	
	/// <summary>
	/// The chance popup is created and bound to the manager only once. Hiding a popup that was
	/// never created does nothing.
	/// </summary>
	public void ShowChancePlayPopUp( bool bShow)
	{
		if( true == bShow)
		{
			if( null == m_ChancePlayPopUp)
			{
				m_ChancePlayPopUp = ICreate.Create<ChancePlayPopUp>( "PopUp", "UI/PlayGame/ChancePlayPopUp");
				m_ChancePlayPopUp.SetSceneManager( m_Manager);
			}
			m_ChancePlayPopUp.OnEnter();
		}
		else
		{
			if( null != m_ChancePlayPopUp)
			{
				m_ChancePlayPopUp.OnExit();
			}
		}
	}


	public void		UpdateNextEnterPoint( )
	{
	}
}
