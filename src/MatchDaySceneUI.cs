/*
 * Drives the match-day lobby screen. Awake resolves scene objects by name and may spawn a one-time
 * intro, and Start records that the intro was seen. SetMatchDayInfo loads the remaining time, my
 * ranking row and today's record, then picks the play button label. Update counts nTime down every
 * frame and rewrites the end-time text. Pressing play may warn about low time; RealPlayButton then
 * resumes a saved game, opens the rematch popup or starts a new game. Popups are created on first
 * use and reused.
 */
using UnityEngine;

/// <summary>
/// 매치데이 씬 UI 
/// </summary>
public class MatchDaySceneUI : MonoBehaviour {

    MatchIntro Intro;
    GameObject MainGroup;

    UILabel GameEndTime;
    UIButton PlayBallBtn;
    UILabel MatchDayDesc;

    TweenAlpha MatchDayDescTween;

    int TweenIndex = 0;
    MatchDayRewardPreViewPopUp m_RankPreviewPopUp;
    MatchDayRewardPopUp m_rewardPopUp;
    RematchPopUp _MatchDayRematchPopUp;

    MatchDayRankingList RankingGroup;
    MatchDayLineUp LineUp;
    MatchdayTodayRecord TodayRecord;

    public GameObject m_EvnetUI;

    /// <summary>
    /// Seconds remaining. SetMatchDayInfo sets it, and Update and OnPlayBallBtn decrease it by real
    /// frame time.
    /// </summary>
    public float nTime;

    /// <summary>
    /// Awake hides this at first. Update then switches between it and m_GameEnd.
    /// </summary>
    GameObject m_LimitTime;
    GameObject m_GameEnd;

	// Use this for initialization
	public void Awake () 
    {
        MainGroup = GameObject.Find("MainGroup");
        RankingGroup = GameObject.Find("RankingGroup").GetComponent<MatchDayRankingList>();
        LineUp = GameObject.Find("LineUpPopup").GetComponent<MatchDayLineUp>();
        GameEndTime = GameObject.Find("GameEndTime").GetComponent<UILabel>();
        PlayBallBtn = GameObject.Find("PlayBallBtn").GetComponent<UIButton>();
        TodayRecord = GameObject.Find("TodayMatchGroup").GetComponent<MatchdayTodayRecord>();

        MatchDayDesc = GameObject.Find("MatchDayDesc").GetComponent<UILabel>();
        MatchDayDescTween = MatchDayDesc.GetComponent<TweenAlpha>();

        m_LimitTime = GameObject.Find("LimitTime").gameObject;
        m_GameEnd =  GameObject.Find("_GameEnd").gameObject;
        m_LimitTime.SetActive(false);

        // The intro is created only while the match-day record flag is still false. Its Next
        // button calls OnIntroEnd.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_bMatchDayRecord == false)
        {
            Intro = ICreate.Create<MatchIntro>("Anchor", "UI/Matchday/MatchIntro");
            Intro.onNext = new ClickDelegate(OnIntroEnd);
        }
        MatchDayDesc.text = BCommonStringTBL.GetStringG(1170006);
    }

	public void Start () 
    {
        // Hides the main group until the intro finishes and saves the flag at once, so the next
        // visit skips the intro. This relies on Awake having read the flag before it is set here.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_bMatchDayRecord == false)
        {
            MainGroup.SetActive(false);
            GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_bMatchDayRecord = true;
            GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigDataDB.WriteData();
        }
        LineUp.gameObject.SetActive(false);
	}

    public void Update()
    {
        nTime -= RealTime.deltaTime;

        // Minutes are truncated from seconds, then split into hours only above 60. For example,
        // 5430 seconds gives 90 minutes, which becomes 1 hour 30 minutes.
        int nMin = (int)(nTime/60.0f);
        int nHour = 0;
        if (nMin > 60)
        {
            nHour = nMin / 60;
            nMin %= 60;
        }

        // At 23 hours with 59 or more minutes, the countdown is swapped for the limit-time
        // display. Other values only rewrite the text.
        if ( nHour >= 23 )
        {
            if (nMin >= 59)
            {
                GameEndTime.gameObject.SetActive(false); 
                m_GameEnd.SetActive(false); 
                m_LimitTime.SetActive(true); 
            }
            else
            {
                GameEndTime.gameObject.SetActive(true);
                m_GameEnd.SetActive(true);
                m_LimitTime.SetActive(false); 

                GameEndTime.text = string.Format(BCommonStringTBL.GetStringG(1170011), nHour.ToString(), nMin.ToString());
            }
        }
        else
        {
            GameEndTime.text = string.Format(BCommonStringTBL.GetStringG(1170011), nHour.ToString(), nMin.ToString());
        }

    }

