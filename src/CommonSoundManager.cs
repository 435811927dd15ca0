/*
 * Plays the game's shared sound effects, crowd sounds and in-game BGM through one MonoBehaviour,
 * which static methods reach through m_Instance. Awake makes the newest instance current and
 * caches its child AudioSources by name. It also keeps the object alive across scene loads, while
 * any older instance is renamed and destroyed three seconds later. PlaySound maps an enum value to
 * a clip name, loads the clip from the asset bundle and sends it to one of four groups: ten
 * rotating effect sources, three rotating crowd sources, three looping idle sources or the BGM
 * source. Update runs the fades that FadeOutBGM and FadeOutSPECTATOR switch on.
 */
using UnityEngine;

using System.Collections.Generic;

public class CommonSoundManager : MonoBehaviour
{
    // 프리 매니저 딜레이 삭제 타임
    private const float m_fPrevManagerDeleteTime = 3.0f;
    // 프리 매니저 리스트
    private List<GameObject>    m_PrevManagerList = new List<GameObject>();

	// SE
    public E_COMMON_SOUND_EFFECT[]			m_AudioType = new E_COMMON_SOUND_EFFECT[10];	// 이펙트 타입
	/// <summary>
	/// Parallel to m_AudioType: slot i plays the clip whose enum value is stored at m_AudioType[i],
	/// and StopLoopSound uses that to find a sound to stop. Both arrays hold ten entries, matching
	/// the children Source1 to Source10.
	/// </summary>
	public AudioSource[]					m_AudioSource = new AudioSource[10];			// 사운드 소스
    /// <summary>
    /// Three crowd sources used in rotation for the crowd range of effects. FadeOutSPECTATOR fades
    /// them.
    /// </summary>
    public AudioSource[]                    m_InGame_Spectator = new AudioSource[3];

    /// <summary>
    /// Receives the values that reach the e_CSE_LINEUP branch of PlaySound. Only MuteBGM mutes it;
    /// SetMute leaves it alone.
    /// </summary>
    public AudioSource                      m_InGameBGM  = null;
     
    /// <summary>
    /// Looping source shared by e_CSE_SPECTATORIDLE and e_CSE_HRDERBY_IDLE, so starting one
    /// replaces the other. The spectator fade in Update does not touch it.
    /// </summary>
    public AudioSource                      m_InGame_Spectator_Idle = null;

    /// <summary>
    /// Looping sources for the SP and BALLOON2 cheers. PlaySound restarts them only when they are
    /// stopped or have faded to zero.
    /// </summary>
    public AudioSource                      m_InGame_Spectator_Idle_SP = null;
    public AudioSource                      m_InGame_Spectator_Idle_BALLON = null;


    /// <summary>
    /// Index of the effect slot used last. PlaySound advances it before use, so the first effect
    /// after Awake plays on slot 1, and slot 0 comes after slot 9.
    /// </summary>
    private int                             m_CurrentSourceIndex = 0;
    /// <summary>
    /// Same scheme for the three crowd sources (0 to 1 to 2 to 0), so the first crowd sound plays
    /// on index 1.
    /// </summary>
    private int                             m_CurrentSpectatorIndex = 0;

    /// <summary>
    /// Fade flags polled by Update. They are not cleared when a fade ends. While m_bFadeOutBGM
    /// stays true, any BGM started by PlaySound fades again from 1.0, and StopBGM runs every frame
    /// once the volume is at zero.
    /// </summary>
    private bool                            m_bFadeOutBGM = false;
    private bool                            m_bFadeOutSPECTATOR = false;

