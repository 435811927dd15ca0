/*
 * Root of the battle-mode lobby. Awake finds the seven child panels and two popups once and
 * exposes the panels as properties. Initialize resets every panel and closes both popups, and
 * Control_ActiveUI hides all panels before showing the one that matches the bottom menu. The
 * popups are filled on demand: one with a title, explain text and price, the other with either a
 * weekly reward item or the daily rank and grade rewards. Each popup has a query that reports
 * whether it is open.
 */
using UnityEngine;


public class BattleModeLobbyMainUI : MonoBehaviour
{
    /// <summary>
    /// Assigned once in Awake from the child with the matching name, like the other panel
    /// properties below.
    /// </summary>
    public BattleModeLobbyIntroUI m_IntroUI { get; set; }

    public BattleModeLobbyUI m_BattleModeLobbyUI { get; set; }

    public BattleModeLobbyTopUI m_TopUI { get; set; }

    public BattleModeLobbyDailyRewardUI m_DailyRewardUI { get; set; }

    public BattleModeLobbyWeekRewardUI m_WeekRewardUI { get; set; }

    public BattleModeLobbyLineUpUI m_LineUpUI { get; set; }

    public BattleModeReadyUI m_ReadyUI { get; set; }

    /// <summary>
    /// Popup with title, explain and price labels; Control_PopUpOkClose fills it.
    /// </summary>
    private GameObject m_PopUpOkClose = null;
        private UILabel m_PopUpOkCloseTitle = null;
        private UILabel m_PopUpOkCloseExplain = null;
        private UISprite m_PopUpOkClosePriceIcon = null;
        private UILabel m_PopUpOkClosePrice = null;

    /// <summary>
    /// Popup with two alternative content blocks, one for a weekly reward and one for the daily
    /// rewards; only one is made visible at a time.
    /// </summary>
    private GameObject m_PopUpOk = null;
        private GameObject m_PopUpOkWeekReward = null;
        private GameObject m_PopUpOkDailyReward = null;

    #region[MAIN]    
    private void Awake()
    {
        m_IntroUI = this.transform.Find("Intro").GetComponent<BattleModeLobbyIntroUI>();

        m_BattleModeLobbyUI = this.transform.Find("BattleModeLobbyUI").GetComponent<BattleModeLobbyUI>();

        m_TopUI = this.transform.Find("TopUI").GetComponent<BattleModeLobbyTopUI>();

        m_DailyRewardUI = this.transform.Find("DailyRewardUI").GetComponent<BattleModeLobbyDailyRewardUI>();

        m_WeekRewardUI = this.transform.Find("WeekRewardUI").GetComponent<BattleModeLobbyWeekRewardUI>();

        m_LineUpUI = this.transform.Find("LineUpUI").GetComponent<BattleModeLobbyLineUpUI>();
        
        m_ReadyUI = this.transform.Find("BattleModeReady").GetComponent<BattleModeReadyUI>();
            
        m_PopUpOkClose = this.transform.Find("PopUpOkClose").gameObject;
            m_PopUpOkCloseTitle = m_PopUpOkClose.transform.Find("Frame").transform.Find("Title").GetComponent<UILabel>();
            m_PopUpOkCloseExplain = m_PopUpOkClose.transform.Find("Frame").transform.Find("Explain").GetComponent<UILabel>();
            m_PopUpOkClosePriceIcon = m_PopUpOkClose.transform.Find("Frame").transform.Find("PriceIcon").GetComponent<UISprite>();
            m_PopUpOkClosePrice = m_PopUpOkClose.transform.Find("Frame").transform.Find("Price").GetComponent<UILabel>();

        m_PopUpOk = this.transform.Find("PopUpOk").gameObject;
            m_PopUpOkWeekReward = m_PopUpOk.transform.Find("Frame").transform.Find("WeekReward").gameObject;
            m_PopUpOkDailyReward = m_PopUpOk.transform.Find("Frame").transform.Find("DailyReward").gameObject;
    }

