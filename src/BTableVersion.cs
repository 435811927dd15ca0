/*
 * Reads a single version number from a comma-separated table asset; GetTableVersion returns 0
 * until Initialize has loaded a value.
 */
using System;
using System.IO;
using UnityEngine;

public class BTableVersion : ClassObject
{
    private int m_nTableVersion;

    public BTableVersion()
    {
        m_nTableVersion = 0;
    }

    ~BTableVersion()
    {
    }

    public int GetTableVersion()
    {
        return m_nTableVersion;
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_TABLE_VERSION_TBL;
    }

    public bool Initialize(string tblName)
    {
        return LoadVersionData(tblName);
    }

    bool LoadVersionData(string tblName)
    {
        TextAsset TextData = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;

        if (TextData == null)
        {
            Debug.LogError(' ' + "BShopTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream memStream = new MemoryStream(TextData.bytes);
        StreamReader stream = new StreamReader(memStream, System.Text.Encoding.UTF8);

        string line = null;
        while (!stream.EndOfStream)
        {
            line = stream.ReadLine();

            string[] temp = line.Split(',');     //구분자

            // Every line overwrites the stored value, so the first column of the last line read
            // wins; an empty asset leaves the version at 0, and a non-numeric cell throws.
            m_nTableVersion = Convert.ToInt32(temp[0]);
        }
        stream.Close();
        memStream.Close();

        return true;
    }
}
