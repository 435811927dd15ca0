using System;
using UnityEngine;

/// <summary>
/// Draws one large coach card from the coach item: the coach's name and team on the front, the
/// hidden stat he teaches on the back. A click runs clickdelegate when one is set, and turns the
/// card over otherwise.
/// </summary>
public class CoachCardDisplay : MonoBehaviour
{
	public GameObject	m_RootObj
	{
		get { return this.gameObject; }
	}

	// 앞면, 뒷면.
	public GameObject	m_Front;
	public GameObject	m_Back;

	public UILabel		m_Name;

	public UILabel		m_TeamName;

	// 뒷면 : 히든 스탯.
	public UILabel		m_Stat;

	public Action		clickdelegate;

	int					m_ItemID;
	bool				m_bBack;

	public void SetActive(bool bActive)
	{
		m_RootObj.SetActive(bActive);
	}

	public void DisplayCoachCard(InvenData nInputData)
	{
		SettingCoachCard((int)nInputData.ItemUID);
	}

	public void DisplayCoachCard(ItemInfo nInputItem)
	{
		SettingCoachCard((int)nInputItem.UID);
	}

	/// <summary>
	/// The coach item's EffectValue names the hidden stat, and the hidden stat names the coach.
	/// </summary>
	public void SettingCoachCard(int nItemID)
	{
		m_ItemID = nItemID;
		ShowBack(false);

		ItemInfo pItem = BItemTBL.GetItem((uint)nItemID);
		if (pItem == null)
			return;

		BHiddenStat pStat = BHidden_StatTBL.GetHiddenStat((int)pItem.EffectValue);
		if (pStat == null)
			return;

		m_Stat.text = BCommonStringTBL.GetStringG(pStat.HiddenStatNameString) + "\n" + BCommonStringTBL.GetStringG(pStat.HIddenStatInfomationString);

		BCoachCard pCoach = BHidden_CoachCardTBL.GetCoachCardInfo(pStat.CoachUID);
		if (pCoach == null)
			return;

		m_Name.text		= BCommonStringTBL.GetStringG(pCoach.NameString);
		m_TeamName.text	= TeamIDTBL.GetFullName((byte)pCoach.TeamNumber);
	}

	public int GetItemID()
	{
		return m_ItemID;
	}

	public void ToggleTrun()
	{
		ShowBack(!m_bBack);
	}

	public void OnClick()
	{
		if (clickdelegate != null)
			clickdelegate();
		else
			ToggleTrun();
	}

	void ShowBack(bool bBack)
	{
		m_bBack = bBack;
		m_Front.SetActive(!bBack);
		m_Back.SetActive(bBack);
	}
}
