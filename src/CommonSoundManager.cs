using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// Static sound player for menu, in-game, crowd and BGM clips. The newest instance becomes the one
/// all static methods use, and earlier instances are destroyed after a delay.
/// </summary>
public class CommonSoundManager : MonoBehaviour
{
    /// <summary>
    /// Enum order drives behaviour. Values below e_CSE_BGM_GAME_START follow the effect mute flag
    /// and the rest follow the BGM mute flag. The CROWD1..SPECTATOR_SP range goes to the spectator
    /// pool. Each value indexes m_SoundName, so inserting or reordering an entry requires the same
    /// change there.
    /// </summary>
    public enum E_COMMON_SOUND_EFFECT
    {
        e_CSE_SUCCESS = 0,				// 이펙트 타입 Success
        e_CSE_BACK,						// 이펙트 타입 Cancel
        e_CSE_CANCEL,					// 이펙트 타입 NO
        e_CSE_OK,						// 이펙트 타입 OK
        e_CSE_POPUP,					// 이펙트 타입 Popup
        e_CSE_SELECT,					// 이펙트 타입 선택
        e_CSE_GUIDE,					// 이펙트 타입 가이드

        e_CSE_DRAFT_FANFARE,			// 이펙트 타입 드래프트 
        e_CSE_DRAFT_RG_LOW,			    // 이펙트 타입 드래프트 saa RG_LOW
        e_CSE_DRAFT_RG_HIGH,			// 이펙트 타입 드래프트 saa RG_HIGH
        e_CSE_DRAFT_SE_LOW,			    // 이펙트 타입 드래프트 saa SE_LOW
        e_CSE_DRAFT_SE_HIGH,			// 이펙트 타입 드래프트 saa SE_HIGH

        e_CSE_LEVELUP,					// 이펙트 타입 레벨업
        e_CSE_TRADEOFF,					// 이펙트 타입 머니를 선수 육성에 사용했을 경우
        e_CSE_TRADEOFFEFF_EXP,			// 이펙트 타입 머니를 EXP로 올림 할 때
        e_CSE_TRADEOFFEFF_STAT,			// 이펙트 타입 머니를 스탯으로 올림 할 때
        e_CSE_CREDIT,					// 타이틀에서 각종 END LOGO        

        e_CSE_SEASON_START,				// 시즌 시작 팡파레
        e_CSE_ALLSTAR_START,			// 올스타 시작 팡파레

        e_CSE_REWARD_POPUP,				// 이펙트 타입 보상 지급 팝업

        e_CSE_GOLDENBALL_WAIT,			// 황금볼 대기
        e_CSE_GOLDENBALL_SPIN,			// 황금볼 스핀
        e_CSE_GOLDENBALL_REWARD,		// 황금볼 보상
        e_CSE_GOLDENBALL_REFRESH,		// 황금볼 리프레쉬
        e_CSE_GOLDENBALL_GAUGEX1,		// 황금볼 게이지 X1
        e_CSE_GOLDENBALL_GAUGEX5,		// 황금볼 게이지 X5
        e_CSE_GOLDENBALL_CHANCE,		// 황금볼 찬스

        e_CSE_RANKUP_SUCCESS,			// 랭크업 성공
        e_CSE_RANKUP_FAIL,				// 랭크업 실패
        e_CSE_GROW_STAT_UP,				// 소질 증가
        e_CSE_GROW_STAT_RESET,			// 소질 초기화

        //-INGAME 용------------------------------------------------ 
        e_CSE_BAT_HIT,					// 배트 히트Bunt
        e_CSE_CATCH1,					// 고운소리캐치
        e_CSE_CATCH2,					// 둔탁한소리캐치
        e_CSE_HIT_FENCE,				// 배트 맞는 소리
        e_CSE_HIT1,						// 치는 소리
        e_CSE_HIT2,
        e_CSE_HIT3,
        e_CSE_HIT4,

        e_CSE_INGAME_TIME_CHECK,		// 공 선택 Time Check
        e_CSE_SWING_K,					// Pitch Of Swing, 공 던지는 K버튼
        e_CSE_CALL_SCORE,				// Score 올라갔다.
        e_CSE_POINT_UP,					// Away Score 올라갔다.
        e_CSE_PITCH_OUT,				// 투수의 던진 볼이 스트라이크 보다 벗어나는 소리
        e_CSE_THROW_BALL,				// 피쳐가 공을 던지는 소리
        e_CSE_CALL_TIME,				// 타임시그날 소리
        e_CSE_SLIDE,					// 슬라이딩 할 때 나오는 효과음
        e_CSE_PLAYER_PAIN,				// 몸에 공이 맞았을 때

