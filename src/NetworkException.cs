/*
 * Keeps a copy of each outgoing request that expects a reply, and removes it when a matching reply
 * is read, so that a request left unanswered too long can be found and handled. Control_SaveData
 * and Control_DeleteData keep m_SendPacketData in step with traffic. Control_UpdateTimer, called
 * repeatedly, advances the saved timers and, on the first that fires, records its index and
 * protocol and sends a server-state request. The A_PROTOCOL_STATE reply arrives through
 * OnReceiveServerMessage, and Receive_ServerState then resumes checking, offers a resend through
 * Key_ReConfirmOk, or sends the player to the logo scene through Key_GoLogoScene.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

// 예외 상황에 대한 처리 입니다.
public class NetworkException : MonoBehaviour, INetwork
{
    /// <summary>
    /// Supplies the writer used for the server-state request and the reader for its reply, so it
    /// must be set before Control_UpdateTimer can fire.
    /// </summary>
    private s_NetManager                m_NetManager;
    /// <summary>
    /// Receives the Control_ReConfirm call when a stalled request is resent after the player
    /// confirms.
    /// </summary>
    private GameNetworkManager          m_GameNetManager;

    /// <summary>
    /// Requests still waiting for a reply, in the order they were saved; each call to
    /// Control_DeleteData removes at most one entry.
    /// </summary>
    private List<SendPacketData>        m_SendPacketData = new List<SendPacketData>();
    /// <summary>
    /// Protocol of the entry at m_DelayPacketIdx at the moment it was flagged, used later to check
    /// that the index still points at the same request after the list has changed.
    /// </summary>
    private PROTOCAL_TYPE               m_DelayPacketProtocol = 0;
    /// <summary>
    /// Index of the stalled entry in m_SendPacketData, or -1 while no entry is being checked; while
    /// it is not -1, Control_UpdateTimer advances no timers.
    /// </summary>
    private int                         m_DelayPacketIdx = -1;
    /// <summary>
    /// Number of non-zero server-state replies since the last Control_AllClear, compared against
    /// the eGCOM_SERVERSTATE_MAX table value.
    /// </summary>
    private int                         m_ServerStateCount = 0;

    // awake
    private void Awake() {}

    // inherited interface
    public void Initialize()
    {
        // Starts from an empty list, a zero retry count and no stalled index.
        Control_AllClear();
    }

    // 게임넷트워크 매니져 설정 합니다.
    public void SetGameNetworkManager(GameNetworkManager nGameNetworkManager)
    {
        m_GameNetManager = nGameNetworkManager;
    }

    // 네트워크 매니져 설정 합니다.
    public void SetNetworkManager(s_NetManager nNetManager)
    {
        m_NetManager = nNetManager;
    }

    // 모든 데이터 초기화 합니다.
    public void Control_AllClear()
    {
        m_ServerStateCount = 0;
        m_SendPacketData.Clear();
        // The stalled index is reset too, so any check in progress is abandoned along with the
        // saved requests.
        Control_IndexClear();
    }

    // 인덱스 초기화
    private void Control_IndexClear()
    {
        m_DelayPacketIdx = -1;
        // PROTOCAL_BEGIN is the cleared protocol value, always set together with index -1.
        m_DelayPacketProtocol = PROTOCAL_TYPE.PROTOCAL_BEGIN;
    }
    
    // 예외 상황을 위해 보낼때 데이터 저장 합니다.
    public void Control_SaveData(MemoryStream nMemoryStream, byte[] nBuffer, int nOffSet)
    {
        // This table delay becomes the wait each saved entry's timer starts with.
        float nDelayTime = BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_SERVERSTATE_DELAYSECOND);

        // The whole buffer is copied so the saved entry keeps its own bytes for a possible resend,
        // and later changes to nBuffer do not reach it.
        byte[] nSendBuffer = new byte[nBuffer.Length];
        System.Array.Copy(nBuffer, nSendBuffer, nSendBuffer.Length);
        // The saved stream wraps the copy, not the caller's stream.
        MemoryStream nStream = new MemoryStream(nSendBuffer);

        // 프로토콜 타입을 구해서 딜레이 리스트에 예외 프로토콜인지 아닌지를 구분한다.
        nMemoryStream.Seek(0, SeekOrigin.Begin);
        // The header is read from the caller's stream, not from the copy; after the seek to 0
        // these reads leave its position 8 bytes in.
        BinaryReader nBinaryReader = new BinaryReader(nMemoryStream);
        UInt16 Size = nBinaryReader.ReadUInt16();
        int Crc = nBinaryReader.ReadByte();
        int NotReceInvoke = nBinaryReader.ReadByte();
        int iZero = nBinaryReader.ReadUInt16();
        // The protocol type is the unsigned 16-bit value at offset 6, after the 16-bit size, two
        // single bytes and another 16-bit field.
        int iType = nBinaryReader.ReadUInt16();
        // Exempt requests are dropped here, so no entry and no timer is created for them.
        if (Control_ExceptionProtocol((PROTOCAL_TYPE)iType))
        {
            return;
        }

        SendPacketData nSaveData = new SendPacketData();
        nSaveData.m_SendStream      = nStream;
        nSaveData.m_SendBuffer      = nSendBuffer;
        // The offset is stored untouched so a resend can use it.
        nSaveData.m_SendOffset      = nOffSet;
        nSaveData.m_ProtocolType    = (PROTOCAL_TYPE)iType;
        // Control_UpdateTimer treats a true result from this timer's Update as an unanswered
        // request.
        nSaveData.m_Timer.Init(nDelayTime, 0.0f, null);
        m_SendPacketData.Add(nSaveData);
    }

    // 응답없는 특정 패킷 보내기 위해 저장 합니다.
    private void Control_ReConfirmSaveData(SendPacketData nSendPacketData)
    {
        // Called from Key_ReConfirmOk right after Control_AllClear, so the resent request is
        // normally the only entry in the list.
        float nDelayTime = BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_SERVERSTATE_DELAYSECOND);

        // The exemption is checked again because the scene may have become SinglePlayMenuScene
        // since the request was first saved; then nothing is stored and nothing is resent.
        if (Control_ExceptionProtocol(nSendPacketData.m_ProtocolType) == true)
        {
            return;
        }

        // The entry is a fresh copy from Control_CheckSendPacketData, so its timer is started here
        // before it is tracked again.
        nSendPacketData.m_Timer.Init(nDelayTime, 0.0f, null);
        m_SendPacketData.Add(nSendPacketData);
        // The request is tracked with a restarted timer before it is handed to the game network
        // manager to be sent again.
        m_GameNetManager.Control_ReConfirm(nSendPacketData);
    }

    // 저장 되어있는 특정 데이터 삭제 합니다.
    public void Control_DeleteData(byte[] nBuffer)
    {
        bool nIsDelete = false;
        // nBuffer is a received packet; it is read through its own new stream, so no caller stream
        // position moves.
        MemoryStream nMemoryStream = new MemoryStream(nBuffer);
        BinaryReader nBinaryReader = new BinaryReader(nMemoryStream);
        nMemoryStream.Seek(0, SeekOrigin.Begin);
        UInt16 Size     = nBinaryReader.ReadUInt16();
        int iCrc        = nBinaryReader.ReadByte();
        int iZero       = nBinaryReader.ReadByte();
        // Same 8-byte header layout as in Control_SaveData: the protocol is the 16-bit value at
        // offset 6.
        int iServerType = nBinaryReader.ReadUInt16();
        PROTOCAL_TYPE nRecvProtocolType = (PROTOCAL_TYPE)nBinaryReader.ReadUInt16();
        // A reply whose own protocol is exempt never removes an entry.
        if (Control_ExceptionProtocol(nRecvProtocolType) == false)
        {
            // Scans from the oldest entry and removes only the first request this reply answers,
            // so several saved requests of one type are cleared one reply at a time.
            for (int i = 0; i < m_SendPacketData.Count; ++i)
            {
                nIsDelete = false;

                switch (m_SendPacketData[i].m_ProtocolType)
                {
                    // Some requests are answered by one of several reply types, so these cases
                    // list the accepted replies instead of using the +1 rule below.
                    case PROTOCAL_TYPE.R_SHOP_PRODUCT_LIST:
                    {
                        if (nRecvProtocolType == PROTOCAL_TYPE.A_SHOP_NORMAL_PRODUCT_LIST ||
                            nRecvProtocolType == PROTOCAL_TYPE.A_SHOP_PRIMIUM_PRODUCT_LIST)
                        {
                            nIsDelete = true;
                        }

                        break;
                    }
                    case PROTOCAL_TYPE.R_SHOP_BUY:
                    {
                        if (nRecvProtocolType == PROTOCAL_TYPE.E_SHOP_BUY_CARD_PLAYER ||
                            nRecvProtocolType == PROTOCAL_TYPE.E_SHOP_BUY_CARD_COACH  ||
                            nRecvProtocolType == PROTOCAL_TYPE.E_SHOP_BUY_ITEM)
                        {
                            nIsDelete = true;
                        }

                        break;
                    }
                    case PROTOCAL_TYPE.R_RANDOMBOX_OPEN:
                    {
                        if (nRecvProtocolType == PROTOCAL_TYPE.A_RANDOMBOX_PLAYERCARD ||
                            nRecvProtocolType == PROTOCAL_TYPE.A_RANDOMBOX_COACHCARD  ||
                            nRecvProtocolType == PROTOCAL_TYPE.A_RANDOMBOX_ITEM)
                        {
                            nIsDelete = true;
                        }

                        break;
                    }
                    case PROTOCAL_TYPE.R_MAIL_RECV:
                    {
                        if (nRecvProtocolType == PROTOCAL_TYPE.A_MAIL_RECV_PLAYERCARD ||
                            nRecvProtocolType == PROTOCAL_TYPE.A_MAIL_RECV_COACHCARD  ||
                            nRecvProtocolType == PROTOCAL_TYPE.A_MAIL_RECV_ITEM)
                        {
                            nIsDelete = true;
                        }

                        break;
                    }
                    case PROTOCAL_TYPE.R_MAIL_USE_ITEM:
                    {
                        if (nRecvProtocolType == PROTOCAL_TYPE.A_MAIL_USE_RANDOM_PLAYERCARD ||
                            nRecvProtocolType == PROTOCAL_TYPE.A_MAIL_USE_RANDOM_COACHCARD  ||
                            nRecvProtocolType == PROTOCAL_TYPE.A_MAIL_USE_RANDOM_ITEM)
                        {
                            nIsDelete = true;
                        }

                        break;
                    }
                    case PROTOCAL_TYPE.R_LEAGUE_INFO_RECORD:
                    {
                        // Only the extended record reply clears this request.
                        if (nRecvProtocolType == PROTOCAL_TYPE.E_LEAGUE_INFO_RECORD_EX)
                        {
                            nIsDelete = true;
                        }

                        break;
                    }
                    default:
                    {
                        // Otherwise a reply matches when its value is exactly one more than the
                        // request's: a saved request of value N is removed by a reply of value N+1
                        // and by no other.
                        if(((int)m_SendPacketData[i].m_ProtocolType + 1) == (int)nRecvProtocolType)
                        {
                            nIsDelete = true;
                        }

                        break;
                    }
                }

                if(nIsDelete == true)
                {
                    // Removal shifts later entries down, which can leave m_DelayPacketIdx pointing
                    // at a different request; Control_CheckSendPacketData detects that through
                    // m_DelayPacketProtocol.
                    m_SendPacketData.Remove(m_SendPacketData[i]);
                    // Stops after one removal, so the loop never goes on over shifted indices.
                    break;
                }
            }
        }
    }

    // 예외 프로토콜 확인합니다.
    private bool Control_ExceptionProtocol(PROTOCAL_TYPE protocolType)
    {
        // Decides which protocols are never tracked, both for outgoing requests and for incoming
        // replies.
        bool isException = false;
        // Any protocol with a value of 4006 or lower is exempt, as are the listed ones, which
        // include the state request R_PROTOCOL_STATE itself; while the current scene is
        // SinglePlayMenuScene every protocol is exempt.
        if ((int)protocolType <= 4006 ||
            protocolType == PROTOCAL_TYPE.R_PROTOCOL_STATE ||
            protocolType == PROTOCAL_TYPE.R_PAYMENT_START  ||
            protocolType == PROTOCAL_TYPE.R_PAYMENT_END    ||
            protocolType == PROTOCAL_TYPE.R_GAMEACCOUNT_RECONNECT ||
            protocolType == PROTOCAL_TYPE.E_GAMEACCOUNT_PLAYINFO  ||
            protocolType == PROTOCAL_TYPE.E_GAMEACCOUNT_PLAYINFO_EX ||
            protocolType == PROTOCAL_TYPE.N_TEAMINFO_TEAMRATING ||
            protocolType == PROTOCAL_TYPE.N_TEAMINFO_TEAMDECK ||
            protocolType == PROTOCAL_TYPE.E_LEAGUE_INFO_RECORD ||
            protocolType == PROTOCAL_TYPE.N_LEAGUE_CHEET ||
            protocolType == PROTOCAL_TYPE.E_BATTLE_REWARD_DAILY ||
            GlobalData.GetLevelManager().GetCurrentScene() == GameScene.SinglePlayMenuScene)
        {
            isException = true;
        }

        return isException;
    }

    // 패킷 보내고 응답이 없을시에 예외처리를 위한 패킷 보내기 체크 해주기 위해 Update 입니다.
    public void Control_UpdateTimer()
    {
        // Meant to be called repeatedly; it does nothing while a stalled request is already being
        // checked.
        bool isExceptionSituation = false;
        // 체크 인덱스를 확인해서 체크해주는 함수 호출조건 인덱스 입니다.
        // -1일시에만 호출을 해주고.. 이전에 날아간 패킷에 응답결과가 들어오면
        // 인덱스 체크를 -1로 초기화 해주세요..
        if (m_DelayPacketIdx == -1)
        {
            // Timers are advanced in list order and the scan stops at the first that fires, so
            // entries after it are not advanced on that call.
            for (int i = 0; i < m_SendPacketData.Count; ++i)
            {
                isExceptionSituation = m_SendPacketData[i].m_Timer.Update();
                if (isExceptionSituation == true)
                {
                    // Index and protocol are recorded together so the reply handler can confirm
                    // later that the entry is still the same one.
                    m_DelayPacketIdx = i;
                    m_DelayPacketProtocol = m_SendPacketData[i].m_ProtocolType;
                    // The outcome is handled in Receive_ServerState when the A_PROTOCOL_STATE
                    // reply arrives.
                    Request_ServerState();
                    Debug.LogError("응답없는 패킷 :: " + m_SendPacketData.Count + " 개 / " + m_SendPacketData[i].m_ProtocolType);
                    break;
                }
            }
        }
    }

    // 특정 패킷이 같은지 확인하는 함수 입니다.
    private SendPacketData Control_CheckSendPacketData(bool nTimerReset = false)
    {
        // Expects m_DelayPacketIdx to have been set by Control_UpdateTimer. Returns null when the
        // index is past the end of the list or the entry there has another protocol, which happens
        // once Control_DeleteData has removed the stalled request or shifted the list.
        SendPacketData nSendPacketData = null;

        if (m_DelayPacketIdx < m_SendPacketData.Count && 
            m_DelayPacketProtocol == m_SendPacketData[m_DelayPacketIdx].m_ProtocolType)
        {
            // The result is a new object that shares the stored stream and buffer but has its own
            // new timer, so it stays usable after Control_AllClear empties the list.
            nSendPacketData = new SendPacketData();
            nSendPacketData.m_SendStream    = m_SendPacketData[m_DelayPacketIdx].m_SendStream;
            nSendPacketData.m_SendBuffer    = m_SendPacketData[m_DelayPacketIdx].m_SendBuffer;
            nSendPacketData.m_SendOffset    = m_SendPacketData[m_DelayPacketIdx].m_SendOffset;
            nSendPacketData.m_ProtocolType  = m_SendPacketData[m_DelayPacketIdx].m_ProtocolType;

            // 체크 타이머 초기화 합니다.
            if (nTimerReset == true)
            {
                // With nTimerReset the stored entry's timer restarts from the table delay, giving
                // the request another full wait before it is flagged again.
                float nDelayTime = BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_SERVERSTATE_DELAYSECOND);
                m_SendPacketData[m_DelayPacketIdx].m_Timer.Init(nDelayTime, 0.0f, null);
            }
        }

        return nSendPacketData;
    }

    // 응답 없는 프로토콜 콜 ///////////////////////////////////////////////////////
    // 예외 처리 프로토콜 확인합니다.
    private eNetworkException Control_ReConfirmExceptionProtocol()
    {
        // Classifies the stalled request after the server reports state 0: None if it is no longer
        // pending, NotReConfirm for the listed requests, ReConfirm for any other.
        eNetworkException reVal = eNetworkException.None;

        SendPacketData nResultSendPacketData = Control_CheckSendPacketData();
        // No matching entry means the reply came in meanwhile, so there is nothing to recover.
        if (nResultSendPacketData == null)
        {
            reVal = eNetworkException.None;
            return reVal;
        }

        // Listed requests are not resent; Receive_ServerState answers NotReConfirm with a popup
        // whose button goes to the logo scene. The last four requests belong to this group only
        // while the current scene is SinglePlayMenuScene.
        if (nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_MAIL_LIST         ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_MAIL_DELETE       ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_MAIL_RECV         ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_MAIL_RECV_ALL     ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_MAIL_USE_ITEM     ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_MISSION_COMPLETE  ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_SHOP_BUY          ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_RANDOMBOX_OPEN    ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_SHOP_LUCKYDIP_CHANGE ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_SHOP_LUCKYDIP_SELECT ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_TEAMITEM_DELETE   ||    
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_TEAMITEM_EQUIP    ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_GAMEACCOUNT_TEAM_DELETE ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_GOLDENBALL_CHANGE ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_GOLDENBALL_TRIGGER ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_FA_BID ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_FA_NEGOTIATION ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_COLLECTION_COMPLETE ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_TEAMITEM_USEITEM ||    
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_TEAM_PLAYERCARD_USEITEM ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_TEAM_PLAYERCARD_DELETE ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_TEAM_PLAYERCARD_ENCHANT ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_TEAM_PLAYERCARD_TRAINING ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_TEAM_PLAYERCARD_RANKUP ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_TEAM_PLAYERCARD_TRADE ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_TEAM_PLAYERCARD_TRADE_AGREEMENT ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_TEAM_COACHCARD_EQUIPUPDATE ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_TEAM_COACHCARD_REUP ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_TEAM_COACHCARD_DELETE ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_TEAM_COACHCARD_UPDATE_STAT ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_TEAM_PLAYERCARD_HIDDENSTAT ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_LEAGUE_END_CANCEL     ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_LEAGUE_INFO           ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_LEAGUE_INFO_ROUND     ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_LEAGUE_INFO_RECORD    ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_LEAGUE_START          ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_LEAGUE_GAME_REMATCH   ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_LEAGUE_GAME_PLAYER_MANAGEMENT ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_LEAGUE_GAME_END       ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_LEAGUE_ALLSTAR_HRDERBY_END||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_LEAGUE_ALLSTAR_GAME_END ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_LEAGUE_GAME_RESULT    ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_LEAGUE_GAME_START     ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_LEAGUE_REST           ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_LEAGUE_ACHIEVEMENT_REWARD ||    
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_LEAGUE_END_PENNANTRACE ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_LEAGUE_END_POSTSEASON ||    
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_LEAGUE_ADVANCE_POSTSEASON ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_LEAGUE_GAME_PLAYER_RESULT ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_LEAGUE_REST_PLAYER_RESULT ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_LEAGUE_GAME_REWARD   ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_TICKET_REFILL        ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_BATTLE_ENEMY_SEARCH  ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_BATTLE_ACHIEVEMENT_REWARD ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_BATTLE_GAME_START    ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_BATTLE_GAME_END      ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_BATTLE_GAME_RESET    ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_LEAGUE_GAME_RESET    ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_DOUBLE_SPEED_PLAY    ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_BATTLE_GAME_ENTRANCE ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_LEAGUE_GAME_BROADCAST||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_MATCHDAY_ENTRANCE    ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_MATCHDAY_GAME_START  ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_MATCHDAY_GAME_END    ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_TUTORIAL_COMPLETE    ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_PAYMENT_GOLD         ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_FRIEND_SEARCH        ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_FRIEND_REQUEST       ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_FRIEND_ACCEPT        ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_FRIEND_POINT_SEND    ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_FRIEND_POINT_RECV    ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_FRIEND_DELETE        ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_FRIEND_REQUEST_HIVE  ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_GAMEACCOUNT_UPDATE_FACEBOOK ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_FRIEND_REQUEST_FACEBOOK ||  
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_GAMEACCOUNT_CREATE    ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_GAMEACCOUNT_TEAM_UPDATE ||    
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_GAMEACCOUNT_LOGIN    ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_ONETIME_SALES_BUY    ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_TEAMITEM_MIX         ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_TEAMITEM_MIX_AGREEMENT ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_FIXED_MONTHLY_GIFT_CHECK ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_GAMEACCOUNT_ATTENDANCE ||
            nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_GAMEACCOUNT_ATTENDANCE_EX ||
            (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.SinglePlayMenuScene && 
             (nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_COLLECTION_LIST ||            
              nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_SHOP_PRODUCT_LIST || 
              nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_FIXED_MONTHLY_GIFT_LIST || 
              nResultSendPacketData.m_ProtocolType == PROTOCAL_TYPE.R_STARPACKAGE_LIST)))
        {
            reVal = eNetworkException.NotReConfirm;
        }
        else
        {
            // Any other stalled request may be resent; the ReConfirm popup calls Key_ReConfirmOk.
            reVal = eNetworkException.ReConfirm;
        }

        return reVal;
    }

    // 패킷 재요청 합니다.
    public void Key_ReConfirmOk(GameObject go)
    {
        // The stalled request is copied out before Control_AllClear, because clearing empties the
        // list and resets the index the lookup needs.
        SendPacketData nSendPacketData = Control_CheckSendPacketData();
        // Clearing drops every other pending request and the retry count, so after a resend only
        // the resent request is tracked.
        Control_AllClear();

        if (nSendPacketData != null)
        {
            // No loading UI is shown in SinglePlayMenuScene; there Control_ReConfirmSaveData skips
            // the resend anyway, since every protocol is exempt in that scene.
            if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.SinglePlayMenuScene)
            { }
            else
            {
                GameUI.ActiveLoadingUI(true);
            }

            Control_ReConfirmSaveData(nSendPacketData);
        }
    }

    // 로고 씬으로 이동 합니다.
    public void Key_GoLogoScene(GameObject go)
    {
        // State is cleared first so no saved request or pending check carries over into the logo
        // scene.
        Control_AllClear();
        GamePopupUI.ClosePopup(true, false);
        GlobalData.GetLevelManager().PushScene(GameScene.LogoScene, false);
    }

    /// <summary>
    /// Sends an R_PROTOCOL_STATE request with no body and shows the delay loading UI, which
    /// Receive_ServerState hides again.
    /// </summary>
    private void Request_ServerState()
    {
        GameUI.ActiveLoadingUI_DelayNetwork(true);
        m_NetManager.m_Writer.SerializeStart(PROTOCAL_TYPE.R_PROTOCOL_STATE);
        m_NetManager.m_Writer.SerializeEnd();
    }

    private void Receive_ServerState()
    {
        // A result of 0 leads to a decision on the stalled request; any other value counts as one
        // more failed check.
        int iResult = m_NetManager.Read.ReadInt16();
        if (iResult == 0)
        {
            // For ReConfirm and NotReConfirm the index stays set, so Control_UpdateTimer stays
            // paused until the popup's button calls Control_AllClear.
            eNetworkException nExceptionState = Control_ReConfirmExceptionProtocol();
            if (nExceptionState == eNetworkException.None)
            {
                // None resumes timer checks at once.
                Control_IndexClear();
            }
            else if (nExceptionState == eNetworkException.ReConfirm)
            {
                CPopupInfo_Ok nInfo = new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(7001041u), false, Key_ReConfirmOk);
                GamePopupUI.OpenPopup_Ok(nInfo);
            }
            else if (nExceptionState == eNetworkException.NotReConfirm)
            {
                CPopupInfo_Ok nInfo = new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501u), BCommonStringTBL.GetStringG(220508u), true, Key_GoLogoScene);
                GamePopupUI.OpenPopup_Ok(nInfo);
            }
        }
        else
        {
            ++m_ServerStateCount;
            // The count resets only in Control_AllClear; with a table maximum of 3, the fourth
            // non-zero reply since the last clear opens the logo-scene popup.
            if (m_ServerStateCount > BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_SERVERSTATE_MAX))
            {
                CPopupInfo_Ok nInfo = new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501u), BCommonStringTBL.GetStringG(220508u), true, Key_GoLogoScene);
                GamePopupUI.OpenPopup_Ok(nInfo);
            }
            else
            {
                // The timer is reset before the index is cleared because
                // Control_CheckSendPacketData needs the index to find the entry;
                // Control_UpdateTimer then checks it again once the new wait elapses.
                Control_CheckSendPacketData(true);
                Control_IndexClear();
            }
        }

        // Runs on every branch, hiding the UI shown by Request_ServerState.
        GameUI.ActiveLoadingUI_DelayNetwork(false);
    }

    // inherited interface
    public void OnReceiveServerMessage(PROTOCAL_TYPE nType)
    {
        // Only A_PROTOCOL_STATE is handled here; every other type is ignored.
        switch(nType)
        {
            case PROTOCAL_TYPE.A_PROTOCOL_STATE:
            {
                Receive_ServerState();
                break;
            }
            default:
            {
                break;
            }
        }
    }
    public void OnConnectServer() {}
    public void OnDisconnectServer() {}
}
