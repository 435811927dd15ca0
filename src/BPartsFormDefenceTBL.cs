/*
 * Loads rows into a dictionary keyed by the first column and returns one by key. After the key,
 * each row has one skipped column and then 114 unsigned motion values. Initialize must run before
 * FindFromTBL.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class BPartsFormDefenceTBL : ClassObject
{
    Dictionary<uint, BPartsFormDefence> m_FormDefenceItemTBL;

    public BPartsFormDefenceTBL()
    {
        m_FormDefenceItemTBL = new Dictionary<uint, BPartsFormDefence>();
    }
    ~BPartsFormDefenceTBL() { }
    public override int GetClassType()
    {
        return (int)(TBL_NAME.eTN_PLAYER_PARTS_FORMDEFENCE_TBL);
    }

    private bool LoadData(string tblName)
    {
        TextAsset txtAsset
            = (TextAsset)Singlton<AssetBundleManager>.I.LoadTBL(tblName);
        if (txtAsset == null)
        {
            Debug.LogError(" BPartsFormDefenceTBL LoadData Resource Error!!");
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
            BPartsFormDefence pItemArmor = new BPartsFormDefence();
            int count = 0;
            pItemArmor.FormDefenceID = uint.Parse(sValue[count++]);
            // The second column is passed over without being stored, so the values start at the
            // third column.
            count++;
            // Every row needs at least 116 columns: the key, the skipped column and 114 values.
            // DefencemotionList must hold at least 114 entries.
            for (int i = 0; i < 114; ++i)
            {
                pItemArmor.DefencemotionList[i] = uint.Parse(sValue[count++]);
            }
            // A repeated key makes Add throw and stops the load.
            m_FormDefenceItemTBL.Add(pItemArmor.FormDefenceID, pItemArmor);
        }
        Debug.LogWarning("-Player m_FormDefenceItemTBL Data " + m_FormDefenceItemTBL.Count + " Loaded!!");
        stream.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// Returns false, with pData null, when no row has that key.
    /// </summary>
    public bool FindFromTBL(uint DefenceID, out BPartsFormDefence pData)
    {
        if (m_FormDefenceItemTBL.TryGetValue(DefenceID, out pData))
        {
            return true;
        }
        return false;
    }
}
