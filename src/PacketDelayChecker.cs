/*
 * Tracks at most one pending protocol type against a CTimeAccumulator delay timer.
 * SetPacketDelayCheck records a type and arms the timer, skipping types listed in
 * IsCheckableProtocol. ClearDelayCheck maps its argument through GetPairProtocol and resets the
 * timer only when the mapped type equals the recorded one. The recorded type and the timer are the
 * only shared state, and each accepted SetPacketDelayCheck replaces both. Update forwards to the
 * timer and is the only place this class calls the timer's Update, while GetWaitPacket exposes the
 * last recorded type.
 */
using UnityEngine;

public class PacketDelayChecker
{
    /// <summary>
    /// Protocol type recorded by the latest accepted SetPacketDelayCheck call. It stays set after
    /// the timer is cleared, so on its own it does not show whether a check is active.
    /// </summary>
    PROTOCAL_TYPE           m_PacketWaitType;
    /// <summary>
    /// A single timer shared by all checks. It is created once and re-initialised rather than
    /// replaced, so arming a new check discards the previous check's delay and callback.
    /// </summary>
    CTimeAccumulator        m_PacketWaitTimer = new CTimeAccumulator();

    public PacketDelayChecker()
    {
    }

    /// <summary>
    /// Arms a wait on eProtocolType with delay fCheckDelaySec, passing TimerEvent and bOnce
    /// straight to the timer. For an excluded type the call does nothing, so any earlier check and
    /// its recorded type keep running untouched.
    /// </summary>
    public void SetPacketDelayCheck( PROTOCAL_TYPE eProtocolType, float fCheckDelaySec, TimerDelegate TimerEvent = null, bool bOnce = false )
    {
        if ( IsCheckableProtocol( eProtocolType ) )
        {
            // Overwrites the previous wait type without checking whether it was still pending. For
            // example, setting R_SHOP_BUY and then R_MAIL_LIST leaves only R_MAIL_LIST to be
            // cleared.
            m_PacketWaitType = eProtocolType;
            // The second argument is always 0.0f here, and TimerEvent defaults to null, so a
            // caller that omits it arms the timer with a null TimerEvent.
            m_PacketWaitTimer.Init( fCheckDelaySec, 0.0f, TimerEvent, bOnce );
        }
    }

    /// <summary>
    /// The argument is not compared directly with the recorded type. GetPairProtocol converts it
    /// first, so callers pass the counterpart type, not the type that was originally set.
    /// </summary>
    public void ClearDelayCheck( PROTOCAL_TYPE eProtocolType )
    {
        // Skips the mapping and comparison unless GetEndTime() returns a value above zero, which
        // is the only test this class uses for an armed timer.
        if ( 0.0f < m_PacketWaitTimer.GetEndTime() )
        {
            // For example, A_PAYMENT_END yields R_PAYMENT_END, A_MAIL_RECV_ITEM yields
            // R_MAIL_RECV, and a type with no entry yields PROTOCAL_BEGIN.
            PROTOCAL_TYPE eWaitProtocolType = GetPairProtocol( eProtocolType );
            // On a mismatch the timer keeps running, so a counterpart for some other type arriving
            // while a check is pending does not cancel it.
            if ( eWaitProtocolType == m_PacketWaitType )
            {
                // The parameterless Init resets the timer. m_PacketWaitType is left as it was, so
                // GetWaitPacket keeps returning the cleared type until the next accepted
                // SetPacketDelayCheck.
                m_PacketWaitTimer.Init();
            }
        }
    }

    /// <summary>
    /// Forwards to the timer's own Update; no other method here calls it after the timer is armed.
    /// </summary>
    public void Update()
    {
        m_PacketWaitTimer.Update();
    }

    /// <summary>
    /// Returns the last type accepted by SetPacketDelayCheck, whether or not its check has since
    /// been cleared. Before any accepted call it is the enum's default value.
    /// </summary>
    public PROTOCAL_TYPE GetWaitPacket()
    {
        return m_PacketWaitType;
    }

