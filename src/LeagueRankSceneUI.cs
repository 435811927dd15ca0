/*
 * Runs the league ranking screen. A menu leads to division standings, wild-card standings, or
 * batter and pitcher leaderboards, each shown in an NGUI scroll list. AttachUI must run before
 * anything else, because it looks up the panels, builds the 36 team rows and sets button texts,
 * and every later method uses those cached objects. Tab handlers set m_rankTab and the state
 * fields, then SetSelectTab shows or hides the groups. Player data goes from the Sort* methods,
 * which fill m_PlayerRankItems with matching rank numbers, into InitializePlayerRank and
 * OnUpdateItem, which bind it to a pool of 12 recycled rows; paging, stat toggles and the team
 * filter all run a sort again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LeagueRankSceneUI : MonoBehaviour
{
	/// <summary>
	/// Set in AttachUI by casting the global game manager. Used for back navigation and for
	/// switching the manager's data UI on and off.
	/// </summary>
	private LeagueRankSceneManager m_Manager;

	/// <summary>
	/// eRT_NONE means the menu is showing. Each tab handler compares against this value so that
	/// pressing the current tab again does not rebuild it.
	/// </summary>
	private RANK_TAB m_rankTab;

	/// <summary>
	/// Chooses which of the three column pages is shown. It sets both the header texts and how a
	/// toggle index maps to a sort stat in ToggleButton and calTogle.
	/// </summary>
	private PLAYER_PAGE_TYPE m_rankPage;

	/// <summary>
	/// Applies only in MAIN state. When true, the player lists keep only the user's team but still
	/// show league-wide rank numbers. OnMyTeamRankButton flips it, and every tab handler resets it
	/// to false.
	/// </summary>
	private bool m_myPlayerRank;

	/// <summary>
	/// The default matches toggle index 1 on page one, which is the toggle that settingPositionRank
	/// and the tab handlers select.
	/// </summary>
	private BATTER_RANK_TYPE m_batterRank = BATTER_RANK_TYPE.eBRT_AVG;

	/// <summary>
	/// The pitcher counterpart of m_batterRank; on page one it also maps to toggle index 1.
	/// </summary>
	private PITCHER_RANK_TYPE m_pitcherRank = PITCHER_RANK_TYPE.ePRT_ERA;

	private LEAGUE_DIVISION m_SelectRank;

	private GameObject m_TeamRankList;

	private GameObject m_TeamRankListGrid;

	private GameObject m_PlayerRankList;

	private GameObject m_PlayerRankListGrid;

	private GameObject m_RegularSesonGroup;

	private GameObject m_WildCardGroup;

	private GameObject m_PlayerRankGroup;

	public UILabel m_PlayerRankTitle_Rank;

	public UILabel m_PlayerRankTitle_Team;

	public UILabel m_PlayerRankTitle_Name;

	public UILabel m_PlayerRankTitle_Pos;

	public UILabel m_PlayerRankTitle_Rec1;

	public UILabel m_PlayerRankTitle_Rec2;

	public UILabel m_PlayerRankTitle_Rec3;

	public UILabel m_PlayerRankTitle_Rec4;

	public UILabel m_PlayerRankTitle_Rec5;

	public UILabel m_PlayerRankTitle_Rec6;

	public GameObject _MyTeamPlayerButton;

	public UILabel _MyTeamPlayerButtonLabel;

	private GameObject m_MenuGroup;

	private GameObject m_LeftBtn;

	public UIToggle m_RegularSesonButton;

	public UIToggle m_WildCardButton;

	private GameObject m_BottomButtonGroup;

	public UIButton m_NextButton;

	public UIButton m_PrevButton;

	public UIToggle m_TopTwoButton;

	public UIToggle m_DivisionLeadersButton;

	public UILabel m_EmptyResult;

	public UILabel m_SubLabel;

	public GameObject m_SubGroup;

	/// <summary>
	/// NONE until Start runs. MAIN lists the whole league; MINE lists only the user's team,
	/// numbered by position. SetSelectTab logs and repairs a NONE value before showing a player
	/// tab.
	/// </summary>
	private RANKSTATE m_SecneState = RANKSTATE.NONE;

	/// <summary>
	/// In MAIN state, holds one rank record per entry of m_PlayerRankItems. InitializePlayerRank
	/// and OnUpdateItem pair the two lists by index, reading _rank for the number on each row.
	/// </summary>
	private List<SortInfomation> m_Rank = new List<SortInfomation>();

	/// <summary>
	/// The seven stat-column toggles. The tab handlers loop over exactly 7 indexes, and calTogle
	/// selects indexes 0 to 6.
	/// </summary>
	public GameObject[] m_toggle = new GameObject[7];

	/// <summary>
	/// Captured in AttachUI from the team grid's parent panel.
	/// </summary>
	private Vector3 m_TeamListPanelPos = Vector3.zero;

	/// <summary>
	/// Captured in AttachUI and restored by RepositionPlayerRankList to move the player panel back
	/// to its start position.
	/// </summary>
	private Vector3 m_PlayerListPanelPos = Vector3.zero;

	/// <summary>
	/// Built once in AttachUI as 36 rows. The division view and the wild-card view both reuse these
	/// rows and overwrite their contents.
	/// </summary>
	private List<TeamRankListItem> m_TeamRankListItem = new List<TeamRankListItem>();

	/// <summary>
	/// A pool of 12 rows created by the first InitializePlayerRank call. UIWrapContent recycles
	/// them for lists longer than 12.
	/// </summary>
	private List<PlayerRankListItem> m_PlayerRankListItem = new List<PlayerRankListItem>();

	/// <summary>
	/// 1-based positions (1, 2, 3...) used as row numbers in MINE state. Filled only by the MINE
	/// branches of the SortMy* methods.
	/// </summary>
	private List<int> m_myPlayerRanking = new List<int>();

	/// <summary>
	/// The cards currently listed, in display order. Row i, or wrap index i, shows entry i.
	/// </summary>
	private List<PlayerCard> m_PlayerRankItems = new List<PlayerCard>();

	/// <summary>
	/// The full league list returned by the last unfiltered sort. InitializePlayerRank caps the
	/// wrap range against its count.
	/// </summary>
	private List<PlayerCard> m_AllOfRankItem = new List<PlayerCard>();

	private void Start()
	{
		// Tab handlers and SetSelectTab expect MAIN or MINE; setting MAIN here means a player tab
		// opened first does not start in NONE.
		this.m_SecneState = RANKSTATE.MAIN;
	}

	/// <summary>
	/// Returns false when this press was handled here. Leaving a tab for the menu returns false at
	/// once. From the menu it pops the scene, then returns false only if the empty-result label was
	/// showing and had to be hidden; otherwise it returns true.
	/// </summary>
	public bool OnBackButton()
	{
		if (this.m_rankTab == RANK_TAB.eRT_NONE)
		{
			GlobalData.GetLevelManager().PopScene(false, false);
		}
		else if (this.m_rankTab != RANK_TAB.eRT_NONE)
		{
			// Clearing the tab and calling SetSelectTab with eRT_NONE goes through SetMenu(true),
			// which hides every list section and shows the menu.
			this.m_rankTab = RANK_TAB.eRT_NONE;
			this.SetSelectTab();
			return false;
		}
		if (this.m_EmptyResult.gameObject.activeSelf)
		{
			this.m_EmptyResult.gameObject.SetActive(false);
			return false;
		}
		return true;
	}

	public void InitializeData()
	{
		this.m_rankTab = RANK_TAB.eRT_NONE;
	}

	/// <summary>
	/// Binds up to the first 12 entries of m_PlayerRankItems to the row pool and sets up scrolling.
	/// The Sort* methods call it after they refill the data lists, and OnMyTeamRankButton calls it
	/// again.
	/// </summary>
	public void InitializePlayerRank()
	{
		this.m_PlayerRankList.SetActive(true);
		this.m_PlayerRankListGrid.SetActive(true);
		// The pool is built only while it has fewer than 3 rows. In practice the first call
		// creates all 12 rows from the prefab, and every later call takes the else branch and
		// reuses them.
		if (this.m_PlayerRankListItem.Count < 3)
		{
			for (int i = 0; i < 12; i++)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/PlayerRankListItem2")) as GameObject;
				gameObject.transform.parent = this.m_PlayerRankListGrid.transform;
				gameObject.transform.localScale = Vector3.one;
				this.m_PlayerRankListItem.Add(gameObject.GetComponent<PlayerRankListItem>());
				// Rows beyond the data count are marked as having no data. The loop at the end of
				// this method hides them after the grid is repositioned.
				if (this.m_PlayerRankItems.Count > i)
				{
					this.m_PlayerRankListItem[i].gameObject.SetActive(true);
					this.m_PlayerRankListItem[i].SetBackGround(i, false);
					// On this first build, the rank number always comes from m_Rank, whatever the
					// current state.
					this.m_PlayerRankListItem[i].SetData(this.m_rankTab, this.m_rankPage, this.m_Rank[i]._rank, this.m_PlayerRankItems[i]);
				}
				else
				{
					this.m_PlayerRankListItem[i]._HaveData = false;
				}
			}
		}
		else
		{
			// num carries over between iterations. If the rank source is shorter than the item
			// list, a row shows the previous row's number; it starts at 0.
			int num = 0;
			for (int j = 0; j < 12; j++)
			{
				// MAIN shows the sorted league rank. MINE shows the 1-based position from
				// m_myPlayerRanking.
				if (this.m_SecneState == RANKSTATE.MAIN)
				{
					if (this.m_Rank.Count > j)
					{
						num = this.m_Rank[j]._rank;
					}
				}
				else if (this.m_myPlayerRanking.Count > j)
				{
					num = this.m_myPlayerRanking[j];
				}
				if (this.m_PlayerRankItems.Count > j)
				{
					this.m_PlayerRankListItem[j].gameObject.SetActive(true);
					this.m_PlayerRankListItem[j].SetBackGround(j, false);
					this.m_PlayerRankListItem[j].SetData(this.m_rankTab, this.m_rankPage, num, this.m_PlayerRankItems[j]);
				}
				else
				{
					this.m_PlayerRankListItem[j]._HaveData = false;
				}
			}
		}
		// With more than 12 items, dragging stays on and the wrap range covers the list, up to 100
		// rows. For example, 40 league items give minIndex -39, and 250 give -100. When called
		// from a Sort* method, ClearRankData runs next and sets minIndex again from
		// m_PlayerRankItems.
		if (this.m_PlayerRankItems.Count > 12)
		{
			this.m_PlayerRankList.GetComponent<UIScrollView>().disableDragIfFits = false;
			if (this.m_AllOfRankItem.Count > 100)
			{
				this.m_PlayerRankListGrid.GetComponent<UIWrapContent>().minIndex = -100;
			}
			else
			{
				this.m_PlayerRankListGrid.GetComponent<UIWrapContent>().minIndex = -this.m_AllOfRankItem.Count + 1;
			}
			this.m_PlayerRankListGrid.GetComponent<UIWrapContent>().maxIndex = 0;
			// Recycled rows get their data again through OnUpdateItem as they scroll into view.
			this.m_PlayerRankListGrid.GetComponent<UIWrapContent>().onInitializeItem = new UIWrapContent.OnInitializeItem(this.OnUpdateItem);
		}
		else
		{
			// With 12 or fewer items, all rows fit, so dragging is turned off when the content
			// fits. Any handler assigned earlier stays attached, and OnUpdateItem returns early
			// for such short lists.
			this.m_PlayerRankList.GetComponent<UIScrollView>().disableDragIfFits = true;
		}
		// Reposition the grid, reset the scroll to the top, then reorder the wrap children so
		// their order matches the reset scroll position before rows are hidden.
		this.m_PlayerRankListGrid.GetComponent<UIGrid>().Reposition();
		this.m_PlayerRankList.GetComponent<UIScrollView>().ResetPosition();
		this.m_PlayerRankListGrid.GetComponent<UIWrapContent>().SortBasedOnScrollMovement();
		// Hiding rows without data comes after repositioning, so the grid layout is computed with
		// all 12 pool rows.
		for (int k = 0; k < 12; k++)
		{
			if (!this.m_PlayerRankListItem[k]._HaveData)
			{
				this.m_PlayerRankListItem[k].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Finds the scene objects by name, builds the 36 team rows, sets the wild-card button state
	/// and label texts, then hides everything so the screen opens on the menu.
	/// </summary>
	public void AttachUI()
	{
		// Resets the tab to eRT_NONE before any UI work, so the screen opens on the menu.
		this.InitializeData();
		this.m_Manager = (GlobalData.GetGameManager() as LeagueRankSceneManager);
		this.m_TeamRankList = GameObject.Find("TeamRankListPanel");
		this.m_TeamRankListGrid = this.m_TeamRankList.transform.FindChild("Grid").gameObject;
		this.m_PlayerRankList = GameObject.Find("PlayerRankListPanel");
		this.m_PlayerRankListGrid = this.m_PlayerRankList.transform.FindChild("Grid").gameObject;
		this.m_RegularSesonGroup = GameObject.Find("RegularSesonGroup");
		this.m_WildCardGroup = GameObject.Find("WildCardGroup");
		this.m_PlayerRankGroup = GameObject.Find("PlayerRankGroup");
		GameObject gameObject = GameObject.Find("MainPanel");
		this.m_MenuGroup = GameObject.Find("ButtonGroup");
		this.m_BottomButtonGroup = GameObject.Find("ButtonPanel");
		this.m_TeamListPanelPos = this.m_TeamRankListGrid.transform.parent.localPosition;
		int num = 0;
		// 36 rows form six blocks of six: each block's first row is a title, and the next five
		// hold that division's teams. Example: i = 13 gives num2 = 13 / 6 + 1 = 3 (division 3).
		// num was reset at i = 12, so this row gets that division's team at index 0.
		for (int i = 0; i < 36; i++)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/TeamRankListItem2")) as GameObject;
			gameObject2.transform.parent = this.m_TeamRankListGrid.transform;
			gameObject2.transform.localScale = Vector3.one;
			this.m_TeamRankListItem.Add(gameObject2.GetComponent<TeamRankListItem>());
			this.m_TeamRankListItem[i].GetComponent<TeamRankListItem>().SetBackGround(i, false);
			int num2 = i / 6;
			// Block-start rows get the division title for i / 6 + 1 (divisions 1 to 6), and the
			// team index restarts at 0.
			if (i == 0 || i == 6 || i == 12 || i == 18 || i == 24 || i == 30)
			{
				num2++;
				this.m_TeamRankListItem[i].SetTeamRankTitle((LEAGUE_DIVISION)num2);
				num = 0;
			}
			else
			{
				num2++;
				List<TeamResult> divisionRank = LeagueManager.LeagueInfo.GetLeagueRank().GetDivisionRank((LEAGUE_DIVISION)num2);
				// If a division has fewer than five teams, its remaining rows get no team data but
				// are still activated below.
				if (divisionRank.Count > num)
				{
					// Games played is passed as wins plus losses. The two false flags mark the
					// division view; AddWildCardRank passes true and the leader flag instead.
					this.m_TeamRankListItem[i].SetTeamRankData(num, divisionRank[num].m_CurrDivisionRank, divisionRank[num].m_teamUID, divisionRank[num]._WIN + divisionRank[num]._LOSE, divisionRank[num]._WIN, 0, divisionRank[num]._LOSE, divisionRank[num].AVG, divisionRank[num].m_DivisionGameBehind, divisionRank[num].m_Successive, false, false, divisionRank[num].m_HomeWin, divisionRank[num].m_HomeLose);
					num++;
				}
			}
			this.m_TeamRankListItem[i].gameObject.SetActive(true);
		}
		this.m_PlayerListPanelPos = this.m_PlayerRankListGrid.transform.parent.localPosition;
		// Only during the regular season: the wild-card toggle is enabled once the month of the
		// day found by GetLeagueTotalRound is 9 or later. The label text is written again with a
		// different NGUI color tag for each state. During the postseason the toggle is left as it
		// is.
		if (!LeagueManager.LeagueInfo.IsLeaguePostseason())
		{
			byte leagueTotalRound = LeagueManager.LeagueInfo.GetLeagueTotalRound();
			DailyScheduleInfo dailySchedule = LeagueManager.LeagueInfo.GetPennantraceSchedule().GetDailySchedule(leagueTotalRound);
			if (dailySchedule.m_Month < 9)
			{
				base.transform.Find("WildCardButton").GetComponent<UIToggle>().isEnabled = false;
				base.transform.Find("WildCardButton").GetComponent<UIToggle>().Text = string.Format("[969696]{0}", new object[]
				{
					BCommonStringTBL.GetStringG(7000203u)
				});
			}
			else
			{
				base.transform.Find("WildCardButton").GetComponent<UIToggle>().isEnabled = true;
				base.transform.Find("WildCardButton").GetComponent<UIToggle>().Text = string.Format("[FFFFFF]{0}", new object[]
				{
					BCommonStringTBL.GetStringG(7000203u)
				});
			}
		}
		// Regular season starts selected, and the button labels are filled from the string table.
		this.m_RegularSesonButton.Set(true, false);
		this.m_RegularSesonButton.Text = BCommonStringTBL.GetStringG(7000202u);
		this.m_TopTwoButton.Text = BCommonStringTBL.GetStringG(7000204u);
		this.m_DivisionLeadersButton.Text = BCommonStringTBL.GetStringG(7000205u);
		// Every section starts hidden, so the menu is what shows first.
		this.m_RegularSesonButton.gameObject.SetActive(false);
		this.m_WildCardButton.gameObject.SetActive(false);
		this.m_RegularSesonGroup.SetActive(false);
		this.m_WildCardGroup.SetActive(false);
		this.m_PlayerRankGroup.SetActive(false);
		this.m_TeamRankList.SetActive(false);
		this._MyTeamPlayerButton.SetActive(false);
		this.m_EmptyResult.gameObject.SetActive(false);
		this.m_LeftBtn = GameObject.Find("LeftBtn");
		// The left button plays the cancel sound and is turned into the home button while the menu
		// is up. SetSelectTab switches it back to a back button on each tab.
		this.m_LeftBtn.GetComponent<UIButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
        Utility.ChangeHomeBtn(this.m_LeftBtn, true);
	}

	/// <summary>
	/// UIWrapContent calls this for each recycled row with realIndex 0, -1, -2... going down the
	/// list. The absolute value is the item index. Example: realIndex -15 binds item 15; in league
	/// mode it shows m_Rank[15]._rank, and in team-filter or MINE mode it shows 16.
	/// </summary>
	private void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
	{
		// With fewer than 12 items, InitializePlayerRank has already bound every row directly, so
		// there is nothing to recycle.
		if (this.m_PlayerRankItems.Count < 12)
		{
			return;
		}
		// In team-filter mode, if the wrap range is deeper than the pool size, minIndex is pulled
		// back to -(pool count - 1).
		if (this.m_myPlayerRank)
		{
			int num = Math.Abs(this.m_PlayerRankListGrid.GetComponent<UIWrapContent>().minIndex);
			if (this.m_PlayerRankListItem.Count < num)
			{
				this.m_PlayerRankListGrid.GetComponent<UIWrapContent>().minIndex = -this.m_PlayerRankListItem.Count + 1;
			}
		}
		int num2 = realIndex;
		// The background uses the raw realIndex, which may be negative, before it is converted to
		// an item index.
		this.m_PlayerRankListItem[wrapIndex].SetBackGround(realIndex, false);
		if (realIndex < 0)
		{
			num2 = -realIndex;
		}
		// Both team-only modes number rows by position, not by league rank.
		if (this.m_myPlayerRank || this.m_SecneState == RANKSTATE.MINE)
		{
			this.m_PlayerRankListItem[wrapIndex].SetData(this.m_rankTab, this.m_rankPage, num2 + 1, this.m_PlayerRankItems[num2]);
		}
		else
		{
			this.m_PlayerRankListItem[wrapIndex].SetData(this.m_rankTab, this.m_rankPage, this.m_Rank[num2]._rank, this.m_PlayerRankItems[num2]);
		}
	}

	public void OnClickBackBtn()
	{
			// Back navigation goes through the manager, which decides what the press does.
			this.m_Manager.OnBackButton();
	}

	/// <summary>
	/// Switches the player list between the whole league and the user's team, sorting again with
	/// the current stat, then updates the empty label, the rows and the button text.
	/// </summary>
	public void OnMyTeamRankButton()
	{
		if (!this.m_myPlayerRank)
		{
			this.m_myPlayerRank = true;
			if (this.m_rankTab == RANK_TAB.eRT_BATTER)
			{
				// After the team-only sort, every pool row is hidden, then as many rows as there
				// are items are shown again, capped at the pool size.
				this.SortMyBatterRank(this.m_batterRank);
				for (int i = 0; i < this.m_PlayerRankListItem.Count; i++)
				{
					this.m_PlayerRankListItem[i].gameObject.SetActive(false);
				}
				if (this.m_PlayerRankListItem.Count > this.m_PlayerRankItems.Count)
				{
					for (int j = 0; j < this.m_PlayerRankItems.Count; j++)
					{
						this.m_PlayerRankListItem[j].gameObject.SetActive(true);
					}
				}
				else
				{
					for (int k = 0; k < this.m_PlayerRankListItem.Count; k++)
					{
						this.m_PlayerRankListItem[k].gameObject.SetActive(true);
					}
				}
			}
			else if (this.m_rankTab == RANK_TAB.eRT_PITCHER)
			{
				this.SortMyPitcherRank(this.m_pitcherRank);
				for (int l = 0; l < this.m_PlayerRankListItem.Count; l++)
				{
					this.m_PlayerRankListItem[l].gameObject.SetActive(false);
				}
				if (this.m_PlayerRankListItem.Count > this.m_PlayerRankItems.Count)
				{
					for (int m = 0; m < this.m_PlayerRankItems.Count; m++)
					{
						this.m_PlayerRankListItem[m].gameObject.SetActive(true);
					}
				}
				else
				{
					for (int n = 0; n < this.m_PlayerRankListItem.Count; n++)
					{
						this.m_PlayerRankListItem[n].gameObject.SetActive(true);
					}
				}
			}
		}
		else
		{
			// Leaving the team filter sorts the full list again and shows every pool row. The
			// InitializePlayerRank call below hides rows that have no data.
			this.m_myPlayerRank = false;
			if (this.m_rankTab == RANK_TAB.eRT_BATTER)
			{
				this.SortBatterRank(this.m_batterRank, false);
				for (int num = 0; num < this.m_PlayerRankListItem.Count; num++)
				{
					this.m_PlayerRankListItem[num].gameObject.SetActive(true);
				}
			}
			else if (this.m_rankTab == RANK_TAB.eRT_PITCHER)
			{
				this.SortPitcherRank(this.m_pitcherRank, false);
				for (int num2 = 0; num2 < this.m_PlayerRankListItem.Count; num2++)
				{
					this.m_PlayerRankListItem[num2].gameObject.SetActive(true);
				}
			}
		}
		// An empty result shows the label instead of leaving a blank list. OnBackButton and
		// SetSelectTab hide this label again.
		if (this.m_PlayerRankItems.Count == 0)
		{
			this.m_EmptyResult.gameObject.SetActive(true);
		}
		else
		{
			this.m_EmptyResult.gameObject.SetActive(false);
		}
		// The Sort* call above has already run InitializePlayerRank. Running it again here applies
		// the row visibility after the manual SetActive loops.
		this.InitializePlayerRank();
		this.SetMyPlayerButton();
	}

	/// <summary>
	/// Scrolls the team list to the player's division. The formula is (division - 1) * 0.2, clamped
	/// to 0 to 1. Example: division 3 gives 0.4, and division 6 gives 1.0, the bottom.
	/// </summary>
	public void OnMyDivisionButton()
	{
		float num = (float)LeagueManager.LeagueInfo.GetLeagueDivision();
		num = (num - 1f) * 0.2f;
		if (num <= 0f)
		{
			num = 0f;
		}
		if (num >= 1f)
		{
			num = 1f;
		}
		this.m_TeamRankList.GetComponent<UIScrollView>().SetDragAmount(0f, num, false);
	}

	public void ShowPlayerRankButtonGroup(bool show)
	{
		this.m_PlayerRankGroup.SetActive(show);
	}

	/// <summary>
	/// Sets the wrap range from the current item count. For example, 30 items give -29, and more
	/// than 100 give -100. maxIndex is always 0.
	/// </summary>
	public void ClearRankData()
	{
		// With an empty list the expression gives -(0 - 1) = 1, so minIndex ends up above maxIndex
		// 0.
		if (this.m_PlayerRankItems.Count <= 100)
		{
			this.m_PlayerRankListGrid.GetComponent<UIWrapContent>().minIndex = -(this.m_PlayerRankItems.Count - 1);
		}
		else
		{
			this.m_PlayerRankListGrid.GetComponent<UIWrapContent>().minIndex = -100;
		}
		this.m_PlayerRankListGrid.GetComponent<UIWrapContent>().maxIndex = 0;
	}

	public void SetPostSeasonTab(bool postSeason)
	{
	}

	/// <summary>
	/// Shows the menu (bShow true) or prepares for a tab (bShow false). First == 1 also hides every
	/// player row and the group object of every team row.
	/// </summary>
	public void SetMenu(bool bShow, int First = 0)
	{
		if (First == 1)
		{
			for (int i = 0; i < this.m_PlayerRankListItem.Count; i++)
			{
				if (this.m_PlayerRankListItem[i] != null)
				{
					this.m_PlayerRankListItem[i].gameObject.SetActive(false);
				}
			}
			for (int j = 0; j < this.m_TeamRankListItem.Count; j++)
			{
				if (this.m_TeamRankListItem[j] != null)
				{
					this.m_TeamRankListItem[j].m_Group.SetActive(false);
				}
			}
		}
		this.m_MenuGroup.SetActive(bShow);
		// The sub label is shown exactly when the menu is hidden.
		this.m_SubLabel.gameObject.SetActive(!bShow);
		// Player tabs also show the sub group and use position variant 1 for the sub label. Every
		// other tab hides the group and uses variant 0.
		if (this.m_rankTab == RANK_TAB.eRT_PITCHER || this.m_rankTab == RANK_TAB.eRT_BATTER)
		{
			this.m_SubGroup.gameObject.SetActive(!bShow);
			this.m_SubLabel.GetComponent<UIPosition>().SetChangePosition(1);
		}
		else
		{
			this.m_SubGroup.gameObject.SetActive(false);
			this.m_SubLabel.GetComponent<UIPosition>().SetChangePosition(0);
		}
		// Going back to the menu hides every list section and both season buttons, and turns off
		// the manager's data UI, which the total-team tab turns on.
		if (bShow)
		{
            Utility.ChangeHomeBtn(this.m_LeftBtn, true);
			this.m_RegularSesonGroup.SetActive(false);
			this.m_WildCardGroup.SetActive(false);
			this.m_PlayerRankGroup.SetActive(false);
			this.m_TeamRankList.SetActive(false);
			this.m_PlayerRankList.SetActive(false);
			this._MyTeamPlayerButton.SetActive(false);
			this.m_RegularSesonButton.gameObject.SetActive(false);
			this.m_WildCardButton.gameObject.SetActive(false);
			this.m_Manager.SetDataUI(false);
		}
		this.m_BottomButtonGroup.SetActive(bShow);
		// The team list is repositioned even when it is hidden, so it opens at the top the next
		// time it is shown.
		this.RepositionTeamRankList();
	}

	/// <summary>
	/// Applies m_rankTab to the UI: shows and hides groups, sets the left button mode and the sub
	/// label. For player tabs it also resets paging and the sort stat.
	/// </summary>
	public void SetSelectTab()
	{
		// A leftover empty-result label is cleared on every tab change.
		if (this.m_EmptyResult.gameObject.activeSelf)
		{
			this.m_EmptyResult.gameObject.SetActive(false);
		}
		switch (this.m_rankTab)
		{
		case RANK_TAB.eRT_NONE:
			this.SetMenu(true, 0);
			break;
		case RANK_TAB.eRT_DIVISION:
		{
            Utility.ChangeHomeBtn(this.m_LeftBtn, false);
			this.SetMenu(false, 0);
			this.m_RegularSesonButton.gameObject.SetActive(true);
			this.m_WildCardButton.gameObject.SetActive(true);
			this.m_RegularSesonGroup.SetActive(true);
			this.m_WildCardGroup.SetActive(false);
			this.m_PlayerRankGroup.SetActive(false);
			this.m_TeamRankList.SetActive(true);
			this.m_PlayerRankList.SetActive(false);
			// The button text is refreshed, but the button stays hidden because team views have no
			// team filter.
			this.SetMyPlayerButton();
			this._MyTeamPlayerButton.SetActive(false);
			this.m_SubLabel.text = BCommonStringTBL.GetStringG(1170360u);
			break;
		}
		case RANK_TAB.eRT_WILDCARD:
		{
            Utility.ChangeHomeBtn(this.m_LeftBtn, false);
			this.SetMenu(false, 0);
			this.m_RegularSesonButton.gameObject.SetActive(true);
			this.m_WildCardButton.gameObject.SetActive(true);
			this.m_RegularSesonGroup.SetActive(false);
			this.m_WildCardGroup.SetActive(true);
			this.m_PlayerRankGroup.SetActive(false);
			this.m_TeamRankList.SetActive(true);
			this.m_PlayerRankList.SetActive(false);
			this.SetMyPlayerButton();
			this._MyTeamPlayerButton.SetActive(false);
			this.m_SubLabel.text = BCommonStringTBL.GetStringG(1170360u);
			break;
		}
		case RANK_TAB.eRT_BATTER:
		{
            Utility.ChangeHomeBtn(this.m_LeftBtn, false);
			this.SetMenu(false, 0);
			this.m_RegularSesonButton.gameObject.SetActive(false);
			this.m_WildCardButton.gameObject.SetActive(false);
			this.m_RegularSesonGroup.SetActive(false);
			this.m_WildCardGroup.SetActive(false);
			this.m_PlayerRankGroup.SetActive(true);
			// Player tabs need MAIN or MINE to pick a data source. A NONE value is logged and
			// forced to MAIN.
			if (this.m_SecneState == RANKSTATE.NONE)
			{
				Debug.Log("m_SecneState STATE ERROR");
				this.m_SecneState = RANKSTATE.MAIN;
			}
			// settingPositionRank resets the page, the sort stat, the headers and the toggles for
			// the state. Then the OnClick of the BottomBtn on the MainBtn child is invoked.
			this.settingPositionRank();
			this.m_SubGroup.transform.FindChild("MainBtn").GetComponent<BottomBtn>().OnClick();
			break;
		}
		case RANK_TAB.eRT_PITCHER:
		{
            Utility.ChangeHomeBtn(this.m_LeftBtn, false);
			this.SetMenu(false, 0);
			this.m_RegularSesonButton.gameObject.SetActive(false);
			this.m_WildCardButton.gameObject.SetActive(false);
			this.m_RegularSesonGroup.SetActive(false);
			this.m_WildCardGroup.SetActive(false);
			this.m_PlayerRankGroup.SetActive(true);
			if (this.m_SecneState == RANKSTATE.NONE)
			{
				Debug.Log("m_SecneState STATE ERROR");
				this.m_SecneState = RANKSTATE.MAIN;
			}
			this.settingPositionRank();
			this.m_SubGroup.transform.FindChild("MainBtn").GetComponent<BottomBtn>().OnClick();
			break;
		}
		case RANK_TAB.eRT_TOTALTEAMRANK:
            Utility.ChangeHomeBtn(this.m_LeftBtn, false);
			this.SetMenu(false, 0);
			this.m_RegularSesonButton.gameObject.SetActive(false);
			this.m_WildCardButton.gameObject.SetActive(false);
			this.m_RegularSesonGroup.SetActive(false);
			this.m_WildCardGroup.SetActive(false);
			this.m_PlayerRankGroup.SetActive(false);
			this.m_TeamRankList.SetActive(false);
			this.m_PlayerRankList.SetActive(false);
			this._MyTeamPlayerButton.SetActive(false);
			// The total team ranking is drawn by the manager's data UI, so every list on this
			// component is hidden.
			this.m_Manager.SetDataUI(true);
			this.m_SubLabel.text = BCommonStringTBL.GetStringG(1170360u);
			break;
		}
	}

	/// <summary>
	/// Sets the column headers for a batter page. Page ONE disables toggle 0, because ToggleButton
	/// ignores id 0 on that page. TWO enables it again, and THREE leaves it as the previous page
	/// set it. calTogle then selects the toggle for the current stat.
	/// </summary>
	public void SetBatterRecordTitle(PLAYER_PAGE_TYPE _type)
	{
		this.m_PlayerRankTitle_Rank.text = BCommonStringTBL.GetStringG(220636u);
		this.m_PlayerRankTitle_Team.text = string.Empty;
		this.m_PlayerRankTitle_Name.text = BCommonStringTBL.GetStringG(1014021u);
		switch (_type)
		{
		case PLAYER_PAGE_TYPE.ONE:
			this.m_PlayerRankTitle_Pos.text = BCommonStringTBL.GetStringG(1014023u);
			this.m_toggle[0].GetComponent<UIButton>().isEnabled = false;
			this.m_PlayerRankTitle_Rec1.text = BCommonStringTBL.GetStringG(1170378u);
			this.m_PlayerRankTitle_Rec2.text = BCommonStringTBL.GetStringG(1015026u);
			this.m_PlayerRankTitle_Rec3.text = BCommonStringTBL.GetStringG(1015027u);
			this.m_PlayerRankTitle_Rec4.text = BCommonStringTBL.GetStringG(1009063u);
			this.m_PlayerRankTitle_Rec5.text = BCommonStringTBL.GetStringG(1181080u);
			this.m_PlayerRankTitle_Rec6.text = BCommonStringTBL.GetStringG(1170380u);
			break;
		case PLAYER_PAGE_TYPE.TWO:
			this.m_PlayerRankTitle_Pos.text = BCommonStringTBL.GetStringG(1015032u);
			this.m_toggle[0].GetComponent<UIButton>().isEnabled = true;
			this.m_PlayerRankTitle_Rec1.text = BCommonStringTBL.GetStringG(1170381u);
			this.m_PlayerRankTitle_Rec2.text = BCommonStringTBL.GetStringG(1170382u);
			this.m_PlayerRankTitle_Rec3.text = BCommonStringTBL.GetStringG(1170383u);
			this.m_PlayerRankTitle_Rec4.text = BCommonStringTBL.GetStringG(1170384u);
			this.m_PlayerRankTitle_Rec5.text = BCommonStringTBL.GetStringG(1170386u);
			this.m_PlayerRankTitle_Rec6.text = BCommonStringTBL.GetStringG(1181093u);
			break;
		case PLAYER_PAGE_TYPE.THREE:
			this.m_PlayerRankTitle_Pos.text = BCommonStringTBL.GetStringG(1170388u);
			this.m_PlayerRankTitle_Rec1.text = BCommonStringTBL.GetStringG(1170387u);
			this.m_PlayerRankTitle_Rec2.text = BCommonStringTBL.GetStringG(1170389u);
			this.m_PlayerRankTitle_Rec3.text = BCommonStringTBL.GetStringG(220760u);
			this.m_PlayerRankTitle_Rec4.text = BCommonStringTBL.GetStringG(7000191u);
			this.m_PlayerRankTitle_Rec5.text = BCommonStringTBL.GetStringG(1181089u);
			this.m_PlayerRankTitle_Rec6.text = BCommonStringTBL.GetStringG(1014055u);
			break;
		}
		this.calTogle();
	}

	/// <summary>
	/// The pitcher version of SetBatterRecordTitle. Page THREE sets only five stat headers and
	/// leaves Rec6 as the previous page set it; OnNextButton hides toggle 6 on that page.
	/// </summary>
	public void SetPitcherRecordTitle(PLAYER_PAGE_TYPE _type)
	{
		this.m_PlayerRankTitle_Rank.text = BCommonStringTBL.GetStringG(220636u);
		this.m_PlayerRankTitle_Team.text = string.Empty;
		this.m_PlayerRankTitle_Name.text = BCommonStringTBL.GetStringG(1014021u);
		switch (_type)
		{
		case PLAYER_PAGE_TYPE.ONE:
			this.m_PlayerRankTitle_Pos.text = BCommonStringTBL.GetStringG(1014023u);
			this.m_toggle[0].GetComponent<UIButton>().isEnabled = false;
			this.m_PlayerRankTitle_Rec1.text = BCommonStringTBL.GetStringG(1170391u);
			this.m_PlayerRankTitle_Rec2.text = BCommonStringTBL.GetStringG(1181230u);
			this.m_PlayerRankTitle_Rec3.text = BCommonStringTBL.GetStringG(1014014u);
			this.m_PlayerRankTitle_Rec4.text = BCommonStringTBL.GetStringG(1014015u);
			this.m_PlayerRankTitle_Rec5.text = BCommonStringTBL.GetStringG(1170395u);
			this.m_PlayerRankTitle_Rec6.text = BCommonStringTBL.GetStringG(1170396u);
			break;
		case PLAYER_PAGE_TYPE.TWO:
			this.m_PlayerRankTitle_Pos.text = BCommonStringTBL.GetStringG(1170390u);
			this.m_toggle[0].GetComponent<UIButton>().isEnabled = true;
			this.m_PlayerRankTitle_Rec1.text = BCommonStringTBL.GetStringG(1170392u);
			this.m_PlayerRankTitle_Rec2.text = BCommonStringTBL.GetStringG(1170393u);
			this.m_PlayerRankTitle_Rec3.text = BCommonStringTBL.GetStringG(1014052u);
			this.m_PlayerRankTitle_Rec4.text = BCommonStringTBL.GetStringG(1181222u);
			this.m_PlayerRankTitle_Rec5.text = BCommonStringTBL.GetStringG(1181223u);
			this.m_PlayerRankTitle_Rec6.text = BCommonStringTBL.GetStringG(1014053u);
			break;
		case PLAYER_PAGE_TYPE.THREE:
			this.m_PlayerRankTitle_Pos.text = BCommonStringTBL.GetStringG(1170402u);
			this.m_PlayerRankTitle_Rec1.text = BCommonStringTBL.GetStringG(1181221u);
			this.m_PlayerRankTitle_Rec2.text = BCommonStringTBL.GetStringG(1181224u);
			this.m_PlayerRankTitle_Rec3.text = BCommonStringTBL.GetStringG(1170397u);
			this.m_PlayerRankTitle_Rec4.text = BCommonStringTBL.GetStringG(1170398u);
			this.m_PlayerRankTitle_Rec5.text = BCommonStringTBL.GetStringG(1014055u);
			break;
		}
		this.calTogle();
	}

	/// <summary>
	/// Maps the current tab, page and stat to a toggle index, then selects that toggle. Example:
	/// batter page TWO with eBRT_HR gives 4. If the stat is not on the current page, num stays -1
	/// and no toggle is refreshed or selected.
	/// </summary>
	private void calTogle()
	{
		int num = -1;
		if (this.m_rankTab == RANK_TAB.eRT_BATTER)
		{
			if (this.m_rankPage == PLAYER_PAGE_TYPE.ONE)
			{
				if (this.m_batterRank == BATTER_RANK_TYPE.eBRT_AVG)
				{
					num = 1;
				}
				else if (this.m_batterRank == BATTER_RANK_TYPE.eBRT_GAME)
				{
					num = 2;
				}
				else if (this.m_batterRank == BATTER_RANK_TYPE.eBRT_BATS)
				{
					num = 3;
				}
				else if (this.m_batterRank == BATTER_RANK_TYPE.eBRT_ATBAT)
				{
					num = 4;
				}
				else if (this.m_batterRank == BATTER_RANK_TYPE.eBRT_RBI)
				{
					num = 5;
				}
				else if (this.m_batterRank == BATTER_RANK_TYPE.eBRT_RUNS)
				{
					num = 6;
				}
			}
			else if (this.m_rankPage == PLAYER_PAGE_TYPE.TWO)
			{
				if (this.m_batterRank == BATTER_RANK_TYPE.eBRT_HIT)
				{
					num = 0;
				}
				else if (this.m_batterRank == BATTER_RANK_TYPE.eBRT_SINGLE_HIT)
				{
					num = 1;
				}
				else if (this.m_batterRank == BATTER_RANK_TYPE.eBRT_DOUBLE_HIT)
				{
					num = 2;
				}
				else if (this.m_batterRank == BATTER_RANK_TYPE.eBRT_TRIPLE_HIT)
				{
					num = 3;
				}
				else if (this.m_batterRank == BATTER_RANK_TYPE.eBRT_HR)
				{
					num = 4;
				}
				else if (this.m_batterRank == BATTER_RANK_TYPE.eBRT_BALLS)
				{
					num = 5;
				}
				else if (this.m_batterRank == BATTER_RANK_TYPE.eBRT_SO)
				{
					num = 6;
				}
			}
			else if (this.m_batterRank == BATTER_RANK_TYPE.eBRT_OBP)
			{
				num = 0;
			}
			else if (this.m_batterRank == BATTER_RANK_TYPE.eBRT_SLG)
			{
				num = 1;
			}
			else if (this.m_batterRank == BATTER_RANK_TYPE.eBRT_OPS)
			{
				num = 2;
			}
			else if (this.m_batterRank == BATTER_RANK_TYPE.eBRT_SB)
			{
				num = 3;
			}
			else if (this.m_batterRank == BATTER_RANK_TYPE.eBRT_SF)
			{
				num = 4;
			}
			else if (this.m_batterRank == BATTER_RANK_TYPE.eBRT_HITBYPITCH)
			{
				num = 5;
			}
			else if (this.m_batterRank == BATTER_RANK_TYPE.eBRT_T_GP)
			{
				num = 6;
			}
		}
		else if (this.m_rankTab == RANK_TAB.eRT_PITCHER)
		{
			if (this.m_rankPage == PLAYER_PAGE_TYPE.ONE)
			{
				if (this.m_pitcherRank == PITCHER_RANK_TYPE.ePRT_ERA)
				{
					num = 1;
				}
				else if (this.m_pitcherRank == PITCHER_RANK_TYPE.ePRT_COMPETE_IN)
				{
					num = 2;
				}
				else if (this.m_pitcherRank == PITCHER_RANK_TYPE.ePRT_WIN)
				{
					num = 3;
				}
				else if (this.m_pitcherRank == PITCHER_RANK_TYPE.ePRT_LOSE)
				{
					num = 4;
				}
				else if (this.m_pitcherRank == PITCHER_RANK_TYPE.ePRT_SAVE)
				{
					num = 5;
				}
				else if (this.m_pitcherRank == PITCHER_RANK_TYPE.ePRT_HOLD)
				{
					num = 6;
				}
			}
			else if (this.m_rankPage == PLAYER_PAGE_TYPE.TWO)
			{
				if (this.m_pitcherRank == PITCHER_RANK_TYPE.ePRT_INNING)
				{
					num = 0;
				}
				else if (this.m_pitcherRank == PITCHER_RANK_TYPE.ePRT_SO)
				{
					num = 1;
				}
				else if (this.m_pitcherRank == PITCHER_RANK_TYPE.ePRT_BB)
				{
					num = 2;
				}
				else if (this.m_pitcherRank == PITCHER_RANK_TYPE.ePRT_RUNS)
				{
					num = 3;
				}
				else if (this.m_pitcherRank == PITCHER_RANK_TYPE.ePRT_RUNS)
				{
					num = 4;
				}
				else if (this.m_pitcherRank == PITCHER_RANK_TYPE.ePRT_OPPONENT_HOMERUN)
				{
					num = 5;
				}
				else if (this.m_pitcherRank == PITCHER_RANK_TYPE.ePRT_QS)
				{
					num = 6;
				}
			}
			else if (this.m_pitcherRank == PITCHER_RANK_TYPE.ePRT_WHIP)
			{
				num = 0;
			}
			else if (this.m_pitcherRank == PITCHER_RANK_TYPE.ePRT_OPPONENT_HIT)
			{
				num = 1;
			}
			else if (this.m_pitcherRank == PITCHER_RANK_TYPE.ePRT_OPPONET_AVG)
			{
				num = 2;
			}
			else if (this.m_pitcherRank == PITCHER_RANK_TYPE.ePRT_CG)
			{
				num = 3;
			}
			else if (this.m_pitcherRank == PITCHER_RANK_TYPE.ePRT_SHO)
			{
				num = 4;
			}
			else if (this.m_pitcherRank == PITCHER_RANK_TYPE.ePRT_T_GP)
			{
				num = 5;
			}
		}
		if (num != -1)
		{
			// Every toggle is refreshed before one is set, so the previous selection does not stay
			// shown.
			for (int i = 0; i < this.m_toggle.Length; i++)
			{
				this.m_toggle[i].GetComponent<UIToggle>().Refresh();
			}
			this.m_toggle[num].GetComponent<UIToggle>().value = true;
		}
	}

	public void SetTeamRankPage()
	{
	}

	/// <summary>
	/// The null check lets SetMenu call this before AttachUI has found the grid.
	/// </summary>
	public void RepositionTeamRankList()
	{
		if (this.m_TeamRankListGrid != null)
		{
			this.m_TeamRankList.GetComponent<UIScrollView>().ResetPosition();
			this.m_TeamRankListGrid.GetComponent<UIGrid>().Reposition();
		}
	}

	/// <summary>
	/// Puts the player list back at its start position. It flags the grid for repositioning and
	/// removes any SpringPanel so a running scroll spring cannot move the panel afterwards. Then it
	/// zeroes the clip range's y and restores the panel position captured in AttachUI.
	/// </summary>
	public void RepositionPlayerRankList()
	{
		this.m_PlayerRankListGrid.GetComponent<UIGrid>().repositionNow = true;
		SpringPanel component = this.m_PlayerRankListGrid.transform.parent.GetComponent<SpringPanel>();
		if (component != null)
		{
			UnityEngine.Object.Destroy(component);
		}
		UIPanel component2 = this.m_PlayerRankListGrid.transform.parent.GetComponent<UIPanel>();
		Vector4 clipRange = component2.clipRange;
		clipRange.y = 0f;
		component2.clipRange = clipRange;
		component2.transform.localPosition = this.m_PlayerListPanelPos;
	}

	public void SetAllPlayerButtonText(string text)
	{
	}

	public void SetMyPlayerButtonText(string text)
	{
	}

	public float GetScrollPosition()
	{
		return 0f;
	}

	public void SetScrollPosition(float position)
	{
	}

	public void ShowTitleButton(bool bShow)
	{
	}

	public void SetAllOutFocusTitleButton()
	{
	}

	/// <summary>
	/// The label shows one string while the team filter is on and another while it is off, both
	/// from the string table.
	/// </summary>
	public void SetMyPlayerButton()
	{
		if (this.GetMyPlayerRank())
		{
			this._MyTeamPlayerButtonLabel.text = BCommonStringTBL.GetStringG(220150u);
		}
		else
		{
			this._MyTeamPlayerButtonLabel.text = BCommonStringTBL.GetStringG(1014005u);
		}
	}

	public void OnClickLeagueMainBtn()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
		// Only the league main scene is pushed with true. The schedule and week-record scenes
		// below pass false.
		GlobalData.GetLevelManager().PushScene(GameScene.LeagueMainScene, true);
	}

	public void OnClickLeagueMode_Schedule()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
		GlobalData.GetLevelManager().PushScene(GameScene.LeagueScheduleScene, false);
	}

	public void OnClick_WeekRecord()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
		GlobalData.GetLevelManager().PushScene(GameScene.LeagueWeekRecordRank, false);
	}

	/// <summary>
	/// Rebuilds the league-wide list sorted by type and its rank records, then rebinds the rows and
	/// resets the wrap range.
	/// </summary>
	private void SortPitcherRank(PITCHER_RANK_TYPE type, bool _init = false)
	{
		this.m_pitcherRank = type;
		if (this.m_AllOfRankItem.Count > 0)
		{
			this.m_AllOfRankItem.Clear();
		}
		if (this.m_AllOfRankItem.Count == 0)
		{
			// The out argument replaces m_AllOfRankItem with the list produced by the league rank
			// object, so the Clear above acts only on the previous list. This call passes false;
			// the MINE branch of SortMyPitcherRank passes true.
			LeagueManager.LeagueInfo.GetLeagueRank().AllPitcherRankComparer(type, false, out this.m_AllOfRankItem, this.m_SecneState, true);
		}
		if (this.m_PlayerRankItems.Count != 0)
		{
			this.m_PlayerRankItems.Clear();
		}
		// The comparer below works on this copy in m_PlayerRankItems, not on m_AllOfRankItem
		// itself.
		for (int i = 0; i < this.m_AllOfRankItem.Count; i++)
		{
			this.m_PlayerRankItems.Add(this.m_AllOfRankItem[i]);
		}
		LeagueManager.LeagueInfo.GetLeagueRank().PitcherRankComparer(type, this.m_PlayerRankItems);
		if (this.m_Rank.Count > 0)
		{
			this.m_Rank.Clear();
		}
		// m_Rank gets a new list computed from the sorted items. InitializePlayerRank pairs these
		// records with the items by index.
		this.m_Rank = LeagueManager.LeagueInfo.GetLeagueRank().sortPitcherRank(type, this.m_PlayerRankItems);
		// InitializePlayerRank sets minIndex from m_AllOfRankItem; then ClearRankData sets it
		// again from m_PlayerRankItems, which has the same count here.
		this.InitializePlayerRank();
		this.ClearRankData();
	}

	/// <summary>
	/// Builds the team-only pitcher list. In MAIN state the rows keep their league-wide rank
	/// numbers; in MINE state they are numbered by position.
	/// </summary>
	private void SortMyPitcherRank(PITCHER_RANK_TYPE type)
	{
		this.m_pitcherRank = type;
		uint teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		if (this.m_PlayerRankItems.Count != 0)
		{
			this.m_PlayerRankItems.Clear();
		}
		if (this.m_myPlayerRanking.Count != 0)
		{
			this.m_myPlayerRanking.Clear();
		}
		List<PlayerCard> list = new List<PlayerCard>();
		// MAIN: take the full league ranking, keep only cards whose team ID matches the user's
		// team, and keep the rank records whose _id matches one of those cards.
		if (this.m_SecneState == RANKSTATE.MAIN)
		{
			LeagueManager.LeagueInfo.GetLeagueRank().AllPitcherRankComparer(type, false, out list, this.m_SecneState, true);
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].GetTeamID() == teamUID)
				{
					this.m_PlayerRankItems.Add(list[i]);
				}
			}
			if (this.m_Rank.Count > 0)
			{
				this.m_Rank.Clear();
			}
			List<SortInfomation> list2 = new List<SortInfomation>();
			// Ranks are computed over the full league list, not the filtered one. So if the team's
			// pitchers sit at league ranks 3 and 17, their records carry 3 and 17. The kept
			// records follow the order of this league-wide list.
			list2 = LeagueManager.LeagueInfo.GetLeagueRank().sortPitcherRank(type, list);
			for (int j = 0; j < list2.Count; j++)
			{
				for (int k = 0; k < this.m_PlayerRankItems.Count; k++)
				{
					if (list2[j]._id == this.m_PlayerRankItems[k].GetCardID())
					{
						this.m_Rank.Add(list2[j]);
					}
				}
			}
		}
		else
		{
			// MINE passes true and keeps every returned card, numbering them 1, 2, 3 and so on.
			// Three cards give m_myPlayerRanking = [1, 2, 3].
			LeagueManager.LeagueInfo.GetLeagueRank().AllPitcherRankComparer(type, true, out list, this.m_SecneState, true);
			for (int l = 0; l < list.Count; l++)
			{
				this.m_PlayerRankItems.Add(list[l]);
				this.m_myPlayerRanking.Add(l + 1);
			}
		}
		this.InitializePlayerRank();
		this.ClearRankData();
	}

	/// <summary>
	/// The batter counterpart of SortPitcherRank: it rebuilds the full list, copies it, sorts the
	/// copy, computes rank records, then rebinds the rows and the wrap range.
	/// </summary>
	private void SortBatterRank(BATTER_RANK_TYPE type, bool _Init = false)
	{
		this.m_batterRank = type;
		if (this.m_AllOfRankItem.Count > 0)
		{
			this.m_AllOfRankItem.Clear();
		}
		if (this.m_AllOfRankItem.Count == 0)
		{
			LeagueManager.LeagueInfo.GetLeagueRank().AllBatterRankComparer(type, false, out this.m_AllOfRankItem, this.m_SecneState, true);
		}
		if (this.m_PlayerRankItems.Count != 0)
		{
			this.m_PlayerRankItems.Clear();
		}
		for (int i = 0; i < this.m_AllOfRankItem.Count; i++)
		{
			this.m_PlayerRankItems.Add(this.m_AllOfRankItem[i]);
		}
		LeagueManager.LeagueInfo.GetLeagueRank().BatterRankComparer(type, this.m_PlayerRankItems);
		if (this.m_Rank.Count > 0)
		{
			this.m_Rank.Clear();
		}
		this.m_Rank = LeagueManager.LeagueInfo.GetLeagueRank().sortBatterRank(type, this.m_PlayerRankItems);
		this.InitializePlayerRank();
		this.ClearRankData();
	}

	/// <summary>
	/// The batter counterpart of SortMyPitcherRank. One difference: in MAIN state
	/// BatterRankComparer is also applied to the filtered team list before the league-wide rank
	/// records are matched by card ID.
	/// </summary>
	private void SortMyBatterRank(BATTER_RANK_TYPE type)
	{
		this.m_batterRank = type;
		uint teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		if (this.m_PlayerRankItems.Count != 0)
		{
			this.m_PlayerRankItems.Clear();
		}
		if (this.m_myPlayerRanking.Count != 0)
		{
			this.m_myPlayerRanking.Clear();
		}
		List<PlayerCard> list = new List<PlayerCard>();
		if (this.m_SecneState == RANKSTATE.MAIN)
		{
			LeagueManager.LeagueInfo.GetLeagueRank().AllBatterRankComparer(type, false, out list, this.m_SecneState, true);
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].GetTeamID() == teamUID)
				{
					this.m_PlayerRankItems.Add(list[i]);
				}
			}
			LeagueManager.LeagueInfo.GetLeagueRank().BatterRankComparer(type, this.m_PlayerRankItems);
			if (this.m_Rank.Count > 0)
			{
				this.m_Rank.Clear();
			}
			List<SortInfomation> list2 = new List<SortInfomation>();
			list2 = LeagueManager.LeagueInfo.GetLeagueRank().sortBatterRank(type, list);
			for (int j = 0; j < list2.Count; j++)
			{
				for (int k = 0; k < this.m_PlayerRankItems.Count; k++)
				{
					if (list2[j]._id == this.m_PlayerRankItems[k].GetCardID())
					{
						this.m_Rank.Add(list2[j]);
					}
				}
			}
		}
		else
		{
			LeagueManager.LeagueInfo.GetLeagueRank().AllBatterRankComparer(type, true, out list, this.m_SecneState, true);
			for (int l = 0; l < list.Count; l++)
			{
				this.m_PlayerRankItems.Add(list[l]);
				this.m_myPlayerRanking.Add(l + 1);
			}
		}
		this.InitializePlayerRank();
		this.ClearRankData();
	}

	/// <summary>
	/// Fills m_PlayerRankItems from m_AllOfRankItem. It copies everything when the list is empty;
	/// otherwise it appends cards from the full list while the list is still shorter. The count
	/// check in the condition stops it from growing past the full list's count.
	/// </summary>
	private void DefRank()
	{
		if (this.m_PlayerRankItems.Count == 0)
		{
			for (int i = 0; i < this.m_AllOfRankItem.Count; i++)
			{
				this.m_PlayerRankItems.Add(this.m_AllOfRankItem[i]);
			}
		}
		if (this.m_AllOfRankItem.Count > this.m_PlayerRankItems.Count)
		{
			for (int j = 0; j < this.m_AllOfRankItem.Count; j++)
			{
				for (int k = 0; k < this.m_PlayerRankItems.Count; k++)
				{
					if (this.m_PlayerRankItems[k].GetCardID() != this.m_AllOfRankItem[j].GetCardID() && !this.m_PlayerRankItems.Equals(this.m_AllOfRankItem[j]) && this.m_PlayerRankItems.Count < this.m_AllOfRankItem.Count)
					{
						this.m_PlayerRankItems.Add(this.m_AllOfRankItem[j]);
					}
				}
			}
		}
	}

	/// <summary>
	/// Entering the total-team tab clears the team filter and returns to MAIN before the tab is
	/// shown.
	/// </summary>
	public void OnTotalTeamRankTabButton()
	{
		if (this.m_rankTab != RANK_TAB.eRT_TOTALTEAMRANK)
		{
			this.m_myPlayerRank = false;
			this.m_SecneState = RANKSTATE.MAIN;
			this.m_rankTab = RANK_TAB.eRT_TOTALTEAMRANK;
			this.SetTeamRankPage();
			this.SetSelectTab();
		}
	}

	public void OnTeamRankTabButton()
	{
		// Team standings are recomputed on every press, even when this tab is already open. The 36
		// rows below are then filled again.
		LeagueManager.LeagueInfo.GetLeagueRank().UpdateTeamRank();
		if (this.m_rankTab != RANK_TAB.eRT_DIVISION)
		{
			this.m_myPlayerRank = false;
			this.m_SecneState = RANKSTATE.MAIN;
			this.m_rankTab = RANK_TAB.eRT_DIVISION;
			this.SetTeamRankPage();
			// TeamRankSort runs before SetSelectTab, so the wrap range and the team list layout
			// are reset before the list is shown.
			this.TeamRankSort();
			this.SetSelectTab();
		}
		// Same layout as in AttachUI: six blocks of a title row plus five team rows, filled from
		// each division's current ranking.
		if (this.m_TeamRankListItem.Count > 0)
		{
			int num = 0;
			for (int i = 0; i < 36; i++)
			{
				this.m_TeamRankListItem[i].GetComponent<TeamRankListItem>().SetBackGround(i, false);
				int num2 = i / 6;
				if (i == 0 || i == 6 || i == 12 || i == 18 || i == 24 || i == 30)
				{
					num2++;
					this.m_TeamRankListItem[i].SetTeamRankTitle((LEAGUE_DIVISION)num2);
					num = 0;
				}
				else
				{
					num2++;
					List<TeamResult> divisionRank = LeagueManager.LeagueInfo.GetLeagueRank().GetDivisionRank((LEAGUE_DIVISION)num2);
					if (divisionRank.Count > num)
					{
						this.m_TeamRankListItem[i].SetTeamRankData(num, divisionRank[num].m_CurrDivisionRank, divisionRank[num].m_teamUID, divisionRank[num]._WIN + divisionRank[num]._LOSE, divisionRank[num]._WIN, 0, divisionRank[num]._LOSE, divisionRank[num].AVG, divisionRank[num].m_DivisionGameBehind, divisionRank[num].m_Successive, false, false, divisionRank[num].m_HomeWin, divisionRank[num].m_HomeLose);
						num++;
					}
				}
				// Only inactive rows are activated. This brings back rows that AddWildCardRank or
				// SetMenu hid.
				if (!this.m_TeamRankListItem[i].gameObject.activeSelf)
				{
					this.m_TeamRankListItem[i].gameObject.SetActive(true);
				}
			}
			this.m_TeamRankList.GetComponent<UIScrollView>().ResetPosition();
			this.m_TeamRankListGrid.GetComponent<UIGrid>().Reposition();
		}
	}

	public void OnWildCardRankTabButton()
	{
		if (this.m_rankTab != RANK_TAB.eRT_WILDCARD)
		{
			this.m_myPlayerRank = false;
			this.m_SecneState = RANKSTATE.MAIN;
			this.m_rankTab = RANK_TAB.eRT_WILDCARD;
			this.SetTeamRankPage();
			this.SetSelectTab();
			// The leader flag is the inverse of the top-two toggle. With the toggle off, the
			// division-leaders list is built.
			this.WildCardRankSort(!this.m_TopTwoButton.value);
		}
	}

	public void OnBatterRankTabButton()
	{
		if (this.m_rankTab != RANK_TAB.eRT_BATTER)
		{
			this.m_myPlayerRank = false;
			this.m_SecneState = RANKSTATE.MAIN;
			this.m_rankTab = RANK_TAB.eRT_BATTER;
			this.m_rankPage = PLAYER_PAGE_TYPE.ONE;
			this.m_batterRank = BATTER_RANK_TYPE.eBRT_AVG;
			// The sort runs before SetSelectTab. settingPositionRank, called from there, resets
			// the stat to eBRT_AVG and sets the page-one headers, which match this sort.
			this.SortBatterRank(this.m_batterRank, true);
			this.SetSelectTab();
			this.SetPrevButton(false);
			this.SetNextButton(true);
			// Toggle 1 is the eBRT_AVG column on page one, matching calTogle.
			this.m_toggle[1].GetComponent<UIToggle>().value = true;
			// Each of the 7 toggles gets its index as its ID and routes clicks to ToggleButton,
			// which turns the ID into a stat for the current page.
			for (uint num = 0u; num < 7u; num += 1u)
			{
				this.m_toggle[(int)num].GetComponent<LeagueRankToggleButton>().SetID(num);
				this.m_toggle[(int)num].GetComponent<LeagueRankToggleButton>().onClick = new LeagueRankToggleButton.VoidDelegate(this.ToggleButton);
			}
		}
	}

	public void OnPitcherRankTabButton()
	{
		if (this.m_rankTab != RANK_TAB.eRT_PITCHER)
		{
			this.m_myPlayerRank = false;
			this.m_SecneState = RANKSTATE.MAIN;
			this.m_rankTab = RANK_TAB.eRT_PITCHER;
			this.m_rankPage = PLAYER_PAGE_TYPE.ONE;
			this.m_pitcherRank = PITCHER_RANK_TYPE.ePRT_ERA;
			// Same order as the batter tab: sort by ERA, show the tab (which resets the pitcher
			// page and headers), then wire the toggles to ToggleButton.
			this.SortPitcherRank(this.m_pitcherRank, true);
			this.SetSelectTab();
			this.SetPrevButton(false);
			this.SetNextButton(true);
			this.m_toggle[1].GetComponent<UIToggle>().value = true;
			for (uint num = 0u; num < 7u; num += 1u)
			{
				this.m_toggle[(int)num].GetComponent<LeagueRankToggleButton>().SetID(num);
				this.m_toggle[(int)num].GetComponent<LeagueRankToggleButton>().onClick = new LeagueRankToggleButton.VoidDelegate(this.ToggleButton);
			}
		}
	}

	/// <summary>
	/// Moves from page ONE to TWO, or from TWO to THREE. Next is disabled on THREE. Paging does not
	/// change the sort stat: the list is sorted again by the stat chosen before, and calTogle
	/// selects a toggle only if that stat is on the new page.
	/// </summary>
	public void OnNextButton()
	{
		if (this.m_rankPage != PLAYER_PAGE_TYPE.THREE)
		{
			if (this.m_rankPage == PLAYER_PAGE_TYPE.ONE)
			{
				for (int i = 0; i < this.m_toggle.Length; i++)
				{
					// Clearing every toggle before the page changes keeps an old selection from
					// staying lit on columns that now mean different stats.
					this.m_toggle[i].GetComponent<UIToggle>().Set(false, false);
				}
				this.m_rankPage = PLAYER_PAGE_TYPE.TWO;
				this.SetPrevButton(true);
				this.SetNextButton(true);
				if (this.m_rankTab == RANK_TAB.eRT_BATTER)
				{
					// The data source follows the state. MAIN uses the team filter flag, while
					// MINE always uses the team-only sort.
					if (this.m_SecneState == RANKSTATE.MAIN)
					{
						if (this.m_myPlayerRank)
						{
							this.SortMyBatterRank(this.m_batterRank);
						}
						else
						{
							this.SortBatterRank(this.m_batterRank, false);
						}
					}
					else
					{
						this.SortMyBatterRank(this.m_batterRank);
					}
					this.SetBatterRecordTitle(this.m_rankPage);
				}
				else if (this.m_rankTab == RANK_TAB.eRT_PITCHER)
				{
					if (this.m_SecneState == RANKSTATE.MAIN)
					{
						if (this.m_myPlayerRank)
						{
							this.SortMyPitcherRank(this.m_pitcherRank);
						}
						else
						{
							this.SortPitcherRank(this.m_pitcherRank, false);
						}
					}
					else
					{
						this.SortMyPitcherRank(this.m_pitcherRank);
					}
					this.SetPitcherRecordTitle(this.m_rankPage);
				}
			}
			else
			{
				for (int j = 0; j < this.m_toggle.Length; j++)
				{
					this.m_toggle[j].GetComponent<UIToggle>().Set(false, false);
				}
				this.m_rankPage = PLAYER_PAGE_TYPE.THREE;
				this.SetPrevButton(true);
				this.SetNextButton(false);
				if (this.m_rankTab == RANK_TAB.eRT_BATTER)
				{
					if (this.m_SecneState == RANKSTATE.MAIN)
					{
						if (this.m_myPlayerRank)
						{
							this.SortMyBatterRank(this.m_batterRank);
						}
						else
						{
							this.SortBatterRank(this.m_batterRank, false);
						}
					}
					else
					{
						this.SortMyBatterRank(this.m_batterRank);
					}
					this.SetBatterRecordTitle(this.m_rankPage);
				}
				else if (this.m_rankTab == RANK_TAB.eRT_PITCHER)
				{
					// Pitcher page three has six stats, so the seventh toggle is hidden and
					// toggles 1 to 5 move to position variant 1.
					this.m_toggle[6].gameObject.SetActive(false);
					for (int k = 1; k < 6; k++)
					{
						this.m_toggle[k].GetComponent<UIPosition>().SetChangePosition(1);
					}
					if (this.m_SecneState == RANKSTATE.MAIN)
					{
						if (this.m_myPlayerRank)
						{
							this.SortMyPitcherRank(this.m_pitcherRank);
						}
						else
						{
							this.SortPitcherRank(this.m_pitcherRank, false);
						}
					}
					else
					{
						this.SortMyPitcherRank(this.m_pitcherRank);
					}
					this.SetPitcherRecordTitle(this.m_rankPage);
				}
			}
		}
	}

	/// <summary>
	/// Moves from page THREE to TWO, or from TWO to ONE, with the same clear, sort and header steps
	/// as OnNextButton. Prev is disabled on ONE.
	/// </summary>
	public void OnPrevButton()
	{
		if (this.m_rankPage != PLAYER_PAGE_TYPE.ONE)
		{
			if (this.m_rankPage == PLAYER_PAGE_TYPE.TWO)
			{
				for (int i = 0; i < this.m_toggle.Length; i++)
				{
					this.m_toggle[i].GetComponent<UIToggle>().Set(false, false);
				}
				this.m_rankPage = PLAYER_PAGE_TYPE.ONE;
				this.SetPrevButton(false);
				this.SetNextButton(true);
				if (this.m_rankTab == RANK_TAB.eRT_BATTER)
				{
					if (this.m_SecneState == RANKSTATE.MAIN)
					{
						if (this.m_myPlayerRank)
						{
							this.SortMyBatterRank(this.m_batterRank);
						}
						else
						{
							this.SortBatterRank(this.m_batterRank, false);
						}
					}
					else
					{
						this.SortMyBatterRank(this.m_batterRank);
					}
					this.SetBatterRecordTitle(this.m_rankPage);
				}
				else if (this.m_rankTab == RANK_TAB.eRT_PITCHER)
				{
					if (this.m_SecneState == RANKSTATE.MAIN)
					{
						if (this.m_myPlayerRank)
						{
							this.SortMyPitcherRank(this.m_pitcherRank);
						}
						else
						{
							this.SortPitcherRank(this.m_pitcherRank, false);
						}
					}
					else
					{
						this.SortMyPitcherRank(this.m_pitcherRank);
					}
					this.SetPitcherRecordTitle(this.m_rankPage);
				}
			}
			else
			{
				for (int j = 0; j < this.m_toggle.Length; j++)
				{
					this.m_toggle[j].GetComponent<UIToggle>().Set(false, false);
				}
				this.m_rankPage = PLAYER_PAGE_TYPE.TWO;
				this.SetPrevButton(true);
				this.SetNextButton(true);
				if (this.m_rankTab == RANK_TAB.eRT_BATTER)
				{
					if (this.m_SecneState == RANKSTATE.MAIN)
					{
						if (this.m_myPlayerRank)
						{
							this.SortMyBatterRank(this.m_batterRank);
						}
						else
						{
							this.SortBatterRank(this.m_batterRank, false);
						}
					}
					else
					{
						this.SortMyBatterRank(this.m_batterRank);
					}
					this.SetBatterRecordTitle(this.m_rankPage);
				}
				else if (this.m_rankTab == RANK_TAB.eRT_PITCHER)
				{
					// Going back from pitcher page three shows the seventh toggle again and
					// returns toggles 1 to 5 to position variant 0.
					this.m_toggle[6].gameObject.SetActive(true);
					for (int k = 1; k < 6; k++)
					{
						this.m_toggle[k].GetComponent<UIPosition>().SetChangePosition(0);
					}
					if (this.m_SecneState == RANKSTATE.MAIN)
					{
						if (this.m_myPlayerRank)
						{
							this.SortMyPitcherRank(this.m_pitcherRank);
						}
						else
						{
							this.SortPitcherRank(this.m_pitcherRank, false);
						}
					}
					else
					{
						this.SortMyPitcherRank(this.m_pitcherRank);
					}
					this.SetPitcherRecordTitle(this.m_rankPage);
				}
			}
		}
	}

	/// <summary>
	/// Turns a toggle ID into a sort stat for the current tab and page, then sorts again. On page
	/// ONE, id 0 is ignored. On the other pages, an id outside the listed values falls to the last
	/// branch. Example: batter page THREE with id 2 gives eBRT_OPS.
	/// </summary>
	public void ToggleButton(uint _id)
	{
		if (this.m_rankTab == RANK_TAB.eRT_BATTER)
		{
			if (this.m_rankPage == PLAYER_PAGE_TYPE.ONE)
			{
				if (_id == 0u)
				{
					return;
				}
				if (_id == 1u)
				{
					this.m_batterRank = BATTER_RANK_TYPE.eBRT_AVG;
				}
				else if (_id == 2u)
				{
					this.m_batterRank = BATTER_RANK_TYPE.eBRT_GAME;
				}
				else if (_id == 3u)
				{
					this.m_batterRank = BATTER_RANK_TYPE.eBRT_BATS;
				}
				else if (_id == 4u)
				{
					this.m_batterRank = BATTER_RANK_TYPE.eBRT_ATBAT;
				}
				else if (_id == 5u)
				{
					this.m_batterRank = BATTER_RANK_TYPE.eBRT_RBI;
				}
				else if (_id == 6u)
				{
					this.m_batterRank = BATTER_RANK_TYPE.eBRT_RUNS;
				}
			}
			else if (this.m_rankPage == PLAYER_PAGE_TYPE.TWO)
			{
				if (_id == 0u)
				{
					this.m_batterRank = BATTER_RANK_TYPE.eBRT_HIT;
				}
				else if (_id == 1u)
				{
					this.m_batterRank = BATTER_RANK_TYPE.eBRT_SINGLE_HIT;
				}
				else if (_id == 2u)
				{
					this.m_batterRank = BATTER_RANK_TYPE.eBRT_DOUBLE_HIT;
				}
				else if (_id == 3u)
				{
					this.m_batterRank = BATTER_RANK_TYPE.eBRT_TRIPLE_HIT;
				}
				else if (_id == 4u)
				{
					this.m_batterRank = BATTER_RANK_TYPE.eBRT_HR;
				}
				else if (_id == 5u)
				{
					this.m_batterRank = BATTER_RANK_TYPE.eBRT_BALLS;
				}
				else
				{
					this.m_batterRank = BATTER_RANK_TYPE.eBRT_SO;
				}
			}
			else if (_id == 0u)
			{
				this.m_batterRank = BATTER_RANK_TYPE.eBRT_OBP;
			}
			else if (_id == 1u)
			{
				this.m_batterRank = BATTER_RANK_TYPE.eBRT_SLG;
			}
			else if (_id == 2u)
			{
				this.m_batterRank = BATTER_RANK_TYPE.eBRT_OPS;
			}
			else if (_id == 3u)
			{
				this.m_batterRank = BATTER_RANK_TYPE.eBRT_SB;
			}
			else if (_id == 4u)
			{
				this.m_batterRank = BATTER_RANK_TYPE.eBRT_SF;
			}
			else if (_id == 5u)
			{
				this.m_batterRank = BATTER_RANK_TYPE.eBRT_HITBYPITCH;
			}
			else
			{
				this.m_batterRank = BATTER_RANK_TYPE.eBRT_T_GP;
			}
			// Same dispatch as paging: MAIN respects the team filter, and MINE always lists the
			// user's team by position.
			if (this.m_SecneState == RANKSTATE.MAIN)
			{
				if (this.m_myPlayerRank)
				{
					this.SortMyBatterRank(this.m_batterRank);
				}
				else
				{
					this.SortBatterRank(this.m_batterRank, false);
				}
			}
			else
			{
				this.SortMyBatterRank(this.m_batterRank);
			}
		}
		else if (this.m_rankTab == RANK_TAB.eRT_PITCHER)
		{
			// For pitchers on page ONE, any id from 6 upward selects ePRT_HOLD.
			if (this.m_rankPage == PLAYER_PAGE_TYPE.ONE)
			{
				if (_id == 0u)
				{
					return;
				}
				if (_id == 1u)
				{
					this.m_pitcherRank = PITCHER_RANK_TYPE.ePRT_ERA;
				}
				else if (_id == 2u)
				{
					this.m_pitcherRank = PITCHER_RANK_TYPE.ePRT_COMPETE_IN;
				}
				else if (_id == 3u)
				{
					this.m_pitcherRank = PITCHER_RANK_TYPE.ePRT_WIN;
				}
				else if (_id == 4u)
				{
					this.m_pitcherRank = PITCHER_RANK_TYPE.ePRT_LOSE;
				}
				else if (_id == 5u)
				{
					this.m_pitcherRank = PITCHER_RANK_TYPE.ePRT_SAVE;
				}
				else
				{
					this.m_pitcherRank = PITCHER_RANK_TYPE.ePRT_HOLD;
				}
			}
			else if (this.m_rankPage == PLAYER_PAGE_TYPE.TWO)
			{
				if (_id == 0u)
				{
					this.m_pitcherRank = PITCHER_RANK_TYPE.ePRT_INNING;
				}
				else if (_id == 1u)
				{
					this.m_pitcherRank = PITCHER_RANK_TYPE.ePRT_SO;
				}
				else if (_id == 2u)
				{
					this.m_pitcherRank = PITCHER_RANK_TYPE.ePRT_BB;
				}
				else if (_id == 3u)
				{
					this.m_pitcherRank = PITCHER_RANK_TYPE.ePRT_RUNS;
				}
				else if (_id == 4u)
				{
					this.m_pitcherRank = PITCHER_RANK_TYPE.ePRT_RUNS;
				}
				else if (_id == 5u)
				{
					this.m_pitcherRank = PITCHER_RANK_TYPE.ePRT_OPPONENT_HOMERUN;
				}
				else
				{
					this.m_pitcherRank = PITCHER_RANK_TYPE.ePRT_QS;
				}
			}
			else if (_id == 0u)
			{
				this.m_pitcherRank = PITCHER_RANK_TYPE.ePRT_WHIP;
			}
			else if (_id == 1u)
			{
				this.m_pitcherRank = PITCHER_RANK_TYPE.ePRT_OPPONENT_HIT;
			}
			else if (_id == 2u)
			{
				this.m_pitcherRank = PITCHER_RANK_TYPE.ePRT_OPPONET_AVG;
			}
			else if (_id == 3u)
			{
				this.m_pitcherRank = PITCHER_RANK_TYPE.ePRT_CG;
			}
			else if (_id == 4u)
			{
				this.m_pitcherRank = PITCHER_RANK_TYPE.ePRT_SHO;
			}
			else
			{
				this.m_pitcherRank = PITCHER_RANK_TYPE.ePRT_T_GP;
			}
			if (this.m_SecneState == RANKSTATE.MAIN)
			{
				if (this.m_myPlayerRank)
				{
					this.SortMyPitcherRank(this.m_pitcherRank);
				}
				else
				{
					this.SortPitcherRank(this.m_pitcherRank, false);
				}
			}
			else
			{
				this.SortMyPitcherRank(this.m_pitcherRank);
			}
		}
	}

	public bool GetMyPlayerRank()
	{
		return this.m_myPlayerRank;
	}

	private void TeamRankSort()
	{
		// ClearRankData resets the player list's wrap range even when the team view is opened.
		this.ClearRankData();
		this.RepositionTeamRankList();
	}

	/// <summary>
	/// Used by the wild-card tab and both filter buttons. It resets the wrap range, rebuilds the
	/// wild-card rows, then scrolls the team list back to the top.
	/// </summary>
	public void WildCardRankSort(bool leader)
	{
		this.ClearRankData();
		this.AddWildCardRank(leader);
		this.RepositionTeamRankList();
	}

	public void OnDivisionLeadersButton()
	{
		this.WildCardRankSort(true);
	}

	public void OnTopTwoButton()
	{
		this.WildCardRankSort(false);
	}

	/// <summary>
	/// Reuses the team rows for a two-league layout. All rows are hidden first. Row 0 is the AL
	/// title, rows 1 to n hold AL teams, row n + 1 is the NL title, and the NL teams follow. With
	/// five AL teams, the NL title is row 6 and NL teams start at row 7. AL and NL counts plus two
	/// must fit in the 36 rows.
	/// </summary>
	private void AddWildCardRank(bool leader)
	{
		for (int i = 0; i < this.m_TeamRankListItem.Count; i++)
		{
			this.m_TeamRankListItem[i].gameObject.SetActive(false);
		}
		List<TeamResult> aLTeamResult = LeagueManager.LeagueInfo.GetLeagueRank().GetALTeamResult(leader);
		List<TeamResult> nLTeamResult = LeagueManager.LeagueInfo.GetLeagueRank().GetNLTeamResult(leader);
		// The title row is set up with a division value, then its name text is overwritten with
		// the league's wild-card heading.
		this.m_TeamRankListItem[0].SetTeamRankTitle(LEAGUE_DIVISION.eLD_AL_CENTRAL);
		this.m_TeamRankListItem[0].m_TeamName.text = string.Format("{0}", new object[]
		{
			"AL WILD CARD"
		});
		for (int j = 0; j < aLTeamResult.Count; j++)
		{
			int num = j + 1;
			// Background striping restarts for each league, and the AL rank argument is the
			// 1-based position j + 1.
			this.m_TeamRankListItem[num].SetBackGround(j, false);
			this.m_TeamRankListItem[num].SetTeamRankData(num, aLTeamResult[j].m_CurrDivisionRank, aLTeamResult[j].m_teamUID, aLTeamResult[j]._WIN + aLTeamResult[j]._LOSE, aLTeamResult[j]._WIN, 0, aLTeamResult[j]._LOSE, aLTeamResult[j].AVG, aLTeamResult[j].m_DivisionGameBehind, aLTeamResult[j].m_Successive, true, leader, aLTeamResult[j].m_HomeWin, aLTeamResult[j].m_HomeLose);
		}
		int num2 = aLTeamResult.Count + 1;
		this.m_TeamRankListItem[num2].SetTeamRankTitle(LEAGUE_DIVISION.eLD_NL_CENTRAL);
		this.m_TeamRankListItem[num2].m_TeamName.text = string.Format("{0}", new object[]
		{
			"NL WILD CARD"
		});
		for (int k = 0; k < nLTeamResult.Count; k++)
		{
			// num2 moves forward before use, so the first NL team lands on the row after the NL
			// title. The first argument passed is this row index.
			num2++;
			this.m_TeamRankListItem[num2].SetBackGround(k, false);
			this.m_TeamRankListItem[num2].SetTeamRankData(num2, nLTeamResult[k].m_CurrDivisionRank, nLTeamResult[k].m_teamUID, nLTeamResult[k]._WIN + nLTeamResult[k]._LOSE, nLTeamResult[k]._WIN, 0, nLTeamResult[k]._LOSE, nLTeamResult[k].AVG, nLTeamResult[k].m_DivisionGameBehind, nLTeamResult[k].m_Successive, true, leader, nLTeamResult[k].m_HomeWin, nLTeamResult[k].m_HomeLose);
		}
	}

	/// <summary>
	/// Enabling sets the UIButton component and tints its Background and Sprite children white.
	/// Disabling turns the component off and tints both children with a translucent white.
	/// </summary>
	private void SetNextButton(bool _true)
	{
		UISprite component = this.m_NextButton.transform.FindChild("Background").GetComponent<UISprite>();
		UISprite component2 = this.m_NextButton.transform.FindChild("Sprite").GetComponent<UISprite>();
		if (_true)
		{
			this.m_NextButton.enabled = true;
			component.color = Color.white;
			component2.color = Color.white;
		}
		else
		{
			this.m_NextButton.enabled = false;
			component.color = new Color(1f, 1f, 1f, 0.25490198f);
			component2.color = new Color(1f, 1f, 1f, 0.25490198f);
		}
	}

	/// <summary>
	/// The Prev button version of SetNextButton, with the same child names and tints.
	/// </summary>
	private void SetPrevButton(bool _true)
	{
		UISprite component = this.m_PrevButton.transform.FindChild("Background").GetComponent<UISprite>();
		UISprite component2 = this.m_PrevButton.transform.FindChild("Sprite").GetComponent<UISprite>();
		if (_true)
		{
			this.m_PrevButton.enabled = true;
			component.color = Color.white;
			component2.color = Color.white;
		}
		else
		{
			this.m_PrevButton.enabled = false;
			component.color = new Color(1f, 1f, 1f, 0.25490198f);
			component2.color = new Color(1f, 1f, 1f, 0.25490198f);
		}
	}

	/// <summary>
	/// Switches the player list to the user's team only. Repeat presses do nothing.
	/// settingPositionRank resets the page and stat to their defaults before the team-only sort
	/// runs.
	/// </summary>
	public void OnClickMyTeamState()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
		if (this.m_SecneState == RANKSTATE.MINE)
		{
			return;
		}
		this.m_SecneState = RANKSTATE.MINE;
		this.settingPositionRank();
		if (this.m_rankTab == RANK_TAB.eRT_BATTER)
		{
			this.SortMyBatterRank(this.m_batterRank);
		}
		else
		{
			this.SortMyPitcherRank(this.m_pitcherRank);
		}
	}

	/// <summary>
	/// Switches back to the league-wide list, resetting the page and stat. The team filter flag is
	/// kept and decides which sort runs.
	/// </summary>
	public void OnClickTotalTeamState()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
		if (this.m_SecneState == RANKSTATE.MAIN)
		{
			return;
		}
		this.m_SecneState = RANKSTATE.MAIN;
		this.settingPositionRank();
		if (this.m_rankTab == RANK_TAB.eRT_BATTER)
		{
			if (this.m_myPlayerRank)
			{
				this.SortMyBatterRank(this.m_batterRank);
			}
			else
			{
				this.SortBatterRank(this.m_batterRank, false);
			}
		}
		else if (this.m_myPlayerRank)
		{
			this.SortMyPitcherRank(this.m_pitcherRank);
		}
		else
		{
			this.SortPitcherRank(this.m_pitcherRank, false);
		}
	}

	/// <summary>
	/// Resets a player tab for the current state: page ONE, the default stat (ERA for pitchers,
	/// otherwise AVG), the matching headers, Next on and Prev off, and toggle 1 selected. MAIN also
	/// shows the team-filter button; MINE hides it, since the list is already team-only.
	/// </summary>
	private void settingPositionRank()
	{
		switch (this.m_SecneState)
		{
		case RANKSTATE.MAIN:
		{
			this._MyTeamPlayerButton.SetActive(true);
			this.SetMyPlayerButton();
			this.m_TeamRankList.SetActive(false);
			this.m_PlayerRankList.SetActive(true);
			this.m_rankPage = PLAYER_PAGE_TYPE.ONE;
			if (this.m_rankTab == RANK_TAB.eRT_PITCHER)
			{
				this.m_pitcherRank = PITCHER_RANK_TYPE.ePRT_ERA;
				this.SetPitcherRecordTitle(PLAYER_PAGE_TYPE.ONE);
			}
			else
			{
				this.m_batterRank = BATTER_RANK_TYPE.eBRT_AVG;
				this.SetBatterRecordTitle(PLAYER_PAGE_TYPE.ONE);
			}
			this.SetNextButton(true);
			this.SetPrevButton(false);
			for (int i = 0; i < this.m_toggle.Length; i++)
			{
				this.m_toggle[i].GetComponent<UIToggle>().Refresh();
			}
			// Toggle index 1 matches both default stats on page one in calTogle.
			this.m_toggle[1].GetComponent<UIToggle>().value = true;
			this.m_SubLabel.text = BCommonStringTBL.GetStringG(7000386u);
			break;
		}
		case RANKSTATE.MINE:
		{
			this._MyTeamPlayerButton.SetActive(false);
			this.SetMyPlayerButton();
			this.m_TeamRankList.SetActive(false);
			this.m_PlayerRankList.SetActive(true);
			this.m_rankPage = PLAYER_PAGE_TYPE.ONE;
			if (this.m_rankTab == RANK_TAB.eRT_PITCHER)
			{
				this.m_pitcherRank = PITCHER_RANK_TYPE.ePRT_ERA;
				this.SetPitcherRecordTitle(PLAYER_PAGE_TYPE.ONE);
			}
			else
			{
				this.m_batterRank = BATTER_RANK_TYPE.eBRT_AVG;
				this.SetBatterRecordTitle(PLAYER_PAGE_TYPE.ONE);
			}
			this.SetNextButton(true);
			this.SetPrevButton(false);
			for (int j = 0; j < this.m_toggle.Length; j++)
			{
				this.m_toggle[j].GetComponent<UIToggle>().Refresh();
			}
			this.m_toggle[1].GetComponent<UIToggle>().value = true;
			// MINE uses its own sub-label string, so the header shows which of the two states is
			// active.
			this.m_SubLabel.text = BCommonStringTBL.GetStringG(7000387u);
			break;
		}
		}
	}
}