    /// <summary>
    /// Resets every panel in a fixed order and then closes both popups. The RewardNone call passes
    /// false, so none of its other arguments are read.
    /// </summary>
    public void Initialize(eBattleTopMenu nTopMenu)
    {       
        m_BattleModeLobbyUI.Initialize(nTopMenu);

        m_TopUI.Initialize();

        m_DailyRewardUI.Initialize();

        m_WeekRewardUI.Initialize();

        m_LineUpUI.Initialize();

        m_ReadyUI.Initialize();

        Control_PopUpOkClose(false);

        Control_PopUpOk(false, eBattleModeLobby.RewardNone, null, -1, null, null, 0, 0);
    }

    #region [Control_ActiveUI]
    /// <summary>
    /// Every panel is hidden first so that at most one stays visible. Only the four listed bottom
    /// menus show a panel; any other value leaves all panels hidden. The line-up and ready panels
    /// are never shown from here.
    /// </summary>
    public void Control_ActiveUI(eBattleBottomMenu nBottomMenu, eBattleTopMenu nTopMenu)
    {
        m_BattleModeLobbyUI.Control_ActiveUI(false, nTopMenu);

        m_TopUI.Control_ActiveUI(false);

        m_DailyRewardUI.Control_ActiveUI(false);

        m_WeekRewardUI.Control_ActiveUI(false);
        
        m_LineUpUI.Control_ActiveUI(false);

        m_ReadyUI.Control_ActiveUI(false);

        switch(nBottomMenu)
        {
            case eBattleBottomMenu.BattleLobby:
                m_BattleModeLobbyUI.Control_ActiveUI(true, nTopMenu);
                break;
            case eBattleBottomMenu.Top50:
                m_TopUI.Control_ActiveUI(true);
                break;
            case eBattleBottomMenu.DailyReward:
                m_DailyRewardUI.Control_ActiveUI(true);
                break;
            case eBattleBottomMenu.WeekReward:
                m_WeekRewardUI.Control_ActiveUI(true);
                break;
        }
    }
    #endregion [Control_ActiveUI]

