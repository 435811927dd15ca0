/*
 * Loads the first-charge table from a comma-separated text asset into a dictionary keyed by UID,
 * and hands rows out by UID afterwards. Initialize must run once before any lookup, because the
 * dictionary stays empty until LoadData has parsed every line. Each line is read in a fixed column
 * order: UID, five event popup images, charge id, five charge popup images, title string id, then
 * six bonus values.
 */
using System.Collections.Generic;

public class BCommonFirstChargeTBL : ClassObject
{
	/// <summary>
	/// Keyed by each row's m_UID. A second row with the same UID makes Dictionary.Add throw and
	/// stops the load.
	/// </summary>
	Dictionary<uint, BCommonFirstCharge> m_FirstChargeList;

    public BCommonFirstChargeTBL()
    {
        m_FirstChargeList = new Dictionary<uint, BCommonFirstCharge>();
    }

    ~BCommonFirstChargeTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_FIRSTCHARGE_TBL;
    }

    bool LoadData(string tblName)
    {
        // A missing asset is logged and reported as false, and nothing is added to the table.
        UnityEngine.TextAsset resource_text = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as UnityEngine.TextAsset;
        if (resource_text == null)
        {
            Debug.LogError(" BCommonChargeTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        System.IO.MemoryStream ms = new System.IO.MemoryStream(resource_text.bytes);
        System.IO.StreamReader rd = new System.IO.StreamReader(ms, System.Text.Encoding.UTF8);

        string line = null;
        while (rd.EndOfStream == false)
        {
            line = rd.ReadLine();
            string[] info = line.Split(',');

            BCommonFirstCharge pData = new BCommonFirstCharge();
            {
                // Init is called before any field is set, so the indexed writes into the two image
                // arrays below run after it.
                pData.Init();

                int nType = 0;
                // nType is the running column index. Each read advances it by one, so one line
                // needs 19 columns; fewer makes the indexer throw.
                pData.m_UID = uint.Parse(info[nType]); nType++;

                for (int i = 0; i < 5; ++i)
                {
                    pData.m_szEventPopupImg[i] = info[nType];
                    nType++;
                }

                pData.m_CommonChargeID = uint.Parse(info[nType]); nType++;

                for (int i = 0; i < 5; ++i)
                {
                    pData.m_szChargePopupImg[i] = info[nType];
                    nType++;
                }

                pData.m_PopupTitleStringID = int.Parse(info[nType]); nType++;

                pData.m_BonusType = int.Parse(info[nType]); nType++;
                pData.m_nChargeStarBonus = int.Parse(info[nType]); nType++;
                pData.m_nChargeGoldBonus = int.Parse(info[nType]); nType++;
                pData.m_nChargeItemBonus = int.Parse(info[nType]); nType++;
                pData.m_nChargeItemBonusValue = int.Parse(info[nType]); nType++;
                pData.m_nChargeMileageBonus = int.Parse(info[nType]); nType++;

                m_FirstChargeList.Add(pData.m_UID, pData);
            }
        }
        Debug.LogWarning("-BCommonFirstChargeTBL Data " + m_FirstChargeList.Count + " Loaded!!");

        rd.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public BCommonFirstCharge GetFirstChargeDataByUID(uint UID)
    {
        BCommonFirstCharge pData = null;

        // On a miss, TryGetValue leaves pData null, and the method returns null as well.
        if (m_FirstChargeList.TryGetValue(UID, out pData) == true)
        {
            return pData;
        }

        return null;
    }
}
