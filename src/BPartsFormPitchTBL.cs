/*
 * Parses pitch motion sets from a text asset into BPartsFormPitch objects keyed by form pitch id,
 * for lookup through FindFromTBL. The layout mirrors the hit motion table: the id, one name field,
 * then one motion id per slot of PitchmotionList.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pitch motion sets keyed by FormPitchID. One row per line: the ID, a name column that is skipped, then
/// one pitch motion ID per slot of PitchmotionList.
/// </summary>
public class BPartsFormPitchTBL : ClassObject
{
    Dictionary<uint, BPartsFormPitch> m_FormPitchItemTBL;

    public BPartsFormPitchTBL()
    {
        m_FormPitchItemTBL = new Dictionary<uint, BPartsFormPitch>();
    }
    ~BPartsFormPitchTBL() { }
    public override int GetClassType()
    {
        return (int)(TBL_NAME.eTN_PLAYER_PARTS_FORMPITCH_TBL);
    }

    private bool LoadData(string tblName)
    {
        TextAsset txtAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
        if (txtAsset == null)
        {
            Debug.LogError(" BPartsFormPitchTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream ms = new MemoryStream(txtAsset.bytes);
        StreamReader stream = new StreamReader(ms, System.Text.Encoding.UTF8);

        string tempStr = null;
        while (!stream.EndOfStream)
        {
            tempStr = stream.ReadLine();
            string[] sValue = tempStr.Split(',');
            BPartsFormPitch pForm = new BPartsFormPitch();
            int count = 0;
            pForm.FormPitchID = uint.Parse(sValue[count++]);
            // Skips the name field. A comma inside a name would push every motion id one field to
            // the right.
            count++;
            // A row needs at least two plus PitchmotionList.Length fields, or it throws. Extra
            // fields are ignored.
            for (int i = 0; i < pForm.PitchmotionList.Length; ++i)
            {
                pForm.PitchmotionList[i] = uint.Parse(sValue[count++]);
            }
            // A repeated id makes Add throw, and the rest of the file is not loaded.
            m_FormPitchItemTBL.Add(pForm.FormPitchID, pForm);
        }
        Debug.LogWarning("-Player m_FormPitchItemTBL Data " + m_FormPitchItemTBL.Count + " Loaded!!");
        stream.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public bool FindFromTBL(uint PitchID, out BPartsFormPitch pData)
    {
        // On a miss this returns false and leaves pData at its type's default.
        return m_FormPitchItemTBL.TryGetValue(PitchID, out pData);
    }
}
