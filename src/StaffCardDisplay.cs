using System;
using UnityEngine;

/// <summary>
/// Draws one large staff (manager) card: name, grade and photo on the front, the stats the card
/// adds to the team on the back. A click turns the card over, or runs the delegate set with
/// SetDelegate instead.
/// </summary>
public class StaffCardDisplay : MonoBehaviour
{
	public GameObject	m_RootObj
	{
		get { return this.gameObject; }
	}

	// 앞면, 뒷면.
	public GameObject	m_Front;
	public GameObject	m_Back;

	public UITexture	m_Photo;

	public UILabel		m_Name;

	// 카드 등급.
	public UILabel		m_Kind;

	// 뒷면 : 추가 능력치.
	public UILabel		m_Stat;

	StaffCard			m_StaffCard = new StaffCard();
	STAFFCARD_KIND		m_eKind = STAFFCARD_KIND.NONE;
	bool				m_bBack;
	Action				m_ClickDelegate;

	public void SetActive(bool bActive)
	{
		m_RootObj.SetActive(bActive);
	}

	public bool IsActive()
	{
		return m_RootObj.activeSelf;
	}

	public STAFFCARD_KIND GetKind()
	{
		return m_eKind;
	}

	/// <summary>
	/// Shows the card front up, with its own added stats on the back.
	/// </summary>
	public void SettingStaffCard(StaffCard nInputCard)
	{
		if (nInputCard == null)
			return;

		m_StaffCard.SetStaffCard(nInputCard);
		ShowBack(false);

		BStaffCard pCard = BStaffCardTBL.GetCard(nInputCard.GetCardID());
		if (pCard == null)
			return;

		m_eKind			= pCard.m_Kind;
		m_Name.text		= GetStaffName(pCard);
		m_Kind.text		= pCard.GetKindString();
		m_Photo.mainTexture = LoadPhoto(pCard);

		SetBackStat(nInputCard.GetAddStatArray());
	}

	/// <summary>
	/// Writes the given added stats on the back, in place of the card's own.
	/// </summary>
	public void SetBackStat(int[] nInputAddStat)
	{
		StaffCard pCard = new StaffCard();
		pCard.SetStaffCard(m_StaffCard);
		pCard.ChangeCardAddStat(nInputAddStat);

		string strStat = string.Empty;
		foreach (StaffCardStat stat in pCard.GetAddStatList())
		{
			if (strStat.Length > 0)
				strStat += "\n";
			strStat += stat.m_Stat + " +" + stat.m_Value;
		}
		m_Stat.text = strStat;
	}

	public void SetDelegate(Action action)
	{
		m_ClickDelegate = action;
	}

	public void ToggleTrun()
	{
		ShowBack(!m_bBack);
	}

	public void OnClick()
	{
		if (m_ClickDelegate != null)
			m_ClickDelegate();
		else
			ToggleTrun();
	}

	void ShowBack(bool bBack)
	{
		m_bBack = bBack;
		m_Front.SetActive(!bBack);
		m_Back.SetActive(bBack);
	}

	public static string GetStaffName(BStaffCard pCard)
	{
		BStaff pStaff = BStaffTBL.GetBStaff(pCard.m_StaffUID);
		if (pStaff == null)
			return string.Empty;

		return BCommonStringTBL.GetStringG(pStaff.m_NameString);
	}

	/// <summary>
	/// A photo that fails to load falls back to the shared staff_card texture, as the bonus
	/// texture of BFixPurchaseTBL does.
	/// </summary>
	public static Texture LoadPhoto(BStaffCard pCard)
	{
		Texture pTexture = Singlton<AssetBundleManager>.I.LoadData_Object(string.Format("Texture/StaffPhoto/{0}", pCard.m_Photo), false) as Texture;

		if (pTexture == null)
			pTexture = Singlton<AssetBundleManager>.I.LoadData_Object("Texture/StaffPhoto/staff_card", false) as Texture;

		return pTexture;
	}
}
