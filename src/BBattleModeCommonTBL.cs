/*
 * Loads one row of floats from a text asset into a fixed array sized by
 * E_BATTLE_COMMON_DATA.eBCD_MAX. Values are parsed with the invariant culture, so the decimal
 * point is always a dot. The static GetData reads from the instance registered with the level
 * manager. GetDoubleSpeedPlayCost is an instance method and reads from whichever object it is
 * called on.
 */
using System;
using System.IO;
using UnityEngine;
using System.Globalization;

/// <summary>
/// Battle-mode settings as floats indexed by E_BATTLE_COMMON_DATA, one line of eBCD_MAX values.
/// </summary>
public class BBattleModeCommonTBL : ClassObject
{
    float[] m_DataList;

    public BBattleModeCommonTBL()
    {
        m_DataList = new float[(int)E_BATTLE_COMMON_DATA.eBCD_MAX];
    }
    ~BBattleModeCommonTBL() { }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_BATTLEMODE_COMMON_TBL;
    }

    private bool LoadData(string tblName)
    {
        TextAsset txtAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
        if (txtAsset == null)
        {
            Debug.LogError(" BBattleModeCommonTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream ms = new MemoryStream(txtAsset.bytes);
        StreamReader stream = new StreamReader(ms, System.Text.Encoding.UTF8);

        string tempStr = null;
        // Every line overwrites the same array, so only the last line's values stay.
        while (!stream.EndOfStream)
        {
            tempStr = stream.ReadLine();
            string[] sValue = tempStr.Split(',');
            // A line with fewer than eBCD_MAX fields throws. Extra fields are ignored.
            for (int i = 0; i < (int)E_BATTLE_COMMON_DATA.eBCD_MAX; i++)
                m_DataList[i] = float.Parse(sValue[i], CultureInfo.InvariantCulture);
        }
        // Length is always eBCD_MAX, whatever the number of lines read.
        Debug.LogWarning("-Player m_BattleModeCommonTBL Data " + m_DataList.Length + " Loaded!!");
        stream.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public static float GetData(E_BATTLE_COMMON_DATA dataType)
    {
        BBattleModeCommonTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BATTLEMODE_COMMON_TBL) as BBattleModeCommonTBL;
        // The as cast gives null if the registered table is another type, and this line then
        // throws.
        return tbl.m_DataList[(int)dataType];
    }

    /// <summary>
    /// As in the league and match-day tables: the cost is the double-speed price times the rate,
    /// and the discount percent is one minus that rate.
    /// </summary>
    public void GetDoubleSpeedPlayCost(out int nCost, out int nDiscountRate)
    {
        // Both casts truncate toward zero. With a price of 100 and a rate of 0.5, nCost is 50 and
        // nDiscountRate is 50.
        nCost = (int)(m_DataList[(int)E_BATTLE_COMMON_DATA.eBCD_DOUBLE_SPEED_PLAY_COST] * m_DataList[(int)E_BATTLE_COMMON_DATA.eBCD_DOUBLE_SPEED_PLAY_INCREASE]);
        nDiscountRate = (int)((1.0f - m_DataList[(int)E_BATTLE_COMMON_DATA.eBCD_DOUBLE_SPEED_PLAY_INCREASE]) * 100.0f);
    }
}
