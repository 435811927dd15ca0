/*
 * Runs the manager page of team management: it switches between the appointment and stat change
 * subpages and filters the commander inventory by sort order, league and team. OnEnter wires the
 * grade and division dropdown buttons, builds one team button per team for all leagues, which also
 * resets every filter, and opens the appointment page. Each dropdown handler toggles its group
 * and, only when the chosen value differs, updates its label and calls updateInven, which passes
 * m_Basic, m_League and m_TeamNumber to CommanderInven. OnExit closes any open commander popup,
 * destroys cloned textures, clears the selected card and hides the page.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class TeamManagement_TeamManagerPage : MonoBehaviour
{
    // 인벤토리 데이터 TYPE
    int m_League = 0;
    /// <summary>
    /// Team filter where 0 means none; 31 gets the same string id as the default club label and is
    /// turned into 0 by updateInven.
    /// </summary>
    int m_TeamNumber = 0;

    /// <summary>
    /// Starts as NOME; OnEnter sets APPOINTMENT before its first ChangePage call.
    /// </summary>
    MANAGERPAGESTATE eState = MANAGERPAGESTATE.NOME;
    INVEN_SORT m_Basic = INVEN_SORT.DEFAULT;
    #region 오브젝트
    public ApointPage m_ApointPage;
    public ChangeStatPage m_ChangeStatPage;
    public GameObject m_CommonGroup;

    // 팀 버틎
    public GameObject TeamButtonGroup;
    public GameObject m_GradeGroup;
    public GameObject m_DivisionGroup;
    public GameObject m_TeamButtonList;
    public GameObject m_TeamButtonGrid;
    /// <summary>
    /// Team buttons currently in the grid: 31 for all leagues, 15 for one league, null after
    /// removeButton.
    /// </summary>
    GameObject[] m_TeamButtonListItem;

    // 버틎 라벨
    public UILabel m_ClubButtonLabel;
    public UILabel m_GradeButtonLabel;
    public UILabel m_DivisionButtonLabel;

    public GameObject m_EmptyLabel;

    public CommanderInven m_CommanderInven;
    #endregion

    //바텀 버튼
    public BottomBtn[] BottomButton;
    /// <summary>
    /// Refreshs the inven.
    /// </summary>
    public void RefreshInven()
    {
        // The inventory is always refreshed; the appointment page also re-applies the filters
        // through updateInven, while the stat page only updates itself.
        m_CommanderInven.RefreshInven();

        if (eState == MANAGERPAGESTATE.APPOINTMENT)
        {
            m_ApointPage.UpdateAppintPage();
            updateInven();
        }
        else if (eState == MANAGERPAGESTATE.CHANGESTAT)
        {
            m_ChangeStatPage.UpdateChageStatPage();
        }
    }

    /// <summary>
    /// 감독 임명탭으로 이동.
    /// </summary>
    public void OnClickAppointPage()
    {
        // Reselecting the current tab does nothing, not even the click sound; OnEnter sets the
        // state before calling this, so that call returns here.
        if (eState == MANAGERPAGESTATE.APPOINTMENT)
            return;

		eState = MANAGERPAGESTATE.APPOINTMENT;

		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
        ChangePage();

     
    }

    /// <summary>
    /// 스텟 조정.
    /// </summary>
    public void OnClickChageStatPage()
    {
        if (eState == MANAGERPAGESTATE.CHANGESTAT)
            return;

		eState = MANAGERPAGESTATE.CHANGESTAT;

		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
        ChangePage();

      
    }

    /// <summary>
    /// 페이지 변경하기.
    /// </summary>
    void ChangePage()
    {
        // Order matters: the outgoing page gets SetActive(false, this) while its object is still
        // active, and the incoming page gets SetActive(true, this) only after its object is
        // switched on.
        switch (eState)
        {
            case MANAGERPAGESTATE.APPOINTMENT:
                m_ChangeStatPage.SetActive(false, this);
                m_ChangeStatPage.gameObject.SetActive(false);
                m_ApointPage.gameObject.SetActive(true);
                m_ApointPage.SetActive(true, this);
                break;
            case MANAGERPAGESTATE.CHANGESTAT:
                m_ApointPage.SetActive(false, this);
                m_ApointPage.gameObject.SetActive(false);
                m_ChangeStatPage.gameObject.SetActive(true);
                m_ChangeStatPage.SetActive(true, this);
                break;
            default:
                Debug.LogError("STATE ERROR");
                break;
        }
        // Every page switch ends with a refresh so the new page shows current inventory data.
        RefreshInven();
    }

    /// <summary>
    /// 페이지 들어옴
    /// </summary>
    public void OnEnter()
    {
        gameObject.SetActive(true);
        #region GradeButton
        // These children are looked up by name, so each must exist under m_GradeGroup; a missing
        // one throws on .gameObject.
        GameObject upperButton = m_GradeGroup.transform.Find("UpperButton").gameObject;
        GameObject lowerButton = m_GradeGroup.transform.Find("LowerButton").gameObject;
        GameObject orderButton = m_GradeGroup.transform.Find("OrderButton").gameObject;
        GameObject latelyButton = m_GradeGroup.transform.Find("LatelyButton").gameObject;

        upperButton.GetComponent<CardInvenSortButton>().Initialize(0, 1017013, 0);
        lowerButton.GetComponent<CardInvenSortButton>().Initialize(1, 1017014, 1);
        orderButton.GetComponent<CardInvenSortButton>().Initialize(2, 7001456, 2);
        latelyButton.GetComponent<CardInvenSortButton>().Initialize(3, 7001457, 3);

        // All four grade buttons report to OnclickGradeButton with values 0 to 3, which it casts
        // to INVEN_SORT.
        upperButton.GetComponent<CardInvenSortButton>().onClick = OnclickGradeButton;
        lowerButton.GetComponent<CardInvenSortButton>().onClick = OnclickGradeButton;
        orderButton.GetComponent<CardInvenSortButton>().onClick = OnclickGradeButton;
        latelyButton.GetComponent<CardInvenSortButton>().onClick = OnclickGradeButton;
        #endregion

        #region DivisionButton
        GameObject ALButton = m_DivisionGroup.transform.Find("ALButton").gameObject;
        GameObject NLButton = m_DivisionGroup.transform.Find("NLButton").gameObject;
        GameObject AllLeagueButton = m_DivisionGroup.transform.Find("AllLeagueButton").gameObject;

        ALButton.GetComponent<CardInvenSortButton>().Initialize(0, 1000003, 0);
        NLButton.GetComponent<CardInvenSortButton>().Initialize(1, 1000004, 1);
        AllLeagueButton.GetComponent<CardInvenSortButton>().Initialize(2, 1060421, 2);

        // Division values 0 to 2 become m_League in OnclickDivisionButton, where 2 selects every
        // league and 0 or 1 picks a list from TeamIDTBL.GetTeamFromLeague.
        ALButton.GetComponent<CardInvenSortButton>().onClick = OnclickDivisionButton;
        NLButton.GetComponent<CardInvenSortButton>().onClick = OnclickDivisionButton;
        AllLeagueButton.GetComponent<CardInvenSortButton>().onClick = OnclickDivisionButton;
        #endregion

        #region Label
        m_ClubButtonLabel.text = BCommonStringTBL.GetStringG(7000859);
        m_GradeButtonLabel.text = BCommonStringTBL.GetStringG(7001456);
        m_DivisionButtonLabel.text = BCommonStringTBL.GetStringG(1060421);
        #endregion

        // Building the all-team list also runs InitializeInven, resetting sort, league and team
        // and loading the inventory before the page opens.
        sortAllTeam();

		eState = MANAGERPAGESTATE.APPOINTMENT;
        ChangePage();
       
       
        OnClickAppointPage();
		// The first bottom button marks the appointment tab as selected, and all three dropdowns
		// start closed.
		BottomButton[0].SetSelect(true);
		BottomButton[1].SetSelect(false);
        m_GradeGroup.SetActive(false);
        TeamButtonGroup.SetActive(false);
        m_DivisionGroup.SetActive(false);


		((TeamManagementSceneManager)GlobalData.GetGameManager()).m_SceneUI.OnEnterSubScene(TEAMMGR_SUBSCENE.MANAGER);
    }

    /// <summary>
    /// 페이지 나감
    /// </summary>
    public void OnExit()
    {
        //임명/사임/재계약 팝업 판별
        if (m_ApointPage.GetCommanderPopup() != null)
        {
            // Any open appointment, dismissal or renewal popup is closed so it does not remain
            // after the page is hidden.
            m_ApointPage.GetCommanderPopup().GetComponent<CommanderPopup>().OnClickClose();
        }
        cleanCloneMemory();
        selectCardClear();
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// 클론 메모리 지우기.
    /// </summary>
    private void cleanCloneMemory()
    {
        // Every loaded Texture2D is gathered, and those whose names contain (Clone) are destroyed,
        // including asset data, then unloaded; afterwards unused assets are unloaded and a garbage
        // collection is forced.
        Texture2D[] textures = Resources.FindObjectsOfTypeAll(typeof(Texture2D)) as Texture2D[];
        if (textures != null)
        {
            List<Texture2D> destyoTexture = new List<Texture2D>();
    
            for (int i = 0; i < textures.Length; i++)
            {
                if (textures[i] != null)
                    destyoTexture.Add(textures[i]);
            }
    
            for (int j = 0; j < destyoTexture.Count; j++)
            {
                if (destyoTexture[j] == null)
                    continue;
    
                if (destyoTexture[j].name.Contains("(Clone)") == true)
                {
                    //지우기
                    UnityEngine.Texture2D.DestroyImmediate(destyoTexture[j], true);
                    Resources.UnloadAsset(destyoTexture[j]);
                }
            }
        }
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }


    /// <summary>
    /// 팀 이름 설정
    /// </summary>
    public void OnUpdateTeamButton(GameObject go, int wrapIndex, int realIndex)
    {
        // In all-league mode the team id is the absolute realIndex plus one, so realIndex -3 gives
        // team 4; otherwise the id is nList at wrapIndex from the current league's list.
        if (m_League == 2)
        {
            int Aindex = realIndex;
            if (Aindex < 0)
                Aindex = Aindex * -1;
            m_TeamButtonListItem[wrapIndex].GetComponent<CardInvenSortButton>().Initialize(realIndex, GetTeamString(Aindex + 1), Aindex + 1);
        }
        else
        {
            List<int> nList = TeamIDTBL.GetTeamFromLeague(m_League);
            int Aindex = realIndex;
            if (Aindex < 0)
                Aindex = Aindex * -1;
            m_TeamButtonListItem[wrapIndex].GetComponent<CardInvenSortButton>().Initialize(realIndex, GetTeamString(nList[wrapIndex]), nList[wrapIndex]);
        }
    }

    /// <summary>
    /// TEAM 버튼눌렸을
    /// </summary>
    void OnclickTeamButton(int _type, uint _string)
    {
        // A team button click toggles the team dropdown first; picking the team already selected
        // stops there without refreshing.
        bool value = TeamButtonGroup.activeSelf;

        TeamButtonGroup.SetActive(!value);

        if (m_TeamNumber == _type)
            return;

        m_TeamNumber = _type;

        Debug.LogError("_type" + _type.ToString() + "    " + BCommonStringTBL.GetStringG(_string));
        m_ClubButtonLabel.text = BCommonStringTBL.GetStringG(_string);
        
        updateInven();
    }

    /// <summary>
    /// 급여 버튼눌렸을 때.
    /// </summary>
    void OnclickGradeButton(int _type, uint _string)
    {
        bool value = m_GradeGroup.activeSelf;

        m_GradeGroup.SetActive(!value);

        // _type is cast straight to INVEN_SORT, so grade button values must match that enum's
        // order.
        if (m_Basic == (INVEN_SORT)_type)
            return;
        m_Basic = (INVEN_SORT)_type;

        Debug.LogError("_type" + _type.ToString() + "    " + BCommonStringTBL.GetStringG(_string));
        m_GradeButtonLabel.text = BCommonStringTBL.GetStringG(_string);
        
        updateInven();
    }

    /// <summary>
    /// 디비전 버튼눌렸을 때.
    /// </summary>
    void OnclickDivisionButton(int _type, uint _string)
    {
        bool value = m_DivisionGroup.activeSelf;

        m_DivisionGroup.SetActive(!value);

        // After the league changes the inventory is refreshed and the team list rebuilt; choosing
        // all leagues goes through sortAllTeam, which again resets sort order and team to their
        // defaults and refreshes, while a single league keeps the chosen team.
        if (m_League == _type)
            return;
        m_League = _type;

        Debug.LogError("_type" + _type.ToString() + "    " + BCommonStringTBL.GetStringG(_string));
        m_DivisionButtonLabel.text = BCommonStringTBL.GetStringG(_string);
        
        updateInven();
        //list reset
        if (m_League == 2)
            sortAllTeam();
        else
            sortLeagurTeam();
    }

    /// <summary>
    /// 급여 정렬버튼 눌림 
    /// </summary>
    public void OnclickGradeSortButton()
    {
        bool value = m_GradeGroup.activeSelf;

        m_GradeGroup.SetActive(!value);
        // Opening one dropdown closes the other two through reFrashSortButton.
        reFrashSortButton(1);
    }

    /// <summary>
    /// 디비전 정렬 버튼 눌림
    /// </summary>
    public void OnclickDivisionSortButton()
    {
        bool value = m_DivisionGroup.activeSelf;

        m_DivisionGroup.SetActive(!value);
        reFrashSortButton(2);
    }

    /// <summary>
    ///  팀 정렬 버튼 눌림
    /// </summary>
    public void OnclickTeamSortButton()
    {
        bool value = TeamButtonGroup.activeSelf;
        TeamButtonGroup.SetActive(!value);
        // value is the state before the toggle, so the list is rebuilt only when the dropdown
        // closes; with all leagues this also resets the filters through sortAllTeam.
        if (value)
        {
            if (m_League == 2)
                sortAllTeam();
            else
                sortLeagurTeam();
        }
        reFrashSortButton(3);
    }

    /// <summary>
    /// TEAM 정보
    /// </summary>
    public uint GetTeamString(int input)
    {
        // Negative input is made positive; 31 maps to the id used for the default club label, and
        // any other n to 7000618 + n, so team 5 gives 7000623.
        if (input < 0)
            input = input * -1; 

        if (input == 31) //전체 
            return 7000859;
        else
        {
            return (uint)(7000618 + input);
        }
    }
 
    #region 코치 인벤토리

    /// <summary>
    /// inven 초기화
    /// </summary>
    void InitializeInven()
    {
        // Defaults: sort DEFAULT, league 2 for all leagues and team 0 for none, applied at once by
        // updateInven.
        m_Basic = INVEN_SORT.DEFAULT;
        //default setting.
        m_League = 2; //AllLeague
        m_TeamNumber = 0; //None
        updateInven();
    }

    /// <summary>
    /// 인벤토리 정보갱신  type ALL 타입
    /// </summary>
    void updateInven()
    {
        if (m_EmptyLabel.activeSelf == true)
            m_EmptyLabel.SetActive(false);
        // Team 31 is treated as no team filter before the inventory call.
        if (m_TeamNumber == 31)
            m_TeamNumber = 0;
        m_CommanderInven.RefreshInven(m_Basic, m_League, m_TeamNumber);
        
        // The empty notice appears only when the sort isn't DEFAULT, league and team are both
        // nonzero and no card is shown; league 0 never shows it.
        if (m_Basic != INVEN_SORT.DEFAULT && m_League != 0 && m_TeamNumber != 0 && m_CommanderInven.GetShowCardCount() == 0)
            m_EmptyLabel.SetActive(true);
    }
    #endregion

    /// <summary>
    /// 팝업 리스너 보내주기 - TeamManageAppointment
    /// </summary>
    /// <returns></returns>
    public GameObject GetCommanderPopup()
    {
        // A missing popup is logged but null is still returned, so callers must check.
        if (m_ApointPage.GetCommanderPopup() == null)
            Debug.LogError("ERROR GetCommanderPopup");
        return m_ApointPage.GetCommanderPopup();
    }

    /// <summary>
    /// 카드 초기화
    /// </summary>
    public void selectCardClear()
    {
		// In the appointment state clearing the selection also reapplies the inventory filters;
		// the stat page clears only its own selection.
		if ( eState == MANAGERPAGESTATE.APPOINTMENT )
        {
            m_ApointPage.SelectCardClear();
            updateInven();
        }
        else if (eState == MANAGERPAGESTATE.CHANGESTAT)
        {
            m_ChangeStatPage.SelectCardClear();
        }
    }

    /// <summary>
    /// 정렬버튼 정렬
    /// </summary>
    /// <param name="nInputSort"></param>
    void reFrashSortButton(int nInputSort)
    {
        // 1, 2 and 3 stand for grade, division and team; each closes the other two dropdowns, and
        // other values change nothing.
        switch (nInputSort)
        {
            case 1:
                TeamButtonGroup.SetActive(false);
                m_DivisionGroup.SetActive(false);
                break;
            case 2:
                TeamButtonGroup.SetActive(false);
                m_GradeGroup.SetActive(false);
                break;
            case 3:
                m_GradeGroup.SetActive(false);
                m_DivisionGroup.SetActive(false);
                break;
            default:
                break;
        }
    }

		#region sort team
		/// <summary>
		/// 버튼 지우기.
		/// </summary>
		private void removeButton()
		{
			// Removes each button's grid child at the same index and destroys the button, so the
			// grid's child list must hold at least as many entries as the array.
			if (m_TeamButtonListItem != null)
			{
				List<Transform> childList = m_TeamButtonGrid.GetComponent<UIGrid>().GetChildList();
	            for (int i = 0; i < m_TeamButtonListItem.Length; i++)
	            {
	                m_TeamButtonGrid.GetComponent<UIGrid>().RemoveChild(childList[i]);
	                NGUITools.Destroy(m_TeamButtonListItem[i]);
	            }
	            m_TeamButtonListItem = null;
			}
		}
	
	    /// <summary>
	    /// 팀선택버튼 갯수수정.
	    /// </summary>
	    void sortAllTeam()
	    {
	        // A hidden team dropdown is shown while the buttons are rebuilt and positioned, then
	        // hidden again; an open one stays open.
	        bool bIsShow = TeamButtonGroup.activeSelf;
	        bool bSendeReset = true;
	        if (bIsShow == false)
	        {
	            TeamButtonGroup.SetActive(true);
	            bSendeReset = false;
	        }

	        m_ClubButtonLabel.text = BCommonStringTBL.GetStringG(7000859);
			if (m_TeamButtonListItem != null && m_TeamButtonListItem.Length > 0)
			{
				removeButton();
			}
	        // Button i is labelled with GetTeamString(i + 1) and given i + 1, so the last button
	        // gets 31 and the default club label id.
	        m_TeamButtonListItem = new GameObject[31];
	        for (int i = 0; i < m_TeamButtonListItem.Length; i++)
	        {
	            m_TeamButtonListItem[i] = NGUITools.AddChild(m_TeamButtonGrid,
	                                                         Resources.Load("UI/TeamManagement/TeamSortButton") as GameObject);
	            m_TeamButtonListItem[i].GetComponent<CardInvenSortButton>().Initialize(i, GetTeamString(i + 1), i + 1);
	            m_TeamButtonListItem[i].GetComponent<CardInvenSortButton>().onClick = OnclickTeamButton;
	            m_TeamButtonListItem[i].SetActive(true);
	        }
	
	        m_TeamButtonList.GetComponent<UIScrollView>().disableDragIfFits = true;
	        m_TeamButtonList.GetComponent<UIScrollView>().ResetPosition();
	        m_TeamButtonGrid.GetComponent<UIGrid>().Reposition();
	        if (bSendeReset == false)
	            TeamButtonGroup.SetActive(bSendeReset);
			// Rebuilding the all-league list always resets the filters and reloads the inventory.
			InitializeInven();
	    }
	
	    /// <summary>
	    /// 팀선택버튼 갯수수정.
	    /// </summary>
	    void sortLeagurTeam()
	    {
	        bool bIsShow = TeamButtonGroup.activeSelf;
	        bool bSendeReset = true;
	        if (bIsShow == false)
	        {
	            TeamButtonGroup.SetActive(true);
	            bSendeReset = false;
	        }

			if (m_TeamButtonListItem != null && m_TeamButtonListItem.Length > 0)
			{
				removeButton();
			}
	
	        // Fifteen buttons are made for one league, so GetTeamFromLeague must return at least
	        // 15 ids or indexing throws.
	        List<int> nList = TeamIDTBL.GetTeamFromLeague(m_League);
	        m_TeamButtonListItem = new GameObject[15];
	        for (int i = 0; i < m_TeamButtonListItem.Length; i++)
	        {
	            m_TeamButtonListItem[i] = NGUITools.AddChild(m_TeamButtonGrid,
	                                                         Resources.Load("UI/TeamManagement/TeamSortButton") as GameObject);
	            m_TeamButtonListItem[i].GetComponent<CardInvenSortButton>().Initialize(i, GetTeamString(nList[i]), nList[i]);
	            m_TeamButtonListItem[i].GetComponent<CardInvenSortButton>().onClick = OnclickTeamButton;
	            m_TeamButtonListItem[i].SetActive(true);
	        }
	
	        m_TeamButtonList.GetComponent<UIScrollView>().disableDragIfFits = true;
	        m_TeamButtonList.GetComponent<UIScrollView>().ResetPosition();
	        m_TeamButtonGrid.GetComponent<UIGrid>().Reposition();
	        if (bSendeReset == false)
	            TeamButtonGroup.SetActive(bSendeReset);
	    }
		#endregion

    /// <summary>
    /// 스텟 변경 결과물 회신
    /// </summary>
    /// <param name="nStaffCard"></param>
    public void ResultChageStat(StaffCard nStaffCard)
    {
        // A stat change result is passed on only while the stat page exists and is active;
        // otherwise it is dropped.
        if(m_ChangeStatPage != null && m_ChangeStatPage.gameObject.activeSelf == true)
            m_ChangeStatPage.ResultChageStat(nStaffCard);
    }

    public bool IsMixup()
    {
        return m_ChangeStatPage.IsMixup();
    }
}
