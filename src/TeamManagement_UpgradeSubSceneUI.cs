/*
 * Drives the rank-up sub-scene of team management. A target card held by the parent UI is upgraded
 * by consuming either a material card picked from the inventory or, in "fill" mode, a cash
 * surcharge instead of a material. Init wires the buttons and popup once, OnEnter binds
 * OnMatInvenClick to the inventory and resets state, and OnExit hides everything. Inventory clicks
 * pass through OnMatInvenClick, an optional unlock confirmation and SetMatCard into m_CurMatCard,
 * while OnFill sets m_bFill instead. OnGold checks costs, then the team-point popup or a confirm
 * popup leads to OnRankupOkBtn_Gold, which sends the rank-up request; UpgradeResult resets the
 * slot afterwards.
 */
using UnityEngine;

public class TeamManagement_UpgradeSubSceneUI{
	
	private TeamManagement_UpgradeUI	m_Parent;

	/// <summary>
	/// Enters fill mode; it is hidden while a material or fill is active, and m_NoFillBtn takes its
	/// place.
	/// </summary>
	private GameObject					m_FillBtn;
	/// <summary>
	/// Confirm button of the rank-up; its GoldLabel and StarLabel children show the gold and cash
	/// cost, and UpgradeOn shows it only while the parent's start group is hidden.
	/// </summary>
	private UIButton					m_Gold_Btn;

	/// <summary>
	/// Material card picked from the inventory; null in fill mode and whenever initMatInfo has
	/// reset the slot.
	/// </summary>
	private PlayerCard					m_CurMatCard = null;
	/// <summary>
	/// Large card display created in Init; shows the material card, or the target card itself in
	/// fill mode, and OnGold reads its kind for the team-point decision.
	/// </summary>
	private PlayerCardDisplay			m_matCardL;
	private GameObject					m_UpgradeMaterialGroup;
	
	private GameObject					m_TeamPointUsePopoup;
	private UILabel						m_UsePopupLabel;

	/// <summary>
	/// Locked card waiting for the unlock confirmation; LockOk uses it and OnMatInvenClick clears
	/// it on every click.
	/// </summary>
	public PlayerCard					m_CurLockCard = null;

	/// <summary>
	/// True in fill mode; OnExit also sets it, which makes OnMatInvenClick ignore inventory clicks
	/// until OnEnter clears it.
	/// </summary>
	private bool						m_bFill = false;

	/// <summary>
	/// Passed to the rank-up request; set by the team-point popup buttons or forced for SIGNATURE
	/// target cards, and cleared by initMatInfo.
	/// </summary>
	private bool						IsUseTeamPoint = false;

	bool								m_bStarUpgradeDisable = false;  //슈프리 성지 불가 제한 

	int									matIndex = -1;
	UIButton							m_NoFillBtn;

	/// <summary>
	/// Must run before any other method, since they all use the objects looked up here;
	/// GameObject.Find only returns active objects, so the named UI objects must be active at this
	/// point. Ending with OnExit leaves the sub-scene hidden.
	/// </summary>
	public void Init(TeamManagement_UpgradeUI parent)
	{
		m_Parent = parent;

		m_FillBtn	= GameObject.Find("Upgrade_Fill_Btn");
		m_NoFillBtn  = GameObject.Find("UpgradeUnFillBtn").GetComponent<UIButton>();

		m_Gold_Btn	= GameObject.Find("Upgrade_Gold_Btn").GetComponent<UIButton>();

		// The prefab instance is moved to the UpgradeSelectCard1 anchor's position, parented under
		// it, and given unit scale after reparenting.
		m_matCardL = ((GameObject)(GameObject.Instantiate(Resources.Load("UI/MLB/TeamManagement/PlayerCard_L")))).GetComponent<PlayerCardDisplay>();
		m_matCardL.SetActive(false);
		m_matCardL.m_RootObj.transform.position = GameObject.Find("UpgradeSelectCard1").transform.position;
		m_matCardL.m_RootObj.transform.parent = GameObject.Find("UpgradeSelectCard1").transform;
		m_matCardL.m_RootObj.transform.localScale = Vector3.one;


		m_Gold_Btn.GetComponent<UIButton>().onClickEx = OnGold;
		m_FillBtn.GetComponent<UIButton>().onClickEx = OnFill;
		m_NoFillBtn.onClickEx = MatExit;

		m_UpgradeMaterialGroup = GameObject.Find("UpgradeMaterial_Group");

		m_TeamPointUsePopoup = GameObject.Find("UsePopup");
		
		m_UsePopupLabel = m_TeamPointUsePopoup.transform.FindChild("UsePopupLabel").GetComponent<UILabel>();
		
		m_TeamPointUsePopoup.transform.FindChild("UseButton").GetComponent<UIButton>().onClickEx = OnclickTeamPointUseButton;
		m_TeamPointUsePopoup.transform.FindChild("NotUseButton").GetComponent<UIButton>().onClickEx = OnclickTeamPointNotUseButton;

		UpgradeOn(false);
		OnExit();
	}
	
