/*
 * Drives the top bar shared across scenes. Awake looks up the bar objects by name and hides the
 * whole group. OnEnter shows the bar and picks either the lobby layout (Type1) or the Type2 layout
 * with its TYPE2, TYPE3 or shop variant. RefreshAll then copies team name, logo, cash, points,
 * team rating and VIP grade from the level manager's game data storage into both layouts. Labels
 * change only when a refresh method runs, so code that changes cash, points or team data must call
 * RefreshAll or the matching Refresh method afterwards.
 */
using UnityEngine;

public class GlobalUI_Topbar : MonoBehaviour
{
	public GameObject m_TopBarGroup;		//전체
	public GameObject m_TopBarGroup_TL;
	public GameObject m_TopBarGroup_TR;
	public GameObject m_BottomBarGroup_B;

	public UISprite		m_TeamLogo;
	public UISprite		m_TeamLogoColor;
	public UILabel		m_TeamName;
	public UILabel		m_CurrentCash;
	public UILabel		m_CurrentPoint;

	public UILabel		m_PageTitle;

	public UILabel		m_TeamRate;

	// 로비 
	public GameObject Type1;
	public UILabel name;
	public UIButton vip1;

	// 리그
	public GameObject Type2;
	public UISprite		m_TeamLogo2;
	public UILabel		m_TeamName2;
	public UILabel		m_CurrentCash2;
	public UILabel		m_CurrentPoint2;
	public GameObject	PointBtn;
	public GameObject	PointGroup;
	public UIButton vip2;

	public GameObject TypeAnchor_TR;

	public void Awake()
	{
		// Only these fields are looked up by name here, so Type1, Type2, the second-layout
		// widgets, m_TeamName, m_TeamLogoColor and the VIP buttons must be assigned in the
		// inspector. GameObject.Find returns only active objects, which is why these lookups run
		// before the group is hidden.
		m_TopBarGroup			= GameObject.Find("TopBarGroup");
		m_TopBarGroup_TL		= GameObject.Find("TopBarGroup(TL)");
		m_TopBarGroup_TR		= GameObject.Find("TopBarGroup(TR)");
		m_BottomBarGroup_B		= GameObject.Find("BottomBarGroup(B)");

		m_TeamLogo				= GameObject.Find("TeamLogoBtn").GetComponent<UISprite>();
		m_CurrentCash			= GameObject.Find("CurStar").GetComponent<UILabel>();
		m_CurrentPoint			= GameObject.Find("CurGold").GetComponent<UILabel>();
		
		m_PageTitle				= GameObject.Find("PageTitle").GetComponent<UILabel>();
		m_TeamRate = GameObject.Find("TeamRate").GetComponent<UILabel>();


		m_TopBarGroup.SetActive(false);
	}

	// VIP 표시
	public void UpdateVIP()
	{
		// The sprite name is the prefix plus the grade's decimal digits: grade 3 gives
		// main_vip_lv03, and grade 10 gives main_vip_lv010.
		vip1.SetChangeDefaultSprite("main_vip_lv0" + GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.btVipGrade);
		vip2.SetChangeDefaultSprite("main_vip_lv0" + GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.btVipGrade);

	}

	public void OnEnter(GLOBALUI_TYPE eType)
	{
		m_TopBarGroup.SetActive(true);

		// TYPE1 leaves PointBtn and TypeAnchor_TR as a previous call left them. An unlisted type
		// keeps whichever layout was already active.
		switch(eType)
		{
			case GLOBALUI_TYPE.TYPE1 :
				Type1.SetActive(true);
				Type2.SetActive(false);
				break;
			case GLOBALUI_TYPE.TYPE2:
				Type2.SetActive(true);
				Type1.SetActive(false);
				PointBtn.SetActive(true);
				TypeAnchor_TR.SetActive(true);
				break;
			case GLOBALUI_TYPE.TYPE3:
				Type2.SetActive(true);
				Type1.SetActive(false);
				PointBtn.SetActive(true);
				TypeAnchor_TR.SetActive(false);
				break;
			case GLOBALUI_TYPE.TYPE_SHOP:
				Type2.SetActive(true);
				Type1.SetActive(false);
				PointBtn.SetActive(false);
				TypeAnchor_TR.SetActive(true);
				break;
				
			default: break;
		}

		// The name label is put back at a fixed local position on every entry.
		name.transform.localPosition = new Vector3(75, 18.4f, 0);

		//UI 표시가 아닌 Active로 끄고 켜기 때문에 여기서 전체 리프레쉬해줘도 무방
		RefreshAll();
	}

	public void OnExit()
	{
		m_TopBarGroup.SetActive(false);
	}

	public void RefreshAll()
	{
		//최초진입인 메인씬에서도 모든장소에서 무조건 호출되고, 네트워크에서도 호출되기때문에 통합한다.
		//ex ) 네트워크로 업데이트하고 메인씬 들어오면 이 함수 호출해서 새값으로 업데이트해줌
		//ex2) 최초진입인 메인씬일경우 네트워크에서 데이터 가져오고 본씬들어가기 전에 이 새로운 값 호출

		//비용이나 다른씬들어간다던지 다른데에서 다시 탑바 리프레쉬 할때
		//네트워크에서 새로 데이터 받은상황이 아니여도 이 함수 호출해서 리프레쉬해줌
		//ex ) 비용으로 인해서 - 1000됐을때 이쪽에 - 1000 된걸 보여줌

		//성공시 새값 보여주도록 리프레쉬 함수 통합
		RefreshTopbarTeamIcon();
		RefreshPointAndCash();
		RefreshTeamRate();

		UpdateVIP();
	}

	public void RefreshTeamRate()
	{
		// The average is truncated to a whole number before display, so 78.9 shows as 78.
		float fOvr = (int)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.GetAvg();
		m_TeamRate.text = fOvr.ToString();
	}

	public void RefreshPointAndCash()
	{
		// The format #,##0 adds group separators and no decimals: 1234567 shows as 1,234,567 and 0
		// as 0. Both layouts get the same values.
		m_CurrentCash		.text = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nCash.ToString("#,##0");
		m_CurrentPoint		.text = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint.ToString("#,##0");

		m_CurrentCash2		.text = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nCash.ToString("#,##0");
		m_CurrentPoint2		.text = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint.ToString("#,##0");
	}

	public void RefreshPageTitle()
	{
		// RefreshAll does not call this, so the title changes only when this is called after
		// GlobalUIManager.title is set.
		m_PageTitle.text = GlobalUIManager.title;
	}

	void RefreshTopbarTeamIcon()
	{
		m_TeamName.text		= GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName;
		m_TeamName2.text = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName;

		// The names above are set even without tables. Logos are set only when the table manager
		// exists. A team UID missing from the team table logs an error and leaves the previous
		// logos in place.
		if (GlobalData.GetLevelManager().m_TBLManager != null)
		{
			//여러팀중 선택팀 얻기
			TeamID selectedTeamData = null;
			TeamIDTBL teamIDTBL = (TeamIDTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL);

			if (teamIDTBL.FindFromTBL(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, out selectedTeamData) == false)
			{
				Debug.LogError("TeamIDTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
				return;
			}

			m_TeamLogo.spriteName = selectedTeamData.m_Icon[0];
			m_TeamLogo2.spriteName = selectedTeamData.m_Icon[0];
			m_TeamLogoColor.color = Utility.GetTeamColor4LogoBG(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
		}
	}

	public void OnTeamLogoBtn()
	{
	}
}
