/*
 * Confirmation popup for deleting a player card, a coach item or a staff card, or for unequipping
 * a staff card. Awake builds one display widget for each kind and hides the popup. Each OnEnter
 * overload records the target, its kind in m_EffectType and an error callback, then shows only the
 * matching widget and fills the titles. OnOkBtn branches on m_EffectType to send the matching
 * request through TeamManagementSceneManager or to report an error. Every path then closes the
 * popup through OnExit, which clears the targets.
 */
using UnityEngine;

internal class CardDeletePopup : MonoBehaviour
{
	private PlayerCardDisPlay_s m_DeletePlayerCard;

	private CoachCardDisplay_s m_DeleteCoachCard;

	private StaffCardDisplay_s m_DeleteStaffCard;

	private EFFECT_TYPE m_EffectType;

	private TeamManagerCardError m_Error;

	private PlayerCard targetPlayerCard;

	private InvenData targetCoachCard;

	private StaffCard targetStaffCard;

	private bool removeStaffCard;

	public UILabel[] Title = new UILabel[3];

	/// <summary>
	/// The three widgets are created once and reused by every later OnEnter. The popup stays hidden
	/// until an OnEnter activates it.
	/// </summary>
	private void Awake()
	{
		m_DeletePlayerCard = ICreate.Create<PlayerCardDisPlay_s>("DeleteCard_s", "UI/MLB/TeamManagement/PlayerCard_s");
		m_DeletePlayerCard.Initialize();
		m_DeleteCoachCard = ICreate.Create<CoachCardDisplay_s>("DeleteCard_s", "UI/MLB/TeamManagement/CoachCard_s");
		m_DeleteCoachCard.Initialize();
		m_DeleteStaffCard = ICreate.Create<StaffCardDisplay_s>("DeleteCard_s", "UI/MLB/TeamManagement/StaffCard_s");
		m_DeleteStaffCard.Initialize();
		base.gameObject.SetActive(false);
	}

	public void OnExit()
	{
		targetCoachCard = null;
		targetPlayerCard = null;
		targetStaffCard = null;
		base.gameObject.SetActive(false);
	}

	public void OnEnter(PlayerCard card, TeamManagerCardError Input_Error)
	{
		// m_EffectType must be set before activeDisplayCard, whose switch uses it to choose which
		// targets to clear.
		m_EffectType = EFFECT_TYPE.PLAYER;
		activeDisplayCard();
		targetPlayerCard = card;
		m_Error = Input_Error;
		base.gameObject.SetActive(true);
		m_DeletePlayerCard.DisplayPlayerCard(card, true, true, true);
		m_DeletePlayerCard.m_RootObj.SetActive(true);
		// The first two title labels get the same string and the third gets a second one. The
		// other overloads follow the same pattern.
		for (int i = 0; i < 2; i++)
		{
			Title[i].text = BCommonStringTBL.GetStringG(1015118u);
		}
		Title[2].text = BCommonStringTBL.GetStringG(1015119u);
	}

	public void OnEnter(InvenData nInputData, TeamManagerCardError Input_Error)
	{
		m_EffectType = EFFECT_TYPE.COACH;
		activeDisplayCard();
		targetCoachCard = nInputData;
		m_Error = Input_Error;
		base.gameObject.SetActive(true);
		ItemInfo item = BItemTBL.GetItem(targetCoachCard.ItemUID);
		// The coach display is keyed by a hidden-stat entry, which is found through the item's
		// EffectValue rather than by the item itself.
		BHiddenStat hiddenStat = BHidden_StatTBL.GetHiddenStat((int)item.EffectValue);
		m_DeleteCoachCard.SettingCoachCard((uint)hiddenStat.HiddenStatUID);
		m_DeleteCoachCard.m_RootObj.SetActive(true);
		for (int i = 0; i < 2; i++)
		{
			Title[i].text = BCommonStringTBL.GetStringG(7000915u);
		}
		Title[2].text = BCommonStringTBL.GetStringG(7000916u);
	}