    /// <summary>
    /// Returns false for the listed types, which therefore never arm or replace a check, and true
    /// for everything else. A recorded type that GetPairProtocol never returns can only be cleared
    /// if it is PROTOCAL_BEGIN itself, because every unmapped argument maps to that value.
    /// </summary>
    bool IsCheckableProtocol( PROTOCAL_TYPE eProtocolType )
    {
        switch ( eProtocolType )
        {
            case PROTOCAL_TYPE.N_GAME_SCENE:
            case PROTOCAL_TYPE.R_ALIVE:
            case PROTOCAL_TYPE.R_PROTOCOL_STATE:
            case PROTOCAL_TYPE.R_GAMEACCOUNT_CREATE:
            case PROTOCAL_TYPE.R_GAMEACCOUNT_LOGIN:
            case PROTOCAL_TYPE.R_GAMEACCOUNT_VALIDTEAMNAME:
            case PROTOCAL_TYPE.R_GAMEACCOUNT_UPDATE_HIVE:
            case PROTOCAL_TYPE.R_GAMEACCOUNT_UPDATE_FACEBOOK:
            case PROTOCAL_TYPE.R_GAMEACCOUNT_BASEINFO:
            case PROTOCAL_TYPE.R_GAMEACCOUNT_TEAMINFO:
            case PROTOCAL_TYPE.R_GAMEACCOUNT_COUNTRY_UPDATE:
            case PROTOCAL_TYPE.NETCONNECT_RESULT:
            case PROTOCAL_TYPE.HEART_BEAT:
            case PROTOCAL_TYPE.N_TEAMINFO_TEAMRATING:
            case PROTOCAL_TYPE.N_TEAMINFO_TEAMDECK:
            case PROTOCAL_TYPE.R_USER_CONNECT:
            case PROTOCAL_TYPE.R_GAMEACCOUNT_LINKINFO:
            case PROTOCAL_TYPE.R_GAMEMODE_INFO:
            case PROTOCAL_TYPE.R_TICKET_REFILL:
            case PROTOCAL_TYPE.R_LEAGUE_UPDATE_ROSTER:
            case PROTOCAL_TYPE.N_LEAGUE_CHEET:
            case PROTOCAL_TYPE.R_XIGNCODE_COOKIE_CHECK:
                // Passing any of these types to SetPacketDelayCheck is a no-op, and a check
                // already running for another type stays in place.
                return false;
            default:
                // Any value not listed, including enum members added later, is treated as
                // checkable, so a new type gets a delay check unless it is added above.
                return true;
        }
    }

