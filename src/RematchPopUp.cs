/*
 * Rematch confirmation popup shared by the match-day and league modes. Awake fixes the mode from
 * the global game mode, Init shows that mode's gold cost, and OnOk checks gold and asks the
 * matching scene manager to start the rematch. The match-day cost depends on the RematchCount
 * captured in Init, so Init must run before OnOk. Any game mode other than match day is treated as
 * league.
 */
using UnityEngine;

public class RematchPopUp : Mono_UI
{
    public EventUI EventUI;
    UILabel GoldLabel;

    UnityEngine.GameObject LeagueRematchInfo;
    UILabel Title;

    /// <summary>
    /// Rematch count read in Init and reused by OnOk and CheckOption to look up the match-day cost.
    /// </summary>
    int rematchCount = 0;

    REMATCHTYPE m_Type = REMATCHTYPE.NONE;

    public void Awake()
    {
        var trFrame = this.transform.Find("Frame");

        GoldLabel = trFrame.Find("goldprice").GetComponent<UILabel>();
        Title = trFrame.Find("Title").GetComponent<UILabel>();

        LeagueRematchInfo = trFrame.Find("LeagueInfo").gameObject;

        // Decided once in Awake, so a popup instance keeps its mode for its lifetime.
        if(GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
        {
            m_Type = REMATCHTYPE.MATCHDAY;
        }
        else
        {
            m_Type = REMATCHTYPE.LEAGUE;
        }

        Title.text = BCommonStringTBL.GetStringG(220567);
        
    }

    public override void  Init()
    {
        this.gameObject.SetActive(true);

        int GoldRequier = 0;
        if (m_Type == REMATCHTYPE.MATCHDAY)
        {
            rematchCount = Singlton<MatchDayManager>.I.RematchCount;

            BMatchdayCommonTBL kMatchDayCommonTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_MATCHDAY_COMMON_TBL) as BMatchdayCommonTBL;

            GoldRequier = kMatchDayCommonTBL.GetRematchCost_Point(rematchCount);

            // Sets the event UI type for the matching mode.
            EventUI.eType = EVENTUI_TYPE.MATCHDAY_REMATCH;
        }
        else if (m_Type == REMATCHTYPE.LEAGUE)
        {
            BLeagueCommonTBL kLeagueCommonTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_COMMON_TBL) as BLeagueCommonTBL;
            GoldRequier = (int)kLeagueCommonTBL.GetGameCommonData(E_LEAGUE_COMMON_DATA.eLCD_MATCH_REMATCH_COST_POINT);

            EventUI.eType = EVENTUI_TYPE.LEAGUE_REMATCH;
        }

        GoldLabel.text = GoldRequier.ToString();
    }

    public void OnOk()
    {
        // The popup hides before the gold check, so it stays closed even when the check fails and
        // the method returns.
        this.gameObject.SetActive(false);

        int GoldRequier = 0;
        int TradePoint = 0;

        // The cost is looked up again rather than read from the label. TradePoint is the amount
        // checked and GoldRequier the amount sent with the start request; both are equal here.
        if (m_Type == REMATCHTYPE.MATCHDAY)
        {
            BMatchdayCommonTBL kMatchDayCommonTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_MATCHDAY_COMMON_TBL) as BMatchdayCommonTBL;

            GoldRequier = kMatchDayCommonTBL.GetRematchCost_Point(rematchCount);
            TradePoint = GoldRequier;
        }
        else if (m_Type == REMATCHTYPE.LEAGUE)
        {
            BLeagueCommonTBL kLeagueCommonTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_COMMON_TBL) as BLeagueCommonTBL;
            GoldRequier = (int)kLeagueCommonTBL.GetGameCommonData(E_LEAGUE_COMMON_DATA.eLCD_MATCH_REMATCH_COST_POINT);
            TradePoint = GoldRequier;
        }

        // A false result from CheckGold ends the method without starting anything.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.CheckGold(TradePoint, 1015104, 1170108, false) == false)
            return;

        // Match day starts a new game with the cost and resets the current game point; league
        // sends a rematch request with the cost.
        if (m_Type == REMATCHTYPE.MATCHDAY)
        {
            MatchDaySceneManager GameManger = (MatchDaySceneManager)GlobalData.GetGameManager();
            GameManger.NOTIFY_GAMESTART(GoldRequier, 0);
            Singlton<MatchDayManager>.I.nCurrentGamePoint = 0;
        }
        else if (m_Type == REMATCHTYPE.LEAGUE)
        {
            LeagueMatchResultSceneManager GameManger = (LeagueMatchResultSceneManager)GlobalData.GetGameManager();
            GameManger._REQ_GAME_REMATCH(GoldRequier, 0);
        }
    }

    /// <summary>
    /// Recomputes the mode's cost and writes it to the gold label, like Init but without updating
    /// rematchCount or the event UI.
    /// </summary>
    void CheckOption(int eType, int idx)
    {
        int GoldRequier = 0;
        bool bCheckTicket = false;

        if (bCheckTicket == false)
        {

            if (m_Type == REMATCHTYPE.MATCHDAY)
            {
                BMatchdayCommonTBL kMatchDayCommonTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_MATCHDAY_COMMON_TBL) as BMatchdayCommonTBL;

                GoldRequier += kMatchDayCommonTBL.GetRematchCost_Point(rematchCount);
            }
            else
            {
                BLeagueCommonTBL kLeagueCommonTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_COMMON_TBL) as BLeagueCommonTBL;
                GoldRequier += (int)kLeagueCommonTBL.GetGameCommonData(E_LEAGUE_COMMON_DATA.eLCD_MATCH_REMATCH_COST_POINT);
            }
        }

        GoldLabel.text = GoldRequier.ToString();
    }


}