    /// <summary>
    /// Runs when the description fade ends. TweenIndex cycles 0, 1, 2, 3 through four strings: at 3
    /// it is set to -1, so the increment brings it back to 0, and then the fade restarts.
    /// </summary>
    public void OnDescTweenEnd()
    {
        if (TweenIndex == 0)
        {
            MatchDayDesc.text = BCommonStringTBL.GetStringG(1170006);
        }
        else if (TweenIndex == 1)
        {
            MatchDayDesc.text = BCommonStringTBL.GetStringG(1060255);
        }
        else if (TweenIndex == 2)
        {
            MatchDayDesc.text = BCommonStringTBL.GetStringG(1170158);
        }
        else if (TweenIndex == 3)
        {
            MatchDayDesc.text = BCommonStringTBL.GetStringG(1170159);
            TweenIndex = -1;    
        }
        TweenIndex ++;
        MatchDayDescTween.ResetToBeginning();
    }

    public void SetMatchDayInfo(int Time)
    {
        // Time is the number of seconds remaining.
        nTime = Time;
        RankingGroup.UpdateMyteam();

        TodayRecord.SetData();

        // A saved game in progress takes priority for the button label. Otherwise a positive
        // RematchCount shows the rematch label and event UI, and zero hides the event UI.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager.m_IsGameOn)
        {
            PlayBallBtn.Text = BCommonStringTBL.GetStringG(220486);
        }
        else
        {
            if (Singlton<MatchDayManager>.I.RematchCount > 0)
            {
                PlayBallBtn.Text = BCommonStringTBL.GetStringG(1009055);
                m_EvnetUI.GetComponent<EventUI>().Set(EVENTUI_TYPE.MATCHDAY_REMATCH);
            }
            else
            {
                PlayBallBtn.Text = BCommonStringTBL.GetStringG(1008005);
                m_EvnetUI.gameObject.SetActive(false);
            }
        }
        
    }

    public void OnEnter()
    {
        GlobalData.GetLevelManager().m_GameDataStorage.m_OnMatchDayGameDataDB.ReadData();
        GlobalData.GetLevelManager().m_GameDataStorage.m_InGameHitBallTempDataDB_MatchDay.ReadData();
    }

	public void OnBackBtn()
	{
        // Back first closes an open lineup popup, and leaves the scene only when no lineup popup
        // is shown.
        if (LineUp.gameObject.activeSelf)
        {
            LineUp.OnExit();
            return;
        }

	    GlobalData.GetLevelManager().PopScene(false, false);
	}

    public void OnIntroEnd()
    {
        // Runs from the intro's Next button: shows the main group, then repositions both lists now
        // that they are visible.
        MainGroup.SetActive(true);
        RepositionRankingList();
        TodayRecord.Reposition();
    }

    public void AddRankingList(int GameIndex, byte userTeamID, byte OtherTeamID, string TeamName, int TeamRate, int point, int ranking, int count, int countryCode)
    {
        // Passes OnLineUp as the callback the ranking list uses for lineup requests.
        RankingGroup.AddList(GameIndex, userTeamID, OtherTeamID, TeamName, TeamRate, point, ranking,  OnLineUp, count, countryCode);
    }

    public void RepositionRankingList()
    {
        RankingGroup.Reposition();
    }


