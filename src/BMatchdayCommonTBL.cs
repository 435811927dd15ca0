/*
 * Reads rows of floating-point settings indexed by E_MATCHDAY_COMMON_DATA into a fixed array and
 * derives costs from them. Each line overwrites the whole array, so when there are several lines
 * only the last one counts. Values are parsed with the invariant culture, so the decimal separator
 * is always a dot.
 */
using System;
using System.IO;
using UnityEngine;
using System.Globalization;

public class BMatchdayCommonTBL : ClassObject
{
    float[] m_DataList;
    
    public BMatchdayCommonTBL()
    {
        m_DataList = new float[(int)E_MATCHDAY_COMMON_DATA.eMCD_MAX];
    }
    ~BMatchdayCommonTBL() { }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_MATCHDAY_COMMON_TBL;
    }

    private bool LoadData(string tblName)
    {
        TextAsset txtAsset = (TextAsset)Singlton<AssetBundleManager>.I.LoadTBL(tblName);
        if (txtAsset == null)
        {
            Debug.LogError(" BGameCommonTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream ms = new MemoryStream(txtAsset.bytes);
        StreamReader stream = new StreamReader(ms, System.Text.Encoding.UTF8);

        string tempStr = null;
        while (!stream.EndOfStream)
        {
            tempStr = stream.ReadLine();
            string[] sValue = tempStr.Split(',');
            // Each line needs at least eMCD_MAX fields, and any extra fields are ignored.
            for (int i = 0; i < (int)E_MATCHDAY_COMMON_DATA.eMCD_MAX; i++)
                m_DataList[i] = float.Parse(sValue[i], CultureInfo.InvariantCulture);
        }
        // The logged count is the array size, not the number of lines read.
        Debug.LogWarning("-Player m_CommonStringTBL Data " + m_DataList.Length + " Loaded!!");
        stream.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public float GetGameCommonData(E_MATCHDAY_COMMON_DATA dataType)
    {
        return m_DataList[(int)dataType];
    }

    public int GetEntranceCost()
    {
        return (int)m_DataList[(int)E_MATCHDAY_COMMON_DATA.eMCD_MATCHDAY_ENTRANCE_COST];
    }

    /// <summary>
    /// Counts 0 and 1 cost only the default, and each count above 1 adds one increase. Both values
    /// are truncated to int before use. Example: default 100, increase 50 and count 3 give 100 +
    /// 2*50 = 200.
    /// </summary>
    public int GetRematchCost_Point(int nRematchCount)
    {
        int retGold = 0;

        retGold = (int)m_DataList[(int)E_MATCHDAY_COMMON_DATA.eMCD_REMATCH_COST_DEFAULT];
        if (2 <= nRematchCount)
            retGold += (nRematchCount - 1) * (int)m_DataList[(int)E_MATCHDAY_COMMON_DATA.eMCD_REMATCH_COST_INCREASE];

        return retGold;
    }

    /// <summary>
    /// The increase entry works as a multiplier on the base cost, and its shortfall from 1 becomes
    /// a percentage. Example: cost 100 and factor 0.5 give nCost 50 and nDiscountRate 50. A factor
    /// above 1 makes the rate negative, and both casts truncate toward zero.
    /// </summary>
    public void GetDoubleSpeedPlayCost(out int nCost, out int nDiscountRate)
    {
        nCost = 0; 
        nDiscountRate = 0;
        // 할인 적용후 값.
        nCost           = (int)(m_DataList[(int)E_MATCHDAY_COMMON_DATA.eMCD_DOUBLE_SPEED_PLAY_COST] * m_DataList[(int)E_MATCHDAY_COMMON_DATA.eMCD_DOUBLE_SPEED_PLAY_INCREASE]);
        // 할인율
        nDiscountRate   = (int)((1.0f - m_DataList[(int)E_MATCHDAY_COMMON_DATA.eMCD_DOUBLE_SPEED_PLAY_INCREASE]) * 100.0f);
    }
}
