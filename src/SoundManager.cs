/*
 * Plays in-game effects and BGM held as GameObjects in fixed slots indexed by the GAME_SOUND and
 * GAME_BGM enums: 45 effect slots and 6 BGM slots. Playback follows the saved mute flags and a
 * master switch set by SetActiveSoundSystem. Update fades out any BGM queued by FadeOutBGM and
 * stops it at zero volume.
 */
using UnityEngine;

using System.Collections.Generic;

public class SoundManager : MonoBehaviour
{
	//--------------------------------------------------------------------------------
    bool m_bInitialize;

	GameObject[] m_SoundList = new GameObject[45];
    
    /// <summary>
    /// Base volume for each slot. SetEffectSoundVolume multiplies these by its argument, whereas
    /// PlaySound sets the configured m_effVolume directly.
    /// </summary>
    float [] m_SoundVolumeList = new float[45];

	GameObject[] m_BGMList = new GameObject[6];
	
    float[] m_BGMVolumeList = new float[6];
    
    //-------------------------------------------------------------------------------
    // 사운드 페이드 효과를 받아 처리하는 리스트
    List<GameObject> m_FadeOutAudioList = new List<GameObject>();
    /// <summary>
    /// Positions in m_FadeOutAudioList of fades that finished this frame, collected so removal
    /// happens after the loop.
    /// </summary>
    List<int> m_FadeOutAudioEndList = new List<int>();

    //-------------------------------------------------------------------------------
    // 게임 사운드 시스템 작동 유무
    bool m_bActiveSoundSystem = true;
    // 현재 BG Volume
    float m_fCurBGVolume = 1.0f;

    public void SetActiveSoundSystem(bool bActive)
    {
        // The switch gates play, stop and fade requests only. Volume, mute and IsPlaying calls
        // ignore it.
        m_bActiveSoundSystem = bActive;
    }

    public void PlaySound(GAME_SOUND gameSound)
    {
        if (!m_bActiveSoundSystem)
        {
            return;
        }


        if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_effectSoundMute)
        {
            return;
        }

        // An effect that is already playing is not restarted unless IsForcePlay accepts it. CROWD1
        // is the only value it accepts, and Play restarts it from the beginning.
        if (!IsForcePlay(gameSound) && m_SoundList[(int)gameSound].audio.isPlaying )
        {
            return;
        }
        
        m_SoundList[(int)gameSound].audio.volume = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_effVolume;
        m_SoundList[(int)gameSound].audio.Play();
        
        PostProcessSound(gameSound);
    }

	public void PlayBGM( GAME_BGM gameBGM )
	{
        if (!m_bActiveSoundSystem)
        {
            return;
        }

        if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute)
        {
            return;
        }

        // Uses the last value given to SetBgSoundVolume, which restores a volume that an earlier
        // fade drove to zero.
        m_BGMList[(int)gameBGM].audio.volume = m_fCurBGVolume;
        m_BGMList[(int)gameBGM].audio.Play();
	}

	public void StopSound( GAME_SOUND gameSound )
	{
        if (!m_bActiveSoundSystem)
        {
            return;
        }

        m_SoundList[(int)gameSound].audio.Stop();
	}

	public void StopBGM( GAME_BGM gameBGM )
	{
        if (!m_bActiveSoundSystem)
        {
            return;
        }

        m_BGMList[(int)gameBGM].audio.Stop();
	}

    public void FadeOutBGM(GAME_BGM gameBGM)
    {
        if (!m_bActiveSoundSystem)
        {
            return;
        }

        // Queuing the same BGM twice makes it fade twice as fast, at 0.6 per second.
        m_FadeOutAudioList.Add(m_BGMList[(int)gameBGM]);
    }

    // 해당 사운드가 현재 플레이 중인 가를 반환
    public bool IsPlayingSound(GAME_SOUND gameSound)
    {
        return m_SoundList[(int)gameSound].audio.isPlaying;
    }

    public bool IsPlayingBGM(GAME_BGM gameBGM)
    {
        return m_BGMList[(int)gameBGM].audio.isPlaying;
    }

    private bool IsForcePlay(GAME_SOUND gameSound)
    {
        switch (gameSound)
        {
            case GAME_SOUND.eGS_SPECTATOR_CROWD1:
                return true;
        }

        return false;
    }

    public void SetEffectSoundVolume(float volume)
    {
        // 효과음을 적용한다.
        for (int i = 0; i < 45; i++)
        {
            m_SoundList[i].audio.volume = m_SoundVolumeList[i] * volume;
        }
    }
	
    // 음소거 Ver.2014 수정된 음소거 기능 추가
	public void SetMuteEffect()
	{
		for (int i = 0; i < 45; i++)
		{
			// Reads the mute flag from the config instead of taking a parameter, so callers must
			// update the config first.
			m_SoundList[i].audio.mute = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_effectSoundMute;
		}
	}

	public void SetMute() 
	{
        // 배경음을 적용한다.
        for (int i = 0; i < 6; i++)
        {
            // Also reads the flag from the config, so the config must be updated before this is
            // called.
            m_BGMList[i].audio.mute = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute;
        }
	}

    public void SetBgSoundVolume(float volume)
    {
        // 배경음을 적용한다.
        for (int i = 0; i < 6; i++)
        {
            m_BGMList[i].audio.volume = m_BGMVolumeList[i] * volume;
        }

        // Stored for PlayBGM, which plays at this value without the slot's base volume from
        // m_BGMVolumeList.
        m_fCurBGVolume = volume;
    }

	//--------------------------------------------------------------------------------
    void Update()
    {
        // BGM 페이드 아웃 처리
        for (int i = 0; i < m_FadeOutAudioList.Count; i++)
        {
            // At 0.3 per second, a BGM at 1.0 stops after about 3.3 seconds.
            m_FadeOutAudioList[i].audio.volume -= Time.deltaTime * 0.3f;

            if(m_FadeOutAudioList[i].audio.volume <= 0)
            {
                // The queued object's own slot in m_BGMList is what is cast to GAME_BGM here.
                StopBGM((GAME_BGM)System.Array.IndexOf(m_BGMList, m_FadeOutAudioList[i]));
                m_FadeOutAudioEndList.Add(i);
            }
        }

        // Positions were collected in ascending order, and removing the highest first keeps the
        // lower ones valid. For example, fades ending at [1, 3] remove 3, then 1.
        for(int i = m_FadeOutAudioEndList.Count - 1; i >= 0; i--)
        {
            m_FadeOutAudioList.RemoveAt(m_FadeOutAudioEndList[i]);
        }

        m_FadeOutAudioEndList.Clear();
    }

    private void PostProcessSound(GAME_SOUND eGameSound)
    {
        // Makes SPECTATOR_SP and SPECTATORIDLE exclusive, so starting either one stops the other.
        // The crowd cases do nothing.
        switch (eGameSound)
        {
            case GAME_SOUND.eGS_SPECTATOR_CROWD1:
                break;
            case GAME_SOUND.eGS_SPECTATOR_CROWD2:
                break;
            case GAME_SOUND.eGS_SPECTATOR_CROWD3:
                break;
            case GAME_SOUND.eGS_SPECTATOR_CROWD4:
                break;
            case GAME_SOUND.eGS_SPECTATOR_SP:
                StopSound(GAME_SOUND.eGS_SPECTATORIDLE);
                break;
            case GAME_SOUND.eGS_SPECTATORIDLE:
                StopSound(GAME_SOUND.eGS_SPECTATOR_SP);
                break;
        }
    }
}
