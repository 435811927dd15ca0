/*
 * Drives the league schedule scene. Awake closes open popups and shows a loading screen, and Start
 * runs Initialize once before removing that screen. Initialize registers the level manager and
 * this object in GlobalData, attaches the scene UI, fills the regular-season round and record,
 * reports the schedule-entry mission, shows the top bar, plays music and refreshes the GP ranking.
 * OnGPRankButton rebuilds the monthly GP (MVP) list into LeagueScheduleSceneUI when the UI asks
 * for it. The back button is delegated to the UI, which decides between closing the MVP list and
 * leaving the scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueScheduleSceneManager : MonoBehaviourExtend
{
    private LeagueScheduleSceneUI	m_SceneUI;
	private bool					m_bInitialize;
	private s_LevelManager			LEVEL_MANAGER;
    private bool                    m_MVPPageLoad;
    
    public override int GetClassType()
    {
		return (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_SCHEDULE;
	}

	/// <summary>
	/// SceneChangeSetting closes any open popup before the loading UI is created.
	/// </summary>
	void Awake()
	{
		SceneChangeSetting( );
		GameLoadingUI.CreateGameLoadingUI( GameScene.None );
	}

	/// <summary>
	/// The loading UI is destroyed only after Initialize returns, so it covers the whole setup.
	/// </summary>
	void Start()
	{
		Initialize( );
		GameLoadingUI.DestoryGameLoadingUI();
	}

	public override void Destroy()
	{
		GlobalData.SetGameManager( null );
	}

	public override void SceneChangeSetting()
	{
		GamePopupUI.ClosePopup(true, false);
	}

	void Initialize()
	{
		// Guards against a second Initialize call, which would attach the UI and report the
		// mission twice.
		if( m_bInitialize == true )
			return;
		m_bInitialize = true;

		// If no LevelManager object exists, LEVEL_MANAGER stays null and null is registered. Later
		// lines dereference it, so the scene relies on that object being present.
		GameObject obj = GameObject.Find( "LevelManager" );
		if( obj )
		{
			LEVEL_MANAGER = obj.GetComponent<s_LevelManager>();
			LEVEL_MANAGER.SetCurrentScene( GameScene.LeagueScheduleScene );
		}
		GlobalData.SetLevelManager( LEVEL_MANAGER );
		// This must run before AttachUI, because LeagueScheduleSceneUI.AttachUI reads its manager
		// back from GlobalData.GetGameManager().
		GlobalData.SetGameManager( this );
		m_SceneUI = GameObject.Find( "MainPanel").GetComponent<LeagueScheduleSceneUI>();
		m_SceneUI.AttachUI( );
		m_SceneUI.OnEnter();
        // The postseason branch is empty. The round, rank and record labels are only set in the
        // regular season, which is also the only branch where AttachUI finds them.
        if (LeagueManager.LeagueInfo.IsLeaguePostseason())
        {
        }
        else
        {
            m_SceneUI.SetRound(Utility.GetLeagueString(0));
            // Looks up the player's own team by m_teamUID to show its division rank and win-loss
            // record.
            TeamResult info = LeagueManager.LeagueInfo.GetLeagueTeam().GetTeamInfo(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
            m_SceneUI.SetLeagueRecord(info.m_CurrDivisionRank, info._WIN, info._LOSE );
        }

		GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_ENTRY_LEAGUE_SCHEDULE, 1);

		// 상단바 사용
		GlobalUIManager.Instance.ShowTopbar( true, GLOBALUI_TYPE.TYPE2);
       
		GlobalData.BGM_NextTrackPlay();

        // Refreshes the player rank list and runs the monthly GP ranking at scene entry, then
        // marks the MVP page as loaded.
        LeagueManager.LeagueInfo.GetLeagueRank().UpdatePlayerRankList();
        List<PlayerCard> sortCardList = null;
        LeagueManager.LeagueInfo.GetLeagueRank().MonthGPRankComparer(out sortCardList, -1);
        m_MVPPageLoad = true;

        if (LeagueManager.LeagueInfo.IsLeaguePostseason())
        {
            // In the postseason the GP rank button is hidden, because AttachUI builds the MVP rank
            // rows only for the regular season.
            GameObject gpButton = GameObject.Find("GPRankButton");
            if (gpButton != null)
            {
                gpButton.SetActive(false);
            }
        }
    }
	void OnDisable()
	{
	}

    void DisplaySemiPlayOffSchedule()
    {
    }
	public override void RJoystickOnPress( RJoyStick stick )
	{
	}

	public override void RJoyStickOnRelease( RJoyStick stick )
	{
	}

	public override void RJoyStickOnChange( RJoyStick stick )
	{
	}

	public override void OnUIEvent( GameObject go, POINTER_INFO pInfo )
	{
	}
	
	public override void OnReport( OBJECT_REPORT_TYPE reportType, GameObject go )
	{
	}
	
	// 헨들러에서 모드의 정보를 이곳에 전달하면 모든 모드에서 재생이 끝난 이후 호출 -> 사용하지 않으면 비워두면 됨
	public override void OnMotionComplete( GameObject go, PLAYER_MOTION2 motion )
	{
	}

    public override void OnMotionComplete( GameObject go, PLAYER_MOTION_TYPE motion )
    {
    }

    /// <summary>
    /// Recomputes the monthly GP ranking and pushes it into the scene UI. It returns false when no
    /// card is ranked, and LeagueScheduleSceneUI.OnClickGPButton then keeps the list closed.
    /// </summary>
    public bool OnGPRankButton()
    {
        
        LeagueManager.LeagueInfo.GetLeagueRank().UpdatePlayerRankList();
        List<PlayerCard> sortCardList = null;
        LeagueManager.LeagueInfo.GetLeagueRank().MonthGPRankComparer(out sortCardList, -1);
        m_MVPPageLoad = true;

        if (sortCardList.Count == 0)
            return false;

        // Resets the UI's write index, so the AddPlayerRank calls below refill rows from slot 0.
        m_SceneUI.ClearRankData();

        // At most 30 entries are shown, out of the 50 rows the UI pre-builds.
        for (int i = 0; i < sortCardList.Count && i < 30; ++i)
        {
            BPlayerCardBaseInfo cardInfo = new BPlayerCardBaseInfo();
            cardInfo.initialize(sortCardList[i].GetCardID());
            
            string pos;
            // Pitchers are labelled by their sub position and all other players by their main
            // position.
            if (cardInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
                pos = Utility.GetCardPositionCompactName((int)cardInfo.GetSubPosition());
            else
                pos = Utility.GetCardPositionCompactName((int)cardInfo.GetMainPosition());

            // Passes the slot i and the display rank i + 1, so the first card shows rank 1.
            // Monthly GP goes to the monthly column and total GP to the season column; the final 0
            // is not displayed by AddPlayerRank.
            m_SceneUI.AddPlayerRank(i, (i + 1), (int)cardInfo.GetGrade(), cardInfo.GetYear(), cardInfo.GetName(), sortCardList[i].GetTeamID(),
                                    pos, sortCardList[i].GetMonthRecordValue(PLAYERCARD_RECORD.GONG_POINT),
                                    sortCardList[i].GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT), 0);
        }

        // sortCardList[0] is the top-ranked card. The list is known to be non-empty because of the
        // earlier return.
        m_SceneUI.SetMVPInfo(sortCardList[0]);
        m_SceneUI.RepositionPlayerRankList();
        return true;
    }

    // 팝업창이 띄워져 있을 경우 팝업도 꺼주고 Scene 종료함수 에서 리턴 false
	public override bool OnBackButton()
	{
        // OnClickLeftBtn closes the MVP list if it is open and otherwise pops the scene.
        m_SceneUI.OnClickLeftBtn();
        return false;
    }

	public override bool OnExitButton()
	{
		return false;
	}
	
	public override bool OnProgressButton()
	{
		return false;
	}

	void OnGUI()
	{
		// Forwards every GUI pass to Utility.OnGUI.
		Utility.OnGUI();
	}
}
