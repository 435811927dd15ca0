/*
 * Runs the weekly league record ranking scene. Start wires up the level and network managers,
 * registers itself as the network interface and notifies the server of the scene. Initialize then
 * computes reward states and the gauge position from the shared LeagueWeekRecordRankSinglton and
 * sends the achievement list request. Server answers arrive through OnReceiveServerMessage, which
 * routes the list answer and the reward answer to their handlers; both fill the singleton and then
 * ask the scene UI to redraw. Each request turns the loading UI on and each answer turns it off.
 */
using UnityEngine;

public class LeagueWeekRecordRankSceneManager : MonoBehaviourExtend, INetwork
{
    private s_LevelManager LEVEL_MANAGER = null;
    private s_NetManager NETMANAGER = null;

    private LeagueWeekRecordRankScenedUI m_SceneUI;

    [HideInInspector]
    public bool m_FirstNet = true;
    /// <summary>
    /// Guards the weekly reset in the list answer, so the reset happens at most once per scene
    /// instance even if the server keeps reporting a different week.
    /// </summary>
    private bool m_ReFreshMyInfo = false;

    [HideInInspector]
    public int m_Point;

    /// <summary>
    /// m_MyPage and m_MySlot copy the page and slot computed by SetRankGage. In this file, only
    /// that method writes m_Page and m_Slot.
    /// </summary>
    [HideInInspector]
    public int m_MyPage;
    [HideInInspector]
    public int m_Page;
    [HideInInspector]
    public int m_PageMax;

    [HideInInspector]
    public int m_MySlot;
    [HideInInspector]
    public int m_Slot;

    /// <summary>
    /// Index into the rank list of the entry the gauge points at. The reward answer only succeeds
    /// for this index.
    /// </summary>
    [HideInInspector]
    public int m_RankIdx;
    [HideInInspector]
    public int m_RankIdxMin;
    [HideInInspector]
    public int m_RankIdxMax;

    void Awake()
    {
        // Popups are closed and the loading overlay is created before Start runs; Start destroys
        // the overlay once setup is done.
        SceneChangeSetting();
        GameLoadingUI.CreateGameLoadingUI(GameScene.None);
    }

    // Use this for initialization
    void Start()
    {
        GameObject goLevelMgr = GameObject.Find("LevelManager");
        if ((bool)goLevelMgr)
        {
            LEVEL_MANAGER = goLevelMgr.GetComponent<s_LevelManager>();
            LEVEL_MANAGER.SetCurrentScene(GameScene.LeagueWeekRecordRank);
        }

        GameObject goNetMgr = GameObject.Find("NetManager");
        if ((bool)goNetMgr)
        {
            NETMANAGER = goNetMgr.GetComponent<s_NetManager>();
            NETMANAGER.SetInterface(this);
        }

        // Runs even if the objects were not found, in which case null managers are stored.
        GlobalData.SetLevelManager(LEVEL_MANAGER);
        GlobalData.SetGameManager(this);

        // Sent before Initialize, so the scene notice goes out ahead of the list request.
        _NOTIFY_GAME_SCENE();

        Initialize(true);

        GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.TYPE2);

        m_SceneUI = GameObject.Find("MainPanel").GetComponent<LeagueWeekRecordRankScenedUI>();
        m_SceneUI.Initialize(true);

