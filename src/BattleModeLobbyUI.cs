/*
 * Runs the battle-mode lobby panel, where a top menu picks one of three tabs (BattleTeam, Rank,
 * Record) and each tab decides which header, search button and scrolling list is shown.
 * Control_ActiveUI stores the tab in m_TopMenu, and Control_ApplyInfoList reads it, so the tab
 * must be set before a list is applied. Control_MyInfo stores the player's own info, and the Rank
 * and Record slot builders read that info's game ID, so it should be applied before those lists.
 * Presses from list slots and from this panel are passed on through public delegate fields, and
 * nothing happens when a field is unassigned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//배틀모드 UI 세팅 및 이벤트
public class BattleModeLobbyUI : MonoBehaviour
{

	/// <summary>
	/// Hands the tab to the top menu manager as its integer enum value.
	/// </summary>
	public void Initialize(eBattleTopMenu nTopMenu)
	{
		m_TopMenuManager.Initialize((int)nTopMenu);
	}

	/// <summary>
	/// The tab is stored first because Control_ListBar and Control_SerchBtn both branch on it, and
	/// the panel's own active state is set only after its parts are shown or hidden.
	/// </summary>
	public void Control_ActiveUI(bool nActive, eBattleTopMenu nTopMenu)
	{
		m_TopMenu = nTopMenu;

		Control_ListBar();

		Control_SerchBtn();

		gameObject.SetActive(nActive);
	}

	/// <summary>
	/// Both headers are hidden first, then at most one is shown. Rank and Record share one header
	/// object and differ only in the string-table text put in its Score label, and any other tab
	/// value leaves both hidden.
	/// </summary>
	private void Control_ListBar()
	{
		m_BattleTeamTopLabel.SetActive(false);
		m_RankTopLabel.SetActive(false);

		switch (m_TopMenu)
		{
			case eBattleTopMenu.BattleTeam:
				{
					m_BattleTeamTopLabel.SetActive(true);
				}
				break;

			case eBattleTopMenu.Rank:
				{
					m_RankTopLabel.SetActive(true);
					m_RankTopLabel.transform.Find("Score").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7000866);
				}
				break;

			case eBattleTopMenu.Record:
				{
					m_RankTopLabel.SetActive(true);
					m_RankTopLabel.transform.Find("Score").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1181336);
				}
				break;
		}
	}
	
	/// <summary>
	/// Exactly one of the two search button variants ends up visible. On the BattleTeam tab the
	/// active one shows only when the stored battle mode data's Control_CheckData returns false; in
	/// every other case the inactive one shows.
	/// </summary>
	private void Control_SerchBtn()
	{
		m_SerchBtnActive.SetActive(false);
		m_SerchBtnInActive.SetActive(false);
		
		if (m_TopMenu == eBattleTopMenu.BattleTeam)
		{
			if ( GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.Control_CheckData() )
			{
				m_SerchBtnInActive.SetActive(true);
			}
			else
			{
				m_SerchBtnActive.SetActive(true);
			}
		}
		else
		{
			m_SerchBtnInActive.SetActive(true);
		}
	}
	
	/// <summary>
	/// True only when the last Control_SerchBtn call chose the active variant.
	/// </summary>
	public bool Control_ActiveSerchBtn()
	{
		return m_SerchBtnActive.activeSelf;
	}
	
	public void Control_MyInfo(BattleUserInfo nUserInfo)
	{
		m_MyInfo = nUserInfo;
		
		float tWinRate = 0.0f;
		// The guard prevents a 0/0 division, so a player with no games shows 0.000. With 7 wins
		// and 3 losses the rate is 7 / 10 = 0.7, which F3 shows as 0.700.
		if ( m_MyInfo.m_WinCount > 0 || m_MyInfo.m_LoseCount > 0 )
		{
			// The win count is cast to float before the division, so the result is fractional
			// rather than integer division.
			tWinRate = (float)m_MyInfo.m_WinCount / (m_MyInfo.m_WinCount + m_MyInfo.m_LoseCount);
		}
		
		// A rank of zero or below is shown as a dash inside the same rank format.
		if (m_MyInfo.m_Rank <= 0)
		{
			m_Rank.text = System.String.Format(BCommonStringTBL.GetStringG(7000868), "-");	//랭킹의 Format화
		}
		else
		{
			// N0 prints the rank with group separators and no decimals.
			m_Rank.text = System.String.Format(BCommonStringTBL.GetStringG(7000868), m_MyInfo.m_Rank.ToString("N0"));	//랭킹의 Format화
		}
		
		// Shows either the cached photo or the default texture; a downloaded photo appears only
		// after Control_PhotoRefresh's download finishes.
		Control_Photo();
		
		m_Country.spriteName = Utility.GetCountrySpriteName(m_MyInfo.m_Country, true);
		m_Score.text = m_MyInfo.m_Score.ToString("N0");
		m_Record.text = m_MyInfo.m_WinCount.ToString("N0") + " - " + m_MyInfo.m_LoseCount.ToString("N0");
		m_Pct.text = tWinRate.ToString("F3");
		m_WinStreak.text = m_MyInfo.m_WinStreak.ToString("N0");
		
		if (m_MyInfo.m_Grade <= 0)
		{
			m_Grade.text = BCommonStringTBL.GetStringG(7000807);	//NoGrade
		}
		else
		{
			m_Grade.text = m_MyInfo.m_Grade.ToString();
		}
	}

	//프로필 이미지
	public void Control_PhotoRefresh()
	{
		// The download starts only while no texture is stored. Once GetHiveProfile stores one,
		// later calls do nothing.
		if (m_MyInfo.m_Photo == null)
		{
			StartCoroutine(GetHiveProfile());
		}
	}

	//배틀모드 시즌 남은 시간 
	public void Control_DailyTime(string nRemainTime)
	{
		m_Season.text = nRemainTime;
	}

	//티켓 남은 시간
	public void Control_Ticket(string nRemainTime)
	{
		m_Ticket.text = nRemainTime;
	}

	//서치 남은 횟수 및 Renewal
	public void Control_Serch(int nSerchCount, int nSerchCountMax)
	{
		//다이아
		int tPrice = (int)BBattleModeCommonTBL.GetData(E_BATTLE_COMMON_DATA.eBCD_BATTLEMODE_RENEWAL);

		m_SerchFree.SetActive(false);
		m_SerchPay.SetActive(false);
		
		// The argument is the used count and is turned into a remaining count: with a max of 5 and
		// 2 used, 3 remain. When none remain, the paid variant with the renewal price replaces the
		// free count.
		m_SerchCount = nSerchCountMax - nSerchCount;
		m_SerchCountMax = nSerchCountMax;
		
		if (m_SerchCount <= 0)
		{
			m_SerchPay.SetActive(true);
			m_SerchPay.transform.Find("Label").GetComponent<UILabel>().text = tPrice.ToString("N0");
		}
		else
		{
			m_SerchFree.SetActive(true);
			// The format string receives the remaining count and the maximum, in that order.
			m_SerchFree.GetComponent<UILabel>().text = System.String.Format(BCommonStringTBL.GetStringG(7000828), m_SerchCount.ToString("N0"), m_SerchCountMax.ToString("N0"));
		}
	}

	/// <summary>
	/// Replaces the stored list, hides all three lists, and rebuilds only the current tab's list.
	/// Old slots are cleared even when the new list is empty, and Control_EmptyList then shows the
	/// tab's empty message.
	/// </summary>
	public void Control_ApplyInfoList(List<BattleUserInfo> nUserInfoList)
	{
		m_UserInfoList = nUserInfoList;
		
		m_BattleTeamList.SetActive(false);
		m_RankList.SetActive(false);
		m_RecordList.SetActive(false);
		
		switch (m_TopMenu)
		{
			case eBattleTopMenu.BattleTeam:
				{
					m_BattleTeamList.SetActive(true);
					Control_ClearBattleTeamList();
					
					if ( m_UserInfoList.Count > 0 )
					{
						Control_CreateBattleTeamList();
					}
				}
				break;

			case eBattleTopMenu.Rank:
				{
					m_RankList.SetActive(true);
					Control_ClearRankList();
					
					if ( m_UserInfoList.Count > 0 )
					{
						Control_CreateRankList();

						// Runs after the slots are built, because building the rank list is what
						// records the player's row in m_TargetSlot.
						Control_TargetRankPosition();
					}
				}
				break;

			case eBattleTopMenu.Record:
				{
					m_RecordList.SetActive(true);
					Control_ClearRecordList();
					
					if ( m_UserInfoList.Count > 0 )
					{
						Control_CreateRecordList();
					}
				}
				break;
		}
		
		Control_EmptyList();
	}

	private void Control_ClearBattleTeamList()
	{
		// Destroy removes objects only at the end of the frame, so DetachChildren takes them out
		// of the grid now; otherwise slots added and repositioned in the same frame would share
		// the grid with the dying ones.
		foreach (Transform child in m_BattleTeamGrid.transform)
		{
			Destroy(child.gameObject);
		}
		
		m_BattleTeamGrid.transform.DetachChildren();
	}

	private void Control_ClearRankList()
	{
		foreach (Transform child in m_RankGrid.transform)
		{
			Destroy(child.gameObject);
		}
		
		m_RankGrid.transform.DetachChildren();
	}

	private void Control_ClearRecordList()
	{
		foreach (Transform child in m_RecordGrid.transform)
		{
			Destroy(child.gameObject);
		}
		
		m_RecordGrid.transform.DetachChildren();
	}

	private void Control_CreateBattleTeamList()
	{
		int i = 0;
		
		GameObject tBattleTeamSlot = null;

		// Each entry gets a slot loaded from Resources, parented to the grid at unit scale, named
		// by its index, and wired so its match and line-up presses reach Key_MatchButton and
		// Key_BattleTeamLineUpButton.
		foreach (BattleUserInfo nUserInfo in m_UserInfoList)
		{
			tBattleTeamSlot = null;
			tBattleTeamSlot = Instantiate(Resources.Load("UI/BattleMode/BattleLobbyBattleTeamSlot")) as GameObject;
			tBattleTeamSlot.transform.parent = m_BattleTeamGrid.transform;
			tBattleTeamSlot.transform.localScale = Vector3.one;
			tBattleTeamSlot.name = "BattleTeamSlot_" + i.ToString();
			tBattleTeamSlot.GetComponent<BattleLobbyBattleTeamSlotUI>().Initialize(nUserInfo);
			tBattleTeamSlot.GetComponent<BattleLobbyBattleTeamSlotUI>().dg_MatchBtn = new BattleLobbyBattleTeamSlotUI.dgClick(Key_MatchButton);
			tBattleTeamSlot.GetComponent<BattleLobbyBattleTeamSlotUI>().dg_LineUpBtn = new BattleLobbyBattleTeamSlotUI.dgClick(Key_BattleTeamLineUpButton);
			i++;

			// Called after every slot, so the grid is laid out again on each addition, and the
			// last call leaves the layout for the full list.
			Control_SortBattleTeamList();
		}
	}

	private void Control_CreateRankList()
	{
		int i = 0;

		GameObject tRankSlot = null;

		foreach (BattleUserInfo nUserInfo in m_UserInfoList)
		{
			tRankSlot = null;
			tRankSlot = Instantiate(Resources.Load("UI/BattleMode/BattleLobbyRankSlot")) as GameObject;
			tRankSlot.transform.parent = m_RankGrid.transform;
			tRankSlot.transform.localScale = Vector3.one;
			tRankSlot.name = "RankSlot_" + i.ToString();
			// The slot gets its index and the player's game ID along with its own entry.
			tRankSlot.GetComponent<BattleLobbyRankSlotUI>().Initialize(nUserInfo, m_TopMenu, i, m_MyInfo.m_GameID);
			tRankSlot.GetComponent<BattleLobbyRankSlotUI>().dg_LineUpBtn = new BattleLobbyRankSlotUI.dgClick(Key_RankLineUpButton);

			// Records the index of the player's own row for Control_TargetRankPosition;
			// m_TargetSlot is written only when a game ID matches.
			if (nUserInfo.m_GameID == m_MyInfo.m_GameID)
			{
				m_TargetSlot = i;
			}
			
			i++;

			Control_SortRankList();
		}
	}

	/// <summary>
	/// The Record tab reuses the rank slot prefab and component, but under its own grid, and it
	/// does not track the player's row.
	/// </summary>
	private void Control_CreateRecordList()
	{
		int i = 0;

		GameObject tRankSlot = null;

		foreach (BattleUserInfo nUserInfo in m_UserInfoList)
		{
			tRankSlot = null;
			tRankSlot = Instantiate(Resources.Load("UI/BattleMode/BattleLobbyRankSlot")) as GameObject;
			tRankSlot.transform.parent = m_RecordGrid.transform;
			tRankSlot.transform.localScale = Vector3.one;
			tRankSlot.name = "RecordSlot_" + i.ToString();
			tRankSlot.GetComponent<BattleLobbyRankSlotUI>().Initialize(nUserInfo, m_TopMenu, i, m_MyInfo.m_GameID);
			tRankSlot.GetComponent<BattleLobbyRankSlotUI>().dg_LineUpBtn = new BattleLobbyRankSlotUI.dgClick(Key_RankLineUpButton);
			i++;

			Control_SortRecordList();
		}
	}

	/// <summary>
	/// Dragging is turned off when 4 or fewer entries fit. Then the wrap content indices are set
	/// from the count, the wrap content re-sorts, the grid repositions, and the scroll view returns
	/// to its start.
	/// </summary>
	private void Control_SortBattleTeamList()
	{
		m_BattleTeamScrollView.disableDragIfFits = false;
		
		if ( m_UserInfoList.Count <= 4 )
		{
			m_BattleTeamScrollView.disableDragIfFits = true;
		}
		
		m_BattleTeamWrapContent.minIndex = m_UserInfoList.Count;
		m_BattleTeamWrapContent.maxIndex = 0;
		m_BattleTeamWrapContent.SortBasedOnScrollMovement();
		m_BattleTeamGrid.Reposition();
		m_BattleTeamScrollView.ResetPosition();
	}

	/// <summary>
	/// Same steps as the battle team list, but dragging is turned off at 7 or fewer rows.
	/// </summary>
	private void Control_SortRankList()
	{
		m_RankScrollView.disableDragIfFits = false;
		
		if ( m_UserInfoList.Count <= 7 )
		{
			m_RankScrollView.disableDragIfFits = true;
		}
		
		m_RankWrapContent.minIndex = m_UserInfoList.Count;
		m_RankWrapContent.maxIndex = 0;
		m_RankWrapContent.SortBasedOnScrollMovement();
		m_RankGrid.Reposition();
		m_RankScrollView.ResetPosition();
	}

	private void Control_SortRecordList()
	{
		m_RecordScrollView.disableDragIfFits = false;
		
		if ( m_UserInfoList.Count <= 7 )
		{
			m_RecordScrollView.disableDragIfFits = true;
		}
		
		m_RecordWrapContent.minIndex = m_UserInfoList.Count;
		m_RecordWrapContent.maxIndex = 0;
		m_RecordWrapContent.SortBasedOnScrollMovement();
		m_RecordGrid.Reposition();
		m_RecordScrollView.ResetPosition();
	}

	/// <summary>
	/// Moves the rank grid so the player's row is at the start of the view. tRemain is the last
	/// index that can lead a full page of 7 rows; with 20 entries it is 13, so a player at index 15
	/// is clamped to 13 and a vertical grid moves up 13 cell heights. Nothing moves unless the list
	/// is draggable, and only the Rank case shifts the grid.
	/// </summary>
	private void Control_TargetRankPosition()
	{
		int tRemain = m_UserInfoList.Count - 7;

		Vector3 position = m_RankGrid.transform.localPosition;

		if (m_TargetSlot > -1)
		{
			if (m_RankScrollView.disableDragIfFits != true)
			{
				if (m_TargetSlot > tRemain)
				{
					m_TargetSlot = tRemain;
				}

				switch (m_TopMenu)
				{
					case eBattleTopMenu.BattleTeam:
						break;
						
					case eBattleTopMenu.Rank:
						{
							if (m_RankGrid.arrangement == UIGrid.Arrangement.Horizontal)
							{
								// A horizontal grid moves left, so the offset is negative; the
								// cell size is truncated to an int before it is multiplied.
								position.x += -((int)m_RankGrid.cellWidth * m_TargetSlot);
							}
							else
							{
								position.y += (int)m_RankGrid.cellHeight * m_TargetSlot;
							}
							
							m_RankGrid.transform.localPosition = position;
						}
						break;
						
					case eBattleTopMenu.Record:
						break;
				}
			}
		}

		m_RankGrid.transform.localPosition = position;
	}

	/// <summary>
	/// The empty message is hidden by default and shown, with tab-specific text, only when the
	/// applied list has no entries.
	/// </summary>
	private void Control_EmptyList()
	{
		m_EmptyList.SetActive(false);
		
		if (m_UserInfoList.Count <= 0)
		{
			switch (m_TopMenu)
			{
				case eBattleTopMenu.BattleTeam:
					m_EmptyList.transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7000830);
					break;
					
				case eBattleTopMenu.Rank:
					m_EmptyList.transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7000829);
					break;
					
				case eBattleTopMenu.Record:
					m_EmptyList.transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7000255);
					break;
			}
			
			m_EmptyList.SetActive(true);
		}
	}

	/// <summary>
	/// Without a downloaded photo, a default profile texture is loaded through the asset bundle
	/// manager.
	/// </summary>
	private void Control_Photo()
	{
		if (m_MyInfo.m_Photo == null)
		{
			m_Photo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/board_FriendProfile", false) as Texture;
		}
		else
		{
			m_Photo.mainTexture = m_MyInfo.m_Photo;
		}
	}

	private IEnumerator GetHiveProfile()
	{
		WWW www = new WWW(m_MyInfo.m_HiveProfileImageUrl);
		yield return www;
		
		if (www.isDone)
		{
			m_MyInfo.m_Photo = www.texture;
			Control_Photo();
		}
	}

	/// <summary>
	/// Asks every slot in the battle team grid to refresh its own photo; the two methods below do
	/// the same for the rank and record grids.
	/// </summary>
	public void Control_BattleTeamListPhotoRefresh()
	{
		foreach (Transform child in m_BattleTeamGrid.transform)
		{
			child.GetComponent<BattleLobbyBattleTeamSlotUI>().Control_PhotoRefresh();
		}
	}

	public void Control_RankListPhotoRefresh()
	{
		foreach (Transform child in m_RankGrid.transform)
		{
			child.GetComponent<BattleLobbyRankSlotUI>().Control_PhotoRefresh();
		}
	}
	
	public void Control_RecordkListPhotoRefresh()
	{
		foreach (Transform child in m_RecordGrid.transform)
		{
			child.GetComponent<BattleLobbyRankSlotUI>().Control_PhotoRefresh();
		}
	}

	//Key
	private void Key_MatchButton(BattleUserInfo nUserInfo)
	{
		// Each Key_ handler invokes its delegate only when one is assigned.
		if (dg_MatchBtn != null) 
		{
			dg_MatchBtn(nUserInfo);
		}
	}

	private void Key_BattleTeamLineUpButton(BattleUserInfo nUserInfo)
	{
		if (dg_BattleTeamLineUpBtn != null) 
		{
			dg_BattleTeamLineUpBtn(nUserInfo);
		}
	}

	private void Key_RankLineUpButton(BattleUserInfo nUserInfo)
	{
		if (dg_RankLineUpBtn != null) 
		{
			dg_RankLineUpBtn(nUserInfo);
		}
	}
	
	public void Key_SerchButton()
	{
		if (dg_SerchBtn != null) 
		{
			dg_SerchBtn();
		}
	}

	public void Key_MyLineUpButton()
	{
		if (dg_MyLineUpBtn != null) 
		{
			dg_MyLineUpBtn();
		}
	}

	public void Key_TicketButton()
	{
		if (dg_TicketBtn != null)
		{
			dg_TicketBtn();
		}
	}
	
	/// <summary>
	/// Resolves every widget by a fixed child name, so renaming a child in the hierarchy breaks the
	/// lookup. It also starts with empty info and an empty list for code that runs before the first
	/// data arrives.
	/// </summary>
	private void Awake()
	{
		m_TopMenuManager = transform.Find("TopMenu").GetComponent<TopMenuManager>();
		
		m_LeagueInfo = transform.Find("LeagueInfo").gameObject;
		m_Season = m_LeagueInfo.transform.Find("Season").GetComponent<UILabel>();
		m_Ticket = m_LeagueInfo.transform.Find("Ticket").GetComponent<UILabel>();

		m_MyInfoGameObject = transform.Find("MyInfo").gameObject;
		m_BattleTeamTopLabel = m_MyInfoGameObject.transform.Find("ListBar").transform.Find("BattleTeam").gameObject;
		m_RankTopLabel = m_MyInfoGameObject.transform.Find("ListBar").transform.Find("Rank").gameObject;
		m_Rank = m_MyInfoGameObject.transform.Find("Rank").GetComponent<UILabel>();
		m_Photo = m_MyInfoGameObject.transform.Find("Photo").GetComponent<UITexture>();
		m_Country = m_MyInfoGameObject.transform.Find("Flag").GetComponent<UISprite>();
		m_Score = m_MyInfoGameObject.transform.Find("Score").GetComponent<UILabel>();
		m_Record = m_MyInfoGameObject.transform.Find("Record").GetComponent<UILabel>();
		m_Pct = m_MyInfoGameObject.transform.Find("Pct").GetComponent<UILabel>();
		m_WinStreak = m_MyInfoGameObject.transform.Find("WinStreak").GetComponent<UILabel>();
		m_Grade = m_MyInfoGameObject.transform.Find("Grade").GetComponent<UILabel>();

		m_SerchBtnActive = m_MyInfoGameObject.transform.Find("SerchBtn").transform.Find("Active").gameObject;
		m_SerchBtnInActive = m_MyInfoGameObject.transform.Find("SerchBtn").transform.Find("InActive").gameObject;

		m_Serch = m_MyInfoGameObject.transform.Find("SerchCount").gameObject;
		m_SerchFree = m_Serch.transform.Find("Free").gameObject;
		m_SerchPay = m_Serch.transform.Find("Pay").gameObject;
		
		m_BattleTeamList = transform.Find("BattleTeamList").gameObject;
		m_BattleTeamScrollView = m_BattleTeamList.GetComponent<UIScrollView>();
		m_BattleTeamGrid = m_BattleTeamList.transform.Find("Grid").GetComponent<UIGrid>();
		m_BattleTeamWrapContent = m_BattleTeamGrid.GetComponent<UIWrapContent>();
		
		m_RankList = transform.Find("RankList").gameObject;
		m_RankScrollView = m_RankList.GetComponent<UIScrollView>();
		m_RankGrid = m_RankList.transform.Find("Grid").GetComponent<UIGrid>();
		m_RankWrapContent = m_RankGrid.GetComponent<UIWrapContent>();
		
		m_RecordList = transform.Find("RecordList").gameObject;
		m_RecordScrollView = m_RecordList.GetComponent<UIScrollView>();
		m_RecordGrid = m_RecordList.transform.Find("Grid").GetComponent<UIGrid>();
		m_RecordWrapContent = m_RecordGrid.GetComponent<UIWrapContent>();

		m_EmptyList = transform.Find("EmptyList").gameObject;
		
		m_MyInfo = new BattleUserInfo();
		m_UserInfoList = new List<BattleUserInfo>();
	}
	
	/// <summary>
	/// Assigned by the owner of this panel; each receives the BattleUserInfo of the slot that was
	/// pressed.
	/// </summary>
	public BattleLobbyBattleTeamSlotUI.dgClick dg_MatchBtn;
	public BattleLobbyBattleTeamSlotUI.dgClick dg_BattleTeamLineUpBtn;
	public BattleLobbyRankSlotUI.dgClick dg_RankLineUpBtn;
	public BattleModeLobbyUI.dgClick dg_SerchBtn;
	public BattleModeLobbyUI.dgClick dg_MyLineUpBtn;
	public BattleModeLobbyUI.dgClick dg_TicketBtn;

	//Object
	public TopMenuManager m_TopMenuManager { get; set; }

	private GameObject m_LeagueInfo;
	private UILabel m_Season;
	private UILabel m_Ticket;

	private GameObject m_MyInfoGameObject;

	private GameObject m_BattleTeamTopLabel;
	private GameObject m_RankTopLabel;
	private UILabel m_Rank;
	private UITexture m_Photo;
	private UISprite m_Country;
	private UILabel m_Score;
	private UILabel m_Record;
	private UILabel m_Pct;
	private UILabel m_WinStreak;
	private UILabel m_Grade;
	
	private GameObject m_SerchBtnActive;
	private GameObject m_SerchBtnInActive;

	private GameObject m_Serch;
	private GameObject m_SerchFree;
	private GameObject m_SerchPay;

	private GameObject m_BattleTeamList;
	private UIScrollView m_BattleTeamScrollView;
	private UIGrid m_BattleTeamGrid;
	private UIWrapContent m_BattleTeamWrapContent;

	private GameObject m_RankList;
	private UIScrollView m_RankScrollView;
	private UIGrid m_RankGrid;
	private UIWrapContent m_RankWrapContent;

	private GameObject m_RecordList;
	private UIScrollView m_RecordScrollView;
	private UIGrid m_RecordGrid;
	private UIWrapContent m_RecordWrapContent;

	private GameObject m_EmptyList;


	private int m_SerchCount = 0;
	private int m_SerchCountMax = 0;
	/// <summary>
	/// -1 means no row of the player has been found.
	/// </summary>
	private int m_TargetSlot = -1;

	private eBattleTopMenu m_TopMenu;
	private BattleUserInfo m_MyInfo;
	private List<BattleUserInfo> m_UserInfoList;

	/// <summary>
	/// Parameterless click callback, used for the search, own line-up and ticket buttons.
	/// </summary>
	public delegate void dgClick();
	
}