        e_CSE_AI_CHANCE,				// AI 찬스
        e_CSE_AI_DANGER,				// AI 위기
        e_CSE_AI_STOP,					// AI 엠파이어 마운드 제제

        e_CSE_CALL_BALL,				// 볼
        e_CSE_CALL_BALL2,				// 볼 (쉐이크)
        e_CSE_CALL_BALL3,				// 볼 (딸랑딸랑)
        e_CSE_CALL_BALL4,				// 볼 (따따다다)
        e_CSE_CALL_FOUL,				// 파울
        e_CSE_CALL_BASEONBALL,			// 볼넷
        e_CSE_CALL_HITBYPITCH,			// 몸에 맞는 볼
        e_CSE_PLAYER_PAIN2,				// 살짝 몸에 맞았을 때

        e_CSE_CALL_HR,					// 홈런이냐

        e_CSE_CALL_OUT2,				// 아웃(iccchayyy)
        e_CSE_CALL_SAFE2,				// 세이프(iccchayyy)
        e_CSE_CALL_OUT1,				// 아웃(두둠칫짝)
        e_CSE_CALL_SAFE1,				// 세이프(두둠칫짝)
        e_CSE_CALL_OUT,					// 아웃(엠파이어)

        e_CSE_CALL_STRIKE,				// 스트라이크(딸랑이)
        e_CSE_CALL_STRIKE2,				// 스트라이크(딸랑이)
        e_CSE_CALL_STRIKEOUT,			// 뺏다구(1구의 공)
        e_CSE_TIMECOUNT,				// 홈런더비 시작 전 시간 효과

        e_CSE_SPECTATOR_BALLOON2,		// 응원 풍선1, 2
        e_CSE_SPECTATOR_CROWD1,			// 응원함성1
        e_CSE_SPECTATOR_CROWD2,			// 응원함성2
        e_CSE_SPECTATOR_CROWD3,			// 응원함성3
        e_CSE_SPECTATOR_CROWD4,			// 응원함성4
        e_CSE_SPECTATOR_CROWD5,			// 응원함성5
        e_CSE_SPECTATOR_CROWD6,			// 응원함성6
        e_CSE_SPECTATOR_CROWD7,			// 응원함성7
        e_CSE_SPECTATOR_CROWD8,			// 응원함성8
        e_CSE_SPECTATOR_CROWD9,			// 응원함성9

        e_CSE_PLAYER_HIT,				// 메인 타격음 2014 ver

        e_CSE_SPECTATOR_SP,             //티켓팅 응원가  
        e_CSE_SPECTATORIDLE,			// 관중 함성 기본 연주

        //-BGM 용------------------------------------------------ 
        e_CSE_BGM_GAME_START,			// BGM 입장,시작,홈런더비 초대
        e_CSE_BGM_GAME_INNING,			// BGM 이닝 중간
        e_CSE_BGM_GAME_CHANCE,			// BGM 역전, 찬스, 블론, 끝내기
        e_CSE_BGM_GAME_RESULT1,			// BGM 승리
        e_CSE_BGM_GAME_RESULT2,			// BGM 패배/무승부 결산

        e_CSE_POST_WIN,			        // 폭죽

        e_CSE_BGM_GAME_HOMERUNDERBY,    //홈런더비 시작/끝 BGM

        e_CSE_HRDERBY_IDLE,				// 홈런더비 상황에서 관중 함성 기본 연주
        
        //-------------------------------------------------------- 
        e_CSE_MAX,
        /// <summary>
        /// Declared after e_CSE_MAX so that e_CSE_MAX still equals the count of real entries.
        /// </summary>
        e_CSE_NONE = -1,				// 이펙트 타입 없음
    };

    // 프리 매니저 딜레이 삭제 타임
    private const float m_fPrevManagerDeleteTime = 3.0f;
    // 프리 매니저 리스트
    private List<GameObject>    m_PrevManagerList = new List<GameObject>();

	// SE
    public E_COMMON_SOUND_EFFECT[]			m_AudioType = new E_COMMON_SOUND_EFFECT[10];	// 이펙트 타입
	public AudioSource[]					m_AudioSource = new AudioSource[10];			// 사운드 소스
    public AudioSource[]                    m_InGame_Spectator = new AudioSource[3];

