/*
 * Reads a CSV list of versioned match-day team tables into a dictionary and picks the table for
 * the current game. Initilaize clears the dictionary and calls LoadList once. LoadList takes the
 * minimum and current versions from the first row, then builds one MatchDay_TeamTBL per row.
 * GetTeamTable uses the stored match-day version, raised to the minimum if needed, and falls back
 * to the current version.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class MatchDayTeamTBLVersionManager
{
	public MatchDayTeamTBLVersionManager()					{}
	~MatchDayTeamTBLVersionManager()			{ Destroy(); }

    private void Destroy()
    {
        m_TeamTBLDictionary.Clear();
    }

    public bool Initilaize()
    {
        // Later calls return false without reloading.
        if (bInit)
            return false;

        Destroy();

        LoadList();

        bInit = true;

        return true;
    }

	public bool LoadList()
    {
		TextAsset textAsset = Singlton<AssetBundleManager>.I.LoadTBL("TBL/BMatchdayTeamTBL_List") as TextAsset;
		if ( textAsset == null)
		{
			Debug.LogError("ERROR");
			return false;
		}

		MemoryStream ms = new MemoryStream(textAsset.bytes);
		StreamReader reader = new StreamReader(ms, Encoding.UTF8);
		string line = null;
		// 파일 첫줄은 버전 정보.
        line = reader.ReadLine();
        // The first row is "min,cur"; for example, "3,5" gives a minimum of 3 and a current
        // version of 5.
        string[] strFirst = line.Split(",".ToCharArray());
        m_Min_Version = int.Parse(strFirst[0]);
        m_Cur_Version = int.Parse(strFirst[1]);

		while (!reader.EndOfStream)
		{
			line = reader.ReadLine();

			string[] strTokens = line.Split(",".ToCharArray());
			int index = 0;

			string resourcePath = strTokens[index];
			index++;

			int VerionKey = int.Parse(strTokens[index]);
			index++;
			
            MatchDay_TeamTBL new_teamTBL = new MatchDay_TeamTBL();
            new_teamTBL.Initialize( resourcePath );
            // Add throws if two rows share a version key.
            m_TeamTBLDictionary.Add(VerionKey, new_teamTBL);
		}
		reader.Close();
		ms.Close();
			
		return true;
    }

    public MatchDay_TeamTBL GetTeamTable()
    {
        MatchDay_TeamTBL res = null;

        if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
        {
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_OnMatchDayGameDataDB.m_Read == true)
            {
                int target_Version = GlobalData.GetLevelManager().m_GameDataStorage.m_OnMatchDayGameDataDB.m_Version;
                // 해당 팀 버전이 최소 옵션 보다 낮다면, 최소 옵션에 설정된 버전을 사용.
	            if( target_Version < m_Min_Version)
	            {
	                // For example, a stored version of 2 with a minimum of 3 looks up key 3.
	                target_Version = m_Min_Version;
	            }
	            m_TeamTBLDictionary.TryGetValue(target_Version, out res);
            }
        }
        // This branch runs outside match-day mode, when the data is unread, or when the key is
        // absent. The result can still be null.
        if (res == null)
        {
            m_TeamTBLDictionary.TryGetValue(m_Cur_Version, out res) ;
        }

        return res;
	}
    public int GetCurVersion()
	{
		return m_Cur_Version;
	}

	bool bInit = false;
	int m_Min_Version;
	int m_Cur_Version;
	Dictionary<int, MatchDay_TeamTBL> m_TeamTBLDictionary = new Dictionary<int, MatchDay_TeamTBL>();
}
