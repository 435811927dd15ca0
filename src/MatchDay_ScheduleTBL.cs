/*
 * Loads a comma-separated schedule table from an asset bundle text asset and sorts its rows into
 * twelve lists, one per calendar month. The constructor creates the twelve empty lists, and
 * Initialize then runs LoadData. LoadData reads the first field of each line as a packed date,
 * splits it into year, month and day, and appends the row to the list for that month.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;
public class MatchDay_ScheduleTBL : ClassObject {

    /// <summary>
    /// Slot 0 holds month 1 and slot 11 holds month 12, so the index is always month minus one.
    /// </summary>
    List<MAtchDay_ScheduleInfo>[] m_TBL = new List<MAtchDay_ScheduleInfo>[12];     //month indexed array

    public MatchDay_ScheduleTBL()
    {
        // Every slot gets an empty list up front, so LoadData can Add to any month without
        // creating the list first.
        for (int i = 0; i < 12; i++)
        {
            m_TBL[i] = new List<MAtchDay_ScheduleInfo>();
        }
    }
    ~MatchDay_ScheduleTBL() { }

    public override int GetClassType()
    {
        return 0;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    bool LoadData(string tblName)
    {
        // A missing asset, or an asset that is not a TextAsset, becomes null through the as cast,
        // and the load reports failure.
        TextAsset textAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
        if (textAsset == null)
        {
            Debug.LogError(" MatchDay_TeamTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        MemoryStream memoryStream = new MemoryStream(textAsset.bytes);
        StreamReader sr = new StreamReader(memoryStream, Encoding.UTF8);

        
        string stringReader = null;

        while (!sr.EndOfStream)
        {
            stringReader = sr.ReadLine();
            //                                      구분자
            string[] splitWord = stringReader.Split(new char[] { ','});

            int count = 0;

            MAtchDay_ScheduleInfo tableInfo = new MAtchDay_ScheduleInfo();

            //                                                  Parsing
            int iDate = int.Parse(splitWord[count++]);
            // The packed integer is read by digit position: dividing by 10000 keeps the leading
            // digits for the year, (value % 10000) / 100 keeps the middle two digits for the
            // month, and value % 100 keeps the last two for the day.
            tableInfo.year = iDate / 10000;            
            tableInfo.month = (iDate % 10000) / 100;
            tableInfo.day = iDate % 100;
            // These three increments step past the remaining columns without storing them.
            count++;
            count++;
            count++;
            
            // A month outside 1 to 12 indexes past the array and throws, which stops the load.
            m_TBL[tableInfo.month - 1].Add(tableInfo);
        }
        sr.Close();
        memoryStream.Close();

        return true;
    }

}
