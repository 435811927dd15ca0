/*
 * Loads ticket settings from a comma-separated text table into a list, one TicketData per line in
 * file order, and finds them by mode with a linear scan. Initialize must run before GetData, which
 * fetches the loaded instance through the level manager's table registry.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class BTicketTBL : ClassObject
{
    /// <summary>
    /// Kept in file order, and nothing prevents two rows from sharing a mode.
    /// </summary>
    List<TicketData> m_List = new List<TicketData>();

    public BTicketTBL()
    {
    }

    override public int GetClassType()
    {
        return (int)TBL_NAME.eTN_TICKET_TBL;
    }

    //=================================================================================================================================================
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    //=================================================================================================================================================
    private bool LoadData(string tblName)
    {
        TextAsset tblInfo = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
        if (tblInfo == null)
        {
            Debug.LogError(" BTicketTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream ms = new MemoryStream(tblInfo.bytes);
        StreamReader sr = new StreamReader(ms, System.Text.Encoding.UTF8);

        string lineString = null;

        while (!sr.EndOfStream)
        {
            lineString = sr.ReadLine();

            // Each line needs seven columns in this order: mode, refill item, sub item, use count,
            // charge count, charge time, max charge count. A short or empty line throws during
            // parsing.
            string[] lineValue = lineString.Split("," [0]);

            int index = 0;

            TicketData data = new TicketData();

            data.mode = int.Parse(lineValue[index++]);
            data.RefillItemUID = uint.Parse(lineValue[index++]);
            data.SubItemUID = uint.Parse(lineValue[index++]);
            data.UseCount = int.Parse(lineValue[index++]);
            data.ChargeCount = int.Parse(lineValue[index++]);
            data.ChargeTime = int.Parse(lineValue[index++]);
            data.MaxChargeCount = int.Parse(lineValue[index++]);

            // Rows are appended, so calling Initialize twice keeps the first load's rows ahead of
            // the second's.
            m_List.Add(data);
        }

        sr.Close();
        ms.Close();

        return true;
    }

    //=================================================================================================================================================
    // 수치
    public TicketData FindFromTBL(int mode)
    {
        // Returns the first row whose mode matches, so with duplicate modes the later rows are
        // unreachable. When nothing matches it returns null without logging, and GetData passes
        // that null on to its caller.
        for (int i = 0; i < m_List.Count; i++)
        {
            if (m_List[i].mode == mode)
            {
                return m_List[i];
            }
        }

        return null ;
    }

    public static TicketData GetData(int mode)
    {
		BTicketTBL pTicketTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TICKET_TBL ) as BTicketTBL;

        return pTicketTBL.FindFromTBL((int)mode);
    }
};
