using UnityEngine;
using System;
using System.Collections.Generic;

public class MatchDayResultSceneManager : MonoBehaviourExtend, INetwork
{
    s_LevelManager LEVEL_MANAGER;

    s_NetManager NETMANAGER;

    MatchDayresultSceneUI m_SceneUI;

    public override int GetClassType() { return 44; }

    void Awake()
    {
        SceneChangeSetting();
        GameLoadingUI.CreateGameLoadingUI(GameScene.None);

    }

    void Start()
    {
#if !UNITY_EDITOR    
		try
#endif
        {
            Initialize();
        }
#if !UNITY_EDITOR    
		catch(System.Exception e)
		{
			GlobalData.GetLevelManager().ReportLogFile(e.ToString());
		}
#endif
        GameLoadingUI.DestoryGameLoadingUI();
    }

    public override void Destroy()
    {
        GlobalData.SetGameManager(null);
    }

    public override void SceneChangeSetting()
    {
        GamePopupUI.ClosePopup(true, false);
    }

    void Initialize()
    {
        GameObject leve_manager_object = GameObject.Find("LevelManager");

        if (leve_manager_object)
        {
            LEVEL_MANAGER = leve_manager_object.GetComponent<s_LevelManager>();

            LEVEL_MANAGER.SetCurrentScene(GameScene.MatchDay_ResultScene);
        }

        GameObject net_manager_object = GameObject.Find("NetManager");

        if (net_manager_object)
        {
            NETMANAGER = net_manager_object.GetComponent<s_NetManager>();

            NETMANAGER.SetInterface(this);
        }

        GlobalData.SetLevelManager(LEVEL_MANAGER);
        GlobalData.SetGameManager(this);

        GC.Collect();

        Singlton<AssetBundleManager>.I.UnLoad_Stacked_Bundle();

        Resources.UnloadUnusedAssets();

        m_SceneUI = GameObject.Find("ResultPanel").GetComponent<MatchDayresultSceneUI>();


        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        _NOTIFY_MATCHDAY_SCENE();


        GlobalData.GetLevelManager().m_GameDataStorage.m_OnMatchdayGameLinupDB.ReadData();

        m_SceneUI.SetMatchResult(GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager);

        if (GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager.m_bHandPlay)
            GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.TODAY_CHECK_MATCHDAYPLAY, 1);

        GlobalData.GetLevelManager().m_OneGameEnd = true;

        //db에서 게임 끝낫으니 지워주기
        LEVEL_MANAGER.m_GameDataStorage.m_OnMatchDayGameDataDB.DeleteData();
        LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB_MatchDay.DeleteData();
        _NOTIFY_GAME_END(Singlton<MatchDayManager>.I.point, Singlton<MatchDayManager>.I.MyteamTopRecord, Singlton<MatchDayManager>.I.OtherteamTopRecord);

        GlobalData.BGM_NextTrackPlay();
    }

    public override bool OnBackButton()
    {
        m_SceneUI.OnBackBtn();

        return false;
    }

    public override bool OnExitButton() { return true; }

    public override bool OnProgressButton() { return false; }

    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        switch (pType)
        {
            case PROTOCAL_TYPE.A_MATCHDAY_GAME_END:
                {
                    ReceiveGameEnd();
                }
                break;
        }
    }

    void _NOTIFY_MATCHDAY_SCENE()
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);

        NETMANAGER.Write.Serialize((byte)9);

        NETMANAGER.Write.SerializeEnd();
    }

    void _NOTIFY_GAME_END(int nAddMatchDayPoint, int[] matchdaypoint, int[] matchdaypoint2)
    {
        GameUI.ActiveLoadingUI(true);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_MATCHDAY_GAME_END);

        NETMANAGER.Write.Serialize((int)nAddMatchDayPoint);
        NETMANAGER.Write.Serialize((byte)Singlton<MatchDayManager>.I.AIteamRate);

        for (int i = 0; i < 10; i++)
            NETMANAGER.Write.Serialize((short)matchdaypoint[i]);

        for (int i = 0; i < 10; i++)
            NETMANAGER.Write.Serialize((short)matchdaypoint2[i]);

        NETMANAGER.Write.SerializeEnd();
    }

    void ReceiveGameEnd()
    {
        GameUI.ActiveLoadingUI(false);

        byte resultType = NETMANAGER.Read.ReadByte();

        switch (resultType)
        {
            case 0:
                {
                    //정상종료
                }
                break;

            case 1:
                {
                    //셀렉트 없음
                }
                break;

            case 2:
                {
                    //로컬데이터가 없음
                    GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7001397), false));
                }
                break;
        }
    }

    public void OnConnectServer() { }

    public void OnDisconnectServer() { }

    public override void RJoystickOnPress(RJoyStick stick) { }

    public override void RJoyStickOnRelease(RJoyStick stick) { }

    public override void RJoyStickOnChange(RJoyStick stick) { }

    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) { }

    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) { }

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) { }

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) { }



    //-------------------------------- HELPER

    public void SettingBatterList(List<int> inputBatterList)
    {
        m_SceneUI.SettingBatterList(inputBatterList);
    }


}