    /// <summary>
    /// One clip name per enum value, in enum order. Several names are shared, for example MAINSELECT and
    /// MISSION_SUCCESS both use "eff_main_select". The array length is fixed at e_CSE_MAX, so the compiler
    /// rejects a count mismatch.
    /// </summary>
    private string[] m_SoundName = new string[(int)E_COMMON_SOUND_EFFECT.e_CSE_MAX] 
    {
        "eff_common_sucess",
        "eff_main_select",
        "eff_common_cancle",
        "eff_common_ok",
        "eff_common_popup",
        "eff_main_select",
        "eff_common_guide",
        "eff_management_draft",
        "eff_management_draft_RG_low",
        "eff_management_draft_RG_high",
        "eff_management_draft_SE_low",
        "eff_management_draft_SE_high",
        "eff_management_levelup",
        "eff_management_trade_gold",
        "eff_management_expup",
        "eff_management_statup",
        "eff_menu_enter",
        "eff_season_start",
        "eff_allstar_start",
        "eff_common_popup_reward",
        "eff_goldenball_wait_01",
        "eff_goldenball_spin_01",
        "eff_goldenball_reward_01",
        "eff_goldenball_refresh_01",
        "eff_goldenball_gaugex1_01",
        "eff_goldenball_gaugex5_01",
        "eff_goldenball_chance_01",
        "eff_management_rankup_success",
        "eff_management_rankup_fail",
        "eff_management_statup",
        "eff_management_reset",
        "eff_game_hitbunt",
        "eff_game_catch1",
        "eff_game_catch2",
        "eff_game_hitfence",
        "eff_game_hit1",
        "eff_game_hit2",
        "eff_game_hit3",
        "eff_game_hit4",
        "eff_game_ball_select",
        "eff_game_k_pitch",
        "eff_game_score",
        "eff_game_score_away",
        "eff_game_hitmiss2",
        "eff_game_throw",
        "eff_game_call_time",
        "eff_game_sliding",
        "eff_game_player_pain",
        "eff_game_ai_chance",
        "eff_game_ai_danger",
        "eff_game_ai_stop",
        "eff_game_call_ball",
        "eff_game_call_ball2",
        "eff_game_call_ball3",
        "eff_game_call_ball4",
        "eff_game_call_foul",
        "eff_game_call_baseonball",
        "eff_game_call_hitbypitch",
        "eff_game_player_hit",
        "eff_game_call_hr",
        "eff_game_call_out2",
        "eff_game_call_safe2",
        "eff_game_call_out1",
        "eff_game_call_safe1",
        "eff_game_call_out",
        "eff_game_call_strike",
        "eff_game_call_strike2",
        "eff_game_call_strikeout",
        "eff_game_homerunderby_timecount",
        "eff_game_stand_balloon2",
        "eff_game_stand_crowd1",
        "eff_game_stand_crowd2",
        "eff_game_stand_crowd3",
        "eff_game_stand_crowd4",
        "eff_game_stand_crowd5",
        "eff_game_stand_crowd6",
        "eff_game_stand_crowd7",
        "eff_game_stand_crowd8",
        "eff_game_stand_crowd9",
        "eff_game_player_hit_v14",
        "eff_game_stand_mvpcheer1",
        "eff_game_stand_mvpcheer5",
        "eff_game_stand_scorebase",
        "eff_game_stand_idle",
        "bgm_game_start",
        "bgm_game_inning",
        "bgm_game_change",
        "bgm_game_result_win",
        "bgm_game_result_lose",
        "eff_game_postwin_firework",
        "bgm_game_start_homerun",
        "eff_game_homerunderby_stand_idle",
    };

    /// <summary>
    /// Most recently awakened manager, used by every static method. PlaySound is the only static
    /// method that checks it for null.
    /// </summary>
    private static CommonSoundManager m_Instance = null;    

    void Awake()
    {        
        // The older manager survives scene loads through DontDestroyOnLoad. It is renamed and
        // added to this new instance's list, and Invoke runs OnDestroyPrevManager on this object
        // after m_fPrevManagerDeleteTime (3 seconds).
        if(m_Instance != null)
        {
            // 프리 매니저가 존재하면 이전 매니저를 삭제대기명단에 넣는다.
            m_Instance.transform.gameObject.name = "PrevCommonSoundSource";
            m_PrevManagerList.Add(m_Instance.transform.gameObject);            
            Invoke("OnDestroyPrevManager", m_fPrevManagerDeleteTime);
        }

        // Must be set before the lookups below and the SetMute call, because they all go through
        // m_Instance rather than this.
        m_Instance = this;        

		// The children must be named Source1 to Source10. A missing child makes FindChild return
		// null, and the GetComponent call then throws.
		for( int i = 0; i < 10; i++ )
		{
			m_AudioSource[i] = m_Instance.transform.FindChild("Source" + (i+1).ToString()).GetComponent<AudioSource>();
		}

        for (int i = 0; i < 3; i++)
        {
            m_InGame_Spectator[i] = m_Instance.transform.FindChild("InGame_Spectator" + (i + 1).ToString()).GetComponent<AudioSource>();
        }

        m_InGame_Spectator_Idle = m_Instance.transform.FindChild("InGame_Spectator_Idle").GetComponent<AudioSource>();
        m_InGame_Spectator_Idle_SP = m_Instance.transform.FindChild("InGame_Spectator_Idle_SP").GetComponent<AudioSource>();
        m_InGame_Spectator_Idle_BALLON = m_Instance.transform.FindChild("InGame_Spectator_Idle_BALLON").GetComponent<AudioSource>();
        
        m_InGameBGM  = m_Instance.transform.FindChild("InGame_BGM").GetComponent<AudioSource>();
        DontDestroyOnLoad( gameObject );		// 인게임으로 넘어 갔을때 지워지지 않도록

        // Applies the saved effect mute to the effect, crowd and idle sources. BGM mute is handled
        // separately, by PlaySound's check and by MuteBGM.
        SetMute(GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_effectSoundMute);
    }

