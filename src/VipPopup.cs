/*
 * Shows the player's VIP status: grade, total points, points needed for the next grade, points and
 * days left before points expire, and the grade left after they expire. Below this, one benefit
 * page per grade can be paged from 1 to 7.
 */
using UnityEngine;

public class VipPopup : Mono_UI
{
	// Linkers
	public UISprite CurrentVipGrade;
	public UILabel CurrentVipPoint;
	public UILabel NextVipPoint;
	public UILabel existPoint;
	public UILabel existTime;
	public UISprite existGrade;
	public UILabel SubTitle;
	public UILabel explain;
	public UILabel Desc;

	private int currentpage = 1;

	// Methods
	public override void Init()
	{
		CurrentVipGrade.spriteName = "main_vip_lv0" + GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.btVipGrade;
		CurrentVipPoint.text = string.Format(BCommonStringTBL.GetStringG(7000566), GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.nTotalVipPoint.ToString());

		VipInfo nextVipInfo = BVipBenefitTBL.GetData(E_VIP_BENEFITS.eVB_GRADE_POINT);
		int nextPoint = 0;
		// Grade-point thresholds are indexed by grade; if no entry exists above the current grade,
		// 0 is shown. Example: grade 2, thresholds 0, 100, 300 and 600, and 250 points give 600
		// minus 250, which is 350.
		if( nextVipInfo.value.Length > GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.btVipGrade + 1)
		{
			nextPoint = nextVipInfo.value[GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.btVipGrade + 1] - GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.nTotalVipPoint;
		}
		NextVipPoint.text = string.Format(BCommonStringTBL.GetStringG(7000566), nextPoint.ToString());

		existPoint.text = string.Format(BCommonStringTBL.GetStringG(7000566), GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.nExtinctionVipPoint.ToString());

		// The remaining time is given in seconds, and only whole days are shown.
		System.TimeSpan spans = new System.TimeSpan(0,0, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.nExtinctionRemainTime);
		existTime.text = string.Format(BCommonStringTBL.GetStringG(7000567), spans.Days.ToString());

		int exist = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.nTotalVipPoint - GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.nExtinctionVipPoint;
		// The last threshold index not above the points left after expiry becomes that grade, and
		// 7 stays if none match. Example: 250 points with the thresholds above give grade 1.
		int exgrade = 7;
		for(int i = 0; i < nextVipInfo.value.Length; i++) 
		{
			if( nextVipInfo.value[i] <= exist )
			{
				exgrade = i;
			}
		}

		existGrade.spriteName = "main_vip_lv0" + exgrade;

		// The page opens at the player's grade, but never below page 1.
		if(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.btVipGrade <= 1)
		{
			currentpage = 1;
		}
		else
		{
			currentpage = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.btVipGrade;
		}

		UpdateCurrentVipPage();
	}

	/// <summary>
	/// 넘기기 버튼 누르면 현재보여줄 정보의 tbl을 갱신한다.
	/// </summary>
	private void UpdateCurrentVipPage()
	{
		VipInfo nVipInfo = BVipBenefitTBL.GetData(E_VIP_BENEFITS.eVB_GRADE_POINT);

		SubTitle.text = string.Format(BCommonStringTBL.GetStringG(7000568), currentpage.ToString());
		explain.text = string.Format(BCommonStringTBL.GetStringG(7000569), nVipInfo.value[currentpage].ToString());

		Desc.text = BCommonStringTBL.GetStringG((uint)(7000570 + currentpage -1));
	}

	/// <summary>
	/// 넘기기 버튼 누르면 현재보여줄 정보의 page를 +1시킨다.
	/// 하단의 subtitle, explain 의 string 도 갱신해준다
	/// </summary>
	public void OnNextBtn()
	{
		// Next stops at page 7 and previous at page 1, and the page indexes the threshold list
		// directly, so it must stay within that list's length.
		if(currentpage > 6 ) return;


		currentpage += 1;

		UpdateCurrentVipPage();
	}

	public void OnPrevBtn()
	{
		if (currentpage < 2 ) return;

		currentpage -= 1;

		UpdateCurrentVipPage();
	}
}
