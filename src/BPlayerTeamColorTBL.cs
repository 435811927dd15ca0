/*
 * Reads the team-color table into a dictionary keyed by ID. Each record holds a name plus red,
 * green and blue floats. Initialize fills the dictionary and FindFromTBL reads it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
using System.Text;

public class BPlayerTeamColorTBL : ClassObject
{
	private Dictionary<uint, BPlayerTeamColor> m_PlayerTeamColorTBL;

    public BPlayerTeamColorTBL()
    {
		m_PlayerTeamColorTBL = new Dictionary<uint, BPlayerTeamColor>();        
    }

    ~BPlayerTeamColorTBL()
    {        
    }
    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_PLAYER_TEAM_COLOR_TBL;
    }

    /// <summary>
    /// A missing asset logs the table name and returns false. A malformed number or a repeated ID
    /// throws and stops the load.
    /// </summary>
    private bool LoadData(string tblName)
    {
		TextAsset pTextAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (pTextAsset == null) {Debug.LogError(" " + 
            this.GetType().FullName + " LoadData Resource Error!! : " + tblName); return false;}
        MemoryStream pMemoryStream = new MemoryStream(pTextAsset.bytes);
        StreamReader pStreamReader = new StreamReader(pMemoryStream, System.Text.Encoding.UTF8);
        string pRecord = null;
        while(pStreamReader.EndOfStream != true)
        {
            pRecord = pStreamReader.ReadLine();
            string[] stringArray = pRecord.Split(FIELD_SPLIT_TOK[0]);

			BPlayerTeamColor pStatPlayerTeamColor = new BPlayerTeamColor();
            int nStart = 0;
            pStatPlayerTeamColor.m_UID = uint.Parse(stringArray[nStart++]);
			pStatPlayerTeamColor.m_Name = stringArray[nStart++];
			
			// These float.Parse calls use the current culture, so the accepted decimal separator
			// follows the device locale. Values are stored as read, with no clamping to any range.
			pStatPlayerTeamColor.m_RValue = float.Parse(stringArray[nStart++]);
			pStatPlayerTeamColor.m_GValue = float.Parse(stringArray[nStart++]);
			pStatPlayerTeamColor.m_BValue = float.Parse(stringArray[nStart++]);

            m_PlayerTeamColorTBL.Add(pStatPlayerTeamColor.m_UID, pStatPlayerTeamColor);
        }

		Debug.LogWarning("-Player m_PlayerTeamColorTBL Data " + m_PlayerTeamColorTBL.Count + " Loaded!!");	
			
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
	/// The key is the UID from the first column. On a miss this returns false and pData is null.
	/// </summary>
	public bool	FindFromTBL(uint playerID, out BPlayerTeamColor pData)
    {
		if(m_PlayerTeamColorTBL.TryGetValue(playerID, out pData))
		{
            return true;
		}
        return false;
    }
}
