using UnityEngine;

/// <summary>
/// Draws one small staff (manager) card from a StaffCard the team holds or from a card ID.
/// </summary>
public class StaffCardDisplay_s : MonoBehaviour
{
	public GameObject	m_RootObj;

	public UITexture	m_Photo;

	public UILabel		m_Name;

	// 카드 등급.
	public UILabel		m_Kind;

	// 남은 경기 수.
	public UILabel		m_Games;

	public UISprite		m_SelectBg;

	/// <summary>
	/// Hides the whole card, so callers show it afterwards.
	/// </summary>
	public void Initialize()
	{
		m_RootObj = this.gameObject;

		m_SelectBg.gameObject.SetActive(false);
		m_RootObj.SetActive(false);
	}

	/// <summary>
	/// bShowGames also shows how many games the contract has left.
	/// </summary>
	public void SettingStaffCard(StaffCard nInputCard, bool bShowGames)
	{
		if (nInputCard == null)
			return;

		SettingStaffCard(nInputCard.GetCardID());

		m_Games.text = nInputCard.GetLimitNumberOfGames().ToString();
		m_Games.gameObject.SetActive(bShowGames);
	}

	public void SettingStaffCard(uint nInputCardID)
	{
		m_Games.gameObject.SetActive(false);

		BStaffCard pCard = BStaffCardTBL.GetCard(nInputCardID);
		if (pCard == null)
			return;

		m_Name.text = StaffCardDisplay.GetStaffName(pCard);
		m_Kind.text = pCard.GetKindString();
		m_Photo.mainTexture = StaffCardDisplay.LoadPhoto(pCard);
	}

	/// <summary>
	/// Shows the manager the team has appointed.
	/// </summary>
	public void SettingMyStaff()
	{
		SettingStaffCard(GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetEqipStaffCard(), true);
	}

	public void SetImage(string str, bool bShow)
	{
		m_SelectBg.spriteName = str;
		m_SelectBg.gameObject.SetActive(bShow);
	}
}
