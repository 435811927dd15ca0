/*
 * Builds a league statistics screen with three scrolling lists: team rows, batter rows and pitcher
 * rows. Each row is created from the RankItem prefab and gets a name from the common string table
 * and a value from the LeagueHandsPlayDataManager singleton. Awake does all construction once: it
 * sets up the scroll views, creates the rows, writes names via setLabel and values via setValue,
 * then hides the panel through OnExit. OnEnter later shows the panel and only re-applies row
 * backgrounds and list layout, so the text set in Awake stays on screen. Batter and pitcher values
 * read as a total followed by a hand-play figure in parentheses, while team rows show the total
 * alone.
 */
using UnityEngine;

public class LeagueTeamDataUI : MonoBehaviour
{
    /// <summary>
    /// String table read by setLabel; it is fetched at the top of Awake, so setLabel can only run
    /// after that lookup.
    /// </summary>
    BCommonStringTBL m_CommonStringTBL;


    /// <summary>
    /// Row objects for each list, indexed the same way as the rows on screen; setLabel and setValue
    /// address batter and pitcher rows by fixed index.
    /// </summary>
    GameObject[] m_TeamRankData;
    GameObject[] m_BatterRankData;
    GameObject[] m_PitcherRankData;

    public GameObject m_Teams;
    public GameObject m_Batters;
    public GameObject m_Pitchers;

    public GameObject m_TeamList;
    public GameObject m_BatterList;
    public GameObject m_PitcheList;

    public GameObject m_TeamGrid;
    public GameObject m_BatterGrid;
    public GameObject m_PitcherGrid;

    void Awake()
    {
        m_CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        // Only the team list sets disableDragIfFits to true, so it stops dragging when all its
        // rows fit in the view; the batter and pitcher lists stay draggable.
        m_TeamList.GetComponent<UIScrollView>().disableDragIfFits = true;
        m_TeamGrid.GetComponent<UIGrid>().repositionNow = true;
        m_TeamList.GetComponent<UIScrollView>().ResetPosition();

        m_BatterList.GetComponent<UIScrollView>().disableDragIfFits = false;
        m_BatterGrid.GetComponent<UIGrid>().repositionNow = true;
        m_BatterList.GetComponent<UIScrollView>().ResetPosition();

        m_PitcheList.GetComponent<UIScrollView>().disableDragIfFits = false;
        m_PitcherGrid.GetComponent<UIGrid>().repositionNow = true;
        m_PitcheList.GetComponent<UIScrollView>().ResetPosition();

        // The team row count follows HandPlayData.m_Team.Length, but setValue reads
        // TotalData.m_Team with the same indices, so TotalData.m_Team needs at least as many
        // entries.
        m_TeamRankData = new GameObject[Singlton<LeagueHandsPlayDataManager>.I.HandPlayData.m_Team.Length];
        // Thirteen batter rows and sixteen pitcher rows, one for each explicit assignment in
        // setLabel and setValue; changing either count means editing those methods too.
        m_BatterRankData = new GameObject[13];
        m_PitcherRankData = new GameObject[16];

        for (int i = 0; i < m_TeamRankData.Length; i++)
        {
            // AddChild parents the new row under the grid, so the grid lays it out on its next
            // reposition; the prefab is loaded from Resources on every pass.
            m_TeamRankData[i] = NGUITools.AddChild(m_TeamGrid, Resources.Load("UI/MLB/RankItem") as GameObject);
            m_TeamRankData[i].SetActive(true);
            // With no argument, Init hides the row background, so team rows get no alternating
            // stripes.
            m_TeamRankData[i].GetComponent<LeagueTeamTotalRecordDataItem>().Init();
        }
        // The layout is reset after all rows exist; repositionNow asks the grid to rearrange its
        // children on its next update.
        m_TeamList.GetComponent<UIScrollView>().ResetPosition();
        m_TeamGrid.GetComponent<UIGrid>().repositionNow = true;

        for (int i = 0; i < m_BatterRankData.Length; i++)
        {
            m_BatterRankData[i] = NGUITools.AddChild(m_BatterGrid, Resources.Load("UI/MLB/RankItem") as GameObject);
            // Passing the row index makes Init alternate the background sprite: even rows take
            // com_list01 and odd rows take com_list02.
            m_BatterRankData[i].GetComponent<LeagueTeamTotalRecordDataItem>().Init(i);
        }
        m_BatterList.GetComponent<UIScrollView>().ResetPosition();
        m_BatterGrid.GetComponent<UIGrid>().repositionNow = true;

        for (int i = 0; i < m_PitcherRankData.Length; i++)
        {
            m_PitcherRankData[i] = NGUITools.AddChild(m_PitcherGrid, Resources.Load("UI/MLB/RankItem") as GameObject);
            m_PitcherRankData[i].GetComponent<LeagueTeamTotalRecordDataItem>().Init(i);
        }

        m_PitcheList.GetComponent<UIScrollView>().ResetPosition();
        m_PitcherGrid.GetComponent<UIGrid>().repositionNow = true;

        // Names and values are written only here; OnEnter does not call these methods again.
        setLabel();
        setValue();

        // Construction ends by hiding the panel, so it stays invisible until OnEnter is called.
        OnExit();


    }