    public void OnPlayBallBtn()
    {
        // Recomputes the remaining time the same way as Update. With 0 hours and 3 minutes or
        // less, an OK-only popup is shown and play does not start. With 4 to 10 minutes, a
        // confirmation popup uses RealPlayButton as its OK action. Otherwise play starts at once.
        nTime -= RealTime.deltaTime;

        int nMin = (int)(nTime / 60.0f);
        int nHour = 0;
        if (nMin > 60)
        {
            nHour = nMin / 60;
            nMin %= 60;
        }

        if (nHour == 0)
        {
            if ( nMin <= 3)
            {
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7001396), false, null, null, string.Empty));
            }
			else if (nMin <= 10)
			{
				GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7001395), false, RealPlayButton, null, null, null, null, false));
			}
            else
            {
                RealPlayButton(gameObject);
            }
        }
        else
        {
            RealPlayButton(gameObject);
        }
    }

    private void RealPlayButton(GameObject go)
    {
        // Sets m_bHandPlay on every path before branching.
        GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager.m_bHandPlay = true;
        // A saved game resumes. Otherwise the current team-table version is stored, then a
        // positive RematchCount goes through the rematch popup, created once. A RematchCount of
        // zero starts a new game with cost 0 and resets the current game point.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager.m_IsGameOn)
        {
            MatchDaySceneManager GameManger = (MatchDaySceneManager)GlobalData.GetGameManager();
            GameManger.StartSavedGame();
        }
        else
        {
            GlobalData.GetLevelManager().m_GameDataStorage.m_OnMatchDayGameDataDB.m_Version = GlobalData.GetLevelManager().m_TBLManager.GetMatchDayTeamTBLVersionManager().GetCurVersion();

            if (Singlton<MatchDayManager>.I.RematchCount > 0)
            {
                if (_MatchDayRematchPopUp == null)
                {
                    _MatchDayRematchPopUp = ICreate.Create<RematchPopUp>("Anchor", "UI/RematchPopup");
                }
                _MatchDayRematchPopUp.OnEnter();
            }
            else
            {
                MatchDaySceneManager GameManger = (MatchDaySceneManager)GlobalData.GetGameManager();
                GameManger.NOTIFY_GAMESTART(0, 0);
                Singlton<MatchDayManager>.I.nCurrentGamePoint = 0;
            }
        }
    }

    public void OnRankingReward()
    {
        // Created on the first request and reused on later ones.
        if (m_RankPreviewPopUp == null)
        {
            m_RankPreviewPopUp = ICreate.Create<MatchDayRewardPreViewPopUp>("Anchor", "UI/Matchday/MatchDayRewardInfoPopup");
        }
        m_RankPreviewPopUp.OnEnter();
    }

    public void OnLineUp(int Index)
    {
        // Index -1 means my own team. The staff card comes from the saved simulation while a game
        // is on, and otherwise from the equipped staff card. Any other index is forwarded to the
        // scene manager.
        if (-1 == Index)
        {
            AISimulationManager sm = GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager;

            // When team 0 holds my team UID, the card is read from the eTM_AWAY slot; otherwise it
            // is read from the eTM_HOME slot.
            TEAM_TYPE eHandicap = TEAM_TYPE.eTM_HOME;
            if (sm.m_Team[0].m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
                eHandicap = TEAM_TYPE.eTM_AWAY;

            if (GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager.m_IsGameOn)
                LineUp.OnEnter(true, GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName, Singlton<MatchDayManager>.I.rank,
                                   Singlton<MatchDayManager>.I.point, GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, (int)sm.m_Team[(int)eHandicap].GetStaffCard().GetCardID());
            else
                LineUp.OnEnter(true, GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName, Singlton<MatchDayManager>.I.rank,
                                   Singlton<MatchDayManager>.I.point, GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, (int)GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetEqipStaffCard().GetCardID());
        }
        else
        {
            MatchDaySceneManager GameManger = (MatchDaySceneManager)GlobalData.GetGameManager();
            GameManger.NOTIFY_LINEUP(Index);

        }
    }

    public void ShowOtherTeamLineUp()
    {
        // Shows the opponent's lineup from MatchDayManager data, passing false where OnLineUp
        // passes true for my team.
        LineUp.OnEnter(false, Singlton<MatchDayManager>.I.OtherTeamName, Singlton<MatchDayManager>.I.OtherRank,
                              Singlton<MatchDayManager>.I.OtherPoint, Singlton<MatchDayManager>.I.OtherTeamUID, Singlton<MatchDayManager>.I.m_OtherStaffID);

    }

    public void ShowRewardPopup(int UID1, int count, int UID2, int count2)
    {
        // Created on first use and reused. The two UID and count pairs go straight to the popup.
        if (m_rewardPopUp == null)
        {
            m_rewardPopUp = ICreate.Create<MatchDayRewardPopUp>("Anchor", "UI/Matchday/MatchDayRewardPopup");
        }
        m_rewardPopUp.OnEnter(UID1, count, UID2, count2);
    }
}
