/*
 * Runs the team-creation scene on the game side, from account creation through to the loaded team.
 * In Awake it closes popups and shows a loading screen. Start looks up the "LevelManager" and
 * "NetManager" objects, registers this object with them and GlobalData, then removes the loading
 * screen. The REQ_ methods each build one packet through NETMANAGER.Write and show the loading UI.
 * OnReceiveServerMessage passes every reply to LeagueManager and then to the matching on* handler.
 * Each handler reads fields from NETMANAGER.Read in the exact order the server wrote them and
 * stores them in LEVEL_MANAGER's data storage or managers.
 */
using UnityEngine;
using System.Collections.Generic;

public class TeamCreateSceneManager : MonoBehaviourExtend, INetwork
{
	/// <summary>
	/// Set in Start from the "LevelManager" object. The requests and handlers dereference it, so
	/// they assume that object was found.
	/// </summary>
	private	s_LevelManager LEVEL_MANAGER = null;
	/// <summary>
	/// Set in Start from the "NetManager" object. Every request writes through its Write serializer
	/// and every handler reads through its Read stream.
	/// </summary>
	private s_NetManager NETMANAGER = null;

	/// <summary>
	/// Scene UI that supplies the selected team ID and name, and whose state and Next button the
	/// handlers change.
	/// </summary>
	public TeamCreateSceneUI m_SceneUI = null;

	/// <summary>
	/// Guard that makes Initialize do its work only once.
	/// </summary>
	bool m_bInitialize = false;

	public TeamCreateSceneManager()
	{
	}

	#region Event

	/// <summary>
	/// Joystick, UI, report and motion events are ignored in this scene. The exit and progress
	/// buttons report false.
	/// </summary>
	public override void RJoystickOnPress(RJoyStick stick)
	{ }

	public override void RJoyStickOnRelease(RJoyStick stick)
	{ }

	public override void RJoyStickOnChange(RJoyStick stick)
	{ }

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

	public override bool OnExitButton()
	{
		return false;
	}

	public override bool OnProgressButton()
	{
		return false;
	}

	public void OnConnectServer()
	{
	}

	public void OnDisconnectServer()
	{
	}

	#endregion

	/// <summary>
	/// Delegates to the UI. That returns false after stepping back one selection state, and true at
	/// REGIONSELECT or TEAMCREATE_COMPLETE, where it has nothing to step back to.
	/// </summary>
	public override bool OnBackButton()
	{
		return m_SceneUI.OnBack();
	}
	
	/// <summary>
	/// Called from Awake, so any popup left open by the previous scene is closed before the loading
	/// UI is created.
	/// </summary>
	public override void SceneChangeSetting()
	{
		GamePopupUI.ClosePopup(true, false);
    }

	public override void Destroy()
	{
		// Clears the game manager reference that Start registered.
		GlobalData.SetGameManager(null);
	}

	public override int GetClassType()
	{
		return (int)GAMEMANAGER_TYPE.eGMT_TEAM_CREATE;
	}

	// Use this for initialization
	void Awake()
	{
		// The loading UI created here is destroyed at the end of Start, so it stays up while the
		// managers are looked up and registered.
		SceneChangeSetting();

		GameLoadingUI.CreateGameLoadingUI();
	}

	void Start()
	{
		GameObject aLevelManager = GameObject.Find("LevelManager");
		// When the level manager exists, this records the current scene, publishes the level
		// manager and this game manager through GlobalData, and clears NetResumeReconnect.
		if (aLevelManager)
		{
			LEVEL_MANAGER = aLevelManager.GetComponent<s_LevelManager>();

			LEVEL_MANAGER.SetCurrentScene(GameScene.TeamCreateScene);
			GlobalData.SetLevelManager(LEVEL_MANAGER);

			GlobalData.SetGameManager(this);
			LEVEL_MANAGER.NetResumeReconnect = false;
		}
		
		GameObject aNetManager = GameObject.Find("NetManager");
		if (aNetManager)
		{
			NETMANAGER = aNetManager.GetComponent<s_NetManager>();
			// Hands this object to the net manager as its INetwork implementation.
			NETMANAGER.SetInterface(this);
		}

		Initialize();

		// Runs after the registration above, so GlobalData.GetLevelManager returns the level
		// manager found in this Start when the object exists.
		GlobalData.GetLevelManager().m_MissionManager.m_TeamCreate = true;

		GlobalData.BGM_NextTrackPlay();

		GameLoadingUI.DestoryGameLoadingUI();
	}