        GameLoadingUI.DestoryGameLoadingUI();
    }

    /// <summary>
    /// nFirst is true only when called from Start. The reset path in the list answer passes false,
    /// so no second request is sent while an answer is being handled.
    /// </summary>
    public void Initialize(bool nFirst)
    {
        Singlton<LeagueWeekRecordRankSinglton>.I.Initialize_RecordSort();

        m_Point = Singlton<LeagueWeekRecordRankSinglton>.I.m_TotalPoint;

        // Negative totals are clamped so the gauge and reward checks start from zero.
        if (m_Point < 0)
            m_Point = 0;

        Singlton<LeagueWeekRecordRankSinglton>.I.Initialize_NetCheckPage();

        SetRankRewardState();
        SetRankGage();

        if (nFirst)
            _REQ_SLOTRANK();
    }

    /// <summary>
    /// Marks as claimable (1) each rank whose state is -1 and whose table limit m_Point has
    /// reached; rank i uses table entry i. Index 0 is skipped, and states already set to 2 after a
    /// reward are left alone.
    /// </summary>
    public void SetRankRewardState()
    {
        AchievementRewardInfo data = null;
        for (int i = 0; i < Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank.Count; i++)
        {
            if (i > 0)
            {
                if (Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[i].m_RewardState == -1)
                {
                    data = BAchievement_RewardTBL.GetData((uint)(i));
                    if (m_Point >= data._limit)
                    {
                        Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[i].m_RewardState = 1;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Walks table entries 1..count in order and counts those whose limit m_Point reaches, stopping
    /// at the first miss by pushing i past the end. Slots start at 1, and every fifth reached entry
    /// adds an extra step, so each page of 6 slots holds 5 ranks; reaching the last entry undoes
    /// its own increment. Example with 10 entries and 7 reached: slot = 1 + 7 + 1 = 9, giving page
    /// 1, slot 3 and m_RankIdx 8. With none reached: page 0, slot 1, index 1.
    /// </summary>
    public void SetRankGage()
    {
		m_Page = 0;
		m_Slot = 1;
		for (int i = 0; i < BAchievement_RewardTBL.GetTableCount(); i++)
		{
			AchievementRewardInfo data = null;
			data = BAchievement_RewardTBL.GetData((uint)(i + 1));
			if (m_Point >= data._limit)
			{
				m_Slot++;

				if (i == BAchievement_RewardTBL.GetTableCount() - 1)
					m_Slot--;
				else if ((i + 1) % 5 == 0)
					m_Slot++;
			}
			else
				i = BAchievement_RewardTBL.GetTableCount();
		}

		m_Page = m_Slot / 6;
		// Integer division, e.g. 10 entries give 1.
		m_PageMax = BAchievement_RewardTBL.GetTableCount() / 6;
		m_Slot = m_Slot % 6;

		m_MyPage = m_Page;
		m_MySlot = m_Slot;

		m_RankIdx = (m_Page * 5) + m_Slot;
    }

    #region Send

    /// <summary>
    /// Writes a single byte scene code after the scene-notice header. No answer to this message is
    /// handled in this class.
    /// </summary>
    public void _NOTIFY_GAME_SCENE()
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        {
            NETMANAGER.Write.Serialize((byte)4);
        }
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// The request has an empty body. Its answer is A_LEAGUE_ACHIEVEMENT_LIST, whose handler hides
    /// the loading UI again.
    /// </summary>
    public void _REQ_SLOTRANK()
    {
        GameUI.ActiveLoadingUI(true);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_ACHIEVEMENT_LIST);
        NETMANAGER.Write.SerializeEnd();
    }

    public void _REQ_REWARD(int nRewardID)
    {
        GameUI.ActiveLoadingUI(true);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_ACHIEVEMENT_REWARD);
        {
            // The reward id is sent as one byte, so only its low 8 bits reach the server.
            NETMANAGER.Write.Serialize((byte)nRewardID);
        }
        NETMANAGER.Write.SerializeEnd();
    }

    #endregion

    #region Receive

    /// <summary>
    /// Reads the list answer in this order: weekly index (int32), then a count of (rank, state)
    /// byte pairs, then a count of entry records. Each record is a rank byte followed, when a free
    /// slot exists for that rank, by a key byte, a logo byte, an int16 rate, a double clear time
    /// and a string.
    /// </summary>
    public void OnReceiveServer_REQ_SLOTRANK()
    {
		int weeklyIdx = NETMANAGER.Read.ReadInt32();
		// A week that differs from the locally stored one resets the weekly points and the
		// singleton once, then recomputes page data without sending another request.
		if (weeklyIdx != Singlton<LeagueHandsPlayDataManager>.I.WeeiklyIndex)
		{
			if (!m_ReFreshMyInfo)
			{
				m_ReFreshMyInfo = true;
				Singlton<LeagueHandsPlayDataManager>.I.InitWeeklyPoint();

				Singlton<LeagueWeekRecordRankSinglton>.I.Initialize();

                Initialize(false);
                m_SceneUI.Initialize(false);
			}
		}

		Singlton<LeagueWeekRecordRankSinglton>.I.RankSlotInit();

        int nLength = (int)NETMANAGER.Read.ReadByte();

        int i;
        for (i = 0; i < nLength; i++)
        {
            byte nRank = 0, nRewardState = 0;

            nRank = (byte)NETMANAGER.Read.ReadByte();
            nRewardState = (byte)NETMANAGER.Read.ReadByte();

            Singlton<LeagueWeekRecordRankSinglton>.I.SetRewardIdx(nRank, nRewardState);
        }

        // Finds the highest rank index whose state is above -1. That server-side progress raises
        // m_TotalPoint to at least that entry's limit; m_Point is not recomputed here.
        int nMyTotalRank = 0;
        for (i = 0; i < Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank.Count; i++)
        {
            if (Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[i].m_RewardState > -1)
                nMyTotalRank = i;
        }

        if (nMyTotalRank > 0)
        {
            AchievementRewardInfo data = BAchievement_RewardTBL.GetData((uint)(nMyTotalRank));
            if (Singlton<LeagueWeekRecordRankSinglton>.I.m_TotalPoint < data._limit)
            {
                Singlton<LeagueWeekRecordRankSinglton>.I.m_TotalPoint = data._limit;
            }
        }

        nLength = NETMANAGER.Read.ReadByte();
        if (nLength > 0)
        {
            // One row of five sort keys per rank, prefilled with 26 so unfilled slots sort after
            // any letter key from 0 to 25.
            int[][] RateSortArray = new int[Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank.Count][];
            for (int j = 0; j < RateSortArray.Length; j++)
            {
                RateSortArray[j] = new int[5];
                for (int k = 0; k < RateSortArray[j].Length; k++)
                {
                    RateSortArray[j][k] = 26; // A ~ Z 는 0 ~ 25
                }
            }

            for (i = 0; i < nLength; i++)
            {
                int nRank = NETMANAGER.Read.ReadByte();

                // Each record fills the first of the five slots whose logo is still 0. The reads
                // happen only then, and setting j to 5 ends the search.
                for (int j = 0; j < 5; j++)
                {
                    if (Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[nRank].m_TeamLogo[j] == 0)
                    {
                        RateSortArray[nRank][j] = NETMANAGER.Read.ReadByte();
                        Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[nRank].m_TeamLogo[j] = NETMANAGER.Read.ReadByte();
                        Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[nRank].m_Rate[j] = NETMANAGER.Read.ReadInt16();
                        Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[nRank].m_ClearTime[j] = (int)NETMANAGER.Read.ReadDouble();
                        Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[nRank].m_Name[j] = NETMANAGER.Read.ReadString();
                        j = 5;
                    }
                }
            }

            // Bubble sort of each rank's five slots by ascending key. Logo, rate, clear time and
            // name move together with the key, so the entries stay aligned.
            for (i = 0; i < Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank.Count; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    for (int k = 0; k < 4 - j; k++)
                    {
                        if (RateSortArray[i][k] > RateSortArray[i][k + 1])
                        {
                            int nSwitchIntA = Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[i].m_TeamLogo[k];
                            int nSwitchIntB = Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[i].m_Rate[k];
                            double dSwitchDouble = Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[i].m_ClearTime[k];
                            string strSwitch = Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[i].m_Name[k];

                            Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[i].m_TeamLogo[k] = Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[i].m_TeamLogo[k + 1];
                            Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[i].m_Rate[k] = Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[i].m_Rate[k + 1];
                            Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[i].m_ClearTime[k] = Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[i].m_ClearTime[k + 1];
                            Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[i].m_Name[k] = Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[i].m_Name[k + 1];

                            Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[i].m_TeamLogo[k + 1] = nSwitchIntA;
                            Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[i].m_Rate[k + 1] = nSwitchIntB;
                            Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[i].m_ClearTime[k + 1] = dSwitchDouble;
                            Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[i].m_Name[k + 1] = strSwitch;

                            int nSwitchKey = RateSortArray[i][k];
                            RateSortArray[i][k] = RateSortArray[i][k + 1];
                            RateSortArray[i][k + 1] = nSwitchKey;
                        }
                    }
                }
            }
        }

        // The UI is redrawn whether or not any entry records arrived.
        m_SceneUI.SetPageSlot();

        m_SceneUI.SetRewardItem();
        m_SceneUI.SetRewardRank();

        GameUI.ActiveLoadingUI(false);
    }

    public void OnReceiveServer_REQ_REWARD()
    {
        byte bRet = NETMANAGER.Read.ReadByte();
        byte bRankID = NETMANAGER.Read.ReadByte();

        // Success needs a zero result byte and the rank the gauge points at. The rank is then
        // marked claimed (2), the UI redrawn and the reward popup shown.
        if (bRet == (byte)0 && bRankID == m_RankIdx)
        {
            Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[m_RankIdx].m_RewardState = 2;

            m_SceneUI.SetPageSlot();

            m_SceneUI.SetRewardItem();
            m_SceneUI.SetRewardRank();

            m_SceneUI.CreateRewardInfoPopUp();
        }
        else
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok
                (BCommonStringTBL.GetStringG((uint)1090501),
                BCommonStringTBL.GetStringG((uint)1181226),
                true, m_SceneUI.OnClick_ErrorBack));

        GameUI.ActiveLoadingUI(false);
    }

    #endregion

    /// <summary>
    /// Unknown protocol types are logged and ignored.
    /// </summary>
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        switch (pType)
        {
        case PROTOCAL_TYPE.A_LEAGUE_ACHIEVEMENT_LIST:
            {
                OnReceiveServer_REQ_SLOTRANK();
            }
            break;

        case PROTOCAL_TYPE.A_LEAGUE_ACHIEVEMENT_REWARD:
            {
                OnReceiveServer_REQ_REWARD();
            }
            break;

        default:
            Debug.LogError("LeagueWeekRecordRankSceneManager() Invalid Ptcl : " + pType);
            break;
        }
    }

    public override int GetClassType()
    {
        // Fixed class id for this scene manager; only the number is defined here.
        return 47;
    }

    /// <remarks>
    /// 레프트 조이스틱 입력 시작 이벤트가 발생했을 때 이 함수가 호출됩니다.  
    /// </remarks>  
    public override void RJoystickOnPress(RJoyStick stick)
    {
    }

    /// <remarks>
    /// 레프트 조이스틱을 뗐을 때 이 함수가 호출됩니다.  
    /// </remarks>  
    public override void RJoyStickOnRelease(RJoyStick stick)
    {
    }

    public override void RJoyStickOnChange(RJoyStick stick)
    {
    }

    /// <remarks>
    /// UIEventListener가 등록된 오브젝트가 클릭되었을 때 발생하는 이벤트.  
    /// </remarks>  
    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
    {
    }

    /// <remarks>
    /// 오브젝트내에서 어떠한 보고(Report)가 이루어졌을 때 발생하는 이벤트.  
    /// </remarks>  
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
    {
    }

    /// <remarks>
    /// 플레이어의 동작 완료 후 보고와 관련되어서 오버라이딩 된 해당 함수가 발생됩니다.
    /// </remarks>  
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
    {
    }

    /// <summary>
    /// Both motion callbacks, like the joystick, UI event and report callbacks, do nothing in this
    /// scene.
    /// </summary>
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
    {
    }

    // -------------------------------------------------- 서버 연결 ---------------------------------------------------
    /// <remarks>
    /// 네트워크 서버에 연결되었을 때 호출되는 함수.  
    /// </remarks>  
    public void OnConnectServer()
    {
    }

    /// <remarks>
    /// 네트워크 서버와의 접속이 끊어졌을 때 발생하는 이벤트.  
    /// </remarks>  
    public void OnDisconnectServer()
    {
    }

    /// <remarks>
    /// 일반 종료(X)버튼을 클릭 했을 때 호출되는 함수.
    /// </remarks>  
    public override bool OnExitButton()
    {
        // Exit is not handled here and returns false, as does the progress button.
        return false;
    }

    /// <remarks>
    /// 일반 진행 버튼(있다면...)을 클릭 했을 때 호출되는 함수.  
    /// </remarks>  
    public override bool OnProgressButton()
    {
        return false;
    }

    public override void SceneChangeSetting()
    {
        GamePopupUI.ClosePopup(true, false);
    }

    /// <summary>
    /// Clears the game manager that Start registered in GlobalData.
    /// </summary>
    public override void Destroy()
    {
        GlobalData.SetGameManager(null);
    }

    public override bool OnBackButton()
    {
        // Back queues the single play menu scene and returns true.
        LEVEL_MANAGER.PushScene(GameScene.SinglePlayMenuScene);

        return true;
    }
}
