/*
 * Owns the game's socket connection. It creates the GameNetworkManager with a packet writer and
 * reader, pumps it each frame, sends heartbeats, and receives connection and packet callbacks
 * through INetworkExtend. Incoming packets are dispatched by protocol type to handlers here or to
 * managers, and unmatched types go to the INetwork interface. Login goes through the main server,
 * whose A_USER_CONNECT reply moves the connection to a game server. A disconnect starts a timed
 * reconnect loop that resends the saved session index. Start must have run, and SetDataManager and
 * SetInterface must have been called, before packets arrive.
 */
using System.Net.Sockets;
using UnityEngine;

public class s_NetManager : MonoBehaviour, INetworkExtend
{
	[HideInInspector]
	public GameNetworkManager m_NetworkManager;

	[HideInInspector]
	public PacketWriter m_Writer;

	[HideInInspector]
	public PacketReader m_Reader;

	public SERVER_TYPE m_sType;

	private INetwork m_Interface;

	private bool m_bConnect;

	public bool m_bConnectFail;

	private bool m_bReConnect;

	private int m_nConnectCount;

	/// <summary>
	/// This holds the realtimeSinceStartup time when the next heartbeat is due. OnSend and
	/// OnConnect push it 5 seconds past the time of the last Update.
	/// </summary>
	private float m_fHeartBeat;

	private float m_fNow;

	private s_LevelManager LEVEL_MANAGER;

	/// <summary>
	/// m_ConIndex comes from the latest NETCONNECT_RESULT. OnDisconnect copies it into
	/// m_ReConnectConIndex, so the reconnect request still carries the old session's index after
	/// the new connection's result overwrites m_ConIndex.
	/// </summary>
	private uint m_ConIndex;

	private uint m_ReConnectConIndex;

	private int m_nPayLoad;

	/// <summary>
	/// Reads as 1 until SetPayResult stores another value.
	/// </summary>
	private byte m_btPayResult = 1;

	private bool m_bMaintenance;

	private bool m_bInvalidClient;

	private PacketDelayChecker m_PacketDelayChecker;

	public bool ServerMaintenace
	{
		get
		{
			return m_bMaintenance;
		}
	}

	public bool InvalidClient
	{
		get
		{
			return m_bInvalidClient;
		}
	}

	private void Start()
	{
		Initialize();
	}

	private bool Initialize()
	{
		m_NetworkManager = new GameNetworkManager();
		if (!m_NetworkManager.Initialize())
		{
			return false;
		}
		m_NetworkManager.SetNetDelegate(this);
		m_Writer = new PacketWriter();
		m_Writer.SetNetworkManager(m_NetworkManager);
		m_Reader = new PacketReader();
		m_fHeartBeat = Time.realtimeSinceStartup + 5f;
		m_fNow = Time.realtimeSinceStartup;
		m_PacketDelayChecker = new PacketDelayChecker();
		return true;
	}

	public void SetDataManager(s_LevelManager lv)
	{
		LEVEL_MANAGER = lv;
		LEVEL_MANAGER.m_MissionManager.Control_NetManager(this);
	}

	public void SetInterface(INetwork Interface)
	{
		m_Interface = Interface;
	}

	public bool ConnectServer()
	{
		// Returns true at once if already connected. Otherwise it calls ConnectWithCallBack(7000)
		// and sets m_bConnectFail on failure.
		if (!m_NetworkManager.isConnected())
		{
			bool flag = m_NetworkManager.ConnectWithCallBack(7000);
			if (!flag)
			{
				m_bConnectFail = true;
			}
			return flag;
		}
		return true;
	}

	/// <summary>
	/// IsConnected and IsConnect query two different manager methods. Both return false before
	/// Start has created the manager.
	/// </summary>
	public bool IsConnected()
	{
		if (m_NetworkManager == null)
		{
			return false;
		}
		return m_NetworkManager.isConnected();
	}

	public bool ConnectCheck(SelectMode socket)
	{
		if (m_NetworkManager == null)
		{
			return false;
		}
		return m_NetworkManager.ConnectCheck(socket);
	}

	public bool IsConnect()
	{
		if (m_NetworkManager == null)
		{
			return false;
		}
		return m_NetworkManager.IsConnected();
	}

