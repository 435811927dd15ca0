/*
 * Drives the startup scene's widgets. Initialize caches scene objects by name and hides them.
 * After that, callers switch the visible logo with SetSceneStep, show patch download progress and
 * the version, and run the login group. The login buttons call HiveManager and pass the scene
 * manager's HiveLoginCallback. Every other method uses the references that Initialize stores, so
 * Initialize must run first.
 */
using UnityEngine;

public class LogoSceneUI : MonoBehaviour
{
	/// <summary>
	/// Set in Initialize by casting the manager with as. A manager of any other type leaves this
	/// null, and the login handlers then fail when they read HiveLoginCallback.
	/// </summary>
	private LogoSceneManager	m_SceneManager			= null;

	private GameObject			m_UpdateProgress		= null;
	private GameObject			m_UpdateFileName		= null;
	private GameObject			m_UpdateFileNameHeader	= null;
    private GameObject          m_UpdatePercent         = null;
    private GameObject          m_UpdatePercent_        = null;
    private GameObject          m_VersionText           = null;
	private GameObject			m_LogoBackground        = null;
	/// <summary>
	/// These public logo, login and popup fields are not looked up in Initialize, so they must be
	/// assigned beforehand. Initialize calls SetActive on m_GarlaniaLogo, m_RalraTialLogo,
	/// m_LoginGroup and GuestLoginPopup directly.
	/// </summary>
	public	GameObject			m_GarlaniaLogo			= null;
	public GameObject			m_RalraTialLogo			= null;
	private GameObject			m_GamePrivacyBtn		= null;
	private GameObject			m_LoadingBG				= null;
    private GameObject          m_GoogleBG              = null;
	/// <summary>
	/// Although public, this field is overwritten in Initialize by the object named
	/// ConnectionStatus.
	/// </summary>
	public GameObject			m_ConnectStatusText = null;
	public GameObject			m_LoginGroup = null;
	public GameObject			m_GuestLoginBtn = null;
	public GameObject			m_HiveLoginBtn = null;
	public GameObject GuestLoginPopup = null;
	public LanguageSelectionPopup languageSelectionPopup =null;

	public bool Initialize( MonoBehaviourExtend manager, ClassObject obj )
	{
		m_SceneManager	= manager as LogoSceneManager;

        // GameObject.Find returns only active objects, so these must be active when Initialize
        // runs. All lookups finish before any object is hidden below.
        m_GoogleBG               = GameObject.Find("GoogleBG");
        m_LogoBackground         = GameObject.Find("LogoBackground");
		m_GamePrivacyBtn		 = GameObject.Find("PrivacyBtn");
		m_LoadingBG				 = GameObject.Find("LoadingBG");

		m_UpdateProgress		 = GameObject.Find("UpdateProgress");
		m_UpdateFileName		 = GameObject.Find("UpdateFileName");
		m_UpdateFileNameHeader	 = GameObject.Find("UpdateFileNameHeader");
        m_UpdatePercent          = GameObject.Find("UpdatePercent");
        m_UpdatePercent_         = GameObject.Find("UpdatePercent_");
        m_VersionText            = GameObject.Find("GameVersion");
        m_ConnectStatusText      = GameObject.Find("ConnectionStatus");

		m_LogoBackground.SetActive(false);
		m_RalraTialLogo.SetActive(false);
		m_GarlaniaLogo.SetActive(false);
		m_GamePrivacyBtn.SetActive(false);
		m_LoadingBG.SetActive(false);

		m_UpdateProgress.SetActive(false);
		m_UpdateFileName.SetActive(false);
		m_UpdateFileNameHeader.SetActive(false);
        m_UpdatePercent.SetActive(false);
        m_UpdatePercent_.SetActive(false);
        m_VersionText.SetActive(false);
		m_LoginGroup.SetActive(false);
		GuestLoginPopup.SetActive(false);


		// Every path returns true. A missing object shows up as a null reference exception, not as
		// false.
		return true;
	}

	public void ShowLanguageSelection(System.Action okcall)
	{
		// The callback is stored before the popup is shown, so it is already in place when the
		// popup can be confirmed.
		languageSelectionPopup.OkCall = okcall;
		languageSelectionPopup.gameObject.SetActive(true);
	}

	/// <summary>
	/// Returns true when the back press was used to close the guest popup, and false when the
	/// caller should handle it.
	/// </summary>
	public bool OnBack()
	{
		if (GuestLoginPopup.activeSelf)
		{
			GuestLoginPopup.SetActive(false);
			return true;
		}

		return false;
	}

	public void ShowHiveLogin()
	{
		m_LoginGroup.SetActive(true);
		m_GuestLoginBtn.SetActive(true);

		SetConnectionStatus(string.Empty);
	}

	/// <summary>
	/// Maps the login state to the login UI. LOGIN or GUEST hides the group, LOGOUT shows it
	/// without the guest button, and any other state shows it with the guest button.
	/// </summary>
	public void CheckHiveLogin()
	{
		if (HiveManager.IsLoginType(HIVELOGIN_TYPE.LOGIN) == true)
		{
			m_LoginGroup.SetActive(false);
		}
		else if (HiveManager.IsLoginType(HIVELOGIN_TYPE.GUEST) == true)
		{
			m_LoginGroup.SetActive(false);
		}
		else if (HiveManager.IsLoginType(HIVELOGIN_TYPE.LOGOUT) == true)
		{
			m_LoginGroup.SetActive(true);
			m_GuestLoginBtn.SetActive(false);
		}
		else
		{
			m_LoginGroup.SetActive(true);
			m_GuestLoginBtn.SetActive(true);
		}
	}