	public void OnEnter(StaffCard nInputData, TeamManagerCardError Input_Error, bool removeStaff = false)
	{
		m_EffectType = EFFECT_TYPE.COMMANDER;
		activeDisplayCard();
		targetStaffCard = nInputData;
		// This is assigned after activeDisplayCard, which resets the flag to false. Reversing the
		// order would lose the caller's value.
		removeStaffCard = removeStaff;
		m_Error = Input_Error;
		base.gameObject.SetActive(true);
		m_DeleteStaffCard.SettingStaffCard(targetStaffCard, true);
		m_DeleteStaffCard.m_RootObj.SetActive(true);
		if (removeStaffCard)
		{
			for (int i = 0; i < 2; i++)
			{
				Title[i].text = BCommonStringTBL.GetStringG(7001473u);
			}
			Title[2].text = BCommonStringTBL.GetStringG(7001474u);
		}
		else
		{
			for (int j = 0; j < 2; j++)
			{
				Title[j].text = BCommonStringTBL.GetStringG(7000858u);
			}
			Title[2].text = BCommonStringTBL.GetStringG(7001399u);
		}
	}

	public void OnOkBtn()
	{
		switch (m_EffectType)
		{
		case EFFECT_TYPE.PLAYER:
			// The player branch checks the ID on the display widget's card, not on
			// targetPlayerCard. A zero or negative ID reports an error instead of sending a
			// request.
			if (m_DeletePlayerCard.m_PlayerCard.GetUniqueID() <= 0)
			{
				error();
			}
			else
			{
				((TeamManagementSceneManager)GlobalData.GetGameManager()).REQ_TEAMCARD_DELETE((byte)m_DeletePlayerCard.m_PlayerCard.GetCardType(), (int)m_DeletePlayerCard.m_PlayerCard.GetUniqueID());
			}
			break;
		case EFFECT_TYPE.COACH:
			if (targetCoachCard.ItemUniqueID <= 0)
			{
				error();
				break;
			}
			ItemInfo item = BItemTBL.GetItem(targetCoachCard.ItemUID);
			// Only items whose category is coach item are sent. Any other category found for the
			// ItemUID is reported as an error.
			if (item.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_COACHITEM)
			{
				((TeamManagementSceneManager)GlobalData.GetGameManager()).R_TEAMITEM_DELETE((byte)item.ItemCategory, (int)targetCoachCard.ItemUniqueID);
			}
			else
			{
				error();
			}
			break;
		case EFFECT_TYPE.COMMANDER:
			// In remove mode the request is an equip update with 0 and the ID of the staff card
			// currently equipped in the level manager, not the target's ID. Otherwise the target
			// card itself is deleted.
			if (targetStaffCard.GetUniqueID() <= 0)
			{
				error();
			}
			else if (removeStaffCard)
			{
				((TeamManagementSceneManager)GlobalData.GetGameManager()).R_TEAM_COACHCARD_EQUIPUPDATE(0, (int)GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetEqipStaffCard().GetUniqueID());
			}
			else
			{
				((TeamManagementSceneManager)GlobalData.GetGameManager()).R_TEAM_COACHCARD_DELETE((int)targetStaffCard.GetUniqueID());
			}
			break;
		default:
			error();
			break;
		}
		// This runs after every branch, errors included, so the popup closes however OK ends.
		OnExit();
	}

	public void OnCancelBtn()
	{
		OnExit();
	}

	/// <summary>
	/// Hides all three widgets so that only the one the caller then activates is visible, and
	/// clears the targets that belong to the other kinds.
	/// </summary>
	private void activeDisplayCard()
	{
		removeStaffCard = false;
		m_DeletePlayerCard.m_RootObj.SetActive(false);
		m_DeleteCoachCard.m_RootObj.SetActive(false);
		m_DeleteStaffCard.m_RootObj.SetActive(false);
		switch (m_EffectType)
		{
		case EFFECT_TYPE.PLAYER:
			targetCoachCard = null;
			targetStaffCard = null;
			break;
		case EFFECT_TYPE.COACH:
			targetPlayerCard = null;
			targetStaffCard = null;
			break;
		case EFFECT_TYPE.COMMANDER:
			targetCoachCard = null;
			targetPlayerCard = null;
			break;
		default:
			error();
			break;
		}
	}

	private void error()
	{
		// Logs the current kind, shows a two-string OK popup, and then calls the caller's error
		// callback if one was given.
		Debug.LogError("DELETE ERROR  : " + m_EffectType);
		GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1002002u), BCommonStringTBL.GetStringG(1060119u)));
		if (m_Error != null)
		{
			m_Error();
		}
	}
}