    /// <summary>
    /// Maps an incoming type to the recorded type it clears in ClearDelayCheck. Most entries pair
    /// an A_-prefixed type with the R_-prefixed type of the same suffix, and several entries map
    /// many-to-one.
    /// </summary>
    PROTOCAL_TYPE GetPairProtocol( PROTOCAL_TYPE eProtocolType )
    {
        switch ( eProtocolType )
        {
            case PROTOCAL_TYPE.A_GAMEACCOUNT_RECONNECT: return PROTOCAL_TYPE.R_GAMEACCOUNT_RECONNECT;
            case PROTOCAL_TYPE.A_GAMEACCOUNT_ATTENDANCE: return PROTOCAL_TYPE.R_GAMEACCOUNT_ATTENDANCE;
            case PROTOCAL_TYPE.A_GAMEACCOUNT_ATTENDANCE_EX: return PROTOCAL_TYPE.R_GAMEACCOUNT_ATTENDANCE_EX;
            // R_GAMEACCOUNT_COUNTRY_UPDATE is also in IsCheckableProtocol's exclusion list, so no
            // SetPacketDelayCheck call can record it as the wait type for this entry to match.
            case PROTOCAL_TYPE.A_GAMEACCOUNT_COUNTRY_UPDATE: return PROTOCAL_TYPE.R_GAMEACCOUNT_COUNTRY_UPDATE;
            case PROTOCAL_TYPE.A_GAMEACCOUNT_TEAM_DELETE: return PROTOCAL_TYPE.R_GAMEACCOUNT_TEAM_DELETE;
            case PROTOCAL_TYPE.A_GAMEACCOUNT_TEAM_UPDATE: return PROTOCAL_TYPE.R_GAMEACCOUNT_TEAM_UPDATE;

            case PROTOCAL_TYPE.A_PAYMENT_GOLD: return PROTOCAL_TYPE.R_PAYMENT_GOLD;
            case PROTOCAL_TYPE.A_PAYMENT_START: return PROTOCAL_TYPE.R_PAYMENT_START;
            case PROTOCAL_TYPE.A_PAYMENT_END: return PROTOCAL_TYPE.R_PAYMENT_END;

            case PROTOCAL_TYPE.A_ONETIME_SALES_LIST: return PROTOCAL_TYPE.R_ONETIME_SALES_LIST;
            case PROTOCAL_TYPE.A_ONETIME_SALES_BUY: return PROTOCAL_TYPE.R_ONETIME_SALES_BUY;
            case PROTOCAL_TYPE.A_STARPACKAGE_LIST: return PROTOCAL_TYPE.R_STARPACKAGE_LIST;

            case PROTOCAL_TYPE.A_FIXED_MONTHLY_GIFT_LIST: return PROTOCAL_TYPE.R_FIXED_MONTHLY_GIFT_LIST;
            case PROTOCAL_TYPE.A_FIXED_MONTHLY_GIFT_CHECK: return PROTOCAL_TYPE.R_FIXED_MONTHLY_GIFT_CHECK;
            case PROTOCAL_TYPE.A_FIXED_MONTHLY_GIFT_ADD_CHECK: return PROTOCAL_TYPE.R_FIXED_MONTHLY_GIFT_ADD_CHECK;

            // Both product-list types clear the same R_SHOP_PRODUCT_LIST wait, so either one
            // arriving ends a check set for that type.
            case PROTOCAL_TYPE.A_SHOP_NORMAL_PRODUCT_LIST: return PROTOCAL_TYPE.R_SHOP_PRODUCT_LIST;
            case PROTOCAL_TYPE.A_SHOP_PRIMIUM_PRODUCT_LIST: return PROTOCAL_TYPE.R_SHOP_PRODUCT_LIST;
            case PROTOCAL_TYPE.A_SHOP_BUY: return PROTOCAL_TYPE.R_SHOP_BUY;
            case PROTOCAL_TYPE.A_SHOP_LUCKYDIP_INFO: return PROTOCAL_TYPE.R_SHOP_LUCKYDIP_INFO;
            case PROTOCAL_TYPE.A_SHOP_LUCKYDIP_CHANGE: return PROTOCAL_TYPE.R_SHOP_LUCKYDIP_CHANGE;
            case PROTOCAL_TYPE.A_SHOP_LUCKYDIP_SELECT: return PROTOCAL_TYPE.R_SHOP_LUCKYDIP_SELECT;

            // The three random-box types share the single R_RANDOMBOX_OPEN wait.
            case PROTOCAL_TYPE.A_RANDOMBOX_PLAYERCARD: return PROTOCAL_TYPE.R_RANDOMBOX_OPEN;
            case PROTOCAL_TYPE.A_RANDOMBOX_COACHCARD: return PROTOCAL_TYPE.R_RANDOMBOX_OPEN;
            case PROTOCAL_TYPE.A_RANDOMBOX_ITEM: return PROTOCAL_TYPE.R_RANDOMBOX_OPEN;

            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_DELETE: return PROTOCAL_TYPE.R_TEAM_PLAYERCARD_DELETE;
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_LOCK: return PROTOCAL_TYPE.R_TEAM_PLAYERCARD_LOCK;
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_EQUIPUPDATE: return PROTOCAL_TYPE.R_TEAM_PLAYERCARD_EQUIPUPDATE;
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_UPDATE_SLOTINDEX: return PROTOCAL_TYPE.R_TEAM_PLAYERCARD_UPDATE_SLOTINDEX;
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_UPDATE_POSITION: return PROTOCAL_TYPE.R_TEAM_PLAYERCARD_UPDATE_POSITION;
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_OPTIMIZER: return PROTOCAL_TYPE.R_TEAM_PLAYERCARD_OPTIMIZER;
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_TRAINING: return PROTOCAL_TYPE.R_TEAM_PLAYERCARD_TRAINING;
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_ENCHANT: return PROTOCAL_TYPE.R_TEAM_PLAYERCARD_ENCHANT;
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_RANKUP: return PROTOCAL_TYPE.R_TEAM_PLAYERCARD_RANKUP;
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_TRADE: return PROTOCAL_TYPE.R_TEAM_PLAYERCARD_TRADE;
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_TRADE_AGREEMENT: return PROTOCAL_TYPE.R_TEAM_PLAYERCARD_TRADE_AGREEMENT;
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_USEITEM: return PROTOCAL_TYPE.R_TEAM_PLAYERCARD_USEITEM;
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_HIDDENSTAT: return PROTOCAL_TYPE.R_TEAM_PLAYERCARD_HIDDENSTAT;

            case PROTOCAL_TYPE.A_TEAM_COACHCARD_DELETE: return PROTOCAL_TYPE.R_TEAM_COACHCARD_DELETE;
            case PROTOCAL_TYPE.A_TEAM_COACHCARD_EQUIPUPDATE: return PROTOCAL_TYPE.R_TEAM_COACHCARD_EQUIPUPDATE;
            case PROTOCAL_TYPE.A_TEAM_COACHCARD_REUP: return PROTOCAL_TYPE.R_TEAM_COACHCARD_REUP;
            case PROTOCAL_TYPE.A_TEAM_COACHCARD_UPDATE_STAT: return PROTOCAL_TYPE.R_TEAM_COACHCARD_UPDATE_STAT;

            case PROTOCAL_TYPE.A_TEAMITEM_USEITEM: return PROTOCAL_TYPE.R_TEAMITEM_USEITEM;
            case PROTOCAL_TYPE.A_TEAMITEM_EQUIP: return PROTOCAL_TYPE.R_TEAMITEM_EQUIP;
            case PROTOCAL_TYPE.A_TEAMITEM_DELETE: return PROTOCAL_TYPE.R_TEAMITEM_DELETE;
            case PROTOCAL_TYPE.A_TEAMITEM_MIX: return PROTOCAL_TYPE.R_TEAMITEM_MIX;
            case PROTOCAL_TYPE.A_TEAMITEM_MIX_AGREEMENT: return PROTOCAL_TYPE.R_TEAMITEM_MIX_AGREEMENT;

            case PROTOCAL_TYPE.A_MISSION_COMPLETE: return PROTOCAL_TYPE.R_MISSION_COMPLETE;
            case PROTOCAL_TYPE.A_MISSION_DAILY_UPDATE: return PROTOCAL_TYPE.R_MISSION_DAILY_UPDATE;

            case PROTOCAL_TYPE.A_MAIL_LIST: return PROTOCAL_TYPE.R_MAIL_LIST;
            case PROTOCAL_TYPE.A_MAIL_DELETE: return PROTOCAL_TYPE.R_MAIL_DELETE;
            // The three single-item mail types share R_MAIL_RECV, while A_MAIL_RECV_ALL below
            // keeps its own R_MAIL_RECV_ALL pair.
            case PROTOCAL_TYPE.A_MAIL_RECV_PLAYERCARD: return PROTOCAL_TYPE.R_MAIL_RECV;
            case PROTOCAL_TYPE.A_MAIL_RECV_COACHCARD: return PROTOCAL_TYPE.R_MAIL_RECV;
            case PROTOCAL_TYPE.A_MAIL_RECV_ITEM: return PROTOCAL_TYPE.R_MAIL_RECV;
            case PROTOCAL_TYPE.A_MAIL_RECV_ALL: return PROTOCAL_TYPE.R_MAIL_RECV_ALL;
            // All three random-use mail types clear R_MAIL_USE_ITEM.
            case PROTOCAL_TYPE.A_MAIL_USE_RANDOM_PLAYERCARD: return PROTOCAL_TYPE.R_MAIL_USE_ITEM;
            case PROTOCAL_TYPE.A_MAIL_USE_RANDOM_COACHCARD: return PROTOCAL_TYPE.R_MAIL_USE_ITEM;
            case PROTOCAL_TYPE.A_MAIL_USE_RANDOM_ITEM: return PROTOCAL_TYPE.R_MAIL_USE_ITEM;

            case PROTOCAL_TYPE.A_DOUBLE_SPEED_PLAY: return PROTOCAL_TYPE.R_DOUBLE_SPEED_PLAY;

            case PROTOCAL_TYPE.A_LEAGUE_INFO: return PROTOCAL_TYPE.R_LEAGUE_INFO;
            case PROTOCAL_TYPE.A_LEAGUE_INFO_ROUND: return PROTOCAL_TYPE.R_LEAGUE_INFO_ROUND;
            // These two entries take E_-prefixed types rather than A_ ones, and both clear
            // R_LEAGUE_INFO_RECORD.
            case PROTOCAL_TYPE.E_LEAGUE_INFO_RECORD: return PROTOCAL_TYPE.R_LEAGUE_INFO_RECORD;
            case PROTOCAL_TYPE.E_LEAGUE_INFO_RECORD_EX: return PROTOCAL_TYPE.R_LEAGUE_INFO_RECORD;
            case PROTOCAL_TYPE.A_LEAGUE_START: return PROTOCAL_TYPE.R_LEAGUE_START;
            case PROTOCAL_TYPE.A_LEAGUE_END_CANCEL: return PROTOCAL_TYPE.R_LEAGUE_END_CANCEL;
            case PROTOCAL_TYPE.A_LEAGUE_END_PENNANTRACE: return PROTOCAL_TYPE.R_LEAGUE_END_PENNANTRACE;
            case PROTOCAL_TYPE.A_LEAGUE_END_POSTSEASON: return PROTOCAL_TYPE.R_LEAGUE_END_POSTSEASON;
            case PROTOCAL_TYPE.A_LEAGUE_ADVANCE_POSTSEASON: return PROTOCAL_TYPE.R_LEAGUE_ADVANCE_POSTSEASON;
            case PROTOCAL_TYPE.A_LEAGUE_POSTSEASON_PLAYER_RESULT: return PROTOCAL_TYPE.R_LEAGUE_POSTSEASON_PLAYER_RESULT;

            case PROTOCAL_TYPE.A_LEAGUE_GAME_START: return PROTOCAL_TYPE.R_LEAGUE_GAME_START;
            case PROTOCAL_TYPE.A_LEAGUE_GAME_RESULT: return PROTOCAL_TYPE.R_LEAGUE_GAME_RESULT;
            case PROTOCAL_TYPE.A_LEAGUE_GAME_PLAYER_RESULT: return PROTOCAL_TYPE.R_LEAGUE_GAME_PLAYER_RESULT;
            case PROTOCAL_TYPE.A_LEAGUE_GAME_END: return PROTOCAL_TYPE.R_LEAGUE_GAME_END;
            case PROTOCAL_TYPE.A_LEAGUE_GAME_REWARD: return PROTOCAL_TYPE.R_LEAGUE_GAME_REWARD;
            case PROTOCAL_TYPE.A_LEAGUE_GAME_REMATCH: return PROTOCAL_TYPE.R_LEAGUE_GAME_REMATCH;
            case PROTOCAL_TYPE.A_LEAGUE_GAME_RESET: return PROTOCAL_TYPE.R_LEAGUE_GAME_RESET;
            case PROTOCAL_TYPE.A_LEAGUE_GAME_BROADCAST: return PROTOCAL_TYPE.R_LEAGUE_GAME_BROADCAST;
            case PROTOCAL_TYPE.A_LEAGUE_GAME_PLAYER_MANAGEMENT: return PROTOCAL_TYPE.R_LEAGUE_GAME_PLAYER_MANAGEMENT;
            case PROTOCAL_TYPE.A_LEAGUE_REST_PLAYER_RESULT: return PROTOCAL_TYPE.R_LEAGUE_REST_PLAYER_RESULT;
            case PROTOCAL_TYPE.A_LEAGUE_REST: return PROTOCAL_TYPE.R_LEAGUE_REST;
            case PROTOCAL_TYPE.A_LEAGUE_ALLSTAR_HRDERBY_END: return PROTOCAL_TYPE.R_LEAGUE_ALLSTAR_HRDERBY_END;
            case PROTOCAL_TYPE.A_LEAGUE_ALLSTAR_GAME_END: return PROTOCAL_TYPE.R_LEAGUE_ALLSTAR_GAME_END;
            case PROTOCAL_TYPE.A_LEAGUE_ACHIEVEMENT_LIST: return PROTOCAL_TYPE.R_LEAGUE_ACHIEVEMENT_LIST;
            case PROTOCAL_TYPE.A_LEAGUE_ACHIEVEMENT_REWARD: return PROTOCAL_TYPE.R_LEAGUE_ACHIEVEMENT_REWARD;

            case PROTOCAL_TYPE.A_BATTLE_MYINFO: return PROTOCAL_TYPE.R_BATTLE_MYINFO;
            case PROTOCAL_TYPE.A_BATTLE_RANKING: return PROTOCAL_TYPE.R_BATTLE_RANKING;
            case PROTOCAL_TYPE.A_BATTLE_HISTORY: return PROTOCAL_TYPE.R_BATTLE_HISTORY;
            case PROTOCAL_TYPE.A_BATTLE_ENEMY_SEARCH: return PROTOCAL_TYPE.R_BATTLE_ENEMY_SEARCH;
            case PROTOCAL_TYPE.A_BATTLE_ENEMY_LINEUP: return PROTOCAL_TYPE.R_BATTLE_ENEMY_LINEUP;
            case PROTOCAL_TYPE.A_BATTLE_GAME_START: return PROTOCAL_TYPE.R_BATTLE_GAME_START;
            case PROTOCAL_TYPE.A_BATTLE_GAME_END: return PROTOCAL_TYPE.R_BATTLE_GAME_END;
            case PROTOCAL_TYPE.A_BATTLE_GAME_ENTRANCE: return PROTOCAL_TYPE.R_BATTLE_GAME_ENTRANCE;
            case PROTOCAL_TYPE.A_BATTLE_GAME_RESET: return PROTOCAL_TYPE.R_BATTLE_GAME_RESET;
            case PROTOCAL_TYPE.A_BATTLE_ACHIEVEMENT_LIST: return PROTOCAL_TYPE.R_BATTLE_ACHIEVEMENT_LIST;
            case PROTOCAL_TYPE.A_BATTLE_ACHIEVEMENT_REWARD: return PROTOCAL_TYPE.R_BATTLE_ACHIEVEMENT_REWARD;

            case PROTOCAL_TYPE.A_MATCHDAY_MYINFO: return PROTOCAL_TYPE.R_MATCHDAY_MYINFO;
            case PROTOCAL_TYPE.A_MATCHDAY_RANKINGLIST: return PROTOCAL_TYPE.R_MATCHDAY_RANKINGLIST;
            case PROTOCAL_TYPE.A_MATCHDAY_GAME_START: return PROTOCAL_TYPE.R_MATCHDAY_GAME_START;
            case PROTOCAL_TYPE.A_MATCHDAY_GAME_END: return PROTOCAL_TYPE.R_MATCHDAY_GAME_END;
            case PROTOCAL_TYPE.A_MATCHDAY_ENEMY_LINEUP: return PROTOCAL_TYPE.R_MATCHDAY_ENEMY_LINEUP;
            case PROTOCAL_TYPE.A_MATCHDAY_ENTRANCE: return PROTOCAL_TYPE.R_MATCHDAY_ENTRANCE;

            case PROTOCAL_TYPE.A_FA_INFO: return PROTOCAL_TYPE.R_FA_INFO;
            case PROTOCAL_TYPE.A_FA_MYINFO: return PROTOCAL_TYPE.R_FA_MYINFO;
            case PROTOCAL_TYPE.A_FA_BID_PREP: return PROTOCAL_TYPE.R_FA_BID_PREP;
            case PROTOCAL_TYPE.A_FA_BID: return PROTOCAL_TYPE.R_FA_BID;
            case PROTOCAL_TYPE.A_FA_NEGOTIATION: return PROTOCAL_TYPE.R_FA_NEGOTIATION;
            case PROTOCAL_TYPE.A_FA_RESULT: return PROTOCAL_TYPE.R_FA_RESULT;

            case PROTOCAL_TYPE.A_COLLECTION_LIST: return PROTOCAL_TYPE.R_COLLECTION_LIST;
            case PROTOCAL_TYPE.A_COLLECTION_ACQUIRE: return PROTOCAL_TYPE.R_COLLECTION_ACQUIRE;
            case PROTOCAL_TYPE.A_COLLECTION_COMPLETE: return PROTOCAL_TYPE.R_COLLECTION_COMPLETE;

            case PROTOCAL_TYPE.A_TUTORIAL_COMPLETE: return PROTOCAL_TYPE.R_TUTORIAL_COMPLETE;

            case PROTOCAL_TYPE.A_GOLDENBALL_INFO: return PROTOCAL_TYPE.R_GOLDENBALL_INFO;
            case PROTOCAL_TYPE.A_GOLDENBALL_CHANGE: return PROTOCAL_TYPE.R_GOLDENBALL_CHANGE;
            case PROTOCAL_TYPE.A_GOLDENBALL_TRIGGER: return PROTOCAL_TYPE.R_GOLDENBALL_TRIGGER;

            case PROTOCAL_TYPE.A_FRIEND_LIST: return PROTOCAL_TYPE.R_FRIEND_LIST;
            case PROTOCAL_TYPE.A_FRIEND_RECOMMEND_LIST: return PROTOCAL_TYPE.R_FRIEND_RECOMMEND_LIST;
            case PROTOCAL_TYPE.A_FRIEND_INFO: return PROTOCAL_TYPE.R_FRIEND_INFO;
            case PROTOCAL_TYPE.A_FRIEND_SEARCH: return PROTOCAL_TYPE.R_FRIEND_SEARCH;
            case PROTOCAL_TYPE.A_FRIEND_REQUEST_HIVE: return PROTOCAL_TYPE.R_FRIEND_REQUEST_HIVE;
            case PROTOCAL_TYPE.A_FRIEND_REQUEST: return PROTOCAL_TYPE.R_FRIEND_REQUEST;
            case PROTOCAL_TYPE.A_FRIEND_ACCEPT: return PROTOCAL_TYPE.R_FRIEND_ACCEPT;
            case PROTOCAL_TYPE.A_FRIEND_DELETE: return PROTOCAL_TYPE.R_FRIEND_DELETE;
            case PROTOCAL_TYPE.A_FRIEND_LINEUP: return PROTOCAL_TYPE.R_FRIEND_LINEUP;
            case PROTOCAL_TYPE.A_FRIEND_POINT_SEND: return PROTOCAL_TYPE.R_FRIEND_POINT_SEND;
            case PROTOCAL_TYPE.A_FRIEND_POINT_RECV: return PROTOCAL_TYPE.R_FRIEND_POINT_RECV;
            case PROTOCAL_TYPE.A_FRIEND_POINT_ALL_SEND: return PROTOCAL_TYPE.R_FRIEND_POINT_ALL_SEND;
            case PROTOCAL_TYPE.A_FRIEND_POINT_ALL_RECV: return PROTOCAL_TYPE.R_FRIEND_POINT_ALL_RECV;
            case PROTOCAL_TYPE.A_FRIEND_REQUEST_FACEBOOK: return PROTOCAL_TYPE.R_FRIEND_REQUEST_FACEBOOK;
            
            // A new pairing needs a new case here. Without one, ClearDelayCheck cannot match that
            // type's check.
            case PROTOCAL_TYPE.A_VIP_UPDATE: return PROTOCAL_TYPE.R_VIP_UPDATE;
            
        }
        
        // Fallback for unlisted types. It makes ClearDelayCheck compare against a value that
        // matches only when PROTOCAL_BEGIN itself was recorded, which IsCheckableProtocol allows.
        return PROTOCAL_TYPE.PROTOCAL_BEGIN;
    }
};