    /// <summary>
    /// Shows the panel and re-runs row Init and the layout reset for the lists, so the scroll views
    /// start from their reset position; the row text stays as Awake left it.
    /// </summary>
    public void OnEnter()
    {
        gameObject.SetActive(true);

        for (int i = 0; i < m_TeamRankData.Length; i++)
        {
            m_TeamRankData[i].SetActive(true);
            m_TeamRankData[i].GetComponent<LeagueTeamTotalRecordDataItem>().Init();
        }
        m_TeamList.GetComponent<UIScrollView>().ResetPosition();
        m_TeamGrid.GetComponent<UIGrid>().repositionNow = true;

        for (int i = 0; i < m_BatterRankData.Length; i++)
        {
            m_BatterRankData[i].GetComponent<LeagueTeamTotalRecordDataItem>().Init(i);
        }
        m_BatterList.GetComponent<UIScrollView>().ResetPosition();
        m_BatterGrid.GetComponent<UIGrid>().repositionNow = true;

        for (int i = 0; i < m_BatterRankData.Length; i++)
        {
            m_PitcherRankData[i].GetComponent<LeagueTeamTotalRecordDataItem>().Init(i);
        }
        m_PitcheList.GetComponent<UIScrollView>().ResetPosition();
        m_PitcherGrid.GetComponent<UIGrid>().repositionNow = true;



    }

    /// <summary>
    /// Deactivates the whole panel GameObject; Awake also calls this as its last step.
    /// </summary>
    public void OnExit()
    {
        gameObject.SetActive(false);
    }

    void Start()
    {

    }

