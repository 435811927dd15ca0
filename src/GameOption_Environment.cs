/*
 * Drives a settings screen that mirrors the player's stored configuration (sound, vibration,
 * quality, push notifications, language and league camera) onto NGUI toggles and writes each
 * change straight back to that configuration. Awake loads the stored values into the toggles, and
 * SetString fills every title and on/off label from the common string table. Each handler reads
 * its toggle and stores the new value. The push handlers then run a shared chain that rebuilds the
 * master push flag, schedules local push, and keeps the all-push toggle and the night-push toggle
 * consistent with the notice and game flags.
 */
using System;
using UnityEngine;

public class GameOption_Environment : Mono_UI
{
    public GameObject LanguageGroup;
    public UILabel CameraTilte;
    public UILabel LowQualityLabel;
    public Action LanguageChange;
    public UILabel ToastPopup;

    /// <summary>
    /// Toggle, ToggleState and ToggleTitle share one index layout, given by the handler comments: 0
    /// BGM, 1 effects, 2 vibration, 3 broadcast sound, 4 language, 5 low quality, 6 all push, 7
    /// notice push, 8 game push, 9 night push.
    /// </summary>
    public UIToggle[] Toggle = new UIToggle[10];
    public UILabel[] ToggleState = new UILabel[10];
    public UILabel[] ToggleTitle = new UILabel[10];
    public UIToggle[] LanguageToggle = new UIToggle[5];
    public UIToggle[] CameraToggle = new UIToggle[2];
    public UILabel[] ModeLabel = new UILabel[4];

    public void Awake()
    {
        // The mute flags are stored inverted, so a toggle that is on means the sound is not muted.
        Toggle[0].value = !GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute;
        Toggle[1].value = !GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_effectSoundMute;
        Toggle[3].value = !GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BroadCastSoundMute;
        Toggle[2].value = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_vibe;
        Toggle[5].value = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LowQuality;
        Toggle[2].isEnabled = IsVibrate();
        Toggle[7].value = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Notice;
        Toggle[8].value = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Game;
        Toggle[9].value = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Night;

        // The all-push toggle is on only when both notice and game push are on, which is the same
        // rule checkAllPush enforces later.
        bool isOn = false;

        if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Game && GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Notice)
        {
            isOn = true;
        }

        Toggle[6].value = isOn;

        bool _kor = false;

