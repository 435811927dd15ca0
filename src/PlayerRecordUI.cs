/*
 * Builds a post-game record popup listing today's batter and pitcher statistics for the player's
 * side of a simulated match, with one instantiated row per player in two scrolling grids.
 * SetTodayPlayerRecord is the entry point: it clears old rows and picks the home or away team from
 * GlobalData. It then lists batters either in batting order, when SettingBatterList has supplied
 * card ids, or in defensive order, followed by pitchers sorted by PlayerOrderCompare.
 * AddBatterList and AddPitcherList create the rows, and RepositionPlayerList lays both grids out
 * again after changes. The exit delegate lets the caller react when the popup closes.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerRecordUI : MonoBehaviour
{
    private GameObject m_PitcherListGroup = null;
    private GameObject m_BatterListGroup = null;

    private UIScrollView m_PitcherListPanel = null;
    private UIGrid       m_PitcherListGrid  = null;

    private UIScrollView m_BatterListPanel  = null;
    private UIGrid       m_BatterListGrid   = null;

    /// <summary>
    /// Card ids passed in through SettingBatterList; when the list is non-empty,
    /// SetTodayPlayerRecord tries the batting-order view and matches substitutes against these ids.
    /// </summary>
    private List<int>    m_BatterLineup     = new List<int>();

    private UIToggle     TogglePitcher      = null;

    /// <summary>
    /// Invoked by OnExit after the popup hides, so it must be assigned before the popup can be
    /// closed.
    /// </summary>
    public ClickDelegate     exit;

    /// <summary>
    /// The name lookups need the named objects to be active at this point; each grid is the child
    /// named Grid under its scroll view. Header labels are filled once here.
    /// </summary>
    public void Awake()
    {
        m_PitcherListGroup = GameObject.Find("PitcherListGroup");
        m_BatterListGroup  = GameObject.Find("BatterListGroup");

        m_PitcherListPanel = GameObject.Find("PitcherListPanel").GetComponent<UIScrollView>();
        m_PitcherListGrid  = m_PitcherListPanel.transform.FindChild("Grid").GetComponent<UIGrid>();

        m_BatterListPanel = GameObject.Find("BatterListPanel").GetComponent<UIScrollView>();
        m_BatterListGrid  = m_BatterListPanel.transform.FindChild("Grid").GetComponent<UIGrid>();

        TogglePitcher = GameObject.Find("TogglePitcher").GetComponent<UIToggle>();

        SetPlayerListTitleText();
    }

	public void OnExit()
    {
        gameObject.SetActive(false);
        exit();
    }

    /// <summary>
    /// Shows the popup and lays out both grids again each time it opens.
    /// </summary>
    public void OnEnter()
    {
        gameObject.SetActive(true);
        RepositionPlayerList();
    }

    /// <summary>
    /// Both header sets use the same string ids for rank, position and name and differ only in the
    /// six record columns. Those columns line up with the six Record labels filled by AddBatterList
    /// and AddPitcherList.
    /// </summary>
    private void SetPlayerListTitleText()
    {
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Rank").GetComponent<UILabel>().text     = BCommonStringTBL.GetStringG(1009060u);
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Position").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009061u);
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Name").GetComponent<UILabel>().text     = BCommonStringTBL.GetStringG(1009062u);
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Record1").GetComponent<UILabel>().text  = BCommonStringTBL.GetStringG(1009063u);
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Record2").GetComponent<UILabel>().text  = BCommonStringTBL.GetStringG(1009064u);
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Record3").GetComponent<UILabel>().text  = BCommonStringTBL.GetStringG(1009065u);
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Record4").GetComponent<UILabel>().text  = BCommonStringTBL.GetStringG(1009066u);
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Record5").GetComponent<UILabel>().text  = BCommonStringTBL.GetStringG(1009067u);
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Record6").GetComponent<UILabel>().text  = BCommonStringTBL.GetStringG(1009068u);

        m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Rank").GetComponent<UILabel>().text     = BCommonStringTBL.GetStringG(1009060u);
        m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Position").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009061u);
        m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Name").GetComponent<UILabel>().text     = BCommonStringTBL.GetStringG(1009062u);
        m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Record1").GetComponent<UILabel>().text  = BCommonStringTBL.GetStringG(1009069u);
        m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Record2").GetComponent<UILabel>().text  = BCommonStringTBL.GetStringG(1009070u);
        m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Record3").GetComponent<UILabel>().text  = BCommonStringTBL.GetStringG(1009071u);
        m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Record4").GetComponent<UILabel>().text  = BCommonStringTBL.GetStringG(1009072u);
        m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Record5").GetComponent<UILabel>().text  = BCommonStringTBL.GetStringG(1009073u);
        m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Record6").GetComponent<UILabel>().text  = BCommonStringTBL.GetStringG(1009074u);
    }

    /// <summary>
    /// Each tab handler shows one group, hides the other and lays out the grids again.
    /// </summary>
    public void OnToggleBatter()
    {
        m_PitcherListGroup.SetActive(false);
		m_BatterListGroup.SetActive(true);
        RepositionPlayerList();
    }

    public void OnTogglePither()
    {
		m_PitcherListGroup.SetActive(true);
        m_BatterListGroup.SetActive(false);
        RepositionPlayerList();
    }

    /// <summary>
    /// Rebuilds both lists from the simulation's team state and leaves the popup on the pitcher
    /// tab, with its toggle set to match.
    /// </summary>
    public void SetTodayPlayerRecord(AISimulationManager simul)
    {
        ClearPlayerRecord();

        OnTogglePither();
        TogglePitcher.value = true;

        //simul -> 해당 choose로 인해 갱신된 팀 데이터
        AISimulationTeam team = null;
        uint             startPitcher = 0;
        // Picks the player's team by the home-ground flag: index 1 for home, 0 for away.
        if (GlobalData.g_bMyHomeGround == true)
        {
            team         = simul.m_Team[1]; // Home
            startPitcher = GlobalData.g_HomeRotation;
        }
        else
        {
            team         = simul.m_Team[0]; // Away
            startPitcher = GlobalData.g_AwayRotation;
        }

        //1. 타자 리스트
        PlayerCard[] batterList = null;
        // AL teams are listed with their DH lineup and all other teams without DH.
        if (team.m_eLeague == TEAM_LEAGUE.AL)
            team.GetLineupBatterList(out batterList, BATTER_TYPE.DH);       // DH
        else
            team.GetLineupBatterList(out batterList, BATTER_TYPE.NONEDH);

        List<PlayerCard> lineupBatterSortList = new List<PlayerCard>();
        bool isChange = false;

        //타격 순서대로 출력
        if (m_BatterLineup.Count > 0)
        {
            // Batting-order view: for each of the nine order slots whose starter played today,
            // substitutes are listed first. These are entries from index 9 onward that are not
            // pitchers and whose today play order is that slot. A substitute whose id is in
            // m_BatterLineup takes the order number and the starter is then shown as "-", while
            // any other substitute is shown as "-".
            isChange = true;
            int realBatterCount = 0;

            //1.들어온 타자에서 선수 기록 있는 사람 검색
            for (int i = 0; i < 9; ++i) //타순
            {
                if (batterList[i].GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
                {
                    int changeBatOrder = 0;
                    uint tcardID       = 0;

                    // Example: the starter in slot 3 (i = 2) played, and a bench card with play
                    // order 2 has its id in m_BatterLineup. That card gets row "3" and the starter
                    // gets row "-". Without the id in the list, the bench card would get "-" and
                    // the starter "3".
                    for (int j = 9; j < batterList.Length; ++j)
                    {
                        for (int k = 0; k < m_BatterLineup.Count; ++k)
                        {
                            if (i == batterList[j].GetTodayRecord().m_PlayOrder && !batterList[j].IsPitcher())
                            {
                                if (m_BatterLineup[k] == batterList[j].GetCardID())
                                {
                                    AddBatterList(batterList[j], (i + 1).ToString());
                                    
                                    changeBatOrder = i + 1;
                                    tcardID        = batterList[j].GetCardID();
                                    realBatterCount++;
                                }
                                else if (k == m_BatterLineup.Count - 1 && tcardID != batterList[j].GetCardID())
                                {
                                    // The "-" row is added only on the last pass over
                                    // m_BatterLineup and only if this card was not already
                                    // matched, so an unmatched substitute appears once.
                                    AddBatterList(batterList[j],"-");
                                    realBatterCount++;
                                }
                            }
                        }
                    }
                    // Pitchers among the nine are skipped here; a pitcher who batted gets a "P"
                    // row from the pitcher loop below.
                    if (!batterList[i].IsPitcher())
                    {
                        if (changeBatOrder == i + 1)
                        {
                            AddBatterList(batterList[i], "-".ToString());
                            realBatterCount++;
                        }
                        else
                        {
                            AddBatterList(batterList[i], (i + 1).ToString());
                            realBatterCount++;
                        }
                    }
                }
            }

            // If fewer than nine batter rows were produced, the batting-order view is treated as
            // incomplete and the defensive-order fallback below also runs. Rows already added
            // are cleared first, so only the fallback rows are shown.
            if (realBatterCount < 9)
            {
                isChange = false;
                ClearPlayerRecord();
            }
        }

        //수비 순서대로 출력
        if (isChange == false)
        {
            // Defensive-order view, which also serves as the fallback. Duplicates in the source
            // list are dropped with Contains, and the first nine entries are then treated as
            // starters. Each starter who played is listed with their order number, followed by
            // every later non-pitcher entry whose play order matches, shown as "-". The
            // deduplicated list needs at least nine entries.
            for (int i  = 0; i < batterList.Length; i++)
            {
                if (lineupBatterSortList.Contains(batterList[i]))
                {
                    continue;
                }
                lineupBatterSortList.Add(batterList[i]);
            }

            for (int i = 0; i < 9; ++i)
            {
                if (lineupBatterSortList[i].GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
                {
                    if (!lineupBatterSortList[i].IsPitcher())
                        AddBatterList(lineupBatterSortList[i],(i + 1).ToString());

                    for (int j = 9; j < lineupBatterSortList.Count; ++j)
                    {
                        if (i == lineupBatterSortList[j].GetTodayRecord().m_PlayOrder && !lineupBatterSortList[j].IsPitcher())
                        {
                            AddBatterList(lineupBatterSortList[j],"-");
                        }
                    }
                }
            }
        }


        //2. 투수 리스트 출력
        List<PitcherRecordSortClass> lineupPitcherSortList = new List<PitcherRecordSortClass>();

        // Records whether the current pitcher already appears among the substitutes, so that
        // pitcher is not added twice.
        bool isFind = false;

        for (int i = 0; i < team.m_PitcherSub.Length; i++)
        {
            // Only pitchers who played today (GAMES above 0) get a row.
            if (team.m_PitcherSub[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
            {
                if (team.m_PitcherSub[i].GetPlayerCardInfo().GetCardID() == team.m_Pitcher.GetPlayerCardInfo().GetCardID())
                {
                    isFind = true;
                }

                PitcherRecordSortClass temp = new PitcherRecordSortClass();
                temp.Pitcher = team.m_PitcherSub[i].GetPlayerCardInfo();
                lineupPitcherSortList.Add(temp);
            }
        }

        if (team.m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) > 0 && isFind == false)
        {
            PitcherRecordSortClass temp = new PitcherRecordSortClass();
            temp.Pitcher = team.m_Pitcher.GetPlayerCardInfo();
            lineupPitcherSortList.Add(temp);
        }

        // Sorting happens before ranks are assigned, so the rank column shows the position after
        // sorting.
        lineupPitcherSortList.Sort(new PlayerOrderCompare());

        for (int i = 0; i < lineupPitcherSortList.Count; ++i)
        {
            // A pitcher with at least one bat today also gets a batter row, labelled P.
            if (lineupPitcherSortList[i].Pitcher.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) > 0)
            {
                AddBatterList(lineupPitcherSortList[i].Pitcher, "P");
            }

            // The rank is the 1-based position in the sorted list.
            AddPitcherList(lineupPitcherSortList[i].Pitcher, i + 1, team.m_StartPitcher);
        }

        RepositionPlayerList();
    }

    /// <summary>
    /// Creates one pitcher row under the pitcher grid, taking the name from base info looked up by
    /// card id. Record1 turns the out count into innings text through Utility.GetInningText, and
    /// Record4 adds P_BALLS and P_HITBYPITCH, so 3 and 1 give 4.
    /// </summary>
    public void AddPitcherList(PlayerCard card, int order, uint startPitcher)
    {
        GameObject tempItem = Instantiate(Resources.Load("UI/MLB/PlayerRecordListItem")) as GameObject;

        tempItem.transform.parent     = m_PitcherListGrid.transform;
        // Assigning parent keeps the world scale, so the local scale is reset to one to fit the
        // grid.
        tempItem.transform.localScale = Vector3.one;

        BPlayerCardBaseInfo cardBase = new BPlayerCardBaseInfo();
        cardBase.initialize(card.GetCardID());

        tempItem.transform.FindChild("Rank").GetComponent<UILabel>().text     = order.ToString();
        tempItem.transform.FindChild("Name").GetComponent<UILabel>().text     = cardBase.GetName();

        if (startPitcher == card.GetCardID())
        {
            tempItem.transform.FindChild("Position").GetComponent<UILabel>().text = Utility.GetPitcherPositionString(card.GetPitcherSlot());
        }
        else
        {
            tempItem.transform.FindChild("Position").GetComponent<UILabel>().text = Utility.GetPitcherPositionString(card.GetPitcherSlot());
        }

        tempItem.transform.FindChild("Record1").GetComponent<UILabel>().text  = Utility.GetInningText(card.GetTodayRecordValue(PLAYERCARD_RECORD.OUTS));
        tempItem.transform.FindChild("Record2").GetComponent<UILabel>().text  = card.GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS).ToString();
        tempItem.transform.FindChild("Record3").GetComponent<UILabel>().text  = card.GetTodayRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS).ToString();
        tempItem.transform.FindChild("Record4").GetComponent<UILabel>().text  = (card.GetTodayRecordValue(PLAYERCARD_RECORD.P_BALLS) + card.GetTodayRecordValue(PLAYERCARD_RECORD.P_HITBYPITCH)).ToString();
        tempItem.transform.FindChild("Record5").GetComponent<UILabel>().text  = card.GetTodayRecordValue(PLAYERCARD_RECORD.P_HITS).ToString();
        tempItem.transform.FindChild("Record6").GetComponent<UILabel>().text  = card.GetTodayRecordValue(PLAYERCARD_RECORD.P_HOMERUN).ToString();
    }

    /// <summary>
    /// Creates one batter row under the batter grid. Bat is the text for the rank column, but a
    /// card whose main position is pitcher shows P there instead. The position column uses the
    /// defense position in the current game rather than the card's main position.
    /// </summary>
    public void AddBatterList(PlayerCard card, string Bat)
    {
        GameObject tempItem = Instantiate(Resources.Load("UI/MLB/PlayerRecordListItem")) as GameObject;

        tempItem.transform.parent     = m_BatterListGrid.transform;
        tempItem.transform.localScale = Vector3.one;

        BPlayerCardBaseInfo cardBase = new BPlayerCardBaseInfo();
        cardBase.initialize(card.GetCardID());

        if(cardBase.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
        {
            tempItem.transform.FindChild("Rank").GetComponent<UILabel>().text = "P";
        }
        else
        {
            tempItem.transform.FindChild("Rank").GetComponent<UILabel>().text = Bat;
        }

        tempItem.transform.FindChild("Name").GetComponent<UILabel>().text     = cardBase.GetName();
        tempItem.transform.FindChild("Position").GetComponent<UILabel>().text = Utility.GetDefPositionString((BPLAYER_DEF_POSITION)card.GetCurrGameDefensePosition());
        // At-bats and hits come from the today record's own accessors, while the other columns
        // read raw counters.
        tempItem.transform.FindChild("Record1").GetComponent<UILabel>().text  = card.GetTodayRecord().GetAB().ToString();
        tempItem.transform.FindChild("Record2").GetComponent<UILabel>().text  = card.GetTodayRecord().GetHits().ToString();
        tempItem.transform.FindChild("Record3").GetComponent<UILabel>().text  = card.GetTodayRecordValue(PLAYERCARD_RECORD.RUNS).ToString();
        tempItem.transform.FindChild("Record4").GetComponent<UILabel>().text  = card.GetTodayRecordValue(PLAYERCARD_RECORD.RBI).ToString();
        tempItem.transform.FindChild("Record5").GetComponent<UILabel>().text  = card.GetTodayRecordValue(PLAYERCARD_RECORD.HOMERUN).ToString();
        tempItem.transform.FindChild("Record6").GetComponent<UILabel>().text  = card.GetTodayRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS).ToString();
    }

    /// <summary>
    /// Lays out both grids and resets both scroll views to their start, whichever tab is visible.
    /// </summary>
    private void RepositionPlayerList()
    {
        m_PitcherListGrid.Reposition();
        m_PitcherListPanel.ResetPosition();

        m_BatterListGrid.Reposition();
        m_BatterListPanel.ResetPosition();
    }

    /// <summary>
    /// Destroy only takes effect at the end of the frame, so childCount does not shrink inside the
    /// loop. DetachChildren then removes the rows from the grid at once, so a reposition in the
    /// same frame ignores them.
    /// </summary>
    private void ClearPlayerRecord()
    {
        for (int i = 0; i < m_PitcherListGrid.transform.childCount; i++)
        {
            Destroy(m_PitcherListGrid.transform.GetChild(i).gameObject);
        }
        m_PitcherListGrid.transform.DetachChildren();

        for (int i = 0; i < m_BatterListGrid.transform.childCount; i++)
        {
            Destroy(m_BatterListGrid.transform.GetChild(i).gameObject);
        }
        m_BatterListGrid.transform.DetachChildren();
    }

    /// <summary>
    /// Appends ids without clearing, so ids from earlier calls remain; any non-empty list switches
    /// SetTodayPlayerRecord to the batting-order view.
    /// </summary>
    public void SettingBatterList(List<int> inputBatterList)
    {
        for (int i = 0; i < inputBatterList.Count; i++)
        {
            m_BatterLineup.Add(inputBatterList[i]);
        }
    }
}
