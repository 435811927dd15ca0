/*
 * Loads a delimited text table from an asset bundle into a dictionary keyed by record ID and
 * answers lookups by that ID. Initialize must run before FindFromTBL, because the dictionary
 * starts empty and only LoadData fills it. Each line becomes one BPlayerStatSpecial, and its
 * second group of five numbers is stored as running totals.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BPlayerStatSpecialTBL : ClassObject
{
	private Dictionary<uint, BPlayerStatSpecial> m_PlayerStatSpecialTBL;

    public BPlayerStatSpecialTBL()
    {
		m_PlayerStatSpecialTBL = new Dictionary<uint, BPlayerStatSpecial>();        
    }

    ~BPlayerStatSpecialTBL()
    {        
    }
    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_PLAYER_STATSPECIAL_TBL;
    }

    /// <summary>
    /// Each line is one record. A missing asset logs an error and returns false. A non-numeric
    /// field throws FormatException, and a repeated ID makes Dictionary.Add throw
    /// ArgumentException.
    /// </summary>
    private bool LoadData(string tblName)
    {
        TextAsset pTextAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
        if (pTextAsset == null) { Debug.LogError(" " + 
            this.GetType().FullName + " LoadData Resource Error!!"); return false; }
        MemoryStream pMemoryStream = new MemoryStream(pTextAsset.bytes);
        StreamReader pStreamReader = new StreamReader(pMemoryStream, System.Text.Encoding.UTF8);
        string pRecord = null;
        while (pStreamReader.EndOfStream != true)
        {
            pRecord = pStreamReader.ReadLine();
            string[] stringArray = pRecord.Split(FIELD_SPLIT_TOK[0]);

            BPlayerStatSpecial pPlayerStatSpecialTBL = new BPlayerStatSpecial();
            int nStart = 0;

            pPlayerStatSpecialTBL.m_UID = uint.Parse(stringArray[nStart++]);
            // The second column is skipped without being read.
            nStart++;

			for(BPLAYER_STATSPECIAL i = BPLAYER_STATSPECIAL.eBPSS_KIND1; (int)i < 5 ; i++)
			{
				pPlayerStatSpecialTBL.m_StatSpecial[(int)i] = short.Parse(stringArray[nStart++]);
			}

            // m_StateCondition holds cumulative sums. For example, columns 10, 20, 30, 0, 5 are
            // stored as 10, 30, 60, 60, 65.
            Int16 tmp = 0;
            for (int i = 0; i < 5; i++) 
            {
                tmp += short.Parse(stringArray[nStart++]);
                pPlayerStatSpecialTBL.m_StateCondition[i] = tmp;
            }
			
            m_PlayerStatSpecialTBL.Add(pPlayerStatSpecialTBL.m_UID, pPlayerStatSpecialTBL);
        }

		Debug.LogWarning("-Player m_PlayerStatSpecialTBL Data " + m_PlayerStatSpecialTBL.Count + " Loaded!!");	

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
	public bool	FindFromTBL(uint StatSpecialID, out BPlayerStatSpecial pData)
    {
		if(m_PlayerStatSpecialTBL.TryGetValue(StatSpecialID, out pData))
		{
            return true;
		}
        return false;
    }
}