        if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang == 1)
        {
            _kor = true;
        }

        // Night push is shown only when m_Lang is 1. SetString repeats this check so the
        // visibility follows a language change.
        if (!_kor)
        {
            Toggle[9].gameObject.SetActive(false);
        }
        else
        {
            Toggle[9].gameObject.SetActive(true);
        }

        // m_LeagueCamera is set only to 0 or 1 by OnActionCam and OnStadardCam, which matches the
        // two-element CameraToggle array.
        var cameraMode = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LeagueCamera;
        CameraToggle[cameraMode].value = true;

        ToastPopup.gameObject.SetActive(false);

        // This runs after the push toggles are loaded because it decides from m_push_Notice
        // whether night push can be used at all.
        settingNightPush();
    }

    void Start()
    {
        // m_Lang indexes the five language toggles, so it must stay within 0 to 4.
        LanguageToggle[GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang].value = true;
    }

    public override void Init()
    {
        LanguageGroup.SetActive(false);
    }

    /// <summary>
    /// Rebuilds all visible text from the current string table. Because the state labels are chosen
    /// from each toggle's current value, it must run after Awake has loaded those values.
    /// </summary>
    public void SetString()
    {
        bool _kor = false;

        if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang == 1)
        {
            _kor = true;
        }

        if (!_kor)
        {
            Toggle[9].gameObject.SetActive(false);
        }
        else
        {
            Toggle[9].gameObject.SetActive(true);
        }

        ToggleTitle[0].text = BCommonStringTBL.GetStringG(1002004);
        ToggleTitle[1].text = BCommonStringTBL.GetStringG(1002006);
        ToggleTitle[3].text = BCommonStringTBL.GetStringG(1181135);
        ToggleTitle[2].text = BCommonStringTBL.GetStringG(1002005);
        ToggleTitle[4].text = BCommonStringTBL.GetStringG(1019136);
        ToggleTitle[5].text = BCommonStringTBL.GetStringG(7000342);

        ToggleTitle[7].text = BCommonStringTBL.GetStringG(7001546);
        ToggleTitle[8].text = BCommonStringTBL.GetStringG(7001547);
        ToggleTitle[9].text = BCommonStringTBL.GetStringG(7001548);
        ToggleTitle[6].text = BCommonStringTBL.GetStringG(7001545);

        // Every state label, index 4 included, first gets one table string for on and another for
        // off. Index 4 is overwritten just below.
        for (int i = 0; i < 10; i++)
        {
            if (Toggle[i].value)
            {
                ToggleState[i].text = BCommonStringTBL.GetStringG(1181136);
            }
            else
            {
                ToggleState[i].text = BCommonStringTBL.GetStringG(1181137);
            }
        }

        LanguageToggle[0].Text = BCommonStringTBL.GetStringG(1181179);
        LanguageToggle[1].Text = BCommonStringTBL.GetStringG(1181177);
        LanguageToggle[2].Text = BCommonStringTBL.GetStringG(1181175);
        LanguageToggle[3].Text = BCommonStringTBL.GetStringG(1181176);
        LanguageToggle[4].Text = BCommonStringTBL.GetStringG(1181178);

        // The language row shows the caption of whichever language toggle is on. If several are
        // on, the last one wins.
        for (int i = 0; i < LanguageToggle.Length; i++)
        {
            if (LanguageToggle[i].value)
            {
                ToggleState[4].text = LanguageToggle[i].Text;
            }
        }

        // A disabled vibration toggle gets a third state string in place of the on/off text.
        if (!Toggle[2].isEnabled)
        {
            ToggleState[2].text = BCommonStringTBL.GetStringG(1181138);
        }

        LowQualityLabel.text = BCommonStringTBL.GetStringG(7000343);

        ModeLabel[0].text = BCommonStringTBL.GetStringG(1002014);
        ModeLabel[1].text = BCommonStringTBL.GetStringG(7001539);
        ModeLabel[2].text = BCommonStringTBL.GetStringG(1015104);
        ModeLabel[3].text = BCommonStringTBL.GetStringG(7001523);

        CameraTilte.text = BCommonStringTBL.GetStringG(7001540);

        CameraToggle[0].Text = BCommonStringTBL.GetStringG(7001542);
        CameraToggle[1].Text = BCommonStringTBL.GetStringG(7001541);
    }

    public void OnBGM()//0
    {
        GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute = !Toggle[0].value;

        // The same mute state is pushed to CommonSoundManager and to GlobalData, and the next
        // track is started whether the music was muted or unmuted.
        CommonSoundManager.MuteBGM(GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute);
        GlobalData.BGM_SetMute(GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute);
        GlobalData.BGM_NextTrackPlay();

        if (Toggle[0].value)
        {
            ToggleState[0].text = BCommonStringTBL.GetStringG(1181136);
        }
        else
        {
            ToggleState[0].text = BCommonStringTBL.GetStringG(1181137);
        }
    }

    public void OnSoundEffect()//1
    {
        GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_effectSoundMute = !Toggle[1].value;
        CommonSoundManager.SetMute(GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_effectSoundMute);

        if (Toggle[1].value)
        {
            ToggleState[1].text = BCommonStringTBL.GetStringG(1181136);
        }
        else
        {
            ToggleState[1].text = BCommonStringTBL.GetStringG(1181137);
        }
    }

    public void OnLowQuality()//5
    {
        GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LowQuality = Toggle[5].value;

        if (Toggle[5].value)
        {
            ToggleState[5].text = BCommonStringTBL.GetStringG(1181136);
        }
        else
        {
            ToggleState[5].text = BCommonStringTBL.GetStringG(1181137);
        }
    }

    /// <summary>
    /// Copies the all-push state onto notice and game push, then calls both of their handlers. Each
    /// call stores its flag and runs checkPush, and NoticePush also shows the notice toast.
    /// </summary>
    public void OnALLPush() //6
    {
        bool alloff = Toggle[6].value;

        if (alloff)
        {
            Toggle[7].value = true;
            Toggle[8].value = true;
        }
        else
        {
            Toggle[7].value = false;
            Toggle[8].value = false;
        }

        if (Toggle[6].value)
        {
            ToggleState[6].text = BCommonStringTBL.GetStringG(1181136);
        }
        else
        {
            ToggleState[6].text = BCommonStringTBL.GetStringG(1181137);
        }
        // NoticePush runs first so that settingNightPush and checkPush see the new notice flag
        // before GamePush runs checkPush again.
        NoticePush();
        GamePush();
    }

    public void NoticePush() //7
    {
        GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Notice = Toggle[7].value;

        if (Toggle[7].value)
        {
            ToggleState[7].text = BCommonStringTBL.GetStringG(1181136);
        }
        else
        {
            ToggleState[7].text = BCommonStringTBL.GetStringG(1181137);
        }
        // Night push depends on notice push, so its toggle is re-enabled or cleared before the
        // push flags are recomputed.
        settingNightPush();
        checkPush();
        activeToastPopup(true, GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Notice);
    }

    public void GamePush()//8
    {
        GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Game = Toggle[8].value;

        if (Toggle[8].value)
        {
            ToggleState[8].text = BCommonStringTBL.GetStringG(1181136);
        }
        else
        {
            ToggleState[8].text = BCommonStringTBL.GetStringG(1181137);
        }
        checkPush();
    }

    public void NightPush()//9
    {
        GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Night = Toggle[9].value;

        if (Toggle[9].value)
        {
            ToggleState[9].text = BCommonStringTBL.GetStringG(1181136);
        }
        else
        {
            ToggleState[9].text = BCommonStringTBL.GetStringG(1181137);
        }

        checkPush();
        activeToastPopup(false, GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Night);
    }

    /// <summary>
    /// The master m_push flag is the OR of notice and game push. Night push is forced off whenever
    /// notice push is off. For example, with notice off, game on and night on, the result is m_push
    /// true and m_push_Night false. Local push is then rescheduled from these flags, and the
    /// all-push toggle is brought back in line with them.
    /// </summary>
    void checkPush()
    {
        if (!GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Notice && !GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Game)
        {
            GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push = false;
        }
        else
        {
            GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push = true;
        }

        if (!GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Notice && GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Night)
        {
            GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Night = false;
        }

        GlobalData.GetLevelManager().SetUpLocalPush_Common();
        checkAllPush();
    }

    /// <summary>
    /// Toggle[6] ends up on only when both notice and game push are on. Turning either one off also
    /// switches the all-push toggle off, without calling OnALLPush.
    /// </summary>
    void checkAllPush()
    {
        if (!GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Notice ||
            !GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Game)
        {
            Toggle[6].value = false;

            if (Toggle[6].value)
            {
                ToggleState[6].text = BCommonStringTBL.GetStringG(1181136);
            }
            else
            {
                ToggleState[6].text = BCommonStringTBL.GetStringG(1181137);
            }
        }
        else if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Notice &&
            GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Game)
        {
            Toggle[6].value = true;

            if (Toggle[6].value)
            {
                ToggleState[6].text = BCommonStringTBL.GetStringG(1181136);
            }
            else
            {
                ToggleState[6].text = BCommonStringTBL.GetStringG(1181137);
            }
        }
    }

    /// <summary>
    /// Toggle[4] only shows or hides the language list. The actual change happens in
    /// OnLanguageSelect.
    /// </summary>
    public void OnLanguage()//4
    {
        if (Toggle[4].value)
        {
            LanguageGroup.SetActive(true);
        }
        else
        {
            LanguageGroup.SetActive(false);
        }
    }

    /// <summary>
    /// A language is applied only for a toggle that is on and differs from the stored index. In
    /// that case the index is saved, the common string table is reloaded for it, LanguageChange is
    /// raised, and fonts are swapped.
    /// </summary>
    public void OnLanguageSelect()
    {
        for (int i = 0; i < LanguageToggle.Length; ++i)
        {
            if (LanguageToggle[i].value && GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang != i)
            {
                GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang = i;

                BCommonStringTBL _table = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
                _table.ReLoad(GlobalData.GetLevelManager().m_TBLManager.GetTBLName(TBL_NAME.eTN_COMMON_STRING_TBL));
                // Invoke throws a NullReferenceException if nothing is subscribed to
                // LanguageChange, so a subscriber must be assigned before a language is picked.
                LanguageChange.Invoke();

                FontChangeManger.Instance.FontChangeAll();
            }
        }
        // Toggle[4] is turned back off after every selection, even when the language did not
        // change.
        Toggle[4].Set(false, false);
    }

    public void OnBroadCastSound()//3
    {
        GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BroadCastSoundMute = !Toggle[3].value;

        if (Toggle[3].value)
        {
            ToggleState[3].text = BCommonStringTBL.GetStringG(1181136);
        }
        else
        {
            ToggleState[3].text = BCommonStringTBL.GetStringG(1181137);
        }
    }

    public void OnVibration()//2
    {
        GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_vibe = Toggle[2].value;

        // The vibration call is made only when vibration is switched on, not when it is switched
        // off.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_vibe)
        {
            UnityToApp.Viration(1000);
        }

        if (Toggle[2].value)
        {
            ToggleState[2].text = BCommonStringTBL.GetStringG(1181136);
        }
        else
        {
            ToggleState[2].text = BCommonStringTBL.GetStringG(1181137);
        }
    }

    public bool IsVibrate()
    {
        return true;
    }

    /// <summary>
    /// When notice push is on, the night toggle is enabled and restored from the stored flag, with
    /// a different state color for on and off (198 / 255 is about 0.78 for the green channel). When
    /// notice push is off, the stored night flag is cleared and the toggle is turned off and
    /// disabled. The title and state labels also fade to 0.2 alpha.
    /// </summary>
    void settingNightPush()
    {
        bool isOnAble = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Notice;

        if (isOnAble)
        {
            Toggle[9].GetComponent<UIButton>().isEnabled = true;
            Toggle[9].value = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Night;

            if (Toggle[9].value)
            {
                ToggleState[9].text = BCommonStringTBL.GetStringG(1181136);
                ToggleState[9].color = new Color(0, 198 / 255.0f, 1, 1);
            }
            else
            {
                ToggleState[9].text = BCommonStringTBL.GetStringG(1181137);
                ToggleState[9].color = new Color(140 / 255.0f, 140 / 255.0f, 140 / 255.0f, 1);
            }

            ToggleTitle[9].color = new Color((float)220 / 255, (float)220 / 255, (float)220 / 255, 1);
        }
        else
        {
            GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Night = false;
            Toggle[9].value = false;
            ToggleState[9].text = BCommonStringTBL.GetStringG(1181137);
            ToggleState[9].color = new Color(1, 1, 1, 0.2f);
            ToggleTitle[9].color = new Color(1, 1, 1, 0.2f);
            Toggle[9].GetComponent<UIButton>().isEnabled = false;
        }
    }

    /// <summary>
    /// Chooses one of four table format strings by whether the change was notice push or night push
    /// and whether it was turned on or off. Today's year, month and day from the local clock are
    /// filled into that string.
    /// </summary>
    void activeToastPopup(bool IsNotice, bool IsAgree)
    {
        ToastPopup.gameObject.SetActive(true);

        DateTime time = DateTime.Now;

        if (IsNotice)
        {
            if (IsAgree)
            {
                ToastPopup.text = string.Format(BCommonStringTBL.GetStringG(7001519), time.Year, time.Month, time.Day);
            }
            else
            {
                ToastPopup.text = string.Format(BCommonStringTBL.GetStringG(7001520), time.Year, time.Month, time.Day);
            }
        }
        else
        {
            if (IsAgree)
            {
                ToastPopup.text = string.Format(BCommonStringTBL.GetStringG(7001521), time.Year, time.Month, time.Day);
            }
            else
            {
                ToastPopup.text = string.Format(BCommonStringTBL.GetStringG(7001522), time.Year, time.Month, time.Day);
            }
        }

        // The hide call is found by its method name as a string, so renaming NotactiveToastPopup
        // breaks it silently. Each call schedules its own hide, so rapid changes can hide a newer
        // toast after less than two seconds.
        Invoke("NotactiveToastPopup", 2.0f);
    }

    public void NotactiveToastPopup()
    {
        ToastPopup.gameObject.SetActive(false);
    }
    public void ReturnAll()
    {
        
    }

    public void OnActionCam()
    {
        GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LeagueCamera = 0;
    }

    public void OnStadardCam()
    {
        GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LeagueCamera = 1;
    }
}
