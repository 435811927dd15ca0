/*
 * Fills one row of the player ranking list for the pitcher or batter tab. SetData looks up the
 * card's team, then sets the rank, logo and name and highlights rows of the player's own team. It
 * then hands the seven record labels to one of six page fillers chosen by tab and page. Pitcher
 * page 3 uses six columns: it hides m_Record7 and moves labels 2 to 6 with SetChangePosition(1).
 * The other fillers restore position 0 when they find m_Record7 inactive, because that layout
 * stays on the labels.
 */
using UnityEngine;

public class PlayerRankListItem : UIDragScrollView
{
    public GameObject m_Group;
    public UISprite m_Board;
    public UILabel m_Rank;
    public UISprite m_TeamLogo;
    public UILabel m_PlayerName;
    public UILabel m_Record1;
    public UILabel m_Record2;
    public UILabel m_Record3;
    public UILabel m_Record4;
    public UILabel m_Record5;
    public UILabel m_Record6;
    public UILabel m_Record7;
    public UISprite m_MyBoard;

    /// <summary>
    /// Set at the start of SetData, so it is true even when the row returns early for another tab
    /// or a missing team.
    /// </summary>
    public bool _HaveData;

    /// <summary>
    /// Own-rank rows use m_MyBoard; other rows alternate sprites by parity. For example, index 0
    /// gets com_list01 and index 3 gets com_list02.
    /// </summary>
    public void SetBackGround(int index, bool _myRank = false)
    {
        if (_myRank)
        {
            m_Board.gameObject.SetActive(false);
            m_MyBoard.gameObject.SetActive(true);
        }
        else
        {
            m_Board.gameObject.SetActive(true);
            m_MyBoard.gameObject.SetActive(false);

            if (index % 2 == 0)
            {
                m_Board.spriteName = "com_list01";
            }
            else
            {
                m_Board.spriteName = "com_list02";
            }
        }
    }

