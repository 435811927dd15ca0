/*
 * Holds mix rules keyed by an integer Value and answers trade-cost, re-trade-cost,
 * probability-range and result-text queries for a given Value. LoadData parses one RuleMix per row
 * into a list, and the static queries fetch the instance from the level manager's table registry
 * and scan that list linearly. Fillter and Result are parallel six-slot arrays: slots 0 to 2 are
 * tested against an SE count and slots 3 to 5 against a PAA count. Initialize must run before any
 * static query.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// One parsed row: thresholds sit in Fillter with the matching values in Result at the same index,
/// followed by trade and re-trade type/cost pairs and seven probability weights.
/// </summary>
public class RuleMix
{
    public int Value;
    public int[] Fillter = new int[6];
    public int[] Result = new int[6];
    public int Tradetype;
    public int TradeCost;
    public int ReTradeType_Normal;
    public int ReTradeCost_Normal;
    public int ReTradeType_SE;
    public int ReTradeCost_SE;
    public int ReTradeType_PAA;
    public int ReTradeCost_PAA;
    public int[] probability = new int[7];
}

public class BRuleMixTBL : ClassObject
{
    private List<RuleMix> m_TBL = new List<RuleMix>();

    public BRuleMixTBL()
    {
    }

    public override int GetClassType()
    {
        return 0;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    private bool LoadData(string tblName)
    {
        TextAsset textAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;

        if (textAsset == null)
        {
            Debug.LogError(" OneTimePopUpTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream m = new MemoryStream(textAsset.bytes);
        StreamReader sr = new StreamReader(m, System.Text.Encoding.UTF8);

        string PhaseData = null;
        while (!sr.EndOfStream)
        {
            PhaseData = sr.ReadLine();
            // A row needs 34 columns: Value, six interleaved Fillter/Result pairs, six columns
            // that are read and discarded, eight trade type/cost fields, then seven probability
            // weights.
            string[] tTBLData = PhaseData.Split(new char[] { ',' });


            int i = 0;

            RuleMix pData = new RuleMix();

            pData.Value = int.Parse(tTBLData[i++]);
            for (int j = 0; j < 6; ++j)
            {
                pData.Fillter[j] = int.Parse(tTBLData[i++]);
                pData.Result[j] = int.Parse(tTBLData[i++]);
            }
            int preDo;
            for (int j = 0; j < 6; ++j)
            {
                // These six values are parsed but stored nowhere, so they must still be integers
                // or int.Parse throws.
                preDo = int.Parse(tTBLData[i++]);
            }

            pData.Tradetype = int.Parse(tTBLData[i++]);
            pData.TradeCost = int.Parse(tTBLData[i++]);
            pData.ReTradeType_Normal = int.Parse(tTBLData[i++]);
            pData.ReTradeCost_Normal = int.Parse(tTBLData[i++]);
            pData.ReTradeType_SE = int.Parse(tTBLData[i++]);
            pData.ReTradeCost_SE = int.Parse(tTBLData[i++]);
            pData.ReTradeType_PAA = int.Parse(tTBLData[i++]);
            pData.ReTradeCost_PAA = int.Parse(tTBLData[i++]);
            for (int j = 0; j < 7; ++j)
            {
                pData.probability[j] = int.Parse(tTBLData[i++]);
            }



            // Rows are not keyed, so a repeated Value is stored twice. GetTradeValue and
            // GetReTradeValue return from the first matching row, while GetTradeProbabilty and
            // GetTradeDetermine keep scanning every row.
            m_TBL.Add(pData);
        }
        sr.Close();
        m.Close();

        return true;
    }

    /// <summary>
    /// Returns the TradeCost of the first row with a matching Value and passes out its Tradetype.
    /// With no match, both are 0.
    /// </summary>
    public static int GetTradeValue(int value, out int Tradetype)
    {
        BRuleMixTBL RuleMixTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_RULEMIX_TBL) as BRuleMixTBL;
        for (int i = 0; i < RuleMixTbl.m_TBL.Count; ++i)
        {
            if (value == RuleMixTbl.m_TBL[i].Value)
            {
                Tradetype = RuleMixTbl.m_TBL[i].Tradetype;
                return RuleMixTbl.m_TBL[i].TradeCost;
            }
        }
        
        Tradetype = 0;
        return 0;
    }

    /// <summary>
    /// Picks the re-trade cost tier. PAA wins first: a nonzero PAA count reaching any PAA threshold selects the PAA
    /// cost. Otherwise PAA cards also count toward SE, so SEcount 1 with PAAcount 2 is tested as 3.
    /// For example, with SE thresholds 2,4,6 and PAA thresholds 5,7,9, PAA 2 and SE 1 give SE cost.
    /// IsStar is true when the chosen type equals 2.
    /// </summary>
    public static int GetReTradeValue(int value, int PAAcount, int SEcount, out bool IsStar)
    {
        BRuleMixTBL RuleMixTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_RULEMIX_TBL) as BRuleMixTBL;
        IsStar = false;
        for (int i = 0; i < RuleMixTbl.m_TBL.Count; ++i)
        {
            if (value == RuleMixTbl.m_TBL[i].Value)
            {
                // The PAAcount > 0 guard keeps a zero count from selecting PAA when a threshold is
                // 0. Because the three tests are ORed, passing means PAAcount reaches the smallest
                // of Fillter[3..5].
                if (PAAcount > 0 && (PAAcount >= RuleMixTbl.m_TBL[i].Fillter[5]
                    || PAAcount >= RuleMixTbl.m_TBL[i].Fillter[4]
                    || PAAcount >= RuleMixTbl.m_TBL[i].Fillter[3]))
                {
                    IsStar = RuleMixTbl.m_TBL[i].ReTradeType_PAA == 2 ? true : false;
                    return RuleMixTbl.m_TBL[i].ReTradeCost_PAA;
                }

                // The SE test has no zero guard, so when an SE threshold is 0, even a combined
                // count of 0 selects the SE cost.
                SEcount += PAAcount;

                if (SEcount >= RuleMixTbl.m_TBL[i].Fillter[2]
                    || SEcount >= RuleMixTbl.m_TBL[i].Fillter[1]
                    || SEcount >= RuleMixTbl.m_TBL[i].Fillter[0])
                {
                    IsStar = RuleMixTbl.m_TBL[i].ReTradeType_SE == 2 ? true : false;
                    return RuleMixTbl.m_TBL[i].ReTradeCost_SE;
                }
               
                IsStar = RuleMixTbl.m_TBL[i].ReTradeType_Normal == 2 ? true : false;
                return RuleMixTbl.m_TBL[i].ReTradeCost_Normal;
            }
        }

        // No matching Value returns 0 with IsStar left false.
        return 0;
    }

    public static string GetTradeProbabilty(int value)
    {
        BRuleMixTBL RuleMixTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_RULEMIX_TBL) as BRuleMixTBL;

        // min keeps the first probability index with a positive weight and max the last such index
        // after it. A value of -1 means none was found.
        int min = -1;
        int max = -1;
        for (int i = 0; i < RuleMixTbl.m_TBL.Count; ++i)
        {
            if (value == RuleMixTbl.m_TBL[i].Value)
            {
                for (int j = 0; j < 7; ++j)
                {
                    if (RuleMixTbl.m_TBL[i].probability[j] > 0)
                    {
                        if (min == -1)
                        {
                            min = j;
                        }
                        else
                        {
                            max = j;
                        }
                    }
                }
            }
        }

        // Index j is shown as card kind j + 1. For example, weights 0,0,5,3,0,0,0 give min 2 and
        // max 3, so kinds 3 and 4 are joined by a dash. A lone positive weight at index 4 yields a
        // single kind name.
        if (min != -1)
        {
            if (max == -1)
                max = min;
            if (max == 4 && min == 4)
            {
                return IconConverter.GetKindString((PLAYERCARD_KIND)min + 1, false);
            }
            else
            {
                return IconConverter.GetKindString((PLAYERCARD_KIND)min + 1, false) + "-" + IconConverter.GetKindString((PLAYERCARD_KIND)max + 1, false);
            }
        }

        // No matching row, or no positive weight, returns an empty string.
        return string.Empty;
    }

    /// <summary>
    /// When PAAcount is 0 or below Fillter[3], this checks the SE tiers Fillter[2], [1], [0] in
    /// that order and formats the matching Result with one common string; otherwise it checks the
    /// PAA tiers Fillter[5], [4], [3] with another. Unlike GetReTradeValue, PAA cards are not added
    /// to SEcount here. Example: with Fillter 2,4,6 for SE, SEcount 5 and PAAcount 0, the test
    /// against 6 fails and the test against 4 passes, so Result[1] is formatted and tradeType
    /// becomes SE.
    /// </summary>
    public static string GetTradeDetermine(int value, int SEcount, int PAAcount, out PLAYER_TRADE_TYPE tradeType)
    {
        string determine = string.Empty;
        BRuleMixTBL RuleMixTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_RULEMIX_TBL) as BRuleMixTBL;
        // tradeType stays NORMAL when no row matches or no tier is reached. The text is then "-",
        // or empty when no row matches.
        tradeType = PLAYER_TRADE_TYPE.NORMAL;
        for (int i = 0; i < RuleMixTbl.m_TBL.Count; ++i)
        {
            if (value == RuleMixTbl.m_TBL[i].Value)
            {
                if(SEcount == 0)
                {
                    determine = "-";
                }

                int PaaCountType = RuleMixTbl.m_TBL[i].Fillter[3];

                if(PAAcount == 0 || PAAcount < PaaCountType)
                {
                    if (SEcount >= RuleMixTbl.m_TBL[i].Fillter[2])
                    {
                        determine = string.Format(BCommonStringTBL.GetStringG(7000541), RuleMixTbl.m_TBL[i].Result[2]);
                        tradeType = PLAYER_TRADE_TYPE.SE;
                    }
                    else if (SEcount >= RuleMixTbl.m_TBL[i].Fillter[1])
                    {
                        determine = string.Format(BCommonStringTBL.GetStringG(7000541), RuleMixTbl.m_TBL[i].Result[1]);
                        tradeType = PLAYER_TRADE_TYPE.SE;
                    }
                    else if (SEcount >= RuleMixTbl.m_TBL[i].Fillter[0])
                    {
                        determine = string.Format(BCommonStringTBL.GetStringG(7000541), RuleMixTbl.m_TBL[i].Result[0]);
                        tradeType = PLAYER_TRADE_TYPE.SE;
                    }
                    else
                    {
                        determine = "-";
                    }
                }
                else
                {
                    if (PAAcount >= RuleMixTbl.m_TBL[i].Fillter[5])
                    {
                        determine = string.Format(BCommonStringTBL.GetStringG(7000542), RuleMixTbl.m_TBL[i].Result[5]);
                        tradeType = PLAYER_TRADE_TYPE.PAA;
                    }
                    else if(PAAcount >= RuleMixTbl.m_TBL[i].Fillter[4])
                    {
                        determine = string.Format(BCommonStringTBL.GetStringG(7000542), RuleMixTbl.m_TBL[i].Result[4]);
                        tradeType = PLAYER_TRADE_TYPE.PAA;
                    }
                    else if(PAAcount >= RuleMixTbl.m_TBL[i].Fillter[3])
                    {
                        determine = string.Format(BCommonStringTBL.GetStringG(7000542), RuleMixTbl.m_TBL[i].Result[3]);
                        tradeType = PLAYER_TRADE_TYPE.PAA;
                    }
                    else
                    {
                        determine = "-";
                        Debug.LogError("ERROR ");
                    }
                }
            }
        }

        return determine;
    }
}
