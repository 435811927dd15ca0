/*
 * Runs the option scene and its account-switch flow. Awake closes any open popup and shows a
 * loading screen; Start registers this object with the level manager, the net manager and
 * GlobalData, tells the server which scene is current, picks the opening tab and then removes the
 * loading screen. HiveLogin starts the account switch: a guest logs in, and any other account logs
 * out back to the logo scene. After login, a team-info request is sent, its reply feeds
 * HiveManager.LoginChange, and that callback sends an account update whose reply decides between
 * the logo scene and a popup. Each reply handler reads its payload fields in a fixed order, so
 * that order must match the packet.
 */
using UnityEngine;
using ICSharpCode.SharpZipLib;

public class GameOptionSceneManager : MonoBehaviourExtend,INetwork
{
	private GameOptionSceneUI m_SceneUI = null;
	private bool m_bInitialize = false;
	private s_LevelManager LEVEL_MANAGER = null;
	private s_NetManager NETMANAGER = null;
	/// <summary>
	/// Holds the second vid given to _REQ_REQUEST_USERINFO, so that HiveLoginChangeCallback can
	/// compare the vid it gets after the change against it.
	/// </summary>
	private string hiveVid = null;
	uint m_uiUsingItemUniqueID;
	public BottomBtnGroup m_BottomBtnGroup = null;	