	/// <summary>
	/// Needs m_Parent.m_UpgradeCard to be set already, because the kind check and SetUpgradePrice
	/// read it; starts in material mode with inventory clicks routed to OnMatInvenClick.
	/// </summary>
	public void OnEnter()
	{
		((TeamManagementSceneManager)(GlobalData.GetGameManager())).m_SceneUI.OnEnterSubScene(TEAMMGR_SUBSCENE.RANKUP);
		m_Parent.m_InvenPanel.InvenClickDelegate(OnMatInvenClick);


		m_bFill = false;
		m_bStarUpgradeDisable = false;
		IsUseTeamPoint = false;
		
		BPlayerCardBaseInfo pBaseInfo = new BPlayerCardBaseInfo();
		// Kinds are compared by integer value, so any kind ordered at or after PLATINUM sets the
		// flag; if initialize fails the flag stays false.
		if(pBaseInfo.initialize(m_Parent.m_UpgradeCard.GetCardID()) && (int)(pBaseInfo.GetKind()) >= (int)PLAYERCARD_KIND.PLATINUM)
		{
			m_bStarUpgradeDisable = true;
		}

		SetUpgradePrice();

		UpgradeOn(false);
		// Runs after UpgradeOn(false), so the parent's start group that UpgradeOn shows is hidden
		// again here, and an inventory refresh is requested.
		initMatInfo(true, true);

		m_UpgradeMaterialGroup.SetActive(true);
		m_NoFillBtn.gameObject.SetActive(false);


		if(m_Parent.m_UpgradeStartBtn.gameObject.activeSelf == true)
		{
			m_Parent.m_UpgradeStartBtn.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Resets the slot without refreshing the inventory. m_bFill is left true, which blocks
	/// material picks until OnEnter; the parent's start group ends visible because initMatInfo
	/// hides it and UpgradeOn(false) shows it again.
	/// </summary>
	public void OnExit()
	{
		m_UpgradeMaterialGroup.SetActive(false);
		m_Gold_Btn.gameObject.SetActive(false);

		m_Parent.m_UPgradeStartGroup.SetActive(false);

		m_NoFillBtn.gameObject.SetActive(false);
		m_TeamPointUsePopoup.gameObject.SetActive(false);

		initMatInfo(false, false);

		m_bFill = true;
		m_bStarUpgradeDisable = false;
		IsUseTeamPoint = false;
		m_Gold_Btn.Text = "0";

		UpgradeOn(false);

		if(m_Parent.m_UPgradeStartGroup.activeSelf == false)
		{
			m_Parent.m_UPgradeStartGroup.SetActive(true);
		}
	}

	/// <summary>
	/// Called once a rank-up has completed: back to material mode with an empty slot, fresh prices
	/// and a refreshed inventory.
	/// </summary>
	public void UpgradeResult()
	{
		m_bFill = false;

		SetUpgradePrice();
		initMatInfo(true, true);
	}
	
	/// <summary>
	/// Checks run in order and any failure returns without sending: team points for SIGNATURE
	/// targets, gold, the fill-mode cash surcharge, then a chosen material unless in fill mode.
	/// </summary>
	void OnGold(GameObject go)
	{
		if(m_Parent.m_UpgradeCard.GetKind() == PLAYERCARD_KIND.SIGNATURE)
		{
			if(!GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.CheckTeamPoint())
			{
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567),BCommonStringTBL.GetStringG(7000805),false));
				return;
			}
		}
		
		if(m_Parent.m_UpgradeCard == null)
		{
			Debug.LogError("m_Parent.m_UpgradeCard NULL");
			return ;
		}
		
