/*
 * Saves the game settings held in the shared GameDataStorage to an encrypted file under the
 * persistent data path, and loads them back. WriteData writes every setting, in a fixed order, as
 * a length-prefixed string into a memory stream and hands the stream to EncryptSteam. ReadData
 * decrypts the file and reads the same sequence back, using the version number stored first to
 * decide which trailing fields exist. It then calls SetGameConfigData so the loaded mute flags
 * reach the sound managers. Values carry no names and are matched only by position, so the read
 * order must mirror the write order exactly.
 */
using System.IO;
using UnityEngine;

public class GameConfigDataDB
{
	/// <summary>
	/// Set once a file has been fully parsed. Later ReadData calls then return true at once,
	/// without parsing again or reapplying the sound settings.
	/// </summary>
	public  bool			m_Read = false;
	/// <summary>
	/// Taken from the level manager when the object is constructed, so the level manager must
	/// already exist when this class is created.
	/// </summary>
	public GameDataStorage	m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;
	
	public	string			m_FilePath = Application.persistentDataPath + "/" + "GameConfigData.bin";
    /// <summary>
    /// Format version written at the head of each file. ReadData compares the stored value against
    /// 2, 3 and 4 to know which trailing fields follow.
    /// </summary>
    public int              m_Version = 4;

	public GameConfigDataDB(){
	}
	
	
	
	public bool WriteData(){

		MemoryStream	tMemoryStream = new MemoryStream();
		BinaryWriter	tBWriter = new BinaryWriter(tMemoryStream);

        // Every value is written as text with BinaryWriter's length prefix, numbers and flags
        // alike. Booleans become "1" or "0".
        tBWriter.Write(m_Version.ToString());
		tBWriter.Write(m_GameDataStorage.m_GameConfigData.m_bgmVolume.ToString());
		tBWriter.Write(m_GameDataStorage.m_GameConfigData.m_effVolume.ToString());
		tBWriter.Write((m_GameDataStorage.m_GameConfigData.m_BGMMute 			? 1 : 0).ToString());
		tBWriter.Write((m_GameDataStorage.m_GameConfigData.m_effectSoundMute 	? 1 : 0).ToString());
		tBWriter.Write((m_GameDataStorage.m_GameConfigData.m_BroadCastSoundMute ? 1 : 0).ToString());
		tBWriter.Write(m_GameDataStorage.m_GameConfigData.m_Lang.ToString());
		tBWriter.Write((m_GameDataStorage.m_GameConfigData.m_vibe				? 1 : 0).ToString());
		tBWriter.Write((m_GameDataStorage.m_GameConfigData.m_push				? 1 : 0).ToString());
		tBWriter.Write((m_GameDataStorage.m_GameConfigData.m_AutoTracking		? 1 : 0).ToString());
		tBWriter.Write(m_GameDataStorage.m_GameConfigData.m_graphic.ToString());
		tBWriter.Write((m_GameDataStorage.m_GameConfigData.m_ChancePlayPush 	? 1 : 0).ToString());
		tBWriter.Write(m_GameDataStorage.m_GameConfigData.m_uiHomerunModeBestScore.ToString()); 
		tBWriter.Write(m_GameDataStorage.m_GameConfigData.m_sServerTeamRate.ToString()); 
		tBWriter.Write((m_GameDataStorage.m_GameConfigData.m_NetworkInningAlarm ? 1 : 0).ToString());
		tBWriter.Write((m_GameDataStorage.m_GameConfigData.m_LowQuality		? 1 : 0).ToString()); 
		bool bEmptyData = true;

		// Writes fourteen placeholder values, each "1" because bEmptyData never changes. They keep
		// the later fields at the positions ReadData expects.
		for(int i = 0; i < 14; ++i){
			tBWriter.Write((bEmptyData ? 1 : 0).ToString());
		}
		
		// Written as a raw string, so it must not be null or BinaryWriter throws.
		tBWriter.Write(m_GameDataStorage.m_GameConfigData.m_strChangedDeviceAccount);
		tBWriter.Write((m_GameDataStorage.m_GameConfigData.m_bSocialLogin		? 1 : 0).ToString());
		tBWriter.Write((m_GameDataStorage.m_GameConfigData.m_bMatchDayRecord	? 1 : 0).ToString());
        if (m_Version >= 2)
        {
            tBWriter.Write((m_GameDataStorage.m_GameConfigData.m_bSocialLoginTry ? 1 : 0).ToString());
        }
        tBWriter.Write(m_GameDataStorage.m_GameConfigData.m_LeagueCamera.ToString());

        tBWriter.Write((m_GameDataStorage.m_GameConfigData.m_push_Game ? 1 : 0).ToString());
        tBWriter.Write((m_GameDataStorage.m_GameConfigData.m_push_Notice ? 1 : 0).ToString());
        tBWriter.Write((m_GameDataStorage.m_GameConfigData.m_push_Night ? 1 : 0).ToString());

        tBWriter.Flush();
        tMemoryStream.Flush();
		
		// The flushes above put all buffered bytes into the memory stream before it is encrypted
		// to m_FilePath.
		EncryptSteam.EncryptMemStream(tMemoryStream, m_FilePath, false);

		tBWriter.Close();
		tMemoryStream.Close();

		return true;
	}
	
