/*
 * Shows the player collection as a filtered grid of cards, 24 per page. Five filters are chosen
 * from dropdown lists: owned state, division, team, position and name initial. Each change passes
 * all five to CollectionSortManager.DecordingList, keeps the returned ids in _ShowItemList and
 * refills three PlayerBookItemList rows of eight cards. The paging buttons move a start index by
 * 24 or 240 and rewrite the same rows, and UpdatePageState then recomputes the page labels and
 * which paging buttons are enabled. Clicking a card opens a PlayerDetailPopup. Awake builds the
 * rows and buttons, and Init loads the data once afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerCardGuideUI : MonoBehaviour
{
	/// <summary>
	/// 전체 리스트
	/// </summary>
	public UnityEngine.GameObject m_PlayerCardGroup;
	public UnityEngine.GameObject m_PlayerCardList;
	public UnityEngine.GameObject m_PlayerCardGrid;
	/// <summary>
	/// Three row components created in CreateBookItem. Row i holds eight cards in _CardList, and on
	/// a page starting at index s it shows items s+i*8 to s+i*8+7.
	/// </summary>
	public List<PlayerBookItemList> _itemList;
	public UILabel m_NoSeachResult;

	/// <summary>
	/// Dropdown option lists, indexed both by the *_INDEX constants and by (int)GUIDE_LIST_TYPE, so
	/// the two orderings must agree (SE 0 through ALPHABET 4).
	/// </summary>
	public UnityEngine.GameObject[] ButtonList = new UnityEngine.GameObject[5];

	/// <summary>
	/// Header labels of the five dropdowns, indexed the same way as ButtonList. HideButtonList
	/// writes the chosen option's name here and turns it gray, and SetButtonList turns it white
	/// while its list is open.
	/// </summary>
	public UILabel[] MainButtonLabelList = new UILabel[5];

	/// <summary>
	/// 정렬 버튼
	/// </summary>
	public UnityEngine.GameObject m_SelectGroup;

	/// <summary>
	/// SetTeamButton activates and enables this button when the current division has a team list.
	/// Otherwise it disables it and activates m_TeamTempButton.
	/// </summary>
	public UIButton m_TeamButton;

	public UIButton m_TeamTempButton;

	public UIButton[] m_SelectSE = new UIButton[3];

	public UIButton[] m_SelectDivision = new UIButton[7];

	/// <summary>
	/// Slot i receives team[i] from the division's team list, and slot 5 is then set as the 'all'
	/// option with value 0.
	/// </summary>
	public UIButton[] m_SelectTeam = new UIButton[6];

	public UIButton[] m_SelectPosition = new UIButton[8];

	public UIButton[] m_SelectAlphabet = new UIButton[6];

	//시트 확인 정렬
	private HAVESECARD m_SE = HAVESECARD.ALL;
	//리그
	private LEAGUE_DIVISION m_division = LEAGUE_DIVISION.eLD_NONE;
	//팀
	private int m_team;
	/// <summary>
	/// Setting the team always rebuilds the team buttons for the current m_division through
	/// SetTeamButton. Setting it to 0, meaning no team filter, also resets the team header text.
	/// </summary>
	private int team
	{
		get
		{
			return m_team;
		}
		set
		{
			m_team = value;
			if (m_team == 0)
			{
				MainButtonLabelList[TEAM_INDEX].text = BCommonStringTBL.GetStringG(7000155);
			}
			SetTeamButton();
		}
	}
	// 포지션	
	private SELECTPLAYERPOSITION m_position = SELECTPLAYERPOSITION.ALL;
	//선수이름 알파벳
	private SELECTNAMEALPHABET m_alphabet = SELECTNAMEALPHABET.ALL;

	/// <summary>
	/// 선택한 버튼
	/// </summary>
	private UIButton _SelectButton;

	/// <summary>
	/// 선불지급 안내 팝업
	/// </summary>
	public UnityEngine.GameObject m_DisableInfoPopup;

	/// <summary>
	/// 컬렉션에 등로된 선수 정보
	/// </summary>
	private List<uint> _ShowItemList;

	/// <summary>
	/// 현재 아아템 인덱스
	/// </summary>
	private int nowIndex;

	/// <summary>
	/// 페이지
	/// </summary>
	public UIButton Pre10Page;
	public UIButton Pre1Page;
	public UIButton Aft10Page;
	public UIButton Aft1Page;

	public UILabel nowPageLabel;
	public UILabel EndPageLabel;

	/// <summary>
	/// 1-based page number, recomputed in UpdatePageState as nowIndex / 24 + 1. The paging handlers
	/// derive their target start index from it.
	/// </summary>
	private int nowPage;
	public UnityEngine.GameObject POPuppanel;
	public PlayerDetailPopup m_DetailPopUp;

	/// <summary>
	/// Ensures Init runs its first UpdateData only once. Filter clicks call UpdateData directly.
	/// </summary>
	private bool Initialize;

	/// <summary>
	/// Positions of each filter in ButtonList and MainButtonLabelList.
	/// </summary>
	const int SE_INDEX = 0;
	const int DIVISION_INDEX = 1;
	const int TEAM_INDEX = 2;
	const int POS_INDEX = 3;
	const int ALPHA_INDEX = 4;


	/// <summary>
	/// The card rows must exist before UpdateData fills them. initButton also hides the team list,
	/// and the lines below hide the other four.
	/// </summary>
	void Awake()
	{
		CreateBookItem();
		initButton();

		// The sort manager is initialised here, before any UpdateData or GetDivisionTeamList call
		// reaches it.
		Singlton<CollectionSortManager>.I.Init();
		ButtonList[1].SetActive(false);
		ButtonList[0].SetActive(false);
		ButtonList[3].SetActive(false);
		ButtonList[4].SetActive(false);
		_ShowItemList = new List<uint>();

		MainButtonLabelList[SE_INDEX].text = BCommonStringTBL.GetStringG(BCommonStringTBL.ALL).ToUpper();
		MainButtonLabelList[DIVISION_INDEX].text = BCommonStringTBL.GetStringG(BCommonStringTBL.CAPTION_DIVISION).ToUpper();
		MainButtonLabelList[TEAM_INDEX].text = BCommonStringTBL.GetStringG(1181019).ToUpper();
		MainButtonLabelList[POS_INDEX].text = BCommonStringTBL.GetStringG(BCommonStringTBL.CAPTION_POSITION).ToUpper();
		MainButtonLabelList[ALPHA_INDEX].text = BCommonStringTBL.GetStringG(BCommonStringTBL.CTC_PLAYER_NAME_ALPHABET).ToUpper();

		// Runs the setter after the header labels are set, so the team header and the team buttons
		// match the division that is still unset.
		team = 0;
		m_TeamTempButton.gameObject.SetActive(true);
		m_TeamButton.gameObject.SetActive(false);
		if (m_DisableInfoPopup.activeSelf)
			m_DisableInfoPopup.SetActive(false);
	}

	public void Init()
	{
		if (Initialize == false)
		{
			Initialize = true;
			UpdateData();
		}
	}

	/// <summary>
	/// 플레이어 컬렉션 리스트 북 아이템 생성
	/// </summary>
	void CreateBookItem()
	{
		_itemList = new List<PlayerBookItemList>();
		// Three rows of eight cards give the 24 cards per page that the paging arithmetic assumes.
		for (int i = 0; i < 3; i++)
		{
			GameObject go = Instantiate(Resources.Load("UI/Collection/PlayerBookItemList")) as GameObject;
			go.transform.parent = m_PlayerCardGrid.transform;
			go.transform.localScale = Vector3.one;
			_itemList.Add(go.GetComponent<PlayerBookItemList>());

			for (int itemCount = 0; itemCount < 8; itemCount++)
			{
				// Every card passes its id to ShowDetail when clicked.
				_itemList[i]._CardList[itemCount].onClickEvent = ShowDetail;
			}
		}
	}

	/// <summary>
	/// 플레이어 채집정보 북 아이템에 정보 업데이트
	/// </summary>
	/// <param name="go">삭제하지 마시오.</param>
	/// <param name="wrapIndex">클론된 인덱스</param>
	/// <param name="realIndex">실제 실행값으로 0부터 시작한다. 객체 수에 따라 음수값이 들어 올수도 있다.</param>
	public void UpdateItemData(GameObject go, int wrapIndex, int realIndex)
	{
		// Any open dropdown is closed first. The row at wrapIndex then shows items realIndex*8 to
		// realIndex*8+7.
		CloseList();


		// A negative row number is mirrored: for example, realIndex -2 shows items 16-23.
		if (realIndex < 0)
		{
			for (int i = 0; i < 8; i++)
			{
				// Cards past the end of the list are hidden rather than left showing an earlier
				// item.
				if (_ShowItemList.Count > (-realIndex) * 8 + i)
				{
					_itemList[wrapIndex]._CardList[i].DisplayItem(_ShowItemList[(-realIndex) * 8 + i]);
					_itemList[wrapIndex]._CardList[i].gameObject.SetActive(true);
				}
				else
					_itemList[wrapIndex]._CardList[i].gameObject.SetActive(false);
			}
		}
		else
		{
			for (int i = 0; i < 8; i++)
			{
				if (_ShowItemList.Count > realIndex * 8 + i)
				{

					_itemList[wrapIndex]._CardList[i].DisplayItem(_ShowItemList[realIndex * 8 + i]);
					_itemList[wrapIndex]._CardList[i].gameObject.SetActive(true);
				}
				else
					_itemList[wrapIndex]._CardList[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// 채집정보의 리스트르 보여준다.
	/// </summary>
	public void UpdateItemList()
	{
		// Fills the first page: row i, card j shows item i*8+j. With 10 items, row 0 is full, row
		// 1 shows items 8-9 and hides six cards, and row 2 is entirely hidden.
		for (int i = 0; i < 3; i++)
		{
			for (int j = 0; j < 8; j++)
			{
				if (_ShowItemList.Count > i * 8 + j)
				{
					_itemList[i]._CardList[j].DisplayItem(_ShowItemList[i * 8 + j]);
					_itemList[i]._CardList[j].gameObject.SetActive(true);
				}
				else
					_itemList[i]._CardList[j].gameObject.SetActive(false);
			}
		}

		// Resets to page one. UpdateData calls UpdatePageState straight after this, which
		// refreshes the labels and buttons.
		nowIndex = 0;
		nowPage = 1;
		// Re-lays out the grid after cards have been shown or hidden.
		m_PlayerCardGrid.GetComponent<UIGrid>().Reposition();

		int CardValua = Mathf.CeilToInt(_ShowItemList.Count / 8f);
	}

	/// <summary>
	/// 디테일 창을 연다.
	/// </summary>
	/// <param name="_id"></param>
	public void ShowDetail(uint _id)
	{
		// The table lookup is used only to decide whether the detail popup opens in pitcher mode.
		BPlayer bp = new BPlayer();
		BPlayerTBL bPlayerTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
		bPlayerTbl.FindFromTBL(_id, out bp);
		bool pitcherCheck = false;

		// The popup is created on first use and kept for later clicks.
		if (m_DetailPopUp == null)
		{
			m_DetailPopUp = ICreate.Create<PlayerDetailPopup>("PopUpPanel", "UI/TeamManagement/PlayerDetailPopup");
		}
		if (bp.m_MainPosition == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
			pitcherCheck = true;

		m_DetailPopUp.OnEnter(_id, pitcherCheck, DETAILMODE.PLAYER_BOOK, null);

		m_DetailPopUp.gameObject.SetActive(true);

		// When the player-book entry's nActive flag is set, the notice popup is also shown over
		// the detail popup.
		BCollection_PlayerBookTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERBOOK_TBL) as BCollection_PlayerBookTBL;
		PlayerBookInfomation pbi = tbl.GetPlayerbookInfomation(_id);

		if (pbi.nActive == true)
			m_DisableInfoPopup.SetActive(true);

	}

	#region 버튼 처리(초기화, 리스트 on/off, 정렬 on/off
	/// <summary>
	/// Each SortButton gets the value it reports on click and a string id for its text. The On*
	/// handlers cast that value straight to the matching filter enum, and they reload only when it
	/// differs from the current filter.
	/// </summary>
	private void initButton()
	{
		//시트
		m_SelectSE[0].GetComponent<SortButton>().Initialize(0, BCommonStringTBL.HAVE);
		m_SelectSE[1].GetComponent<SortButton>().Initialize(1, BCommonStringTBL.NOT_OWN);
		m_SelectSE[2].GetComponent<SortButton>().Initialize(2, BCommonStringTBL.ALL);
		for (int i = 0; i < 3; i++)
		{
			m_SelectSE[i].GetComponent<SortButton>().onClickEvent = OnSEButton;
		}

		//디비전
		m_SelectDivision[0].GetComponent<SortButton>().Initialize(6, BCommonStringTBL.BASE_DIVISION_GODDESS);
		// Division values run from 6 down to 1, and the 'all' option at the end carries 0.
		m_SelectDivision[1].GetComponent<SortButton>().Initialize(5, BCommonStringTBL.BASE_DIVISION_POEM);
		m_SelectDivision[2].GetComponent<SortButton>().Initialize(4, BCommonStringTBL.BASE_DIVISION_SQUARE);
		m_SelectDivision[3].GetComponent<SortButton>().Initialize(3, BCommonStringTBL.BASE_DIVISION_SONG);
		m_SelectDivision[4].GetComponent<SortButton>().Initialize(2, BCommonStringTBL.BASE_DIVISION_STUDY);
		m_SelectDivision[5].GetComponent<SortButton>().Initialize(1, BCommonStringTBL.BASE_DIVISION_TEMPLE);
		m_SelectDivision[6].GetComponent<SortButton>().Initialize(0, BCommonStringTBL.ALL);
		for (int i = 0; i < 7; i++)
		{
			m_SelectDivision[i].GetComponent<SortButton>().onClickEvent = OnDivision;
		}

		//포지션
		m_SelectPosition[0].GetComponent<SortButton>().Initialize(1, BCommonStringTBL.POSITION_FIELDER);
		// Position values run 1-7, with 8 as the 'all' option.
		m_SelectPosition[1].GetComponent<SortButton>().Initialize(2, BCommonStringTBL.POSITION_PITCHER);
		m_SelectPosition[2].GetComponent<SortButton>().Initialize(3, BCommonStringTBL.POSITION_CATCHER);
		m_SelectPosition[3].GetComponent<SortButton>().Initialize(4, BCommonStringTBL.POSITION_INFIELDER);
		m_SelectPosition[4].GetComponent<SortButton>().Initialize(5, BCommonStringTBL.POSITION_OUTFIELDER);
		m_SelectPosition[5].GetComponent<SortButton>().Initialize(6, BCommonStringTBL.POSITION_DESIGNED_HITTER);
		m_SelectPosition[6].GetComponent<SortButton>().Initialize(7, BCommonStringTBL.POSITION_RELIEF_PITCHER);
		m_SelectPosition[7].GetComponent<SortButton>().Initialize(8, BCommonStringTBL.ALL);
		for (int i = 0; i < 8; i++)
		{
			m_SelectPosition[i].GetComponent<SortButton>().onClickEvent = OnPosition;
		}

		//선수가나다
		m_SelectAlphabet[0].GetComponent<SortButton>().Initialize(0, BCommonStringTBL.INITIAL_GAMNA);
		// Initial-letter values run 0-4, with 5 as the 'all' option.
		m_SelectAlphabet[1].GetComponent<SortButton>().Initialize(1, BCommonStringTBL.INITIAL_CHALA);
		m_SelectAlphabet[2].GetComponent<SortButton>().Initialize(2, BCommonStringTBL.INITIAL_MATHA);
		m_SelectAlphabet[3].GetComponent<SortButton>().Initialize(3, BCommonStringTBL.INITIAL_BARASA);
		m_SelectAlphabet[4].GetComponent<SortButton>().Initialize(4, BCommonStringTBL.INITIAL_SAGAJJA);
		m_SelectAlphabet[5].GetComponent<SortButton>().Initialize(5, BCommonStringTBL.ALL);
		for (int i = 0; i < 6; i++)
		{
			m_SelectAlphabet[i].GetComponent<SortButton>().onClickEvent = OnAlphabet;
		}

		//팀
		ButtonList[2].SetActive(false);


	}

	/// <summary>
	/// 시트리스트를 연다.
	/// </summary>
	public void SetSEButtonList()
	{
		// Passing the list's current active state makes the header a toggle: an open list closes
		// and a closed one opens.
		SetButtonList(GUIDE_LIST_TYPE.SE, ButtonList[SE_INDEX].activeSelf);
	}

	/// <summary>
	/// 리그리스트를 연다.
	/// </summary>
	public void SetDivisionButtonList()
	{
		SetButtonList(GUIDE_LIST_TYPE.DIVISION, ButtonList[DIVISION_INDEX].activeSelf);
	}

	/// <summary>
	/// 팀리스트를 연다.
	/// </summary>
	public void SetTeamButtonList()
	{
		// The team list does not open while no division is set.
		if (m_division == LEAGUE_DIVISION.eLD_NONE)
			return;
		SetButtonList(GUIDE_LIST_TYPE.TEAM, ButtonList[TEAM_INDEX].activeSelf);
	}

	/// <summary>
	/// 포지션 리트를 연다.
	/// </summary>
	public void SetPositionButtonList()
	{
		SetButtonList(GUIDE_LIST_TYPE.POSITION, ButtonList[POS_INDEX].activeSelf);
	}

	/// <summary>
	/// 이름 알파벳 리스트를 연다.
	/// </summary>
	public void SetNameButtonList()
	{
		SetButtonList(GUIDE_LIST_TYPE.ALPHABET, ButtonList[ALPHA_INDEX].activeSelf);
	}

	#region UI버튼 인터페이스
	/// <summary>
	/// 시트 버튼
	/// </summary>
	/// <param name="_index"></param>
	public void OnSEButton(uint _index, string name)
	{

		// The list is closed and its header renamed before the comparison. Picking the current
		// value therefore only closes the list, while a new value replaces the filter and reloads.
		HideButtonList(GUIDE_LIST_TYPE.SE, name);

		if ((uint)m_SE == _index)
		{

		}
		else
		{
			m_SE = (HAVESECARD)_index;
			UpdateData();
		}
	}

	/// <summary>
	/// 리그 버튼
	/// </summary>
	/// <param name="_index"></param>
	public void OnDivision(uint _index, string name)
	{
		HideButtonList(GUIDE_LIST_TYPE.DIVISION, name);

		if (m_division == (LEAGUE_DIVISION)_index)
		{

		}
		else
		{
			m_division = (LEAGUE_DIVISION)_index;
			// Clears the team filter, so a team from the previous division is not carried over.
			// The setter also rebuilds the team buttons for the new division before the reload.
			team = 0;
			UpdateData();
		}
	}
	//팀 버튼 인터페이스.
	public void OnTeam(uint _index, string name)
	{
		HideButtonList(GUIDE_LIST_TYPE.TEAM, name);
		if (team == (int)_index)
		{

		}
		else
		{
			// The setter refreshes the team buttons before UpdateData queries with the new team.
			team = (int)_index;
			UpdateData();
		}
	}

	/// <summary>
	/// 포지션 버튼
	/// </summary>
	/// <param name="_index"></param>
	public void OnPosition(uint _index, string name)
	{

		HideButtonList(GUIDE_LIST_TYPE.POSITION, name);
		if ((uint)m_position == _index)
		{

		}
		else
		{
			m_position = (SELECTPLAYERPOSITION)_index;
			UpdateData();
		}
	}

	/// <summary>
	/// 이름 알파벳
	/// </summary>
	/// <param name="_index"></param>
	public void OnAlphabet(uint _index, string name)
	{
		HideButtonList(GUIDE_LIST_TYPE.ALPHABET, name);
		if ((uint)m_alphabet == _index)
		{

		}
		else
		{
			m_alphabet = (SELECTNAMEALPHABET)_index;
			UpdateData();
		}
	}

	/// <summary>
	/// 선불지원 안내패널 끄기
	/// </summary>
	public void OnDisableInfoPopup()
	{
		m_DisableInfoPopup.SetActive(false);
	}

	#endregion

	/// <summary>
	/// 리스트를 보여준다.
	/// </summary>
	private void UpdateData()
	{
		// All five current filters go into one query, and the result replaces the shown list.
		List<uint> ShowItemList = Singlton<CollectionSortManager>.I.DecordingList(m_SE, m_division, team, m_position, m_alphabet);
		_ShowItemList.Clear();
		_ShowItemList = ShowItemList;
		// Switches between the card group and the no-result label, then repaints page one and the
		// page controls.
		if (ShowItemList.Count > 0)
		{
			m_PlayerCardGroup.SetActive(true);
			m_NoSeachResult.gameObject.SetActive(false);
		}
		else
		{
			m_NoSeachResult.gameObject.SetActive(true);
			m_PlayerCardGroup.SetActive(false);
		}

		UpdateItemList();
		UpdatePageState();
	}

	/// <summary>
	/// 버튼 리스트 show or off
	/// </summary>
	/// <param name="eType"></param>
	/// <param name="bShow"></param>
	void SetButtonList(GUIDE_LIST_TYPE eType, bool bShow)
	{
		//리스트 off
		for (GUIDE_LIST_TYPE i = GUIDE_LIST_TYPE.SE; i < GUIDE_LIST_TYPE.MAX; i++)
		{
			// Closes every list first so at most one is open. The empty name leaves each header's
			// text unchanged.
			HideButtonList(i, string.Empty);
		}

		//리스트를 닫고있으면 열어준다.
		if (bShow == false)
		{
			// bShow is the list's state before the click, so false means it was closed and is
			// opened now.
			ButtonList[(int)eType].SetActive(true);
			MainButtonLabelList[(int)eType].color = Color.white;

			//선택버튼이 있으면 초기화
			if (_SelectButton != null)
			{
				_SelectButton = null;
			}

			GameObject go;
			// Finds the clicked header's button under m_SelectGroup by fixed child names and marks
			// it with the over sprite. HideButtonList and CloseList later set it back to its
			// disabled sprite.
			if (eType == GUIDE_LIST_TYPE.SE)
				go = m_SelectGroup.transform.FindChild("SelectSECardGroup").gameObject;
			else if (eType == GUIDE_LIST_TYPE.DIVISION)
				go = m_SelectGroup.transform.FindChild("SelectDivisionGroup").gameObject;
			else if (eType == GUIDE_LIST_TYPE.TEAM)
				go = m_SelectGroup.transform.FindChild("SelectTeamGroup").gameObject;
			else if (eType == GUIDE_LIST_TYPE.POSITION)
				go = m_SelectGroup.transform.FindChild("SelectPositionGroup").gameObject;
			else
				go = m_SelectGroup.transform.FindChild("SelectAlphabettGroup").gameObject;

			_SelectButton = go.transform.FindChild("Button").GetComponent<UIButton>();
			_SelectButton.normalSprite = "com_btnbox01_over";
		}

	}

	/// <summary>
	/// 버튼 리스트를 닫는다.
	/// </summary>
	/// <param name="eType"></param>
	void HideButtonList(GUIDE_LIST_TYPE eType, string name)
	{
		ButtonList[(int)eType].SetActive(false);

		// Names of one character or empty leave the header text as it is.
		if (name.Length > 1)
		{
			MainButtonLabelList[(int)eType].text = name;
		}

		// Choosing the 'all' option restores the filter's caption instead of the option name. For
		// DIVISION it also brings back the placeholder team button. SE has no case here, so its
		// header keeps the option's name.
		if (name == BCommonStringTBL.GetStringG(BCommonStringTBL.ALL))
		{
			switch (eType)
			{
				case GUIDE_LIST_TYPE.DIVISION:
					MainButtonLabelList[(int)eType].text = BCommonStringTBL.GetStringG(BCommonStringTBL.CAPTION_DIVISION);
					m_TeamTempButton.gameObject.SetActive(true);
					m_TeamButton.gameObject.SetActive(false);
					break;

				case GUIDE_LIST_TYPE.TEAM:
					MainButtonLabelList[(int)eType].text = BCommonStringTBL.GetStringG(7000155);
					break;

				case GUIDE_LIST_TYPE.POSITION:
					MainButtonLabelList[(int)eType].text = BCommonStringTBL.GetStringG(BCommonStringTBL.CAPTION_POSITION);
					break;

				case GUIDE_LIST_TYPE.ALPHABET:
					MainButtonLabelList[(int)eType].text = BCommonStringTBL.GetStringG(BCommonStringTBL.CTC_PLAYER_NAME_ALPHABET);
					break;
			}
		}

		if (_SelectButton != null)
		{
			_SelectButton.normalSprite = _SelectButton.disabledSprite;
		}

		MainButtonLabelList[(int)eType].color = Color.gray;
	}

	#endregion

	#region 팀 리스트 설정

	/// <summary>
	/// 팀 버튼을 리그에 맞게 설정한다.
	/// </summary>
	private void SetTeamButton()
	{
		// Uses the team list for m_division. A null list means the team dropdown is unavailable
		// for that division.
		List<int> team = Singlton<CollectionSortManager>.I.GetDivisionTeamList(m_division);

		if (team != null)
		{
			for (int i = 0; i < team.Count; i++)
			{
				m_SelectTeam[i].GetComponent<SortButton>().Initialize((uint)team[i], 0);
				m_SelectTeam[i].Text = BTeamTBL.GetTeamName((uint)team[i]);
				m_SelectTeam[i].GetComponent<SortButton>().onClickEvent = OnTeam;
			}

			// Slot 5 is always the 'all' option, reporting 0, which the team setter treats as no
			// team filter.
			m_SelectTeam[5].GetComponent<SortButton>().Initialize(0, BCommonStringTBL.ALL);
			m_SelectTeam[5].GetComponent<SortButton>().onClickEvent = OnTeam;


			if (m_TeamButton.gameObject.activeSelf == false)
			{
				m_TeamButton.gameObject.SetActive(true);
			}
			m_TeamButton.isEnabled = true;
			m_TeamTempButton.gameObject.SetActive(false);
		}
		else
		{

			// No team list: the placeholder button is shown and the real team button is disabled.
			m_TeamTempButton.gameObject.SetActive(true);

			if (m_TeamButton.gameObject.activeSelf == false)
			{
				m_TeamButton.gameObject.SetActive(false);
			}
			m_TeamButton.isEnabled = false;
		}

	}

	/// <summary>
	/// 리스팀을 선택 안했을 경우 팝업창
	/// </summary>
	public void NoselectDivision()
	{
		// Shows an OK-only popup with the no-division title and message from the string table.
		GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(BCommonStringTBL.TPP_NO_DIVISION_SELECT_TITLE), BCommonStringTBL.GetStringG(BCommonStringTBL.CTC_PLAYER_NO_DIVISION_SELECT_MSG), false, null, null, string.Empty));
	}

	#endregion

	/// <summary>
	/// 캐릭터 목록을 닫는다.
	/// </summary>
	public void CloseList()
	{
		// Closes all five lists and grays their headers. This relies on ButtonList and
		// MainButtonLabelList having the same length.
		for (int i = 0; i < ButtonList.Length; i++)
		{
			ButtonList[i].SetActive(false);
			MainButtonLabelList[i].color = Color.gray;
		}
		if (_SelectButton != null)
		{
			_SelectButton.normalSprite = _SelectButton.disabledSprite;
		}
	}

	#region 페이지 관련.
	public void UpdatePageState()
	{
		// Example: nowIndex 48 gives page 3, and 50 items give 50/24 = 2 plus one for the
		// remainder, 3 pages. Pre1 is then enabled and Aft1 is disabled (3-3 = 0). With no items,
		// the total is 0 and the page is 1, so all four buttons are disabled.
		int nowpage = (nowIndex / 24) + 1;
		nowPageLabel.text = nowpage.ToString();
		nowPage = nowpage;

		int totalPage = _ShowItemList.Count / 24;
		if (_ShowItemList.Count % 24 > 0)
			totalPage += 1;

		EndPageLabel.text = string.Format(BCommonStringTBL.GetStringG(BCommonStringTBL.PAGE), totalPage);



		if (nowpage > 1)
		{
			Pre1Page.isEnabled = true;
		}
		else
		{
			Pre1Page.isEnabled = false;
		}
		if (nowpage > 10)
		{
			Pre10Page.isEnabled = true;

		}
		else
		{
			Pre10Page.isEnabled = false;
		}

		if (totalPage - nowpage >= 10)
		{
			Aft10Page.isEnabled = true;
		}
		else
		{
			Aft10Page.isEnabled = false;
		}
		if (totalPage - nowpage >= 1)
		{
			Aft1Page.isEnabled = true;
		}
		else
		{
			Aft1Page.isEnabled = false;
		}
	}

	/// <summary>
	/// 이전페이지로 넘어갈때 사용되는 함수
	/// </summary>
	public void OnclickOnePrePage()
	{
		// Texture cleanup and closing the lists run before the rows are rewritten, as in each
		// paging handler.
		cleanCloneMemory();
		CloseList();
		// Page p starts at (p-1)*24, so the previous page starts at (p-2)*24. From page 3 this
		// gives 24, and from page 1 it gives -24, clamped to 0.
		int index = (nowPage - 2) * 24;

		if (index < 0)
		{
			index = 0;
		}

		if (_ShowItemList.Count - nowIndex + 1 > 0)
		{
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 8; j++)
				{
					//기존의 리스트를 넘어가지 않게 하기 위한 리
					if (_ShowItemList.Count > i * 8 + j + index)
					{
						_itemList[i]._CardList[j].DisplayItem(_ShowItemList[i * 8 + j + index]);
						_itemList[i]._CardList[j].gameObject.SetActive(true);
					}
					else
						_itemList[i]._CardList[j].gameObject.SetActive(false);
				}
			}
		}

		//다음페이지로 넘어가는 버튼을 눌러 UIScrollView 를 이동해도 현재 인덱스 저장을 마지막에 눌렀는 페이지를 저장하기 때문에
		//아래의 인덱스는 현재 인덱스의 관계 없이 강제로 숫자를 넣어 지정해준다.
		nowIndex = index;

		if (nowIndex < 0)
			nowIndex = _ShowItemList.Count - 1;

		UpdatePageState();

	}

	/// <summary>
	/// 십페이지 앞으로 넘어갈때 사용되는 함수
	/// </summary>
	public void OnclickTenPrePage()
	{
		cleanCloneMemory();
		CloseList();

		//10을 곱하는 것은 현재페이지로부터 10페이지 뒤로 가야하기 때문이다.
		int index = (nowPage - 11) * 24;


		// index is (nowPage-11)*24, the start of the page ten back: page 13 gives 48, the start of
		// page 3. Pre10 is enabled only above page 10.
		if (_ShowItemList.Count - nowIndex + 1 > 0)
		{
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 8; j++)
				{
					//기존의 리스트를 넘어가지 않게 하기 위한 리
					if (_ShowItemList.Count > i * 8 + j + index)
					{
						_itemList[i]._CardList[j].DisplayItem(_ShowItemList[i * 8 + j + index]);
						_itemList[i]._CardList[j].gameObject.SetActive(true);
					}
					else
						_itemList[i]._CardList[j].gameObject.SetActive(false);
				}
			}
		}

		//다음페이지로 넘어가는 버튼을 눌러 UIScrollView 를 이동해도 현재 인덱스 저장을 마지막에 눌렀는 페이지를 저장하기 때문에
		//아래의 인덱스는 현재 인덱스의 관계 없이 강제로 숫자를 넣어 지정해준다.
		nowIndex = index;

		if (nowIndex < 0)
			nowIndex = _ShowItemList.Count - 1;

		UpdatePageState();
		UpdatePageState();

	}

	/// <summary>
	/// 다음페이지로 넘어갈때 사용되는 함수.
	/// </summary>
	public void OnclickOneNextPage()
	{
		cleanCloneMemory();
		CloseList();
		// Page p+1 starts at p*24: on page 2, nowIndex and index both become 48, so
		// UpdatePageState shows page 3.
		nowIndex = nowPage * 24;

		int index = nowPage * 24;


		if (_ShowItemList.Count - nowIndex + 1 > 0)
		{
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 8; j++)
				{
					//기존의 리스트를 넘어가지 않게 하기 위한 리
					if (_ShowItemList.Count > i * 8 + j + index)
					{
						_itemList[i]._CardList[j].DisplayItem(_ShowItemList[i * 8 + j + index]);
						_itemList[i]._CardList[j].gameObject.SetActive(true);
					}
					else
						_itemList[i]._CardList[j].gameObject.SetActive(false);
				}
			}
		}

		if (nowIndex < 0)
			nowIndex = _ShowItemList.Count - 1;

		UpdatePageState();

	}

	/// <summary>
	/// 십페이지 뒤로 넘어갈때 사용되는 함수
	/// </summary>
	public void OnclickTenNextPage()
	{
		cleanCloneMemory();
		CloseList();

		//10을 곱하는 것은 현재페이지로부터 10페이지 뒤로 가야하기 때문이다.
		int index = (nowPage + 9) * 24;

		// (nowPage+9)*24 is the start of page nowPage+10: from page 1 it is 240, the start of page
		// 11.
		if (_ShowItemList.Count - nowIndex + 1 > 0)
		{
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 8; j++)
				{
					//기존의 리스트를 넘어가지 않게 하기 위한 리
					if (_ShowItemList.Count > i * 8 + j + index)
					{
						_itemList[i]._CardList[j].DisplayItem(_ShowItemList[i * 8 + j + index]);
						_itemList[i]._CardList[j].gameObject.SetActive(true);
					}
					else
						_itemList[i]._CardList[j].gameObject.SetActive(false);
				}
			}
		}

		//다음페이지로 넘어가는 버튼을 눌러 UIScrollView 를 이동해도 현재 인덱스 저장을 마지막에 눌렀는 페이지를 저장하기 때문에
		//아래의 인덱스는 현재 인덱스의 관계 없이 강제로 숫자를 넣어 지정해준다.
		nowIndex = index;

		if (nowIndex < 0)
			nowIndex = _ShowItemList.Count - 1;


		UpdatePageState();

	}

	#endregion

	/// <summary>
	/// 클론 초기화.
	/// </summary>
	void cleanCloneMemory()
	{
		// Gathers every loaded Texture2D, including ones not in the scene, so textures left from
		// the previous page's cards can be found.
		Texture2D[] unused = Resources.FindObjectsOfTypeAll(typeof(Texture2D)) as Texture2D[];

		List<Texture2D> remTextureList = new List<Texture2D>();

		if (unused != null)
		{
			foreach (Texture2D cloneTexture in unused)
			{
				if (cloneTexture != null)
				{
					remTextureList.Add(cloneTexture);
				}
			}

			for (int i = 0; i < remTextureList.Count; i++)
			{
				if (remTextureList[i] == null)
				{
					continue;
				}

				// Only textures whose name contains "(Clone)" are destroyed. The true argument
				// allows destroying asset data as well.
				if (remTextureList[i].name.Contains("(Clone)"))
				{
					DestroyImmediate(remTextureList[i], true);
					Resources.UnloadAsset(remTextureList[i]);
				}
			}
		}

		// After that pass, unused assets are unloaded and a garbage collection is forced before
		// the next page is drawn.
		Resources.UnloadUnusedAssets();

		System.GC.Collect();

		unused = Resources.FindObjectsOfTypeAll(typeof(Texture2D)) as Texture2D[];
	}
}