		BRuleMixUpTBL mixupTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_RULE_MIXUP_TBL) as BRuleMixUpTBL;
		// Gold cost here comes from the kind in the parent's large card display, whereas
		// SetUpgradePrice uses the target card's ID.
		int nGold = mixupTBL.GetMixCost_Gold(m_Parent.m_UpgradeCardL.m_PlayerCard_BaseInfo.GetKind());

		int nCach = 0;
		if(m_bFill)
		{
			nCach = mixupTBL.GetMixCost_AddCostCach(m_Parent.m_UpgradeCardL.m_PlayerCard_BaseInfo.GetKind());
		}

		if(nGold > 0 && !GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.CheckGold(nGold)) return;
		if(nCach > 0 && !GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.CheckCash(nCach)) return;
		if(!m_bFill)
		{
			if(m_CurMatCard == null)
			{
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567),  BCommonStringTBL.GetStringG(220489),false));
				return;
			}
		}

		if(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.CheckTeamPoint())
		{
			// In fill mode m_matCardL shows the target card, so this compares the target's kind;
			// otherwise it compares the material's kind.
			if((int)(m_matCardL.m_PlayerCard_BaseInfo.GetKind()) < (int)PLAYERCARD_KIND.SIGNATURE)
			{
				OnCheckTeamPoint();
				return;
			}
		}

		// OnRankupOkBtn_Gold runs only if the player confirms this popup.
		GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567),  BCommonStringTBL.GetStringG(220490), false, OnRankupOkBtn_Gold));
	}

	/// <summary>
	/// Shows the in-scene team-point popup; its two buttons set IsUseTeamPoint and call
	/// OnRankupOkBtn_Gold directly. The table buff is treated as a percent: a value of 50 becomes
	/// 0.5 before it is formatted into the last line.
	/// </summary>
	void OnCheckTeamPoint()
	{
		if(m_Parent.m_UpgradeCard == null)
		{
			return;
		}
		
		BRuleMixUpTBL mixupTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_RULE_MIXUP_TBL) as BRuleMixUpTBL;
		float teamPoint = mixupTBL.GetRankUpTeamPintBuff(m_Parent.m_UpgradeCard.GetKind());
		teamPoint = teamPoint / 100f;

		// The text is a title line, three line breaks, a white body line, three more breaks, then
		// the buff line; the bracketed hex values are NGUI colour tags.
		string usePopupMessage = string.Format("[e07c00]{0}",BCommonStringTBL.GetStringG(220567));
		usePopupMessage += "\n";
		usePopupMessage += "\n";
		usePopupMessage += "\n";
		usePopupMessage += string.Format("[ffffff]{0}",BCommonStringTBL.GetStringG(7000800));
		usePopupMessage += "\n";
		usePopupMessage += "\n";
		usePopupMessage += "\n";
		usePopupMessage += string.Format(BCommonStringTBL.GetStringG(7000801),teamPoint);
		
		m_TeamPointUsePopoup.gameObject.SetActive(true);
		m_UsePopupLabel.text = usePopupMessage;
	}

	/// <summary>
	/// Sends the rank-up through the scene manager. In material mode the material's type and unique
	/// ID go out; in fill mode the target's own type is sent as the material type with -1 as the
	/// material ID.
	/// </summary>
	void OnRankupOkBtn_Gold(GameObject go)
	{
		m_TeamPointUsePopoup.gameObject.SetActive(false);

		TeamManagementSceneManager tManager = (TeamManagementSceneManager)GlobalData.GetGameManager();

		if(m_Parent.m_UpgradeCard.GetKind() == PLAYERCARD_KIND.SIGNATURE)
		{
			IsUseTeamPoint = true;
		}

		if(IsUseTeamPoint)
		{
			// If team points ran out, the sub-scene closes and the player is sent to single play.
			// No request is sent in that case.
			if(!GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.CheckTeamPoint())
			{
				if(m_Parent.m_UpgradeCard == null)
				{
					Debug.LogError("m_Parent.m_UpgradeCard NULL");
					return ;
				}
				
				OnExit();
				m_Parent.ExitSubScene();
				
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567),  BCommonStringTBL.GetStringG(7000200),true,onGoToSinglePlayMenuScene));
				return;
			}
		}


		if(m_Parent.m_UpgradeCard == null)
		{
			Debug.LogError("m_Parent.m_UpgradeCard NULL");
			return ;
		}
		
		
		if(!m_bFill)
		{
			// m_CurMatCard is set here, because OnGold returns early when no material is chosen
			// outside fill mode.
			tManager.R_TEAM_PLAYERCARD_RANKUP((byte)m_Parent.m_UpgradeCard.GetCardType(), (int)m_Parent.m_UpgradeCard.GetUniqueID(), (byte)m_CurMatCard.GetCardType(), (int)m_CurMatCard.GetUniqueID(), IsUseTeamPoint);
		}
		else 	//슈퍼스타 성지는 서버 스펙
		{
			tManager.R_TEAM_PLAYERCARD_RANKUP((byte)m_Parent.m_UpgradeCard.GetCardType(), (int)m_Parent.m_UpgradeCard.GetUniqueID(), (byte)m_Parent.m_UpgradeCard.GetCardType(), -1, IsUseTeamPoint);
		}
	}

	/// <summary>
	/// With a material selected, this drops it and leaves m_bFill false. Otherwise it checks the
	/// surcharge cash and shows the target card in the material slot. Either way the prices are
	/// refreshed and the no-fill button replaces the fill button.
	/// </summary>
	public void OnFill(GameObject go)
	{
		if(m_CurMatCard != null)
		{
			initMatInfo(true, true);
			m_bFill = false;
		}
		else
		{
			BPlayerCardBaseInfo pBaseInfo = new BPlayerCardBaseInfo();
			pBaseInfo.initialize(m_Parent.m_UpgradeCard.GetCardID());
			BRuleMixUpTBL mixupTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_RULE_MIXUP_TBL) as BRuleMixUpTBL;
			int nGold = mixupTBL.GetMixCost_Gold(pBaseInfo.GetKind());
			int nCach = 0;
			int nAddCach = mixupTBL.GetMixCost_AddCostCach(pBaseInfo.GetKind());

			// While the tutorial is active the cash check is skipped; otherwise a shortfall
			// returns before any state changes.
			if(!Singlton<TutoManager>.I.GetActive())
			{
				if(!GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.CheckCash(nAddCach)) return;
			}

			m_bFill = true;
			m_matCardL.SetActive(true);
			m_matCardL.DisplayPlayerCard(m_Parent.m_UpgradeCard, PLAYERCARD_L_BACKTYPE.POSITION);
			m_matCardL.SetActive(true);
			UpgradeOn(true);
			
		}
		SetUpgradePrice();

		m_FillBtn.gameObject.SetActive(false);
		m_NoFillBtn.gameObject.SetActive(true);
	}

	/// <summary>
	/// Keeps the gold button and the parent's start group mutually exclusive: true shows the button
	/// and hides the group, false does the reverse.
	/// </summary>
	void UpgradeOn(bool bOn)
	{
		if(bOn)
		{
			m_Gold_Btn.gameObject.SetActive(true);
			m_Parent.m_UPgradeStartGroup.SetActive(false);
		}
		else
		{
			m_Gold_Btn.gameObject.SetActive(false);
			m_Parent.m_UPgradeStartGroup.SetActive(true);
		}

	}

	/// <summary>
	/// Marks the material as selected again if it is still in the inventory; FindInvenCard gives -1
	/// when it is gone, and then nothing changes.
	/// </summary>
	public void CheckUpgradeMatCard()
	{
		if(m_CurMatCard != null) 
		{
			int invenPos = m_Parent.m_InvenPanel.FindInvenCard(m_CurMatCard);
			if(invenPos != -1)
			{
				m_Parent.m_InvenPanel.SetState(m_CurMatCard, INVENCARDSTATE.SELECT, true);
			}
		}
	}

	/// <summary>
	/// Fills the gold button labels from the mix-up table by the target card's kind. In fill mode,
	/// gold of 1,000,000 or more is shown divided by 1000 (2,500,000 shows as 2,500) and the star
	/// label shows the surcharge; in material mode the star label shows 0.
	/// </summary>
	public void SetUpgradePrice()
	{
		BPlayerCardBaseInfo pBaseInfo = new BPlayerCardBaseInfo();
		pBaseInfo.initialize(m_Parent.m_UpgradeCard.GetCardID());
		BRuleMixUpTBL mixupTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_RULE_MIXUP_TBL) as BRuleMixUpTBL;
		int nGold = mixupTBL.GetMixCost_Gold(pBaseInfo.GetKind());
		int nCach = 0;
		int nAddCach = mixupTBL.GetMixCost_AddCostCach(pBaseInfo.GetKind());
		
		if(m_bFill)
		{
			if(nGold >= 1000000)
			{
				nGold /= 1000;
				m_Gold_Btn.transform.FindChild("GoldLabel").GetComponent<UILabel>().text = nGold.ToString("#,##0");
				m_Gold_Btn.transform.FindChild("StarLabel").GetComponent<UILabel>().text = nAddCach.ToString("#,##0");
			}
			else 
			{
				m_Gold_Btn.transform.FindChild("GoldLabel").GetComponent<UILabel>().text = nGold.ToString("#,##0");
				m_Gold_Btn.transform.FindChild("StarLabel").GetComponent<UILabel>().text = nAddCach.ToString("#,##0");
			}
		}
		else
		{
			m_Gold_Btn.transform.FindChild("GoldLabel").GetComponent<UILabel>().text = nGold.ToString("#,##0");
			m_Gold_Btn.transform.FindChild("StarLabel").GetComponent<UILabel>().text = "0";
		}
		
		// The fill button always shows the surcharge, in either mode.
		m_FillBtn.GetComponent<UIButton>().Text = nAddCach.ToString("#,##0");
	}

	/// <summary>
	/// OK callback of the unlock confirmation: sends the lock request with the card's current lock
	/// value, then selects the card as material right after that call returns.
	/// </summary>
	public void LockOk(GameObject go)
	{
		((TeamManagementSceneManager)(GlobalData.GetGameManager())).R_TEAM_PLAYERCARD_LOCK((int)m_CurLockCard.GetUniqueID(), m_CurLockCard.GetPlayerCardLock());
		SetMatCard(m_CurLockCard);
	}
	
	/// <summary>
	/// Cards failing the inventory's material check, and the target itself by unique ID, are
	/// ignored. An empty slot takes an unselected card of the target's kind; clicking the current
	/// material again deselects it and resets; a different card of the same kind replaces it if the
	/// old one is still selected. Any kind mismatch shows an error popup.
	/// </summary>
	public void SetMatCard(PlayerCard card)
	{
		int invenPos = m_Parent.m_InvenPanel.FindInvenCard(card);
		if(m_Parent.m_InvenPanel._CardInven.CheckUpgradeMat(card) == false)
		{
			return;
		}

		if(m_Parent.m_UpgradeCard.GetUniqueID() == card.GetUniqueID())
		{
			return;
		}

		
		if(m_CurMatCard == null)
		{
			if(m_Parent.m_InvenPanel.IsState(card, INVENCARDSTATE.SELECT) == false)
			{
				// The same info object is initialized first with the material and then with the
				// target, so the material kind is saved in matkind before reuse.
				BPlayerCardBaseInfo baseInfoCheckCard = new BPlayerCardBaseInfo();
				baseInfoCheckCard.initialize(card.GetCardID());
				PLAYERCARD_KIND matkind = (PLAYERCARD_KIND)(baseInfoCheckCard.GetKind());
				baseInfoCheckCard.initialize(m_Parent.m_UpgradeCard.GetCardID());
				if(matkind != baseInfoCheckCard.GetKind())
				{
 					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567),BCommonStringTBL.GetStringG(1095098), false ) );
					return;
				}

				m_CurMatCard = card;
				m_Parent.m_InvenPanel.SetState(m_CurMatCard, INVENCARDSTATE.SELECT, true);
				
				m_matCardL.DisplayPlayerCard(m_CurMatCard, PLAYERCARD_L_BACKTYPE.POSITION);
				m_matCardL.m_RootObj.SetActive(true);
				
				UpgradeOn(true);
				m_FillBtn.gameObject.SetActive(false);
				m_NoFillBtn.gameObject.SetActive(true);
				SetUpgradePrice();

			}
		}
		else if(m_CurMatCard == card)
		{
			if(m_Parent.m_InvenPanel.IsState(card, INVENCARDSTATE.SELECT))
			{
				m_Parent.m_InvenPanel.SetState(card, INVENCARDSTATE.NORMAL, false);

				UpgradeOn(false);
				initMatInfo(true,true);
				m_FillBtn.gameObject.SetActive(true);
				m_NoFillBtn.gameObject.SetActive(false);
				m_bFill = false;
			}
		}
		else
		{
			BPlayerCardBaseInfo baseInfoCheckCard = new BPlayerCardBaseInfo();
			baseInfoCheckCard.initialize(card.GetCardID());
			PLAYERCARD_KIND matkind = (PLAYERCARD_KIND)(baseInfoCheckCard.GetKind());
			baseInfoCheckCard.initialize(m_Parent.m_UpgradeCard.GetCardID());
			if(matkind != baseInfoCheckCard.GetKind())
			{
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567),BCommonStringTBL.GetStringG(1095098), false ) );
				return;
			}

			invenPos = m_Parent.m_InvenPanel.FindInvenCard(m_CurMatCard);
			if(m_Parent.m_InvenPanel.IsState(m_CurMatCard, INVENCARDSTATE.SELECT))
			{

				m_Parent.m_InvenPanel.SetState(m_CurMatCard, INVENCARDSTATE.NORMAL, false);
				
				m_CurMatCard = card;
				
				invenPos = m_Parent.m_InvenPanel.FindInvenCard(m_CurMatCard);
				m_Parent.m_InvenPanel.SetState(m_CurMatCard, INVENCARDSTATE.SELECT, true);
				
				m_matCardL.DisplayPlayerCard(m_CurMatCard, PLAYERCARD_L_BACKTYPE.POSITION);
				m_matCardL.m_RootObj.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Registered with the inventory in OnEnter and ignored while m_bFill is true. Cards with lock
	/// value 1 first open a confirmation whose OK runs LockOk; other cards go straight to
	/// SetMatCard.
	/// </summary>
	public void OnMatInvenClick(PlayerCard card) 
	{
		if(m_bFill)  return;

		m_CurLockCard = null;

		if(card.GetPlayerCardLock() == 1)
		{
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(1015104), BCommonStringTBL.GetStringG(7001339), false,LockOk));
			m_CurLockCard = card;
			return;
		}
		
		SetMatCard(card);
	}
	
	/// <summary>
	/// No-fill button: releases the material's inventory selection unless it is the target card,
	/// then returns to material mode with the fill button shown.
	/// </summary>
	public void MatExit(GameObject go)
	{
		if(m_CurMatCard != m_Parent.m_UpgradeCard)
		{
			if(m_CurMatCard != null)
			{
				int invenPos = m_Parent.m_InvenPanel.FindInvenCard(m_CurMatCard);
				m_Parent.m_InvenPanel.SetState(m_CurMatCard, INVENCARDSTATE.NORMAL, false);
			}
		}
		UpgradeOn(false);
		m_FillBtn.gameObject.SetActive(true);
		m_NoFillBtn.gameObject.SetActive(false);
		m_bFill = false;
		initMatInfo(true, true);
	}

	/// <summary>
	/// Clears m_CurMatCard and IsUseTeamPoint, hides the large card and shows the fill button. The
	/// material group is activated first and hidden again only when _show is false; the parent's
	/// start group is always hidden, and _init asks the parent to refresh the inventory.
	/// </summary>
	private void initMatInfo(bool _show = true,bool _init = true)
	{
		IsUseTeamPoint = false;

		if(m_UpgradeMaterialGroup.activeSelf == false)
		{
			m_UpgradeMaterialGroup.SetActive(true);
		}
		
		m_CurMatCard = null;
		m_matCardL.SetActive(false);
		m_NoFillBtn.gameObject.SetActive(false);
		m_FillBtn.gameObject.SetActive(true);
		if(_show == false)
		{
			m_UpgradeMaterialGroup.gameObject.SetActive(false);
		}
		
		if(m_Parent.m_UPgradeStartGroup.activeSelf == true)
		{
			m_Parent.m_UPgradeStartGroup.SetActive(false);
		}
		
		if(_init)
		{
			m_Parent.CheckRefreshInven();
		}
	}

	public void OnclickTeamPointUseButton(GameObject go)
	{
		IsUseTeamPoint = true;
		
		GameObject Go_t = go;
		OnRankupOkBtn_Gold(Go_t);
	}
	
	/// <summary>
	/// Sends without team points, except that OnRankupOkBtn_Gold forces them on for SIGNATURE
	/// targets.
	/// </summary>
	public void OnclickTeamPointNotUseButton(GameObject go)
	{
		IsUseTeamPoint = false;
		GameObject Go_t = go;
		OnRankupOkBtn_Gold(Go_t);
	}

	/// <summary>
	/// OK callback of the out-of-team-points popup; pushes the single play menu scene.
	/// </summary>
	void onGoToSinglePlayMenuScene(GameObject go)
	{
		GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, false);
	}
}
