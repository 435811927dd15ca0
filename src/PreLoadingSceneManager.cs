/*
 * Runs the title screen shown before play. On wake it keeps the display on, fills in the tap
 * prompt and version labels, and decides whether the privacy button shows. On the first load in a
 * run of the app it also registers itself as the global game manager and marks the current scene.
 * Start shows a full banner promotion and sets up the free star button, and Update pulses the
 * prompt's alpha. A start tap is accepted only once, and only after one second has passed since
 * wake; it moves to team creation or to the single play menu.
 */
using UnityEngine;

public class PreLoadingSceneManager : MonoBehaviourExtend
{
	/// <summary>
	/// Time.time recorded in Initialize; both the prompt's pulse phase and the one second start
	/// delay are measured from it.
	/// </summary>
	private float m_fDelay;
	private bool m_Touch = false;

	//-----------------------------------------------//
	private GameObject TouchTheScreen = null;
	private GameObject m_VersionText = null;
	private GameObject m_GamePrivacyBtn = null;
	public GameObject FreeStarBtn = null;
	//-----------------------------------------------//
	void Start()
	{
		HiveManager.ShowPromotion( "fullBanner", false );	// get banner by hive promotion

		FreeStarBtn = GameObject.Find("FreeStarButton");
		// The button shows only when the offerwall state equals -14; any other value hides it.
		if(HiveManager.GetOfferwallState() == -14)
		{
			FreeStarBtn.SetActive(true);
		}
		else
		{
			FreeStarBtn.SetActive(false);
		}
	}

	public override void Destroy()
	{
		GlobalData.SetGameManager( null );
	}

	public override void SceneChangeSetting(){}

	/// <summary>
	/// Compares SystemInfo.deviceModel against each listed identifier in turn and returns the
	/// display name paired with the first exact match; an identifier not listed yields an empty
	/// string.
	/// </summary>
	private string GetIOSDeviceModel()
	{
		if(SystemInfo.deviceModel == "iPhone1,1") return "iPhone 1G";
        if(SystemInfo.deviceModel == "iPhone1,2") return "iPhone 3G";
        if(SystemInfo.deviceModel == "iPhone2,1") return "iPhone 3GS";
        if(SystemInfo.deviceModel == "iPhone3,1") return "iPhone 4";
        if(SystemInfo.deviceModel == "iPhone3,3") return "iPhone 4";
        if(SystemInfo.deviceModel == "iPhone4,1") return "iPhone 4S";
        if(SystemInfo.deviceModel == "iPhone5,1") return "iPhone 5";
        if(SystemInfo.deviceModel == "iPhone5,2") return "iPhone 5";

        if(SystemInfo.deviceModel == "iPod1,1") return "iPod Touch 1G";
        if(SystemInfo.deviceModel == "iPod2,1") return "iPod Touch 2G";
        if(SystemInfo.deviceModel == "iPod3,1") return "iPod Touch 3G";
        if(SystemInfo.deviceModel == "iPod4,1") return "iPod Touch 4G";
        if(SystemInfo.deviceModel == "iPod5,1") return "iPod Touch 5G";

        if(SystemInfo.deviceModel == "iPad1,1") return "iPad";
        if(SystemInfo.deviceModel == "iPad2,1") return "iPad 2";
        if(SystemInfo.deviceModel == "iPad2,2") return "iPad 2";
        if(SystemInfo.deviceModel == "iPad2,3") return "iPad 2";
        if(SystemInfo.deviceModel == "iPad2,4") return "iPad 2";
        if(SystemInfo.deviceModel == "iPad2,5") return "iPad Mini";
        if(SystemInfo.deviceModel == "iPad2,6") return "iPad Mini";
        if(SystemInfo.deviceModel == "iPad2,7") return "iPad Mini";
        if(SystemInfo.deviceModel == "iPad3,1") return "iPad 3";
        if(SystemInfo.deviceModel == "iPad3,2") return "iPad 3";
        if(SystemInfo.deviceModel == "iPad3,3") return "iPad 3";
        if(SystemInfo.deviceModel == "iPad3,4") return "iPad 4";
        if(SystemInfo.deviceModel == "iPad3,5") return "iPad 4";
        if(SystemInfo.deviceModel == "iPad3,6") return "iPad 4";

		return string.Empty;
	}
	//------------------------------------------------------------------------------
	public override int GetClassType()
	{
		return 1;
	}
	//------------------------------------------------------------------------------
	void Awake()
	{
		// Keeps the screen from dimming while this scene waits for a tap.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Initialize();
	}
	//------------------------------------------------------------------------------
	private void Initialize()
	{
		m_fDelay = Time.time;
		m_GamePrivacyBtn = GameObject.Find("PrivacyBtn");
		int nLangType = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang;
		// Either condition alone is enough to show the privacy button: a stored language setting
		// of 0, or an English device language.
		if(nLangType == 0 || Application.systemLanguage == SystemLanguage.English)
		{
			m_GamePrivacyBtn.gameObject.SetActive( true );
		}
		else
		{
			m_GamePrivacyBtn.gameObject.SetActive( false );	
		}
		
		TouchTheScreen = GameObject.Find("Touch");
		TouchTheScreen.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1019160);
		
