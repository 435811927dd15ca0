/*
 * Runs the entry (lineup) screen of team management, where the player picks two cards and swaps
 * them between lineup slots or between the lineup and the inventory. Both card panels send clicks
 * to OnEntryClick. It keeps up to two selected cards, shows them in large displays and a pentagon
 * comparison, and hides the stat graph while anything is selected. Once two cards are chosen and
 * they are not both from the inventory, the change button appears. OnEntryChange then checks the
 * pair and either asks the scene manager to swap slot indices or opens a confirm popup, whose OK
 * handler sends an equip update. m_eScene records whether pitcher, batter or full-inventory mode
 * is current, and several handlers forward to the full-inventory UI while it is INVENALL.
 * Initialize must run before any other call, because it creates the displays that RefreshData and
 * OnEntryClick use.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Linq;



/// <summary>
/// 엔트리 설정
/// </summary>
public class TeamManagement_EntryUI : MonoBehaviour
{
	// 컨트롤
	private GameObject m_EntryGroup;

	/// <summary>
	/// Inventory card list. FindInvenCard returns -1 for a card it does not hold, and the code uses
	/// this to tell where a selected card came from.
	/// </summary>
	public CardInven m_InvenPanel;
	/// <summary>
	/// Lineup card list. It is checked first in OnEntryClick, so a card found here counts as a
	/// lineup card.
	/// </summary>
	public EntryCardGroup m_EntryLineUpPanel;
	/// <summary>
	/// Shown by CheckEntryBtn only when both slots are filled and the two cards are not both
	/// inventory cards. Deselection and RefreshData hide it.
	/// </summary>
	public UIButton EntryChangeBtn;			// 정렬기준 버튼

	/// <summary>
	/// Stat graph. It is visible while nothing is selected and hidden while a card is selected.
	/// SetData(true,false) is used for pitchers, (false,true) for DH and (false,false) for non-DH,
	/// as settingGraph chooses.
	/// </summary>
	public EntryGraphManager m_graph;
	/// <summary>
	/// Card comparison. SetCard and CardClear take true for selection slot 1 and false for slot 2,
	/// and the object is hidden again once IsEmpty reports nothing left.
	/// </summary>
	public PentagonManager m_Pentagon;

	/// <summary>
	/// Grade-sort dropdown. OnGradeButton and OnPositionChangeButton keep it and _PositionGroup
	/// from being open at the same time.
	/// </summary>
	public GameObject _GradeGroup;
	public GameObject _PositionGroup;
	public GameObject _PositionList;
	public GameObject _PositionGrid;
	/// <summary>
	/// Index 0 shows the current grade-sort label and index 1 the position-filter label. Index 1 is
	/// reset to string 7000140, the same id given to the last button of each position list.
	/// </summary>
	public UIButton[] _SortButton = new UIButton[2];
	/// <summary>
	/// Shown whenever m_InvenPanel.Sort returns false for the current grade and position.
	/// </summary>
	public UILabel emptyLabel;
	/// <summary>
	/// Enabled only while exactly one card is selected. OnEntryClick disables it on every click and
	/// enables it again only in those cases.
	/// </summary>
	public UIButton LockBtn;

	/// <summary>
	/// Current position filter and grade sort, passed together to m_InvenPanel.Sort. A mode switch
	/// resets the position filter, and only OnEnter resets the grade sort.
	/// </summary>
	public INVEN_SORT_POSITION _position = INVEN_SORT_POSITION.DEFAULT;
	public INVEN_SORT _gradeSort = INVEN_SORT.DEFAULT;

	/// <summary>
	/// Position filter buttons created under _PositionGrid: six in pitcher mode and ten in batter
	/// mode. They are destroyed and rebuilt on every mode switch.
	/// </summary>
	public GameObject[] _PositionButtonList;

	private List<GameObject> m_EntryListItem = new List<GameObject>();
	
	/// <summary>
	/// Selection slots. A new card fills slot 1 first and then slot 2. When both are full, a
	/// further click replaces slot 2.
	/// </summary>
	private PlayerCard m_SelectItem1 = null;
	private PlayerCard m_SelectItem2 = null;
	/// <summary>
	/// Large card displays created in Initialize. OnEntryChange and the confirm handlers read the
	/// chosen cards back from their m_PlayerCard.
	/// </summary>
	private PlayerCardDisplay m_SelectCard = null;
	private PlayerCardDisplay m_SelectCard2 = null;

	private UIButton m_SelectCardInfoBtn;			
	private UIButton m_SelectCard2InfoBtn;

	/// <summary>
	/// Created on the first OnInvenAll and reused afterwards.
	/// </summary>
	private TeamManagement_InvenAllUI m_InvenAll;

	private TeamManagementSceneUI m_Parent;

	/// <summary>
	/// Set to PITCHER or BATTER by ShowEntryPitcher/ShowEntryBatter and to INVENALL by OnInvenAll.
	/// It leaves INVENALL only through those Show methods.
	/// </summary>
	private TEAMMGR_ENTRYUI	m_eScene;	// 현재 화면에 대한 상태 값을 저장
	/// <summary>
	/// The card that PlayerLock acts on. It is set only when a single card is selected and is
	/// cleared at the start of each click.
	/// </summary>
	public PlayerCard m_CurrentLock = null;

	// 초기화
	public void Initialize(TeamManagementSceneUI parent)
	{
		// m_Parent answers which mode button (pitcher, DH or non-DH) is active, and most refresh
		// decisions depend on it.
		m_Parent = parent;

		// GameObject.Find returns only active objects, so the named anchors and info buttons must
		// be active when Initialize runs.
		m_EntryGroup = GameObject.Find("EntryGroup");

		// 정보보기
		m_SelectCardInfoBtn = GameObject.Find("EntrySelectCard1_Info").GetComponent<UIButton>();
		m_SelectCard2InfoBtn = GameObject.Find("EntrySelectCard2_Info").GetComponent<UIButton>();
		m_SelectCardInfoBtn.onClickEx = OnCard1Info;
		m_SelectCard2InfoBtn.onClickEx = OnCard2Info;

		// Two large card prefabs are created once and stay hidden, with their info buttons, until
		// a card is selected.
		m_SelectCard = ((GameObject)GameObject.Instantiate(Resources.Load("UI/MLB/TeamManagement/PlayerCard_L"))).GetComponent<PlayerCardDisplay>();
		m_SelectCard.SetActive(false);
		m_SelectCardInfoBtn.gameObject.SetActive(false);

		m_SelectCard2 = ((GameObject)GameObject.Instantiate(Resources.Load("UI/MLB/TeamManagement/PlayerCard_L"))).GetComponent<PlayerCardDisplay>();
		m_SelectCard2.SetActive(false);
		m_SelectCard2InfoBtn.gameObject.SetActive(false);

		// The displays are moved onto their anchors before being parented, so they keep the anchor
		// position. localScale is then reset to one, because reparenting keeps the world scale
		// rather than the local scale.
		m_SelectCard.m_RootObj.transform.position		= GameObject.Find("EntrySelectCard1").transform.position;
		m_SelectCard2.m_RootObj.transform.position		= GameObject.Find("EntrySelectCard2").transform.position;
		m_SelectCard.m_RootObj.transform.parent			= GameObject.Find("EntrySelectCard1").transform;
		m_SelectCard.m_RootObj.transform.localScale		= Vector3.one;
		m_SelectCard2.m_RootObj.transform.parent		= GameObject.Find("EntrySelectCard2").transform;
		m_SelectCard2.m_RootObj.transform.localScale	= Vector3.one;

		_SortButton[0].Text = BCommonStringTBL.GetStringG(7001456);
		_SortButton[1].Text = BCommonStringTBL.GetStringG(7000140);

		// Setup starts in pitcher form, matching the pitcher graph set below.
		initPicherPositionButton();

		// The lock button stays disabled until OnEntryClick leaves exactly one card selected.
		LockBtn.isEnabled = false;
		LockBtn.Text = BCommonStringTBL.GetStringG(7001336);
		m_graph.SetData(true, false);


		m_Pentagon.gameObject.SetActive(false);
		m_graph.gameObject.SetActive(true);

		_GradeGroup.gameObject.SetActive(false);
		_PositionGroup.gameObject.SetActive(false);

		emptyLabel.gameObject.SetActive(false);
	}


	// 화면이탈
	public void OnExit()
	{
		// The selection is cleared before leaving, so no selected card or pentagon survives into
		// the next entry.
		RefreshData(false);

		// Cloned textures are freed before the object is deactivated.
		cleanCloneMemory();

		if(m_InvenAll != null)
		{
			m_InvenAll.OnExit();
		}

		gameObject.SetActive(false);
	}

	void cleanCloneMemory()
	{
		// FindObjectsOfTypeAll also returns loaded assets that are not in the scene, which is how
		// textures created at runtime are reached.
		Texture2D[] textures = Resources.FindObjectsOfTypeAll(typeof(Texture2D)) as Texture2D[];
		if (textures != null) 
		{
			List<Texture2D> result = new List<Texture2D>();

			foreach(Texture2D t in textures)
			{
				if(t != null)
				{
					result.Add(t);
				}
			}

			for (int i = 0; i < result.Count; i++)
			{
				if(result[i] == null)
				{
					continue;
				}

				// Unity appends "(Clone)" to the names of instantiated objects, so only runtime
				// copies are destroyed here. DestroyImmediate with true is allowed to destroy
				// assets.
				if (result[i].name.Contains("(Clone)") == true)
				{
					Object.DestroyImmediate(result[i], true);
					// Unity's == reports a destroyed object as null, so UnloadAsset runs only when
					// the texture still exists after DestroyImmediate.
					if(result[i] != null)
					{
						Resources.UnloadAsset(result[i]);
					}
				}
			}
		}

		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}

	public void OnEnter()
	{
		gameObject.SetActive(true);

		m_EntryGroup.SetActive(true);

		// 인벤토리에서 설정
		m_InvenPanel.InvenClickDelegate(OnEntryClick);
		m_EntryLineUpPanel.InvenClickDelegate(OnEntryClick);

		// Sets m_eScene from the active mode and reloads both lists.
		CheckRefreshEntry();

		EntryChangeBtn.gameObject.SetActive(false);

		if(m_graph.gameObject.activeSelf == false)
		{
			m_graph.gameObject.SetActive(true);
		}

		m_graph.SetData(true, false);
		
		// Sort state returns to DEFAULT and the pitcher position buttons are rebuilt, the same as
		// in Initialize.
		_position = INVEN_SORT_POSITION.DEFAULT;
		_gradeSort = INVEN_SORT.DEFAULT;	// 정렬 등급을 기본형태로 처리한다.
		initPicherPositionButton();
		_SortButton[0].Text = BCommonStringTBL.GetStringG(7001456);
		_SortButton[1].Text = BCommonStringTBL.GetStringG(7000140);

		if(_GradeGroup.activeSelf == true)
		{
			_GradeGroup.SetActive(false);
		}

		if(_PositionGroup.activeSelf == true)
		{
			_PositionGroup.SetActive(false);
		}

		// Unused assets and the stacked asset bundles are released each time the screen is
		// entered.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();

		// 모든 번들 언로드
		Singlton<AssetBundleManager>.I.UnLoad_Stacked_Bundle();
	}

	public void OnBatterBtn()
	{
		// In full-inventory mode, the mode switch belongs to m_InvenAll, and the entry group stays
		// hidden.
		if(m_eScene != TEAMMGR_ENTRYUI.INVENALL)
		{
			m_EntryGroup.SetActive(true);
			// RefreshData clears the selection but leaves the graph visible only in pitcher mode,
			// which is why the graph is turned on again below.
			RefreshData(false);
			CheckRefreshEntry();

			if(m_graph.gameObject.activeSelf == false)
			{
				m_graph.gameObject.SetActive(true);
			}

			m_graph.SetData(false, true);
			// Ten batter position buttons replace whatever list was built before.
			initBatterPositionButton();
			m_Pentagon.Exit();

			// Only the position filter resets on a mode switch. The grade sort carries over.
			closeSortButton();
		}
		else
		{
			m_InvenAll.OnBatterBtn();
		}
	}

	public void OnPitcherBtn()
	{
		if(m_eScene != TEAMMGR_ENTRYUI.INVENALL)
		{
			m_EntryGroup.SetActive(true);
			RefreshData(false);
			CheckRefreshEntry();

			if(m_graph.gameObject.activeSelf == false)
			{
				m_graph.gameObject.SetActive(true);
			}

			m_graph.SetData(true, false);

			m_Pentagon.Exit();
			initPicherPositionButton();
			closeSortButton();
		}
		else
		{
			m_InvenAll.OnPitcherBtn();
		}
	}

	public void OnDHBtn()
	{
		// No INVENALL check is made here.
		closeSortButton();

		RefreshData(false);
		// Passing false skips only the inventory reload in this call. RefreshData just above has
		// already reloaded both lists.
		CheckRefreshEntry(false);

		if(m_graph.gameObject.activeSelf == false)
		{
			m_graph.gameObject.SetActive(true);
		}

		m_graph.SetData(false,true);
		
		m_Pentagon.Exit();
	}

	public void OnDHOutBtn()
	{
		closeSortButton();

		RefreshData(false);
		CheckRefreshEntry(false);

		if(m_graph.gameObject.activeSelf == false)
		{
			m_graph.gameObject.SetActive(true);
		}

		m_graph.SetData(false, false);

		m_Pentagon.Exit();
	}

	public void OnInvenAll()
	{
		// Marks full-inventory mode, so mode buttons and lock replies are forwarded to m_InvenAll
		// until CheckRefreshEntry sets PITCHER or BATTER again.
		m_eScene = TEAMMGR_ENTRYUI.INVENALL;

		m_EntryGroup.SetActive(false);

		if(m_InvenAll == null)
			m_InvenAll = ICreate.Create<TeamManagement_InvenAllUI>(gameObject, "UI/TeamManagement/InvenAllUI");

		// Switches the top panel to TYPE2. ExitInvenAll switches it back to TYPE1.
		m_Parent.SetTopPanel(TOP_PANEL.TYPE2, true);

		m_InvenAll.OnEnter();

		m_Pentagon.Exit();
	}

	public void ExitInvenAll()
	{
		// 인벤 복귀
		m_InvenPanel.InvenClickDelegate(OnEntryClick);

		m_EntryGroup.SetActive(true);

		RefreshData(false);

		m_InvenAll.OnExit();

		m_Parent.SetTopPanel(TOP_PANEL.TYPE1, false);

		// Returns m_eScene from INVENALL to PITCHER or BATTER, depending on the parent's mode
		// button.
		CheckRefreshEntry();

		if(m_graph.gameObject.activeSelf == false)
		{
			m_graph.gameObject.SetActive(true);
		}

		// RefreshData shows the graph only in pitcher mode, so settingGraph restores the graph
		// that matches the current mode.
		settingGraph();

	}

	public void PlayerLock()
	{
		// m_CurrentLock is non-null only while exactly one card is selected.
		if(m_CurrentLock == null)
		{
			return;
		}

		TeamManagementSceneManager pManager = (TeamManagementSceneManager)GlobalData.GetGameManager();
		// Sends the card's unique id together with its current lock byte.
		pManager.R_TEAM_PLAYERCARD_LOCK((int)m_CurrentLock.GetUniqueID(), m_CurrentLock.GetPlayerCardLock());
	}

	public void ReceiveLock(int CardUID, byte btIsLock)
	{
		// The card is looked up in the team card manager by uid, so the lock is applied even when
		// the card is not on screen.
		PlayerCard pPlayerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardtoUID((uint)CardUID);

		if(pPlayerCard == null)
		{
			return;
		}

		if(pPlayerCard.GetUniqueID() == CardUID)
		{
			pPlayerCard.SetPlayerCardLock(btIsLock);

			// In full-inventory mode, m_InvenAll redraws itself. Otherwise RefreshData clears the
			// selection, which also disables the lock button again.
			if(m_eScene == TEAMMGR_ENTRYUI.INVENALL)
			{
				m_InvenAll.ReceiveLock();				
			}
			else
			{
				RefreshData(true);
			}

			// A lock byte of 1 opens popup 7001337, and any other value opens 7001338.
			if(btIsLock == 1)
			{
				GamePopupUI.OpenPopup_Ok(
					new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1015104),
					BCommonStringTBL.GetStringG(7001337),
					false, null,null,""));
			}
			else
			{
				GamePopupUI.OpenPopup_Ok(
					new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1015104),
					BCommonStringTBL.GetStringG(7001338),
					false, null,null,""));
			}

			// Needed because RefreshData leaves the graph on only in pitcher mode.
			settingGraph();
		}
	}

	void CheckRefreshEntry(bool bUpdateInven = true)
	{
		// The pitcher button is checked first. bUpdateInven matters only in the batter branches,
		// since the pitcher path always reloads the inventory.
		if(m_Parent.IsPitcherBtn() == true)
		{
			ShowEntryPitcher();
		}
		else if(m_Parent.IsDHBtn() == true)
		{
			ShowEntryBatter(BATTER_TYPE.DH, bUpdateInven);
		}
		else
		{
			ShowEntryBatter(BATTER_TYPE.NONEDH, bUpdateInven);
		}
	}

	public void RefreshData(bool block = false)
	{
		// Clears both selection slots and their displays. Any later lookup of the old selection
		// has to happen before this call, as OnEntryChange does.
		m_SelectItem2 = null;
		m_SelectItem1 = null;
		m_SelectCard.SetActive(false);
		m_SelectCard2.SetActive(false);
		m_SelectCardInfoBtn.gameObject.SetActive(false);
		m_SelectCard2InfoBtn.gameObject.SetActive(false);
		EntryChangeBtn.gameObject.SetActive(false);

		m_Pentagon.Exit();
		m_Pentagon.gameObject.SetActive(false);

		CheckRefreshEntry();

		// Graph visibility follows the mode. It stays on only in pitcher mode, and callers in
		// other modes switch it back on.
		m_graph.gameObject.SetActive(m_Parent.IsPitcherBtn());

		LockBtn.isEnabled = false;
	}

	private void settingGraph()
	{
		if(m_graph.gameObject.activeSelf == false)
		{
			m_graph.gameObject.SetActive(true);
		}


		// Maps the mode to SetData arguments: pitcher gives (true,false), DH gives (false,true)
		// and non-DH gives (false,false).
		if(m_Parent.IsPitcherBtn() == true)
		{
			m_graph.SetData(true, false);
		}
		else if(m_Parent.IsDHBtn() == true)
		{
			m_graph.SetData(false,true);
		}
		else
		{
			m_graph.SetData(false, false);
		}
	}

	// 엔트리 투수          
	private void ShowEntryPitcher()
	{
		// Setting the mode here is what takes m_eScene out of INVENALL after ExitInvenAll.
		m_eScene = TEAMMGR_ENTRYUI.PITCHER;

		m_EntryLineUpPanel.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_PITCHER, BATTER_TYPE.DH);
		// The inventory always reloads with the current grade sort and DEFAULT position. This
		// matches the position label reset just below.
		m_InvenPanel.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_PITCHER, TEAMMGR_INVEN_CHECK.NONE, _gradeSort, INVEN_SORT_POSITION.DEFAULT);
		
		_SortButton[1].Text = BCommonStringTBL.GetStringG(7000140);
		_position = INVEN_SORT_POSITION.DEFAULT;
	}

	// 엔트리 타자
	private void ShowEntryBatter(BATTER_TYPE eType, bool bUpdateInven = true)
	{
		// Both the DH and non-DH lineups are batter mode for m_eScene. Only eType passed to the
		// lineup panel differs.
		m_eScene = TEAMMGR_ENTRYUI.BATTER;
		
		_SortButton[1].Text = BCommonStringTBL.GetStringG(7000140);
		_position = INVEN_SORT_POSITION.DEFAULT;

		m_EntryLineUpPanel.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_BATTER, eType);
		
		// When false, only the lineup list is reloaded.
		if(bUpdateInven == true)
		{
			m_InvenPanel.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_BATTER, TEAMMGR_INVEN_CHECK.NONE, _gradeSort, INVEN_SORT_POSITION.DEFAULT);
		}
	}

	public void	OnChangeEntryBtn()
	{
		OnEntryChange();
	}

	/// <summary>
	/// Works out whether the change button may show from where each selected card lives. For
	/// example, a slot 1 lineup card and a slot 2 inventory card give indices -1 and ≥0, so the
	/// button shows. Two inventory cards give two non-negative indices, so it hides.
	/// </summary>
	private void CheckEntryBtn()
	{
		int _findIndex = -1;
		int _findIndex2 = -1;

		if(m_SelectItem1 != null)
		{
			_findIndex = m_InvenPanel.FindInvenCard(m_SelectItem1);
		}

		if(m_SelectItem2 != null)
		{			
			_findIndex2 = m_InvenPanel.FindInvenCard(m_SelectItem2);
		}

		// Two inventory cards cannot be swapped with each other, so the button stays hidden even
		// with both slots filled.
		if(_findIndex != -1 && _findIndex2 != -1)
		{
			EntryChangeBtn.gameObject.SetActive(false);
			return;
		}
		else if(m_SelectItem1 != null && m_SelectItem2 != null)
		{
			EntryChangeBtn.gameObject.SetActive(true);
		}
		else if(m_SelectItem1 == null && m_SelectItem2 != null)
		{
			EntryChangeBtn.gameObject.SetActive(false);
		}
		else if(m_SelectItem1 != null && m_SelectItem2 == null)
		{
			EntryChangeBtn.gameObject.SetActive(false);
		}
		else
		{
			EntryChangeBtn.gameObject.SetActive(false);
		}
	}

	// 인벤에서 클릭
	public void OnEntryClick(PlayerCard card)
	{
		// 인벤 유형 구분 (this panel, invenpanel)
		int _findIndex = m_EntryLineUpPanel.FindInvenCard(card);
		// 1 means the card was found in the lineup panel and 2 means the inventory panel. A card
		// found in neither still ends up as 2 with index -1, and the inventory SetState takes the
		// card itself, not the index.
		int _inventype = 1;
		bool _pitchMode = m_Parent.IsPitcherBtn();

		if(_findIndex == -1)
		{
			_findIndex = m_InvenPanel.FindInvenCard(card);
			_inventype = 2;
		}

		// The lock target is cleared on every click and set again below only when exactly one card
		// stays selected.
		m_CurrentLock = null;
		LockBtn.isEnabled = false;


		// 선택한 카드가 이미 선택이 되어 있을때
		if(m_SelectItem1 == card)
		{
			if(_inventype == 1)
			{
				m_EntryLineUpPanel.SetState(_findIndex, INVENCARDSTATE.NORMAL);
			}
			else if(_inventype == 2)
			{
				m_InvenPanel.SetState(card, INVENCARDSTATE.NORMAL);
			}

			m_SelectItem1 = null;
			m_SelectCard.SetActive(false);
			m_SelectCardInfoBtn.gameObject.SetActive(false);
			EntryChangeBtn.gameObject.SetActive(false);

			m_Pentagon.CardClear(true);

			if(m_Pentagon.IsEmpty() == true)
			{
				m_Pentagon.gameObject.SetActive(false);
			}

			// With both slots now empty the graph returns. Otherwise the remaining slot 2 card
			// becomes the lock target.
			if(m_SelectItem2 == null)
			{
				m_graph.gameObject.SetActive(true);
			}
			else
			{
				m_CurrentLock = m_SelectItem2;

				LockBtn.isEnabled = true;

				// A lock byte of 1 gives the button the 7001336 label, and any other value gives
				// 7001335.
				if(m_SelectItem2.GetPlayerCardLock() == 1)
				{
					LockBtn.Text = BCommonStringTBL.GetStringG(7001336);// "해제";
				}
				else
				{
					LockBtn.Text = BCommonStringTBL.GetStringG(7001335);// "잠금";
				}
			}

			return;
		}
		else if(m_SelectItem2 == card)
		{
			if(_inventype == 1)
			{
				m_EntryLineUpPanel.SetState(_findIndex, INVENCARDSTATE.NORMAL);
			}
			else if(_inventype == 2)
			{
				m_InvenPanel.SetState(card, INVENCARDSTATE.NORMAL);
			}

			m_SelectItem2 = null;
			m_SelectCard2.SetActive(false);
			m_SelectCard2InfoBtn.gameObject.SetActive(false);
			EntryChangeBtn.gameObject.SetActive(false);

			m_Pentagon.CardClear(false);

			if(m_Pentagon.IsEmpty() == true)
			{
				m_Pentagon.gameObject.SetActive(false);
			}

			// Mirror of the slot 1 branch: the remaining slot 1 card takes over the lock button.
			if(m_SelectItem1 == null)
			{
				m_graph.gameObject.SetActive(true);
			}
			else
			{
				LockBtn.isEnabled = true;
				m_CurrentLock = m_SelectItem1;

				if(m_SelectItem1.GetPlayerCardLock() == 1)
				{
					LockBtn.Text = BCommonStringTBL.GetStringG(7001336);// "해제";
				}
				else
				{
					LockBtn.Text = BCommonStringTBL.GetStringG(7001335);// "잠금";
				}
			}

			return;
		}
		else
		{
			// A new card fills slot 1 first. It becomes the lock target only while slot 2 is
			// empty.
			if(m_SelectItem1 == null)
			{
				// 선택 카드
				if(_inventype == 1)
				{
					// 엔트리에 카드를 선택했을때 인벤에 선택 상태로 갱신
					m_EntryLineUpPanel.SetState(_findIndex, INVENCARDSTATE.SELECT);
				}
				else if(_inventype == 2)
				{
					// 인벤에서 카드를 선택했을때 인벤에 선택 상태로 갱신
					m_InvenPanel.SetState(card, INVENCARDSTATE.SELECT);
				}

				m_SelectItem1 = card;
				m_SelectCard.DisplayPlayerCard(m_SelectItem1, PLAYERCARD_L_BACKTYPE.POSITION);
				m_SelectCard.SetActive(true);
				m_SelectCardInfoBtn.gameObject.SetActive(true);

				if(m_Pentagon.gameObject.activeSelf == false)
				{
					m_Pentagon.gameObject.SetActive(true);
				}
				// true puts the card on the slot 1 side of the pentagon.
				m_Pentagon.SetCard(m_SelectItem1, true);

				if(m_graph.gameObject.activeSelf == true)
				{
					m_graph.gameObject.SetActive(false);
				}

				if(m_SelectItem2 == null)
				{
					m_CurrentLock = m_SelectItem1;

					LockBtn.isEnabled = true;

					if(m_SelectItem1.GetPlayerCardLock() == 1)
					{
						LockBtn.Text = BCommonStringTBL.GetStringG(7001336);// "해제";
					}
					else
					{
						LockBtn.Text = BCommonStringTBL.GetStringG(7001335);// "잠금";
					}
				}
			}
			else if(m_SelectItem2 == null)
			{
				// 선택 카드
				if(_inventype == 1)
				{
					// 엔트리에 카드를 선택했을때 인벤에 선택 상태로 갱신
					m_EntryLineUpPanel.SetState(_findIndex, INVENCARDSTATE.SELECT);
				}
				else if(_inventype == 2)
				{
					// 인벤에서 카드를 선택했을때 인벤에 선택 상태로 갱신
					m_InvenPanel.SetState(card, INVENCARDSTATE.SELECT);
				}

				m_SelectItem2 = card;
				m_SelectCard2.DisplayPlayerCard(m_SelectItem2, PLAYERCARD_L_BACKTYPE.POSITION);

				m_SelectCard2.SetActive(true);
				m_SelectCard2InfoBtn.gameObject.SetActive(true);

				if(m_Pentagon.gameObject.activeSelf == false)
				{
					m_Pentagon.gameObject.SetActive(true);
				}

				m_Pentagon.SetCard(m_SelectItem2, false);				

				if(m_graph.gameObject.activeSelf == true)
				{
					m_graph.gameObject.SetActive(false);
				}
			}
			else if(m_SelectItem1 != null && m_SelectItem2 != null)
			{
				// 선택 카드
				if(_inventype == 1)
				{
					// 엔트리에 카드를 선택했을때 인벤에 선택 상태로 갱신
					m_EntryLineUpPanel.SetState(_findIndex, INVENCARDSTATE.SELECT);
				}
				else if(_inventype == 2)
				{
					// 인벤에서 카드를 선택했을때 인벤에 선택 상태로 갱신
					m_InvenPanel.SetState(card, INVENCARDSTATE.SELECT);
				}

				// 두번째 엔트리 카드 교체 처리
				_findIndex = m_EntryLineUpPanel.FindInvenCard(m_SelectItem2);
				_inventype = 1;

				if(_findIndex == -1)
				{
					_findIndex = m_InvenPanel.FindInvenCard(m_SelectItem2);
					_inventype = 2;
				}

				if(_inventype == 1)
				{
					m_EntryLineUpPanel.SetState(_findIndex, INVENCARDSTATE.NORMAL);
				}
				else if(_inventype == 2)
				{
					m_InvenPanel.SetState(m_SelectItem2, INVENCARDSTATE.NORMAL);
				}

				m_SelectItem2 = card;
				m_SelectCard2.DisplayPlayerCard(m_SelectItem2, PLAYERCARD_L_BACKTYPE.POSITION);

				m_Pentagon.SetCard(m_SelectItem2, false);
			}
		}

		// Safety net that keeps the graph visible whenever the click left both slots empty.
		if(m_SelectItem1 == null && m_SelectItem2 == null && m_graph.gameObject.activeSelf == false)
		{
			m_graph.gameObject.SetActive(true);
		}

		// Re-evaluates the change button after every click that does not return early.
		CheckEntryBtn();
	}

	public void OnCard1Info(GameObject go)
	{
		((TeamManagementSceneManager)GlobalData.GetGameManager()).m_SceneUI.ShowDetailPopUp(m_SelectItem1);
	}

	public void OnCard2Info(GameObject go)
	{
		((TeamManagementSceneManager)GlobalData.GetGameManager()).m_SceneUI.ShowDetailPopUp(m_SelectItem2);
	}

	/// <summary>
	/// Forwards to the full-inventory UI, which only exists after OnInvenAll has run.
	/// </summary>
	public void InvenExtendResult()
	{
		m_InvenAll.InvenExtendResult();
	}

	public void DeleteCardResult()
	{
		m_InvenAll.DeleteCardResult();
	}

	/// <summary>
	/// Called after a swap completes. It reloads both lists, refreshes the graph through ReF and
	/// closes the pentagon.
	/// </summary>
	public void EntryChangeResult()
	{
		CheckRefreshEntry();

		if(m_graph.gameObject.activeSelf == false)
		{
			m_graph.gameObject.SetActive(true);
		}

		m_graph.ReF();
		m_Pentagon.Exit();
	}

	/// <summary>
	/// Cancel handler of the confirm popup. The selection was already cleared by OnEntryChange, so
	/// only the graph and pentagon are restored here.
	/// </summary>
	public void ChangeCancle(GameObject go)
	{
		if(m_graph.gameObject.activeSelf == false)
		{
			m_graph.gameObject.SetActive(true);
		}

		m_Pentagon.Exit();
	}

	public void OnEntryInvenChangePitcherOk(GameObject go)
	{
		// The pair is read from the display components, because OnEntryChange has already nulled
		// m_SelectItem1/2 before this popup opened. CheckingCard only opens a popup and returns
		// nothing, so execution continues.
		CheckingCard(m_SelectCard.m_PlayerCard, m_SelectCard2.m_PlayerCard);

		// The card whose type is 3 goes to the equipped pitcher slot, and the other card goes to
		// the inventory pitcher slot. When neither card is type 3, no request is sent.
		if(m_SelectCard.m_PlayerCard.GetCardType() == 3)
		{
			TeamManagementSceneManager pScene = (TeamManagementSceneManager)GlobalData.GetGameManager();
			pScene.REQ_TEAMCARD_EQUIPUPDATE((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER,
				m_SelectCard.m_PlayerCard,
				(int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER,
				m_SelectCard2.m_PlayerCard);
		}
		else if(m_SelectCard2.m_PlayerCard.GetCardType() == 3)
		{
			TeamManagementSceneManager pScene = (TeamManagementSceneManager)GlobalData.GetGameManager();
			pScene.REQ_TEAMCARD_EQUIPUPDATE((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER,
				m_SelectCard2.m_PlayerCard,
				(int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER,
				m_SelectCard.m_PlayerCard);
		}
	}

	public void OnEntryInvenChangeBatterOk(GameObject go)
	{
		CheckingCard(m_SelectCard.m_PlayerCard, m_SelectCard2.m_PlayerCard);

		// Same as the pitcher handler, with type 2 deciding which card goes to the equipped batter
		// slot. If neither card is type 2, only an error is logged.
		if(m_SelectCard.m_PlayerCard.GetCardType() == 2)
		{
			TeamManagementSceneManager pScene = (TeamManagementSceneManager)GlobalData.GetGameManager();
			pScene.REQ_TEAMCARD_EQUIPUPDATE((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER,
				m_SelectCard.m_PlayerCard,
				(int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER,
				m_SelectCard2.m_PlayerCard);
		}
		else if(m_SelectCard2.m_PlayerCard.GetCardType() == 2)
		{
			TeamManagementSceneManager pScene = (TeamManagementSceneManager)GlobalData.GetGameManager();
			pScene.REQ_TEAMCARD_EQUIPUPDATE((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER,
				m_SelectCard2.m_PlayerCard,
				(int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER,
				m_SelectCard.m_PlayerCard);
		}
		else
		{
			Debug.LogError("OnEntryInvenChangeBatterOk");
		}

	}

	private void OnEntryChange()
	{
		bool exchange = false;

		PlayerCard card;
		PlayerCard card2;

		// Orders the pair so that card2 is the inventory card whenever one of them is from the
		// inventory. For example, slot 1 from the inventory and slot 2 from the lineup gives card
		// = slot 2 card and card2 = slot 1 card. Two lineup cards keep their order and leave
		// exchange false.
		if(m_InvenPanel.FindInvenCard(m_SelectItem1) != -1)
		{
			card = m_SelectCard2.m_PlayerCard;
			card2 = m_SelectCard.m_PlayerCard;
			exchange = true;
		}
		else
		{
			if(m_InvenPanel.FindInvenCard(m_SelectItem2) != -1)
			{
				exchange = true;
			}
			card = m_SelectCard.m_PlayerCard;
			card2 = m_SelectCard2.m_PlayerCard;
		}


		// The FindInvenCard lookups above use m_SelectItem1/2, which this call nulls, so they must
		// come first.
		RefreshData();

		CheckingCard(card, card2);

		if(m_eScene == TEAMMGR_ENTRYUI.PITCHER)
		{
			if(exchange == true)
			{		
				// Cards with the same duplicate id skip the check. Otherwise, if card2's duplicate
				// id is already held (CheckDuplicate), popup 220241 opens and the change stops.
				if(card.GetDuplicateID() != card2.GetDuplicateID())
				{
					if(GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.CheckDuplicate(card2.GetDuplicateID()) == true)
					{
						GamePopupUI.OpenPopup_Ok(
							new CPopupInfo_Ok(
							BCommonStringTBL.GetStringG(220567),
							BCommonStringTBL.GetStringG(220241), false, null, null, ""));

						if(m_graph.gameObject.activeSelf == false)
						{
							m_graph.gameObject.SetActive(true);
						}

						return;
					}
				}

				// When IsGamePlaying returns a value above 0, a second line (7000831) is added
				// under the confirm message.
				int _gamestate = GlobalData.GetLevelManager().m_GameDataStorage.IsGamePlaying();

				if(_gamestate > 0)
				{
					string _strTemp = BCommonStringTBL.GetStringG(1019179); 
					_strTemp += "\n";
					_strTemp += BCommonStringTBL.GetStringG(7000831);

					GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(
						BCommonStringTBL.GetStringG(220567),
						_strTemp,
						false, OnEntryInvenChangePitcherOk, ChangeCancle,
						null,
						null,
						null,
						false, false, ""
						,false, null
						)
						);
				}
				else
				{
					GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(
						BCommonStringTBL.GetStringG(220567),
						BCommonStringTBL.GetStringG(1019179),
						false, OnEntryInvenChangePitcherOk, ChangeCancle,
						null,
						null, null,
						false, false, ""
						,false, null
						)
						);
				}
			}
			else
			{
				// Two lineup pitchers only need their slot indices swapped, so no confirmation is
				// asked.
				TeamManagementSceneManager pScene = (TeamManagementSceneManager)GlobalData.GetGameManager();
				pScene.REQ_TEAMCARD_UPDATE_SLOTINDEX(m_Parent.IsDHBtn(),PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, card, card2, true);
			}
		}
		else
		{
			// A card of type 1 on either side blocks the batter change before any other check.
			if(card.GetCardType() == 1 || card2.GetCardType() == 1)
			{
				// 교체가 불가능한 카드입니다.
				GamePopupUI.OpenPopup_Ok(
					new CPopupInfo_Ok(
					BCommonStringTBL.GetStringG(220567),
					BCommonStringTBL.GetStringG(7000465), false, null, null, ""));

				if(m_graph.gameObject.activeSelf == false)
				{
					m_graph.gameObject.SetActive(true);
				}

				return;
			}

			if(exchange == true)
			{		
				if(card.GetDuplicateID() != card2.GetDuplicateID())
				{
					if(GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.CheckDuplicate(card2.GetDuplicateID()) == true)
					{
						GamePopupUI.OpenPopup_Ok(
							new CPopupInfo_Ok(
							BCommonStringTBL.GetStringG(220567),
							BCommonStringTBL.GetStringG(220241), false, null, null, ""));

						if(m_graph.gameObject.activeSelf == false)
						{
							m_graph.gameObject.SetActive(true);
						}

						return;
					}
				}
				
				int _gamestate = GlobalData.GetLevelManager().m_GameDataStorage.IsGamePlaying();

				if(_gamestate > 0)
				{
					string _strTemp = BCommonStringTBL.GetStringG(1019179); 
					_strTemp += "\n";
					_strTemp += BCommonStringTBL.GetStringG(7000831);

					GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(
						BCommonStringTBL.GetStringG(220567),
						_strTemp,
						false, OnEntryInvenChangeBatterOk, ChangeCancle,
						null,
						null,
						null,
						false, false, ""
						,false, null
						)
						);
				}
				else
				{
					GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(
						BCommonStringTBL.GetStringG(220567),
						BCommonStringTBL.GetStringG(1019179),
						false, OnEntryInvenChangeBatterOk, ChangeCancle,
						null,
						null, 
						null,
						false, false, ""
						,false, null
						)
						);
				}			
			}
			else
			{
				// _bCheck ends up true when at least one card's batting order (the DH order or the
				// non-DH order, depending on mode) is above 8. For example, orders 10 and 3 give
				// true. Orders 10 and 12 also give true and additionally open popup 1093004, after
				// which the request is still sent.
				bool _bCheck = false;

				if(m_Parent.IsDHBtn() == true)
				{
					if(card.GetBattingOrder() > 8)
					{
						_bCheck = true;
					}
					if(card2.GetBattingOrder() > 8)
					{
						if(_bCheck == true)
						{
							GamePopupUI.OpenPopup_Ok(
								new CPopupInfo_Ok(
								BCommonStringTBL.GetStringG(220567),
								BCommonStringTBL.GetStringG(1093004), false, null, null, ""));
						}
						else
						{
							_bCheck = true;
						}
					}
				}
				else
				{
					if(card.GetNDHBattingOrder() > 8)
					{
						_bCheck = true;
					}
					if(card2.GetNDHBattingOrder() > 8)
					{
						if(_bCheck == true)
						{
							GamePopupUI.OpenPopup_Ok(
								new CPopupInfo_Ok(
								BCommonStringTBL.GetStringG(220567),
								BCommonStringTBL.GetStringG(1093004), false, null, null, ""));
						}
						else
						{
							_bCheck = true;
						}
					}
				}

				TeamManagementSceneManager pScene = (TeamManagementSceneManager)GlobalData.GetGameManager();
				pScene.REQ_TEAMCARD_UPDATE_SLOTINDEX(m_Parent.IsDHBtn(),PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, card, card2, _bCheck);
			}
		}
	}

	public void OnExtendBtn()
	{
		uint itemuid = 0;

		// The common table is fetched only to confirm it loaded. A missing table stops the
		// extension.
		BGameCommonTBL pTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;

		if(pTable == null)
		{
			Debug.LogError("ERROR : TeamManagement_InvenAllUI::OnExtendBtn()");
			return;
		}

		if(((TeamManagementSceneManager)GlobalData.GetGameManager()).m_SceneUI.IsPitcherBtn())
		{
			// Inventories already at 150 or more cannot be extended, and popup 1015111 opens
			// instead.
			if(150 <=
				GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btPitcherInvenCount)	// 투수 인벤이 액스트림이면
			{
				GamePopupUI.OpenPopup_Ok(
					new CPopupInfo_Ok(
					BCommonStringTBL.GetStringG(220567),
					BCommonStringTBL.GetStringG(1015111),
					false, null, null, ""));
				return;
			}
			else	// 투수 인벤이 액스트림이 아니라면(확장 아이템 체크)
			{
				// Returns the count of owned extension items and, through itemuid, the uid of one
				// of them. convertuid is the item table's uid for that effect category and is
				// shown in the popup.
				int icount = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND, out itemuid);

				BItemTBL itemTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
				uint convertuid = itemTable.GetItemUIDbyEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND);

				// An itemuid of 0 selects title 1060305 and any other value 1015136. Either popup
				// confirms through PitcherInvenExtend and offers the shop through
				// OnUseItem_BuyButton.
				if(itemuid == 0)
				{
					GamePopupUI.OpenPopup_UseItem(new CPopupInfo_UseItem(
						BCommonStringTBL.GetStringG(1060305),
						convertuid,
						(uint)icount,
						PitcherInvenExtend, null, OnUseItem_BuyButton));
				}
				else
				{
					GamePopupUI.OpenPopup_UseItem(new CPopupInfo_UseItem(
						BCommonStringTBL.GetStringG(1015136),
						convertuid,
						(uint)icount,
						PitcherInvenExtend, null, OnUseItem_BuyButton));
				}
			}
		}
		else
		{
			// Batter counterpart, with the same 150 cap and titles 1060306 and 1015137.
			if(150 <=
				GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btBatterInvenCount)	// 타자 인벤이 액스트림이면
			{
				GamePopupUI.OpenPopup_Ok(
					new CPopupInfo_Ok(
					BCommonStringTBL.GetStringG(220567),
					BCommonStringTBL.GetStringG(1015111),
					false, null, null, ""));
				return;
			}
			else	// 타자 인벤이 액스트림이 아니라면(확장 아이템 체크)
			{
				int icount = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND, out itemuid);

				BItemTBL itemTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
				uint convertuid = itemTable.GetItemUIDbyEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND);

				if(itemuid == 0)
				{
					GamePopupUI.OpenPopup_UseItem(new CPopupInfo_UseItem(
						BCommonStringTBL.GetStringG(1060306),
						convertuid,
						(uint)icount,
						BatterInvenExtend, null, OnUseItem_BuyButton));
				}
				else
				{
					GamePopupUI.OpenPopup_UseItem(new CPopupInfo_UseItem(
						BCommonStringTBL.GetStringG(1015137),
						convertuid,
						(uint)icount,
						BatterInvenExtend, null, OnUseItem_BuyButton));
				}
			}
		}
	}

	void OnUseItem_BuyButton(GameObject go)
	{
		// The shop category is set before the scene push, so the shop opens on its item category.
		GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.ITEM;
		GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, false);
	}

	public void PitcherInvenExtend(GameObject go) 
	{

		uint itemuid = 0;
		// The item uid is looked up again at confirm time rather than kept from OnExtendBtn.
		GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND, out itemuid);

		TeamManagementSceneManager pScene = (TeamManagementSceneManager)GlobalData.GetGameManager();
		pScene.REQ_TEAMITEM_USEITEM((int)itemuid);
	}

	public void BatterInvenExtend(GameObject go) 
	{
		uint itemuid = 0;
		GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND, out itemuid);

		TeamManagementSceneManager pScene = (TeamManagementSceneManager)GlobalData.GetGameManager();
		pScene.REQ_TEAMITEM_USEITEM((int)itemuid);
	}

	private void closeSortButton()
	{
		// Resets only the position filter and its label. The grade sort stays.
		_position = INVEN_SORT_POSITION.DEFAULT;

		if(_PositionGroup.gameObject.activeSelf == true)
		{
			_PositionGroup.gameObject.SetActive(false);
		}

		if(emptyLabel.gameObject.activeSelf == true)
		{
			emptyLabel.gameObject.SetActive(false);
		}

		_SortButton[1].Text = BCommonStringTBL.GetStringG(7000140);
	}

	public void OnGradeButton()
	{
		// Toggles the grade dropdown and always closes the position dropdown, so at most one is
		// open.
		if(_GradeGroup.gameObject.activeSelf == true)
		{
			_GradeGroup.gameObject.SetActive(false);
		}
		else
		{
			_GradeGroup.gameObject.SetActive(true);
		}

		if(_PositionGroup.gameObject.activeSelf == true)
		{
			_PositionGroup.gameObject.SetActive(false);
		}
	}

	public void OnPositionChangeButton()
	{
		if(_PositionGroup.gameObject.activeSelf == true)
		{
			_PositionGroup.gameObject.SetActive(false);
		}
		else
		{
			_PositionGroup.gameObject.SetActive(true);
		}

		if(_GradeGroup.gameObject.activeSelf == true)
		{
			_GradeGroup.gameObject.SetActive(false);
		}
	}

	public void Sort1()
	{
		// Each SortN closes the dropdown first and returns early when that sort is already active,
		// so a repeated click does not re-sort. Each keeps the current position filter.
		_GradeGroup.gameObject.SetActive(false);

		if(_gradeSort == INVEN_SORT.CLASS_HIGH)
			return;

		_gradeSort = INVEN_SORT.CLASS_HIGH;

		_SortButton[0].Text = BCommonStringTBL.GetStringG(1017013);//"등급순(상위)";

		// Sort returning false means nothing matched, so emptyLabel shows.
		if(m_InvenPanel.Sort(_gradeSort, _position) == false)
		{
			emptyLabel.gameObject.SetActive(true);
		}
		else
		{
			emptyLabel.gameObject.SetActive(false);
		}
	}

	public void Sort2()
	{
		_GradeGroup.gameObject.SetActive(false);

		if(_gradeSort == INVEN_SORT.CLASS_LOW)         
			return;

		_gradeSort = INVEN_SORT.CLASS_LOW;

		_SortButton[0].Text = BCommonStringTBL.GetStringG(1017014);//"등급순(하위)";

		if(m_InvenPanel.Sort(_gradeSort, _position) == false)
		{
			emptyLabel.gameObject.SetActive(true);
		}
		else
		{
			emptyLabel.gameObject.SetActive(false);
		}
	}

	public void Sort3()
	{
		_GradeGroup.gameObject.SetActive(false);

		if(_gradeSort == INVEN_SORT.DEFAULT)
			return;

		_gradeSort = INVEN_SORT.DEFAULT;

		_SortButton[0].Text = BCommonStringTBL.GetStringG(7001456);//"등급순(기본)";

		if(m_InvenPanel.Sort(_gradeSort, _position) == false)
		{
			emptyLabel.gameObject.SetActive(true);
		}
		else
		{
			emptyLabel.gameObject.SetActive(false);
		}
	}

	public void Sort4()
	{
		_GradeGroup.gameObject.SetActive(false);

		if(_gradeSort == INVEN_SORT.LATELY)         
			return;

		_gradeSort = INVEN_SORT.LATELY;

		_SortButton[0].Text = BCommonStringTBL.GetStringG(7001457);//"최신 획득순";

		if(m_InvenPanel.Sort(_gradeSort, _position) == false)
		{
			emptyLabel.gameObject.SetActive(true);
		}
		else
		{
			emptyLabel.gameObject.SetActive(false);
		}
	}

	public void OnPositionButton(int _type, uint _string)
	{
		// The position dropdown is open when one of its buttons is clicked, so this toggle closes
		// it before the early return below.
		OnPositionChangeButton();

		if((int)_position == _type)
			return;

		// _type is used directly as an INVEN_SORT_POSITION value, and _string becomes the position
		// label.
		_position = (INVEN_SORT_POSITION)_type;

		// 타자 
		if(m_InvenPanel.Sort(_gradeSort, (INVEN_SORT_POSITION)_type) == false)
		{
			emptyLabel.gameObject.SetActive(true);
		}
		else
		{
			emptyLabel.gameObject.SetActive(false);
		}

		_SortButton[1].Text = BCommonStringTBL.GetStringG(_string);
	}

	void initPicherPositionButton()
	{
		// Existing buttons are destroyed before a new list is built, so mode switches do not pile
		// up buttons in the grid.
		if(_PositionButtonList.Length > 0)
		{
			deletePositionButton();
		}

		_PositionButtonList = new GameObject[6];

		for(int i=0 ; i<_PositionButtonList.Length ; i++)
		{
			_PositionButtonList[i] = NGUITools.AddChild(_PositionGrid, Resources.Load("UI/TeamManagement/TeamSortButton") as GameObject);
			// The first five buttons get getPitcherPositionString(i) and position value i+1. For
			// example, i=2 gives string 1015101 and value 3. The last button gets string 7000140
			// and value 0.
			if(i != _PositionButtonList.Length-1)
			{
				_PositionButtonList[i].GetComponent<CardInvenSortButton>().Initialize(i, getPitcherPositionString(i), i+1);
			}
			else
			{
				_PositionButtonList[i].GetComponent<CardInvenSortButton>().Initialize(i, 7000140, 0);
			}
			_PositionButtonList[i].GetComponent<CardInvenSortButton>().onClick = OnPositionButton;
			_PositionButtonList[i].SetActive(true);
		}

		_PositionList.GetComponent<UIScrollView>().ResetPosition();
		_PositionGrid.GetComponent<UIGrid>().repositionNow = true;

		// Only the pitcher list sets disableDragIfFits.
		_PositionList.GetComponent<UIScrollView>().disableDragIfFits = true;
	}

	void initBatterPositionButton()
	{
		if(_PositionButtonList.Length > 0)
		{
			deletePositionButton();
		}

		_PositionButtonList = new GameObject[10];

		for(int i=0 ; i<_PositionButtonList.Length ; i++)
		{
			_PositionButtonList[i] = NGUITools.AddChild(_PositionGrid, Resources.Load("UI/TeamManagement/TeamSortButton") as GameObject);

			// Batter position values start at 6. For example, i=0 gives string 220019 and value 6,
			// and i=8 gives 220013 and value 14. The tenth button gets string 7000140 and value 0.
			int checkpos = 6 + i;

			if(i != _PositionButtonList.Length-1)
			{
				_PositionButtonList[i].GetComponent<CardInvenSortButton>().Initialize(i, getBatterPositionString(i), checkpos);
			}
			else
			{
				_PositionButtonList[i].GetComponent<CardInvenSortButton>().Initialize(i, 7000140, 0);
			}

			_PositionButtonList[i].GetComponent<CardInvenSortButton>().onClick = OnPositionButton;
			_PositionButtonList[i].SetActive(true);
		}

		_PositionList.GetComponent<UIScrollView>().ResetPosition();
		_PositionGrid.GetComponent<UIGrid>().repositionNow = true;
	}

	void deletePositionButton()
	{
		if(_PositionButtonList != null)
		{
			// The grid's first N children are removed by index, where N is the array length, and
			// each button object is then destroyed.
			List<Transform> _list = _PositionGrid.GetComponent<UIGrid>().GetChildList();

			for(int i=0 ; i<_PositionButtonList.Length ; i++)
			{
				_PositionGrid.GetComponent<UIGrid>().RemoveChild(_list[i]);
				
				NGUITools.Destroy(_PositionButtonList[i]);
			}

			// Nulled here and replaced at once by the init method that called this.
			_PositionButtonList = null;
		}
	}


	/// <summary>
	/// Maps batter button indexes 0–8 to their label string ids. Any other index falls back to
	/// 7000140.
	/// </summary>
	uint getBatterPositionString(int x)
	{
		uint _result = 0;

		switch(x)
		{
		case 0: _result = 220019;
			break;
		case 1: _result = 220017;
			break;
		case 2: _result = 220020;
			break;
		case 3: _result = 220018;
			break;
		case 4: _result = 220016;
			break;
		case 5: _result = 220015;
			break;
		case 6: _result = 220014;
			break;
		case 7: _result = 220021;
			break;
		case 8: _result = 220013;
			break;
		default: _result = 7000140;
			break;
		}

		return _result;
	}

	/// <summary>
	/// Maps pitcher button indexes 0–4 to label string ids. Any other index falls back to 7000140.
	/// </summary>
	uint getPitcherPositionString(int x)
	{
		uint _result = 0;

		switch(x)
		{
		case 0: _result = 220022;
			break;
		case 1: _result = 1015100;
			break;
		case 2: _result = 1015101;
			break;
		case 3: _result = 1015102;
			break;
		case 4: _result = 1015103;
			break;
		default: _result = 7000140;
			break;
		}

		return _result;
	}

	public void GoToMainMenu(GameObject go)
	{
		// OK handler of the CheckingCard popup. It pushes the single-play menu scene.
		GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, true);
	}

	public void CheckingCard(PlayerCard input1, PlayerCard input2)
	{
		// Opens popup 7000769 when both cards share a unique id or either id is 0 or less. For
		// example, uids 42 and 42 trigger it. The caller is not stopped.
		if(input1.GetUniqueID() == input2.GetUniqueID() || input1.GetUniqueID() <= 0 || input2.GetUniqueID() <= 0)
		{
			GamePopupUI.OpenPopup_Ok(
				new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567),
				BCommonStringTBL.GetStringG(7000769), false, GoToMainMenu, null, "")
				);
		}
	}

	void changeInvenSortString()
	{
	}
}
