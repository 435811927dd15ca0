/*
 * Parses hit motion sets from a text asset into BPartsFormHit objects keyed by form hit id, for
 * lookup through FindFromTBL. Each row must hold the id, one name field and then one motion id for
 * every slot of HitmotionList.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hit motion sets keyed by FormHitID. One row per line: the ID, a name column that is skipped, then
/// one hit motion ID per slot of HitmotionList.
/// </summary>
public class BPartsFormHitTBL : ClassObject
{
    Dictionary<uint, BPartsFormHit> m_FormHitItemTBL;

    public BPartsFormHitTBL()
    {
        m_FormHitItemTBL = new Dictionary<uint, BPartsFormHit>();
    }
    ~BPartsFormHitTBL() { }
    public override int GetClassType()
    {
        return (int)(TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL);
    }

    private bool LoadData(string tblName)
    {
        TextAsset txtAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
        if (txtAsset == null)
        {
            Debug.LogError(" BPartsFormHitTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream ms = new MemoryStream(txtAsset.bytes);
        StreamReader stream = new StreamReader(ms, System.Text.Encoding.UTF8);

        string tempStr = null;
        while (!stream.EndOfStream)
        {
            tempStr = stream.ReadLine();
            string[] sValue = tempStr.Split(',');
            BPartsFormHit pForm = new BPartsFormHit();
            int count = 0;
            pForm.FormHitID = uint.Parse(sValue[count++]);
            // Skips the name field without reading it. A name that contains a comma would shift
            // every later field.
            count++;
            // Suppose HitmotionList had three slots. The row 7,Name,11,12,13 would then give id 7
            // and motions 11, 12 and 13. A shorter row throws, and any extra fields are ignored.
            for (int i = 0; i < pForm.HitmotionList.Length; ++i)
            {
                pForm.HitmotionList[i] = uint.Parse(sValue[count++]);
            }
            // A repeated id makes Add throw, and the rest of the file is not loaded.
            m_FormHitItemTBL.Add(pForm.FormHitID, pForm);
        }
        Debug.LogWarning("-Player m_FormHitItemTBL Data " + m_FormHitItemTBL.Count + " Loaded!!");
        stream.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public bool FindFromTBL(uint HitID, out BPartsFormHit pData)
    {
        // On a miss this returns false and leaves pData at its type's default.
        return m_FormHitItemTBL.TryGetValue(HitID, out pData);
    }
}
