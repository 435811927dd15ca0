/*
 * Scene UI for the league schedule. It shows the month calendar or, in the postseason, a
 * post-season match list, plus the round and record labels and a monthly GP (MVP) ranking panel.
 * AttachUI is called by LeagueScheduleSceneManager after it registers itself; it caches tables
 * and, in the regular season only, pre-instantiates 50 rank rows kept outside the grid.
 * AddPlayerRank fills those rows in order through m_ListCount, which ClearRankData resets.
 * OnClickGPButton asks the manager to fill the list and swaps the calendar for it, and
 * OnBackSchedule or OnClickLeftBtn swap back or leave the scene.
 */
using UnityEngine;

public class LeagueScheduleSceneUI : MonoBehaviour
{
    /// <summary>
    /// Widget references for one pre-built rank row, cached so AddPlayerRank does not search
    /// children on every fill.
    /// </summary>
    struct MVPRankInfo
    {
        public GameObject   m_Group;
        public UISprite     m_Board;
        public UILabel      m_Name;
        public UILabel      m_Rank;
        public UISprite     m_Logo;
        public UILabel      m_Position;
        public UILabel      m_Record_GPM;
        public UILabel      m_Record_GPA;
    };

	private LeagueScheduleSceneManager			    m_Manager;

    public LeagueSchedule_calender calender;

	private TeamIDTBL					            m_TeamIDTBL;
	private BCommonStringTBL						m_CommonStringTBL;

    private GameObject m_Round;
    private GameObject m_Rank;
    private GameObject m_Record;

    private GameObject m_MVPListGroup;
    private GameObject m_MVPListPanel;
    private GameObject m_MVPListGrid;

    private UILabel                 m_MVPGP;
    private PlayerCardDisplay       m_MVPCardInfo;
    
    private Vector3 m_ListPanelPos = Vector3.zero;
    /// <summary>
    /// Fixed pool of rank rows; the manager fills at most 30 of them.
    /// </summary>
    private MVPRankInfo[] m_TeamRankListItem = new MVPRankInfo[50];

    /// <summary>
    /// Index of the next row AddPlayerRank writes. It advances only after a successful fill.
    /// </summary>
    private int                     m_ListCount;
    
    public GameObject				HomeBtn;



    private PostSeasonMatchListUI m_PSMatchList;
    

    /// <summary>
    /// In the postseason the match list is created lazily under Camera on first entry and reused
    /// afterwards, and the calendar is hidden. In the regular season only the calendar is shown.
    /// </summary>
    public void OnEnter()
    {
        if (LeagueManager.LeagueInfo.IsLeaguePostseason())
        {
            if (m_PSMatchList == null)
            {
                m_PSMatchList = ICreate.Create<PostSeasonMatchListUI>("Camera", "UI/League/LeagueResult/PostSeasonMatchListUI");
            }

            m_PSMatchList.OnEnter();
            calender.OnExit();
        }
        else
        {
            calender.OnEnter();
        }
    }