	public void OnHiveLogin()
	{
		// The loading UI is turned on before the login call, and nothing in this class turns it
		// off again.
		GameUI.ActiveLoadingUI(true, string.Empty);
		HiveManager.LoginHive(m_SceneManager.HiveLoginCallback);
	}

	public void OnGuestLogin()
	{
		GuestLoginPopup.SetActive(true);
	}

	/// <summary>
	/// Confirming hides both the popup and the login group before the guest login starts, so those
	/// buttons are out of view while it runs.
	/// </summary>
	public void OnGuestLoginOk()
	{
		GameUI.ActiveLoadingUI(true, string.Empty);
		GuestLoginPopup.SetActive(false);
		m_LoginGroup.SetActive(false);
		HiveManager.LoginGuest(m_SceneManager.HiveLoginCallback);
	}

	public void SetVersion( string strVersion )
    {
        m_VersionText.GetComponent<UILabel>().text  = strVersion;
    }

    /// <summary>
    /// Shows or hides the five download widgets as one set.
    /// </summary>
    public void SetPatchDownloadStep(bool bStart)
    {
        if (bStart)
        {
            m_UpdateProgress.SetActive(true);
            m_UpdateFileName.SetActive(true);
            m_UpdateFileNameHeader.SetActive(true);
            m_UpdatePercent.SetActive(true);
            m_UpdatePercent_.SetActive(true);
        }
        else
        {
            m_UpdateProgress.SetActive(false);
            m_UpdateFileNameHeader.SetActive(false);
            m_UpdateFileName.SetActive(false);
            m_UpdatePercent.SetActive(false);
            m_UpdatePercent_.SetActive(false);
        }
    }

	/// <summary>
	/// Writes straight to the NGUI slider value, which runs from 0 to 1. For example, 0.25 fills a
	/// quarter of the bar.
	/// </summary>
	public void SetPatchDownloadProgress( float fProgerss )
	{
		m_UpdateProgress.GetComponent<UISlider>().value = fProgerss;
	}

	/// <summary>
	/// Resets the header to fixed text on every call, so a header set with SetUpdateFileNameHeader
	/// lasts only until the next call here.
	/// </summary>
	public void SetPatchDownloadData( string strFileName, string strProgress )
	{
		m_UpdateFileNameHeader.GetComponent<UILabel>().text = "Downloading ";
		m_UpdateFileName.GetComponent<UILabel>().text       = strFileName;
		m_UpdatePercent.GetComponent<UILabel>().text        = strProgress;
	}

	public void SetUpdateFileNameHeader(string name)
	{
		m_UpdateFileNameHeader.GetComponent<UILabel>().text = name;
	}

	public void SetConnectionStatus( string ConnectionStatus )
	{
		m_ConnectStatusText.GetComponent<UILabel>().text = ConnectionStatus;
	}

	/// <summary>
	/// Each logo step turns its own logo on and the other logos off. The later steps change
	/// nothing, so the widgets keep whatever the last logo step left.
	/// </summary>
	public void SetSceneStep( E_LOGOSCENE_STEP eSceneStep )
    {
		switch (eSceneStep)
		{
			case E_LOGOSCENE_STEP.eLSS_GOOGLE_LOGO:
            {
                m_GoogleBG.SetActive(true);
				m_RalraTialLogo.SetActive(false);
				m_LogoBackground.SetActive(false);
				m_GarlaniaLogo.SetActive(false);
			}
			break;

			case E_LOGOSCENE_STEP.eLSS_RALRATIA_LOGO:
			{
				m_RalraTialLogo.SetActive(true);
				m_LogoBackground.SetActive(true);
                m_GoogleBG.SetActive(false);
                m_GarlaniaLogo.SetActive(false);
			}
			break;

			case E_LOGOSCENE_STEP.eLSS_GARLANIA_LOGO:
			{
				m_GarlaniaLogo.SetActive(true);
				m_LogoBackground.SetActive(true);
				m_RalraTialLogo.SetActive(false);
                m_GoogleBG.SetActive(false);
            }
			break;

			case E_LOGOSCENE_STEP.eLSS_MLB_LOGO:
			{
				// The version text and loading background become visible from this step on, after
				// Initialize hid them.
				m_VersionText.SetActive(true);
				m_LoadingBG.SetActive(true);

				m_GarlaniaLogo.SetActive(false);
				m_LogoBackground.SetActive(false);
                m_GoogleBG.SetActive(false);

            }

            break;

			case E_LOGOSCENE_STEP.eLSS_PATCH_DOWNLOAD:
			case E_LOGOSCENE_STEP.eLSS_LOAD_LOCLADATA:
			case E_LOGOSCENE_STEP.eLSS_MAINSERVER_CONNECT:
			case E_LOGOSCENE_STEP.eLSS_GO_NEXT_SCENE:
			break;
		}
	}

	public void OnCloseHiveAlarmPopup()
	{
	}
}
