/*
 * Switches the option scene between four tab groups (environment, inquiry, developer and help) and
 * a push-settings panel. Each switch calls OnExit on the other groups before OnEnter on the chosen
 * one, then toggles the two anchors. Awake points the environment group's LanguageChange at
 * InitString so the labels refresh after a language change, and Start fills the labels and opens
 * the inquiry tab. OnBack saves the config and reports push settings before leaving the scene.
 */
using UnityEngine;

public class GameOptionSceneUI : MonoBehaviour
{
    public GameObject HomeBtn;

    public GameOption_Environment m_EnvironmentGroup = null;
    public GameOption_Inquiry m_InquiryGroup = null;
    public GameOption_Developer m_DeveloperGroup = null;
    public GameOption_Help m_HelpGroup = null;

    public UILabel InquiryLable;
    public UILabel EnvironmentLable;
    public UILabel HelpLabel;
    public UILabel DeveloperLable;
    public GameObject Anchor_Default;
    public GameObject Anchor_PushGroup;

    void Awake()
    {
        m_EnvironmentGroup.LanguageChange = InitString;
        // The home button is set up according to whether the previous scene was the main menu.
        Utility.ChangeHomeBtn(HomeBtn, GlobalData.GetLevelManager().m_GameSceneManager.IsPrevScene_MainMenu() );
    }
    // Use this for initialization
    void Start()
    {
        InitString();
        OnInquiry();
    }

    public void InitString()
    {
        m_EnvironmentGroup.SetString();
        m_InquiryGroup.SetString();
        m_DeveloperGroup.SetString();
        m_HelpGroup.SetString();


        InquiryLable.text = BCommonStringTBL.GetStringG(1002031);
        EnvironmentLable.text = BCommonStringTBL.GetStringG(220804);
        HelpLabel.text = BCommonStringTBL.GetStringG(1181134);
        DeveloperLable.text = BCommonStringTBL.GetStringG(1001017);
    }

    public void OnEnvironment()
    {
        m_InquiryGroup.OnExit();
        m_DeveloperGroup.OnExit();
        m_HelpGroup.OnExit();
        m_EnvironmentGroup.OnEnter();

        Anchor_Default.SetActive(true);
        Anchor_PushGroup.SetActive(false);
    }

    public void OnInquiry()
    {
        m_EnvironmentGroup.OnExit();
        m_DeveloperGroup.OnExit();
        m_HelpGroup.OnExit();
        m_InquiryGroup.OnEnter();

        Anchor_Default.SetActive(true);
        Anchor_PushGroup.SetActive(false);
    }
    public void OnHelp()
    {
        m_EnvironmentGroup.OnExit();
        m_InquiryGroup.OnExit();
        m_DeveloperGroup.OnExit();

        // The help group is given the home button before it is entered.
        m_HelpGroup.SetHomeBtn(HomeBtn);
        m_HelpGroup.OnEnter();

        Anchor_Default.SetActive(true);
        Anchor_PushGroup.SetActive(false);
    }

    public void OnDeveloper()
    {
        m_EnvironmentGroup.OnExit();
        m_InquiryGroup.OnExit();
        m_HelpGroup.OnExit();
        m_DeveloperGroup.OnEnter();

        Anchor_Default.SetActive(true);
        Anchor_PushGroup.SetActive(false);
    }

	/// <summary>
	/// All four groups exit and the default anchor is hidden, so only the push panel shows. Back
	/// from here returns to the environment tab.
	/// </summary>
	public void OnPushDetail()
	{
        m_EnvironmentGroup.OnExit();
        m_InquiryGroup.OnExit();
        m_DeveloperGroup.OnExit();
        m_HelpGroup.OnExit();

        Anchor_Default.SetActive(false);
        Anchor_PushGroup.SetActive(true);	
	}
	public void OnClickBackBtn()
	{
		// Discards OnBack's result, since a button click has no caller to report to.
		OnBack();		
	}

    /// <summary>
    /// Returns false when back was handled inside the scene, by closing the tutorial or leaving the
    /// push panel. It returns true only after PopScene. The tutorial check comes first, so a back
    /// press in the tutorial saves nothing. Push flags are read from the in-memory config before it
    /// is written.
    /// </summary>
    public bool OnBack()
    {
        if( m_HelpGroup.eState == OPTIONHELP_STATE.TUTORIAL ) { 
            m_HelpGroup.OnClick_TutorialCloseBtn();
            return false;
        }
    
        bool bPush = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push;
        bool bPushNotice = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Notice;
        bool bPushNight = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Night;

        if( Anchor_PushGroup.activeSelf )
        {
            GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigDataDB.WriteData();
            HiveManager.DescriptionPush( bPush, false, 
                                         GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_vibe, 
                                         true, true, bPushNotice, bPushNight );            
            OnEnvironment();
            return false;
        }


        GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigDataDB.WriteData();
        HiveManager.DescriptionPush( bPush, false, 
                                     GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_vibe, 
                                     true, true, bPushNotice, bPushNight );
        
        GlobalData.GetLevelManager().PopScene();

        return true;
    }
}
