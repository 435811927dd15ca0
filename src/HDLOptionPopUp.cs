/*
 * Options popup that mirrors stored game config into toggles and writes changes back. OnEnter
 * calls SetGameConfig to load sound, vibration and camera values into the toggles. The click
 * handlers wired in Awake then update config and relabel through SetBtnState. Sound and camera
 * choices go into config as soon as they are clicked, but vibration is copied only in OnClose,
 * which also writes the config store and returns to the main popup. The two camera toggles act as
 * a pair: each handler turns one on and the other off.
 */
using UnityEngine;

public class HDLOptionPopUp : MonoBehaviour
{
    public UIToggle m_Vibration;
    public UIToggle m_BGM;
    public UIToggle m_EffectSound;

    public UIToggle m_StandardCamera;
    public UIToggle m_ActionCamera;

    public UIButton CloseBtn;

    void Awake()
    {
        m_BGM.GetComponent<UIButton>().ClickDelegate      = OnBGM;
        m_EffectSound.GetComponent<UIButton>().ClickDelegate = OnEffect;
        m_Vibration.GetComponent<UIButton>().ClickDelegate   = OnVibe;

        m_StandardCamera.GetComponent<UIButton>().ClickDelegate = OnStandardCamera;
        m_ActionCamera.GetComponent<UIButton>().ClickDelegate   = OnActionCamera;

        CloseBtn.DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
    }

    public void OnEnter()
    {
        this.gameObject.SetActive(true);
        SetGameConfig();
    }

    public void OnExit()
    {
        this.gameObject.SetActive(false);
    }

    public void SetGameConfig()
    {
        // Toggles show "on" as not muted, so both mute flags are inverted on the way in. Vibration
        // is stored as an on flag and copied directly.
        m_BGM.value        = !GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute;
        m_EffectSound.value = !GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_effectSoundMute;
        m_Vibration.value  = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_vibe;

        int nCamera = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LeagueCamera;

        // When IsVibrate reports false, the vibration toggle is disabled, its checkmark hidden and
        // its state label replaced with a table string.
        m_Vibration.isEnabled = IsVibrate();

        if (m_Vibration.isEnabled == false)
        {
            m_Vibration.transform.Find("Checkmark").gameObject.SetActive(false);
            m_Vibration.transform.Find("State").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1181138);//<color=grey>사용불가</color>
        }

        m_StandardCamera.Refresh();
        m_ActionCamera.Refresh();

        // A stored value of 1 turns on the standard toggle. Every other value, 0 included, turns
        // on the action toggle.
        if (nCamera == 1)
        {
            m_ActionCamera.value = false;
            m_StandardCamera.value = true;
        }
        else
        {
            m_ActionCamera.value = true;
            m_StandardCamera.value = false;
        }

        // Labels are updated only after values and isEnabled are set, since SetBtnState reads
        // both.
        SetBtnState(m_StandardCamera);
        SetBtnState(m_ActionCamera);
        SetBtnState(m_BGM);
        SetBtnState(m_EffectSound);
        SetBtnState(m_Vibration);
    }

    public void OnClose()
    {
        // Vibration reaches config only here. WriteData then saves the whole config, including
        // sound and camera changes already made by the click handlers.
        GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_vibe = m_Vibration.value;
        GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigDataDB.WriteData();

        HDLSceneManager main = (HDLSceneManager)GlobalData.GetGameManager();
        main.m_MainUI.ShowPopUp(HDL_POPUP.MAIN);
        OnExit();
    }

    /// <summary>
    /// A disabled toggle greys both labels and keeps whatever state text it had. An enabled one
    /// shows ON in blue (0, 0.776, 1) or OFF in grey (0.549 on each channel).
    /// </summary>
    public void SetBtnState(UIToggle Btn)
    {
        if (Btn.isEnabled == false)
        {
            Btn.transform.Find("State").GetComponent<UILabel>().color = new Color(0.3f, 0.3f, 0.3f);
            Btn.transform.Find("Label").GetComponent<UILabel>().color = new Color(0.3f, 0.3f, 0.3f);
        }    
        else if (Btn.value == true)
        {
            Btn.transform.Find("State").GetComponent<UILabel>().text = "ON";
            Btn.transform.Find("State").GetComponent<UILabel>().color = new Color(0.0f, 0.7764706f, 1.0f);

        }
        else
        {
            Btn.transform.Find("State").GetComponent<UILabel>().text = "OFF";
            Btn.transform.Find("State").GetComponent<UILabel>().color = new Color(0.54901963f, 0.54901963f, 0.54901963f);
        }
    }

    /// <summary>
    /// SetGameConfig uses this result to enable or disable the vibration toggle. As written it
    /// returns true.
    /// </summary>
    public bool IsVibrate()
    {
        bool bIsVibe = true;
       
        return bIsVibe;
    }

    public void OnVibe()
    {
        SetBtnState(m_Vibration);

        if (m_Vibration.value == true)
        {
            // Switching vibration on plays a sample vibration through the app bridge.
            UnityToApp.Viration(1000);
        }
    }

    public void OnStandardCamera()
    {
        // Returns early when this camera is already stored, so clicking the selected camera never
        // turns it off.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LeagueCamera == (int)LEAGUE_CAMERA_MODE.STANDARD_CAMERA)
            return;

        m_StandardCamera.Refresh();
        m_ActionCamera.Refresh();

        m_StandardCamera.value = true;
        m_ActionCamera.value = false;

        GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LeagueCamera = (int)LEAGUE_CAMERA_MODE.STANDARD_CAMERA;

        SetBtnState(m_StandardCamera);
        SetBtnState(m_ActionCamera);
    }

    public void OnActionCamera()
    {
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LeagueCamera == (int)LEAGUE_CAMERA_MODE.ACTION_CAMERA)
            return;

        m_StandardCamera.Refresh();
        m_ActionCamera.Refresh();

        m_ActionCamera.value = true;
        m_StandardCamera.value = false;

        GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LeagueCamera = (int)LEAGUE_CAMERA_MODE.ACTION_CAMERA;

        SetBtnState(m_ActionCamera);
        SetBtnState(m_StandardCamera);
    }

    public void OnBGM()
    {
        // The new BGM mute state is pushed to both GlobalData and CommonSoundManager so that both
        // sound paths agree.
        GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute = !m_BGM.value;
        GlobalData.BGM_SetMute(GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute);
        CommonSoundManager.MuteBGM(GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute);

        SetBtnState(m_BGM);
    }
    public void OnEffect()
    {
        // Only the mute flag and CommonSoundManager are updated here. Effect sounds have no
        // GlobalData setter in this path.
        GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_effectSoundMute = !m_EffectSound.value;
        SetBtnState(m_EffectSound);
        CommonSoundManager.SetMute(GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_effectSoundMute);
    }
}
