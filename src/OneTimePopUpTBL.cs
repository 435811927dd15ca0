/*
 * Loads a comma-separated popup table from an asset bundle text asset into a dictionary keyed by
 * each row's first column, and serves lookups by that key. Initialize runs LoadData, which parses
 * each line's fields in a fixed column order into a OneTimeInfo. GetPopUp then returns the entry
 * for an ID, or null when no row with that ID was loaded.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;

class OneTimePopUpTBL : ClassObject
{
    Dictionary<int, OneTimeInfo> m_TBL;

    public OneTimePopUpTBL()
    {
        m_TBL = new Dictionary<int, OneTimeInfo>();
    }
    ~OneTimePopUpTBL() { }

    public override int GetClassType()
    {
        return 0;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    //default table loader
    bool LoadData(string tblName)
    {
        TextAsset textAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
        if (textAsset == null)
        {
            Debug.LogError(" OneTimePopUpTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        
        MemoryStream memoryStream = new MemoryStream(textAsset.bytes);
        StreamReader sr = new StreamReader(memoryStream, Encoding.UTF8);

        string stringReader = null;

        while (!sr.EndOfStream)
        {
            stringReader = sr.ReadLine();
            //                                      구분자
            string[] splitWord = stringReader.Split(new char[] { ',' });

            // count walks the columns from left to right, and every read advances it, so the
            // assignments below must stay in the table's column order. A row needs at least 23
            // columns: fewer throws IndexOutOfRangeException, and a non-numeric value in an
            // integer column makes int.Parse throw FormatException.
            int count = 0;

            OneTimeInfo tableInfo = new OneTimeInfo();

            //                                                  Parsing
            tableInfo.nID = int.Parse(splitWord[count++]);
            tableInfo.StartDay = int.Parse(splitWord[count++]);
            tableInfo.EndDay = int.Parse(splitWord[count++]);
            tableInfo.StartTime = int.Parse(splitWord[count++]);
            tableInfo.EndTime = int.Parse(splitWord[count++]);
            // The sixth column is cast directly to ONETIMETYPE, so an integer with no named enum
            // member is still accepted.
            tableInfo.eType = (ONETIMETYPE)int.Parse(splitWord[count++]);

            // Zero-based columns 6 to 11 hold three interleaved pairs, each an ID followed by its
            // count.
            for (int i = 0; i < 3; i++)
            {
                tableInfo.ShopID[i] = int.Parse(splitWord[count++]);
                tableInfo.ShopNum[i] = int.Parse(splitWord[count++]);
            }
            tableInfo.BuyType = int.Parse(splitWord[count++]);
            tableInfo.Buy = int.Parse(splitWord[count++]);
            count++;            //item name code
            tableInfo.code = splitWord[count++];
            tableInfo.miliege = int.Parse(splitWord[count++]);
            for(int i =0; i< 5; i++)
            {
                // The five image columns are kept as raw strings and are not parsed.
                tableInfo.Img[i] = splitWord[count++];
            }
            tableInfo.desc = int.Parse(splitWord[count++]);
        
            // Dictionary.Add throws on a duplicate ID, so every row's first column must be unique.
            m_TBL.Add(tableInfo.nID, tableInfo);
        }

        Debug.LogWarning("-LoadRewardData " + tblName + " Loaded!!");
        sr.Close();
        memoryStream.Close();
               
        return true;
    }

    public OneTimeInfo GetPopUp(int Idx)
    {
        OneTimeInfo tableInfo;
        // TryGetValue avoids a KeyNotFoundException, so callers must handle a null return for an
        // unknown ID.
        if (m_TBL.TryGetValue(Idx, out tableInfo))
        {
            return tableInfo;
        }
        
        return null;
    }

}