	public bool ReadData()
	{
		if(m_Read){
			return true;
		}
		// With no file, nothing is loaded, but the method still falls through to SetGameConfigData
		// with the current values and returns true.
		if (EncryptSteam.FindEncryptFile(m_FilePath)){
			MemoryStream	tMemoryStream = EncryptSteam.Decrypt2MemStream(m_FilePath);
			// A failed decrypt returns false and skips SetGameConfigData.
			if(tMemoryStream == null){
				return false;
			}
			else {
			tMemoryStream.Seek(0, SeekOrigin.Begin);
			BinaryReader	tBReader = new BinaryReader(tMemoryStream);

			int				nVersion = 0;

			// Nothing here catches exceptions, so a value that is not a valid number makes its
			// Parse call throw to the caller.
			nVersion		 		= int.Parse(tBReader.ReadString());
			m_GameDataStorage.m_GameConfigData.m_bgmVolume			= float.Parse(tBReader.ReadString());
			m_GameDataStorage.m_GameConfigData.m_effVolume			= float.Parse(tBReader.ReadString());
			// A flag is true only when its stored text parses to 1; any other number reads as
			// false.
			m_GameDataStorage.m_GameConfigData.m_BGMMute			= (int.Parse(tBReader.ReadString()) == 1 ? true : false);
			m_GameDataStorage.m_GameConfigData.m_effectSoundMute	= (int.Parse(tBReader.ReadString()) == 1 ? true : false);
			m_GameDataStorage.m_GameConfigData.m_BroadCastSoundMute	= (int.Parse(tBReader.ReadString()) == 1 ? true : false);
			m_GameDataStorage.m_GameConfigData.m_Lang 				= int.Parse(tBReader.ReadString());
			m_GameDataStorage.m_GameConfigData.m_vibe 				= (int.Parse(tBReader.ReadString()) == 1 ? true : false);
			m_GameDataStorage.m_GameConfigData.m_push 				= (int.Parse(tBReader.ReadString()) == 1 ? true : false);
			m_GameDataStorage.m_GameConfigData.m_AutoTracking		= (int.Parse(tBReader.ReadString()) == 1 ? true : false);
			m_GameDataStorage.m_GameConfigData.m_graphic 			= byte.Parse(tBReader.ReadString());
			m_GameDataStorage.m_GameConfigData.m_ChancePlayPush		= (int.Parse(tBReader.ReadString()) == 1 ? true : false);
			m_GameDataStorage.m_GameConfigData.m_uiHomerunModeBestScore		= uint.Parse(tBReader.ReadString());
			m_GameDataStorage.m_GameConfigData.m_sServerTeamRate		= short.Parse(tBReader.ReadString());
			m_GameDataStorage.m_GameConfigData.m_NetworkInningAlarm			= (int.Parse(tBReader.ReadString()) == 1 ? true : false);
			m_GameDataStorage.m_GameConfigData.m_LowQuality			= (int.Parse(tBReader.ReadString()) == 1 ? true : false);
		
			bool bEmptyData = true;
			// The fourteen placeholders are read only to move past them; their values are not
			// stored.
			for(int i = 0; i < 14; ++i){
				bEmptyData = (int.Parse(tBReader.ReadString()) == 1 ? true : false);
			}
			m_GameDataStorage.m_GameConfigData.m_strChangedDeviceAccount = tBReader.ReadString();
			m_GameDataStorage.m_GameConfigData.m_bSocialLogin = (int.Parse(tBReader.ReadString()) == 1 ? true : false);
			m_GameDataStorage.m_GameConfigData.m_bMatchDayRecord = (int.Parse(tBReader.ReadString()) == 1 ? true : false);

			// Files older than version 4 carry five extra values here, which are skipped. For
			// example, a version 3 file skips five values, reads m_bSocialLoginTry and
			// m_LeagueCamera, and leaves the three push flags at their current values.
			if(nVersion < 4){
				bool bEmptyCheck = false;
				for(int i = 0; i < 5; ++i){
					bEmptyCheck = (int.Parse(tBReader.ReadString()) == 1 ? true : false);
				}
			}

            if(nVersion >= 2)
                m_GameDataStorage.m_GameConfigData.m_bSocialLoginTry = (int.Parse(tBReader.ReadString()) == 1 ? true : false);
            if (nVersion >= 3)
                m_GameDataStorage.m_GameConfigData.m_LeagueCamera = int.Parse(tBReader.ReadString());
            if (nVersion >= 4)
            {
                m_GameDataStorage.m_GameConfigData.m_push_Game = (int.Parse(tBReader.ReadString()) == 1 ? true : false);
                m_GameDataStorage.m_GameConfigData.m_push_Notice = (int.Parse(tBReader.ReadString()) == 1 ? true : false);
                m_GameDataStorage.m_GameConfigData.m_push_Night = (int.Parse(tBReader.ReadString()) == 1 ? true : false);
            }

            // m_Read is set only after the whole sequence parses, so a throw partway through
            // leaves it false and the next call tries again.
            tBReader.Close();
			tMemoryStream.Close();
			m_Read = true;
		}}

        //DB 데이터를 읽은 후 설정되어야 하는 처리들
        SetGameConfigData();
		return true;
	}

    void SetGameConfigData()
    {
        // Applies the loaded mute flags. The effect flag goes to CommonSoundManager; the BGM flag
        // goes to both GlobalData and CommonSoundManager.
        CommonSoundManager.SetMute(m_GameDataStorage.m_GameConfigData.m_effectSoundMute);
        GlobalData.BGM_SetMute(m_GameDataStorage.m_GameConfigData.m_BGMMute);
        CommonSoundManager.MuteBGM(GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute);
    }
}
