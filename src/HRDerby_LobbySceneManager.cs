/*
 * Controls the home run derby lobby: a bracket of matches with scores and eliminated players, a
 * reward panel and a rule panel, switched by three bottom buttons. Startup mirrors the intro
 * scene: it binds the managers, reports the scene, and either requests league info or calls Init.
 * Init refreshes the bracket and runs SetupStep, which reads the derby manager's step. In
 * AI_ROUND_START it advances the step and runs SetupStep again 1.25 s later, so the next step is
 * also shown. The user-play steps enable the play button to load the in-game scene, and END turns
 * it into a button to the result scene.
 */
using UnityEngine;

public class HRDerby_LobbySceneManager : MonoBehaviourExtend, INetwork
{
    s_LevelManager LEVEL_MANAGER;
    s_NetManager NETMANAGER;
    bool m_bInitialize = false;

    public HRDerby_Lobby_MatchListPanel MatchListPanel;
    public HRDerby_MatchList_ScoreGroup MatchListScoreGroup;
    public HRDerby_Lobby_RewardPanel RewardPanel;
    public GameObject RulePanel;

    public GameObject LoadingPanel;

    public UIButton PlayBallBtn;
    public HRDerby_MatchList_LineAni LineAni;

    public BottomBtn MainBtn;
    public BottomBtn RewardBtn;
    public BottomBtn RuleBtn;

    public UIButton NextBtn;

    // Game result 씬에 들어갔다가 RESET 하면 이쪽도 정보가 날라가야함
    public bool ResetHomeRunDerby = false;

    /// <summary>
    /// Type id 61; the intro scene returns 60.
    /// </summary>
    public override int GetClassType() { return 61; }

    void Awake()
    {
        SceneChangeSetting();

        GameLoadingUI.CreateGameLoadingUI(GameScene.None);
    }

    // Use this for initialization
    void Start()
    {
        Initialize();
        GameLoadingUI.DestoryGameLoadingUI();
    }

    bool AttachingLevelManager()
    {
        LEVEL_MANAGER = GameObject.Find("LevelManager").GetComponent<s_LevelManager>();
        if (LEVEL_MANAGER == null) { return false; }

        NETMANAGER = GameObject.Find("NetManager").GetComponent<s_NetManager>();
        if (NETMANAGER == null) { return false; }
        NETMANAGER.SetInterface(this);

        _NOTIFY_GAME_SCENE();

        GlobalData.SetLevelManager(LEVEL_MANAGER);
        GlobalData.SetGameManager(this);

        return true;
    }

    void Initialize()
    {
        if (m_bInitialize) return;

        // The BGM switches to the next track even when attaching later fails.
        CommonSoundManager.StopBGM();
        GlobalData.BGM_NextTrackPlay();

        m_bInitialize = true;

        // The match list and score group are started explicitly before the managers are attached.
        // The panels are then hidden and reshown through OnMainBtn in Init.
        MatchListPanel.Start();
        MatchListPanel.OnEnter();

        MatchListScoreGroup.Start();

        if (!AttachingLevelManager())
        {
            LEVEL_MANAGER.ReportLogFile("Scene Initialize Failed : HomeRunModeSceneManager");

            return;
        }

        GameObject goLM = GameObject.Find("LevelManager");
        if (goLM)
            UnityToApp.setUnityListerner(goLM);

        GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.TYPE2);

        MatchListPanel.OnExit();
        RulePanel.SetActive(false);
        RewardPanel.OnExit();

