/*
 * Drives the battle-mode lobby's traffic with the game server and keeps three copies of the
 * season, daily and match counters in step: the mirrors on this object, the values on the scene
 * manager, and the stored BattleModeData. Each Request_ method turns on the loading UI and writes
 * one packet through the scene manager's net writer. OnReceiveServerMessage sends each reply to a
 * Receive_ method, which reads fields in a fixed order. The main chain runs Receive_MyInfo, then
 * Control_CheckSeasonAndMatch, then either a game reset or an enemy search, then
 * Control_CheckDaily; the enemy search may loop back to MyInfo, or else build the lobby UI and ask
 * Hive for profile images, which come back through Control_HiveInfoCallBack. The flags m_GameReset
 * and m_InitPopUp carry decisions from one reply to the next.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Has no connection of its own: every read and write goes through m_SceneManager.m_NetManager, so
/// Initialize must run before any Request_ or Receive_ method is called.
/// </summary>
public class BattleModeLobbyNetwork
{
    /// <summary>
    /// Stays null until Initialize sets it; almost every method dereferences it.
    /// </summary>
    BattleModeLobbySceneManager m_SceneManager = null;

    public BattleModeLobbyNetwork()
    {
    }

    /// <summary>
    /// Set to true when an enemy-search reply returns result 1 or a play-ball reply returns result
    /// 2. Nothing in this class sets it back to false.
    /// </summary>
    public bool m_DBBlock
    {
        get;
        set;
    }

    /// <summary>
    /// Raised by Control_CheckSeasonAndMatch when the stored match ID differs from a non-zero
    /// server match ID. Receive_MyInfo then sends a reset request instead of an enemy search, and
    /// Receive_GameReset clears the flag when the reset succeeds.
    /// </summary>
    public bool m_GameReset
    {
        get;
        set;
    }

    /// <summary>
    /// Last season count accepted from the server. It is written back into stored battle data after
    /// Control_InitDataAndDB, so a wipe caused by a daily or match change keeps the season.
    /// </summary>
    public int m_SeasonCount
    {
        get;
        set;
    }

    /// <summary>
    /// Last match ID accepted from the server, used the same way to restore stored data after a
    /// wipe that season or daily changes cause.
    /// </summary>
    public int m_MatchID
    {
        get;
        set;
    }

    /// <summary>
    /// Last daily count accepted in Control_CheckDaily, written back into stored data after wipes
    /// that season or match changes cause.
    /// </summary>
    public int m_DailyCount
    {
        get;
        set;
    }

    /// <summary>
    /// Asks for a one-time notice popup after the lobby has been built. The check methods set it
    /// when they wipe stored data, and Receive_EnemySearch consumes it.
    /// </summary>
    public bool m_InitPopUp
    {
        get;
        set;
    }

    /// <summary>
    /// All mirrors start at zero and all flags at false. The game-scene notice is sent at once, so
    /// the scene manager's net manager must already be usable when this runs.
    /// </summary>
    public void Initialize(BattleModeLobbySceneManager nSceneManager)
    {
        m_SceneManager = nSceneManager;
        m_DBBlock = false;
        m_GameReset = false;
        m_SeasonCount = 0;
        m_MatchID = 0;
        m_DailyCount = 0;
        m_InitPopUp = false;
        // Runs last, after the fields have been reset, so no reply can see stale flags from an
        // earlier session.
        Notice_GameScene();
    }

    /// <summary>
    /// Sends a one-byte payload. It has no matching Receive_ method in this class.
    /// </summary>
    public void Notice_GameScene()
    {
        m_SceneManager.m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        m_SceneManager.m_NetManager.Write.Serialize((byte)8);
        m_SceneManager.m_NetManager.Write.SerializeEnd();
    }

    /// <summary>
    /// Shared fallback for result codes that no branch handles. The popup body appends the raw
    /// numeric code, and dismissing it calls the scene manager's Key_Error handler. It does not
    /// hide the loading UI, so each caller hides it where needed.
    /// </summary>
    void Control_NetworkException(int nErrorCode)
    {
        GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
                         BCommonStringTBL.GetStringG(1090501u),
        BCommonStringTBL.GetStringG(220508u) + "\n" +
        BCommonStringTBL.GetStringG(1090501u) + " = " + nErrorCode.ToString(),
                        true, new UIEventListener.VoidDelegate(m_SceneManager.Key_Error), null, string.Empty));
    }

    /// <summary>
    /// Must run after Receive_MyInfo has stored the server's season and match ID on the scene
    /// manager. Returns true if stored battle data was wiped in either the season step or the match
    /// step; Receive_MyInfo then fills team info from the live team instead of the stored snapshot.
    /// </summary>
    bool Control_CheckSeasonAndMatch()
    {
        bool isLocalClear = false;

        // A stored season of zero is handled like a mismatch, so the first lobby visit always
        // starts from freshly initialised data.
        if ((GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_SeasonCount == 0) ||
            (GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_SeasonCount != m_SceneManager.m_SeasonCount))
        {
            // Wipes stored data, then writes back the mirrored match ID and daily count, so those
            // two fields keep the last values this object accepted.
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.Control_InitDataAndDB();
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MatchID = m_MatchID;
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_DailyCount = m_DailyCount;
            isLocalClear = true;

            // The popup flag depends on the season count as read from stored data after
            // Control_InitDataAndDB has run, not on its value before the wipe.
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_SeasonCount != 0)
            {
                m_InitPopUp = true;
            }
        }

        // Runs on every call, wiped or not, so after this line stored data and the mirror both
        // hold the server season.
        GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_SeasonCount = m_SceneManager.m_SeasonCount;
        m_SeasonCount = m_SceneManager.m_SeasonCount;

        // A server match ID of zero means stored data is wiped, season and daily are kept, and the
        // stored match ID becomes 0. No reset is requested and no popup is flagged.
        if (m_SceneManager.m_MyInfo.m_MatchID == 0)
        {
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.Control_InitDataAndDB();
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_SeasonCount = m_SeasonCount;
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_DailyCount = m_DailyCount;
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MatchID = m_SceneManager.m_MyInfo.m_MatchID;
            isLocalClear = true;
        }
        else if (GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MatchID != m_SceneManager.m_MyInfo.m_MatchID)
        {
            // Server and stored match IDs are both non-zero but differ. Example: stored 57, server
            // 60. Data is wiped, the scene manager's match ID is forced to 0, and both m_GameReset
            // and m_InitPopUp are raised, so Receive_MyInfo sends Request_GameReset.
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.Control_InitDataAndDB();
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_SeasonCount = m_SeasonCount;
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_DailyCount = m_DailyCount;
            m_SceneManager.m_MyInfo.m_MatchID = 0;
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MatchID = m_SceneManager.m_MyInfo.m_MatchID;
            isLocalClear = true;

            m_GameReset = true;
            m_InitPopUp = true;
        }

        // Final sync: stored data and the mirror take the scene manager's match ID, which is
        // already 0 after either wiping branch.
        GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MatchID = m_SceneManager.m_MyInfo.m_MatchID;
        m_MatchID = m_SceneManager.m_MyInfo.m_MatchID;

        // The scene manager's buffer is cleared once for any wipe done above, not once per step.
        if (isLocalClear)
        {
            m_SceneManager.Control_ClearBuffer();
        }

        return isLocalClear;
    }

    /// <summary>
    /// Works like the season check but for the daily counter. It runs from Receive_EnemySearch
    /// after that reply has set the scene manager's daily count. Example: stored 2, server 3. Data
    /// is wiped, season and match are restored from the mirrors, and true is returned, which makes
    /// Receive_EnemySearch request MyInfo again instead of building the UI.
    /// </summary>
    bool Control_CheckDaily()
    {
        bool isLocalClear = false;

        if (GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_DailyCount != m_SceneManager.m_DailyCount)
        {
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.Control_InitDataAndDB();
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_SeasonCount = m_SeasonCount;
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MatchID = m_MatchID;
            isLocalClear = true;

            // As in the season check, this tests the daily count still in stored data after the
            // wipe has run.
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_DailyCount != 0)
            {
                m_InitPopUp = true;
            }
        }

        // Runs whether or not data was wiped, so stored data and the mirror always end at the
        // server's daily count.
        GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_DailyCount = m_SceneManager.m_DailyCount;
        m_DailyCount = m_SceneManager.m_DailyCount;

        if (isLocalClear)
        {
            m_SceneManager.Control_ClearBuffer();
        }

        return isLocalClear;
    }

    /// <summary>
    /// Applies only when stored battle data passes Control_CheckData. The saved opponent game ID
    /// must then appear among the users the latest enemy search just returned. If it does not, data
    /// is wiped and a game reset is sent. Returns true only in that case, which stops
    /// Receive_EnemySearch from showing its notice popup.
    /// </summary>
    bool Control_CheckContinueBattleData()
    {
        bool isLocalClear = false;
        bool isExistThisServer = false;
        
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.Control_CheckData())
        {
            for (int i = 0; i < m_SceneManager.m_BattleUserInfoList.Count; ++i)
            {
                if (GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserGameID == m_SceneManager.m_BattleUserInfoList[i].m_GameID)
                {
                    isExistThisServer = true;
                    // Setting i to Count ends the loop after the first match.
                    i = m_SceneManager.m_BattleUserInfoList.Count;
                }
            }

            if (!isExistThisServer)
            {
                isLocalClear = true;
                m_SceneManager.Control_ClearBuffer();
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.Control_InitDataAndDB();
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_SeasonCount = m_SeasonCount;
                // Here the match ID moves from stored data into the mirror, while season and daily
                // move from the mirrors into stored data.
                m_MatchID = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MatchID;
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_DailyCount = m_DailyCount;
                // The reset reply then starts a new enemy search through Receive_GameReset, which
                // runs the whole lobby build again.
                Request_GameReset();
                Debug.LogError(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>Exist Continue BattleData :: Not BattleUser");
            }
        }

        return isLocalClear;
    }

    /// <summary>
    /// Passed to HiveManager.GetUserInfo at the end of a successful enemy search. It copies profile
    /// image URLs, matched by vid, onto the player's own info and the battle user list, then
    /// refreshes the photos for the screen on view. A null list is ignored, and bottom menus other
    /// than BattleLobby and Top50 get no update.
    /// </summary>
    public void Control_HiveInfoCallBack(List<HiveUserData> nHiveUserDataList)
    {
        if (nHiveUserDataList == null) return;

        if (m_SceneManager.m_BottomMenu == eBattleBottomMenu.BattleLobby)
        {
            // Looks up the player's own entry first; setting i to Count stops the loop at the
            // first vid that matches.
            for (int i = 0; i < nHiveUserDataList.Count; ++i)
            {
                if (m_SceneManager.m_MyInfo.m_HiveVID == nHiveUserDataList[i].vid)
                {
                    m_SceneManager.m_MyInfo.m_HiveProfileImageUrl = nHiveUserDataList[i].profileImageUrl;
                    i = nHiveUserDataList.Count;
                }
            }

            m_SceneManager.m_MainUi.m_BattleModeLobbyUI.Control_PhotoRefresh();

            // Nested lookup. For each Hive entry, the inner loop stops at the first battle user
            // whose vid matches, so if two users share a vid only the first gets the URL.
            for (int i = 0; i < nHiveUserDataList.Count; ++i)
            {
                for (int j = 0; j < m_SceneManager.m_BattleUserInfoList.Count; ++j)
                {
                    if (m_SceneManager.m_BattleUserInfoList[j].m_HiveVID == nHiveUserDataList[i].vid)
                    {
                        m_SceneManager.m_BattleUserInfoList[j].m_HiveProfileImageUrl = nHiveUserDataList[i].profileImageUrl;
                        j = m_SceneManager.m_BattleUserInfoList.Count;
                    }
                }
            }

            // Refreshes only the list for the active top menu. Other top-menu values leave the
            // lists unrefreshed, though the player's own photo was refreshed above.
            switch (m_SceneManager.m_TopMenu)
            {
                case eBattleTopMenu.BattleTeam:
                    m_SceneManager.m_MainUi.m_BattleModeLobbyUI.Control_BattleTeamListPhotoRefresh();
                    break;
                case eBattleTopMenu.Rank:
                    m_SceneManager.m_MainUi.m_BattleModeLobbyUI.Control_RankListPhotoRefresh();
                    break;
                case eBattleTopMenu.Record:
                    m_SceneManager.m_MainUi.m_BattleModeLobbyUI.Control_RecordkListPhotoRefresh();
                    break;
            }
        }
        else if (m_SceneManager.m_BottomMenu == eBattleBottomMenu.Top50)
        {
            // The Top50 view updates only list entries; the player's own profile URL is not
            // touched on this path.
            for (int i = 0; i < nHiveUserDataList.Count; ++i)
            {
                for (int j = 0; j < m_SceneManager.m_BattleUserInfoList.Count; ++j)
                {
                    if (m_SceneManager.m_BattleUserInfoList[j].m_HiveVID == nHiveUserDataList[i].vid)
                    {
                        m_SceneManager.m_BattleUserInfoList[j].m_HiveProfileImageUrl = nHiveUserDataList[i].profileImageUrl;
                        j = m_SceneManager.m_BattleUserInfoList.Count;
                    }
                }
            }

            m_SceneManager.m_MainUi.m_TopUI.Control_TopListPhotoRefresh();
        }
    }

    /// <summary>
    /// Sends an empty request. Receive_MyInfo does not hide the loading UI; it chains into a reset
    /// or enemy-search request, and that reply hides it.
    /// </summary>
    public void Request_MyInfo()
    {
        GameUI.ActiveLoadingUI(true);

        m_SceneManager.m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_MYINFO);
        m_SceneManager.m_NetManager.Write.SerializeEnd();
    }

    /// <summary>
    /// Payload is the mode cast to a byte, then the price as Int32. The lobby's own calls in this
    /// class always pass TopRanker1 and 0.
    /// </summary>
    public void Request_EnemySearch(eBattleModeLobby nFree, int nPrice)
    {
        GameUI.ActiveLoadingUI(true);

        m_SceneManager.m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_ENEMY_SEARCH);
        m_SceneManager.m_NetManager.Write.Serialize((byte)nFree);
        m_SceneManager.m_NetManager.Write.Serialize(nPrice);
        m_SceneManager.m_NetManager.Write.SerializeEnd();
    }

    public void Request_Rank()
    {
        GameUI.ActiveLoadingUI(true);

        m_SceneManager.m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_RANKING);
        // The rank type comes from the scene manager and is cast to a byte, so it must fit in
        // 0–255.
        m_SceneManager.m_NetManager.Write.Serialize((byte)m_SceneManager.m_RequestRankType);
        m_SceneManager.m_NetManager.Write.SerializeEnd();
    }

    /// <summary>
    /// Sends an empty request; Receive_History reads the reply into the shared m_UserInfoList.
    /// </summary>
    public void Request_History()
    {
        GameUI.ActiveLoadingUI(true);

        m_SceneManager.m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_HISTORY);
        m_SceneManager.m_NetManager.Write.SerializeEnd();
    }

    /// <summary>
    /// Sends an empty request; the reply, handled by Receive_Week, also moves the UI to the current
    /// menus.
    /// </summary>
    public void Request_Week()
    {
        GameUI.ActiveLoadingUI(true);

        m_SceneManager.m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_ACHIEVEMENT_LIST);
        m_SceneManager.m_NetManager.Write.SerializeEnd();
    }

    /// <summary>
    /// The season is sent as Int16, the reward ID as a byte, and the index as a 1-based Int32. A UI
    /// index of 0 goes out as 1, and Receive_WeekReward subtracts 1 to get back to the array slot.
    /// </summary>
    public void Request_WeekReward(int nIndex)
    {
        GameUI.ActiveLoadingUI(true);

        m_SceneManager.m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_ACHIEVEMENT_REWARD);
        m_SceneManager.m_NetManager.Write.Serialize((Int16)m_SceneManager.m_SeasonCount);
        m_SceneManager.m_NetManager.Write.Serialize((byte)m_SceneManager.m_MyInfo.m_WeekRewardID);
        m_SceneManager.m_NetManager.Write.Serialize(nIndex + 1);
        m_SceneManager.m_NetManager.Write.SerializeEnd();
    }

    /// <summary>
    /// nGameID picks the user whose lineup is wanted. Receive_LineUp stores the reply on
    /// m_RequestUserInfo, so that object should already describe the same user.
    /// </summary>
    public void Request_LineUp(int nGameID)
    {
        GameUI.ActiveLoadingUI(true);

        m_SceneManager.m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_ENEMY_LINEUP);
        m_SceneManager.m_NetManager.Write.Serialize(nGameID);
        m_SceneManager.m_NetManager.Write.SerializeEnd();
    }

    /// <summary>
    /// Called from Receive_MyInfo when m_GameReset is set, and from Control_CheckContinueBattleData
    /// when the saved opponent is missing.
    /// </summary>
    public void Request_GameReset()
    {
        GameUI.ActiveLoadingUI(true);

        m_SceneManager.m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_GAME_RESET);
        m_SceneManager.m_NetManager.Write.SerializeEnd();
    }

    /// <summary>
    /// Sends the season as Int16, the daily count as a byte and the opponent's game ID from
    /// m_RequestUserInfo. A daily count above 255 would be truncated on the wire.
    /// </summary>
    public void Request_PlayBall()
    {
        GameUI.ActiveLoadingUI(true);

        m_SceneManager.m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_GAME_START);
        m_SceneManager.m_NetManager.Write.Serialize((Int16)m_SceneManager.m_SeasonCount);
        m_SceneManager.m_NetManager.Write.Serialize((byte)m_SceneManager.m_DailyCount);
        m_SceneManager.m_NetManager.Write.Serialize(m_SceneManager.m_RequestUserInfo.m_GameID);
        m_SceneManager.m_NetManager.Write.SerializeEnd();
    }

    /// <summary>
    /// Each Receive_ method reads its payload from m_NetManager.Read in a fixed order that must
    /// match the server layout field for field. Packet types not listed here are ignored.
    /// </summary>
    public void OnReceiveServerMessage(PROTOCAL_TYPE nType)
    {
        switch (nType)
        {
            case PROTOCAL_TYPE.A_BATTLE_MYINFO:
                Receive_MyInfo();
                break;
            case PROTOCAL_TYPE.A_BATTLE_ENEMY_SEARCH:
                Receive_EnemySearch();
                break;
            case PROTOCAL_TYPE.A_BATTLE_RANKING:
                Receive_Rank();
                break;
            case PROTOCAL_TYPE.A_BATTLE_HISTORY:
                Receive_History();
                break;
            case PROTOCAL_TYPE.A_BATTLE_ACHIEVEMENT_LIST:
                Receive_Week();
                break;
            case PROTOCAL_TYPE.A_BATTLE_ACHIEVEMENT_REWARD:
                Receive_WeekReward();
                break;
            case PROTOCAL_TYPE.A_BATTLE_ENEMY_LINEUP:
                Receive_LineUp();
                break;
            case PROTOCAL_TYPE.A_BATTLE_GAME_RESET:
                Receive_GameReset();
                break;
            case PROTOCAL_TYPE.A_BATTLE_GAME_START:
                Receive_PlayBall();
                break;
            case PROTOCAL_TYPE.E_BATTLE_REWARD_DAILY:
                Receive_DailyReward();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The first three fields go to the scene manager and the rest to the player's own info. The
    /// in-game count read here then drives the cost calculation below.
    /// </summary>
    void Receive_MyInfo()
    {
        m_SceneManager.m_SeasonCount = m_SceneManager.m_NetManager.Read.ReadInt16();
        m_SceneManager.m_SeasonRemainTime = m_SceneManager.m_NetManager.Read.ReadInt32();
        m_SceneManager.m_DailyRemainTime = m_SceneManager.m_NetManager.Read.ReadInt32();

        m_SceneManager.m_MyInfo.m_WinCount = m_SceneManager.m_NetManager.Read.ReadInt32();
        m_SceneManager.m_MyInfo.m_LoseCount = m_SceneManager.m_NetManager.Read.ReadInt32();
        m_SceneManager.m_MyInfo.m_WinStreak = m_SceneManager.m_NetManager.Read.ReadInt32();
        m_SceneManager.m_MyInfo.m_Score = m_SceneManager.m_NetManager.Read.ReadInt32();
        m_SceneManager.m_MyInfo.m_Rank = m_SceneManager.m_NetManager.Read.ReadInt32();
        m_SceneManager.m_MyInfo.m_Grade = m_SceneManager.m_NetManager.Read.ReadByte();
        m_SceneManager.m_MyInfo.m_MatchID = m_SceneManager.m_NetManager.Read.ReadInt32();
        m_SceneManager.m_MyInfo.m_MatchGetScore = m_SceneManager.m_NetManager.Read.ReadInt32();
        m_SceneManager.m_MyInfo.m_MatchEnemyGameID = m_SceneManager.m_NetManager.Read.ReadInt32();
        m_SceneManager.m_MyInfo.m_MatchEnemyScore = m_SceneManager.m_NetManager.Read.ReadInt32(); 
        // Cost tiers: count 0 uses FIRST_GOLD, count 1 uses SECOND_GOLD, and any higher count uses
        // SECOND + count × INCREASE × SECOND. Example: SECOND 100, INCREASE 1 and count 3 give 100
        // + 3 × 1 × 100 = 400.
        GlobalData.GetLevelManager().m_BattleModeInGameCount = m_SceneManager.m_NetManager.Read.ReadByte();
        if (GlobalData.GetLevelManager().m_BattleModeInGameCount == 0)
        {
            GlobalData.GetLevelManager().m_BattleModeInGameCost = (int)BBattleModeCommonTBL.GetData(E_BATTLE_COMMON_DATA.eBCD_INTERVENTION_FIRST_GOLD);
        }
        else if (GlobalData.GetLevelManager().m_BattleModeInGameCount == 1)
        {
            GlobalData.GetLevelManager().m_BattleModeInGameCost = (int)BBattleModeCommonTBL.GetData(E_BATTLE_COMMON_DATA.eBCD_INTERVENTION_SECOND_GOLD);
        }
        else
        {
            GlobalData.GetLevelManager().m_BattleModeInGameCost =
                (int)BBattleModeCommonTBL.GetData(E_BATTLE_COMMON_DATA.eBCD_INTERVENTION_SECOND_GOLD) + 
                (GlobalData.GetLevelManager().m_BattleModeInGameCount *
                 (int)BBattleModeCommonTBL.GetData(E_BATTLE_COMMON_DATA.eBCD_INTERVENTION_INCREASE_GOLD) *
                (int)BBattleModeCommonTBL.GetData(E_BATTLE_COMMON_DATA.eBCD_INTERVENTION_SECOND_GOLD));
        }

        // The cap applies after every tier. With the example above and INCREASE_GOLD_MAX of 300,
        // the cost becomes 300.
        if (GlobalData.GetLevelManager().m_BattleModeInGameCost >= (int)BBattleModeCommonTBL.GetData(E_BATTLE_COMMON_DATA.eBCD_INTERVENTION_INCREASE_GOLD_MAX))
        {
            GlobalData.GetLevelManager().m_BattleModeInGameCost = (int)BBattleModeCommonTBL.GetData(E_BATTLE_COMMON_DATA.eBCD_INTERVENTION_INCREASE_GOLD_MAX);
        }

        // True means stored data was just wiped, so team info is taken from the live team and
        // staff. False means the snapshot saved in stored battle data is restored instead.
        if (Control_CheckSeasonAndMatch())
        {
            m_SceneManager.m_MyInfo.m_TeamID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
            m_SceneManager.m_MyInfo.m_TeamRate = (int)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.GetAvg();

            m_SceneManager.m_MyInfo.m_TeamDeck = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
            m_SceneManager.m_MyInfo.m_UniformItem = (int)GameRule.GetEquipUniformItemID();

            m_SceneManager.m_MyInfo.m_SupervisionID = (int)GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetEqipStaffCard().GetCardID();
            m_SceneManager.m_MyInfo.m_SupervisionAddState = GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetEqipStaffCard().GetAddStatArray();
        }
        else
        {
            m_SceneManager.m_MyInfo.m_TeamID = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyTeamID;
            m_SceneManager.m_MyInfo.m_TeamRate = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyTeamRate;

            m_SceneManager.m_MyInfo.m_TeamDeck = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyTeamDeck;
            m_SceneManager.m_MyInfo.m_UniformItem = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyUniformItem;

            m_SceneManager.m_MyInfo.m_SupervisionID = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MySupervisionID;

            // Copies element by element into the existing array. The loop length comes from the
            // player's own array, so the stored array must be at least as long.
            for (int i = 0; i < m_SceneManager.m_MyInfo.m_SupervisionAddState.Length; ++i)
            {
                m_SceneManager.m_MyInfo.m_SupervisionAddState[i] = GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MySupervisionAddState[i];
            }
        }

        // Identity fields always come from live personal data, whichever branch ran above.
        m_SceneManager.m_MyInfo.m_GameID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nGameIndex;
        m_SceneManager.m_MyInfo.m_Country = (E_COUNTRY_CODE)GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nCountry;
        m_SceneManager.m_MyInfo.m_TeamName = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName;
        m_SceneManager.m_MyInfo.m_HiveVID = HiveManager.GetHiveVID();

        // m_GameReset may have been raised by Control_CheckSeasonAndMatch just above, so this
        // check must stay after that call.
        if (m_GameReset)
        {
            Request_GameReset();
        }
        else
        {
            Request_EnemySearch(eBattleModeLobby.TopRanker1, 0);
        }
    }

    /// <summary>
    /// Result byte: 0 builds the lobby, 1 shows the block popup and sets m_DBBlock, and any other
    /// value shows the error popup. GameLoadingUI is destroyed on every path.
    /// </summary>
    void Receive_EnemySearch()
    {
        int nSucessResult = m_SceneManager.m_NetManager.Read.ReadByte();

        BattleUserInfo l_BattleUserInfo = null;
        // The list is cleared before the result is checked, so a failed search leaves it empty.
        m_SceneManager.m_BattleUserInfoList.Clear();

        if (nSucessResult == 0)
        {
            m_SceneManager.m_DailyCount = m_SceneManager.m_NetManager.Read.ReadByte();
            // The server reports the amount spent, and it is subtracted from game points once the
            // user list has been read.
            int nUseCash = m_SceneManager.m_NetManager.Read.ReadInt32();
            m_SceneManager.m_SerchCount = m_SceneManager.m_NetManager.Read.ReadInt16();

            int nSerchUserCount = m_SceneManager.m_NetManager.Read.ReadByte();

            for (int i = 0; i < nSerchUserCount; ++i)
            {
                l_BattleUserInfo = null;
                l_BattleUserInfo = new BattleUserInfo();

                l_BattleUserInfo.m_GameID = m_SceneManager.m_NetManager.Read.ReadInt32();
                l_BattleUserInfo.m_Score = m_SceneManager.m_NetManager.Read.ReadInt32();
                l_BattleUserInfo.m_TeamID = m_SceneManager.m_NetManager.Read.ReadByte();
                l_BattleUserInfo.m_Country = (E_COUNTRY_CODE)m_SceneManager.m_NetManager.Read.ReadInt32();
                l_BattleUserInfo.m_TeamRate = m_SceneManager.m_NetManager.Read.ReadInt16();
                l_BattleUserInfo.m_Rank = m_SceneManager.m_NetManager.Read.ReadInt32();
                l_BattleUserInfo.m_WinCount = m_SceneManager.m_NetManager.Read.ReadInt32();
                l_BattleUserInfo.m_LoseCount = m_SceneManager.m_NetManager.Read.ReadInt32();
                l_BattleUserInfo.m_WinStreak = m_SceneManager.m_NetManager.Read.ReadInt32();
                l_BattleUserInfo.m_GetWinScore = m_SceneManager.m_NetManager.Read.ReadInt32();
                l_BattleUserInfo.m_GetLoseScore = m_SceneManager.m_NetManager.Read.ReadInt32();
                l_BattleUserInfo.m_TeamName = m_SceneManager.m_NetManager.Read.ReadString();
                l_BattleUserInfo.m_HiveVID = m_SceneManager.m_NetManager.Read.ReadString();

                // Users flagged by Control_CheckBattleUser are dropped, but all their fields have
                // already been read, so the stream stays aligned for the next entry.
                if (!m_SceneManager.Control_CheckBattleUser(l_BattleUserInfo))
                {
                    m_SceneManager.m_BattleUserInfoList.Add(l_BattleUserInfo);
                }
            }

            GlobalData.GetLevelManager().UpdateGamePoint(-nUseCash);
            GlobalUIManager.Instance.RefreshPointAndCash();

            // A daily mismatch starts the MyInfo chain again and skips the whole UI build; the
            // loading UI stays on until that chain finishes.
            if (Control_CheckDaily())
            {
                Request_MyInfo();
            }
            else
            {
                m_SceneManager.Control_Menu();
                m_SceneManager.m_MainUi.Control_ActiveUI(m_SceneManager.m_BottomMenu, m_SceneManager.m_TopMenu);

                m_SceneManager.m_MainUi.m_BattleModeLobbyUI.Control_MyInfo(m_SceneManager.m_MyInfo);
                m_SceneManager.m_MainUi.m_BattleModeLobbyUI.Control_Serch(m_SceneManager.m_SerchCount, m_SceneManager.m_SerchCountMax);
                m_SceneManager.Control_SortBattleUserInfoList();
                m_SceneManager.m_MainUi.m_BattleModeLobbyUI.Control_ApplyInfoList(m_SceneManager.m_BattleUserInfoList);

                // Stored battle data is written only on this path, after the season, match and
                // daily checks have settled its counters.
                GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeDataDB.WriteData();

                // Order matters: the continue-data check always runs first. The notice popup opens
                // only if that check did not wipe data and a wipe earlier in the chain flagged
                // one.
                if (!Control_CheckContinueBattleData() && m_InitPopUp)
                {
                    m_SceneManager.Control_ClearBuffer();

                    m_InitPopUp = false;

                    GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
                                     BCommonStringTBL.GetStringG(220567u),
                    BCommonStringTBL.GetStringG(7000860u),
                                    false, null, null, string.Empty));
                }
                
                // Collects the vid of every opponent shown, then the player's own vid last, so one
                // Hive lookup covers every photo the callback refreshes.
                List<string> l_HiveVIDList = new List<string>();

                for (int i = 0; i < m_SceneManager.m_BattleUserInfoList.Count; ++i)
                {
                    l_HiveVIDList.Add(m_SceneManager.m_BattleUserInfoList[i].m_HiveVID);
                }

                l_HiveVIDList.Add(HiveManager.GetHiveVID());

                HiveManager.GetUserInfo(l_HiveVIDList, new System.Action<List<HiveUserData>>(Control_HiveInfoCallBack));

                GameUI.ActiveLoadingUI(false);
            }
        }
        else if (nSucessResult == 1)
        {
            m_DBBlock = true;

            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
                             BCommonStringTBL.GetStringG(220567u),
              BCommonStringTBL.GetStringG(7000841u),
                            false, new UIEventListener.VoidDelegate(m_SceneManager.Key_Error), null, string.Empty));

            GameUI.ActiveLoadingUI(false);
        }
        else
        {
            Control_NetworkException(nSucessResult);

            GameUI.ActiveLoadingUI(false);
        }

        // Runs after every branch, including the early return into Request_MyInfo.
        GameLoadingUI.DestoryGameLoadingUI();
    }

    /// <summary>
    /// The count is a single byte, so at most 255 entries. The list fills m_UserInfoList, which
    /// Receive_History also uses, so each reply replaces the other's data.
    /// </summary>
    void Receive_Rank()
    {
        int l_nCount = m_SceneManager.m_NetManager.Read.ReadByte();

        m_SceneManager.m_UserInfoList.Clear();
        bool bChangeRank = false;
        BattleUserInfo l_BattleUserInfo = null;

        for (int i = 0; i < l_nCount; ++i)
        {
            l_BattleUserInfo = null;
            l_BattleUserInfo = new BattleUserInfo();

            l_BattleUserInfo.m_Rank = m_SceneManager.m_NetManager.Read.ReadInt32();
            l_BattleUserInfo.m_GameID = m_SceneManager.m_NetManager.Read.ReadInt32();
            l_BattleUserInfo.m_Score = m_SceneManager.m_NetManager.Read.ReadInt32();
            l_BattleUserInfo.m_TeamRate = m_SceneManager.m_NetManager.Read.ReadInt16();
            l_BattleUserInfo.m_TeamID = m_SceneManager.m_NetManager.Read.ReadByte();
            l_BattleUserInfo.m_Country = (E_COUNTRY_CODE)m_SceneManager.m_NetManager.Read.ReadInt32();
            l_BattleUserInfo.m_WinCount = m_SceneManager.m_NetManager.Read.ReadInt32();
            l_BattleUserInfo.m_LoseCount = m_SceneManager.m_NetManager.Read.ReadInt32();
            l_BattleUserInfo.m_WinStreak = m_SceneManager.m_NetManager.Read.ReadInt32();
            l_BattleUserInfo.m_TeamName = m_SceneManager.m_NetManager.Read.ReadString();
            l_BattleUserInfo.m_HiveVID = m_SceneManager.m_NetManager.Read.ReadString();

            m_SceneManager.m_UserInfoList.Add(l_BattleUserInfo);

            // If the player's own entry shows a new rank, the rank is updated and the info panel
            // is refreshed once, after the whole list has been built.
            if (l_BattleUserInfo.m_GameID == m_SceneManager.m_MyInfo.m_GameID && m_SceneManager.m_MyInfo.m_Rank != l_BattleUserInfo.m_Rank)
            {
                m_SceneManager.m_MyInfo.m_Rank = l_BattleUserInfo.m_Rank;
                bChangeRank = true;
            }
        }

        m_SceneManager.Control_RankListCreate();

        if (bChangeRank)
        {
            m_SceneManager.m_MainUi.m_BattleModeLobbyUI.Control_MyInfo(m_SceneManager.m_MyInfo);
        }

        GameUI.ActiveLoadingUI(false);
    }

    /// <summary>
    /// Each entry's m_Match flag is true for any byte value of 1 or more.
    /// </summary>
    void Receive_History()
    {
        int l_nCount = m_SceneManager.m_NetManager.Read.ReadByte();

        m_SceneManager.m_UserInfoList.Clear();
        BattleUserInfo l_BattleUserInfo = null;

        for (int i = 0; i < l_nCount; ++i)
        {
            l_BattleUserInfo = null;
            l_BattleUserInfo = new BattleUserInfo();

            l_BattleUserInfo.m_Match = (m_SceneManager.m_NetManager.Read.ReadByte() >= 1) ? true : false;
            l_BattleUserInfo.m_GameID = m_SceneManager.m_NetManager.Read.ReadInt32();
            l_BattleUserInfo.m_Rank = m_SceneManager.m_NetManager.Read.ReadInt32();
            l_BattleUserInfo.m_Country = (E_COUNTRY_CODE)m_SceneManager.m_NetManager.Read.ReadInt32();
            l_BattleUserInfo.m_TeamID = m_SceneManager.m_NetManager.Read.ReadByte();
            l_BattleUserInfo.m_TeamRate = m_SceneManager.m_NetManager.Read.ReadInt16();
            l_BattleUserInfo.m_WinCount = m_SceneManager.m_NetManager.Read.ReadInt32();
            l_BattleUserInfo.m_LoseCount = m_SceneManager.m_NetManager.Read.ReadInt32();
            l_BattleUserInfo.m_WinStreak = m_SceneManager.m_NetManager.Read.ReadInt32();
            l_BattleUserInfo.m_MatchScore1 = m_SceneManager.m_NetManager.Read.ReadInt16();
            l_BattleUserInfo.m_MatchScore2 = m_SceneManager.m_NetManager.Read.ReadInt16();
            l_BattleUserInfo.m_TeamName = m_SceneManager.m_NetManager.Read.ReadString();
            l_BattleUserInfo.m_HiveVID = m_SceneManager.m_NetManager.Read.ReadString();

            // The result is worked out from the scores in wire order before any swap, and a tie
            // counts as true. Example: raw scores 3 and 5 with m_Match set give a result of false,
            // and the scores are then stored as 5 and 3.
            l_BattleUserInfo.m_MatchResult = false;
            if (l_BattleUserInfo.m_MatchScore1 >= l_BattleUserInfo.m_MatchScore2)
            {
                l_BattleUserInfo.m_MatchResult = true;
            }

            // Swaps the two scores when m_Match is set; the result computed above stays as it was.
            if(l_BattleUserInfo.m_Match)
            {
                int nTempScore = l_BattleUserInfo.m_MatchScore1;
                l_BattleUserInfo.m_MatchScore1 = l_BattleUserInfo.m_MatchScore2;
                l_BattleUserInfo.m_MatchScore2 = nTempScore;
            }         

            m_SceneManager.m_UserInfoList.Add(l_BattleUserInfo);
        }

        m_SceneManager.Control_HistoryListCreate();

        GameUI.ActiveLoadingUI(false);
    }

    /// <summary>
    /// Reads season, reward ID, reward count and a list of state pairs, then switches the UI to the
    /// current menus before it fills the reward panel.
    /// </summary>
    void Receive_Week()
    {
        m_SceneManager.m_SeasonCount = m_SceneManager.m_NetManager.Read.ReadInt16();
        m_SceneManager.m_MyInfo.m_WeekRewardID = m_SceneManager.m_NetManager.Read.ReadByte();
        m_SceneManager.m_MyInfo.m_WeekRewardCount = m_SceneManager.m_NetManager.Read.ReadInt32();

        int l_nRewardCount = m_SceneManager.m_NetManager.Read.ReadByte();
        int l_nRewardState = 0;

        for (int i = 0; i < l_nRewardCount; ++i)
        {
            l_nRewardState = m_SceneManager.m_NetManager.Read.ReadInt32();
            // State indexes arrive 1-based. An index of 0, or one larger than m_WeekRewardState,
            // throws an out-of-range exception and skips the rest of the method.
            m_SceneManager.m_MyInfo.m_WeekRewardState[l_nRewardState - 1] = m_SceneManager.m_NetManager.Read.ReadByte();
        }

        m_SceneManager.Control_Menu();
        m_SceneManager.m_MainUi.Control_ActiveUI(m_SceneManager.m_BottomMenu, m_SceneManager.m_TopMenu);

        m_SceneManager.Control_CheckRewardList();
        m_SceneManager.m_MainUi.m_WeekRewardUI.Control_ApplyInfoList(m_SceneManager.m_MyInfo);

        // Mission progress of 1 is credited each time the reward list arrives, not only the first
        // time.
        GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_LOOK_HEAD2HEAD_REWARD, 1);

        GameUI.ActiveLoadingUI(false);
    }

    /// <summary>
    /// On success the claimed slot is marked END and a popup opens for it. Any non-zero result goes
    /// to the generic error popup. The loading UI is hidden on both paths.
    /// </summary>
    public void Receive_WeekReward()
    {
        int nSucessResult = m_SceneManager.m_NetManager.Read.ReadByte();

        if (nSucessResult == 0)
        {
            // This byte is read to keep the stream aligned before the index is read.
            int nScore = m_SceneManager.m_NetManager.Read.ReadByte();
            int nIndex = m_SceneManager.m_NetManager.Read.ReadInt32();
            // The server echoes the 1-based index sent by Request_WeekReward. Example: index 3
            // marks slot 2.
            m_SceneManager.m_MyInfo.m_WeekRewardState[nIndex - 1] = (int)eWeekRewardState.END;

            m_SceneManager.m_MainUi.m_WeekRewardUI.Control_ApplyInfoList(m_SceneManager.m_MyInfo);
            m_SceneManager.m_MainUi.Control_PopUpOk(true, eBattleModeLobby.RewardNone, m_SceneManager.m_RequestWeekRewardData, nIndex - 1, null, null, 0, 0);
        }
        else
        {
            Control_NetworkException(nSucessResult);
        }

        GameUI.ActiveLoadingUI(false);
    }

    /// <summary>
    /// The opponent card manager is cleared and reset first, so only cards from this reply remain.
    /// Read order: deck, uniform, supervision ID, one byte per slot of the existing add-state
    /// array, then a card-count byte and that many cards.
    /// </summary>
    void Receive_LineUp()
    {
        m_SceneManager.m_UserTeamPlayerCardManager.Clear();
        m_SceneManager.m_UserTeamPlayerCardManager.InitPlayerCard();

        m_SceneManager.m_RequestUserInfo.m_TeamDeck = m_SceneManager.m_NetManager.Read.ReadInt32();
        m_SceneManager.m_RequestUserInfo.m_UniformItem = m_SceneManager.m_NetManager.Read.ReadInt32();
        m_SceneManager.m_RequestUserInfo.m_SupervisionID = m_SceneManager.m_NetManager.Read.ReadInt32();

        for (int i = 0; i < m_SceneManager.m_RequestUserInfo.m_SupervisionAddState.Length; ++i)
        {
            m_SceneManager.m_RequestUserInfo.m_SupervisionAddState[i] = m_SceneManager.m_NetManager.Read.ReadByte();
        }

        int l_nCount = m_SceneManager.m_NetManager.Read.ReadByte();

        int nTeamID = 0;
        int nPlayerID = 0;
        int nSlot = 0;
        int nPlayerCardID = 0;
        int nGrade = 0;
        int nDevelopChangedGrade = 0;
        int nTrainingBoost = 0;
        int nExperience = 0;

        // The array lengths of 10 and 3 set how many skill bytes each card record holds on the
        // wire.
        int[] l_ASkill = new int[10];
        int[] l_BSkill = new int[3];

        for (int i = 0; i < l_nCount; ++i)
        {
            nSlot = m_SceneManager.m_NetManager.Read.ReadByte();
            nPlayerCardID = m_SceneManager.m_NetManager.Read.ReadInt32();
            nGrade = m_SceneManager.m_NetManager.Read.ReadByte();
            nTrainingBoost = m_SceneManager.m_NetManager.Read.ReadByte();
            nDevelopChangedGrade = m_SceneManager.m_NetManager.Read.ReadByte();
            nExperience = m_SceneManager.m_NetManager.Read.ReadByte();

            for (int j = 0; j < l_ASkill.Length; ++j)
            {
                l_ASkill[j] = m_SceneManager.m_NetManager.Read.ReadByte();
            }

            for (int j = 0; j < l_BSkill.Length; ++j)
            {
                l_BSkill[j] = m_SceneManager.m_NetManager.Read.ReadByte();
            }

            // The player UID comes from the static card table and the team ID from
            // m_RequestUserInfo, not from the reply.
            BPlayerCard l_BPlayerCard = BPlayerCardTBL.GetCard((uint)nPlayerCardID);

            nPlayerID = (int)l_BPlayerCard.m_PlayerUID;
            nTeamID = m_SceneManager.m_RequestUserInfo.m_TeamID;

            BPlayerCardBaseInfo l_BCardBaseInfo = new BPlayerCardBaseInfo();
            l_BCardBaseInfo.initialize((uint)nPlayerCardID);

            // Random.Range with integer bounds excludes the upper bound, so the value is 0 to 4.
            long l_nRandomValueHigh = UnityEngine.Random.Range(0, 5);
            m_SceneManager.m_UserTeamPlayerCardManager.CreateCard((byte)nSlot, 0, nPlayerCardID, nGrade,
                                                                  (byte)nDevelopChangedGrade, (byte)l_nRandomValueHigh, 0, 0f, (byte)l_BCardBaseInfo.GetCommonStrength(), 
                                                                  (UInt32)nPlayerID, (byte)nTeamID, l_ASkill, l_BSkill, (byte)nTrainingBoost, 0, (byte)nExperience, 0);
        }

        // Called once, after every card has been created.
        m_SceneManager.m_UserTeamPlayerCardManager.EndLoaded();

        // Passes the Max value of both menu enums before one of the lineup panels opens.
        m_SceneManager.m_MainUi.Control_ActiveUI(eBattleBottomMenu.Max, eBattleTopMenu.Max);

        // The request type chosen earlier decides between the lineup view and the match-ready
        // screen. Any other type opens neither panel, but the loading UI is still hidden.
        if (m_SceneManager.m_RequestLineUpType == eBattleModeLobby.Request_LineUp)
        {
            m_SceneManager.m_MainUi.m_LineUpUI.Control_ActiveUI(true, m_SceneManager.m_RequestUserInfo, m_SceneManager.m_UserTeamPlayerCardManager, false);
            m_SceneManager.m_BottomMenuManager.Control_BackMenuActive(true, BottomSubMenuIdx.SubMenu_0);
        }
        else if (m_SceneManager.m_RequestLineUpType == eBattleModeLobby.TopRanker1)
        {
            m_SceneManager.m_MainUi.m_ReadyUI.Control_ActiveUI(true, m_SceneManager.m_MyInfo, m_SceneManager.m_RequestUserInfo, m_SceneManager.m_MyTeamPlayerCardManager, m_SceneManager.m_UserTeamPlayerCardManager, m_SceneManager.m_SeasonCount, m_SceneManager.m_DailyCount);
            m_SceneManager.m_BottomMenuManager.Control_BackMenuActive(true, BottomSubMenuIdx.SubMenu_1);
        }

        GameUI.ActiveLoadingUI(false);
    }

    /// <summary>
    /// On success the reset flag is cleared and a new enemy search starts, which keeps the loading
    /// UI on until its reply arrives. On failure the error popup opens and the loading UI is
    /// hidden.
    /// </summary>
    void Receive_GameReset()
    {
        int nSucessResult = m_SceneManager.m_NetManager.Read.ReadByte();

        if (nSucessResult == 0)
        {
            m_GameReset = false;
            Request_EnemySearch(eBattleModeLobby.TopRanker1, 0);
            Debug.LogError(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>BattleModeLobby GameReset");
        }
        else
        {
            Control_NetworkException(nSucessResult);

            GameUI.ActiveLoadingUI(false);
        }
    }

    /// <summary>
    /// Result byte: 0 starts the match, 1 restarts the MyInfo chain, 2 shows the block popup and
    /// sets m_DBBlock, and any other value shows the error popup.
    /// </summary>
    void Receive_PlayBall()
    {
        int nResult = m_SceneManager.m_NetManager.Read.ReadByte();

        if (nResult == 0)
        {
            m_SceneManager.m_SeasonCount = m_SceneManager.m_NetManager.Read.ReadInt16();
            m_SceneManager.m_DailyCount = m_SceneManager.m_NetManager.Read.ReadByte();
            m_SceneManager.m_MyInfo.m_MatchID = m_SceneManager.m_NetManager.Read.ReadInt32();
            int nCostItemID = m_SceneManager.m_NetManager.Read.ReadInt32();
            int nCostItemCount = m_SceneManager.m_NetManager.Read.ReadInt32();

            // Stored data takes the same season, match and daily values as the scene manager, so a
            // later Control_CheckSeasonAndMatch finds no mismatch. The mirrors on this object are
            // not updated here.
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_SeasonCount = m_SceneManager.m_SeasonCount;
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MatchID = m_SceneManager.m_MyInfo.m_MatchID;
            GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_DailyCount = m_SceneManager.m_DailyCount;

            // The item is deducted only when both the ID and the count are positive; a zero in
            // either field means no cost.
            if (0 < nCostItemID && 0 < nCostItemCount)
            {
                bool isNewMarking;
                GlobalData.GetLevelManager().m_MyItemManager.DecreaseItemData((uint)nCostItemID, (Int16)nCostItemCount, out isNewMarking);
            }
           
            m_SceneManager.Control_PlayBall(true);
            GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_CHECK_HEAD2HEAD_MATCH, 1);
        }
        else if (nResult == 1)
        {
            Request_MyInfo();
        }
        else if (nResult == 2)
        {
            m_DBBlock = true;

            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
                             BCommonStringTBL.GetStringG(220567u),
              BCommonStringTBL.GetStringG(7000841u),
                            false, new UIEventListener.VoidDelegate(m_SceneManager.Key_Error), null, string.Empty));

            GameUI.ActiveLoadingUI(false);
        }
        else
        {
            Control_NetworkException(nResult);
            GameUI.ActiveLoadingUI(false);
        }    
    }

    /// <summary>
    /// Handles a message that no Request_ method in this class sends. Season and score are read
    /// only to keep the stream aligned, and the loading UI is not touched.
    /// </summary>
    void Receive_DailyReward()
    {
        int nSeasonID = m_SceneManager.m_NetManager.Read.ReadInt16();
        int nScore = m_SceneManager.m_NetManager.Read.ReadByte();
        int nWinCount = m_SceneManager.m_NetManager.Read.ReadInt32();
        int nMyRank = m_SceneManager.m_NetManager.Read.ReadInt32();
        int nGrade = m_SceneManager.m_NetManager.Read.ReadByte();

        RankRewardData l_RankReward = null;
        GradeRewardData l_GradeReward = null;

        // Takes the first rank-reward row whose inclusive range holds the rank. Example: with rows
        // for ranks 1–10 and 11–100, rank 42 picks the second row. If no row matches, the value
        // stays null.
        for (int i = 0; i < BBattleModeRankRewardTBL.GetTableData().Count; ++i)
        {
            RankRewardData l_Data = BBattleModeRankRewardTBL.GetData(i);
            if (l_Data.m_MinRank <= nMyRank && nMyRank <= l_Data.m_MaxRank)
            {
                l_RankReward = l_Data;
                i = BBattleModeRankRewardTBL.GetTableData().Count;
            }
        }

        // Takes the first grade-reward row with an equal grade; the value stays null if none
        // matches, and the popup receives the null.
        for (int i = 0; i < BBattleModeGradeRewardTBL.GetTableData().Count; ++i)   
        {
            GradeRewardData l_Data = BBattleModeGradeRewardTBL.GetData(i);
            if (nGrade == l_Data.m_Grade)
            {
                l_GradeReward = l_Data;
                i = BBattleModeGradeRewardTBL.GetTableData().Count;
            }
        }

        m_SceneManager.m_MainUi.Control_PopUpOk(true, eBattleModeLobby.TopRanker1, null, -1, l_RankReward, l_GradeReward, nWinCount, nMyRank);
    }
}