    void OnDestroyPrevManager()
    {
        // Runs from the Invoke or on quit. Clearing the list afterwards means a second run finds
        // nothing left to destroy.
        for (int i = 0; i < m_PrevManagerList.Count; i++)
        {
            Destroy(m_PrevManagerList[i]);
        }
        
        m_PrevManagerList.Clear(); // 리스트 초기화
    }

    void OnApplicationQuit()
    {
        // Destroys any queued previous managers at once instead of waiting for the pending Invoke.
        OnDestroyPrevManager();        
    }

    void Update()
    {
        if(m_bFadeOutBGM)
        {
            // At 0.3 volume per second, a BGM at 1.0 reaches zero after about 3.3 seconds, for
            // example 200 frames at 60 fps.
            m_InGameBGM.audio.volume -= Time.deltaTime * 0.3f;            
            if (m_InGameBGM.audio.volume <= 0)
            {
                StopBGM();
            }
        }
        // Lowers the three crowd sources and the SP and BALLOON cheers at the same rate but does
        // not stop them. Sources already at zero are skipped, and PlaySound treats a cheer at zero
        // volume as free to restart.
        if(m_bFadeOutSPECTATOR)
        {
            for (int i = 0; i < 3; i++)
            {
                if (m_Instance.m_InGame_Spectator[i].audio.volume > 0)
                {
                    m_Instance.m_InGame_Spectator[i].audio.volume -= Time.deltaTime * 0.3f;
                }
            }
            if (m_Instance.m_InGame_Spectator_Idle_SP.audio.volume > 0)
            {
                m_Instance.m_InGame_Spectator_Idle_SP.audio.volume -= Time.deltaTime * 0.3f;
            }         
            if (m_Instance.m_InGame_Spectator_Idle_BALLON.audio.volume > 0)
            {
                m_Instance.m_InGame_Spectator_Idle_BALLON.audio.volume -= Time.deltaTime * 0.3f;
            }  
        }        
    }

	public static void PlaySound( E_COMMON_SOUND_EFFECT eEffectType )
	{
		// Logs and drops the request when no manager has woken yet.
		if( m_Instance == null )
		{
			Debug.LogError( "ERROR : CommonSoundManager::PlaySound() Instance is null" );
			return;
		}

        // Values below e_CSE_LINEUP obey the effect mute and all others the BGM mute. This check
        // runs before the range check, so NONE and MAX also read the config.
        if(eEffectType < E_COMMON_SOUND_EFFECT.e_CSE_LINEUP)
        {
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_effectSoundMute)
            {
                return;
            }
        }
        else
        {
            if(GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute)
            {
                return;
            }
        }

        {
			// Rejects NONE, MAX and anything outside them, so the m_SoundName index below stays
			// within its e_CSE_MAX entries.
			if( eEffectType <= E_COMMON_SOUND_EFFECT.e_CSE_NONE || eEffectType >= E_COMMON_SOUND_EFFECT.e_CSE_MAX )
			{
				return;
			}
        }	

