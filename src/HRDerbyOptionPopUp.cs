/*
 * Runs the in-game options popup for the home run derby. OnEnter shows the popup, loads the
 * toggles from the stored game config and sets the scene manager's m_bPause. The BGM and
 * effect-sound handlers write their mute flags to config and apply them at once. Vibration is
 * written to config only in OnClose, which also saves the config with WriteData, clears the pause
 * through OnExit and then calls the manager's OnPauseBtnNoneSound. Every handler ends in
 * SetBtnState, which rebuilds the toggle's ON/OFF label from its current value.
 */
using UnityEngine;

/// <summary>
/// HRDerbyOptionPopUp.
/// </summary> 
public class HRDerbyOptionPopUp : MonoBehaviour
{
	public UIToggle m_Vibration;
	public UIToggle m_BGM;
	public UIToggle m_EffectSound;
	public UIToggle m_StandardCamera;
	public UIToggle m_ActionCamera;	

	public UIButton CloseBtn;

	/// <summary>
	/// Awake routes clicks on the BGM, effect and vibration buttons to the handlers below and
	/// disables the buttons on both camera toggles.
	/// </summary>
	void Awake()
	{
		m_BGM.GetComponent<UIButton>().ClickDelegate = OnBGM;
		m_EffectSound.GetComponent<UIButton>().ClickDelegate = OnEffect;
		m_Vibration.GetComponent<UIButton>().ClickDelegate = OnVibe;		
		m_StandardCamera.GetComponent<UIButton>().isEnabled = false;
		m_ActionCamera.GetComponent<UIButton>().isEnabled = false;

		CloseBtn.DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
	}

	public void OnEnter()
	{
		// The popup is activated before the toggles are filled, so the toggles update while
		// visible.
		gameObject.SetActive(true);
	
		SetGameConfig();

		HRDerby_IngameSceneManager manager = (HRDerby_IngameSceneManager)GlobalData.GetGameManager();
		manager.m_bPause = true;

	}

	public void OnExit()
	{
		HRDerby_IngameSceneManager manager = (HRDerby_IngameSceneManager)GlobalData.GetGameManager();
		manager.m_bPause = false;

		gameObject.SetActive(false);
	}

	public void SetGameConfig()
	{
		// The toggles show "sound on", so each one is the inverse of its stored mute flag:
		// m_BGMMute true gives m_BGM.value false, which SetBtnState shows as "OFF".
		m_BGM.value = !GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute;
		m_EffectSound.value = !GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_effectSoundMute;
		m_Vibration.value = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_vibe;

		// When vibration is unavailable, the checkmark is hidden and the State text is replaced
		// with a string-table entry instead of ON/OFF.
		m_Vibration.isEnabled = IsVibrate();
		if(!m_Vibration.isEnabled)
		{
			m_Vibration.transform.Find("Checkmark").gameObject.SetActive(false);
			m_Vibration.transform.Find("State").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1181138);
		}


		// Both camera toggles are reset to OFF and false each time the popup opens, whatever
		// m_LeagueCamera holds.
		m_StandardCamera.Refresh();
		m_ActionCamera.Refresh();
		m_StandardCamera.transform.Find("State").GetComponent<UILabel>().text = "OFF";		
		m_ActionCamera.transform.Find("State").GetComponent<UILabel>().text = "OFF";		
		m_StandardCamera.value = false;
		m_ActionCamera.value = false;		

		// SetBtnState reads value and isEnabled, so it runs only after both have been set above.
		SetBtnState(m_StandardCamera);
		SetBtnState(m_ActionCamera);
		SetBtnState(m_BGM);
		SetBtnState(m_EffectSound);
		SetBtnState(m_Vibration);
	}

	public void OnClose()
	{
		// Only the vibration setting is copied from its toggle here. WriteData then saves the
		// whole config, including the mute flags and m_LeagueCamera already changed by the
		// handlers.
		GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_vibe = m_Vibration.value;
		GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigDataDB.WriteData();

		// OnExit clears the pause and hides the popup before the manager is told to continue.
		OnExit();

		HRDerby_IngameSceneManager mgr = (HRDerby_IngameSceneManager)GlobalData.GetGameManager();
		mgr.OnPauseBtnNoneSound();
	}

	/// <summary>
	/// There are three outcomes. A disabled toggle gets both State and Label dimmed to 0.3 gray,
	/// and its text is left as is. An enabled toggle that is on shows "ON" in light blue. Otherwise
	/// it shows "OFF" in mid gray at 0.549.
	/// </summary>
	public void SetBtnState(UIToggle Btn)
	{  
		if (!Btn.isEnabled)
		{
			Btn.transform.Find("State").GetComponent<UILabel>().color = new Color(0.3f, 0.3f, 0.3f);
			Btn.transform.Find("Label").GetComponent<UILabel>().color = new Color(0.3f, 0.3f, 0.3f);
		}
		else if (Btn.value)
		{			
			Btn.transform.Find("State").GetComponent<UILabel>().text = "ON";			
			Btn.transform.Find("State").GetComponent<UILabel>().color = new Color(0.0f,0.7764706f,1.0f);
		}
		else
		{
			Btn.transform.Find("State").GetComponent<UILabel>().text = "OFF";
			Btn.transform.Find("State").GetComponent<UILabel>().color = new Color(0.54901963f, 0.54901963f, 0.54901963f);
		}		
	}
	public bool IsVibrate()
	{
		return true;
	}

	/// <summary>
	/// The label is refreshed first, then a 1000 vibration pulse plays as a preview when turned on.
	/// Config is written only in OnClose.
	/// </summary>
	public void OnVibe()
	{		
		SetBtnState(m_Vibration);
		if (m_Vibration.value)
			UnityToApp.Viration(1000);
	}	
	/// <summary>
	/// The handler does nothing if standard is already selected. Otherwise it turns standard on and
	/// action off, so one camera at most shows ON, and stores 1 in config.
	/// </summary>
	public void OnStandardCamera()
	{		
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LeagueCamera == 1)	//0 : 액션, 1 : 표준
			return;

		m_StandardCamera.Refresh();
		m_ActionCamera.Refresh();
		m_StandardCamera.value = true;
		m_ActionCamera.value = false;
		GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LeagueCamera = 1;

		SetBtnState(m_StandardCamera);
		SetBtnState(m_ActionCamera);
	}
	/// <summary>
	/// This is the mirror of OnStandardCamera: action on, standard off, and 0 stored.
	/// </summary>
	public void OnActionCamera()
	{
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LeagueCamera == 0)
			return;

		m_StandardCamera.Refresh();
		m_ActionCamera.Refresh();		

		m_ActionCamera.value = true;
		m_StandardCamera.value = false;
		GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LeagueCamera = 0;

		SetBtnState(m_ActionCamera);
		SetBtnState(m_StandardCamera);
	}
	public void OnBGM()
	{		
		// The flag is pushed to both GlobalData and CommonSoundManager so the two stay in step.
		GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute = !m_BGM.value;
		GlobalData.BGM_SetMute(GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute);
		CommonSoundManager.MuteBGM(GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute);
		SetBtnState(m_BGM);
	}
	public void OnEffect()
	{		
		// Here the label is refreshed before the mute is applied, the reverse of OnBGM. Either
		// order gives the same end state.
		GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_effectSoundMute = !m_EffectSound.value;
		SetBtnState(m_EffectSound);
		CommonSoundManager.SetMute(GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_effectSoundMute);
	}
}