	public void AttachUI( )
	{
        // Requires the manager to be registered already through GlobalData.SetGameManager;
        // otherwise this cast yields null.
        m_Manager                   = GlobalData.GetGameManager() as LeagueScheduleSceneManager;
        m_TeamIDTBL                 = GlobalData.GetLevelManager().m_TBLManager.GetTable ( TBL_NAME.eTN_TEAM_ID_TBL ) as TeamIDTBL;
        m_CommonStringTBL			= GlobalData.GetLevelManager().m_TBLManager.GetTable ( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;
        
        m_MVPListGroup				= GameObject.Find( "MVPListGroup" );

        // In the postseason nothing below is set up, so the round, rank, record, list panel, grid
        // and MVP card fields stay null.
        if (LeagueManager.LeagueInfo.IsLeaguePostseason())
        {
        }
        else
        {
            byte totalround  = LeagueManager.LeagueInfo.GetLeagueTotalRound();
            // The current month comes from the daily schedule at the league's total round, the
            // same lookup the calendar uses for its starting month.
            DailyScheduleInfo dailyInfo = LeagueManager.LeagueInfo.GetPennantraceSchedule().GetDailySchedule(totalround);
            string strBuf = string.Format(BCommonStringTBL.GetStringG(1016016u), dailyInfo.m_Month, 2016);
            GameObject.Find("MvpTitle").GetComponent<UILabel>().text = strBuf;

            m_MVPListPanel              = GameObject.Find("MVPRankListPanel");

            m_Round = GameObject.Find("Round");
            m_Rank = GameObject.Find("Rank");
            m_Record = GameObject.Find("Record");

            m_MVPListGrid = m_MVPListPanel.transform.FindChild("Grid").gameObject;
            m_ListPanelPos = m_MVPListGrid.transform.parent.localPosition;

            for (int i = 0; i < m_TeamRankListItem.Length; ++i)
            {
                m_TeamRankListItem[i] = new MVPRankInfo();
                GameObject listItem = Instantiate(Resources.Load("UI/CYVERA/MVPRankListItem")) as GameObject;
                listItem.name = "MVPRankListItem" + i;
                m_TeamRankListItem[i].m_Group = listItem;

                m_TeamRankListItem[i].m_Board = listItem.transform.FindChild("ItemBoard").gameObject.GetComponent<UISprite>();
                m_TeamRankListItem[i].m_Name = listItem.transform.FindChild("Name").gameObject.GetComponent<UILabel>();
                m_TeamRankListItem[i].m_Rank = listItem.transform.FindChild("Rank").gameObject.GetComponent<UILabel>();
                m_TeamRankListItem[i].m_Logo = listItem.transform.FindChild("TeamLogo").gameObject.GetComponent<UISprite>();
                m_TeamRankListItem[i].m_Position = listItem.transform.FindChild("Record_Pos").gameObject.GetComponent<UILabel>();
                m_TeamRankListItem[i].m_Record_GPA = listItem.transform.FindChild("Record_GP_A").gameObject.GetComponent<UILabel>();
                m_TeamRankListItem[i].m_Record_GPM = listItem.transform.FindChild("Record_GP_M").gameObject.GetComponent<UILabel>();

                // Each row is parented to the grid only to take on its scale, then detached while
                // keeping that world scale. When AddPlayerRank reattaches a row, its local scale
                // works out to one again.
                listItem.transform.parent = m_MVPListGrid.transform;
                listItem.transform.localScale = Vector3.one;

                listItem.transform.parent = null;

                listItem.SetActive(false);
            }

            m_MVPGP = GameObject.Find("CurrentGP").GetComponent<UILabel>();
            // The large card is created hidden, parented under CardBG and offset to (20, 7, 0).
            m_MVPCardInfo = ((GameObject)Instantiate(Resources.Load("UI/CYVERA/TeamManagement/PlayerCard_L"))).GetComponent<PlayerCardDisplay>();
            m_MVPCardInfo.SetActive(false);
            m_MVPCardInfo.transform.parent = GameObject.Find("CardBG").transform;
            m_MVPCardInfo.transform.localPosition = new Vector3(20f, 7f, 0f);
            m_MVPCardInfo.transform.localScale = Vector3.one;
        }
        // The MVP group starts hidden in both seasons and is shown only by OnClickGPButton.
        m_MVPListGroup.SetActive(false);
	}
	
	void Start()
	{
    }

    public void OnClickGPButton()
    {
        // The list and card are shown only when the manager found ranked cards; otherwise the
        // calendar stays visible.
        if (m_Manager.OnGPRankButton())
        {
            m_MVPListGroup.SetActive(true);
            m_MVPCardInfo.SetActive(true);
            
            calender.OnExit();
        }
    }
    public void OnClickLeagueMainBtn()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
        GlobalData.GetLevelManager().PushScene(GameScene.LeagueMainScene, true);
    }
	
