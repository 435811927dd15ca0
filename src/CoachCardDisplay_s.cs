using UnityEngine;

/// <summary>
/// Draws one small coach card from its hidden stat: the coach's name and the stat he teaches.
/// </summary>
public class CoachCardDisplay_s : MonoBehaviour
{
	public GameObject	m_RootObj;

	public UILabel		m_Name;

	// 히든 스탯 이름.
	public UILabel		m_StatName;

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

	public void SettingCoachCard(uint nHiddenStatUID)
	{
		BHiddenStat pStat = BHidden_StatTBL.GetHiddenStat((int)nHiddenStatUID);
		if (pStat == null)
			return;

		m_StatName.text = BCommonStringTBL.GetStringG(pStat.HiddenStatNameString);

		BCoachCard pCoach = BHidden_CoachCardTBL.GetCoachCardInfo(pStat.CoachUID);
		if (pCoach == null)
			return;

		m_Name.text = BCommonStringTBL.GetStringG(pCoach.LastNameString);
	}

	public void SetImage(string str, bool bShow)
	{
		m_SelectBg.spriteName = str;
		m_SelectBg.gameObject.SetActive(bShow);
	}
}