	public bool IsConnectComplete()
	{
		if (m_NetworkManager == null)
		{
			return false;
		}
		return m_NetworkManager.IsConnectComplete();
	}

	public PacketWriter Write
	{
		get
		{
			return m_Writer;
		}
		set
		{
			m_Writer = value;
		}
	}

	public PacketReader Read
	{
		get
		{
			return m_Reader;
		}
		set
		{
			m_Reader = value;
		}
	}

	private void Update()
	{
		m_fNow = Time.realtimeSinceStartup;
		if (m_NetworkManager != null)
		{
			m_NetworkManager.Update();
			// Heartbeats start only once the connection is marked complete. During a reconnect,
			// that happens only when the server accepts the reconnect request.
			if (m_NetworkManager.IsConnectComplete() && m_fHeartBeat < m_fNow)
			{
				m_fHeartBeat = m_fNow + 5f;
				_HEART_BEAT();
			}
		}
		m_PacketDelayChecker.Update();
		// Fires when a reconnect is pending while m_bConnect is false; OnReDisconnect clears
		// m_bConnect after too many attempts. Clearing m_bReConnect makes the popup open only
		// once.
		if (m_bReConnect && !m_bConnect)
		{
			m_bReConnect = false;
			GameUI.ActiveLoadingUI(false, string.Empty);
			GameUI.ActiveLoadingUI_ReConnect(false);
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, BCommonStringTBL.GetStringG(220508u), false, LEVEL_MANAGER.OnBack));
		}
	}

	public void Disconnect()
	{
		if (m_NetworkManager != null)
		{
			m_NetworkManager.Disconnect();
		}
	}

	public void DisconnectForce()
	{
		if (m_NetworkManager != null && m_NetworkManager.isConnected())
		{
			// After the connected flag is cleared and the socket is closed, calling OnDisconnect
			// starts the reconnect loop.
			m_NetworkManager.m_bConnected = false;
			m_NetworkManager.Disconnect();
			OnDisconnect();
		}
	}

	public void OnReceivePacket(PROTOCAL_TYPE pType, byte[] pPacket)
	{
		// The delay check for this type is cleared first. Each case reads its fields in wire order
		// between DeSerializeStart and DeSerializeEnd, so adding or dropping a read shifts every
		// later field.
		m_PacketDelayChecker.ClearDelayCheck(pType);
		Read.DeSerializeStart(pPacket);
		switch (pType)
		{
		case PROTOCAL_TYPE.A_PROTOCOL_STATE:
			break;
		case PROTOCAL_TYPE.NETCONNECT_RESULT:
			onNetConnectResult();
			break;
		case PROTOCAL_TYPE.A_USER_CONNECT:
			onUserConnect();
			break;
		case PROTOCAL_TYPE.A_GAMEACCOUNT_RECONNECT:
			onGameAccountReconnect();
			break;
		case PROTOCAL_TYPE.E_USER_KICK:
		{
			byte bReasonKind = Read.ReadByte();
			int nReasonIndex = Read.ReadInt32();
			if (m_NetworkManager != null)
			{
				m_NetworkManager.OnUserKicked(bReasonKind, nReasonIndex);
			}
			break;
		}
		case PROTOCAL_TYPE.A_MISSION_COMPLETE:
		case PROTOCAL_TYPE.A_MISSION_DAILY_UPDATE:
			LEVEL_MANAGER.m_MissionManager.OnReceiveServerMessage(pType);
			break;
		case PROTOCAL_TYPE.E_NEW_MAIL:
		{
			byte b = Read.ReadByte();
			// The byte is added to the stored unread-mail count. The mail display is refreshed
			// only when the single-play menu is the current scene.
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_NewMailCount += b;
			if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.SinglePlayMenuScene)
			{
				SinglePlayMenuSceneManager singlePlayMenuSceneManager = (SinglePlayMenuSceneManager)GlobalData.GetGameManager();
				if (singlePlayMenuSceneManager != null)
				{
					singlePlayMenuSceneManager.m_SceneUI.CheckMailInventory();
				}
			}
			break;
		}
		case PROTOCAL_TYPE.A_PAYMENT_GOLD:
		case PROTOCAL_TYPE.A_PAYMENT_START:
		case PROTOCAL_TYPE.A_PAYMENT_END:
			GlobalUIManager.Instance.OnReceiveServerMessage(pType);
			break;
		case PROTOCAL_TYPE.E_CELEBRATION:
		{
			byte bCelType = Read.ReadByte();
			int nItemKind = Read.ReadInt32();
			int nItemPiece = Read.ReadInt32();
			string strCelName = Read.ReadString();
			BroadcastPopupUI.PushBroadcast_UserNotice(bCelType, nItemKind, nItemPiece, strCelName);
			break;
		}
		case PROTOCAL_TYPE.E_NOTICE:
		{
			byte bServerType = Read.ReadByte();
			byte b = Read.ReadByte();
			string msg = Read.ReadString();
			// A notice is shown only when its language byte equals the configured language.
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang == b)
			{
				BroadcastPopupUI.PushBroadcast_ServerNotice(bServerType, msg);
			}
			break;
		}
		case PROTOCAL_TYPE.E_USER_LOGOUT:
			Disconnect();
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501u), BCommonStringTBL.GetStringG(220909u), false, LEVEL_MANAGER.OnBack));
			break;
		case PROTOCAL_TYPE.A_ONETIME_SALES_LIST:
		case PROTOCAL_TYPE.A_ONETIME_SALES_BUY:
			Singlton<OneTimePopUpManager>.I.OnReceiveServerMessage(pType);
			break;
		case PROTOCAL_TYPE.A_COLLECTION_ACQUIRE:
			Singlton<CollectionInfomationManager>.I.OnReceiveServerMessage(pType);
			break;
		case PROTOCAL_TYPE.A_ALIVE:
			ReceiveAlive();
			break;
		case PROTOCAL_TYPE.A_VIP_UPDATE:
		{
			byte b2 = Read.ReadByte();
			GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.nTotalVipPoint = Read.ReadInt32();
			GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.nExtinctionVipPoint = Read.ReadInt32();
			GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.nExtinctionRemainTime = Read.ReadInt32();
			// The effect plays only outside the first entry, and only when the grade rises. The
			// grade is stored before OnEnter so the popup sees the new value. An existing
			// VIPEffect(clone) object is reused; otherwise one is created under Anchor.
			if (!LEVEL_MANAGER.FirstEnter && GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.btVipGrade < b2)
			{
				GameObject gameObject = GameObject.Find("VIPEffect(clone)");
				VipEffectPopup vipEffectPopup = null;
				if (gameObject == null)
				{
					GameObject parent = GameObject.Find("Anchor");
					vipEffectPopup = ICreate.Create<VipEffectPopup>(parent, "UI/Common/VIPEffect");
				}
				else
				{
					vipEffectPopup = gameObject.GetComponent<VipEffectPopup>();
				}
				GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.btVipGrade = b2;
				vipEffectPopup.OnEnter();
			}
			GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.btVipGrade = b2;
			GlobalUIManager.Instance.UpdateVIP();
			break;
		}
		default:
			// Any type without its own case goes to the INetwork interface, which SetInterface
			// must have supplied.
			m_Interface.OnReceiveServerMessage(pType);
			break;
		}
		Read.DeSerializeEnd();
	}

	private void OnApplicationQuit()
	{
		m_NetworkManager.Disconnect();
	}

	public void OnSend()
	{
		m_fHeartBeat = m_fNow + 5f;
	}

	public void OnConnect()
	{
		m_fHeartBeat = m_fNow + 5f;
		// During a reconnect, the normal handshake is skipped: the reconnect request is sent
		// instead, and m_bConnect is left as it was.
		if (m_bReConnect)
		{
			m_bReConnect = false;
			_REQ_GAMEACCOUNT_RECONNECT();
			return;
		}
		m_bConnect = true;
		switch (m_sType)
		{
		case SERVER_TYPE.MAINSERVER:
		{
			// The main-server handshake is a byte flag from HiveManager.IsCheetVersion, then a
			// zero uint, an empty string and a zero ushort.
			int value = (HiveManager.IsCheetVersion() ? 1 : 0);
			Write.SerializeStart(PROTOCAL_TYPE.R_USER_CONNECT);
			Write.Serialize((byte)value);
			Write.Serialize(0u);
			Write.Serialize(string.Empty);
			Write.Serialize((ushort)0);
			Write.SerializeEnd();
			break;
		}
		case SERVER_TYPE.GSERVER:
			m_Interface.OnConnectServer();
			break;
		}
	}

	public void OnReDisconnect()
	{
		if (!m_bReConnect)
		{
			return;
		}
		// Counts reconnect attempts since the last OnDisconnect. Attempts 1 to 7 schedule another
		// ReConnect 0.3 s later. The 8th clears m_bConnect, which lets Update show the failure
		// popup.
		m_nConnectCount++;
		if (m_nConnectCount > 7)
		{
			m_bConnect = false;
		}
		else
		{
			Invoke("ReConnect", 0.3f);
		}
	}

	private void ReConnect()
	{
		GameUI.ActiveLoadingUI_ReConnect(true);
		GameUI.ActiveLoadingUI(false, string.Empty);
		GameUI.ActiveLoadingUI_DelayNetwork(false, string.Empty);
		Disconnect();
		// Only a game-server connection is retried. For the main server, the loading indicators
		// are closed and an error popup is shown instead.
		if (m_sType == SERVER_TYPE.GSERVER)
		{
			m_NetworkManager.ReConnectAsync();
			return;
		}
		Debug.LogError("ReConnect MainServer Error !! -------------------------------");
		GameUI.ActiveLoadingUI(false, string.Empty);
		GameUI.ActiveLoadingUI_ReConnect(false);
		GameUI.ActiveLoadingUI_DelayNetwork(false, string.Empty);
		GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501u), BCommonStringTBL.GetStringG(220508u), false, LEVEL_MANAGER.OnBack));
	}

	public void OnDisconnect()
	{
		// Resets the attempt count, saves the session index and schedules the first ReConnect 0.5
		// s later. m_bReConnect makes the next OnConnect send the reconnect request.
		m_nConnectCount = 0;
		m_Interface.OnDisconnectServer();
		m_ReConnectConIndex = m_ConIndex;
		m_bReConnect = true;
		GameUI.ActiveLoadingUI_ReConnect(true);
		GameUI.ActiveLoadingUI(false, string.Empty);
		GameUI.ActiveLoadingUI_DelayNetwork(false, string.Empty);
		Invoke("ReConnect", 0.5f);
	}

	private void onNetConnectResult()
	{
		m_ConIndex = Read.ReadUInt32();
		bool flag = Read.ReadBoolean();
		if (flag)
		{
			// A reconnecting client is not marked complete here; onGameAccountReconnect does that
			// once the server accepts the saved session.
			if (!m_bReConnect)
			{
				m_NetworkManager.SetConnectComplete(true);
			}
			OnConnect();
			return;
		}
		m_bInvalidClient = true;
		GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501u), BCommonStringTBL.GetStringG(220908u), false, LEVEL_MANAGER.OnBack));
		m_NetworkManager.Disconnect();
		if (m_bReConnect)
		{
			GameUI.ActiveLoadingUI_ReConnect(false);
		}
	}

	private void onUserConnect()
	{
		// All fields are read before the disconnect. Result 0 points the manager at the received
		// game-server address and port and calls ConnectWithCallBack(2000). Result 1 also sets the
		// maintenance flag. Results 2 and 3 and any other value each show their own message.
		byte b = m_Reader.ReadByte();
		uint ip = m_Reader.ReadUInt32();
		string address = m_Reader.ReadString();
		ushort portGateServer = m_Reader.ReadUInt16();
		ushort usReserved = m_Reader.ReadUInt16();
		m_NetworkManager.Disconnect();
		if (b == 0)
		{
			m_NetworkManager.ChangeServerInfo(ip, address, portGateServer);
			m_sType = SERVER_TYPE.GSERVER;
			if (m_NetworkManager.ConnectWithCallBack(2000))
			{
				Debug.Log("Change Connected!!");
			}
			else
			{
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, BCommonStringTBL.GetStringG(220508u), false, LEVEL_MANAGER.OnBack));
			}
		}
		else if (b == 1)
		{
			m_bMaintenance = true;
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1015104u), BCommonStringTBL.GetStringG(220508u), false, LEVEL_MANAGER.OnBack));
		}
		else if (b == 2)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1015104u), BCommonStringTBL.GetStringG(7000329u), false, LEVEL_MANAGER.OnBack));
		}
		else if (b == 3)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1015104u), BCommonStringTBL.GetStringG(7000330u), false, LEVEL_MANAGER.OnBack));
		}
		else
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1015104u), BCommonStringTBL.GetStringG(7000331u), false, LEVEL_MANAGER.OnBack));
		}
	}

	private void onGameAccountReconnect()
	{
		GameUI.ActiveLoadingUI_ReConnect(false);
		byte b = m_Reader.ReadByte();
		// Result 0 accepts the session and tells the interface it is connected. Result 99
		// disconnects and reports a kick with arguments 0 and 5. Any other value drops the
		// reconnect state, then shows a popup on the single-play menu or else moves to the logo
		// scene.
		if (b == 0)
		{
			m_NetworkManager.SetConnectComplete(true);
			if (m_Interface != null)
			{
				m_Interface.OnConnectServer();
			}
		}
		else if (b == 99)
		{
			m_NetworkManager.Disconnect();
			m_NetworkManager.OnUserKicked(0, 5);
			m_bReConnect = false;
			m_bConnect = false;
			m_nConnectCount = 0;
		}
		else
		{
			m_NetworkManager.Disconnect();
			m_bReConnect = false;
			m_bConnect = false;
			m_nConnectCount = 0;
			if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.SinglePlayMenuScene)
			{
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1015104u), BCommonStringTBL.GetStringG(7000331u), false, LEVEL_MANAGER.OnBack));
			}
			else
			{
				MoveNextScene(null);
			}
		}
	}

	private void MoveNextScene(GameObject go)
	{
		GlobalData.GetLevelManager().PushScene(GameScene.LogoScene);
		LEVEL_MANAGER.m_Reconnect = true;
	}

	private void MoveMainScene(GameObject go)
	{
		GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene);
		LEVEL_MANAGER.m_Reconnect = true;
	}

	private void _HEART_BEAT()
	{
		Write.SerializeStart(PROTOCAL_TYPE.HEART_BEAT);
		// Sends the current time truncated to whole seconds.
		Write.Serialize((int)m_fNow);
		Write.SerializeEnd();
	}

	private void _ALIVE()
	{
		Write.SerializeStart(PROTOCAL_TYPE.R_ALIVE);
		Write.SerializeEnd();
	}

	private void ReceiveAlive()
	{
	}

	private void _REQ_GAMEACCOUNT_RECONNECT()
	{
		Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_RECONNECT);
		// The fields are the saved session index, the game index as a uint and the HiveManager
		// VID. The packet is finished with SerializeDirectBuffer rather than SerializeEnd.
		Write.Serialize(m_ReConnectConIndex);
		Write.Serialize((uint)LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_nGameIndex);
		Write.Serialize(HiveManager.GetHiveVID());
		Write.SerializeDirectBuffer();
	}

	public void SetPayResult(byte btPayResult, int nPayLoad)
	{
		m_btPayResult = btPayResult;
		m_nPayLoad = nPayLoad;
	}

	public int GetPayLoad()
	{
		return m_nPayLoad;
	}

	public byte GetPayResult()
	{
		return m_btPayResult;
	}

	public string GetServerAddress()
	{
		if (m_NetworkManager == null)
		{
			return null;
		}
		return m_NetworkManager.GetServerAddress();
	}

	public void SetPacketDelayCheck(PROTOCAL_TYPE eType)
	{
		// The wait limit comes from the common data table, and PacketWaitOver is the callback
		// passed for a timeout. OnReceivePacket clears the check when a packet of that type
		// arrives.
		m_PacketDelayChecker.SetPacketDelayCheck(eType, BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_SERVERSTATE_DELAYSECOND), PacketWaitOver, true);
	}

	public void PacketWaitOver(GameObject go)
	{
		// A timed-out packet is handled as a lost connection, so the reconnect loop starts. Unless
		// the game manager's class type is 6, the loading UI is removed and a popup naming the
		// awaited packet leads back to the single-play menu.
		Disconnect();
		OnDisconnect();
		MonoBehaviourExtend gameManager = GlobalData.GetGameManager();
		if (gameManager.GetClassType() != 6)
		{
			GameLoadingUI.DestoryGameLoadingUI();
			string msg = string.Format(BCommonStringTBL.GetStringG(7001795u), m_PacketDelayChecker.GetWaitPacket());
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1015104u), msg, false, MoveMainScene));
		}
	}
}
