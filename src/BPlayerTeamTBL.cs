/*
 * Loads the team table into a dictionary keyed by ID. Each record is the ID followed by fourteen
 * string columns: a name, several icon variants, a background and a card name bar. Initialize
 * populates the dictionary and FindFromTBL reads it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
using System.Text;

public class BPlayerTeamTBL : ClassObject
{
	private Dictionary<uint, BPlayerTeam> m_PlayerTeamTBL;

    public BPlayerTeamTBL()
    {
		m_PlayerTeamTBL = new Dictionary<uint, BPlayerTeam>();        
    }

    ~BPlayerTeamTBL()
    {        
    }
    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_PLAYER_TEAM_TBL;
    }

    /// <summary>
    /// The strings are stored exactly as split, so an empty column becomes an empty string rather
    /// than an error. Only the ID column can fail to parse. A line with fewer than fifteen fields
    /// throws IndexOutOfRangeException, and a repeated ID throws in Dictionary.Add.
    /// </summary>
    private bool LoadData(string tblName)
    {
		TextAsset pTextAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (pTextAsset == null) {Debug.LogError(" " + 
            "BPartsItemTBL LoadData Resource Error!! : " + tblName); return false;}
        MemoryStream pMemoryStream = new MemoryStream(pTextAsset.bytes);
        StreamReader pStreamReader = new StreamReader(pMemoryStream, System.Text.Encoding.UTF8);
        string pRecord = null;
        while(pStreamReader.EndOfStream != true)
        {
            pRecord = pStreamReader.ReadLine();
            string[] stringArray = pRecord.Split(FIELD_SPLIT_TOK[0]);
			
			BPlayerTeam pPlayerTeamTBL = new BPlayerTeam();
            int nStart = 0;
            pPlayerTeamTBL.m_UID = uint.Parse(stringArray[nStart++]);
			pPlayerTeamTBL.m_Name = stringArray[nStart++];
			pPlayerTeamTBL.m_BigIcon = stringArray[nStart++];
			pPlayerTeamTBL.m_SmallIcon = stringArray[nStart++];
			pPlayerTeamTBL.m_BigMidIcon = stringArray[nStart++];
			pPlayerTeamTBL.m_MidIcon = stringArray[nStart++];
			pPlayerTeamTBL.m_InitialIcon = stringArray[nStart++];
			pPlayerTeamTBL.m_BackGround = stringArray[nStart++];
			pPlayerTeamTBL.m_MiniIcon = stringArray[nStart++];
			pPlayerTeamTBL.m_PostSeasonIcon = stringArray[nStart++];
			pPlayerTeamTBL.m_NewIcon = stringArray[nStart++];
			pPlayerTeamTBL.m_NewIcon_S = stringArray[nStart++];
			pPlayerTeamTBL.m_NewIcon_M = stringArray[nStart++];
			pPlayerTeamTBL.m_NewIcon_L = stringArray[nStart++];
			pPlayerTeamTBL.m_PlayerCardNameBar = stringArray[nStart++];
			
            m_PlayerTeamTBL.Add(pPlayerTeamTBL.m_UID, pPlayerTeamTBL);
        }

        pStreamReader.Close();
        pMemoryStream.Close();
		
		
        return true;
    }

    // 초기화
    public bool Initialize(string tblName)
    {
		return LoadData(tblName);
    }

	/// <summary>
	/// On a miss this returns false and pData is null.
	/// </summary>
	public bool	FindFromTBL(uint playerID, out BPlayerTeam pData)
    {
		if(m_PlayerTeamTBL.TryGetValue(playerID, out pData))
		{
            return true;
		}
        return false;
    }
}