		m_VersionText = GameObject.Find("GameVersion");
		string strVersion = string.Format("v{0}", HiveManager.GetVersion());
		m_VersionText.GetComponent<UILabel>().text = strVersion;

		m_VersionText.SetActive(true);
		
		// The labels above are set on every load, but once the global flag is set, later loads
		// stop here. They skip registering this manager, resetting test mode, marking the scene
		// and starting the next music track.
		if(GlobalData.g_PreLoading == true) return;
		
		GlobalData.SetGameManager( this );
		
		GlobalData.g_PreLoading = true;	
		
		GlobalData.GetLevelManager().SetLogoSceneManager( null );
		GlobalData.g_bTestMode = false;
		GlobalData.GetLevelManager().SetCurrentScene( GameScene.PreLoadingScene );

		GlobalData.BGM_NextTrackPlay();
	}
	
	public void OnGamePrivacy()
	{
		Application.OpenURL("http://us.ralratia.com/news.php?m=policy");
	}
	
	void Update()
	{
		// Alpha is 0.5 - cos(2t), with t the seconds since Initialize, so it swings between -0.5
		// and 1.5 with a period of pi seconds. At t = 0 it is -0.5, and near t = 1.57 it peaks at
		// 1.5.
		TouchTheScreen.GetComponent<UILabel>().alpha = (float)(-1 * (Mathf.Cos(2 * (Time.time - m_fDelay)) - 0.5));
	}
	
	public void OnFreeStar()
	{
		HiveManager.ShowPromotion( "offerwall", false );
	}

	private void OnGameStart()
	{
		// Once a start has been accepted, further taps are ignored.
		if(false == m_Touch) GameStart();
	}

	private void GameStart()
	{
		// Taps within one second of Initialize fall through without setting m_Touch, so a later
		// tap can still start. For example, with m_fDelay at 3.0, a tap at 3.8 is ignored and one
		// at 4.2 proceeds.
		if(Time.time > m_fDelay + 1.0f)
		{
			CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_MAINSELECT );
			// A team UID of 0 sends the player to team creation. Otherwise both team rates are
			// recalculated before the single play menu is pushed with force set.
			if( GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == 0 )
			{
				GlobalData.GetLevelManager().PushScene( GameScene.TeamCreateScene,false );		
			}
			else
			{
				GlobalData.GetLevelManager().m_GameDataStorage.CalcMyTeamRate();
				GlobalData.GetLevelManager().m_GameDataStorage.CalcExerciseTeamRate();
				GlobalData.GetLevelManager().PushScene( GameScene.SinglePlayMenuScene, true );	
			}
			m_Touch =true;
		}
	}

	void OnGUI()
	{
		Utility.OnGUI();
	}

	//==========================================================================
	//		각종 컨트롤 핸들러
	//==========================================================================
	public override void RJoystickOnPress(RJoyStick stick){}
	public override void RJoyStickOnRelease(RJoyStick stick){	}
	public override void RJoyStickOnChange(RJoyStick stick){	}
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) {	}
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)	{	}
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) {	}
	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)	{	}
	public override bool OnBackButton() { return true; }	
	public override bool OnExitButton() { return false; }
	public override bool OnProgressButton() {return false;}
}
