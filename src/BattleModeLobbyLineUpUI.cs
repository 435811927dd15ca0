/*
 * Shows one battle-mode player's line-up screen: a profile block with record figures, plus a
 * pitcher tab and a batter tab whose batter view switches between DH and NDH layouts. Awake caches
 * every child widget and creates one small player card for each pitcher and batter slot.
 * Control_ActiveUI then stores the user info and card manager it is given, fills the profile and
 * opens the pitcher tab. Tab buttons go through Control_Menu, which hides both panels and redraws
 * the chosen one from the card manager; m_MenuIdx records the current tab so a repeated press is
 * ignored. Key_TeamButton leaves for the team management scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleModeLobbyLineUpUI : MonoBehaviour
{
    private GameObject m_TopMenu = null;
        private GameObject m_PitcherBtn = null;
        private GameObject m_BatterBtn = null;
        private GameObject m_DHBtn = null;
        private GameObject m_NDHBtn = null;

    private GameObject m_UserInfo = null;
        private UITexture m_Photo = null;
        private UISprite m_Country = null;
        private UILabel m_Name = null;
        private UISprite m_Logo = null;
        private UILabel m_Rate = null;
        private UILabel m_Score = null;
        private UILabel m_Rank = null;
        private UILabel m_Record = null;
        private UILabel m_Pct = null;
        private UILabel m_WinStreak = null;
        private UILabel m_RankLabel = null;
        private UILabel m_RecordLabel = null;
        private UILabel m_PctLabel = null;
        private UILabel m_WinStreakLabel = null;

    private GameObject m_PitcherInfo = null;
        /// <summary>
        /// Eleven pitcher slots, found in Awake as PitchercardPos1 to PitchercardPos11.
        /// Control_Picther fills them by each equipped pitcher's place in the list.
        /// </summary>
        private GameObject[] m_PitcherPos = new GameObject[11];

    private GameObject m_BatterInfo = null;
        /// <summary>
        /// Fifteen batter slots, BattercardPos1 to BattercardPos15. Slot 0 is shown only in DH mode
        /// and slot 14 only in NDH mode; slots 9 onward take the line-up entries after the first
        /// nine.
        /// </summary>
        private GameObject[] m_BatterPos = new GameObject[15];

    private GameObject m_TeamBtn = null;
        
    private GameObject m_Supervision = null;

    /// <summary>
    /// Current tab. It never keeps the value Batter, because Control_Menu replaces it with DH or
    /// NDH. Key_BatterButton relies on this.
    /// </summary>
    private BattleModeLineUp m_MenuIdx;

    private BattleUserInfo m_MyInfo = null;
    private MyTeamPlayerCardManager m_TeamPlayerCardManager = null;

    /// <summary>
    /// One card per pitcher slot, with the same index as m_PitcherPos. The cards are created once
    /// in Awake and reused on every redraw.
    /// </summary>
    private List<PlayerCardDisPlay_s> m_PitcherPlayerCardList = null;
    private List<PlayerCardDisPlay_s> m_BatterPlayerCardList = null;

    /// <summary>
    /// League of the displayed team. Control_ActiveUI sets it before the menu is built, and it
    /// decides whether the batter tab opens on DH or NDH. It is MAX until then.
    /// </summary>
    private TEAM_LEAGUE m_League = TEAM_LEAGUE.MAX;
    #region [MAIN]
    /// <summary>
    /// Every lookup uses a fixed child name. If a child is renamed in the prefab, Find returns null
    /// and the chained .gameObject or GetComponent access throws here.
    /// </summary>
    private void Awake()
    {
        m_TopMenu = this.transform.Find("TopMenu").gameObject;
            m_PitcherBtn = m_TopMenu.transform.Find("PitcherBtn").gameObject;
            m_BatterBtn = m_TopMenu.transform.Find("BatterBtn").gameObject;
            m_DHBtn = m_TopMenu.transform.Find("DHBtn").gameObject;
            m_NDHBtn = m_TopMenu.transform.Find("NDHBtn").gameObject;
        
        m_UserInfo = this.transform.Find("UserInfo").gameObject;
            m_Photo = m_UserInfo.transform.Find("Photo").GetComponent<UITexture>();
            m_Country = m_UserInfo.transform.Find("Flag").GetComponent<UISprite>();
            m_Name = m_UserInfo.transform.Find("Name").GetComponent<UILabel>();
            m_Logo = m_UserInfo.transform.Find("Logo").GetComponent<UISprite>();
            m_Rate = m_UserInfo.transform.Find("Rate").GetComponent<UILabel>();
            m_Score = m_UserInfo.transform.Find("Score").GetComponent<UILabel>();
            m_Rank = m_UserInfo.transform.Find("Rank").GetComponent<UILabel>();
            m_Record = m_UserInfo.transform.Find("Record").GetComponent<UILabel>();
            m_Pct = m_UserInfo.transform.Find("Pct").GetComponent<UILabel>();
            m_WinStreak = m_UserInfo.transform.Find("WinStreak").GetComponent<UILabel>();
            m_RankLabel = m_UserInfo.transform.Find("RankLabel").GetComponent<UILabel>();
            m_RecordLabel = m_UserInfo.transform.Find("RecordLabel").GetComponent<UILabel>();
            m_PctLabel = m_UserInfo.transform.Find("PctLabel").GetComponent<UILabel>();
            m_WinStreakLabel = m_UserInfo.transform.Find("WinStreakLabel").GetComponent<UILabel>();
        
        m_PitcherInfo = this.transform.Find("PlayerInfo").transform.Find("Pitcher").gameObject;
        // Slot names are 1-based, so index i finds PitchercardPos(i + 1).
        for (int i = 0; i < m_PitcherPos.Length; ++i)
        {
            m_PitcherPos[i] = m_PitcherInfo.transform.Find("PitchercardPos" + (i + 1)).gameObject;
        }

        m_BatterInfo = this.transform.Find("PlayerInfo").transform.Find("Batter").gameObject;
        for (int i = 0; i < m_BatterPos.Length; ++i)
        {
            m_BatterPos[i] = m_BatterInfo.transform.Find("BattercardPos" + (i + 1)).gameObject;
        }

        // Fresh instances keep these fields non-null until Control_ActiveUI replaces them with the
        // caller's objects.
        m_MyInfo = new BattleUserInfo();
        m_TeamPlayerCardManager = new MyTeamPlayerCardManager();
        
        m_PitcherPlayerCardList = new List<PlayerCardDisPlay_s>();
        for (int i = 0; i < m_PitcherPos.Length; ++i)
        {
            GameObject tempCard = null;

            // Each card is a new instance of the PlayerCard_s prefab loaded from Resources,
            // created with no parent. It is handed to a slot later through LineUpPlayerBtn.Set.
            tempCard = Object.Instantiate(Resources.Load("UI/MLB/TeamManagement/PlayerCard_s")) as GameObject;
            tempCard.GetComponent<PlayerCardDisPlay_s>().Initialize();

            m_PitcherPlayerCardList.Add(tempCard.GetComponent<PlayerCardDisPlay_s>());
        }

        // Batter cards mirror the pitcher cards: fifteen of them, with index i matching entry i of
        // the line-up returned by GetEquipBatterCardList.
        m_BatterPlayerCardList = new List<PlayerCardDisPlay_s>();
        for (int i = 0; i < m_BatterPos.Length; ++i)
        {
            GameObject tempCard = null;

            tempCard = Object.Instantiate(Resources.Load("UI/MLB/TeamManagement/PlayerCard_s")) as GameObject;
            tempCard.GetComponent<PlayerCardDisPlay_s>().Initialize();

            m_BatterPlayerCardList.Add(tempCard.GetComponent<PlayerCardDisPlay_s>());
        }
            
        m_TeamBtn = m_UserInfo.transform.Find("TeamBtn").gameObject;
            
        m_Supervision = m_UserInfo.transform.Find("Supervision").gameObject;
    }

    /// <summary>
    /// Drops the stored user info and card manager. Control_ActiveUI must be called with both again
    /// before the panel can be shown.
    /// </summary>
    public void Initialize()
    {
        m_MyInfo = null;

        m_TeamPlayerCardManager = null;
    }

    /// <summary>
    /// Stores the arguments even when hiding, so a hide call with default arguments clears both
    /// references. When showing, nUserInfo and nTeamPlayerCardManager must be non-null. The league
    /// is read from the team ID first because Control_Menu's batter case depends on it, and the
    /// panel always reopens on the pitcher tab. The game object is toggled last, after the widgets
    /// are filled.
    /// </summary>
    public void Control_ActiveUI(bool nActive, BattleUserInfo nUserInfo = null, MyTeamPlayerCardManager nTeamPlayerCardManager = null, bool nMyTeam = false)
    {
        m_MyInfo = nUserInfo;

        m_TeamPlayerCardManager = nTeamPlayerCardManager;

        if (nActive == true)
        {
            m_League = Utility.GetLeague((byte)m_MyInfo.m_TeamID);

            Control_Info();

            Control_Menu(BattleModeLineUp.Pitcher);

            Control_TeamButton(nMyTeam);
        }

        this.gameObject.SetActive(nActive);
    }

    /// <summary>
    /// Moves the four record rows and their labels vertically and keeps their x and z. For the
    /// user's own team the rows sit closer together (y -35, -55, -75, -90) and the team button is
    /// shown. Otherwise the rows spread to -45, -75, -105, -130 and the button is hidden.
    /// </summary>
    private void Control_TeamButton(bool nMyTeam)
    {
        float PosY = -35.0f;
        float PosY2 = -55.0f;
        float PosY3 = -75.0f;
        float PosY4 = -90.0f;

        float PosY5 = -45.0f;
        float PosY6 = -75.0f;
        float PosY7 = -105.0f;
        float PosY8 = -130.0f;
        
        if(nMyTeam == true)
        {
            m_Rank.transform.localPosition = new Vector3(m_Rank.transform.localPosition.x, PosY, m_Rank.transform.localPosition.z);

            m_RankLabel.transform.localPosition = new Vector3(m_RankLabel.transform.localPosition.x, PosY, m_RankLabel.transform.localPosition.z);
            
            m_Record.transform.localPosition = new Vector3(m_Record.transform.localPosition.x, PosY2, m_Record.transform.localPosition.z);

            m_RecordLabel.transform.localPosition = new Vector3(m_RecordLabel.transform.localPosition.x, PosY2, m_RecordLabel.transform.localPosition.z);
            
            m_Pct.transform.localPosition = new Vector3(m_Pct.transform.localPosition.x, PosY3, m_Pct.transform.localPosition.z);

            m_PctLabel.transform.localPosition = new Vector3(m_PctLabel.transform.localPosition.x, PosY3, m_PctLabel.transform.localPosition.z);

            m_WinStreak.transform.localPosition = new Vector3(m_WinStreak.transform.localPosition.x, PosY4, m_WinStreak.transform.localPosition.z);

            m_WinStreakLabel.transform.localPosition = new Vector3(m_WinStreakLabel.transform.localPosition.x, PosY4, m_WinStreakLabel.transform.localPosition.z);
            
            m_TeamBtn.SetActive(true);
        }
        else
        {
            m_Rank.transform.localPosition = new Vector3(m_Rank.transform.localPosition.x, PosY5, m_Rank.transform.localPosition.z);

            m_RankLabel.transform.localPosition = new Vector3(m_RankLabel.transform.localPosition.x, PosY5, m_RankLabel.transform.localPosition.z);
            
            m_Record.transform.localPosition = new Vector3(m_Record.transform.localPosition.x, PosY6, m_Record.transform.localPosition.z);

            m_RecordLabel.transform.localPosition = new Vector3(m_RecordLabel.transform.localPosition.x, PosY6, m_RecordLabel.transform.localPosition.z);
            
            m_Pct.transform.localPosition = new Vector3(m_Pct.transform.localPosition.x, PosY7, m_Pct.transform.localPosition.z);

            m_PctLabel.transform.localPosition = new Vector3(m_PctLabel.transform.localPosition.x, PosY7, m_PctLabel.transform.localPosition.z);

            m_WinStreak.transform.localPosition = new Vector3(m_WinStreak.transform.localPosition.x, PosY8, m_WinStreak.transform.localPosition.z);

            m_WinStreakLabel.transform.localPosition = new Vector3(m_WinStreakLabel.transform.localPosition.x, PosY8, m_WinStreakLabel.transform.localPosition.z);
            
            m_TeamBtn.SetActive(false);
        }
    }
    #endregion

    #region [CONTROL]
    /// <summary>
    /// Hides both panels and the DH/NDH buttons, then shows again only what the chosen tab needs,
    /// so the pitcher tab never shows the DH/NDH pair. The tab whose ForeGround child is active
    /// marks the selection.
    /// </summary>
    private void Control_Menu(BattleModeLineUp nBattleModeLineUp)
    {
        m_MenuIdx = nBattleModeLineUp;

        m_PitcherInfo.SetActive(false);

        m_BatterInfo.SetActive(false);

        m_DHBtn.SetActive(false);

        m_NDHBtn.SetActive(false);
        
        switch (m_MenuIdx)
        {
            case BattleModeLineUp.Pitcher:
                m_PitcherBtn.transform.Find("ForeGround").gameObject.SetActive(true);
                m_BatterBtn.transform.Find("ForeGround").gameObject.SetActive(false);

                m_PitcherInfo.SetActive(true);
                
                Control_Picther();
                break;

            // Batter is only an entry point. It picks DH for NL teams and NDH for all others,
            // draws that view, and rewrites m_MenuIdx so a later DH or NDH press compares against
            // the view actually shown.
            case BattleModeLineUp.Batter:
                if(m_League == TEAM_LEAGUE.NL)
                {
                    m_PitcherBtn.transform.Find("ForeGround").gameObject.SetActive(false);
                    m_BatterBtn.transform.Find("ForeGround").gameObject.SetActive(true);

                    m_DHBtn.SetActive(true);
                    m_DHBtn.transform.Find("ForeGround").gameObject.SetActive(true);

                    m_NDHBtn.SetActive(true);
                    m_NDHBtn.transform.Find("ForeGround").gameObject.SetActive(false);

                    m_BatterInfo.SetActive(true);

                    Control_Batter(BATTER_TYPE.DH);

                    m_MenuIdx = BattleModeLineUp.DH;
                }
                else
                {
                    m_PitcherBtn.transform.Find("ForeGround").gameObject.SetActive(false);
                    m_BatterBtn.transform.Find("ForeGround").gameObject.SetActive(true);

                    m_DHBtn.SetActive(true);
                    m_DHBtn.transform.Find("ForeGround").gameObject.SetActive(false);

                    m_NDHBtn.SetActive(true);
                    m_NDHBtn.transform.Find("ForeGround").gameObject.SetActive(true);

                    m_BatterInfo.SetActive(true);
                    
                    Control_Batter(BATTER_TYPE.NONEDH);

                    m_MenuIdx = BattleModeLineUp.NDH;
                }
                break;

            case BattleModeLineUp.DH:
                m_PitcherBtn.transform.Find("ForeGround").gameObject.SetActive(false);
                m_BatterBtn.transform.Find("ForeGround").gameObject.SetActive(true);

                m_DHBtn.SetActive(true);
                m_DHBtn.transform.Find("ForeGround").gameObject.SetActive(true);

                m_NDHBtn.SetActive(true);
                m_NDHBtn.transform.Find("ForeGround").gameObject.SetActive(false);

                m_BatterInfo.SetActive(true);
                
                Control_Batter(BATTER_TYPE.DH);
                break;

            case BattleModeLineUp.NDH:
                m_PitcherBtn.transform.Find("ForeGround").gameObject.SetActive(false);
                m_BatterBtn.transform.Find("ForeGround").gameObject.SetActive(true);

                m_DHBtn.SetActive(true);
                m_DHBtn.transform.Find("ForeGround").gameObject.SetActive(false);

                m_NDHBtn.SetActive(true);
                m_NDHBtn.transform.Find("ForeGround").gameObject.SetActive(true);
                
                m_BatterInfo.SetActive(true);

                Control_Batter(BATTER_TYPE.NONEDH);
                break;
        }
    }

    /// <summary>
    /// Fills the profile from m_MyInfo. Winning percentage is wins divided by games played: 7 wins
    /// and 3 losses give 0.7, shown as 0.700. With no games played it stays 0 rather than dividing
    /// zero by zero.
    /// </summary>
    private void Control_Info()
    {
        float percent = 0.0f;

        if(m_MyInfo.m_WinCount > 0 || m_MyInfo.m_LoseCount > 0)
        {
            percent = (float)m_MyInfo.m_WinCount / (float)(m_MyInfo.m_WinCount + m_MyInfo.m_LoseCount);    
        }
        
        Control_Photo();

        // 국가표시 2줄에서 1줄로 바뀌어서 국기 숨김
        m_Country.spriteName = Utility.GetCountrySpriteName(m_MyInfo.m_Country, true);
        m_Country.gameObject.SetActive(false);

        m_Name.text = m_MyInfo.m_TeamName.ToString();

        m_Logo.spriteName = TeamIDTBL.GetIcon((byte)m_MyInfo.m_TeamID, TEAM_ICON.SIZE_32x32);

        m_Rate.text = m_MyInfo.m_TeamRate.ToString();

        // N0 prints an integer with group separators and no decimals, following the current
        // culture.
        m_Score.text = m_MyInfo.m_Score.ToString("N0");

        // A rank of zero or below shows a dash instead of a number.
        if(m_MyInfo.m_Rank <= 0)
        {
            m_Rank.text = "-";
        }
        else
        {
            m_Rank.text = m_MyInfo.m_Rank.ToString("N0") + " " + BCommonStringTBL.GetStringG(220228);
        }
        
        // The record reads as wins - losses, for example 7 - 3.
        m_Record.text = m_MyInfo.m_WinCount.ToString() + " - " + m_MyInfo.m_LoseCount.ToString();
            
        m_Pct.text = percent.ToString("F3");
            
        m_WinStreak.text = m_MyInfo.m_WinStreak.ToString("N0");
    }

    /// <summary>
    /// Binds the pitcher cards, in list order, to slots 0, 1, 2 and so on, and draws each equipped
    /// card. The list must not be longer than the eleven slots. If the manager returns null, the
    /// slots keep whatever they showed before.
    /// </summary>
    private void Control_Picther()
    {
        PlayerCard[] EquipPitcherList = null;

        m_TeamPlayerCardManager.GetEquipPitcherCardList(out EquipPitcherList);

        if(EquipPitcherList != null)
        {
            for(int i = 0; i < EquipPitcherList.Length; ++i)
            {
                m_PitcherPos[i].GetComponent<LineUpPlayerBtn>().Set(m_PitcherPlayerCardList[i], -1);

                m_PitcherPlayerCardList[i].DisplayPlayerCard(EquipPitcherList[i], false, true, true);
            }            
        }
    }

    /// <summary>
    /// Draws the batter view for DH or NDH. The first nine line-up entries are placed by their
    /// defense position for that mode; entries 9 onward go straight to slot i with the same index.
    /// </summary>
    private void Control_Batter(BATTER_TYPE nBatterType)
    {
        PlayerCard[] EquipTeamList = null;
        
        m_TeamPlayerCardManager.GetEquipBatterCardList(out EquipTeamList, nBatterType);

        // Slot 0 belongs only to DH mode and the last slot only to NDH mode, so exactly one of the
        // two is visible.
        if(nBatterType == BATTER_TYPE.DH)
        {
            m_BatterPos[0].SetActive(true);
            m_BatterPos[m_BatterPos.Length - 1].SetActive(false);
        }
        else
        {
            m_BatterPos[0].SetActive(false);
            m_BatterPos[m_BatterPos.Length - 1].SetActive(true);
        }

        // Every batter card object is deactivated before any card is bound in this pass.
        for(int i = 0; i < m_BatterPlayerCardList.Count; ++i)
        {
            m_BatterPlayerCardList[i].transform.gameObject.SetActive(false);
        }
        
        if(EquipTeamList != null)
        {
            // Only the first nine entries are placed by position. When EquipTeamList is non-null
            // it must hold at least nine entries.
            for(int i = 0; i < 9; ++i)
            {
                // DH mode reads GetDefensePosition, while NDH mode reads GetNDHDefensePosition.
                int Postion = EquipTeamList[i].GetDefensePosition();

                if(nBatterType != BATTER_TYPE.DH)
                {
                    Postion = EquipTeamList[i].GetNDHDefensePosition();
                }
                
                // Position 1 gets no slot. That entry's card is neither bound nor drawn in this
                // pass.
                if(Postion == 1)
                {
                    continue;
                }

                // Positions 2 and up map to slot position - 1, so position 3 goes to
                // m_BatterPos[2]. Position 0 falls to the else branch and uses slot 0, which only
                // DH mode shows.
                if(Postion != 0)
                {
                    m_BatterPos[Postion - 1].GetComponent<LineUpPlayerBtn>().Set(m_BatterPlayerCardList[i], -1);

                    m_BatterPlayerCardList[i].DisplayPlayerCard(EquipTeamList[i], false, true, true);
                }
                else
                {
                    m_BatterPos[Postion].GetComponent<LineUpPlayerBtn>().Set(m_BatterPlayerCardList[i], -1);

                    m_BatterPlayerCardList[i].DisplayPlayerCard(EquipTeamList[i], false, true, true);
                }
            }

            // NDH fills slots 9 to 14. DH stops at 13 because slot 14 is hidden in that mode.
            // EquipTeamList must have at least as many entries as the upper bound.
            int CardMaxCount;
            
            if(nBatterType != BATTER_TYPE.DH)
            {
                CardMaxCount = 15;
            }
            else
            {
                CardMaxCount = 14;
            }

            for(int i = 9; i < CardMaxCount; ++i)
            {
                m_BatterPos[i].GetComponent<LineUpPlayerBtn>().Set(m_BatterPlayerCardList[i], -1);

                m_BatterPlayerCardList[i].DisplayPlayerCard(EquipTeamList[i], false, true, true);
            }
        }
    }
    
    /// <summary>
    /// Assigns the user's photo, or a default texture from the asset bundle when there is none, and
    /// then keeps the photo object hidden. The supervision area shows exactly one child: None for
    /// an ID of zero or below, otherwise the staff card set up from that ID.
    /// </summary>
    private void Control_Photo()
    {
        if(m_MyInfo.m_Photo == null)
        {
            m_Photo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/board_FriendProfile", false) as Texture;
        }
        else
        {
            m_Photo.mainTexture = m_MyInfo.m_Photo;
        }
        
        m_Photo.gameObject.SetActive(false);

        m_Supervision.transform.Find("StaffCard_s").gameObject.SetActive(false);
        m_Supervision.transform.Find("None").gameObject.SetActive(false);

        if(m_MyInfo.m_SupervisionID <= 0)
        {
            m_Supervision.transform.Find("None").gameObject.SetActive(true);
        }
        else
        {
            m_Supervision.transform.Find("StaffCard_s").gameObject.SetActive(true);
            m_Supervision.transform.Find("StaffCard_s").GetComponent<StaffCardDisplay_s>().SettingStaffCard((uint)m_MyInfo.m_SupervisionID); 
        }
    }
    #endregion [CONTROL]

    #region [버튼]
    /// <summary>
    /// Each tab handler plays the click sound and redraws only when the tab actually changes.
    /// </summary>
    public void Key_PitcherButton()
    {
        if(m_MenuIdx != BattleModeLineUp.Pitcher)
        {
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);

            Control_Menu(BattleModeLineUp.Pitcher);
        }
    }

    /// <summary>
    /// Acts only from the pitcher tab. Since m_MenuIdx never holds Batter after Control_Menu, any
    /// batter view already counts as selected.
    /// </summary>
    public void Key_BatterButton()
    {
        if(m_MenuIdx == BattleModeLineUp.Pitcher)
        {
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);

            Control_Menu(BattleModeLineUp.Batter);
        }
    }

    public void Key_DHButton()
    {
        if(m_MenuIdx != BattleModeLineUp.DH)
        {
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);

            Control_Menu(BattleModeLineUp.DH);
        }
    }
    
    public void Key_NDHButton()
    {
        if(m_MenuIdx != BattleModeLineUp.NDH)
        {
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);

            Control_Menu(BattleModeLineUp.NDH);
        }
    }

    /// <summary>
    /// The jump page is set before PushScene so the value is already in place when the team
    /// management scene is pushed.
    /// </summary>
    public void Key_TeamButton()
    {
        GlobalData.GetLevelManager().m_TeamManagementJumpPage = TEAMMGR_SCENE.TEAMMGR_ROSTER;

        GlobalData.GetLevelManager().PushScene(GameScene.TeamManagementScene, false);
    }
    #endregion [버튼]
}