    public AudioSource                      m_InGameBGM  = null;
     
    public AudioSource                      m_InGame_Spectator_Idle = null;

    public AudioSource                      m_InGame_Spectator_Idle_SP = null;
    public AudioSource                      m_InGame_Spectator_Idle_BALLON = null;


    private int                             m_CurrentSourceIndex = 0;
    private int                             m_CurrentSpectatorIndex = 0;

    private bool                            m_bFadeOutBGM = false;
    private bool                            m_bFadeOutSPECTATOR = false;

    /// <summary>
    /// One clip name per enum value, in enum order. Several names are shared, for example BACK and
    /// SELECT both use "eff_main_select". The array length is fixed at e_CSE_MAX, so the compiler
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

    private static CommonSoundManager m_Instance = null;    

    void Awake()
    {        
        // A second manager arriving, for example from a reloaded scene that holds another copy,
        // takes over right away. The old object is renamed and queued for destruction instead of
        // being destroyed at once.
        if(m_Instance != null)
        {
            // 프리 매니저가 존재하면 이전 매니저를 삭제대기명단에 넣는다.
            m_Instance.transform.gameObject.name = "PrevCommonSoundSource";
            // The list belongs to the new instance, so the queued object is destroyed from this
            // instance's Invoke.
            m_PrevManagerList.Add(m_Instance.transform.gameObject);            
            Invoke("OnDestroyPrevManager", m_fPrevManagerDeleteTime);
        }

        // Assigned before the lookups below because they go through m_Instance, which must point
        // at this object and not at the previous manager.
        m_Instance = this;        

		// Requires children named Source1..Source10 that each have an AudioSource. A missing child
		// throws here.
		for( int i = 0; i < 10; i++ )
		{
			m_AudioSource[i] = m_Instance.transform.FindChild("Source" + (i+1).ToString()).GetComponent<AudioSource>();
		}

        // Requires children named InGame_Spectator1..InGame_Spectator3.
        for (int i = 0; i < 3; i++)
        {
            m_InGame_Spectator[i] = m_Instance.transform.FindChild("InGame_Spectator" + (i + 1).ToString()).GetComponent<AudioSource>();
        }

        m_InGame_Spectator_Idle = m_Instance.transform.FindChild("InGame_Spectator_Idle").GetComponent<AudioSource>();
        m_InGame_Spectator_Idle_SP = m_Instance.transform.FindChild("InGame_Spectator_Idle_SP").GetComponent<AudioSource>();
        m_InGame_Spectator_Idle_BALLON = m_Instance.transform.FindChild("InGame_Spectator_Idle_BALLON").GetComponent<AudioSource>();
        
        m_InGameBGM  = m_Instance.transform.FindChild("InGame_BGM").GetComponent<AudioSource>();
        // Keeps the manager alive across scene loads. A manager that arrives later replaces it
        // through the branch above.
        DontDestroyOnLoad( gameObject );		// 인게임으로 넘어 갔을때 지워지지 않도록

        // Loads the saved effect mute state on startup. This covers effect and crowd sources only;
        // the BGM source is left alone.
        SetMute(GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_effectSoundMute);
    }

    /// <summary>
    /// Destroys every queued earlier manager and empties the queue. Calling it on an empty queue
    /// does nothing.
    /// </summary>
    void OnDestroyPrevManager()
    {
        for (int i = 0; i < m_PrevManagerList.Count; i++)
        {
            Destroy(m_PrevManagerList[i]);
        }
        
        m_PrevManagerList.Clear(); // 리스트 초기화
    }

    /// <summary>
    /// Also called on quit so that queued managers do not outlive the application.
    /// </summary>
    void OnApplicationQuit()
    {
        OnDestroyPrevManager();        
    }

