/*
 * Runs the golden-ball roulette scene by trading network messages with the server and passing the
 * results to GoldenBallSceneUI. On Awake it closes popups, shows the loading screen and looks up
 * the level and network managers. It registers itself as the network interface and global game
 * manager, announces the scene, and asks for the board info. The UI calls the R_ methods to send
 * requests. Replies arrive through OnReceiveServerMessage, and the A_ handlers read their fields
 * in a fixed order before updating the UI. The board index and try count read from replies are
 * cached here and passed back into the UI.
 */
using System;
using UnityEngine;

public class GoldenBallSceneManager : MonoBehaviourExtend, INetwork
{
    private s_LevelManager LEVEL_MANAGER;

    private s_NetManager NETMANAGER;

    private bool m_bInitilaize;

    public GoldenBallSceneUI m_UI;

    private int _GoldenBallListIndex;

    private uint _GoldenBallTryCount;

    /// <summary>
    /// Popups are closed before the loading screen is created, so the loading screen is not covered
    /// by a leftover popup.
    /// </summary>
    private void Awake()
    {
        SceneChangeSetting();
        GameLoadingUI.CreateGameLoadingUI(GameScene.None);
        Initialize();
    }

    private void Start()
    {
        // Removes the loading screen that Awake created.
        GameLoadingUI.DestoryGameLoadingUI();
    }

    public override void Destroy()
    {
        // Clears the global registration so nothing reaches this object after it is torn down.
        GlobalData.SetGameManager(null);
        NETMANAGER = null;
        LEVEL_MANAGER = null;
    }