	public override void RJoystickOnPress(RJoyStick stick)					{}
	public override void RJoyStickOnRelease(RJoyStick stick)				{}
	public override void RJoyStickOnChange(RJoyStick stick)					{}
	
	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)		{}	
	public override void OnReport(OBJECT_REPORT_TYPE reportType,GameObject go )	{}
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)	{}
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)	{}
	public override bool OnExitButton()										{return false;}
	public override bool OnProgressButton()									{return false;}
	
	public void			OnConnectServer()									{}
	public void			OnDisconnectServer()								{}
	
	public override int GetClassType()										{ return 20;  }
	
	
	/////////////////////////////////////////////////////////////////////
	
	// INIT
	void Start()
	{
		// Initialize has to run first, because it assigns m_SceneUI and m_BottomBtnGroup, which
		// the tab selection below uses.
		Initialize();
		
		// An active tutorial opens the help tab (button index 2). Otherwise an m_OptionMenu of 1
		// opens the environment tab (index 1) and is reset to 0, so the next visit does not reopen
		// it.
		if( Singlton<TutoManager>.I.GetActive() )
		{
			m_BottomBtnGroup.SetSetlect( 2 );	
			m_SceneUI.OnHelp();
		}
		else
		{
			if( GlobalData.GetLevelManager().m_OptionMenu == 1 )
			{
				m_BottomBtnGroup.SetSetlect( 1 );	
				m_SceneUI.OnEnvironment();
				GlobalData.GetLevelManager().m_OptionMenu = 0;
			}
		}			
		
		// The loading UI created in Awake is removed only after setup and tab selection have
		// finished.
		GameLoadingUI.DestoryGameLoadingUI();
	}

    void Awake()
    {
		SceneChangeSetting();
		GameLoadingUI.CreateGameLoadingUI(GameScene.None);
	}
	public override void SceneChangeSetting()
	{
		GamePopupUI.ClosePopup(true, false);
	}
	
	
	public override void Destroy() 
	{
		m_SceneUI = null;	
		// Clears the global game manager so that it no longer points at this scene's manager once
		// it is gone.
		GlobalData.g_currGameManager = null;
	}
	
	/////////////////////////////////////////////////////////////////////
	
	// Local Private Fuction
	void Initialize()
	{
		/////////////////////////
		//
		// 게임씬에서 공용으로 사용되는 변수들을 GameManager에서 가지고 있게 한다.
		// 
		///////////////////////
		if (m_bInitialize)  
			return ; 
		// Setting the flag first means a second call returns at once, without registering again or
		// sending the scene notice again.
		m_bInitialize = true;  
		
		GameObject LevelManager = GameObject.Find("LevelManager");
		// If no LevelManager object is found, LEVEL_MANAGER stays null, and that null is what
		// GlobalData.SetLevelManager receives.
		if( LevelManager )
		{
			LEVEL_MANAGER = LevelManager.GetComponent<s_LevelManager>();
			LEVEL_MANAGER.SetCurrentScene(GameScene.OptionScene);
		}
		
		
		// Get NetManager
		GameObject netManager = GameObject.Find("NetManager");
		if( netManager )
		{
			NETMANAGER= netManager.GetComponent<s_NetManager>();
			// Hands this object to the net manager as its INetwork handler.
			NETMANAGER.SetInterface(this);
		}
		
		// Set LevelManager To GlobalData
		GlobalData.SetLevelManager(LEVEL_MANAGER);
		GlobalData.SetGameManager(this);
		
		// SETUI
		m_SceneUI    			= GameObject.Find("MainPanel").GetComponent<GameOptionSceneUI>();
		m_BottomBtnGroup		= GameObject.Find("Anchor(BL)").GetComponent<BottomBtnGroup>();
		GlobalUIManager.Instance.ShowTopbar( true, GLOBALUI_TYPE.TYPE2 );
		
		// Notify current scene to server
		_NOTIFY_GAME_SCENE();
		
		// BGM
		GlobalData.BGM_NextTrackPlay();
		
	}
	
	
	////////////////////
	// Network fuction
	////////////////////
	void _NOTIFY_GAME_SCENE()
	{
    	// The packet holds the protocol type followed by one byte with the option scene's
    	// GameScene value.
    	NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
    	NETMANAGER.Write.Serialize((byte)GameScene.OptionScene);
		NETMANAGER.Write.SerializeEnd();
	}
	public void OnReceiveServerMessage( PROTOCAL_TYPE pType )
	{
		// Protocol types not listed here are ignored by this scene.
		switch( pType )
		{
		case PROTOCAL_TYPE.A_GAMEACCOUNT_UPDATE_HIVE:
			onGameAccountUpdate();
			break;
		case PROTOCAL_TYPE.A_GAMEACCOUNT_TEAMINFO:
			onGameAccountTeamInfo();
			break;
		case PROTOCAL_TYPE.A_GAMEACCOUNT_LINKINFO:
			OnReceiveGameAccountLink();
			break;
		}
	}

	void OnGUI()
	{
		Utility.OnGUI();
	}
	
	public void HiveLogin()
	{
		// The tutorial reward value is reset before either branch. Only the logout branch shows
		// the loading UI, and its callback then moves to the logo scene.
		Singlton<TutoManager>.I.m_RewardValue = 0;
		if( HiveManager.IsLoginType(HIVELOGIN_TYPE.GUEST) == true )
		{
			HiveManager.LoginHive( HiveLoginCallback );
		}
		else
		{
			GameUI.ActiveLoadingUI(true);
			HiveManager.LogOut( HiveLogoutCallback );
		}
	}

	public void HiveLogoutCallback()
	{
		LEVEL_MANAGER.PushScene(GameScene.LogoScene, false);
	}
	public void HiveLoginCallback( string currentvid, string usedvid )
	{
		// Two empty vids mean the login produced no result, so the loading UI is hidden and
		// nothing is requested. A result goes on to the team-info request only while the login
		// type is SELECT.
		if( currentvid == string.Empty && usedvid == string.Empty )
		{
			GameUI.ActiveLoadingUI(false);
			return;
		}
		if( HiveManager.IsLoginType(HIVELOGIN_TYPE.SELECT) == true )
		{
			_REQ_REQUEST_USERINFO( currentvid, usedvid );
		}
	}

	/// <summary>
	/// Shows the loading UI and keeps strParam2 in hiveVid before sending both strings in an
	/// R_GAMEACCOUNT_TEAMINFO packet.
	/// </summary>
	public void _REQ_REQUEST_USERINFO( string strParam1, string strParam2 )
	{
		GameUI.ActiveLoadingUI(true);
		hiveVid = strParam2;
			
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_TEAMINFO);
		NETMANAGER.Write.Serialize(strParam1);
		NETMANAGER.Write.Serialize(strParam2);
		NETMANAGER.Write.SerializeEnd();			
	}
	void onGameAccountTeamInfo()
	{			
		// Reads four bytes, two shorts and four strings in packet order. Only the two shorts,
		// turned into decimal text (a friendship of 12 becomes "12"), and the four strings are
		// passed to LoginChange.
		byte btResult = NETMANAGER.Read.ReadByte();
		byte btPushType = NETMANAGER.Read.ReadByte();
		byte btBlock = NETMANAGER.Read.ReadByte();
		byte btReserved2 = NETMANAGER.Read.ReadByte();
		short siFriendship = NETMANAGER.Read.ReadInt16();
		short siReserved0 = NETMANAGER.Read.ReadInt16();
		string strNickName = NETMANAGER.Read.ReadString();
		string strNickCode = NETMANAGER.Read.ReadString();
		string strImageURL = NETMANAGER.Read.ReadString();
		string strProfileCPURL = NETMANAGER.Read.ReadString();
		HiveManager.LoginChange( strNickName, siFriendship.ToString(), strNickCode, siReserved0.ToString(), strImageURL, strProfileCPURL, HiveLoginChangeCallback );			
	}
	public void HiveLoginChangeCallback( string currentvid, string usedvid )
	{
		if( currentvid == string.Empty && usedvid == string.Empty )
		{
			GameUI.ActiveLoadingUI(false);
			return;
		}
		// Update type 1 is sent when the vid after the change equals the vid kept from the login
		// request; any other vid sends type 0.
		if( hiveVid == currentvid )
		{
			_REQ_GAMEACCOUNT_UPDATE( currentvid, 1 );
		}
		else
		{
			_REQ_GAMEACCOUNT_UPDATE( currentvid, 0 );
		}
	}
	public void REQ_GAMEACCOUNT_LINK()
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_LINKINFO);
		NETMANAGER.Write.Serialize( Singlton<HiveManager>.I.vid );
		NETMANAGER.Write.SerializeEnd();
	}
	public void OnReceiveGameAccountLink()
	{
		byte btResult = NETMANAGER.Read.ReadByte();
		byte btLinkResult = NETMANAGER.Read.ReadByte();			
		// Only a success with link result 2 goes back to the logo scene, leaving the loading UI as
		// it is. Every other outcome hides the loading UI and shows the same popup.
		if( btResult == 0 )//success
		{
			if( btLinkResult == 2 )//same uid, another vid
			{
				GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(8000245), false ) );
				GlobalData.GetLevelManager().PushScene(GameScene.LogoScene, false);
			}
			else
			{
				GameUI.ActiveLoadingUI(false);
				GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok( BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(8000244), false ) );
			}
		}
		else//failed
		{
			GameUI.ActiveLoadingUI(false);
			GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok( BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(8000244), false ) );
		}			
	}			
	public void _REQ_GAMEACCOUNT_UPDATE( string strUpdateVID, byte btUpdateType )
	{
		GameUI.ActiveLoadingUI(true);
			
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_UPDATE_HIVE);
		// Encryption is set after SerializeStart and before any payload. The payload is then the
		// update type byte, the Hive UID and the vid.
		NETMANAGER.Write.SetEncrpt( PACKET_ENCRYPT_TYPE.pET_AES );		
		NETMANAGER.Write.Serialize( btUpdateType );
		NETMANAGER.Write.Serialize( HiveManager.GetHiveUID() );
		NETMANAGER.Write.Serialize (strUpdateVID);
		NETMANAGER.Write.SerializeEnd();
	}
	
	public void SetUsingItemUniqueID( uint uiItemUID )
	{
		m_uiUsingItemUniqueID = uiItemUID;			
	}
	
	public override bool OnBackButton()
	{
		// An open popup is closed first and the back press is consumed; only without a popup does
		// the UI's OnBack decide the result.
		if(true == GamePopupUI.IsOpenPopup())
		{
			GamePopupUI.ClosePopup(false, true);			// Popup Close
			return false;
		}
		
		return m_SceneUI.OnBack();
	}
	
	void onGameAccountUpdate()
	{			
		byte btResult = NETMANAGER.Read.ReadByte();
		// Results 0 and 1 both return to the logo scene, and 1 also flags the account as updated.
		// Results 4 and 99 show popups whose button calls LEVEL_MANAGER.OnBack. Any unlisted code
		// shows a popup with no callback.
		if( btResult == 0 )//success
		{
			GlobalData.GetLevelManager().PushScene(GameScene.LogoScene, false);
		}
		else if( btResult == 1 )//success and userdata updated
		{
			Singlton<HiveManager>.I.bUpdateGameAccount = true;
			GlobalData.GetLevelManager().PushScene(GameScene.LogoScene, false);
		}
		else if( btResult == 2 || btResult == 3 )
		{
		}
		else if( btResult == 4 )//already userdata update (same vid)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok( BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(1000021), true, new UIEventListener.VoidDelegate(LEVEL_MANAGER.OnBack), null ));
		}
		else if( btResult == 99 )//ban
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1170160), true, new UIEventListener.VoidDelegate(LEVEL_MANAGER.OnBack), null ));
		}
		else//network fault
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok( BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(1170137), true ));
		}
	}
}