	void Initialize()
	{
		// A second call returns here without changing anything.
		if (m_bInitialize)
			return;

		m_bInitialize = true;
	}

	#region Network

	/// <summary>
	/// Sent only after a successful team update. The encryption is chosen right after
	/// SerializeStart and before any field is written, and the only field is the stored game index.
	/// The reply is handled by onGameBaseInfo.
	/// </summary>
	void _REQ_GAMEACCOUNT_BASEINFO()
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_BASEINFO);
		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_XOR);
		NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_nGameIndex);
		NETMANAGER.Write.SerializeEnd();
	}
    
	/// <summary>
	/// Sends the selected team ID narrowed to one byte, so an ID of 300 would go out as 44. The
	/// reply is handled by onGameAccountTeamUpdate, which hides the loading UI only on failure.
	/// </summary>
	public void REQ_TEAM_CREATE()
	{
		GameUI.ActiveLoadingUI(true, string.Empty);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_TEAM_UPDATE);
		NETMANAGER.Write.Serialize((byte)m_SceneUI.m_TeamSelectGroup.m_SelectTeamID);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Builds the AES-encrypted account creation packet. The server expects this field order: name,
	/// three account identifiers, app-scope ID, team ID byte, country, login type, table version.
	/// The reply is handled by onGameAccountCreate.
	/// </summary>
	public void REQ_GAMEACCOUNT_CREATE(int nCountry)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);

		int nVersion = 0;
		byte nUnitType = (byte)m_SceneUI.m_TeamSelectGroup.m_SelectTeamID;
		string strName = m_SceneUI.m_TeamSelectGroup.GetName();
		// A guest login sends 0; any other login type sends 1.
		byte nLoginType = HiveManager.IsLoginType(HIVELOGIN_TYPE.GUEST) ? (byte)0 : (byte)1;
		string szFbAppscopeID = Singlton<HiveFriendsSingleton>.I.FBAppscopeID;
		
		BTableVersion tableVersion = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TABLE_VERSION_TBL) as BTableVersion;
		// If the version table is not loaded, version 0 is sent.
		if (tableVersion != null)
		{
			nVersion = tableVersion.GetTableVersion();
		}

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_CREATE);

		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		NETMANAGER.Write.Serialize(strName);
		// 허이브 정보
		NETMANAGER.Write.Serialize(HiveManager.GetHiveUID());
		NETMANAGER.Write.Serialize(HiveManager.GetHiveVID());
		// hive userCode
		NETMANAGER.Write.Serialize(HiveManager.Getdid());
		// fb아이디
		NETMANAGER.Write.Serialize(szFbAppscopeID);	// fb uid

		NETMANAGER.Write.Serialize(nUnitType);
		NETMANAGER.Write.Serialize(nCountry);
		NETMANAGER.Write.Serialize(nLoginType);
		NETMANAGER.Write.Serialize(nVersion);

		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Asks the server whether a team name can be used. onGameAccountValidTeamName hides the
	/// loading UI for every result.
	/// </summary>
	public void REQ_GAMEACCOUNT_VALIDTEAMNAME(string strTeamName)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_VALIDTEAMNAME);
		NETMANAGER.Write.Serialize(strTeamName);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// LeagueManager sees every message first. Only the six protocol types below are handled here;
	/// any other type is ignored by this scene.
	/// </summary>
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		LeagueManager.OnReceiveServerMessage(pType);
        
		switch (pType)
		{
			case PROTOCAL_TYPE.A_GAMEACCOUNT_CREATE:
				onGameAccountCreate();
				break;
			case PROTOCAL_TYPE.A_GAMEACCOUNT_TEAM_UPDATE:
				onGameAccountTeamUpdate();
				break;
			case PROTOCAL_TYPE.A_GAMEACCOUNT_VALIDTEAMNAME:
				onGameAccountValidTeamName();
				break;
			case PROTOCAL_TYPE.A_GAMEACCOUNT_BASEINFO:
				onGameBaseInfo();
				break;
			case PROTOCAL_TYPE.E_GAMEACCOUNT_PLAYINFO:
				onGamePlayInfo();
				break;
			case PROTOCAL_TYPE.E_GAMEACCOUNT_PLAYINFO_EX:
				onGamePlayInfo_EX();
				break;
                
		}
	}

	/// <summary>
	/// Reads a result byte. On 0 it reads the new account fields and persists them. Any other code
	/// hides the loading UI and opens an OK popup. Codes 1, 5 and 99 have their own texts. Codes 2,
	/// 3, 4 and unknown values share one text and pass LEVEL_MANAGER.OnBack as the popup callback.
	/// The tutorial manager is initialized before the result is read, whatever the outcome.
	/// </summary>
	void onGameAccountCreate()
	{
        Singlton<TutoManager>.I.Initialize();

        byte nValue = NETMANAGER.Read.ReadByte();

		if (nValue == (byte)0)
		{
			LeagueManager.LeagueInfo.Reset();

			// These reads must stay in this order and width (int, string, byte, then ints and
			// bytes) to match the server's layout.
			int nGameIndex = NETMANAGER.Read.ReadInt32();
			string strTeamName = NETMANAGER.Read.ReadString();
			byte nTeamuid = NETMANAGER.Read.ReadByte();
			int nCountry = NETMANAGER.Read.ReadInt32();
			int nPoint = NETMANAGER.Read.ReadInt32();
			int nCash = NETMANAGER.Read.ReadInt32();
			int nMileage = NETMANAGER.Read.ReadInt32();
			int nFriendPoint = NETMANAGER.Read.ReadInt32();    //친선전용점수
			byte nBatterInvenCount = NETMANAGER.Read.ReadByte();
			byte nPitcherInvenCount = NETMANAGER.Read.ReadByte();
			byte nUniformInvenCount = NETMANAGER.Read.ReadByte();
			byte nCouponInvenCount = NETMANAGER.Read.ReadByte();
			byte nNormalInvenCount = NETMANAGER.Read.ReadByte();
			byte nCoachInvenCount = NETMANAGER.Read.ReadByte();
			byte nPower = NETMANAGER.Read.ReadByte();

			LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName = strTeamName;
			LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID = nTeamuid;
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_nGameIndex = nGameIndex;
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_nCountry = nCountry;
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_nPoint = nPoint;
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_nCash = nCash;
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_nMileage = nMileage;
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_FriendPoint = nFriendPoint;
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btPitcherInvenCount = nPitcherInvenCount;
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btBatterInvenCount = nBatterInvenCount;
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btUniformInvenCount = nUniformInvenCount;
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btCouponInvenCount = nCouponInvenCount;
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btNormalInvenCount = nNormalInvenCount;
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btCoachInvenCount = nCoachInvenCount;

			// Keeps the UI's selection in step with the team ID the server assigned.
			m_SceneUI.m_TeamSelectGroup.m_SelectTeamID = nTeamuid;

			// Marks the account as new. A later onGameBaseInfo overwrites this with the server's
			// value.
			GlobalData.g_AccountAttendanceType = USER_ACCTENDANCE_TYPE.eUAT_NEW;

			// 저장한 데이터 갱신
			if (HiveManager.IsLoginType(HIVELOGIN_TYPE.LOGIN))
				LEVEL_MANAGER.m_GameDataStorage.m_RalraTiaDataDB.WriteData();
			else
                LEVEL_MANAGER.m_GameDataStorage.m_CertificationDataDB.WriteData();

            // The login record above is written before the storage DB is closed and reopened. The
            // team data is then written into the reopened DB.
            LEVEL_MANAGER.m_GameDataStorage.CloseDB();
            LEVEL_MANAGER.m_GameDataStorage.InitializeDB();
            LEVEL_MANAGER.m_GameDataStorage.m_MyTeamDataDB.WriteData();
			
			Debug.Log("Network : SUCCESS!! teamName=" + strTeamName + ", teamID=" + LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
		}
		else if (nValue == (byte)1)
		{
            // Code 1 passes no callback, so the player stays in the scene after dismissing the
            // popup.
            GameUI.ActiveLoadingUI(false, string.Empty);

			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220556u),
			                                         BCommonStringTBL.GetStringG(220362u),
			                                         false, null));
		}
		else if (nValue == (byte)2)	// 중복된 HandyCap 	//04.27 야구장 점유안됨
		{
            GameUI.ActiveLoadingUI(false, string.Empty);

			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501u),
													 BCommonStringTBL.GetStringG(1000021u),
													 true, LEVEL_MANAGER.OnBack));
		}
		else if ( nValue == (byte)3)	// Account db 생성에러
		{
            GameUI.ActiveLoadingUI(false, string.Empty);

            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok( BCommonStringTBL.GetStringG( 1090501u),
													 BCommonStringTBL.GetStringG( 1000021u),
													 true, LEVEL_MANAGER.OnBack));
		}
		else if (nValue == (byte)4)	// 게임 초기 데이터 처리오류  // 기본카드, 아이템 지급 DB
		{
            GameUI.ActiveLoadingUI(false, string.Empty);

			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501u),
												     BCommonStringTBL.GetStringG(1000021u),
                    								true, LEVEL_MANAGER.OnBack));
		}
		else if (nValue == (byte)5)	// 계정 정보가 올바르지 않습니다(동일 계정에서 또다시 계정생성 시도할때)
		{
            GameUI.ActiveLoadingUI(false, string.Empty);

			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u),
				                                     BCommonStringTBL.GetStringG(1170136u),
				                                     true ,LEVEL_MANAGER.OnBack));
		}
		else if (nValue == (byte)99)	// 사용할수 없는 팀명
		{
            GameUI.ActiveLoadingUI(false, string.Empty);

			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u),
				                                     BCommonStringTBL.GetStringG	(1170160u),
					                                 true , LEVEL_MANAGER.OnBack));
		}
		else
		{
            GameUI.ActiveLoadingUI(false, string.Empty);

            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG( 1090501u),
													 BCommonStringTBL.GetStringG    (1000021u),
						                             true, LEVEL_MANAGER.OnBack));
		}
	}
	
	/// <summary>
	/// On result 0 it shows the completed state, reads and saves the assigned team ID, then
	/// requests base info while the loading UI stays up. On any other code it logs, hides the
	/// loading UI and shows an error popup with the code appended.
	/// </summary>
	void onGameAccountTeamUpdate()
	{
		byte nValue = NETMANAGER.Read.ReadByte();
		switch (nValue)
		{
			case 0 :
			
                        m_SceneUI.SetState(TEAMCREATE_STATE.TEAMCREATE_COMPLETE);
            
						byte tuid = NETMANAGER.Read.ReadByte();
                        LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID = tuid;
                        LEVEL_MANAGER.m_GameDataStorage.m_MyTeamDataDB.WriteData();
				
						Debug.Log("Network : SUCCESS!! teamID=" + LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
						_REQ_GAMEACCOUNT_BASEINFO();
			
			break;
			default:
			{
				Debug.LogError("Network: Error Return Value !!" + nValue);

                GameUI.ActiveLoadingUI(false, string.Empty);

				// The code is formatted into the message, so result 3 shows "TEAM_CREATE_3".
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u),
														   string.Format(BCommonStringTBL.GetStringG(1170137u), "TEAM_CREATE_" + nValue),
														   true, LEVEL_MANAGER.OnBack));
			}
			break;
		}
	}
	
	/// <summary>
	/// Reads the base-info reply in server order: team identity, deck and points; league counters
	/// and states; four trade slots with their settings; four coach-trade slots; tutorial reward
	/// value; attendance type; rank byte. It then saves the team data.
	/// </summary>
	void onGameBaseInfo()
	{
        byte teamUID = NETMANAGER.Read.ReadByte();
        string strTeamName = NETMANAGER.Read.ReadString();
        int teamInfo = NETMANAGER.Read.ReadInt32();
		int teamPoint = NETMANAGER.Read.ReadInt32();

		LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID = teamUID;
		LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName = strTeamName;
		// The deck value stored here is what onGamePlayInfo later checks before applying a deck.
		LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_nTeamDeck = teamInfo;
		LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_nTeamPoint = teamPoint;

		int nTotalCount = NETMANAGER.Read.ReadInt32();
		byte nLeagueLevel = NETMANAGER.Read.ReadByte();
		byte nLeagueState = NETMANAGER.Read.ReadByte();
		byte nPlayRound = NETMANAGER.Read.ReadByte();
        byte nTotalRound = NETMANAGER.Read.ReadByte();
		byte nMatchState = NETMANAGER.Read.ReadByte();

		// League bytes are cast straight to their enum types; no range check is made.
		LeagueManager.LeagueInfo.SetLeagueTotalCount(nTotalCount);
		LeagueManager.LeagueInfo.SetLeagueLevel((LEAGUE_LEVEL)nLeagueLevel);
		LeagueManager.LeagueInfo.SetLeagueState((LEAGUE_STATE)nLeagueState);
		LeagueManager.LeagueInfo.SetLeaguePlayRound(nPlayRound);
		LeagueManager.LeagueInfo.SetLeagueTotalRound(nTotalRound);
		LeagueManager.LeagueInfo.GetMatchInfo().SetLeagueMatchState((LEAGUE_MATCH_STATE)nMatchState);

		LEVEL_MANAGER.m_GameDataStorage.m_TradeData.m_TradePlayer[0] = NETMANAGER.Read.ReadInt32();
		LEVEL_MANAGER.m_GameDataStorage.m_TradeData.m_TradePlayer[1] = NETMANAGER.Read.ReadInt32();
		LEVEL_MANAGER.m_GameDataStorage.m_TradeData.m_TradePlayer[2] = NETMANAGER.Read.ReadInt32();
		LEVEL_MANAGER.m_GameDataStorage.m_TradeData.m_TradePlayer[3] = NETMANAGER.Read.ReadInt32();
		LEVEL_MANAGER.m_GameDataStorage.m_TradeData.m_btReTrade = NETMANAGER.Read.ReadByte();
		LEVEL_MANAGER.m_GameDataStorage.m_TradeData.m_nTradeValue = NETMANAGER.Read.ReadInt32();
		LEVEL_MANAGER.m_GameDataStorage.m_TradeData.m_PAACondition = NETMANAGER.Read.ReadByte();
		LEVEL_MANAGER.m_GameDataStorage.m_TradeData.m_SECondition = NETMANAGER.Read.ReadByte();

		LEVEL_MANAGER.m_GameDataStorage.m_CoachTradeData.m_TradePlayer[0] = NETMANAGER.Read.ReadInt32();
		LEVEL_MANAGER.m_GameDataStorage.m_CoachTradeData.m_TradePlayer[1] = NETMANAGER.Read.ReadInt32();
		LEVEL_MANAGER.m_GameDataStorage.m_CoachTradeData.m_TradePlayer[2] = NETMANAGER.Read.ReadInt32();
		LEVEL_MANAGER.m_GameDataStorage.m_CoachTradeData.m_TradePlayer[3] = NETMANAGER.Read.ReadInt32();
		LEVEL_MANAGER.m_GameDataStorage.m_CoachTradeData.m_btReTrade = NETMANAGER.Read.ReadByte();
		LEVEL_MANAGER.m_GameDataStorage.m_CoachTradeData.m_nTradeValue = NETMANAGER.Read.ReadByte();

		short nTutorialValue = NETMANAGER.Read.ReadInt16();
		// The reward value is reset to 0 before InitReward takes the server's tutorial value.
		Singlton<TutoManager>.I.m_RewardValue = 0;
		Singlton<TutoManager>.I.InitReward(nTutorialValue);
				
		GlobalData.g_AccountAttendanceType = (USER_ACCTENDANCE_TYPE)NETMANAGER.Read.ReadByte();

		// 승급전으로 인한 등급 정보 서버에서 가지고 옴
		byte teamRank = NETMANAGER.Read.ReadByte();

        LEVEL_MANAGER.m_GameDataStorage.m_MyTeamDataDB.WriteData();
	}

	/// <summary>
	/// Hides the loading UI first. Result 0 enables Next with a cyan message. Results 1 and 2
	/// disable Next with red messages. Other codes leave Next unchanged and show a popup tagged
	/// "TEAMNAME_CHECK_" plus the code.
	/// </summary>
	void onGameAccountValidTeamName()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);

        byte nValue = NETMANAGER.Read.ReadByte();
        switch ( nValue)
        {
			case 0:
	            {
		            m_SceneUI.ReceiveValidCheck( true);
		            m_SceneUI.SetNickNameExplain( BCommonStringTBL.GetStringG( 1000013u), Color.cyan);
	            }
	            break;
			case 1:
	            {
		            m_SceneUI.ReceiveValidCheck( false);
		            m_SceneUI.SetNickNameExplain( BCommonStringTBL.GetStringG( 1000011u), Color.red);
	            }
	            break;
			case 2:
	            {
		            m_SceneUI.ReceiveValidCheck( false);
		            m_SceneUI.SetNickNameExplain( BCommonStringTBL.GetStringG( 1000023u), Color.red);
	            }
	            break;
            default:
				{
					Debug.LogError("Network: Error Return Value !!" + nValue);

					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u),
															   string.Format(BCommonStringTBL.GetStringG(1170137u), "TEAMNAME_CHECK_" + nValue),
															   true));
				}
				break;
		}
	}

	/// <summary>
	/// Rebuilds the whole team from the stream. It clears the player, staff and item managers, then
	/// reads player cards, staff cards, items, completed basic missions and daily missions. Each
	/// record has a fixed layout, and every field is read before its table lookup, so the stream
	/// stays aligned when a lookup fails.
	/// </summary>
	void onGamePlayInfo()
	{
		BPlayerCardTBL playerCardTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		BItemTBL itemTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

		// UID는 기본 카드에 설정되어 있으므로 모두 초기화
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.Clear();
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.InitPlayerCard();
		
		LEVEL_MANAGER.m_MyTeamStaffCardManager.Clear();
		LEVEL_MANAGER.m_MyTeamStaffCardManager.InitStaffCard();
		
		LEVEL_MANAGER.m_MyItemManager.Clear();

		// Scratch buffers reused for every card. Each player card overwrites all 10 past-exp and 3
		// mode-level entries, and each staff card overwrites the 10 past-exp entries.
		int[] pPastExp = new int[10]; System.Array.Clear(pPastExp, 0, 10);
		int[] pModeLv = new int[3]; System.Array.Clear(pModeLv, 0, 3);
        
		List<int> lstGoldCards = new List<int>();

		// Each player card has this layout: level byte, card int, player int, two lock bytes,
		// position byte, rebirth byte, super-step byte, fatigue float, avg byte, trade byte,
		// secondary-position int, power byte, 10 exp bytes, 3 mode-level bytes.
		short nCardCount = NETMANAGER.Read.ReadInt16();
		for (int i = 0; i < nCardCount; ++i)
		{
			byte cardLevel = NETMANAGER.Read.ReadByte();
			int cardUID = NETMANAGER.Read.ReadInt32();
			int playerUID = NETMANAGER.Read.ReadInt32();
			byte lockedValue = NETMANAGER.Read.ReadByte();
			byte scoutingLock = NETMANAGER.Read.ReadByte();
			byte equipPos = NETMANAGER.Read.ReadByte();
			byte reborndirty = NETMANAGER.Read.ReadByte();
			byte superUseStep = NETMANAGER.Read.ReadByte();
			float fatigue = NETMANAGER.Read.ReadFloat();
			byte avgCount = NETMANAGER.Read.ReadByte();
			byte isTrade = NETMANAGER.Read.ReadByte();	//트레이드 플레이어 설명 추가

			int secPos = NETMANAGER.Read.ReadInt32();
			byte nPower = NETMANAGER.Read.ReadByte();

			for (int j = 0; j < 10; j++)
			{
				pPastExp[j] = NETMANAGER.Read.ReadByte();
			}
			for (int j = 0; j < 3; j++)
			{
				pModeLv[j] = NETMANAGER.Read.ReadByte();
			}

			BPlayerCard pCard = null;
			// Unknown player IDs are logged and skipped; only cards found in the table are
			// created.
			if (playerCardTBL.FindFromTBL((uint)playerUID, out pCard) == true)
			{
				// Cards of grade 2 or higher are collected and passed to the collection manager in
				// one call after the loop, only if there is at least one.
				if (pCard.m_Grade >= 2)
				{
					lstGoldCards.Add(playerUID);
				}

				LEVEL_MANAGER.m_MyTeamPlayerCardManager.CreateCard((byte)cardLevel, cardUID, playerUID,
																	lockedValue, equipPos, superUseStep, isTrade, fatigue,
																	avgCount, pCard.m_PlayerUID, LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID,
																	pPastExp, pModeLv, scoutingLock, secPos, reborndirty, nPower);
			}
			else
			{
				Debug.LogError("ERROR : TeamCreateSceneManager::onGamePlayInfo() Invalid Player : " + playerUID);
			}
		}

		if (lstGoldCards.Count > 0)
		{
			Singlton<CollectionInfomationManager>.I.SetNewCardList(lstGoldCards.ToArray(), 1);
		}

		// Player card loading is closed before the staff cards are read and before the team deck
		// is applied to the player card manager.
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.EndLoaded();

		// 스테프 카드
		byte staffCardCount = NETMANAGER.Read.ReadByte();
		for (int i = 0; i < staffCardCount; ++i)
		{
			int cardUID = NETMANAGER.Read.ReadInt32();
			int cardUniqueID = NETMANAGER.Read.ReadInt32();
			byte isequip = NETMANAGER.Read.ReadByte();
			int usecnt = NETMANAGER.Read.ReadInt32();
			int recomtype = NETMANAGER.Read.ReadInt32();

			for (int j = 0; j < 10; j++)
			{
				pPastExp[j] = NETMANAGER.Read.ReadByte();
			}

			// Any nonzero equip byte becomes 1; for example, 3 becomes 1 and 0 stays 0.
			int isEquip = (isequip > 0 ? 1 : 0);
			LEVEL_MANAGER.m_MyTeamStaffCardManager.CreateCard(cardUID, cardUniqueID, isEquip, usecnt, recomtype, pPastExp);
		}

		// Applies the deck that onGameBaseInfo stored; a zero or negative value leaves the cards
		// as created.
		if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_nTeamDeck > 0)
		{
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck(LEVEL_MANAGER.m_MyTeamPlayerCardManager, LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_nTeamDeck, false);
		}

		// 아이템
		byte nItemCount = NETMANAGER.Read.ReadByte();
		for (int i = 0; i < nItemCount; ++i)
		{
			int nItemUID = NETMANAGER.Read.ReadInt32();
			int nItemId = NETMANAGER.Read.ReadInt32();
			byte nItemAmount = NETMANAGER.Read.ReadByte();

			double nItemExpiretime = NETMANAGER.Read.ReadDouble();
			byte nItemPinchAssign = NETMANAGER.Read.ReadByte();
			ushort nItemTm = NETMANAGER.Read.ReadUInt16();

			ItemInfo pItem = null;
			if (itemTBL.FindFromTBL((uint)nItemId, out pItem) == true)
			{
				if (pItem.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_COACHITEM)
				{
					LEVEL_MANAGER.m_MyItemManager.AddCoachItem(nItemUID, nItemId, nItemAmount,
																nItemExpiretime, nItemPinchAssign, nItemTm);
				}
				else
				{
					LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(nItemUID, nItemId, nItemAmount,
																	nItemExpiretime, nItemPinchAssign, nItemTm);
				}
			}
			else
			{
				Debug.LogError("ERROR : TeamCreateSceneManager::onGamePlayInfo() Invalid Item : " + nItemId);
			}
		}

		// 미션
		GlobalData.GetLevelManager().m_MissionManager.Control_BasicClear();
		// Both mission lists are cleared before the completed basic mission IDs and daily missions
		// are added from the stream.
		GlobalData.GetLevelManager().m_MissionManager.Control_DailyClear();

		// 기본 미션 완료 여부
		byte nBMissionCount = NETMANAGER.Read.ReadByte();
		for (int i = 0; i < nBMissionCount; ++i)
		{
			int nMissionID = NETMANAGER.Read.ReadInt32();			
			GlobalData.GetLevelManager().m_MissionManager.m_CompleteBasicMissionID.Add(nMissionID);
		}

		// 일일 미션
		byte nDMissionCount = NETMANAGER.Read.ReadByte();
		for (int i = 0; i < nDMissionCount; ++i)
		{
			DailyMissionData dmdata = new DailyMissionData();
			dmdata.m_ID = NETMANAGER.Read.ReadInt32();
			// A state byte of 1 marks a daily mission as Reward; any other value, for example 0 or
			// 2, marks it as Accept.
			if (NETMANAGER.Read.ReadByte() == (byte)1)
				dmdata.m_State = eMissionState.Reward;
			else
				dmdata.m_State = eMissionState.Accept;

			GlobalData.GetLevelManager().m_MissionManager.m_DailyMissionData.Add(dmdata);
		}
		
		// 변경된 체크가 있을떄..
		GlobalData.GetLevelManager().m_MissionManager.Control_CheckDailyMission();

		// 하위 항목중 변경된 항목이 있으면 계산후 DB 저장
		GlobalData.GetLevelManager().m_GameDataStorage.CalcMyTeamRate();
		
		LEVEL_MANAGER.LogFile("DeleteLeagueData TeamCreateSceneManager.OnReceiveServerMessage(PROTOCAL_TYPE.N_GAME_PLAYINFO)");
	}

	/// <summary>
	/// Reads nothing from the stream. It hides the loading UI, marks the certification data as
	/// logged in and shows the completed state.
	/// </summary>
	void onGamePlayInfo_EX()
	{
        GameUI.ActiveLoadingUI(false, string.Empty);

		LEVEL_MANAGER.m_GameDataStorage.m_CertificationData.m_bLogin = true;

		m_SceneUI.SetState(TEAMCREATE_STATE.TEAMCREATE_COMPLETE);
	}

	#endregion

	void OnGUI()
	{
        // Forwards every GUI pass to the shared Utility drawing code.
        Utility.OnGUI();
	}
}
