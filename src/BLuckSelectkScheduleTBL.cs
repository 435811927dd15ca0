/*
 * Loads schedule rows into a dictionary keyed by the first column. A static accessor fetches the
 * registered instance from the table manager and returns one row by key. Each row holds seven
 * integer columns, a run of percent columns, a count, and pairs of card and rule UIDs. How many
 * percent and UID columns are read comes from the array sizes on BLuckSelectkSchedule.
 * Initialize_BLuckSelectkScheduleTBL must run first, or every lookup returns null.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class BLuckSelectkScheduleTBL : ClassObject
{
    Dictionary<uint, BLuckSelectkSchedule> m_BLuckSelectkScheduleTBL;

    public BLuckSelectkScheduleTBL()
    {
        m_BLuckSelectkScheduleTBL = new Dictionary<uint, BLuckSelectkSchedule>();
    }

    ~BLuckSelectkScheduleTBL() { }

    public override int GetClassType()
    {
        return (int)(TBL_NAME.eTN_LUCKYPULL_TBL);
    }

    public bool Initialize_BLuckSelectkScheduleTBL(string tblName)
    {
        return LoadData_BLuckSelectkScheduleTBL(tblName);
    }

    private bool LoadData_BLuckSelectkScheduleTBL(string tblName)
    {
        TextAsset txtAsset = (TextAsset)Singlton<AssetBundleManager>.I.LoadTBL(tblName);
        if (txtAsset == null)
        {
            Debug.LogError(" BLuckSelectkScheduleTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        //파싱 및 저장
        MemoryStream ms = new MemoryStream(txtAsset.bytes);
        StreamReader stream = new StreamReader(ms, System.Text.Encoding.UTF8);

        string tempStr = null;
        while (!stream.EndOfStream)
        {
            tempStr = stream.ReadLine();
            string[] sValue = tempStr.Split(',');
            BLuckSelectkSchedule pLuckSelectkSchedule = new BLuckSelectkSchedule();
            int count = 0;
            pLuckSelectkSchedule.m_UID               = uint.Parse(sValue[count++]);
            pLuckSelectkSchedule.m_StartDay          = int.Parse(sValue[count++]);
            pLuckSelectkSchedule.m_EndDay            = int.Parse(sValue[count++]);
            pLuckSelectkSchedule.m_StartTime     = int.Parse(sValue[count++]);
            pLuckSelectkSchedule.m_EndTime       = int.Parse(sValue[count++]);
            pLuckSelectkSchedule.m_PayTicket         = int.Parse(sValue[count++]);
            pLuckSelectkSchedule.m_PayStar          = int.Parse(sValue[count++]);
            pLuckSelectkSchedule.m_PayRefreshGold       = int.Parse(sValue[count++]);

            // The number of percent columns equals m_Percent.Length, so the file must have that
            // many. A shorter line throws IndexOutOfRangeException.
            for (int i = 0; i < pLuckSelectkSchedule.m_Percent.Length; ++i)
            {
                pLuckSelectkSchedule.m_Percent[i] = int.Parse(sValue[count++]);
            }
            // This column sits between the percent run and the UID pairs, so the arrays' sizes
            // decide its position.
            pLuckSelectkSchedule.m_FixCount = int.Parse(sValue[count++]);
            // Card and rule UIDs alternate, and the loop length comes from m_PlayerCardUID, so
            // m_RuleKindGetUID must be at least as long. Example: with 3 entries the line ends
            // card0, rule0, card1, rule1, card2, rule2.
            for (int i = 0; i < pLuckSelectkSchedule.m_PlayerCardUID.Length; ++i)
            {
                pLuckSelectkSchedule.m_PlayerCardUID[i] = uint.Parse(sValue[count++]);
                pLuckSelectkSchedule.m_RuleKindGetUID[i] = uint.Parse(sValue[count++]);
            }  
            // A repeated key makes Add throw and ends the load.
            m_BLuckSelectkScheduleTBL.Add(pLuckSelectkSchedule.m_UID, pLuckSelectkSchedule);
        }
        Debug.LogWarning("-BFixPurchasePopUp Data " + m_BLuckSelectkScheduleTBL.Count + " Loaded!!");
        stream.Close();
        ms.Close();

        return true;
    }

    /// <summary>
    /// Returns null for an absent key. TryGetValue already leaves ret null in that case, so both
    /// return paths agree.
    /// </summary>
    private BLuckSelectkSchedule _GetBLuckSelectkSchedule(uint nIdx)
    {
         BLuckSelectkSchedule ret = null;
         if (m_BLuckSelectkScheduleTBL.TryGetValue(nIdx, out ret))
         {
            return ret;
         }
         return null;
    }

    static public BLuckSelectkSchedule GetBLuckSelectkSchedule(uint nIdx)
    {
        BLuckSelectkScheduleTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LUCKYPULL_TBL) as BLuckSelectkScheduleTBL;
        return tbl._GetBLuckSelectkSchedule(nIdx);
    }
}
