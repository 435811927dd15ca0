/*
 * Holds user settings (volumes, mutes, language, push, camera and graphics flags, a best score and
 * others) with their defaults. It can reset them, and on the first entry it picks a language code
 * from the device language.
 */
using UnityEngine;

public class GameConfigData
{
	public float m_bgmVolume = 1.0f;
	public float m_effVolume = 1.0f;
	public bool m_BGMMute = false;
	public bool m_effectSoundMute = false;
	public bool m_BroadCastSoundMute = false;
	public int m_Lang = 0;
	public bool m_vibe = true;
	public bool m_push = true;
	public bool m_AutoTracking = true;
	public byte m_graphic = 0;
	public bool m_ChancePlayPush = true;
	public uint m_uiHomerunModeBestScore = 0;
	public short m_sServerTeamRate = 0;
	public bool m_NetworkInningAlarm = false;
	public bool m_LowQuality = false;
	public string m_strChangedDeviceAccount = string.Empty;
	public bool m_bSocialLogin = false;
	public bool m_bSocialLoginTry = false;
	public bool m_bMatchDayRecord = false;
	public int m_LeagueCamera = 0;
	public bool m_push_Game = true;
	public bool m_push_Notice = true;
	public bool m_push_Night = false;
	
	public void ResetGameConfigData()
	{
		// These values repeat the field initializers, so changing a default means changing it in
		// both places.
		m_bgmVolume = 1.0f;
		m_effVolume = 1.0f;
		m_BGMMute = false;
		m_effectSoundMute = false;
		m_BroadCastSoundMute = false;
		m_Lang = 0;
		m_vibe = true;
		m_push = true;
		m_AutoTracking = true;
		m_graphic = 0;
		m_ChancePlayPush = true;
		m_uiHomerunModeBestScore = 0;
		m_sServerTeamRate = 0;
		m_NetworkInningAlarm = false;
		m_LowQuality = false;
		m_strChangedDeviceAccount = string.Empty;
		m_bSocialLogin = false;
		m_bSocialLoginTry = false;
		m_bMatchDayRecord = false;
		m_LeagueCamera = 0;

		m_push_Game = true;
		m_push_Notice = true;
		m_push_Night = false;
	}

	public bool InitLanguage()
	{
		// The language is chosen only on the first entry. Later calls leave m_Lang unchanged and
		// return true.
		if( GlobalData.GetLevelManager().InitialEnter == true )
		{
			switch( Application.systemLanguage )
			{
				case SystemLanguage.Korean:
					m_Lang = 1;
					break;
				case SystemLanguage.Japanese:
					m_Lang = 3;
					break;
				case SystemLanguage.Thai:
				case SystemLanguage.Chinese:
					m_Lang = 2;
					break;
				case SystemLanguage.Spanish:
					m_Lang = 4;
					break;
				case SystemLanguage.English:
					m_Lang = 0;
					break;
				default:
					m_Lang = 0;
					return false;
			}
		}
		
		return true;
	}
}
