/*
 * Loads ranking records, each a UID and a one-byte type, into a dictionary keyed by UID. Records
 * are looked up with FindFromTBL or handed out whole by GetTBL.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
using System.Text;

public class BRankingTBL : ClassObject
{
	private Dictionary<uint, BRanking> m_RankingTBL;

    public BRankingTBL()
    {
		m_RankingTBL = new Dictionary<uint, BRanking>();        
    }

    ~BRankingTBL()
    {        
    }
    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_RANKING_TBL;
    }

    private bool LoadData(string tblName)
    {
		TextAsset pTextAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (pTextAsset == null) {Debug.LogError(" " + 
            "BCommonGroundTBL LoadData Resource Error!! : " + tblName); return false;}
        MemoryStream pMemoryStream = new MemoryStream(pTextAsset.bytes);
        StreamReader pStreamReader = new StreamReader(pMemoryStream, System.Text.Encoding.UTF8);
        string pRecord = null;
        while(pStreamReader.EndOfStream != true)
        {
            pRecord = pStreamReader.ReadLine();
            string[] stringArray = pRecord.Split(FIELD_SPLIT_TOK[0]);

			BRanking pRanking = new BRanking();
            int nStart = 0;
            pRanking.m_UID = uint.Parse(stringArray[nStart++]);
			// A value above 255 throws OverflowException.
			pRanking.m_Type = byte.Parse(stringArray[nStart++]); // Enum RANQUEUETYPE
			// A repeated UID throws ArgumentException and ends the load.
			m_RankingTBL.Add(pRanking.m_UID, pRanking);
        }

		Debug.LogWarning("-BRankingTBL Data " + m_RankingTBL.Count + " Loaded!!");	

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
	/// The key is the UID. On a miss this returns false and pData is null.
	/// </summary>
	public bool	FindFromTBL(uint groundID, out BRanking pData)
    {
		if(m_RankingTBL.TryGetValue(groundID, out pData))
		{
            return true;
		}
        return false;
    }
	
    /// <summary>
    /// Returns the live dictionary, not a copy. Changes a caller makes to it alter what FindFromTBL
    /// finds afterwards.
    /// </summary>
    public Dictionary<uint, BRanking> GetTBL()
    {
		return m_RankingTBL;
    }
}
