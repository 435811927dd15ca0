/*
 * Loads trade result rows from a comma-separated text table into a public list and finds a row by
 * its index column with a linear scan. Initialize fills InfoList, and GetInfo and GetCount reach
 * the loaded instance through the level manager's table registry.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class BTradeResultTBL : ClassObject 
{
    /// <summary>
    /// Public and mutable, so GetCount and GetInfo see any additions or removals made by other
    /// code.
    /// </summary>
    public List<TradeResultInfo> InfoList;

    public BTradeResultTBL()
    {
        InfoList = new List<TradeResultInfo>();
    }

    ~BTradeResultTBL()
    { }

   

	public override int GetClassType()
	{
		return (int)TBL_NAME.eTN_TRADE_RESULT_TBL;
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
            Debug.LogError("BTradeResultTBL LoadData Resource Error : " + tblName);
            return false;
        }

        MemoryStream ms = new MemoryStream(tblInfo.bytes);
        StreamReader sr = new StreamReader(ms, System.Text.Encoding.UTF8);

        string lineString = null;

        while (!sr.EndOfStream)
        {
            lineString = sr.ReadLine();
            // Each line has five columns: index, then the Legend, SE, Normal and Result values.
            // Parsing throws on a short or non-numeric line.
            string[] lineValue = lineString.Split("," [0]);

            int index = 0;

            TradeResultInfo info = new TradeResultInfo();

            // The index column is a key chosen in the file, not the row's position: getData(3)
            // returns the row whose first column is 3, wherever that row sits.
            info.index = int.Parse(lineValue[index++]);
            info.Legend = uint.Parse(lineValue[index++]);
            info.SE = uint.Parse(lineValue[index++]);
            info.Normal = uint.Parse(lineValue[index++]);
            info.Result = uint.Parse(lineValue[index++]);


            InfoList.Add(info);
           
        }
        Debug.LogWarning("-LoadRewardData" + tblName + "Lead!");

        sr.Close();
        ms.Close();

        return true;
    }
    public TradeResultInfo getData(int Inputindex)
    {
        // The first match wins. When no row matches, an error is logged and null is returned, so
        // callers of GetInfo must handle null.
        for (int i = 0; i < InfoList.Count; i++)
        {
            if (InfoList[i].index == Inputindex)
            {
                return InfoList[i];
            }
        }
        Debug.LogError(" Inputindex ERROR : " + Inputindex);

        return null;
    }
    public static TradeResultInfo GetInfo(int Inputindex)
    {
        BTradeResultTBL pData = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TRADE_RESULT_TBL) as BTradeResultTBL;

        return pData.getData(Inputindex);
    }
    public static int GetCount()
    {
        BTradeResultTBL pData = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TRADE_RESULT_TBL) as BTradeResultTBL;

        // Counts rows, not the largest index, so with indexes 1, 2 and 5 this returns 3.
        return pData.InfoList.Count;
    }
};