    public void OnClickLeagueMode_Rank()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
        GlobalData.GetLevelManager().PushScene(GameScene.LeagueRankScene, false);
    }

    /// <summary>
    /// Undoes OnClickGPButton. calender.OnEnter rebuilds the month only on its first call, so the
    /// month the user had navigated to is kept.
    /// </summary>
    public void OnBackSchedule()
    {
        m_MVPListGroup.SetActive(false);
        m_MVPCardInfo.SetActive(false);
        calender.OnEnter();
        HomeBtn.SetActive(true);
    }

    public void OnClickLeftBtn()
    {
        // An open MVP list takes priority: back closes it instead of leaving the scene.
        if(m_MVPListGroup.activeSelf)
        {
            OnBackSchedule();
            return;
        }

        GlobalData.GetLevelManager().PopScene(false, false);
    }

    public void SetRound(string str)
    {
        m_Round.GetComponent<UILabel>().text = str;
    }

    public void SetLeagueRecord(int rank, int win, int lose)
    {
        // Produces text such as "RANK : 2" and "RECORD : 10-5".
        m_Rank.GetComponent<UILabel>().text = string.Format("RANK : {0}", rank);
        m_Record.GetComponent<UILabel>().text = string.Format("RECORD : {0}-{1}", win, lose);
    }

    /// <summary>
    /// The row is chosen by m_ListCount, not by index. The total argument is not displayed.
    /// </summary>
    public void AddPlayerRank(int index, int rank, int grade, int year, string name, uint teamUID, string position, int monthly, int season, int total)
    {
        m_TeamRankListItem[m_ListCount].m_Group.SetActive(true);
        m_TeamRankListItem[m_ListCount].m_Group.transform.parent = m_MVPListGrid.transform;
        m_TeamRankListItem[m_ListCount].m_Rank.text = rank.ToString();
        m_TeamRankListItem[m_ListCount].m_Name.text = name;

        TeamID teamID = null;
        // If the team is not in TeamIDTBL, the error is logged and the row stays active with only
        // rank and name set. m_ListCount does not advance, so the next call writes the same slot.
        if (m_TeamIDTBL.FindFromTBL((byte)teamUID, out teamID) == false)
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + teamUID);
            return;
        }

        // The player's own team gets the highlighted board. Other rows alternate by rank parity:
        // rank 2 uses com_list01 and rank 1 uses com_list02.
        if (teamUID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
            m_TeamRankListItem[m_ListCount].m_Board.spriteName = "com_list03my";
        else if (rank%2 == 0)
            m_TeamRankListItem[m_ListCount].m_Board.spriteName = "com_list01";
        else
            m_TeamRankListItem[m_ListCount].m_Board.spriteName = "com_list02";

        m_TeamRankListItem[m_ListCount].m_Logo.spriteName = TeamIDTBL.GetIcon((byte)teamUID, TEAM_ICON.SIZE_64x64);
        m_TeamRankListItem[m_ListCount].m_Position.text = position;
        // The monthly GP goes to the GP_M label and the season value to the GP_A label.
        m_TeamRankListItem[m_ListCount].m_Record_GPM.text = monthly.ToString();
        m_TeamRankListItem[m_ListCount].m_Record_GPA.text = season.ToString();

        ++m_ListCount;
    }

    public void SetMVPInfo(PlayerCard card)
    {
        // A null card hides both the GP label and the card display.
        if (card == null)
        {
            m_MVPGP.gameObject.SetActive(false);
            m_MVPCardInfo.SetActive(false);
            return;
        }

        m_MVPGP.text = card.GetMonthRecordValue(PLAYERCARD_RECORD.GONG_POINT).ToString();

        m_MVPCardInfo.SetActive(true);
        m_MVPCardInfo.DisplayPlayerCard(card, PLAYERCARD_L_BACKTYPE.POSITION);
    }

    public void RepositionPlayerRankList()
    {
        // Scrolls the panel back to the top and flags the grid to lay out the newly attached rows.
        m_MVPListPanel.GetComponent<UIScrollView>().ResetPosition();
        m_MVPListGrid.GetComponent<UIGrid>().repositionNow = true;
    }

    public void ClearRankData()
    {
        // Rows are not deactivated here. Filling restarts at slot 0 and overwrites rows in order.
        m_ListCount = 0;
    }

    public void OnClick_WeekRecord()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
        GlobalData.GetLevelManager().PushScene(GameScene.LeagueWeekRecordRank, false);
    }
}
