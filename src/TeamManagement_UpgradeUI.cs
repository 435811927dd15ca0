/*
 * Drives the team-management card upgrade panel. Awake wires scene objects by name and creates the
 * large card display, and Initialize links the parent scene UI and its inventory panel. In MAIN
 * state, OnEnter registers OnInvenClick so that clicking a card makes it m_UpgradeCard and fills
 * the start gauge. OnUpgradeStart then calls EnterSubScene, which switches to UPGRADE state so the
 * inventory lists material cards. UpgradeResult either returns to MAIN on success or reselects the
 * card on failure. m_eState picks the inventory refresh that CheckRefreshInven performs, and
 * CanCelEnchantCard is the shared reset that clears the selection.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TeamManagement_UpgradeUI : MonoBehaviour
{
	/// <summary>
	/// Created with the object and bound to this panel in Awake through Init(this).
	/// </summary>
	[HideInInspector]
	public TeamManagement_UpgradeSubSceneUI m_UpgradeSubScene = new TeamManagement_UpgradeSubSceneUI();

	private TeamManagementSceneUI m_Parent;

	private TweenPosition m_UpgradeSelectGroup;

	public TeamMgr_InvenPanel m_InvenPanel;

	public PlayerCardDisplay m_UpgradeCardL;

	public PlayerCard m_UpgradeCard;

	private GameObject m_UpgradeEnableGroup;

	private UILabel m_UpgradeExplain;

	/// <summary>
	/// MAIN while choosing a card, UPGRADE inside the sub scene; CheckRefreshInven branches on it.
	/// </summary>
	private TEAMMGR_UPGRADEUI m_eState;

	private UISlider m_UpgradeExpGauge;

	private UILabel m_Upgrading;

	private UILabel m_UpgradeCurrent;

	/// <summary>
	/// Set true by EnterSubScene and false by ExitSubScene.
	/// </summary>
	public bool m_UPdateStart;

	public GameObject m_UPgradeStartGroup;

	public UIButton m_UpgradeStartBtn;

	public UIProgressBar m_UpgradeStartGauge;

	private GameObject m_matEvent;

	private GameObject m_upperEvent;

	public GameObject UPgradeCardPos;

	/// <summary>
	/// Every Find here needs an active, uniquely named scene object, and UPgradeCardPos must
	/// already be assigned because the card's world position is copied from it before the card is
	/// reparented and its local scale is reset to one.
	/// </summary>
	private void Awake()
	{
		m_UpgradeExplain = GameObject.Find("UpgradeExplain").GetComponent<UILabel>();
		m_UpgradeEnableGroup = GameObject.Find("UpgradeEnable_Group");
		m_UpgradeCardL = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/TeamManagement/PlayerCard_L"))).GetComponent<PlayerCardDisplay>();
		m_UpgradeExpGauge = GameObject.Find("UpgradeGauge").GetComponent<UISlider>();
		m_Upgrading = GameObject.Find("UpgradeLabel").GetComponent<UILabel>();
		m_UpgradeCurrent = GameObject.Find("UpgradeCurrent").GetComponent<UILabel>();
		m_UpgradeCardL.m_RootObj.transform.position = UPgradeCardPos.transform.position;
		m_UpgradeCardL.m_RootObj.transform.parent = GameObject.Find("UpgradeSelectCard2").transform;
		m_UpgradeCardL.m_RootObj.transform.localScale = Vector3.one;
		m_UpgradeSelectGroup = GameObject.Find("UpgradeSelectCard2").GetComponent<TweenPosition>();
		m_matEvent = GameObject.Find("EventGroup1").gameObject;
		m_upperEvent = GameObject.Find("EventGroup2").gameObject;
		m_UpgradeCardL.SetActive(false);
		// Safe without a selected card, because the false branch only hides the percentage label.
		SelectUpgradeCard(_isSelect: false);
		m_UpgradeCurrent.text = string.Empty;
		SetEventUI(_show: true);
		m_UpgradeSubScene.Init(this);
	}

	public void Initialize(TeamManagementSceneUI parent)
	{
		m_Parent = parent;
		m_InvenPanel = m_Parent.m_InvenPanel;
	}

	public void Start()
	{
	}

	/// <summary>
	/// The sub scene is closed and the selection is cleared before clone textures are released and
	/// the panel is hidden.
	/// </summary>
	public void OnExit()
	{
		m_UpgradeSubScene.OnExit();
		CanCelEnchantCard();
		cleanCloneMemory();
		base.gameObject.SetActive(value: false);
		SelectUpgradeCard(_isSelect: false);
		SetEventUI(_show: true);
	}

	/// <summary>
	/// Scans every loaded Texture2D, keeps the non-null ones, and destroys and unloads those whose
	/// name contains "(Clone)", the suffix Unity gives instantiated copies, before unloading unused
	/// assets and forcing a collection.
	/// </summary>
	private void cleanCloneMemory()
	{
		Texture2D[] array = Resources.FindObjectsOfTypeAll(typeof(Texture2D)) as Texture2D[];
		if (array != null)
		{
			List<Texture2D> list = new List<Texture2D>();
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i] != null)
				{
					list.Add(array[i]);
				}
			}
			for (int j = 0; j < list.Count; j++)
			{
				if (list[j] != null && list[j].name.Contains("(Clone)"))
				{
					UnityEngine.Object.DestroyImmediate(list[j], allowDestroyingAssets: true);
					Resources.UnloadAsset(list[j]);
				}
			}
		}
		Resources.UnloadUnusedAssets();
		GC.Collect();
	}

	/// <summary>
	/// Resets to MAIN and puts the inventory into lineup mode; CheckRefreshInven in MAIN state also
	/// calls CanCelEnchantCard, so any earlier selection is dropped.
	/// </summary>
	public void OnEnter()
	{
		m_UpgradeSelectGroup.Reset();
		m_UpgradeExplain.text = BCommonStringTBL.GetStringG(1017038u);
		SetEventUI(_show: true);
		m_eState = TEAMMGR_UPGRADEUI.MAIN;
		SelectUpgradeCard(_isSelect: false);
		base.gameObject.SetActive(value: true);
		m_InvenPanel.InvenClickDelegate(OnInvenClick);
		m_InvenPanel._isLineUp = true;
		m_InvenPanel.SetType(INVEN_PANEL.TYPE_WITHLINEUP, INVENPANEL_POSITION_TYPE.TYPE_LEFT);
		CheckRefreshInven();
		m_UPgradeStartGroup.gameObject.SetActive(value: true);
		initStartUpdateGauge();
		Resources.UnloadUnusedAssets();
		GC.Collect();
		Singlton<AssetBundleManager>.I.UnLoad_Stacked_Bundle();
	}

	/// <summary>
	/// Three cases: with no card, a non-disabled click selects it; clicking the selected card
	/// deselects it; clicking another card swaps only if the current card is still in SELECT state,
	/// so otherwise the click is ignored.
	/// </summary>
	public void OnInvenClick(PlayerCard card)
	{
		int num = m_InvenPanel.FindInvenCard(card);
		if (m_UpgradeCard == null)
		{
			if (!m_InvenPanel.IsState(card, INVENCARDSTATE.DISABLE))
			{
				m_UpgradeCard = card;
				m_InvenPanel.SetState(card, INVENCARDSTATE.SELECT, false);
				m_UpgradeCardL.DisplayPlayerCard(card, PLAYERCARD_L_BACKTYPE.POSITION);
				m_UpgradeCardL.m_RootObj.SetActive(value: true);
				// The start button stays disabled until a card is chosen here.
				m_UpgradeStartBtn.isEnabled = true;
				StartUpdateGauge();
			}
		}
		else if (m_UpgradeCard == card)
		{
			if (m_InvenPanel.IsState(card, INVENCARDSTATE.SELECT))
			{
				m_UpgradeEnableGroup.GetComponent<UIPosition>().SetChangePosition(0);
				m_InvenPanel.SetState(card, INVENCARDSTATE.NORMAL, false);
				CanCelEnchantCard();
			}
		}
		else
		{
			num = m_InvenPanel.FindInvenCard(m_UpgradeCard);
			if (m_InvenPanel.IsState(m_UpgradeCard, INVENCARDSTATE.SELECT))
			{
				if (m_InvenPanel.IsState(m_UpgradeCard, INVENCARDSTATE.SELECT))
				{
					m_UpgradeEnableGroup.GetComponent<UIPosition>().SetChangePosition(0);
					m_InvenPanel.SetState(m_UpgradeCard, INVENCARDSTATE.NORMAL, false);
					CanCelEnchantCard();
				}
				if (!m_InvenPanel.IsState(card, INVENCARDSTATE.DISABLE))
				{
					m_UpgradeCard = card;
					m_InvenPanel.SetState(card, INVENCARDSTATE.SELECT, false);
					m_UpgradeCardL.DisplayPlayerCard(card, PLAYERCARD_L_BACKTYPE.POSITION);
					m_UpgradeCardL.m_RootObj.SetActive(value: true);
					m_UpgradeStartBtn.isEnabled = true;
					StartUpdateGauge();
				}
			}
		}
	}

	/// <summary>
	/// True when the upgrade card's unique ID matches any equipped card; m_UpgradeCard must be
	/// non-null whenever the equipped list is not empty.
	/// </summary>
	private bool isLineUp()
	{
		GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPlayerList(out PlayerCard[] _PlayerCard);
		if (_PlayerCard != null)
		{
			for (int i = 0; i < _PlayerCard.Length; i++)
			{
				if (_PlayerCard[i].GetUniqueID() == m_UpgradeCard.GetUniqueID())
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// CardUID is not read; the lock goes to the sub scene's current lock card and the inventory is
	/// refreshed to show it.
	/// </summary>
	public void ReceiveLock(int CardUID, byte btIsLock)
	{
		m_UpgradeSubScene.m_CurLockCard.SetPlayerCardLock(btIsLock);
		CheckRefreshInven();
	}

	/// <summary>
	/// Moves to the sub scene only when a card is chosen and still marked SELECT.
	/// </summary>
	public void OnUpgradeStart()
	{
		if (m_UpgradeCard != null)
		{
			int num = m_InvenPanel.FindInvenCard(m_UpgradeCard);
			if (m_InvenPanel.IsState(m_UpgradeCard, INVENCARDSTATE.SELECT))
			{
				m_UpgradeEnableGroup.GetComponent<UIPosition>().SetChangePosition(1);
				EnterSubScene();
				m_UpgradeExplain.gameObject.SetActive(value: false);
				SetEventUI(_show: false);
			}
		}
	}

	/// <summary>
	/// Shared reset: clears the card, hides the large display and returns the start gauge to its
	/// disabled state.
	/// </summary>
	private void CanCelEnchantCard()
	{
		m_UpgradeCard = null;
		m_UpgradeEnableGroup.GetComponent<UIPosition>().SetChangePosition(0);
		m_UpgradeCardL.m_RootObj.SetActive(value: false);
		m_UpgradeExplain.gameObject.SetActive(value: true);
		SetEventUI(_show: true);
		initStartUpdateGauge();
	}

	/// <summary>
	/// State must become UPGRADE before CheckRefreshInven so that the refresh takes the material
	/// branch, filtered by the displayed card's kind, and keeps the selection instead of cancelling
	/// it.
	/// </summary>
	public void EnterSubScene()
	{
		m_eState = TEAMMGR_UPGRADEUI.UPGRADE;
		m_UPdateStart = true;
		m_UpgradeSubScene.OnEnter();
		m_UpgradeExplain.text = BCommonStringTBL.GetStringG(1017040u);
		m_UpgradeSelectGroup.style = UITweener.Style.Once;
		m_UpgradeSelectGroup.ResetToBeginning();
		m_InvenPanel.SetType(INVEN_PANEL.TYPE_WITHOUTLINEUP, INVENPANEL_POSITION_TYPE.TYPE_LEFT);
		CheckRefreshInven();
		CheckUpgradeCard();
		m_UpgradeCardL.m_RootObj.SetActive(value: true);
		m_UPgradeStartGroup.gameObject.SetActive(value: false);
	}

	/// <summary>
	/// MAIN is set before refreshing so the lineup branch runs; the closing OnEnter call repeats
	/// most of these resets and re-registers the click handler.
	/// </summary>
	public void ExitSubScene()
	{
		m_UpgradeSelectGroup.Reset();
		m_UpgradeExplain.text = BCommonStringTBL.GetStringG(1017038u);
		m_UpgradeSubScene.OnExit();
		m_eState = TEAMMGR_UPGRADEUI.MAIN;
		m_InvenPanel.InvenClickDelegate(OnInvenClick);
		m_InvenPanel.SetType(INVEN_PANEL.TYPE_WITHLINEUP, INVENPANEL_POSITION_TYPE.TYPE_LEFT);
		m_UPdateStart = false;
		SelectUpgradeCard(_isSelect: false);
		SetEventUI(_show: true);
		CheckRefreshInven();
		CanCelEnchantCard();
		m_UPgradeStartGroup.gameObject.SetActive(value: true);
		OnEnter();
	}

	/// <summary>
	/// On success the parent and sub scene are closed and the panel returns to MAIN. On failure
	/// matCard1 becomes the upgrade card and is reselected before the sub scene is told the result.
	/// </summary>
	public void UpgradeResult(PLAYERCARD_SLOT_TYPE btNewCardType, PlayerCard matCard1, bool bSuccess)
	{
		if (bSuccess)
		{
			((TeamManagementSceneManager)GlobalData.GetGameManager()).m_SceneUI.OnExitSubScene();
			m_UpgradeSubScene.OnExit();
			ExitSubScene();
			m_eState = TEAMMGR_UPGRADEUI.MAIN;
			CheckRefreshInven();
			return;
		}
		if (matCard1 == m_UpgradeCard)
		{
			if (!m_InvenPanel.IsState(m_UpgradeCard, INVENCARDSTATE.SELECT))
			{
				m_InvenPanel.SetState(m_UpgradeCard, INVENCARDSTATE.SELECT, false);
			}
		}
		else
		{
			m_UpgradeCard = matCard1;
			if (!m_InvenPanel.IsState(m_UpgradeCard, INVENCARDSTATE.SELECT))
			{
				m_InvenPanel.SetState(m_UpgradeCard, INVENCARDSTATE.SELECT, false);
			}
		}
		CheckRefreshInven();
		m_UpgradeSubScene.UpgradeResult();
	}

	public void OnBatterBtn()
	{
		CheckRefreshInven();
	}

	public void OnPitcherBtn()
	{
		CheckRefreshInven();
	}

	/// <summary>
	/// If m_Parent is still null, it is linked only while the current scene is TeamManagementScene;
	/// otherwise m_Parent must already be set. Pitcher and batter each have three modes: UPGRADE
	/// lists materials of the displayed card's kind and reselects the card, lineup mode and plain
	/// mode both list upgradable cards and cancel the selection.
	/// </summary>
	public void CheckRefreshInven()
	{
		if (m_Parent == null && GlobalData.GetLevelManager().GetCurrentScene() == GameScene.TeamManagementScene)
		{
			TeamManagementSceneManager teamManagementSceneManager = (TeamManagementSceneManager)GlobalData.GetGameManager();
			Initialize(teamManagementSceneManager.m_SceneUI);
		}
		if (m_Parent.IsPitcherBtn())
		{
			if (m_eState == TEAMMGR_UPGRADEUI.UPGRADE)
			{
				m_InvenPanel.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_PITCHER, TEAMMGR_INVEN_CHECK.UPGRADE_MAT, true, m_UpgradeCardL.m_PlayerCard_BaseInfo.GetKind(), INVEN_SORT_POSITION.DEFAULT, true);
				CheckUpgradeCard();
				m_UpgradeSubScene.CheckUpgradeMatCard();
			}
			else if (m_InvenPanel._isLineUp)
			{
				m_InvenPanel.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_PITCHER, TEAMMGR_INVEN_CHECK.UPGRADE, false, PLAYERCARD_KIND.NONE, INVEN_SORT_POSITION.DEFAULT, true);
				CanCelEnchantCard();
			}
			else
			{
				m_InvenPanel.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_PITCHER, TEAMMGR_INVEN_CHECK.UPGRADE, false, PLAYERCARD_KIND.NONE, INVEN_SORT_POSITION.DEFAULT, true);
				CanCelEnchantCard();
			}
		}
		else if (m_eState == TEAMMGR_UPGRADEUI.UPGRADE)
		{
			m_InvenPanel.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_BATTER, TEAMMGR_INVEN_CHECK.UPGRADE_MAT, true, m_UpgradeCardL.m_PlayerCard_BaseInfo.GetKind(), INVEN_SORT_POSITION.DEFAULT, true);
			CheckUpgradeCard();
			m_UpgradeSubScene.CheckUpgradeMatCard();
		}
		else if (m_InvenPanel._isLineUp)
		{
			m_InvenPanel.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_BATTER, TEAMMGR_INVEN_CHECK.UPGRADE, false, PLAYERCARD_KIND.NONE, INVEN_SORT_POSITION.DEFAULT, true);
			CanCelEnchantCard();
		}
		else
		{
			m_InvenPanel.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_BATTER, TEAMMGR_INVEN_CHECK.UPGRADE, false, PLAYERCARD_KIND.NONE, INVEN_SORT_POSITION.DEFAULT, true);
			CanCelEnchantCard();
		}
	}

	private void CheckUpgradeCard()
	{
		// FindInvenCard gives -1 when the card is not in the refreshed list; the percentage label
		// is updated either way.
		int num = m_InvenPanel.FindInvenCard(m_UpgradeCard);
		if (num != -1)
		{
			m_InvenPanel.SetState(m_UpgradeCard, INVENCARDSTATE.SELECT, false);
		}
		SelectUpgradeCard(_isSelect: true);
	}

	private void SelectUpgradeCard(bool _isSelect)
	{
		if (_isSelect)
		{
			// The attempt count is divided by 10000 into a fraction: 2500 gives 0.25, so the gauge
			// is 0.25 and the label reads "+25.00 %". 15000 gives 1.5, so the gauge is capped at 1
			// while the label still reads "+150.00 %". Requires m_UpgradeCard to be non-null.
			float lhs = m_UpgradeCard.GetRankupAttemptsCount() / 10000f;
			float num = 1f;
			if (num < lhs)
			{
				num = 1f;
			}
			else
			{
				num = lhs;
			}
			m_UpgradeExpGauge.value = num;
			m_UpgradeCurrent.gameObject.SetActive(value: true);
			m_UpgradeCurrent.text = $"+{lhs * 100f:F2} %";
			// The label is coloured when the gauge is above zero and grey at zero.
			if (m_UpgradeExpGauge.value > 0f)
			{
				m_UpgradeCurrent.color = new Color(1.128889f, 0.5022222f, 0.004444445f);
			}
			else
			{
				m_UpgradeCurrent.color = new Color(0.6875f, 0.6875f, 0.6875f, 1f);
			}
		}
		else
		{
			m_UpgradeCurrent.gameObject.SetActive(value: false);
		}
	}

	/// <summary>
	/// Game mode 3 always hides both event groups. Event 34 drives m_matEvent and event 33 drives
	/// m_upperEvent. When both are on, both show at position 0; when only one is on, that one shows
	/// at position 1 and the other keeps its current state. When neither is on, nothing changes.
	/// </summary>
	private void SetEventUI(bool _show = true)
	{
		if (GlobalData.g_eGameMode == 3)
		{
			_show = false;
		}
		if (_show)
		{
			BEventUITBL bEventUITBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_EVENTUI_TBL) as BEventUITBL;
			EventUIInfo eventUIInfo = bEventUITBL.GetEventUIInfo(34);
			EventUIInfo eventUIInfo2 = bEventUITBL.GetEventUIInfo(33);
			if (eventUIInfo.showEvent && eventUIInfo2.showEvent)
			{
				m_matEvent.SetActive(value: true);
				m_upperEvent.SetActive(value: true);
				m_matEvent.GetComponent<UIPosition>().SetChangePosition(0);
				m_upperEvent.GetComponent<UIPosition>().SetChangePosition(0);
				return;
			}
			if (eventUIInfo.showEvent && !eventUIInfo2.showEvent)
			{
				if (!m_matEvent.activeSelf)
				{
					m_matEvent.SetActive(value: true);
				}
				m_matEvent.GetComponent<UIPosition>().SetChangePosition(1);
			}
			if (!eventUIInfo.showEvent && eventUIInfo2.showEvent)
			{
				if (!m_upperEvent.activeSelf)
				{
					m_upperEvent.SetActive(value: true);
				}
				m_upperEvent.GetComponent<UIPosition>().SetChangePosition(1);
			}
			return;
		}
		m_matEvent.SetActive(value: false);
		m_upperEvent.SetActive(value: false);
	}

	/// <summary>
	/// Same return to MAIN as OnEnter but without touching the inventory panel or the click
	/// handler.
	/// </summary>
	public void initUpgradeScene()
	{
		m_UpgradeSelectGroup.Reset();
		m_UpgradeExplain.text = BCommonStringTBL.GetStringG(1017038u);
		SetEventUI(_show: true);
		m_eState = TEAMMGR_UPGRADEUI.MAIN;
		SelectUpgradeCard(_isSelect: false);
		CanCelEnchantCard();
	}

	/// <summary>
	/// Uses the same capped ratio as SelectUpgradeCard, shows the gauge, percentage, label and
	/// sprite children found by name under m_UPgradeStartGroup, and hides the explanation and event
	/// groups.
	/// </summary>
	private void StartUpdateGauge()
	{
		float lhs = m_UpgradeCard.GetRankupAttemptsCount() / 10000f;
		float num = 1f;
		if (num < lhs)
		{
			num = 1f;
		}
		else
		{
			num = lhs;
		}
		m_UpgradeStartGauge.gameObject.SetActive(value: true);
		m_UpgradeStartGauge.value = num;
		UILabel component = m_UPgradeStartGroup.transform.FindChild("PercentLabel").GetComponent<UILabel>();
		component.gameObject.SetActive(value: true);
		component.text = $"+{lhs * 100f:F2} %";
		UILabel component2 = m_UPgradeStartGroup.transform.FindChild("UpgradeLabel").GetComponent<UILabel>();
		m_UpgradeExplain.gameObject.SetActive(value: false);
		SetEventUI(_show: false);
		component2.gameObject.SetActive(value: true);
		UISprite component3 = m_UPgradeStartGroup.transform.FindChild("Sprite").GetComponent<UISprite>();
		component3.gameObject.SetActive(value: true);
		if (!m_UpgradeStartBtn.gameObject.activeSelf)
		{
			m_UpgradeStartBtn.gameObject.SetActive(value: true);
		}
	}

	/// <summary>
	/// Inverse of StartUpdateGauge: the button stays visible but disabled, and the gauge children
	/// are hidden until OnInvenClick selects a card.
	/// </summary>
	private void initStartUpdateGauge()
	{
		if (!m_UpgradeStartBtn.gameObject.activeSelf)
		{
			m_UpgradeStartBtn.gameObject.SetActive(value: true);
		}
		m_UpgradeStartBtn.isEnabled = false;
		SetEventUI(_show: true);
		m_UpgradeStartGauge.gameObject.SetActive(value: false);
		m_UPgradeStartGroup.transform.FindChild("PercentLabel").GetComponent<UILabel>().gameObject.SetActive(value: false);
		m_UPgradeStartGroup.transform.FindChild("Sprite").GetComponent<UISprite>().gameObject.SetActive(value: false);
		m_UPgradeStartGroup.transform.FindChild("UpgradeLabel").GetComponent<UILabel>().gameObject.SetActive(value: false);
	}
}
