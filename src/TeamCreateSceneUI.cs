/*
 * Steps the player through team creation with a state machine. The path is REGIONSELECT, then
 * TEAMSELECT, then CONTINENTSELECT and COUNTRYSELECT only when no country is stored yet, and
 * finally the team select group's OnNextBtn with the chosen country. SetState shows and hides the
 * groups and buttons for each state. OnBack steps back one state. The scene manager switches to
 * TEAMCREATE_COMPLETE and toggles the Next button through the public methods here.
 */
using UnityEngine;

public class TeamCreateSceneUI : MonoBehaviour
{
    public TeamCreate_TeamSelectGroup m_TeamSelectGroup = null;

    public TeamCreate_CountrySelectGroup m_countryGroup = null;

	public GameObject m_EnterGroup = null;

    public GameObject m_TeamCreateCompleteGroup = null;
	public GameObject m_TeamCreateGroup = null;

	UILabel Title;    
	public GameObject m_BackBtn = null;
	public GameObject m_NextBtn = null;

	UIToggle m_ALBtn = null;
	
	/// <summary>
	/// Initial state; Awake sets it again through SetState so the groups match.
	/// </summary>
	TEAMCREATE_STATE m_eState = TEAMCREATE_STATE.REGIONSELECT;

	void Start()
	{
	}
	
	void Awake()
	{
		// GameObject.Find only returns active objects, so "Title" and "AL_SelectBtn" must be
		// active when Awake runs.
		Title = GameObject.Find("Title").GetComponent<UILabel>();

		m_ALBtn = GameObject.Find("AL_SelectBtn").GetComponent<UIToggle>();

		SetState(TEAMCREATE_STATE.REGIONSELECT);
	}

	/// <summary>
	/// Each state changes only some objects. COUNTRYSELECT does not hide the enter group or the
	/// team group, because CONTINENTSELECT has already hidden them. TEAMCREATE_COMPLETE leaves the
	/// back button as it was.
	/// </summary>
	public void SetState(TEAMCREATE_STATE state)
	{
		m_eState = state;

        if (m_eState == TEAMCREATE_STATE.REGIONSELECT)
        {
            m_EnterGroup.SetActive(true);

            m_TeamSelectGroup.OnExit();

	        m_BackBtn.SetActive( false);

            m_TeamCreateCompleteGroup.SetActive(false);
            m_countryGroup.OnExit();

			Utility.ChangeHomeBtn(m_BackBtn, true);
        }
		else if( m_eState == TEAMCREATE_STATE.TEAMSELECT)
		{
            m_EnterGroup.SetActive(false);
                        
            m_TeamSelectGroup.OnEnter( m_ALBtn.value);

	        m_BackBtn.SetActive(true);

            m_TeamCreateGroup.SetActive(true);
            m_TeamCreateCompleteGroup.SetActive(false);
            m_countryGroup.OnExit();

            // In TEAMSELECT, Next is visible only when GlobalData.g_bTeamCreate is set.
            if (GlobalData.g_bTeamCreate)
            {
                SetNextBtn(true);
            }
            else
            {
                SetNextBtn(false);
            }

			Utility.ChangeHomeBtn(m_BackBtn, false);
		}
        else if (m_eState == TEAMCREATE_STATE.CONTINENTSELECT)
        {
            m_EnterGroup.SetActive(false);
            m_TeamSelectGroup.OnExit();

            m_TeamCreateCompleteGroup.SetActive(false);
            m_countryGroup.OnEnter(1);

			Utility.ChangeHomeBtn(m_BackBtn, false);
        }
        else if (m_eState == TEAMCREATE_STATE.COUNTRYSELECT)
        {
            m_TeamCreateGroup.SetActive(true);
            m_TeamCreateCompleteGroup.SetActive(false);
            m_countryGroup.OnEnter(2);

			Utility.ChangeHomeBtn(m_BackBtn, false);
        }
        else if (m_eState == TEAMCREATE_STATE.TEAMCREATE_COMPLETE)
        {
            m_TeamCreateGroup.SetActive(false);
            m_TeamCreateCompleteGroup.SetActive(true);            
            m_countryGroup.OnExit();
        }
	}
	
	public void ReceiveValidCheck(bool bEnable)
	{
		m_NextBtn.SetActive(bEnable);
	}

	public void SetNextBtn(bool bEnable)
	{
		m_NextBtn.SetActive(bEnable);
	}

	public void SetNickNameExplain(string strExplain, Color TextColor)
	{
		m_TeamSelectGroup.SetNickNameExplain(strExplain, TextColor);
	}

	/// <summary>
	/// Returns false when it stepped back a state. Returns true in REGIONSELECT and
	/// TEAMCREATE_COMPLETE so the caller can handle the back action.
	/// </summary>
	public bool OnBack()
	{
		switch (m_eState)
		{
			case TEAMCREATE_STATE.TEAMSELECT:
				SetState(TEAMCREATE_STATE.REGIONSELECT);
                SetNextBtn(true); //블루가 들어 갈수 있으므로 true
				break;
            case TEAMCREATE_STATE.CONTINENTSELECT:
                SetState(TEAMCREATE_STATE.TEAMSELECT);
                break;
            case TEAMCREATE_STATE.COUNTRYSELECT:
                SetState(TEAMCREATE_STATE.CONTINENTSELECT);
                break;
			default:
				return true;
		}

		return false;
	}

	public void OnBackBtn()
	{
		// The result is ignored when the on-screen back button is used.
		OnBack();
	}

	public void OnNextBtn()
	{
		switch (m_eState)
		{
			case TEAMCREATE_STATE.REGIONSELECT:
				SetState(TEAMCREATE_STATE.TEAMSELECT);
				break;
			case TEAMCREATE_STATE.TEAMSELECT:
			    // A stored country above 0 skips both pickers; a stored 0 leads to
			    // CONTINENTSELECT.
			    if (0 < GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nCountry)
			    {
			        m_TeamSelectGroup.OnNextBtn(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nCountry);                    
			    }
			    else
			    {
                    SetState(TEAMCREATE_STATE.CONTINENTSELECT);
                }
				break;
            case TEAMCREATE_STATE.CONTINENTSELECT:
                SetState(TEAMCREATE_STATE.COUNTRYSELECT);
                break;
            case TEAMCREATE_STATE.COUNTRYSELECT:
                m_TeamSelectGroup.OnNextBtn(m_countryGroup.m_FinalCountryIdx);
                break;
		}
	}

	/// <summary>
	/// If preloading has run, team and exercise rates are recalculated and the single play menu
	/// opens; otherwise the preloading scene opens.
	/// </summary>
	public void OnTeamCreateComplete()
	{
		if (GlobalData.g_PreLoading)
		{
			GlobalData.GetLevelManager().m_GameDataStorage.CalcMyTeamRate();
			GlobalData.GetLevelManager().m_GameDataStorage.CalcExerciseTeamRate();

			GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, false);
		}
		else
		{
			GlobalData.GetLevelManager().PushScene(GameScene.PreLoadingScene, false);
		}
	}
}