    void Update()
    {
        // Fades linearly at 0.3 per second, so full volume reaches 0 after about 3.3 s, after
        // which the BGM is stopped. The flag stays set until FadeOutBGM(false) is called.
        if(m_bFadeOutBGM)
        {
            m_InGameBGM.audio.volume -= Time.deltaTime * 0.3f;            
            if (m_InGameBGM.audio.volume <= 0)
            {
                // The volume stays at 0 after the stop. The next BGM play sets it back to 1.
                StopBGM();
            }
        }
        // Crowd sources are only lowered to 0 and are not stopped. A later SPECTATOR_SP or
        // BALLOON2 request sees volume <= 0 and restarts them.
        if(m_bFadeOutSPECTATOR)
        {
            for (int i = 0; i < 3; i++)
            {
                // The idle crowd source m_InGame_Spectator_Idle is not part of this fade.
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

	/// <summary>
	/// Plays a clip by enum value. Requests are dropped silently when the relevant mute flag is
	/// set, the value is out of range, or the clip fails to load.
	/// </summary>
	public static void PlaySound( E_COMMON_SOUND_EFFECT eEffectType )
	{
		if( m_Instance == null )
		{
			Debug.LogError( "ERROR : CommonSoundManager::PlaySound() Instance is null" );
			return;
		}

        // The mute check runs before the range check, so e_CSE_NONE is tested against the effect
        // mute flag before being rejected.
        if(eEffectType < E_COMMON_SOUND_EFFECT.e_CSE_BGM_GAME_START)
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
			// Rejects e_CSE_NONE (-1) and anything at or above e_CSE_MAX before m_SoundName is
			// indexed.
			if( eEffectType <= E_COMMON_SOUND_EFFECT.e_CSE_NONE || eEffectType >= E_COMMON_SOUND_EFFECT.e_CSE_MAX )
			{
				return;
			}
        }	

		// The clip is loaded on every call. A null result means the sound is skipped without any
		// log.
		AudioClip audioClip = Singlton<AssetBundleManager>.I.LoadData_Object_Sound( "Sound/" +  m_Instance.m_SoundName[ (int)eEffectType ]) as AudioClip;
		if( audioClip == null )
		{
			return;
		}

		// CROWD1..CROWD9 rotate through three sources, so a fourth overlapping cheer cuts off the
		// oldest one. The index is advanced before use, so the first cheer plays on slot 1.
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

            // Restores the volume in case a spectator fade left it at 0.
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
            m_Instance.m_InGame_Spectator_Idle.audio.clip = audioClip;
            m_Instance.m_InGame_Spectator_Idle.Play();
            m_Instance.m_InGame_Spectator_Idle.loop = true;
        }
        else if (eEffectType >= E_COMMON_SOUND_EFFECT.e_CSE_BGM_GAME_START)
        {
            m_Instance.m_InGameBGM.audio.volume = 1.0f;
            m_Instance.m_InGameBGM.audio.clip = audioClip;
            m_Instance.m_InGameBGM.Play();
        }
        else
        {
            if(m_Instance.m_CurrentSourceIndex == 9)
            {
                m_Instance.m_CurrentSourceIndex = 0;
            }
            else
            {
                m_Instance.m_CurrentSourceIndex++;
            }            
            m_Instance.m_AudioType[m_Instance.m_CurrentSourceIndex] = eEffectType;
            m_Instance.m_AudioSource[m_Instance.m_CurrentSourceIndex].audio.clip = audioClip;
            m_Instance.m_AudioSource[m_Instance.m_CurrentSourceIndex].Play();
            // GOLDENBALL_WAIT is the only effect that loops. The loop flag is always reset here so
            // a reused slot does not keep looping.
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

	/// <summary>
	/// Stops every pool slot tagged with the given type. Pool slots are rotated, so a looping sound
	/// that has since been overwritten is no longer tagged and is not found.
	/// </summary>
	public static void StopLoopSound( E_COMMON_SOUND_EFFECT type )
	{
        // These static methods assume Awake has already run; before that, m_Instance is null and
        // they throw.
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
	/// Applies to effect and crowd sources only. BGM mute is handled separately through MuteBGM.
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
        m_Instance.m_InGame_Spectator_Idle.Stop();
        m_Instance.m_InGame_Spectator_Idle_SP.Stop();
        m_Instance.m_InGame_Spectator_Idle_BALLON.Stop();
    }

	public static void Stop_Sound()
	{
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
        m_Instance.m_InGame_Spectator_Idle_SP.Stop();
        m_Instance.m_InGame_Spectator_Idle_BALLON.Stop();
    }

    public static void MuteBGM(bool bMute)
    {
        m_Instance.m_InGameBGM.mute = bMute;
    }

    public static void StopBGM()
    {
        m_Instance.m_InGameBGM.Stop();
    }

    public static void FadeOutBGM(bool bFadeOut)
    {
        m_Instance.m_bFadeOutBGM = bFadeOut;
    }

    public static void FadeOutSPECTATOR(bool bFadeOut)
    {
        m_Instance.m_bFadeOutSPECTATOR = bFadeOut;
    }
}