        if (LEVEL_MANAGER.m_bFirstLeague)
        {
            Singlton<LeagueManager>.I.m_NetMessage.R_LEAGUE_INFO(); // -> _RECEIVE_LEAGUEINFO
            LEVEL_MANAGER.m_bFirstLeague = false;
        }
        else
        {
            Init(); // WaitPopup에서 리턴되는 경우에도 사용되고 있음
        }
    }

    public void Init()
    {
        // Init can also run after a league info reply, as the intro scene's matching comment
        // notes, so it hides the loading panel itself.
        LoadingPanel.SetActive(false);
        GlobalData.GetLevelManager().m_GameDataStorage.m_OnHomerunDerbyGameDataDB.WriteData();
        LineAni.OnExit();
        ApplyCurrentRoundInfo();

        // With no user match in the current round the play button is hidden; only the END step
        // reactivates it.
        if (Singlton<HRDerbyManager>.I.GetRound(Singlton<HRDerbyManager>.I.m_CurRound).FindUserMatch() == null)
        {
            PlayBallBtn.gameObject.SetActive(false);
        }

        NextBtn.gameObject.SetActive(false);
        SetupStep();

        // Opens on the match list tab and plays the click sound on entry as well.
        OnMainBtn();
    }

    void SetupStep()
    {
        switch (Singlton<HRDerbyManager>.I.GetStep())
        {
            case HRDerby_Basic_Step.AI_ROUND_START:
                // Play stays disabled while the AI round runs; each later step enables it.
                PlayBallBtn.isEnabled = false;
                ApplyCurrentRoundInfo();
                Singlton<HRDerbyManager>.I.ProgressStep();
                // ProgressStep has already run, so the repeat call handles the following step.
                // LineAni.OnEnter starts the bracket line animation.
                Invoke("SetupStep", 1.25f);

                LineAni.OnEnter();

                // A second refresh half a second later updates the bracket while the animation
                // plays.
                Invoke("ApplyCurrentRoundInfo", 0.5f);

                // The same string id is written to the label's UILabelIndex and resolved into its
                // text.
                PlayBallBtn.transform.FindChild("Label").GetComponent<UILabelIndex>().m_Index = 1008014;
                PlayBallBtn.transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1008014);
                break;
            // Advances the step once with no repeat call, so the next step's setup waits for the
            // next Init.
            case HRDerby_Basic_Step.AI_ROUND_SIMUL_END:
                ApplyCurrentRoundInfo();
                LineAni.OnEnter();
                Singlton<HRDerbyManager>.I.ProgressStep();

                PlayBallBtn.isEnabled = true;
                PlayBallBtn.transform.FindChild("Label").GetComponent<UILabelIndex>().m_Index = 1008014;
                PlayBallBtn.transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1008014);
                break;
            case HRDerby_Basic_Step.USER_PLAY:
                ApplyCurrentRoundInfo();
                LineAni.OnEnter();
                // The user-play steps show the bracket lines but stop their animation.
                LineAni.StopAllAni();

                PlayBallBtn.isEnabled = true;
                PlayBallBtn.transform.FindChild("Label").GetComponent<UILabelIndex>().m_Index = 220486;
                PlayBallBtn.transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220486);
                break;
            case HRDerby_Basic_Step.USER_PLAY_WAIT:
                ApplyCurrentRoundInfo();
                LineAni.OnEnter();
                LineAni.StopAllAni();

                PlayBallBtn.isEnabled = true;
                PlayBallBtn.transform.FindChild("Label").GetComponent<UILabelIndex>().m_Index = 1008014;
                PlayBallBtn.transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1008014);
                break;
            case HRDerby_Basic_Step.END:
                ApplyCurrentRoundInfo();
                LineAni.OnEnter();

                // Re-shows a play button that Init hid when the user had no match.
                if (!PlayBallBtn.gameObject.activeSelf)
                    PlayBallBtn.gameObject.SetActive(true);

                PlayBallBtn.isEnabled = true;
                PlayBallBtn.transform.FindChild("Label").GetComponent<UILabelIndex>().m_Index = 7001618;
                PlayBallBtn.transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7001618);
                break;
        }
    }

    public void ApplyCurrentRoundInfo()
    {
        ApplyCurrentRoundInfo_Score();

        // Every round is scanned on each call; each decided match marks its loser seed as
        // eliminated, so the marks are rebuilt from round data rather than tracked.
        for (int i = 0; i < HRDerby_Define.Total_Round_Count; ++i)
        {
            HRDerby_Round p_Round = Singlton<HRDerbyManager>.I.GetRound(i);
            for (int j = 0; j < p_Round.GetMatchCount(); ++j)
            {
                if (p_Round.GetMatch(j).IsWinnerDecide)
                {
                    MatchListPanel.SetPlayerEliminated(p_Round.GetMatch(j).LoserSeed);
                }
            }
        }
    }

    public void ApplyCurrentRoundInfo_Score()
    {
        for (int i = 0; i < HRDerby_Define.Total_Round_Count; ++i)
        {
            HRDerby_Round p_Round = Singlton<HRDerbyManager>.I.GetRound(i);
            for (int j = 0; j < p_Round.GetMatchCount(); ++j)
            {
                // Slot 0 takes Record_A and slot 1 takes Record_B; round 1, match 2 gives
                // SetScore(1, 2, 0, Record_A) and SetScore(1, 2, 1, Record_B).
                MatchListScoreGroup.SetScore(i, j, 0, p_Round.GetMatch(j).Record_A);
                MatchListScoreGroup.SetScore(i, j, 1, p_Round.GetMatch(j).Record_B);
            }
        }
    }

    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        LeagueManager.OnReceiveServerMessage(pType);
    }

    public void OnConnectServer(){}
    public void OnDisconnectServer() { }

    void _NOTIFY_GAME_SCENE()
    {
        if (NETMANAGER.Write != null)
        {
            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
            NETMANAGER.Write.Serialize((byte)GameScene.HRDerby_Lobby);
            NETMANAGER.Write.SerializeEnd();
        }
    }

    public override void Destroy() { }

    public override void SceneChangeSetting() { }

    public override void RJoystickOnPress(RJoyStick stick) { }
    public override void RJoyStickOnRelease(RJoyStick stick) { }
    public override void RJoyStickOnChange(RJoyStick stick) { }
    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) { }
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) { }

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) { }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) { }


    public override bool OnBackButton()
    {
        // Unlike the intro scene, back always leaves for the single play menu.
        GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, false);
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

    public void ButtonClick()
    {
        // Both user-play steps load the in-game scene through the loading scene, with the target
        // name set first. END pushes the result scene, and any other step does nothing.
        if(Singlton<HRDerbyManager>.I.GetStep() == HRDerby_Basic_Step.USER_PLAY ||
            Singlton<HRDerbyManager>.I.GetStep() == HRDerby_Basic_Step.USER_PLAY_WAIT )
        {
            GlobalData.GetLevelManager().SetLoadSceneName("HRDerby_InGame");
            GlobalData.GetLevelManager().PushScene(GameScene.LoadingScene, false);
        }
        else if (Singlton<HRDerbyManager>.I.GetStep() == HRDerby_Basic_Step.END)
        {
            LEVEL_MANAGER.PushScene(GameScene.HRDerby_Result, true);
        }
    }

    public void OnPrevButton()
    {
        OnBackButton();
    }

    //------------------------------------------------------------

    public void OnMainBtn()
    {
        // Each tab handler plays a click sound, clears the other two bottom buttons and shows only
        // its own panel.
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);

        RewardBtn.SetSelect(false);
        RuleBtn.SetSelect(false);

        MatchListPanel.OnEnter();
        RewardPanel.OnExit();
        RulePanel.SetActive(false);
    }

    public void OnRewardBtn()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);

        MainBtn.SetSelect(false);
        RuleBtn.SetSelect(false);

        MatchListPanel.OnExit();
        // The reward panel receives the user's total home run count and the manager's Result.
        RewardPanel.OnEnter( Singlton<HRDerbyManager>.I.m_UserTotalHomerunCount, Singlton<HRDerbyManager>.I.Result );
        RulePanel.SetActive(false);
    }

    public void OnRuleBtn()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);

        MainBtn.SetSelect(false);
        RewardBtn.SetSelect(false);

        MatchListPanel.OnExit();
        RewardPanel.OnExit();
        RulePanel.SetActive(true);
    }

	// Update is called once per frame
	void Update () {
	}
}