    public void SetData(RANK_TAB _position, PLAYER_PAGE_TYPE _page, int rank, PlayerCard card)
    {
        _HaveData = true;

        // Tabs other than pitcher and batter leave the row's labels unchanged.
        if (_position != RANK_TAB.eRT_PITCHER && _position != RANK_TAB.eRT_BATTER)
        {
            return;
        }
        TeamIDTBL _TblID = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
        TeamID team = null;
        BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
        baseInfo.initialize(card.GetCardID());

        // Both team lookups must succeed, or the row keeps its earlier content and m_Group is not
        // activated.
        if (_TblID.FindFromTBL(card.GetTeamID(), out team) == false)
        {
            Debug.LogError("TeamIDTBL ID not Exist!! ID : " + card.GetTeamID());
            return;
        }

        TeamIDTBL TblID = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
        TeamID teamMy = null;

        if (TblID.FindFromTBL(card.GetTeamID(), out teamMy) == false)
        {
            Debug.LogError("AddPitcherRankPage1 TeamIDTBL ID not Exist!! ID : " + card.GetTeamID());
            return;
        }
        m_Group.SetActive(true);
        m_Rank.text = rank.ToString();
        m_TeamLogo.spriteName = TeamIDTBL.GetIcon(card.GetTeamID(), TEAM_ICON.SIZE_64x64);
        m_PlayerName.text = baseInfo.GetName();
        // Chooses the board by team id; this overrides what SetBackGround set but keeps m_Board's
        // sprite name.
        if (card.GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
        {
            m_Board.gameObject.SetActive(false);
            m_MyBoard.gameObject.SetActive(true);
        }
        else
        {
            m_Board.gameObject.SetActive(true);
            m_MyBoard.gameObject.SetActive(false);

        }
        // The batter pages always use seven columns, so the layout left by pitcher page 3 is
        // undone here.
        if (_position == RANK_TAB.eRT_BATTER && m_Record7.gameObject.activeSelf == false)
        {
            m_Record7.gameObject.SetActive(true);
            m_Record2.GetComponent<UIPosition>().SetChangePosition(0);
            m_Record3.GetComponent<UIPosition>().SetChangePosition(0);
            m_Record4.GetComponent<UIPosition>().SetChangePosition(0);
            m_Record5.GetComponent<UIPosition>().SetChangePosition(0);
            m_Record6.GetComponent<UIPosition>().SetChangePosition(0);
        }
        // A page value other than ONE, TWO or THREE fills no record labels.
        switch (_page)
        {
            case PLAYER_PAGE_TYPE.ONE:
                {
                    if (_position == RANK_TAB.eRT_BATTER)
                    {
                        SetDataPageBatter1(card, baseInfo);
                    }
                    else
                    {
                        SetDataPagePitcher1(card, baseInfo);
                    }
                }
                break;
            case PLAYER_PAGE_TYPE.TWO:
                {
                    if (_position == RANK_TAB.eRT_BATTER)
                    {
                        SetDataPageBatter2(card);
                    }
                    else
                    {
                        SetDataPagePitcher2(card);
                    }
                }
                break;
            case PLAYER_PAGE_TYPE.THREE:
                {
                    if (_position == RANK_TAB.eRT_BATTER)
                    {
                        SetDataPageBatter3(card);
                    }
                    else
                    {
                        SetDataPagePitcher3(card);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Batter page 1 shows the main position, then average, games, bats, AB from the total record,
    /// RBI and runs.
    /// </summary>
    void SetDataPageBatter1(PlayerCard card, BPlayerCardBaseInfo baseInfo)
    {
        m_Record1.GetComponent<UILabel>().text = Utility.GetBatterPositionString(baseInfo.GetMainPosition());
        m_Record2.text = Utility.ConvertRecordValue(card.GetTotalRecord().GetAVG());
        m_Record3.GetComponent<UILabel>().text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES));
        m_Record4.text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.BATS));
        m_Record5.GetComponent<UILabel>().text = string.Format("{0}", card.GetTotalRecord().GetAB());
        m_Record6.text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.RBI));
        m_Record7.GetComponent<UILabel>().text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.RUNS));
    }

    /// <summary>
    /// Batter page 2 breaks hits down into singles through home runs, then shows balls and
    /// strikeouts.
    /// </summary>
    void SetDataPageBatter2(PlayerCard card)
    {
        m_Record1.GetComponent<UILabel>().text = string.Format("{0}", card.GetTotalRecord().GetHits());
        m_Record2.GetComponent<UILabel>().text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.HIT1));
        m_Record3.GetComponent<UILabel>().text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.HIT2));
        m_Record4.GetComponent<UILabel>().text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.HIT3));
        m_Record5.text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN));
        m_Record6.text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.BALLS));
        m_Record7.text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.STRIKEOUTS));
    }

    /// <summary>
    /// Batter page 3 shows OBP, SLG and OPS through ConvertRecordValue, then steals, failed steals,
    /// hit-by-pitch and GONG_POINT.
    /// </summary>
    void SetDataPageBatter3(PlayerCard card)
    {
        m_Record1.text = Utility.ConvertRecordValue(card.GetTotalRecord().GetOBP());
        m_Record2.text = Utility.ConvertRecordValue(card.GetTotalRecord().GetSLG());
        m_Record3.text = Utility.ConvertRecordValue(card.GetTotalRecord().GetOPS());
        m_Record4.text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS));
        m_Record5.text = string.Format("{0}", card.GetTotalRecord().GetSteal_Fail());
        m_Record6.text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.HITBYPITCH));

        m_Record7.text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT));
    }

    void SetDataPagePitcher1(PlayerCard card, BPlayerCardBaseInfo baseInfo)
    {
        // Restores the seven-column layout in case pitcher page 3 last used these labels.
        if (m_Record7.gameObject.activeSelf == false)
        {
            m_Record7.gameObject.SetActive(true);
            m_Record2.GetComponent<UIPosition>().SetChangePosition(0);
            m_Record3.GetComponent<UIPosition>().SetChangePosition(0);
            m_Record4.GetComponent<UIPosition>().SetChangePosition(0);
            m_Record5.GetComponent<UIPosition>().SetChangePosition(0);
            m_Record6.GetComponent<UIPosition>().SetChangePosition(0);
        }
        // Pitchers show their sub position, while batter page 1 shows the main position.
        m_Record1.text = Utility.GetPitcherPositionString(baseInfo.GetSubPosition());
        m_Record2.text = Utility.ConvertRecordValue2(card.GetTotalRecord().GetERA());
        m_Record3.text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.COMPETE_IN));
        m_Record4.text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.WIN));
        m_Record5.text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.LOSE));
        m_Record6.text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.SAVE));
        // The "0" format prints the value with no decimal places.
        m_Record7.GetComponent<UILabel>().text = card.GetTotalRecordValue(PLAYERCARD_RECORD.HOLD).ToString("0");
    }

    void SetDataPagePitcher2(PlayerCard card)
    {
        if (m_Record7.gameObject.activeSelf == false)
        {
            m_Record7.gameObject.SetActive(true);
            m_Record2.GetComponent<UIPosition>().SetChangePosition(0);
            m_Record3.GetComponent<UIPosition>().SetChangePosition(0);
            m_Record4.GetComponent<UIPosition>().SetChangePosition(0);
            m_Record5.GetComponent<UIPosition>().SetChangePosition(0);
            m_Record6.GetComponent<UIPosition>().SetChangePosition(0);
        }
        // The innings value is formatted through ConvertRecordValue1, a different formatter from
        // the ERA and WHIP columns.
        float value = card.GetTotalRecord().GetInning();
        m_Record1.text = Utility.ConvertRecordValue1(value);
        m_Record2.text = card.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS).ToString("0");
        m_Record3.text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.P_BALLS));
        m_Record4.text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.P_RUNS));
        m_Record5.text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.P_RUNS));
        m_Record6.text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.P_HOMERUN));
        m_Record7.text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.QS));
    }

    /// <summary>
    /// Pitcher page 3 fills only six columns. m_Record7 is hidden, and labels 2 to 6 move to layout
    /// 1 until another filler resets them.
    /// </summary>
    void SetDataPagePitcher3(PlayerCard card)
    {
        m_Record1.text = Utility.ConvertRecordValue2(card.GetTotalRecord().GetWHIP());
        m_Record2.text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.P_HITS));
        m_Record3.text = Utility.ConvertRecordValue(card.GetTotalRecord().GetOpponentBattingAverage());
        m_Record4.text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.CG));
        m_Record5.text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.SHO));
        m_Record6.text = string.Format("{0}", card.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT));
        m_Record7.gameObject.SetActive(false);
        m_Record2.GetComponent<UIPosition>().SetChangePosition(1);
        m_Record3.GetComponent<UIPosition>().SetChangePosition(1);
        m_Record4.GetComponent<UIPosition>().SetChangePosition(1);
        m_Record5.GetComponent<UIPosition>().SetChangePosition(1);
        m_Record6.GetComponent<UIPosition>().SetChangePosition(1);
    }
}