    public void Initialize()
    {
        // Registration happens before the guard, so a repeated call still makes this the current
        // game manager; GoldenBallSceneUI.Initialize reads it back through GlobalData.
        GlobalData.SetGameManager(this);
        if (m_bInitilaize)
        {
            return;
        }
        // Expects a scene object named "GoldenBall" that carries the UI component; there is no
        // null check here.
        m_UI = GameObject.Find("GoldenBall").GetComponent<GoldenBallSceneUI>();
        GameObject gameObject = GameObject.Find("LevelManager");
        if ((bool)gameObject)
        {
            LEVEL_MANAGER = gameObject.GetComponent<s_LevelManager>();
            LEVEL_MANAGER.SetCurrentScene(GameScene.GoldenBallScene);
        }
        GameObject gameObject2 = GameObject.Find("NetManager");
        if ((bool)gameObject2)
        {
            NETMANAGER = gameObject2.GetComponent<s_NetManager>();
            // Makes server replies reach OnReceiveServerMessage.
            NETMANAGER.SetInterface(this);
        }
        // The scene notice is sent before the board-info request, so the server learns of the
        // scene before it answers.
        _NOTIFY_GAME_SCENE();
        GlobalData.SetLevelManager(LEVEL_MANAGER);
        GlobalData.SetGameManager(this);
        m_bInitilaize = true;
        GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.TYPE2);
        // The answer comes back later as A_GOLDENBALL_INFO; until then the UI has no board data.
        _R_GOLDENBALL_INFO();
        GlobalData.BGM_NextTrackPlay();
        // Loads the stored history so SetHistoryString can show it right away.
        LEVEL_MANAGER.m_GameDataStorage.m_MyGoldenballHistoryDB.ReadData();
        m_UI.SetHistoryString();
    }

    public override bool OnBackButton()
    {
        // The back button behaves like the home button and reports the press as handled.
        OnHomeButton();
        return true;
    }

    public void OnHomeButton()
    {
        m_UI.OnHome();
    }

    public void SetBackButton()
    {
        Utility.ChangeHomeBtn(m_UI.m_HomeButton, false);
    }

    public override bool OnExitButton()
    {
        return false;
    }

    public override bool OnProgressButton()
    {
        return false;
    }

    public override void SceneChangeSetting()
    {
        GamePopupUI.ClosePopup(true, false);
    }

    public override int GetClassType()
    {
        return 51;
    }

    public override void RJoystickOnPress(RJoyStick stick)
    {
    }

    public override void RJoyStickOnRelease(RJoyStick stick)
    {
    }

    public override void RJoyStickOnChange(RJoyStick stick)
    {
    }

    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
    {
    }

    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
    {
    }

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
    {
    }

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
    {
    }

    public void OnConnectServer()
    {
    }

    public void OnDisconnectServer()
    {
    }

    private void OnGUI()
    {
        Utility.OnGUI();
    }

    public void UpdateUI()
    {
        // Called after a spin has finished; it re-enables the buttons that ClickStart disabled.
        m_UI.SetInfoUI();
        m_UI.UpdateInfoLate();
        m_UI.m_SpinButton.isEnabled = true;
        m_UI.m_ListUpButton.isEnabled = true;
    }

    public void _NOTIFY_GAME_SCENE()
    {
        // The message is the scene protocol header, one byte and the end marker.
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        NETMANAGER.Write.Serialize((byte)13);
        NETMANAGER.Write.SerializeEnd();
    }

    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        // Protocol types not listed here are ignored.
        switch (pType)
        {
            case PROTOCAL_TYPE.A_GOLDENBALL_INFO:
                _A_GOLDENBALL_INFO();
                break;
            case PROTOCAL_TYPE.A_GOLDENBALL_CHANGE:
                _A_GOLDENBALL_CHANGE();
                break;
            case PROTOCAL_TYPE.A_GOLDENBALL_TRIGGER:
                _A_GOLDENBALL_TRIGGER();
                break;
        }
    }

    private void _A_GOLDENBALL_INFO()
    {
        // Fields are read in the order the server writes them: list index, try count, result
        // index, double flag.
        int listindex = NETMANAGER.Read.ReadInt32();
        _GoldenBallListIndex = listindex;
        // Read as a signed int and cast, so a negative value would wrap to a large uint.
        _GoldenBallTryCount = (uint)NETMANAGER.Read.ReadInt32();
        int resultindex = NETMANAGER.Read.ReadInt32();
        byte isDouble = NETMANAGER.Read.ReadByte();
        // Passed by position, the result index becomes the UI's third parameter and the double
        // byte its fourth.
        m_UI.Initialize(_GoldenBallListIndex, _GoldenBallTryCount, resultindex, isDouble);
    }

    private void _A_GOLDENBALL_CHANGE()
    {
        // A status of 0 means success; any other value is logged and the handler returns without
        // reading more or refreshing the UI.
        byte b = NETMANAGER.Read.ReadByte();
        if (b == 0)
        {
            _GoldenBallListIndex = NETMANAGER.Read.ReadInt32();
            int uniqueID = NETMANAGER.Read.ReadInt32();
            int count = NETMANAGER.Read.ReadInt32();
            bool showError = false;
            // Removes the spent items locally; the count is narrowed to short, so values above
            // 32767 would wrap.
            LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)uniqueID, (short)count, out showError);
        }
        else if ((int)b == 1)
        {
            Debug.LogError("GoldenBall LIST _CHANGE Error    :" + b.ToString());
            return;
        }
        else
        {
            Debug.LogError("GoldenBall LIST _CHANGE Error     :" + b.ToString());
            return;
        }
        // Keeps the history refresh from animating, because a list change adds no result.
        m_UI._StringUp = false;
        m_UI.Initialize(_GoldenBallListIndex, _GoldenBallTryCount);
    }

    private void _A_GOLDENBALL_TRIGGER()
    {
        // On a zero status the reply carries, in order: current list, result slot, double flag,
        // result item id and count, next list, remaining gold, and the spent item's unique id and
        // count.
        byte b = NETMANAGER.Read.ReadByte();
        if (b == 0)
        {
            int nowList = NETMANAGER.Read.ReadInt32();
            byte resultindex = NETMANAGER.Read.ReadByte();
            byte b2 = NETMANAGER.Read.ReadByte();
            if (b2 > 0)
            {
                Debug.LogError("Double");
                // SetResult comes before GoldenBallStart, so the board knows its stop slot before
                // the spin animation begins.
                m_UI.SetResult(resultindex, true);
            }
            else
            {
                m_UI.SetResult(resultindex, false);
            }
            int resultId = NETMANAGER.Read.ReadInt32();
            int resultCount = NETMANAGER.Read.ReadInt32();
            int nextList = NETMANAGER.Read.ReadInt32();
            int remainGold = NETMANAGER.Read.ReadInt32();
            int uniqueID = NETMANAGER.Read.ReadInt32();
            int count = NETMANAGER.Read.ReadInt32();
            bool showError = false;
            LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)uniqueID, (short)count, out showError);
            // The next list is stored here; SetInfoUI with no argument shows it when UpdateUI runs
            // after the spin.
            m_UI._NextList = nextList;
            m_UI._NowList = nowList;
            m_UI.GoldenBallStart();
            // Works out the expected reward from the local table. For example, ItemCount 5 with
            // JackPot 3 on a double gives 15. If the server's item or count differs, the scene
            // shows a popup and returns to LogoScene.
            BGoldenBallTBL bGoldenBallTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GOLDENBALL_TBL) as BGoldenBallTBL;
            GoldenBallInfo goldenBallInfo = bGoldenBallTBL.tryGetValue((uint)nowList);
            uint itemID = goldenBallInfo.ItemInfoList[resultindex].ItemID;
            uint num = goldenBallInfo.ItemInfoList[resultindex].ItemCount;
            if (b2 > 0)
            {
                num *= goldenBallInfo.JackPot;
            }
            if ((uint)resultId != itemID || (uint)resultCount != num)
            {
                Debug.LogError("############################################################################################");
                Debug.LogError("GoldenBallBoardIndex" + nowList);
                Debug.LogError("ResultItemId" + resultId);
                Debug.LogError("_serverItemID" + itemID);
                Debug.LogError("ResultItemCount" + resultCount);
                Debug.LogError("_serverItemCount" + num);
                Debug.LogError("############################################################################################");
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(1019361u), false, null, null, string.Empty));
                LEVEL_MANAGER.PushScene(GameScene.LogoScene, false);
            }
        }
        else
        {
            // A non-zero trigger status always shows a popup and returns to LogoScene.
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(7000200u), false, null, null, string.Empty));
            Debug.LogError("GoldenBall TRIGGER Error    :" + b.ToString());
            LEVEL_MANAGER.PushScene(GameScene.LogoScene, false);
        }
    }

    public void _R_GOLDENBALL_INFO()
    {
        // This request carries no payload.
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GOLDENBALL_INFO);
        NETMANAGER.Write.SerializeEnd();
    }

    public void _R_GOLDENBALL_CHANGE()
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GOLDENBALL_CHANGE);
        // The payload is the unique ID that the item manager finds for item 3000012.
        NETMANAGER.Write.Serialize(GlobalData.GetLevelManager().m_MyItemManager.FindUniqueID(3000012u));
        NETMANAGER.Write.SerializeEnd();
    }

    public void _R_GOLDENBALL_TRIGGER(bool _Onemore = false)
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GOLDENBALL_TRIGGER);
        // A one-more spin sends 0 in place of the item unique ID.
        if (_Onemore)
        {
            NETMANAGER.Write.Serialize(0);
        }
        else
        {
            NETMANAGER.Write.Serialize(GlobalData.GetLevelManager().m_MyItemManager.FindUniqueID(3000012u));
        }
        NETMANAGER.Write.SerializeEnd();
    }
}