    #region [PopUp]
    /// <summary>
    /// Content is written only when opening; closing skips it. A remaining time of 600 or less
    /// selects one explain string and anything larger selects the other. The price is shown with
    /// group separators, and the price icon is left as it is.
    /// </summary>
    public void Control_PopUpOkClose(bool nActive, double nRemainTime = 0, int nPrice = 0)
    {
        m_PopUpOkClose.gameObject.SetActive(nActive);
        if(m_PopUpOkClose.activeSelf == true)
        {
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POPUP_OPEN);

            m_PopUpOkCloseTitle.text = BCommonStringTBL.GetStringG(220567);
            
            if(nRemainTime <= 600)
            {
                m_PopUpOkCloseExplain.text = BCommonStringTBL.GetStringG(7000861);
            }
            else
            {
                m_PopUpOkCloseExplain.text = BCommonStringTBL.GetStringG(7000840);
            }
            
            m_PopUpOkClosePrice.text = nPrice.ToString("N0");
        }
    }

    /// <summary>
    /// True while the popup object is active.
    /// </summary>
    public bool Control_PopUpOkCloseActive()
    {
        return m_PopUpOkClose.gameObject.activeSelf;
    }

    /// <summary>
    /// Opens or closes the reward popup. When opening, both content blocks are hidden and the open
    /// sound plays before the data is checked, so missing data closes the popup again right after
    /// the sound. RewardWeek needs nWeekRewardData and a valid nWeekRewardStateIdx into its item
    /// and count arrays; any other kind needs both the rank and the grade data.
    /// </summary>
    public void Control_PopUpOk(bool nActive, eBattleModeLobby nKind = eBattleModeLobby.RewardWeek, RecordRewardData nWeekRewardData = null, int nWeekRewardStateIdx = -1, RankRewardData nRankRewardData = null, GradeRewardData nGradeRewardData = null, int nScore = 0, int nRank = 0)
    {
        m_PopUpOk.gameObject.SetActive(nActive);
        if(m_PopUpOk.activeSelf == true)
        {
            m_PopUpOkWeekReward.SetActive(false);
            m_PopUpOkDailyReward.SetActive(false);

            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POPUP_OPEN);

            if(nKind == eBattleModeLobby.RewardWeek)
            {
                if(nWeekRewardData == null)
                {
                    m_PopUpOk.gameObject.SetActive(false);

                    return;
                }

                m_PopUpOkWeekReward.SetActive(true);

                m_PopUpOk.transform.Find("Frame").transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7000818);

                // The default index of -1 would be out of range here, so weekly callers must pass
                // a real state index.
                ItemInfo ItemData = BItemTBL.GetItem((uint)nWeekRewardData.m_ItemID[nWeekRewardStateIdx]);
                
                m_PopUpOkWeekReward.transform.Find("ItemIcon").GetComponent<UITexture>().mainTexture = BItemTBL.GetItemIconTexture(ItemData);

                // For two specific item IDs the text is the count above a fixed string. Any other
                // item shows its name, then the count followed by a suffix string.
                if(ItemData.UID == 7000001u)
                {
                    m_PopUpOkWeekReward.transform.Find("Explain").GetComponent<UILabel>().text = nWeekRewardData.m_ItemCount[nWeekRewardStateIdx].ToString("N0") + "\n" + BCommonStringTBL.GetStringG(220744);
                }
                else if(ItemData.UID == 7000002u)
                {
                    m_PopUpOkWeekReward.transform.Find("Explain").GetComponent<UILabel>().text = nWeekRewardData.m_ItemCount[nWeekRewardStateIdx].ToString("N0") + "\n" + BCommonStringTBL.GetStringG(220745);
                }
                else
                {
                    m_PopUpOkWeekReward.transform.Find("Explain").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(ItemData.ItemNameIndex) + "\n" + nWeekRewardData.m_ItemCount[nWeekRewardStateIdx].ToString("N0") + BCommonStringTBL.GetStringG(220746);
                }                
            }
            else
            {
                if(nRankRewardData == null || nGradeRewardData == null)
                {
                    m_PopUpOk.gameObject.SetActive(false);

                    return;
                }

                m_PopUpOkDailyReward.SetActive(true);

                m_PopUpOk.transform.Find("Frame").transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7000806);

                // [e76c00] is an NGUI hex color tag, so the score number after the label text is
                // drawn in that color.
                m_PopUpOkDailyReward.transform.Find("Score").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220502) + " [e76c00]" + nScore.ToString("N0");

                BattleLobbyDailyRewardSlotUI DailyRewardRank = m_PopUpOkDailyReward.transform.Find("DailyRewardRank").GetComponent<BattleLobbyDailyRewardSlotUI>();

                DailyRewardRank.Initialize(nRankRewardData, false, false);
                
                // The rank slot's title becomes the rank number followed by the same rank suffix
                // string the line-up panel uses.
                DailyRewardRank.Control_ChangeTitle(nRank.ToString("N0") + " " + BCommonStringTBL.GetStringG(220228));

                BattleLobbyDailyRewardSlotUI DailyRewardGrade = m_PopUpOkDailyReward.transform.Find("DailyRewardGrade").GetComponent<BattleLobbyDailyRewardSlotUI>();

                DailyRewardGrade.Initialize(nGradeRewardData, false, false);

                // The grade slot's title is a table format string with the grade's m_Percent
                // inserted.
                DailyRewardGrade.Control_ChangeTitle(string.Format(BCommonStringTBL.GetStringG(1060293), nGradeRewardData.m_Percent));
            }
        }
    }

    /// <summary>
    /// True while the reward popup object is active, including after it has closed itself for
    /// missing data.
    /// </summary>
    public bool Control_PopUpOkActive()
    {
        return m_PopUpOk.gameObject.activeSelf;
    }
    #endregion [PopUp]
    #endregion [MAIN]
}
