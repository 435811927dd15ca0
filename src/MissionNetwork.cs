/*
 * Sends the mission packets to the server and handles their answers for a MissionManager.
 * Initialize must receive the manager first, and that manager's m_NetManager must be set before
 * any Request or Notice, since every write goes through it. Both requests turn the loading UI on,
 * and both answer handlers turn it off on every outcome. Answers arrive through
 * OnReceiveServerMessage and update the manager's lists; they touch the mission scene only when it
 * is the current scene.
 */
using UnityEngine;

public class MissionNetwork
{
	private MissionManager 		m_Manager;

	public void Initialize( MissionManager nManager )
	{
		m_Manager = nManager;
	}

	public void Notice_GameScene()
	{
		////////////////////////////////////////
		// 서버 통보
		//----------------------------------------
		m_Manager.m_NetManager.Write.SerializeStart( PROTOCAL_TYPE.N_GAME_SCENE );
		// The scene is sent as a single byte.
		m_Manager.m_NetManager.Write.Serialize( (byte)GameScene.MissionScene );
		m_Manager.m_NetManager.Write.SerializeEnd();
		////////////////////////////////////////
	}

	//=====================================================
	// 오류 팝업 UI 처리 한다
	//=====================================================
	private void Control_NetworkException( int nErrorCode )
	{
		// The error popup's message ends with the numeric code, and closing it calls
		// MissionManager.Key_Error.
		CPopupInfo_Ok t_Info = 
			new CPopupInfo_Ok( BCommonStringTBL.GetStringG( 1090501 ),
			                   BCommonStringTBL.GetStringG( 220508 ) + "\n" // 실패 했다
			                   + BCommonStringTBL.GetStringG( 1090501 )
			                   + " = " + nErrorCode.ToString(),
			                   true,
			                   m_Manager.Key_Error,
			                   null );
		
		GamePopupUI.OpenPopup_Ok( t_Info );
	}

	//=====================================================
	// 미션씬에 리스트 리프레시 함수를 콜한다
	//=====================================================
	private void Control_MissionSceneListRefresh()
	{
		// Calls into the scene only when the mission scene is current and the game manager is not
		// null.
		if( GlobalData.GetLevelManager().GetCurrentScene() == GameScene.MissionScene )
		{
			MissionSceneManager t_MissionScene = (MissionSceneManager)GlobalData.GetGameManager();
			
			if( t_MissionScene != null )
			{
				t_MissionScene.Control_SortMissionList();
			}
		}
	}

	//=====================================================
	// 미션씬에 리워드 팝업 함수를 콜한다
	//=====================================================
	private void Control_MissionSceneReceivePopup( MissionInfo nMissionInfo )
	{
		if( GlobalData.GetLevelManager().GetCurrentScene() == GameScene.MissionScene )
		{
			MissionSceneManager t_MissionScene = (MissionSceneManager)GlobalData.GetGameManager();
			
			if( t_MissionScene != null )
			{
				t_MissionScene.m_MainUi.Control_ReceivePopup( true, nMissionInfo );
			}
		}
	}

	//#####################################################
	// 송신 함수 들
	//#####################################################

	//=====================================================
	// 요청 함수
	//=====================================================
	public void Request_DailyMissionUpdate()
	{
		GameUI.ActiveLoadingUI( true, string.Empty );
		////////////////////////////////////////
		// 서버 통보
		//----------------------------------------
		m_Manager.m_NetManager.Write.SerializeStart( PROTOCAL_TYPE.R_MISSION_DAILY_UPDATE );
		m_Manager.m_NetManager.Write.SerializeEnd();
		////////////////////////////////////////
	}

	//=====================================================
	// 미션 수행 요청 함수
	//=====================================================
	public void Request_MissionComplete( int nUID )
	{
		GameUI.ActiveLoadingUI( true, string.Empty );
		m_Manager.m_NetManager.Write.SerializeStart( PROTOCAL_TYPE.R_MISSION_COMPLETE );
		// The payload is the type byte followed by the uid as an int; the type comes from
		// m_MissionType, which Receive_MissionComplete reads again to pick the table.
		m_Manager.m_NetManager.Write.Serialize( (byte)GlobalData.GetLevelManager().m_MissionManager.m_MissionType );
		m_Manager.m_NetManager.Write.Serialize( nUID );
		m_Manager.m_NetManager.Write.SerializeEnd();
	}