		// The clip path is "Sound/" plus the enum's entry in m_SoundName. If the load fails, the
		// call does nothing and logs nothing.
		AudioClip audioClip = Singlton<AssetBundleManager>.I.LoadData_Object_Sound( "Sound/" +  m_Instance.m_SoundName[ (int)eEffectType ]) as AudioClip;
		if( audioClip == null )
		{
			return;
		}

		// Crowd values from CROWD1 up to, but not including, SPECTATOR_SP share three sources in
		// rotation. Up to three crowd clips can overlap, and a fourth replaces the one started
		// three calls earlier.
		if( eEffectType >= E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD1 && 
			eEffectType < E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_SP)
		{
            if(m_Instance.m_CurrentSpectatorIndex == 2)
            {
                m_Instance.m_CurrentSpectatorIndex = 0;
            }
            else
            {
                m_Instance.m_CurrentSpectatorIndex++;
            }

            // Volume is reset to 1.0 because the spectator fade may have left this source at zero.
            m_Instance.m_InGame_Spectator[m_Instance.m_CurrentSpectatorIndex].audio.volume = 1.0f;
            m_Instance.m_InGame_Spectator[m_Instance.m_CurrentSpectatorIndex].audio.clip = audioClip;
            m_Instance.m_InGame_Spectator[m_Instance.m_CurrentSpectatorIndex].Play();
		}
        else if (eEffectType == E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_SP)
        {
            // 관중응원 배경음악이 작동되지 않을 시 관중응원 배경음약 재생할 수 있도록 조건부 추가
            if (m_Instance.m_InGame_Spectator_Idle_SP.audio.isPlaying == false || m_Instance.m_InGame_Spectator_Idle_SP.volume <= 0)
            {
                m_Instance.m_InGame_Spectator_Idle_SP.audio.clip = audioClip;
                m_Instance.m_InGame_Spectator_Idle_SP.audio.volume = 1.0f;
                m_Instance.m_InGame_Spectator_Idle_SP.Play();
                m_Instance.m_InGame_Spectator_Idle_SP.loop = true;
            }
        }
        else if (eEffectType == E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_BALLOON2)
        {
            // 관중응원 배경음악이 작동되지 않을 시 관중응원 배경음약 재생할 수 있도록 조건부 추가
            if (m_Instance.m_InGame_Spectator_Idle_BALLON.audio.isPlaying == false || m_Instance.m_InGame_Spectator_Idle_BALLON.volume <= 0)
            {
                m_Instance.m_InGame_Spectator_Idle_BALLON.audio.clip = audioClip;
                m_Instance.m_InGame_Spectator_Idle_BALLON.audio.volume = 1.0f;
                m_Instance.m_InGame_Spectator_Idle_BALLON.Play();
                m_Instance.m_InGame_Spectator_Idle_BALLON.loop = true;
            }
        }
        else if (eEffectType == E_COMMON_SOUND_EFFECT.e_CSE_SPECTATORIDLE)
        {
            m_Instance.m_InGame_Spectator_Idle.audio.clip = audioClip;
            m_Instance.m_InGame_Spectator_Idle.Play();
            m_Instance.m_InGame_Spectator_Idle.loop = true;
        }
        else if (eEffectType == E_COMMON_SOUND_EFFECT.e_CSE_HRDERBY_IDLE)
        {
            // Same source and handling as SPECTATORIDLE. Both idle branches are tested before the
            // e_CSE_LINEUP branch, so an idle value lands here even if its enum value lies in that
            // range. Unlike the cheers, the volume is not reset.
            m_Instance.m_InGame_Spectator_Idle.audio.clip = audioClip;
            m_Instance.m_InGame_Spectator_Idle.Play();
            m_Instance.m_InGame_Spectator_Idle.loop = true;
        }
        else if (eEffectType >= E_COMMON_SOUND_EFFECT.e_CSE_LINEUP)
        {
            // Restarting sets the volume back to 1.0 after a fade.
            m_Instance.m_InGameBGM.audio.volume = 1.0f;
            m_Instance.m_InGameBGM.audio.clip = audioClip;
            m_Instance.m_InGameBGM.Play();
        }
        else
        {
            // Round-robin over the ten effect slots: with the index at 9 the next sound goes to
            // slot 0. It overwrites whatever that slot was playing, including a looping
            // golden-ball wait sound.
            if(m_Instance.m_CurrentSourceIndex == 9)
            {
                m_Instance.m_CurrentSourceIndex = 0;
            }
            else
            {
                m_Instance.m_CurrentSourceIndex++;
            }            
            // Recording the type lets StopLoopSound find this slot later.
            m_Instance.m_AudioType[m_Instance.m_CurrentSourceIndex] = eEffectType;
            m_Instance.m_AudioSource[m_Instance.m_CurrentSourceIndex].audio.clip = audioClip;
            m_Instance.m_AudioSource[m_Instance.m_CurrentSourceIndex].Play();
            // Only the golden-ball wait sound loops. Loop is cleared for every other effect
            // because the reused slot may still have loop set from an earlier wait sound.
            if (eEffectType == E_COMMON_SOUND_EFFECT.e_CSE_GOLDENBALL_WAIT)
            {
                m_Instance.m_AudioSource[m_Instance.m_CurrentSourceIndex].loop = true;
            }
            else
            {
                m_Instance.m_AudioSource[m_Instance.m_CurrentSourceIndex].loop = false;
            }
        }
	}

	public static void StopLoopSound( E_COMMON_SOUND_EFFECT type )
	{
        // Scans all ten slots, so every slot still tagged with the type is stopped. A slot whose
        // sound was overwritten carries the new type and is left playing.
        for( int i = 0; i < 10; i++ )
        {
            if( m_Instance.m_AudioType[ i ] == type )
            {
                m_Instance.m_AudioSource[ i ].Stop();
                m_Instance.m_AudioType[ i ] = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
                m_Instance.m_AudioSource[ i ].loop = false;
            }
        }
	}

	public static void SetVolume( float fVolume )
	{
	}

	/// <summary>
	/// Covers the effect, crowd and idle sources but not m_InGameBGM, which MuteBGM controls.
	/// </summary>
	public static void SetMute( bool bMute )
	{
		for( int i = 0; i < 10; i++ )
		{
			m_Instance.m_AudioSource[ i ].mute = bMute;
		}

        for (int i = 0; i < 3; i++)
        {
            m_Instance.m_InGame_Spectator[i].mute = bMute;
        }
        m_Instance.m_InGame_Spectator_Idle.mute = bMute;
        m_Instance.m_InGame_Spectator_Idle_SP.mute = bMute;
        m_Instance.m_InGame_Spectator_Idle_BALLON.mute = bMute;
	}

    public static void Stop_Spectator_Idle_Sound()
    {
        // Stops the three idle loops but leaves the crowd and effect sources playing.
        m_Instance.m_InGame_Spectator_Idle.Stop();
        m_Instance.m_InGame_Spectator_Idle_SP.Stop();
        m_Instance.m_InGame_Spectator_Idle_BALLON.Stop();
    }

	public static void Stop_Sound()
	{
		// Stops every source except m_InGameBGM; StopBGM handles that one.
		for( int i = 0; i < 10; i++ )
		{
            m_Instance.m_AudioSource[i].Stop();
		}

		for( int i = 0; i < 3; i++ )
		{
			m_Instance.m_InGame_Spectator[ i ].Stop();
		}

        m_Instance.m_InGame_Spectator_Idle.Stop();
        m_Instance.m_InGame_Spectator_Idle_SP.Stop();
        m_Instance.m_InGame_Spectator_Idle_BALLON.Stop();
	}

    public static void Stop_Spectator_SP()
    {
        // Stops only the SP and BALLOON cheers and leaves the plain idle loop running.
        m_Instance.m_InGame_Spectator_Idle_SP.Stop();
        m_Instance.m_InGame_Spectator_Idle_BALLON.Stop();
    }

    public static void MuteBGM(bool bMute)
    {
        m_Instance.m_InGameBGM.mute = bMute;
    }

    public static void StopBGM()
    {
        // Does not clear the fade flag, so while FadeOutBGM(true) is in effect, Update keeps
        // calling this.
        m_Instance.m_InGameBGM.Stop();
    }

    public static void FadeOutBGM(bool bFadeOut)
    {
        // Passing true starts the fade in Update, and it stays on until this is called with false.
        m_Instance.m_bFadeOutBGM = bFadeOut;
    }

    public static void FadeOutSPECTATOR(bool bFadeOut)
    {
        m_Instance.m_bFadeOutSPECTATOR = bFadeOut;
    }
}
