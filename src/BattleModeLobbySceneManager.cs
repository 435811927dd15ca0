/*
 * Drives the battle-mode lobby scene: it wires the UI delegates to its Key_ handlers, runs three
 * countdowns (season, daily, ticket) every frame and pushes their text into the UI, and holds the
 * player's info and a chosen opponent's info and lineups. Rank, top-50 and history lists are
 * fetched once through m_Network and then served from per-list caches until Control_ClearBuffer
 * resets them. Lineups come either from the saved battle data in the level manager's game data
 * storage or, for the player, from the globally equipped cards. Control_PlayBall copies both
 * lineups and the match settings into that saved data, writes it, and pushes the loading scene
 * toward the in-game scene.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Implements INetwork so the net manager can hand it server messages; Awake registers it there and
/// also sets it as GlobalData's game manager, which Destroy clears again.
/// </summary>
public class BattleModeLobbySceneManager : MonoBehaviourExtend, INetwork
{
    public s_LevelManager m_LevelManager { get; set; }
    public s_NetManager m_NetManager { get; set; }

    //-------------------------------------------------------------------------------------------------------------------
    public BattleModeLobbyNetwork m_Network { get; set; }
    public BattleModeLobbyMainUI m_MainUi { get; set; }
    public BottomMenuManager m_BottomMenuManager { get; set; }
    public eBattleBottomMenu m_BottomMenu { get; set; }
    public eBattleTopMenu m_TopMenu { get; set; }
    //-------------------------------------------------------------------------------------------------------------------
    public int m_SeasonCount { get; set; }
    /// <summary>
    /// Season countdown in seconds, lowered every frame by Control_SeasonRemainTime and clamped at
    /// zero; m_SeasonBeforeRemainTime holds the last TimeSpan that was formatted, so the label
    /// string is rebuilt only when the seconds component changes.
    /// </summary>
    public double m_SeasonRemainTime { get; set; }
    public TimeSpan m_SeasonBeforeRemainTime { get; set; }
    public string m_SeasonRemainTimeStr { get; set; }
    //-------------------------------------------------------------------------------------------------------------------
    public int m_DailyCount { get; set; }
    /// <summary>
    /// Daily countdown in seconds. Besides driving its label, Key_MatchButton and
    /// Key_PlayBallButton compare it with 600 and 180 seconds to warn about or block a match near
    /// the end of the day.
    /// </summary>
    public double m_DailyRemainTime { get; set; }
    public TimeSpan m_DailyBeforeRemainTime { get; set; }
    public string m_DailyRemainTimeStr { get; set; }
    //-------------------------------------------------------------------------------------------------------------------
    public int m_TicketCount { get; set; }
    /// <summary>
    /// Ticket refill countdown in seconds. Unlike the other two timers it only counts down while
    /// above zero; reaching zero sends a refill request, and OnReceiveTicketRefill is where a new
    /// value and m_TicketCount are set.
    /// </summary>
    public double m_TicketRemainTime { get; set; }
    public TimeSpan m_TicketBeforeRemainTime { get; set; }
    public string m_TicketRemainTimeStr { get; set; }
    //-------------------------------------------------------------------------------------------------------------------
    public int m_SerchCount { get; set; }
    public int m_SerchCountMax { get; set; }
    public int m_SerchPrice { get; set; }
    //-------------------------------------------------------------------------------------------------------------------
    public BattleUserInfo m_MyInfo { get; set; }
    /// <summary>
    /// m_UserInfoList is the working list shown by the rank, top-50 and history views and is
    /// overwritten from the caches below; m_BattleUserInfoList is the opponent list for the
    /// battle-team view, the one Control_CheckBattleUser searches.
    /// </summary>
    public List<BattleUserInfo> m_UserInfoList { get; set; }
    public List<BattleUserInfo> m_BattleUserInfoList { get; set; }
    //-------------------------------------------------------------------------------------------------------------------
    public MyTeamPlayerCardManager m_UserTeamPlayerCardManager { get; set; }
    public MyTeamPlayerCardManager m_MyTeamPlayerCardManager { get; set; }
    //-------------------------------------------------------------------------------------------------------------------
    public eBattleModeLobby m_RequestRankType { get; set; }
    //-------------------------------------------------------------------------------------------------------------------
    public RecordRewardData m_RequestWeekRewardData { get; set; }
    public int m_RequestWeekRewardDataIdx { get; set; }
    //-------------------------------------------------------------------------------------------------------------------
    public BattleUserInfo m_RequestUserInfo { get; set; }
    public eBattleModeLobby m_RequestLineUpType { get; set; }
    //-------------------------------------------------------------------------------------------------------------------
    public bool m_NetActiveTop50 { get; set; }
    public List<BattleUserInfo> m_NetActiveTop50List { get; set; }
    //-------------------------------------------------------------------------------------------------------------------
    public bool m_NetActiveRank { get; set; }
    public List<BattleUserInfo> m_NetActiveRankList { get; set; }
    //-------------------------------------------------------------------------------------------------------------------
    public bool m_NetActiveHistory { get; set; }
    public List<BattleUserInfo> m_NetActiveHistoryList { get; set; }
    public GameObject m_BottomMenuRoot { get; set; }
    //-------------------------------------------------------------------------------------------------------------------
    public bool m_FirstEnter { get; set; }

    //-------------------------------------------------------------------------------------------------------------------
    private void Awake()
    {
        // Closes any open popups before anything else in the scene is set up.
        SceneChangeSetting();

        //-------------------------------------------------------------------------------------
        GameLoadingUI.CreateGameLoadingUI(GameScene.None);

        //-------------------------------------------------------------------------------------
        GameObject ObjLevelManager = GameObject.Find("LevelManager");
        // Both managers are looked up by object name; if either object is missing, its field stays
        // null and the setup inside that block is skipped.
        if (ObjLevelManager != null)
        {
            m_LevelManager = ObjLevelManager.GetComponent<s_LevelManager>();
            m_LevelManager.SetCurrentScene(GameScene.BattleMode_LobbyScene);
        }

        //-------------------------------------------------------------------------------------
        GameObject ObjNetManager = GameObject.Find("NetManager");
        if (ObjNetManager != null)
        {
            m_NetManager = ObjNetManager.GetComponent<s_NetManager>();
            // Passes this scene to the net manager as its INetwork implementation;
            // OnReceiveServerMessage at the end of the class is the interface method that receives
            // protocols.
            m_NetManager.SetInterface(this);
        }

        //-------------------------------------------------------------------------------------
        GlobalData.SetLevelManager(m_LevelManager);
        GlobalData.SetGameManager(this);

        //-------------------------------------------------------------------------------------
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        //-------------------------------------------------------------------------------------
        m_Network = new BattleModeLobbyNetwork();

        //-------------------------------------------------------------------------------------
        m_MainUi = GameObject.Find("MainUI").GetComponent<BattleModeLobbyMainUI>();

        //-------------------------------------------------------------------------------------
        m_BottomMenuManager = GameObject.Find("BottomMenu").GetComponent<BottomMenuManager>();
        // Starting menu state; Control_Menu later replaces both values with whatever the bottom
        // and top menu managers report as current.
        m_BottomMenu = eBattleBottomMenu.BattleLobby;
        m_TopMenu = eBattleTopMenu.BattleTeam;

        //-------------------------------------------------------------------------------------
        m_SeasonCount = 0;
        // All countdowns start at zero, so from the first frame each formatter takes its zero
        // branch and shows zeroed text until something sets a real time.
        m_SeasonRemainTime = 0d;
        m_SeasonRemainTimeStr = string.Empty;

        m_DailyCount = 0;
        m_DailyRemainTime = 0d;
        m_DailyRemainTimeStr = string.Empty;

        m_TicketCount = 0;
        m_TicketRemainTime = 0d;
        m_TicketRemainTimeStr = string.Empty;

        m_SerchCount = 0;
        // The free search allowance is read once per scene load from the battle-mode common table;
        // with m_SerchCount at zero, every free search counts as available until the count is
        // updated.
        m_SerchCountMax = (int)BBattleModeCommonTBL.GetData(E_BATTLE_COMMON_DATA.eBCD_BATTLEMODE_RENEWAL_FREECOUNT);
        m_SerchPrice = 0;

        //-------------------------------------------------------------------------------------
        m_MyInfo = new BattleUserInfo();
        m_UserInfoList = new List<BattleUserInfo>();
        m_BattleUserInfoList = new List<BattleUserInfo>();

        //-------------------------------------------------------------------------------------
        m_UserTeamPlayerCardManager = new MyTeamPlayerCardManager();
        // Both card managers start empty; Control_MyLineUp, Control_UserLineUp and
        // Control_PlayBall clear and refill them on demand.
        m_MyTeamPlayerCardManager = new MyTeamPlayerCardManager();

        //-------------------------------------------------------------------------------------
        m_RequestRankType = eBattleModeLobby.TopRanker1;

        //-------------------------------------------------------------------------------------
        m_RequestUserInfo = new BattleUserInfo();

        //-------------------------------------------------------------------------------------
        m_NetActiveTop50 = false;
        // Caches start empty with their flags cleared, so the first visit to each list goes
        // through a network request.
        m_NetActiveTop50List = new List<BattleUserInfo>();

        //-------------------------------------------------------------------------------------
        m_NetActiveRank = false;
        m_NetActiveRankList = new List<BattleUserInfo>();

        //-------------------------------------------------------------------------------------
        m_NetActiveHistory = false;
        m_NetActiveHistoryList = new List<BattleUserInfo>();
        // Found by name; Initialize hides it while the intro is shown and Key_IntroNextButton
        // shows it again.
        m_BottomMenuRoot = GameObject.Find("BottomMenuPanel");

        //-------------------------------------------------------------------------------------
        m_FirstEnter = GlobalData.GetLevelManager().m_BattleModeIntro;
    }

    //-------------------------------------------------------------------------------------------------------------------
    private void Start()
    {
        // The loading overlay is removed here only when the intro will be shown; on a normal visit
        // Initialize sends Request_MyInfo instead and this method leaves the overlay in place.
        Initialize();

        if (m_FirstEnter)
            GameLoadingUI.DestoryGameLoadingUI();
    }

    //-------------------------------------------------------------------------------------------------------------------
    private void Initialize()
    {
        //-------------------------------------------------------------------------------------
        GlobalData.g_eGameMode = 2;
        //-------------------------------------------------------------------------------------
        Singlton<LeagueManager>.I.m_NetMessage.R_TICKET_REFILL();

        //-------------------------------------------------------------------------------------
        m_Network.Initialize(this);

        //-------------------------------------------------------------------------------------
        m_MainUi.Initialize(eBattleTopMenu.BattleTeam);

        // Intro buttons: Home behaves like the bottom-menu home button, Next dismisses the intro
        // and requests the player's info.
        m_MainUi.m_IntroUI.dg_HomeBtn = Key_IntroHomeButton;
        m_MainUi.m_IntroUI.dg_NextBtn = Key_IntroNextButton;

        //-------------------------------------------------------------------------------------
        m_MainUi.m_BattleModeLobbyUI.dg_MatchBtn = Key_MatchButton;
        // Both lineup delegates share Key_LineUpButton, which decides from the saved opponent game
        // ID whether a server request is needed.
        m_MainUi.m_BattleModeLobbyUI.dg_BattleTeamLineUpBtn = Key_LineUpButton;
        m_MainUi.m_BattleModeLobbyUI.dg_RankLineUpBtn = Key_LineUpButton;
        m_MainUi.m_BattleModeLobbyUI.dg_SerchBtn = Key_SerchButton;
        m_MainUi.m_BattleModeLobbyUI.dg_MyLineUpBtn = Key_MyLineUpButton;
        // The ticket button on the lobby panel and the one on the ready panel both open the item
        // shop.
        m_MainUi.m_BattleModeLobbyUI.dg_TicketBtn = Key_ShopButton;

        //-------------------------------------------------------------------------------------
        m_MainUi.m_TopUI.dg_LineUpBtn = Key_LineUpButton;

        //-------------------------------------------------------------------------------------
        m_MainUi.m_WeekRewardUI.dg_WeekRewardBtn = Key_WeekRewardButton;

        //-------------------------------------------------------------------------------------
        m_MainUi.m_ReadyUI.dg_Click = Key_SelectButton;
        // Ready panel: slot clicks toggle the compared slot, and Play Ball checks tickets and the
        // daily timer before starting.
        m_MainUi.m_ReadyUI.dg_PlayBall = Key_PlayBallButton;
        m_MainUi.m_ReadyUI.dg_Ticket = Key_ShopButton;

        //-------------------------------------------------------------------------------------
        m_BottomMenuManager.Initialize(0);

        //-------------------------------------------------------------------------------------
        GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeDataDB.ReadData();

        // Counters read from the saved battle data are held on m_Network; Key_Error writes them
        // back after wiping the saved data, so these three values survive that reset.
        m_Network.m_SeasonCount = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_SeasonCount;
        m_Network.m_MatchID = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MatchID;
        m_Network.m_DailyCount = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_DailyCount;

        //-------------------------------------------------------------------------------------
        m_MainUi.Control_ActiveUI((eBattleBottomMenu)(-1), (eBattleTopMenu)(-1));
        // All panels are first hidden by passing -1 for both menus, then the intro panel is turned
        // off before deciding whether to show it.
        m_MainUi.m_IntroUI.Control_ActiveUI(false);

        // First visit (intro flag set on the level manager): the bottom menu is hidden and the
        // intro panel shown, and the player's info is requested only once Next is pressed.
        if (m_FirstEnter)
        {
            m_BottomMenuRoot.SetActive(false);
            m_MainUi.m_IntroUI.Control_ActiveUI(true);
        }
        else m_Network.Request_MyInfo();

        // The top bar and the next music track start after the panels are set, whether or not the
        // intro is showing.
        GlobalUIManager.Instance.ShowTopbar(show: true, GLOBALUI_TYPE.TYPE2);

        GlobalData.BGM_NextTrackPlay();
    }

    //-------------------------------------------------------------------------------------------------------------------
    private void Update()
    {
        // All three countdowns run every frame, and each pushes its label into the UI every frame
        // even when the text has not changed.
        Control_SeasonRemainTime();
        Control_DailyRemainTime();
        Control_TicketRemainTime();
    }

    //-------------------------------------------------------------------------------------------------------------------
    public void Control_SortUserInfoList()
    {
        // Bubble sort by m_Rank, ascending, with entries whose rank is zero or below moved to the
        // end; equal keys and unranked entries keep their relative order. Each inner pass moves
        // the largest remaining key to the tail. Example: ranks [0, 3, 1] become [3, 1, 0] after
        // the first pass and [1, 3, 0] after the second.
        BattleUserInfo TempClass = null;

        for (int i1 = 0; i1 < m_UserInfoList.Count - 1; i1++)
        {
            for (int i2 = 0; i2 < m_UserInfoList.Count - 1 - i1; i2++)
            {
                // If either rank is zero or below, the pair swaps only when the left one is the
                // unranked one; two unranked entries stay as they are.
                if (m_UserInfoList[i2].m_Rank <= 0 || m_UserInfoList[i2 + 1].m_Rank <= 0)
                {
                    if (m_UserInfoList[i2].m_Rank <= 0 && m_UserInfoList[i2 + 1].m_Rank <= 0)
                    {
                    }
                    else if (m_UserInfoList[i2].m_Rank <= 0)
                    {
                        TempClass = m_UserInfoList[i2];
                        m_UserInfoList[i2] = m_UserInfoList[i2 + 1];
                        m_UserInfoList[i2 + 1] = TempClass;
                    }
                }
                else if (m_UserInfoList[i2].m_Rank <= 0 || m_UserInfoList[i2].m_Rank > m_UserInfoList[i2 + 1].m_Rank)
                {
                    TempClass = m_UserInfoList[i2];
                    m_UserInfoList[i2] = m_UserInfoList[i2 + 1];
                    m_UserInfoList[i2 + 1] = TempClass;
                }
            }
        }
    }

    //-------------------------------------------------------------------------------------------------------------------
    public void Control_SortBattleUserInfoList()
    {
        // Same ordering as Control_SortUserInfoList, applied to the battle opponent list before
        // the battle-team view shows it.
        BattleUserInfo TempClass = null;

        for (int i1 = 0; i1 < m_BattleUserInfoList.Count - 1; i1++)
        {
            for (int i2 = 0; i2 < m_BattleUserInfoList.Count - 1 - i1; i2++)
            {
                if (m_BattleUserInfoList[i2].m_Rank <= 0 || m_BattleUserInfoList[i2 + 1].m_Rank <= 0)
                {
                    if (m_BattleUserInfoList[i2].m_Rank <= 0 && m_BattleUserInfoList[i2 + 1].m_Rank <= 0)
                    {
                    }
                    else if (m_BattleUserInfoList[i2].m_Rank <= 0)
                    {
                        TempClass = m_BattleUserInfoList[i2];
                        m_BattleUserInfoList[i2] = m_BattleUserInfoList[i2 + 1];
                        m_BattleUserInfoList[i2 + 1] = TempClass;
                    }
                }
                else if (m_BattleUserInfoList[i2].m_Rank > m_BattleUserInfoList[i2 + 1].m_Rank)
                {
                    TempClass = m_BattleUserInfoList[i2];
                    m_BattleUserInfoList[i2] = m_BattleUserInfoList[i2 + 1];
                    m_BattleUserInfoList[i2 + 1] = TempClass;
                }
            }
        }
    }

    //-------------------------------------------------------------------------------------------------------------------
    public void Control_Menu()
    {
        // Casts the menu managers' integer indices onto the scene's enums, so the enum order has
        // to follow the order of each manager's menu entries.
        m_BottomMenu = (eBattleBottomMenu)m_BottomMenuManager.Control_GetCurrentMenu();
        m_TopMenu = (eBattleTopMenu)m_MainUi.m_BattleModeLobbyUI.m_TopMenuManager.Control_GetCurrentMenu();
    }

    //-------------------------------------------------------------------------------------------------------------------
    private void Control_SeasonRemainTime()
    {
        // Remaining seconds drop by RealTime.deltaTime every frame. The label is rebuilt only when
        // the seconds component of the new TimeSpan differs from the stored one, about once a
        // second, although the format receives only days, hours and minutes. Example: 90061.5 s is
        // 1 day, 1 hour, 1 minute and 1 second, so the format receives 1, 1, 1.
        m_SeasonRemainTime -= RealTime.deltaTime;
        if (m_SeasonRemainTime > 0d)
        {
            TimeSpan TempTimeSpan = TimeSpan.FromSeconds(m_SeasonRemainTime);

            if (m_SeasonBeforeRemainTime.Seconds != TempTimeSpan.Seconds)
            {
                m_SeasonRemainTimeStr = BCommonStringTBL.GetStringG(BCommonStringTBL.eST_G._7000823) + " : " + string.Format(BCommonStringTBL.GetStringG(BCommonStringTBL.eST_G._1060250), TempTimeSpan.Days, TempTimeSpan.Hours, TempTimeSpan.Minutes);
                m_SeasonBeforeRemainTime = TempTimeSpan;
            }
        }
        else
        {
            // At or below zero the value is pinned to zero and the label is rebuilt with zeros on
            // every frame.
            m_SeasonRemainTime = 0d;
            m_SeasonRemainTimeStr = BCommonStringTBL.GetStringG(BCommonStringTBL.eST_G._7000823) + " : " + string.Format(BCommonStringTBL.GetStringG(BCommonStringTBL.eST_G._1060250), 0, 0, 0);
        }

        // The week reward panel receives the label every frame, changed or not.
        m_MainUi.m_WeekRewardUI.Control_WeekTime(m_SeasonRemainTimeStr);
    }

    //-------------------------------------------------------------------------------------------------------------------
    private void Control_DailyRemainTime()
    {
        // Same per-second rebuild as the season timer, but the label shows hours and minutes and
        // each variant is prefixed with a bracketed hex code.
        m_DailyRemainTime -= RealTime.deltaTime;
        if (m_DailyRemainTime > 0d)
        {
            TimeSpan TempTimeSpan = TimeSpan.FromSeconds(m_DailyRemainTime);

            if (m_DailyBeforeRemainTime.Seconds != TempTimeSpan.Seconds)
            {
                // When at least 23 hours 59 minutes remain, a single table string with its own
                // prefix replaces the countdown; any lower value takes the normal
                // hours-and-minutes text. Example: 86340 s is 23:59:00 and takes the special
                // string, while 86339 s is 23:58:59 and shows the countdown. Hours here is the
                // component after whole days are removed.
                if (TempTimeSpan.Hours >= 23)
                {
                    if (TempTimeSpan.Minutes >= 59)
                        m_DailyRemainTimeStr = string.Format("[ff7200]{0}", BCommonStringTBL.GetStringG(BCommonStringTBL.eST_G._7001450));
                    else
                    {
                        string TempStr = BCommonStringTBL.GetStringG(BCommonStringTBL.eST_G._7000141) + " : " + string.Format(BCommonStringTBL.GetStringG(BCommonStringTBL.eST_G._1170011), TempTimeSpan.Hours, TempTimeSpan.Minutes);
                        m_DailyRemainTimeStr = string.Format("[FFAB00]{0}", TempStr);
                    }
                }
                else
                {
                    string TempStr = BCommonStringTBL.GetStringG(BCommonStringTBL.eST_G._7000141) + " : " + string.Format(BCommonStringTBL.GetStringG(BCommonStringTBL.eST_G._1170011), TempTimeSpan.Hours, TempTimeSpan.Minutes);
                    m_DailyRemainTimeStr = string.Format("[FFAB00]{0}", TempStr);
                }

                m_DailyBeforeRemainTime = TempTimeSpan;
            }
        }
        else
        {
            // At zero the value is clamped, so the 180-second checks in Key_MatchButton and
            // Key_PlayBallButton take their blocking branch from then on.
            m_DailyRemainTime = 0d;
            m_DailyRemainTimeStr = BCommonStringTBL.GetStringG(BCommonStringTBL.eST_G._7000141) + " : " + string.Format(BCommonStringTBL.GetStringG(BCommonStringTBL.eST_G._1170011), 0, 0);
        }

        m_MainUi.m_BattleModeLobbyUI.Control_DailyTime(m_DailyRemainTimeStr);
    }

    //-------------------------------------------------------------------------------------------------------------------
    private void Control_TicketRemainTime()
    {
        // Ticket timer: it is lowered only while positive, and the decrement can take it to zero
        // or below inside that same branch, which triggers the refill request exactly once per
        // crossing because the next frame takes the else branch.
        string TempMinutes = string.Empty;
        string TempSeconds = string.Empty;
        int TempM = 0;
        int TempS = 0;

        if (m_TicketRemainTime > 0d)
        {
            m_TicketRemainTime -= RealTime.deltaTime;
            TimeSpan TempTimeSpan = TimeSpan.FromSeconds(m_TicketRemainTime);

            if (m_TicketBeforeRemainTime.Seconds != TempTimeSpan.Seconds)
            {
                // Minutes and seconds are padded to two digits by hand. Example: 65.3 s gives
                // Minutes 1 and Seconds 5, shown as 01:05.
                TempM = TempTimeSpan.Minutes;
                if (TempM < 10) TempMinutes = "0" + TempM.ToString();
                else TempMinutes = TempM.ToString();

                TempS = TempTimeSpan.Seconds;
                if (TempS < 10) TempSeconds = "0" + TempS.ToString();
                else TempSeconds = TempS.ToString();

                // The ticket count uses the N0 format: group separators and no decimals, so 1234
                // shows as 1,234 under an English culture.
                m_TicketRemainTimeStr = BCommonStringTBL.GetStringG(BCommonStringTBL.eST_G._220838) + " : [e76c00]" + m_TicketCount.ToString("N0")
                                      + "(" + TempMinutes + ":" + TempSeconds + ")";

                m_TicketBeforeRemainTime = TempTimeSpan;
            }

            // Crossing zero sends one refill request through the league manager;
            // OnReceiveTicketRefill is where the count and a new countdown are set.
            if (m_TicketRemainTime <= 0d)
                Singlton<LeagueManager>.I.m_NetMessage.R_TICKET_REFILL();
        }
        else
        {
            // While idle the label shows the current count with a fixed 00:00.
            m_TicketRemainTime = 0d;
            m_TicketRemainTimeStr = BCommonStringTBL.GetStringG(BCommonStringTBL.eST_G._220838) + " : [e76c00]" + m_TicketCount.ToString("N0") + "(00:00)";
        }

        // The same label is pushed to the lobby panel and to the ready panel.
        m_MainUi.m_BattleModeLobbyUI.Control_Ticket(m_TicketRemainTimeStr);
        m_MainUi.m_ReadyUI.Control_Ticket(m_TicketRemainTimeStr);
    }

    //-------------------------------------------------------------------------------------------------------------------
    public void Control_CheckRewardList()
    {
        // Adjusts m_MyInfo.m_WeekRewardCount against the weekly reward table. It finds the table
        // row whose m_ID equals the player's m_WeekRewardID, then the last index of
        // m_WeekRewardState holding 1 or more. If a next step exists and the count already reaches
        // that step's threshold, the count is set one below the current step's threshold. Example:
        // states [1, 1, 0], thresholds [5, 10, 20], count 25: last index 1, next 2, 25 >= 20, so
        // the count becomes 10 - 1 = 9.
        int i1;
        int TempIndex = -1;
        List<RecordRewardData> TempList = BBattleModeRecordRewardTBL.GetTableData();
        RecordRewardData TempRecordRewardData = null;

        for (i1 = 0; i1 < TempList.Count; i1++)
        {
            if (m_MyInfo.m_WeekRewardID == TempList[i1].m_ID)
            {
                TempRecordRewardData = TempList[i1];
                // Setting the index to Count ends the loop after the first matching row.
                i1 = TempList.Count;
            }
        }

        for (i1 = 0; i1 < m_MyInfo.m_WeekRewardState.Length; i1++)
        {
            if (m_MyInfo.m_WeekRewardState[i1] >= 1) TempIndex = i1;
        }

        // With no state at 1 or above, or when the last such index is already the final step, the
        // count is left untouched.
        if (TempIndex > -1)
        {
            int TempIndex2 = TempIndex + 1;

            if (TempIndex2 < m_MyInfo.m_WeekRewardState.Length && m_MyInfo.m_WeekRewardCount >= TempRecordRewardData.m_RecordCount[TempIndex2])
                m_MyInfo.m_WeekRewardCount = TempRecordRewardData.m_RecordCount[TempIndex] - 1;
        }
    }

    //-------------------------------------------------------------------------------------------------------------------
    private void Control_MyLineUp()
    {
        // The player's lineup is always rebuilt from scratch: from the saved battle data when it
        // passes Control_CheckData, otherwise from the currently equipped cards.
        m_MyTeamPlayerCardManager.Clear();
        m_MyTeamPlayerCardManager.InitPlayerCard();

        if (GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.Control_CheckData())
            Control_MyLineUpBattleModeData();
        else Control_MyLineUpGameMyTeamPlayerCardManager();
    }

    //-------------------------------------------------------------------------------------------------------------------
    private void Control_MyLineUpGameMyTeamPlayerCardManager()
    {
        // Builds the player's lineup from the batters and pitchers equipped in the level manager's
        // global card manager, batters first, then pitchers, and finishes with one EndLoaded call.
        // Each card's table entry supplies the unique and player IDs, and a fresh base info
        // supplies the common strength passed as a byte.
        PlayerCard[] TempBatterList = null;
        PlayerCard[] TempPitcherList = null;

        int TempPlayerUID = 0;
        int TempCardType = 0;
        int TempCardID = 0;
        int TempSlotIndex = 0;
        int TempSlotIndex2 = 0;
        int TempPosition = 0;
        int TempPosition2 = 0;
        int TempPower = 0;
        // These two arrays are refilled for each card and handed to CreateCard on every call.
        int[] TempAddState = new int[10];
        int[] TempHiddenStat = new int[3];

        //-------------------------------------------------------------------------------------
        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList(out TempBatterList);
        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out TempPitcherList);

        //-------------------------------------------------------------------------------------
        for (int i1 = 0; i1 < TempBatterList.Length; i1++)
        {
            TempCardType = TempBatterList[i1].GetCardType();
            TempCardID = (int)TempBatterList[i1].GetCardID();
            TempSlotIndex = TempBatterList[i1].GetBattingOrder();
            TempSlotIndex2 = TempBatterList[i1].GetNDHBattingOrder();
            TempPosition = TempBatterList[i1].GetDefensePosition();
            TempPosition2 = TempBatterList[i1].GetNDHDefensePosition();
            // A power value is rolled per card; Random.Range with int bounds excludes the upper
            // bound, so it is 0 to 4.
            TempPower = UnityEngine.Random.Range(0, 5);

            for (int i2 = 0; i2 < TempAddState.Length; i2++)
                TempAddState[i2] = TempBatterList[i1].GetAddStatus((PLAYERCARD_ADD_STAT)i2);

            for (int i2 = 0; i2 < TempHiddenStat.Length; i2++)
                TempHiddenStat[i2] = TempBatterList[i1].GetHiddenStat(i2);

            // The table entry is used without a null check, so every equipped card ID has to exist
            // in BPlayerCardTBL.
            BPlayerCard TempData = BPlayerCardTBL.GetCard((uint)TempCardID);
            TempPlayerUID = (int)TempData.m_PlayerUID;

            BPlayerCardBaseInfo TempPlayerCardBaseInfo = new BPlayerCardBaseInfo();
            TempPlayerCardBaseInfo.initialize((uint)TempCardID);

            // The team ID here comes from m_MyInfo, while the saved-data builder below uses the
            // saved m_MyTeamID.
            m_MyTeamPlayerCardManager.CreateCard((byte)TempCardType, (int)TempData.m_UID, TempCardID, TempSlotIndex, (byte)TempPosition, (byte)TempPower, 0, 0f, (byte)TempPlayerCardBaseInfo.GetCommonStrength(), (uint)TempPlayerUID, (byte)m_MyInfo.m_TeamID, TempAddState, TempHiddenStat, (byte)TempSlotIndex2, 0, (byte)TempPosition2, 0);
        }

        //-------------------------------------------------------------------------------------
        for (int i1 = 0; i1 < TempPitcherList.Length; i1++)
        {
            TempCardType = TempPitcherList[i1].GetCardType();
            TempCardID = (int)TempPitcherList[i1].GetCardID();
            TempSlotIndex = TempPitcherList[i1].GetBattingOrder();
            TempSlotIndex2 = TempPitcherList[i1].GetNDHBattingOrder();
            TempPosition = TempPitcherList[i1].GetDefensePosition();
            TempPosition2 = TempPitcherList[i1].GetNDHDefensePosition();
            TempPower = UnityEngine.Random.Range(0, 5);

            for (int i2 = 0; i2 < TempAddState.Length; i2++)
                TempAddState[i2] = TempPitcherList[i1].GetAddStatus((PLAYERCARD_ADD_STAT)i2);

            for (int i2 = 0; i2 < TempHiddenStat.Length; i2++)
                TempHiddenStat[i2] = TempPitcherList[i1].GetHiddenStat(i2);

            BPlayerCard TempData = BPlayerCardTBL.GetCard((uint)TempCardID);
            TempPlayerUID = (int)TempData.m_PlayerUID;

            BPlayerCardBaseInfo TempPlayerCardBaseInfo = new BPlayerCardBaseInfo();
            TempPlayerCardBaseInfo.initialize((uint)TempCardID);

            m_MyTeamPlayerCardManager.CreateCard((byte)TempCardType, (int)TempData.m_UID, TempCardID, TempSlotIndex, (byte)TempPosition, (byte)TempPower, 0, 0f, (byte)TempPlayerCardBaseInfo.GetCommonStrength(), (uint)TempPlayerUID, (byte)m_MyInfo.m_TeamID, TempAddState, TempHiddenStat, (byte)TempSlotIndex2, 0, (byte)TempPosition2, 0);
        }

        m_MyTeamPlayerCardManager.EndLoaded();
    }

    //-------------------------------------------------------------------------------------------------------------------
    private void Control_MyLineUpBattleModeData()
    {
        // Rebuilds the player's lineup from the batter and pitcher arrays stored in the saved
        // battle data, the same arrays Control_PlayBall fills for a new match. Power is rolled
        // afresh for every card, so each rebuild can give different power values.
        int TempPlayerUID = 0;
        int TempTeamID = 0;
        int TempCardType = 0;
        int TempCardID = 0;
        int TempSlotIndex = 0;
        int TempSlotIndex2 = 0;
        int TempPosition = 0;
        int TempPosition2 = 0;
        int TempPower = 0;
        int[] TempAddState = new int[10];
        int[] TempHiddenStat = new int[3];

        //-------------------------------------------------------------------------------------
        for (int i1 = 0; i1 < GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp.Length; i1++)
        {
            TempCardType = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i1].m_CardType;
            TempCardID = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i1].m_PlayerCardID;
            TempSlotIndex = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i1].m_SlotIndex;
            TempSlotIndex2 = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i1].m_SlotIndex2;
            TempPosition = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i1].m_Position;
            TempPosition2 = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i1].m_Position2;

            for (int i2 = 0; i2 < TempAddState.Length; i2++)
                TempAddState[i2] = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i1].m_AddState[i2];

            for (int i2 = 0; i2 < TempHiddenStat.Length; i2++)
                TempHiddenStat[i2] = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i1].m_HiddenStat[i2];

            BPlayerCard TempData = BPlayerCardTBL.GetCard((uint)TempCardID);
            TempPlayerUID = (int)TempData.m_PlayerUID;

            TempTeamID = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyTeamID;

            BPlayerCardBaseInfo TempPlayerCardBaseInfo = new BPlayerCardBaseInfo();
            TempPlayerCardBaseInfo.initialize((uint)TempCardID);
            TempPower = UnityEngine.Random.Range(0, 5);

            m_MyTeamPlayerCardManager.CreateCard((byte)TempCardType, (int)TempData.m_UID, TempCardID, TempSlotIndex, (byte)TempPosition, (byte)TempPower, 0, 0f, (byte)TempPlayerCardBaseInfo.GetCommonStrength(), (uint)TempPlayerUID, (byte)TempTeamID, TempAddState, TempHiddenStat, (byte)TempSlotIndex2, 0, (byte)TempPosition2, 0);
        }

        //-------------------------------------------------------------------------------------
        for (int i1 = 0; i1 < GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp.Length; i1++)
        {
            TempCardType = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i1].m_CardType;
            TempCardID = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i1].m_PlayerCardID;
            TempSlotIndex = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i1].m_SlotIndex;
            TempSlotIndex2 = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i1].m_SlotIndex2;
            TempPosition = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i1].m_Position;
            TempPosition2 = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i1].m_Position2;

            for (int i2 = 0; i2 < TempAddState.Length; i2++)
                TempAddState[i2] = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i1].m_AddState[i2];

            for (int i2 = 0; i2 < TempHiddenStat.Length; i2++)
                TempHiddenStat[i2] = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i1].m_HiddenStat[i2];

            BPlayerCard TempData = BPlayerCardTBL.GetCard((uint)TempCardID);
            TempPlayerUID = (int)TempData.m_PlayerUID;

            TempTeamID = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyTeamID;

            BPlayerCardBaseInfo TempPlayerCardBaseInfo = new BPlayerCardBaseInfo();
            TempPlayerCardBaseInfo.initialize((uint)TempCardID);
            TempPower = UnityEngine.Random.Range(0, 5);

            m_MyTeamPlayerCardManager.CreateCard((byte)TempCardType, (int)TempData.m_UID, TempCardID, TempSlotIndex, (byte)TempPosition, (byte)TempPower, 0, 0f, (byte)TempPlayerCardBaseInfo.GetCommonStrength(), (uint)TempPlayerUID, (byte)TempTeamID, TempAddState, TempHiddenStat, (byte)TempSlotIndex2, 0, (byte)TempPosition2, 0);
        }

        m_MyTeamPlayerCardManager.EndLoaded();
    }

    //-------------------------------------------------------------------------------------------------------------------
    private bool Control_UserLineUp()
    {
        // Returns whether the saved battle data passes Control_CheckData. Only then is the
        // opponent lineup rebuilt from it; otherwise the manager is left cleared and initialised
        // but without cards, and the callers fall back to Request_LineUp.
        m_UserTeamPlayerCardManager.Clear();
        m_UserTeamPlayerCardManager.InitPlayerCard();

        bool TempCheck = false;

        TempCheck = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.Control_CheckData();
        if (TempCheck) Control_UserLineUpBattleModeData();

        return TempCheck;
    }

    //-------------------------------------------------------------------------------------------------------------------
    private void Control_UserLineUpBattleModeData()
    {
        // Rebuilds the opponent's lineup from the saved user arrays, using the saved m_UserTeamID.
        // Unlike the player builders it passes 0 as CreateCard's second argument instead of the
        // table card's m_UID.
        int TempPlayerUID = 0;
        int TempTeamID = 0;
        int TempCardType = 0;
        int TempCardID = 0;
        int TempSlotIndex = 0;
        int TempSlotIndex2 = 0;
        int TempPosition = 0;
        int TempPosition2 = 0;
        int TempPower = 0;
        int[] TempAddState = new int[10];
        int[] TempHiddenStat = new int[3];

        //-------------------------------------------------------------------------------------
        for (int i1 = 0; i1 < GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp.Length; i1++)
        {
            TempCardType = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i1].m_CardType;
            TempCardID = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i1].m_PlayerCardID;
            TempSlotIndex = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i1].m_SlotIndex;
            TempSlotIndex2 = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i1].m_SlotIndex2;
            TempPosition = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i1].m_Position;
            TempPosition2 = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i1].m_Position2;

            for (int i2 = 0; i2 < TempAddState.Length; i2++)
                TempAddState[i2] = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i1].m_AddState[i2];

            for (int i2 = 0; i2 < TempHiddenStat.Length; i2++)
                TempHiddenStat[i2] = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i1].m_HiddenStat[i2];

            BPlayerCard TempData = BPlayerCardTBL.GetCard((uint)TempCardID);
            TempPlayerUID = (int)TempData.m_PlayerUID;

            TempTeamID = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserTeamID;

            BPlayerCardBaseInfo TempPlayerCardBaseInfo = new BPlayerCardBaseInfo();
            TempPlayerCardBaseInfo.initialize((uint)TempCardID);
            TempPower = UnityEngine.Random.Range(0, 5);

            m_UserTeamPlayerCardManager.CreateCard((byte)TempCardType, 0, TempCardID, TempSlotIndex, (byte)TempPosition, (byte)TempPower, 0, 0f, (byte)TempPlayerCardBaseInfo.GetCommonStrength(), (uint)TempPlayerUID, (byte)TempTeamID, TempAddState, TempHiddenStat, (byte)TempSlotIndex2, 0, (byte)TempPosition2, 0);
        }

        //-------------------------------------------------------------------------------------
        for (int i1 = 0; i1 < GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp.Length; i1++)
        {
            TempCardType = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i1].m_CardType;
            TempCardID = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i1].m_PlayerCardID;
            TempSlotIndex = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i1].m_SlotIndex;
            TempSlotIndex2 = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i1].m_SlotIndex2;
            TempPosition = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i1].m_Position;
            TempPosition2 = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i1].m_Position2;

            for (int i2 = 0; i2 < TempAddState.Length; i2++)
                TempAddState[i2] = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i1].m_AddState[i2];

            for (int i2 = 0; i2 < TempHiddenStat.Length; i2++)
                TempHiddenStat[i2] = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i1].m_HiddenStat[i2];

            BPlayerCard TempData = BPlayerCardTBL.GetCard((uint)TempCardID);
            TempPlayerUID = (int)TempData.m_PlayerUID;

            TempTeamID = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserTeamID;

            BPlayerCardBaseInfo TempPlayerCardBaseInfo = new BPlayerCardBaseInfo();
            TempPlayerCardBaseInfo.initialize((uint)TempCardID);
            TempPower = UnityEngine.Random.Range(0, 5);

            m_UserTeamPlayerCardManager.CreateCard((byte)TempCardType, 0, TempCardID, TempSlotIndex, (byte)TempPosition, (byte)TempPower, 0, 0f, (byte)TempPlayerCardBaseInfo.GetCommonStrength(), (uint)TempPlayerUID, (byte)TempTeamID, TempAddState, TempHiddenStat, (byte)TempSlotIndex2, 0, (byte)TempPosition2, 0);
        }

        m_UserTeamPlayerCardManager.EndLoaded();
    }

    //-------------------------------------------------------------------------------------------------------------------
    public void Control_PlayBall(bool nFirst)
    {
        //-------------------------------------------------------------------------------------
        GlobalData.g_eGameMode = 2;

        //-------------------------------------------------------------------------------------
        if (nFirst)
        {
            //-------------------------------------------------------------------------------------
            m_MyTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck(m_MyTeamPlayerCardManager, m_MyInfo.m_TeamDeck, false);
            // With nFirst true a new match starts: both decks are applied to their managers, which
            // are then published on the level manager for the match scene. With false the saved
            // match is rebuilt in the else branch. Both paths end by naming HitDefenceLocalScene
            // and pushing the loading scene.
            GlobalData.GetLevelManager().m_BattleModeMyTeamPlayerCardManager = m_MyTeamPlayerCardManager;

            //-------------------------------------------------------------------------------------
            m_UserTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck(m_UserTeamPlayerCardManager, m_RequestUserInfo.m_TeamDeck, false);
            GlobalData.GetLevelManager().m_BattleModeUserTeamPlayerCardManager = m_UserTeamPlayerCardManager;

            //-------------------------------------------------------------------------------------
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_HomeGround = GlobalData.GetLevelManager().m_BattleModeRandomHome;
            // The home side comes from the level manager's random home value; it is stored in the
            // saved data first and then applied, so a resumed match reuses the same side.
            GlobalData.SetMyHomeGround(GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_HomeGround);
            GlobalData.g_MyTeamUID = (byte)m_MyInfo.m_TeamID;
            GlobalData.g_OtherTeamUID = (byte)m_RequestUserInfo.m_TeamID;
            // Home and away rotation values are rolled 0 to 4 for each new match; this method does
            // not copy them into the saved battle data.
            GlobalData.g_HomeRotation = (uint)(UnityEngine.Random.Range(0, 5));
            GlobalData.g_AwayRotation = (uint)(UnityEngine.Random.Range(0, 5));

            //-------------------------------------------------------------------------------------
            GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.Init();
            // The simulation manager is reset and set to AI play with text broadcast; the resume
            // path sets the same two values.
            GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_Type = eGAME_PLAY_TYPE.eGPT_AI;
            GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_TextBroadCast = true;

            //-------------------------------------------------------------------------------------
            BPlayerCardBaseInfo TempBaseInfo;
            PlayerCard[] MyBatterList = null;
            PlayerCard[] MyPitcherList = null;
            PlayerCard[] Batter = null;
            PlayerCard[] Pitcher = null;

            // The loops below index these arrays by the saved lineup lengths, the batter lists by
            // m_MyBatterLineUp.Length and the pitcher lists by m_MyPictherLineUp.Length, so both
            // managers' equipped lists need at least that many cards.
            m_MyTeamPlayerCardManager.GetEquipBatterCardList(out MyBatterList);
            m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out MyPitcherList);
            m_UserTeamPlayerCardManager.GetEquipBatterCardList(out Batter);
            m_UserTeamPlayerCardManager.GetEquipPitcherCardList(out Pitcher);

            //-------------------------------------------------------------------------------------
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyTeamDeck = m_MyInfo.m_TeamDeck;
            // The player's uniform is evaluated after SetMyHomeGround above, so it follows the
            // side just chosen.
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyUniform = (int)GameRule.GetUniformID(GlobalData.IsMyHomeGround());
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyUniformItem = m_MyInfo.m_UniformItem;
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyTeamID = m_MyInfo.m_TeamID;
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyTeamRate = m_MyInfo.m_TeamRate;
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyRank = m_MyInfo.m_Rank;
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MySupervisionID = m_MyInfo.m_SupervisionID;

            // Supervision bonus values are copied element by element over the saved array's
            // length, so m_MyInfo.m_SupervisionAddState has to be at least that long.
            for (int i1 = 0; i1 < GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MySupervisionAddState.Length; i1++)
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MySupervisionAddState[i1] = m_MyInfo.m_SupervisionAddState[i1];

            //-------------------------------------------------------------------------------------
            for (int i1 = 0; i1 < GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp.Length; i1++)
            {
                // Each pass saves one player batter and the opponent batter at the same index,
                // then gives both live cards full stamina and a random condition from their base
                // info; the saved values are read before those two calls.
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i1].m_CardType = MyBatterList[i1].GetCardType();
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i1].m_PlayerCardID = (int)MyBatterList[i1].GetCardID();
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i1].m_SlotIndex = MyBatterList[i1].GetBattingOrder();
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i1].m_SlotIndex2 = MyBatterList[i1].GetNDHBattingOrder();
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i1].m_Position = MyBatterList[i1].GetDefensePosition();
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i1].m_Position2 = MyBatterList[i1].GetNDHDefensePosition();

                for (int i2 = 0; i2 < GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i1].m_AddState.Length; i2++)
                    GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i1].m_AddState[i2] = MyBatterList[i1].GetAddStatus((PLAYERCARD_ADD_STAT)i2);

                for (int i2 = 0; i2 < GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i1].m_HiddenStat.Length; i2++)
                    GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i1].m_HiddenStat[i2] = MyBatterList[i1].GetHiddenStat(i2);

                TempBaseInfo = new BPlayerCardBaseInfo();
                TempBaseInfo.initialize(MyBatterList[i1].GetCardID());

                MyBatterList[i1].SetFullStamina();
                MyBatterList[i1].SetExCondition(TempBaseInfo.GetRandomCondition());

                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i1].m_CardType = Batter[i1].GetCardType();
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i1].m_PlayerCardID = (int)Batter[i1].GetCardID();
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i1].m_SlotIndex = Batter[i1].GetBattingOrder();
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i1].m_SlotIndex2 = Batter[i1].GetNDHBattingOrder();
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i1].m_Position = Batter[i1].GetDefensePosition();
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i1].m_Position2 = Batter[i1].GetNDHDefensePosition();

                for (int i2 = 0; i2 < GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i1].m_AddState.Length; i2++)
                    GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i1].m_AddState[i2] = Batter[i1].GetAddStatus((PLAYERCARD_ADD_STAT)i2);

                for (int i2 = 0; i2 < GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i1].m_HiddenStat.Length; i2++)
                    GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i1].m_HiddenStat[i2] = Batter[i1].GetHiddenStat(i2);

                TempBaseInfo = new BPlayerCardBaseInfo();
                TempBaseInfo.initialize(Batter[i1].GetCardID());

                Batter[i1].SetFullStamina();
                Batter[i1].SetExCondition(TempBaseInfo.GetRandomCondition());
            }

            // Opponent identity, deck and scores are copied from m_RequestUserInfo;
            // Key_LineUpButton later compares m_UserGameID with a clicked user to reuse this saved
            // lineup.
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserGameID = m_RequestUserInfo.m_GameID;
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserTeamDeck = m_RequestUserInfo.m_TeamDeck;

            // The opponent's uniform defaults to the team table's away kit when the player is home
            // and its home kit otherwise.
            BTeam TempBTeamData = BTeamTBL.GetTeam(GlobalData.g_OtherTeamUID);
            if (GlobalData.IsMyHomeGround()) GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserUniform = (int)TempBTeamData.m_AwayUniform;
            else GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserUniform = (int)TempBTeamData.m_HomeUniform;

            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserUniformItem = m_RequestUserInfo.m_UniformItem;
            // A uniform item above zero overrides that default: the item's EffectValue plus 0 when
            // the player is home, plus 1 when away. Example: EffectValue 300 gives 300 or 301. An
            // item ID missing from the table leaves the team default.
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserUniformItem > 0)
            {
                ItemInfo TempItemInfo = BItemTBL.GetItem((uint)GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserUniformItem);
                if (TempItemInfo != null) GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserUniform = (int)TempItemInfo.EffectValue + (GlobalData.IsMyHomeGround() ? 0 : 1);
            }

            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserTeamID = m_RequestUserInfo.m_TeamID;
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserTeamRate = m_RequestUserInfo.m_TeamRate;
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserRank = m_RequestUserInfo.m_Rank;
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserScore = m_RequestUserInfo.m_Score;
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserGetWinScore = m_RequestUserInfo.m_GetWinScore;
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserGetLoseScore = m_RequestUserInfo.m_GetLoseScore;
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserTeamName = m_RequestUserInfo.m_TeamName;
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserCountry = m_RequestUserInfo.m_Country;
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserSupervisionID = m_RequestUserInfo.m_SupervisionID;

            for (int i1 = 0; i1 < GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserSupervisionAddState.Length; i1++)
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserSupervisionAddState[i1] = m_RequestUserInfo.m_SupervisionAddState[i1];

            //-------------------------------------------------------------------------------------
            for (int i1 = 0; i1 < GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp.Length; i1++)
            {
                // Pitchers are saved and prepared the same way as the batters, one player pitcher
                // and the opponent pitcher per index.
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i1].m_CardType = MyPitcherList[i1].GetCardType();
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i1].m_PlayerCardID = (int)MyPitcherList[i1].GetCardID();
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i1].m_SlotIndex = MyPitcherList[i1].GetBattingOrder();
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i1].m_SlotIndex2 = MyPitcherList[i1].GetNDHBattingOrder();
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i1].m_Position = MyPitcherList[i1].GetDefensePosition();
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i1].m_Position2 = MyPitcherList[i1].GetNDHDefensePosition();

                for (int i2 = 0; i2 < GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i1].m_AddState.Length; i2++)
                    GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i1].m_AddState[i2] = MyPitcherList[i1].GetAddStatus((PLAYERCARD_ADD_STAT)i2);

                for (int i2 = 0; i2 < GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i1].m_HiddenStat.Length; i2++)
                    GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i1].m_HiddenStat[i2] = MyPitcherList[i1].GetHiddenStat(i2);

                TempBaseInfo = new BPlayerCardBaseInfo();
                TempBaseInfo.initialize(MyPitcherList[i1].GetCardID());

                MyPitcherList[i1].SetFullStamina();
                MyPitcherList[i1].SetExCondition(TempBaseInfo.GetRandomCondition());

                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i1].m_CardType = Pitcher[i1].GetCardType();
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i1].m_PlayerCardID = (int)Pitcher[i1].GetCardID();
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i1].m_SlotIndex = Pitcher[i1].GetBattingOrder();
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i1].m_SlotIndex2 = Pitcher[i1].GetNDHBattingOrder();
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i1].m_Position = Pitcher[i1].GetDefensePosition();
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i1].m_Position2 = Pitcher[i1].GetNDHDefensePosition();

                for (int i2 = 0; i2 < GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i1].m_AddState.Length; i2++)
                    GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i1].m_AddState[i2] = Pitcher[i1].GetAddStatus((PLAYERCARD_ADD_STAT)i2);

                for (int i2 = 0; i2 < GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i1].m_HiddenStat.Length; i2++)
                    GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i1].m_HiddenStat[i2] = Pitcher[i1].GetHiddenStat(i2);

                TempBaseInfo = new BPlayerCardBaseInfo();
                TempBaseInfo.initialize(Pitcher[i1].GetCardID());

                Pitcher[i1].SetFullStamina();
                Pitcher[i1].SetExCondition(TempBaseInfo.GetRandomCondition());
            }

            // Everything above is persisted in one write; Initialize's ReadData loads it on a
            // later visit, which lets Key_MatchButton resume through Control_PlayBall(false).
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeDataDB.WriteData();
        }
        else
        {
            // Resume path: both lineups are rebuilt from the saved arrays and the saved decks
            // applied, so the cards get newly rolled power values.
            m_MyTeamPlayerCardManager.Clear();
            m_MyTeamPlayerCardManager.InitPlayerCard();
            Control_MyLineUpBattleModeData();

            m_UserTeamPlayerCardManager.Clear();
            m_UserTeamPlayerCardManager.InitPlayerCard();
            Control_UserLineUpBattleModeData();

            //-------------------------------------------------------------------------------------
            m_MyTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck(m_MyTeamPlayerCardManager, GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyTeamDeck, false);
            GlobalData.GetLevelManager().m_BattleModeMyTeamPlayerCardManager = m_MyTeamPlayerCardManager;

            //-------------------------------------------------------------------------------------
            m_UserTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck(m_UserTeamPlayerCardManager, GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserTeamDeck, false);
            GlobalData.GetLevelManager().m_BattleModeUserTeamPlayerCardManager = m_UserTeamPlayerCardManager;

            //-------------------------------------------------------------------------------------
            GlobalData.SetMyHomeGround(GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_HomeGround);
            // Team IDs and the home side are restored from the saved data rather than from the
            // request info.
            GlobalData.g_MyTeamUID = (byte)GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyTeamID;
            GlobalData.g_OtherTeamUID = (byte)GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserTeamID;

            //-------------------------------------------------------------------------------------
            GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.Init();

            //-------------------------------------------------------------------------------------
            GlobalData.GetLevelManager().m_GameDataStorage.m_OnBattleModeGameDataDB.ReadData();
            // After the simulation manager is reset, the two saved in-game data stores are read
            // back, in this order.
            GlobalData.GetLevelManager().m_GameDataStorage.m_InGameHitBallTempDataDB_Battle.ReadData();

            //-------------------------------------------------------------------------------------
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyUniform = (int)GameRule.GetUniformID(GlobalData.IsMyHomeGround());
            GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_Type = eGAME_PLAY_TYPE.eGPT_AI;
            GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_TextBroadCast = true;
        }

        // Both paths name the target scene before pushing the loading scene.
        GlobalData.GetLevelManager().SetLoadSceneName("HitDefenceLocalScene");
        GlobalData.GetLevelManager().PushScene(GameScene.LoadingScene, false);
    }

    //-------------------------------------------------------------------------------------------------------------------
    public bool Control_CheckBattleUser(BattleUserInfo nUserInfo)
    {
        // Linear search of the battle opponent list by m_GameID; setting the index to Count stops
        // at the first hit, and an empty list returns false.
        bool TempCheck = false;

        for (int i1 = 0; i1 < m_BattleUserInfoList.Count; i1++)
        {
            if (m_BattleUserInfoList[i1].m_GameID == nUserInfo.m_GameID)
            {
                TempCheck = true;
                i1 = m_BattleUserInfoList.Count;
            }
        }

        return TempCheck;
    }

    //-------------------------------------------------------------------------------------------------------------------
    public void Control_RankListCreate()
    {
        // Serves the rank view (TopRanker1) or, when the request type's numeric value is zero, the
        // top-50 view. With the matching flag clear, the current m_UserInfoList becomes the cache
        // and the flag is set; with it set, m_UserInfoList is replaced from the cache. The Key_
        // handlers call this directly only when the flag is set, and call Request_Rank otherwise.
        if (m_RequestRankType == eBattleModeLobby.TopRanker1)
        {
            if (!m_NetActiveRank)
            {
                m_NetActiveRank = true;
                // The cache holds the same BattleUserInfo references, not copies; the sort below
                // reorders m_UserInfoList only.
                m_NetActiveRankList.Clear();

                for (int i1 = 0; i1 < m_UserInfoList.Count; i1++)
                    m_NetActiveRankList.Add(m_UserInfoList[i1]);
            }
            else
            {
                m_UserInfoList.Clear();

                for (int i1 = 0; i1 < m_NetActiveRankList.Count; i1++)
                    m_UserInfoList.Add(m_NetActiveRankList[i1]);
            }
        }
        else if ((int)m_RequestRankType == 0)
        {
            // Key_Top50MenuButton sets RewardNone before arriving here. A request type matching
            // neither branch skips caching and list display but still sorts and sends the Hive
            // lookup.
            if (!m_NetActiveTop50)
            {
                m_NetActiveTop50 = true;
                m_NetActiveTop50List.Clear();

                for (int i1 = 0; i1 < m_UserInfoList.Count; i1++)
                    m_NetActiveTop50List.Add(m_UserInfoList[i1]);
            }
            else
            {
                m_UserInfoList.Clear();

                for (int i1 = 0; i1 < m_NetActiveTop50List.Count; i1++)
                    m_UserInfoList.Add(m_NetActiveTop50List[i1]);
            }
        }

        //-------------------------------------------------------------------------------------
        Control_Menu();
        // Menus are re-read before the panels are switched, so the active panel matches the
        // selection at the time of the call.
        m_MainUi.Control_ActiveUI(m_BottomMenu, m_TopMenu);

        // Sorting happens after the cache step, so cached lists keep the order they were stored in
        // and are sorted again on each display.
        Control_SortUserInfoList();

        if (m_RequestRankType == eBattleModeLobby.TopRanker1)
            m_MainUi.m_BattleModeLobbyUI.Control_ApplyInfoList(m_UserInfoList);
        else if ((int)m_RequestRankType == 0)
            m_MainUi.m_TopUI.Control_ApplyInfoList(m_UserInfoList, m_MyInfo);

        //-------------------------------------------------------------------------------------
        List<string> TempVIDList = new List<string>();

        // The Hive VIDs of the listed users are collected and looked up in one call, with
        // m_Network.Control_HiveInfoCallBack receiving the result.
        for (int i1 = 0; i1 < m_UserInfoList.Count; i1++)
            TempVIDList.Add(m_UserInfoList[i1].m_HiveVID);

        HiveManager.GetUserInfo(TempVIDList, m_Network.Control_HiveInfoCallBack);
    }

    //-------------------------------------------------------------------------------------------------------------------
    public void Control_HistoryListCreate()
    {
        // History uses the same fetch-once cache as the rank lists, but its list is shown unsorted
        // and always on the lobby panel.
        if (!m_NetActiveHistory)
        {
            m_NetActiveHistory = true;
            m_NetActiveHistoryList.Clear();

            for (int i1 = 0; i1 < m_UserInfoList.Count; i1++)
                m_NetActiveHistoryList.Add(m_UserInfoList[i1]);
        }
        else
        {
            m_UserInfoList.Clear();

            for (int i1 = 0; i1 < m_NetActiveHistoryList.Count; i1++)
                m_UserInfoList.Add(m_NetActiveHistoryList[i1]);
        }

        //-------------------------------------------------------------------------------------
        Control_Menu();
        m_MainUi.Control_ActiveUI(m_BottomMenu, m_TopMenu);
        m_MainUi.m_BattleModeLobbyUI.Control_ApplyInfoList(m_UserInfoList);

        //-------------------------------------------------------------------------------------
        List<string> TempVIDList = new List<string>();

        for (int i1 = 0; i1 < m_UserInfoList.Count; i1++)
            TempVIDList.Add(m_UserInfoList[i1].m_HiveVID);

        HiveManager.GetUserInfo(TempVIDList, m_Network.Control_HiveInfoCallBack);
    }

    //-------------------------------------------------------------------------------------------------------------------
    public void Control_ClearBuffer()
    {
        // Resets all three caches, so the next visit to each list sends a fresh request.
        m_NetActiveTop50 = false;
        m_NetActiveTop50List.Clear();

        m_NetActiveRank = false;
        m_NetActiveRankList.Clear();

        m_NetActiveHistory = false;
        m_NetActiveHistoryList.Clear();
    }

    //-------------------------------------------------------------------------------------------------------------------
    public void Key_Error(GameObject go)
    {
        // With the DB block or game reset flag set, the saved battle data and its DB are
        // reinitialised, then the season count, match ID and daily count held on m_Network since
        // Initialize are written back, so only those three survive. The flags and held values are
        // then cleared. In every case the scene returns to the single play menu.
        if (m_Network.m_DBBlock || m_Network.m_GameReset)
        {
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.Control_InitDataAndDB();

            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_SeasonCount = m_Network.m_SeasonCount;
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MatchID = m_Network.m_MatchID;
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_DailyCount = m_Network.m_DailyCount;
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeDataDB.WriteData();

            // Only the reset case removes the loading overlay here.
            if (m_Network.m_GameReset) GameLoadingUI.DestoryGameLoadingUI();

            m_Network.m_DBBlock = false;
            m_Network.m_GameReset = false;

            m_Network.m_SeasonCount = 0;
            m_Network.m_MatchID = 0;
            m_Network.m_DailyCount = 0;
        }

        GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, false);
    }

    //-------------------------------------------------------------------------------------------------------------------
    private void Key_PlayBallOk(GameObject go)
    {
        // Confirm handler for the daily-time warning in Key_PlayBallButton; the ticket check has
        // already passed by then, so it sends the play request directly.
        m_Network.Request_PlayBall();
    }

    //-------------------------------------------------------------------------------------------------------------------
    private void Key_ContinuePlayBallOk(GameObject go)
    {
        // Confirm handler for the warning in Key_MatchButton; it resumes the saved match.
        Control_PlayBall(false);
    }

    //-------------------------------------------------------------------------------------------------------------------
    public void Key_PopUpOkClose_Ok()
    {
        // Closes the paid-search popup first, then sends a paid search only if CheckGold accepts
        // m_SerchPrice.
        m_MainUi.Control_PopUpOkClose(false, 0d, 0);

        if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.CheckGold(m_SerchPrice, BCommonStringTBL.eST_G._220567, BCommonStringTBL.eST_G._1170081, false))
            m_Network.Request_EnemySearch(eBattleModeLobby.RewardNone, m_SerchPrice);
    }

    //-------------------------------------------------------------------------------------------------------------------
    public void Key_PopUpOkClose_Close()
    {
        m_MainUi.Control_PopUpOkClose(false, 0d, 0);
    }

    //-------------------------------------------------------------------------------------------------------------------
    public void Key_PopUpOk_Ok()
    {
        // Ok and Close on this popup both just hide it, passing empty arguments.
        m_MainUi.Control_PopUpOk(false, eBattleModeLobby.RewardNone, null, -1, null, null, 0, 0);
    }

    //-------------------------------------------------------------------------------------------------------------------
    public void Key_PopUpOk_Close()
    {
        m_MainUi.Control_PopUpOk(false, eBattleModeLobby.RewardNone, null, -1, null, null, 0, 0);
    }

    //-------------------------------------------------------------------------------------------------------------------
    public void Key_HomeMenuButton()
    {
        // If a sub-panel is open, Home closes it the way the back key does (index 0 is the lineup
        // panel, SubMenu_1 the ready panel) and restores the menu panels; otherwise it leaves for
        // the single play menu.
        if (m_BottomMenuManager.Control_IsBackMenu())
        {
            if ((int)m_BottomMenuManager.Control_GetBackMenuIndex() == 0)
                m_MainUi.m_LineUpUI.Control_ActiveUI(false, null, null, false);
            else if (m_BottomMenuManager.Control_GetBackMenuIndex() == BottomSubMenuIdx.SubMenu_1)
                m_MainUi.m_ReadyUI.Control_ActiveUI(false, null, null, null, null, 0, 0);

            m_BottomMenuManager.Control_BackMenuActive(false, BottomSubMenuIdx.None);
            m_MainUi.Control_ActiveUI(m_BottomMenu, m_TopMenu);
        }
        else GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, false);
    }

    //-------------------------------------------------------------------------------------------------------------------
    public void Key_BattleModeLobbyMenuButton()
    {
        // Re-enters whichever top tab Control_Menu last recorded; the rank and record tabs use
        // their caches once filled.
        switch (m_TopMenu)
        {
            case eBattleTopMenu.BattleTeam:
                Control_Menu();
                m_MainUi.Control_ActiveUI(m_BottomMenu, m_TopMenu);

                Control_SortBattleUserInfoList();
                m_MainUi.m_BattleModeLobbyUI.Control_ApplyInfoList(m_BattleUserInfoList);
                break;

            case eBattleTopMenu.Rank:
                // The rank type is set before either call, since Control_RankListCreate branches
                // on it.
                m_RequestRankType = eBattleModeLobby.TopRanker1;

                if (!m_NetActiveRank) m_Network.Request_Rank();
                else Control_RankListCreate();
                break;

            case eBattleTopMenu.Record:
                if (!m_NetActiveHistory) m_Network.Request_History();
                else Control_HistoryListCreate();
                break;
        }
    }

    //-------------------------------------------------------------------------------------------------------------------
    public void Key_Top50MenuButton()
    {
        // Top 50 uses RewardNone as its request type and its own cache flag.
        m_RequestRankType = eBattleModeLobby.RewardNone;

        if (!m_NetActiveTop50) m_Network.Request_Rank();
        else Control_RankListCreate();
    }

    //-------------------------------------------------------------------------------------------------------------------
    public void Key_DailyRewardMenuButton()
    {
        // Shows the daily reward panel for m_MyInfo and reports the look-at-reward mission with a
        // count of 1 on each visit.
        Control_Menu();
        m_MainUi.Control_ActiveUI(m_BottomMenu, m_TopMenu);
        m_MainUi.m_DailyRewardUI.Control_ApplyInfoList(m_MyInfo);

        GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_LOOK_HEAD2HEAD_REWARD, 1);
    }

    //-------------------------------------------------------------------------------------------------------------------
    public void Key_WeekRewardMenuButton()
    {
        // The week view is requested from the server on every visit; it has no cache.
        m_Network.Request_Week();
    }

    //-------------------------------------------------------------------------------------------------------------------
    public void Key_BattleModeLobbyBattleTeamMenuButton()
    {
        // Same steps as the BattleTeam case of Key_BattleModeLobbyMenuButton.
        Control_Menu();
        m_MainUi.Control_ActiveUI(m_BottomMenu, m_TopMenu);

        Control_SortBattleUserInfoList();
        m_MainUi.m_BattleModeLobbyUI.Control_ApplyInfoList(m_BattleUserInfoList);
    }

    //-------------------------------------------------------------------------------------------------------------------
    public void Key_BattleModeLobbyRankMenuButton()
    {
        m_RequestRankType = eBattleModeLobby.TopRanker1;

        if (!m_NetActiveRank) m_Network.Request_Rank();
        else Control_RankListCreate();
    }

    //-------------------------------------------------------------------------------------------------------------------
    public void Key_BattleModeLobbyRecordMenuButton()
    {
        if (!m_NetActiveHistory) m_Network.Request_History();
        else Control_HistoryListCreate();
    }

    //-------------------------------------------------------------------------------------------------------------------
    private void Key_MatchButton(BattleUserInfo nUserInfo)
    {
        // When the saved battle data passes Control_CheckData, a match is resumed instead of a new
        // one being set up. With 600 seconds (10 minutes) or less left in the day, 180 seconds or
        // less blocks it with an Ok popup, and anything above 180 asks for confirmation before
        // Key_ContinuePlayBallOk resumes. Example: 400 s left shows the confirm popup.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.Control_CheckData())
        {
            if (m_DailyRemainTime <= 600d)
            {
                if (m_DailyRemainTime <= 180d)
                    GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(BCommonStringTBL.eST_G._220567), BCommonStringTBL.GetStringG(BCommonStringTBL.eST_G._7000825), false));
                else GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(BCommonStringTBL.eST_G._220567), BCommonStringTBL.GetStringG(BCommonStringTBL.eST_G._7000824), false, Key_ContinuePlayBallOk));
            }
            else Control_PlayBall(false);
        }
        else
        {
            // New opponent: records the target, rebuilds the player's lineup, and shows the ready
            // panel only if a saved opponent lineup exists; otherwise requests it by game ID.
            m_RequestLineUpType = eBattleModeLobby.TopRanker1;
            m_RequestUserInfo = nUserInfo;

            Control_MyLineUp();

            if (Control_UserLineUp())
            {
                m_MainUi.Control_ActiveUI(eBattleBottomMenu.Max, eBattleTopMenu.Max);
                m_MainUi.m_ReadyUI.Control_ActiveUI(true, m_MyInfo, m_RequestUserInfo, m_MyTeamPlayerCardManager, m_UserTeamPlayerCardManager, m_SeasonCount, m_DailyCount);
                // SubMenu_1 marks the ready panel as open, so back and home close it.
                m_BottomMenuManager.Control_BackMenuActive(true, BottomSubMenuIdx.SubMenu_1);
            }
            else m_Network.Request_LineUp(m_RequestUserInfo.m_GameID);
        }
    }

    //-------------------------------------------------------------------------------------------------------------------
    private void Key_MyLineUpButton()
    {
        // Opens the player's lineup panel as back-menu SubMenu_0, which the back key closes
        // through the lineup panel.
        Control_MyLineUp();
        m_MainUi.Control_ActiveUI(eBattleBottomMenu.Max, eBattleTopMenu.Max);
        m_MainUi.m_LineUpUI.Control_ActiveUI(true, m_MyInfo, m_MyTeamPlayerCardManager, true);
        m_BottomMenuManager.Control_BackMenuActive(true, BottomSubMenuIdx.SubMenu_0);
    }

    //-------------------------------------------------------------------------------------------------------------------
    private void Key_LineUpButton(BattleUserInfo nUserInfo)
    {
        // When the saved opponent game ID matches, the saved lineup, deck, uniform and supervision
        // data are copied into nUserInfo and shown; otherwise, or if the saved data fails the
        // check, the lineup is requested from the server.
        m_RequestLineUpType = eBattleModeLobby.RewardNone;
        m_RequestUserInfo = nUserInfo;

        if (GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserGameID == nUserInfo.m_GameID)
        {
            if (Control_UserLineUp())
            {
                nUserInfo.m_TeamDeck = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserTeamDeck;
                nUserInfo.m_Uniform = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserUniform;
                nUserInfo.m_SupervisionID = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserSupervisionID;

                for (int i1 = 0; i1 < nUserInfo.m_SupervisionAddState.Length; i1++)
                    nUserInfo.m_SupervisionAddState[i1] = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserSupervisionAddState[i1];

                m_MainUi.Control_ActiveUI(eBattleBottomMenu.Max, eBattleTopMenu.Max);
                m_MainUi.m_LineUpUI.Control_ActiveUI(true, m_RequestUserInfo, m_UserTeamPlayerCardManager, false);
                m_BottomMenuManager.Control_BackMenuActive(true, BottomSubMenuIdx.SubMenu_0);
            }
            else m_Network.Request_LineUp(m_RequestUserInfo.m_GameID);
        }
        else m_Network.Request_LineUp(m_RequestUserInfo.m_GameID);
    }

    //-------------------------------------------------------------------------------------------------------------------
    private void Key_SerchButton()
    {
        // Runs only if the lobby panel reports the search button active. Free searches left are
        // max minus used: max 3 and used 1 leave 2, so a free search is sent with price 0; at 0
        // left the paid popup opens with the table price and the daily time.
        if (m_MainUi.m_BattleModeLobbyUI.Control_ActiveSerchBtn())
        {
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);

            //-------------------------------------------------------------------------------------
            int TempCount = m_SerchCountMax - m_SerchCount;
            m_SerchPrice = (int)BBattleModeCommonTBL.GetData(E_BATTLE_COMMON_DATA.eBCD_BATTLEMODE_RENEWAL);

            if (TempCount > 0)
            {
                m_Network.Request_EnemySearch(eBattleModeLobby.RewardNone, 0);
            }
            else
            {
                m_MainUi.Control_PopUpOkClose(true, m_DailyRemainTime, m_SerchPrice);
            }
        }
    }

    //-------------------------------------------------------------------------------------------------------------------
    private void Key_WeekRewardButton(RecordRewardData nRecordRewardData, int nIdx)
    {
        // The chosen reward row and index are kept on the scene; only the index is sent with the
        // request.
        m_RequestWeekRewardData = nRecordRewardData;
        m_RequestWeekRewardDataIdx = nIdx;
        m_Network.Request_WeekReward(m_RequestWeekRewardDataIdx);
    }

    //-------------------------------------------------------------------------------------------------------------------
    private void Key_SelectButton(int nIdx)
    {
        // Clears every slot highlight on both sides, indexing the home list by the away list's
        // count, then toggles: a new index is highlighted on both sides, and the same index resets
        // m_Select to -1. The pentagon charts are then redrawn for batters or pitchers with the
        // resulting selection.
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);

        for (int i1 = 0; i1 < m_MainUi.m_ReadyUI.m_AwaySlotList.Count; i1++)
        {
            m_MainUi.m_ReadyUI.m_AwaySlotList[i1].GetComponent<BattleReadySlotUI>().Control_Active(false);
            m_MainUi.m_ReadyUI.m_HomeSlotList[i1].GetComponent<BattleReadySlotUI>().Control_Active(false);
        }

        if (m_MainUi.m_ReadyUI.m_Select != nIdx)
        {
            m_MainUi.m_ReadyUI.m_Select = nIdx;
            m_MainUi.m_ReadyUI.m_AwaySlotList[m_MainUi.m_ReadyUI.m_Select].GetComponent<BattleReadySlotUI>().Control_Active(true);
            m_MainUi.m_ReadyUI.m_HomeSlotList[m_MainUi.m_ReadyUI.m_Select].GetComponent<BattleReadySlotUI>().Control_Active(true);
        }
        else m_MainUi.m_ReadyUI.m_Select = -1;

        if (m_MainUi.m_ReadyUI.m_Batter)
        {
            m_MainUi.m_ReadyUI.Control_BatterPentagon(m_MainUi.m_ReadyUI.m_AwayCardList, m_MainUi.m_ReadyUI.m_Select, true);
            m_MainUi.m_ReadyUI.Control_BatterPentagon(m_MainUi.m_ReadyUI.m_HomeCardList, m_MainUi.m_ReadyUI.m_Select, false);
        }
        else
        {
            m_MainUi.m_ReadyUI.Control_PitcherPentagon(m_MainUi.m_ReadyUI.m_AwayCardList, m_MainUi.m_ReadyUI.m_Select, true);
            m_MainUi.m_ReadyUI.Control_PitcherPentagon(m_MainUi.m_ReadyUI.m_HomeCardList, m_MainUi.m_ReadyUI.m_Select, false);
        }
    }

    //-------------------------------------------------------------------------------------------------------------------
    private void Key_PlayBallButton()
    {
        //-------------------------------------------------------------------------------------
        TicketData TempTicketData = BTicketTBL.GetData(2);
        // Ticket row 2 is required; without it the method logs an error and does nothing.
        if (TempTicketData == null)
        {
            Debug.LogError("BattleModeLobbySceneManager::Key_PlayBallButton() not find Ticket Info");
            return;
        }

        //-------------------------------------------------------------------------------------
        bool bHasTicket = false;
        // A ticket counts as held when the refill item's stack reaches UseCount; otherwise the sub
        // item is tried the same way. Example: UseCount 1 with refill stack 0 and sub stack 3
        // passes on the sub item.
        uint TempItemUID = TempTicketData.RefillItemUID;
        InvenData TempInvenData = GlobalData.GetLevelManager().m_MyItemManager.GetInvenData(TempItemUID);
        if (TempInvenData != null)
        {
            if (TempTicketData.UseCount <= TempInvenData.StackCount)
                bHasTicket = true;
        }

        if (!bHasTicket)
        {
            TempItemUID = TempTicketData.SubItemUID;
            TempInvenData = GlobalData.GetLevelManager().m_MyItemManager.GetInvenData(TempItemUID);
            if (TempInvenData != null)
            {
                if (TempTicketData.UseCount <= TempInvenData.StackCount)
                    bHasTicket = true;
            }
        }

        //-------------------------------------------------------------------------------------
        if (!bHasTicket)
        {
            // Without a ticket, a confirm popup offers the shop through onGoShop.
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(string.Empty, BCommonStringTBL.GetStringG(BCommonStringTBL.eST_G._1060102), false, onGoShop));
        }
        else
        {
            // With a ticket, the same 600- and 180-second daily checks as in Key_MatchButton apply
            // before Request_PlayBall.
            if (m_DailyRemainTime <= 600d)
            {
                if (m_DailyRemainTime <= 180d)
                    GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(BCommonStringTBL.eST_G._220567), BCommonStringTBL.GetStringG(BCommonStringTBL.eST_G._7000825), false));
                else GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(BCommonStringTBL.eST_G._220567), BCommonStringTBL.GetStringG(BCommonStringTBL.eST_G._7000824), false, Key_PlayBallOk));
            }
            else m_Network.Request_PlayBall();
        }
    }

    //-------------------------------------------------------------------------------------------------------------------
    private void onGoShop(GameObject go)
    {
        GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.ITEM;
        GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, false);
    }

    //-------------------------------------------------------------------------------------------------------------------
    private void Key_IntroHomeButton()
    {
        Key_HomeMenuButton();
    }

    //-------------------------------------------------------------------------------------------------------------------
    private void Key_IntroNextButton()
    {
        // Reveals the bottom menu, hides the intro and clears the level manager's intro flag so
        // later visits skip the intro, then requests the player's info as a normal visit does.
        m_BottomMenuRoot.SetActive(true);
        m_MainUi.m_IntroUI.Control_ActiveUI(false);
        GlobalData.GetLevelManager().m_BattleModeIntro = false;
        m_FirstEnter = GlobalData.GetLevelManager().m_BattleModeIntro;
        m_Network.Request_MyInfo();
    }

    //-------------------------------------------------------------------------------------------------------------------
    private void Key_ShopButton()
    {
        GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.ITEM;
        GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, false);
    }

    //-------------------------------------------------------------------------------------------------------------------
    public void OnReceiveTicketRefill(int remaintime)
    {
        uint TempValue;
        // The ticket count is read from items in the battle ticket effect category, and the
        // countdown restarts from remaintime seconds, which lets Control_TicketRemainTime count
        // down again.
        m_TicketCount = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_BATTLE_TICKET, out TempValue);
        m_TicketRemainTime = remaintime;
    }

    //-------------------------------------------------------------------------------------------------------------------
    public override int GetClassType() { return 40; }
    /// <summary>
    /// Closes popups on scene change; Awake calls this first.
    /// </summary>
    public override void SceneChangeSetting() { GamePopupUI.ClosePopup(true, false); }

    //-------------------------------------------------------------------------------------------------------------------
    public override bool OnBackButton()
    {
        // Back key handling in priority order: the Ok/Close popup, then the Ok popup, then an open
        // sub-panel. It returns false when one of them was closed and true only when none applied.
        bool TempBackKeyCheck = true;

        if (m_MainUi.Control_PopUpOkCloseActive())
        {
            m_MainUi.Control_PopUpOkClose(false, 0d, 0);
            TempBackKeyCheck = false;
        }
        else if (m_MainUi.Control_PopUpOkActive())
        {
            m_MainUi.Control_PopUpOk(false, eBattleModeLobby.RewardNone, null, -1, null, null, 0, 0);
            TempBackKeyCheck = false;
        }
        else if (m_BottomMenuManager.Control_IsBackMenu())
        {
            if ((int)m_BottomMenuManager.Control_GetBackMenuIndex() == 0)
                m_MainUi.m_LineUpUI.Control_ActiveUI(false, null, null, false);
            else if (m_BottomMenuManager.Control_GetBackMenuIndex() == BottomSubMenuIdx.SubMenu_1)
                m_MainUi.m_ReadyUI.Control_ActiveUI(false, null, null, null, null, 0, 0);

            m_BottomMenuManager.Control_BackMenuActive(false, BottomSubMenuIdx.None);
            m_MainUi.Control_ActiveUI(m_BottomMenu, m_TopMenu);
            TempBackKeyCheck = false;
        }

        return TempBackKeyCheck;
    }

    //-------------------------------------------------------------------------------------------------------------------
    public override void Destroy() { GlobalData.SetGameManager(null); }
    /// <summary>
    /// Exit and progress buttons report false; joystick, report, motion and UI events are ignored
    /// in this scene.
    /// </summary>
    public override bool OnExitButton() { return false; }
    public override bool OnProgressButton() { return false; }
    public override void RJoystickOnPress(RJoyStick stick) { }
    public override void RJoyStickOnRelease(RJoyStick stick) { }
    public override void RJoyStickOnChange(RJoyStick stick) { }

    //-------------------------------------------------------------------------------------------------------------------
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) { }

    //-------------------------------------------------------------------------------------------------------------------
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) { }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) { }

    //-------------------------------------------------------------------------------------------------------------------
    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) { }

    /// <summary>
    /// Each server message goes first to m_Network and then to the league manager's message
    /// handler, the same handler this scene uses to send ticket refill requests.
    /// </summary>
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        m_Network.OnReceiveServerMessage(pType);
        Singlton<LeagueManager>.I.m_NetMessage.OnReceiveServerMessage(pType);
    }
    /// <summary>
    /// Connect and disconnect callbacks do nothing here.
    /// </summary>
    public void OnConnectServer(){ }
    public void OnDisconnectServer(){ }
}