    /// <summary>
    /// Writes each row's name label from the common string table. Team names come from consecutive
    /// keys, and batter and pitcher names come from a fixed key for each row index.
    /// </summary>
    void setLabel()
    {
        // The team key starts here and moves up with the row index, with one key skipped partway.
        uint rank_text_num = 1170364;//Key値
        for (uint i = 0; i < m_TeamRankData.Length; i++)
        {
            // At i = 9 the sum reaches 1170373, so the base becomes 1170365; row 9 then reads
            // 1170374 and row 10 reads 1170375. Later sums never equal 1170373 again, so only one
            // key is skipped, and with fewer than ten team rows no key is skipped.
            if (rank_text_num + i == 1170373)
                rank_text_num = rank_text_num + 1;

            m_TeamRankData[i].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(rank_text_num + i);
        }

        // Each batter row has its own key, so this order sets the order on screen and must match
        // the same index in setValue.
        m_BatterRankData[0].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1170380);
        m_BatterRankData[1].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1015032);
        m_BatterRankData[2].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1170382);
        m_BatterRankData[3].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1170383);
        m_BatterRankData[4].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1170384);
        m_BatterRankData[5].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1181080);
        m_BatterRankData[6].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1170386);
        m_BatterRankData[7].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1181093);
        m_BatterRankData[8].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1170385);
        m_BatterRankData[9].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1170378);
        m_BatterRankData[10].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1170388);
        m_BatterRankData[11].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1170387);
        m_BatterRankData[12].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1170389);




        // Pitcher names follow the same rule: each index here pairs with the same index in
        // setValue.
        m_PitcherRankData[0].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1170391);
        m_PitcherRankData[1].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1170395);
        m_PitcherRankData[2].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1170396);
        m_PitcherRankData[3].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1170390);
        m_PitcherRankData[4].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1181221);
        m_PitcherRankData[5].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1181222);
        m_PitcherRankData[6].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1181223);
        m_PitcherRankData[7].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1170393);
        m_PitcherRankData[8].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(220178);
        m_PitcherRankData[9].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1170392);
        m_PitcherRankData[10].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1181224);
        m_PitcherRankData[11].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1170402);
        m_PitcherRankData[12].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1170397);
        m_PitcherRankData[13].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1170398);
        m_PitcherRankData[14].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1181101);
        m_PitcherRankData[15].GetComponent<LeagueTeamTotalRecordDataItem>().m_RankName.text = m_CommonStringTBL.GetString(1181102);
    }

    /// <summary>
    /// Fills each row's value label. The row index picks both the data slot and the format, so row
    /// order and data-slot order differ.
    /// </summary>
    void setValue()
    {
        for (int i = 0; i < m_TeamRankData.Length; i++)
        {
            // Team row 3 uses format 3 and rows 6 and 7 use format 2 through EncordingDataPercent;
            // every other team row prints TotalData.m_Team[i] through string.Format with no format
            // specifier.
            if (i == 3)
                m_TeamRankData[i].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataPercent(_DATATYPE._TEAM, i, 3);
            else if (i == 6 || i == 7)
                m_TeamRankData[i].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataPercent(_DATATYPE._TEAM, i, 2);
            else
                m_TeamRankData[i].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = string.Format("{0}", Singlton<LeagueHandsPlayDataManager>.I.TotalData.m_Team[i]);
        }

        // Batter row 0 shows data slot 3, row 1 shows slot 13, and so on. Rows 0 to 8 go through
        // EncordingDataFloat. Rows 9 to 12 go through EncordingDataPercent, which ignores its
        // format argument for batters.
        m_BatterRankData[0].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataFloat(_DATATYPE._BATTER, 3);
        m_BatterRankData[1].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataFloat(_DATATYPE._BATTER, 13);
        m_BatterRankData[2].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataFloat(_DATATYPE._BATTER, 5);
        m_BatterRankData[3].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataFloat(_DATATYPE._BATTER, 6);
        m_BatterRankData[4].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataFloat(_DATATYPE._BATTER, 7);
        m_BatterRankData[5].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataFloat(_DATATYPE._BATTER, 2);
        m_BatterRankData[6].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataFloat(_DATATYPE._BATTER, 9);
        m_BatterRankData[7].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataFloat(_DATATYPE._BATTER, 18);
        m_BatterRankData[8].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataFloat(_DATATYPE._BATTER, 8);
        m_BatterRankData[9].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataPercent(_DATATYPE._BATTER, 1, 3);
        m_BatterRankData[10].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataPercent(_DATATYPE._BATTER, 11, 3);
        m_BatterRankData[11].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataPercent(_DATATYPE._BATTER, 10, 3);
        m_BatterRankData[12].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataPercent(_DATATYPE._BATTER, 12, 3);


        // Pitcher formats vary by row: row 0 uses format 2 on slot 1, row 3 format 1 on slot 0,
        // row 10 format 3 on slot 3, and row 11 format 2 on slot 16. The other rows use
        // EncordingDataFloat.
        m_PitcherRankData[0].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataPercent(_DATATYPE._PITCHER, 1, 2);
        m_PitcherRankData[1].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataFloat(_DATATYPE._PITCHER, 9);
        m_PitcherRankData[2].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataFloat(_DATATYPE._PITCHER, 10);
        m_PitcherRankData[3].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataPercent(_DATATYPE._PITCHER, 0, 1);
        m_PitcherRankData[4].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataFloat(_DATATYPE._PITCHER, 17);
        m_PitcherRankData[5].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataFloat(_DATATYPE._PITCHER, 7);
        m_PitcherRankData[6].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataFloat(_DATATYPE._PITCHER, 8);
        m_PitcherRankData[7].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataFloat(_DATATYPE._PITCHER, 5);
        m_PitcherRankData[8].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataFloat(_DATATYPE._PITCHER, 6);
        m_PitcherRankData[9].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataFloat(_DATATYPE._PITCHER, 4);
        m_PitcherRankData[10].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataPercent(_DATATYPE._PITCHER, 3, 3);
        m_PitcherRankData[11].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataPercent(_DATATYPE._PITCHER, 16, 2);
        m_PitcherRankData[12].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataFloat(_DATATYPE._PITCHER, 11);
        m_PitcherRankData[13].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataFloat(_DATATYPE._PITCHER, 12);
        m_PitcherRankData[14].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataFloat(_DATATYPE._PITCHER, 13);
        m_PitcherRankData[15].GetComponent<LeagueTeamTotalRecordDataItem>().m_Rank.text = EncordingDataFloat(_DATATYPE._PITCHER, 14);


    }

    /// <summary>
    /// Reads the total value and the hand-play value from the same slot and formats each with "0",
    /// which rounds to no decimal places, giving total(handplay). For example, 12.4 and 3.6 give
    /// "12(4)". A type the switch does not cover returns an empty string.
    /// </summary>
    string EncordingDataFloat(_DATATYPE _type, int _value)
    {
        string ui = string.Empty;

        switch (_type)
        {
            case _DATATYPE._BATTER:

                ui = Singlton<LeagueHandsPlayDataManager>.I.TotalData.m_Batter[_value].ToString("0");
                ui += "(" + Singlton<LeagueHandsPlayDataManager>.I.HandPlayData.m_Batter[_value].ToString("0") + ")";
                break;
            case _DATATYPE._PITCHER:
                ui = Singlton<LeagueHandsPlayDataManager>.I.TotalData.m_Pitcher[_value].ToString("0");
                ui += "(" + Singlton<LeagueHandsPlayDataManager>.I.HandPlayData.m_Pitcher[_value].ToString("0") + ")";
                break;
            case _DATATYPE._TEAM:
                ui = Singlton<LeagueHandsPlayDataManager>.I.TotalData.m_Team[_value].ToString("0");
                ui += "(" + Singlton<LeagueHandsPlayDataManager>.I.HandPlayData.m_Team[_value].ToString("0") + ")";
                break;
        }

        return ui;
    }

    /// <summary>
    /// Works like EncordingDataFloat, but passes each value to a Utility converter chosen by _f: 1
    /// picks ConvertRecordValue1, 2 picks ConvertRecordValue2 and 3 picks ConvertRecordValue.
    /// </summary>
    string EncordingDataPercent(_DATATYPE _type, int _value, int _f = 3)
    {
        string ui = string.Empty;
        string ui2 = string.Empty;

        switch (_type)
        {
            case _DATATYPE._BATTER:
                // Batter values always use ConvertRecordValue, whatever _f is.
                ui = Utility.ConvertRecordValue(Singlton<LeagueHandsPlayDataManager>.I.TotalData.m_Batter[_value]);
                ui2 = Utility.ConvertRecordValue(Singlton<LeagueHandsPlayDataManager>.I.HandPlayData.m_Batter[_value]);
                ui += "(" + ui2 + ")";
                break;
            case _DATATYPE._PITCHER:

                // An _f outside 1 to 3 leaves both strings empty, so the pitcher result is just
                // "()".
                switch (_f)
                {
                    case 1:
                        ui = Utility.ConvertRecordValue1(Singlton<LeagueHandsPlayDataManager>.I.TotalData.m_Pitcher[_value]);
                        ui2 = Utility.ConvertRecordValue1(Singlton<LeagueHandsPlayDataManager>.I.HandPlayData.m_Pitcher[_value]);
                        break;
                    case 2:
                        ui = Utility.ConvertRecordValue2(Singlton<LeagueHandsPlayDataManager>.I.TotalData.m_Pitcher[_value]);
                        ui2 = Utility.ConvertRecordValue2(Singlton<LeagueHandsPlayDataManager>.I.HandPlayData.m_Pitcher[_value]);
                        break;
                    case 3:
                        ui = Utility.ConvertRecordValue(Singlton<LeagueHandsPlayDataManager>.I.TotalData.m_Pitcher[_value]);
                        ui2 = Utility.ConvertRecordValue(Singlton<LeagueHandsPlayDataManager>.I.HandPlayData.m_Pitcher[_value]);
                        break;
                }
                ui += "(" + ui2 + ")";
                break;
            case _DATATYPE._TEAM:

                // Team values show only the total, with no hand-play part in parentheses; an _f
                // outside 1 to 3 returns an empty string.
                switch (_f)
                {
                    case 1:
                        ui = Utility.ConvertRecordValue1(Singlton<LeagueHandsPlayDataManager>.I.TotalData.m_Team[_value]);
                        break;
                    case 2:
                        ui = Utility.ConvertRecordValue2(Singlton<LeagueHandsPlayDataManager>.I.TotalData.m_Team[_value]);
                        break;
                    case 3:
                        ui = Utility.ConvertRecordValue(Singlton<LeagueHandsPlayDataManager>.I.TotalData.m_Team[_value]);
                        break;
                }

                break;
        }



        return ui;
    }



}

/// <summary>
/// UIDragScrollViewを継承していますので、リストの1件の行にくっつければドラッグを下のリストに垂れ流せます
/// </summary>
public class LeagueTeamTotalRecordDataItem : UIDragScrollView
{
    //ラベル
    public UILabel m_RankName;//順位名
    public UILabel m_Rank;//順位
    /// <summary>
    /// Row background sprite; Init either hides it or changes its sprite name.
    /// </summary>
    public UISprite m_BackGroud;
    /// <summary>
    /// Sets the row background. The default of 100 hides it, and any other index picks a sprite by
    /// parity: index 4 gets com_list01 and index 7 gets com_list02. A real row index of 100 would
    /// also hide the background.
    /// </summary>
    public void Init(int _index = 100)
    {
        if (_index == 100)
            m_BackGroud.gameObject.SetActive(false);
        else if (_index % 2 == 0) 
            m_BackGroud.spriteName = "com_list01";
        else
            m_BackGroud.spriteName = "com_list02";
    }
}