	//#####################################################
	// 수신 함수 들
	//#####################################################
	
	public void OnReceiveServerMessage( PROTOCAL_TYPE nType )
	{
		switch( nType )
		{
		case PROTOCAL_TYPE.A_MISSION_DAILY_UPDATE :	Receive_DailyMissionUpdate();				break;
		case PROTOCAL_TYPE.A_MISSION_COMPLETE :		Receive_MissionComplete();					break;
		}
	}

	private void Receive_DailyMissionUpdate()
	{
		DailyMissionData t_Data;
		byte t_Error;
		byte t_Count;
		int i;

		// Both daily lists are emptied before reading, so any error leaves them empty.
		m_Manager.Control_DailyClear();
		
		t_Error = m_Manager.m_NetManager.Read.ReadByte();
		// The count is a byte, so at most 255 ids follow, each read as an int, and they are read
		// only when the error byte is 0.
		t_Count = m_Manager.m_NetManager.Read.ReadByte();
		
		if( t_Error == 0 )
		{
			for( i=0; i<t_Count; i++ )
			{
				t_Data = new DailyMissionData();
				t_Data.m_ID = m_Manager.m_NetManager.Read.ReadInt32();
				t_Data.m_State = eMissionState.Accept;
				m_Manager.m_DailyMissionData.Add( t_Data );
			}
		}
		else if( t_Error == 1 ) // 데이터 없음
		{
		}
		else
		{
			Control_NetworkException( t_Error );
		}
		
		// Whatever the outcome, the flag is set, the lists are arranged, the scene list is
		// refreshed and the loading UI is hidden; with an empty daily list, the next
		// Control_CheckDailyMission asks the server again.
		m_Manager.m_DailyUpdate = true;
		m_Manager.Control_ArrangeMission();

		Control_MissionSceneListRefresh();

		GameUI.ActiveLoadingUI( false, string.Empty );
	}

	private void Receive_MissionComplete()
	{
		byte t_Error = m_Manager.m_NetManager.Read.ReadByte();
		// The id is read on every outcome, before the error byte is checked.
		int t_MissionID = m_Manager.m_NetManager.Read.ReadInt32();
		MissionInfo t_Mission = null;

		if( t_Error == 0 )
		{
			// The table and list are chosen by m_MissionType, the same value written into the
			// request; basic missions also report full progress to the social service.
			if( GlobalData.GetLevelManager().m_MissionManager.m_MissionType == eMission.Daily )
			{
				t_Mission = BMissionTBL.GetMissionDaily( (uint)t_MissionID );
				m_Manager.Control_MissionStateReward( eMission.Daily, t_Mission );
			}
			else
			{
				t_Mission = BMissionTBL.GetMissionBasic( (uint)t_MissionID );
				m_Manager.Control_MissionStateReward( eMission.Basic, t_Mission );
				SocialManager.ReportProgress( t_Mission.m_AndroidPGS, 100.0 );
			}
			Control_MissionSceneListRefresh();
			Control_MissionSceneReceivePopup( t_Mission );
		}
		else if( t_Error == 2 ) // 데이터가 바뀌었음.
		{
			// Error 2 opens a popup without an error code, and closing it calls
			// Key_DailyMissionRefresh.
			CPopupInfo_Ok t_Info = 
				new CPopupInfo_Ok( BCommonStringTBL.GetStringG( 1015104 ),
				                  BCommonStringTBL.GetStringG( 7000775 ),
				                  false,
				                  m_Manager.Key_DailyMissionRefresh,
				                  null );
			GamePopupUI.OpenPopup_Ok( t_Info );
		}	
		else
		{
			Control_NetworkException( t_Error );
		}

		GameUI.ActiveLoadingUI( false, string.Empty );
	}
}
