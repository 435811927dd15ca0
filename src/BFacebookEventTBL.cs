/*
 * Loads a comma-separated table asset through the asset bundle manager into a sorted dictionary of
 * event records, and lets callers fetch one by key. Initialize has to run before tryGetValue can
 * find anything. Each line becomes one record with a UID, a shown flag, start and end days and
 * three condition triples. The number of triples with a positive person count is stored as the
 * event count.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine;

public class BFacebookEventTBL : ClassObject
{
    /// <summary>
    /// Public and filled only by LoadData; being a SortedDictionary over bool, it enumerates the
    /// false entry before the true one.
    /// </summary>
    public SortedDictionary<bool, FBEventInfomation> m_TBL;
    public BFacebookEventTBL()
    {
        m_TBL = new SortedDictionary<bool, FBEventInfomation>();
    }
    ~BFacebookEventTBL()
    {

    }
    public override int GetClassType() { return (int)TBL_NAME.eTN_FACEBOOKFRIENDEVENT_TBL; }

    public Boolean Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    Boolean LoadData(string tblName)
    {
        TextAsset csvFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
        if (csvFile == null)
        {
            Debug.LogError("BFacebookEventTBL LoadData Resource Error : " + tblName);
            return false;
        }

        // The whole asset is read from memory as UTF-8 and no header line is skipped, so the first
        // line must already be data or the first Parse throws.
        MemoryStream stream = new MemoryStream(csvFile.bytes);
        StreamReader reader = new StreamReader(stream, Encoding.UTF8);

        string strLine = null;

        while (!reader.EndOfStream)
        {
            strLine = reader.ReadLine();
            // Plain comma split with no quoting, so a comma inside a field shifts every later
            // column; each line needs at least 4 + 3 * 3 = 13 columns or the indexing throws.
            string[] sizeTable = strLine.Split(',');


            int localPos = 0;
            FBEventInfomation EventInfo = new FBEventInfomation();


            EventInfo.UID = uint.Parse(sizeTable[localPos++]);

            // Only the value 1 counts as shown; 0, 2 or -1 all give false.
            EventInfo.Show = (int.Parse(sizeTable[localPos++]) == 1) ? true : false;

            EventInfo.StartDay = int.Parse(sizeTable[localPos++]);
            EventInfo.EndDay = int.Parse(sizeTable[localPos++]);


            // Example: person counts 5, 0 and 3 give EventCount 2; the zero triple is still added,
            // so Condition always ends with three entries.
            uint CountDataRange = 0;
            for (int i = 0; i < 3; i++)
            {
                if (EventInfo.Condition == null)
                {
                    EventInfo.Condition = new List<FBEventCondition>();

                }

                FBEventCondition Condition = new FBEventCondition();


                Condition.Personcount = int.Parse(sizeTable[localPos++]);

                Condition.itemID = uint.Parse(sizeTable[localPos++]);
                Condition.itemCount = int.Parse(sizeTable[localPos++]);


                if (Condition.Personcount > 0)
                {
                    CountDataRange++;

                }


                EventInfo.Condition.Add(Condition);
            }

            EventInfo.EventCount = CountDataRange;

            // Rows are keyed by Show, so one shown and one hidden event are kept; a later line with
            // the same Show value takes the place of the earlier one.
            m_TBL[EventInfo.Show] = EventInfo;


        }

        Debug.LogWarning("-LoadRewardData" + tblName + "Lead!");
        reader.Close(); stream.Close();
        return true;
    }

    /// <summary>
    /// Returns null when no row with that Show value was loaded, including when LoadData failed.
    /// </summary>
    public FBEventInfomation tryGetValue(bool Key)
    {
        FBEventInfomation value = null;
        m_TBL.TryGetValue(Key, out value);

        return value;
    }
}
