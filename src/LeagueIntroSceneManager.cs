/*
 * Sets up the league intro scene. Awake closes open popups, shows the loading screen and finds the
 * intro panel UI. Start runs Initialize and then removes the loading screen. Initialize finds the
 * level and network managers, registers this object as the network callback and as the global game
 * manager, and sends the server a scene notice. Back pops the scene, and most other input
 * callbacks are empty.
 */
using UnityEngine;

public class LeagueIntroSceneManager : MonoBehaviourExtend, INetwork
{
	s_LevelManager LEVEL_MANAGER;

	public	s_NetManager	NETMANAGER;

	private LeagueIntroSceneUI m_SceneUI;

    private void Awake() 
	{
		SceneChangeSetting();
        GameLoadingUI.CreateGameLoadingUI(GameScene.None);

		m_SceneUI = GameObject.Find("IntroPanel").GetComponent<LeagueIntroSceneUI>();
	}

    private void Start()
    {
        Initialize();
        GameLoadingUI.DestoryGameLoadingUI();
    }

	public override void Destroy()
	{
		GlobalData.SetGameManager(null);
	}
	
    private void Initialize()
	{
		GameObject levelManagerObject	= GameObject.Find("LevelManager");
        // The level manager is looked up by object name and told which scene is current before it
        // is stored globally.
        if (levelManagerObject)	{ LEVEL_MANAGER	= levelManagerObject.GetComponent< s_LevelManager >();
			LEVEL_MANAGER.SetCurrentScene(GameScene.LeagueIntroScene);
		}

        GameObject netManagerObject		= GameObject.Find("NetManager");
        if (netManagerObject)	{ NETMANAGER	= netManagerObject.GetComponent< s_NetManager >();
            // 여기에 중간 과정 작성하지 말기
			NETMANAGER.SetInterface(this);
		}

		// The globals are set before the server notice and the UI-manager scene setup, so code
		// reached from these steps can resolve the current level and game manager.
		GlobalData.SetLevelManager(LEVEL_MANAGER);
		GlobalData.SetGameManager(this);

        _NOTIFY_GAME_SCENE();

		GlobalUIManager.Instance.SceneChangeSetting();
	}

    private void _NOTIFY_GAME_SCENE()
	{
        // The message is framed by SerializeStart and SerializeEnd, and its only payload is the
        // scene enum narrowed to one byte.
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        NETMANAGER.Write.Serialize((byte)GameScene.LeagueIntroScene);
        NETMANAGER.Write.SerializeEnd();
    }

    public void OnReceiveServerMessage(PROTOCAL_TYPE pType) { }

    private void OnMissionSceneOk(GameObject go) { }

	/// <summary>
	/// Returning true reports the back press as handled after popping this scene without the two
	/// optional behaviours the flags control.
	/// </summary>
	public override bool OnBackButton()
	{
		LEVEL_MANAGER.PopScene(false, false);
		return true;
	}

	/// <summary>
	/// Exit and progress presses return false, which reports them as not handled by this scene.
	/// </summary>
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
        // Callers compare this value to tell which scene manager is active, as LeagueHistoryUI
        // does before casting.
        return (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_INTRO;
    }

    public override void RJoystickOnPress(RJoyStick stick) { }
    public override void RJoyStickOnRelease(RJoyStick stick) { }
    public override void RJoyStickOnChange(RJoyStick stick) { }
    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) { }
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) { }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) { }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) { }

    public void OnConnectServer()
    {
    }

    public void OnDisconnectServer()
    {
    }
}
