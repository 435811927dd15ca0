/*
 * Runs the derby result scene. On Start it attaches to the level and network managers, registers
 * itself as their network handler and game manager, and tells the server which scene is active. It
 * then builds the result UI from the derby manager's outcome. Next it either requests league info
 * or sends the derby-end report, whose reply updates the stored league state. Back leads to the
 * single-play menu and the next button to the all-star scene.
 */
using UnityEngine;

public class HRDerby_ResultSceneManager : MonoBehaviourExtend, INetwork {

	private s_LevelManager 	LEVEL_MANAGER;
	private s_NetManager	NETMANAGER;

	public HRDerby_ResultSceneUI m_SceneUI;
	
	private bool	m_bInitialize = false;

	public override int GetClassType(){ return (int)GAMEMANAGER_TYPE.eGMT_HOMERUNDERBY_RESULT; }

	void Awake () {
		SceneChangeSetting ();
		// The loading screen created here stays up until Start has finished Initialize and removes
		// it.
		GameLoadingUI.CreateGameLoadingUI (GameScene.None);
	}
	
	void Start () {
		Initialize();
		GameLoadingUI.DestoryGameLoadingUI ();
	} 
	
	private bool AttachingLevelManager() {
		LEVEL_MANAGER = GameObject.Find("LevelManager").GetComponent<s_LevelManager>();
		// Setup stops with false if either component is missing, before anything is registered.
		if( LEVEL_MANAGER == null )	return false;
		NETMANAGER    = GameObject.Find("NetManager").GetComponent<s_NetManager>();
		if( NETMANAGER == null )	return false;
		
		// LevelManager는 각 Scene으로 넘어갈때 꼭 설정을 해줘야 한다.
		// Server에 메시지를 전달하고 서버와의 정보를 주고받기 위함
		NETMANAGER.SetInterface( this );
		
		_NOTIFY_GAME_SCENE();
		
		GlobalData.SetLevelManager( LEVEL_MANAGER );
		// Game Manager는 씬 자체인 이페이지를 의미한다.
		GlobalData.SetGameManager( this );
		return true;
	}

	private void Initialize() {

		// The flag is set before the attach attempt, so a failed attach is not retried by a later
		// call.
		if ( m_bInitialize) return;
		
		m_bInitialize = true;
		if( AttachingLevelManager() == false ) 
		{
			LEVEL_MANAGER.ReportLogFile( "Scene Initialize Failed : HomeRunModeSceneManager" );
			return;	
		}

		GameObject _levelManagerObj = GameObject.Find("LevelManager");
		if(_levelManagerObj) {
			UnityToApp.setUnityListerner(_levelManagerObj);
		}

		GlobalUIManager.Instance.ShowTopbar (true, GLOBALUI_TYPE.TYPE2);

		// On the first league visit the scene asks for league info and clears the flag instead of
		// sending the derby-end report. Later visits send the report at once.
		if(LEVEL_MANAGER.m_bFirstLeague) {
			Singlton<LeagueManager>.I.m_NetMessage.R_LEAGUE_INFO();
			LEVEL_MANAGER.m_bFirstLeague = false;
		} else {
			Init();
		}

		GlobalUIManager.Instance.ShowTopbar (true, GLOBALUI_TYPE.TYPE2);

		// UI Setting...
		m_SceneUI = GameObject.Find("MainPanel").GetComponent<HRDerby_ResultSceneUI> ();

		m_SceneUI.Initialize( (int)Singlton<HRDerbyManager>.I.Result );
	}

	                       ////////////////////////////
	//////////////////////   Network Handling  /////////////////////
	////////////////////////////////////////////////////////////////
	
	public void Init() {
		REQ_ALLSTAR_HRDERBY_END();
	}

	public void REQ_ALLSTAR_HRDERBY_END() {

		GameUI.ActiveLoadingUI (true, string.Empty);

		// The field order here is the message layout: league UID, league state as a byte, derby
		// result as a byte, then the user's total home run count.
		NETMANAGER.Write.SerializeStart (PROTOCAL_TYPE.R_LEAGUE_ALLSTAR_HRDERBY_END);
		NETMANAGER.Write.Serialize (LeagueManager.LeagueInfo.GetLeagueUID());
		NETMANAGER.Write.Serialize ((byte)LeagueManager.LeagueInfo.GetLeagueState());
		NETMANAGER.Write.Serialize ((byte)Singlton<HRDerbyManager>.I.Result);
		NETMANAGER.Write.Serialize (Singlton<HRDerbyManager>.I.m_UserTotalHomerunCount);

		NETMANAGER.Write.SerializeEnd();
	}

	public void OnReceiveServerMessage( PROTOCAL_TYPE pType )
	{
		switch (pType) {
		case PROTOCAL_TYPE.A_LEAGUE_ALLSTAR_HRDERBY_END: {
			GameUI.ActiveLoadingUI (false, string.Empty);

			// Reads the four reply fields in order. Only when the first field is zero is the
			// returned league state stored.
			byte result = NETMANAGER.Read.ReadByte ();
			byte leagueState = NETMANAGER.Read.ReadByte ();
			byte myResult = NETMANAGER.Read.ReadByte ();
			int homerunCount = NETMANAGER.Read.ReadInt32 ();

			if(result == 0) {
				LeagueManager.LeagueInfo.SetLeagueState((LEAGUE_STATE)leagueState);
			}

		} break;
		
		default:
			// Every protocol other than the derby-end reply is passed on to LeagueManager's
			// handler.
			LeagueManager.OnReceiveServerMessage(pType);
			break;
		}
	}
	
	public void OnConnectServer()
	{
	}
	public void OnDisconnectServer()
	{
	}

	void _NOTIFY_GAME_SCENE()		
	{
		if( NETMANAGER.Write != null )
		{
			NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_GAME_SCENE );
			NETMANAGER.Write.Serialize( (byte)(GameScene.HRDerby_Result) );
			NETMANAGER.Write.SerializeEnd() ;
		}
	}

	//	Unitiy Method Override
	public override void Destroy(){}
	public override void SceneChangeSetting(){}
	public override void RJoystickOnPress(RJoyStick stick){}
	public override void RJoyStickOnRelease(RJoyStick stick){}
	public override void RJoyStickOnChange(RJoyStick stick){}
	public override void OnUIEvent( GameObject go , POINTER_INFO pInfo ){}
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go){}
	public override void OnMotionComplete( GameObject go, PLAYER_MOTION_TYPE motion ){}
	public override void OnMotionComplete( GameObject go, PLAYER_MOTION2 motion ){}
	/// <summary>
	/// Back pushes the single-play menu scene and returns false to the caller.
	/// </summary>
	public override bool OnBackButton()
	{
		GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, false);

		return false;
	}
	public override bool OnExitButton()			//게임을 끝낸다.
	{
		return false;
	}
	public override bool OnProgressButton()	//우측에 있는 버튼
	{
		return false;
	}

	public void OnNextBtn() {
		LEVEL_MANAGER.PushScene(GameScene.AllStarScene, true);
	}
}
