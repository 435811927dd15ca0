/*
 * Loads event UI settings from a comma-separated text asset into a dictionary keyed by integer id,
 * and returns them through GetEventUIInfo. Each line gives an id, a name, two unsigned string
 * values and two 0/1 flags. The same id is also cast to EVENTUI_TYPE, so the file's ids line up
 * with that enum's values.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BEventUITBL : ClassObject
{
    Dictionary<int, EventUIInfo> m_TBL;

    public BEventUITBL()
    {
        m_TBL = new Dictionary<int, EventUIInfo>();
    }
    ~BEventUITBL()
    {        
    }

    public override int GetClassType()
    {
        // Returns 0 instead of a TBL_NAME value, unlike the other tables.
        return 0;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    bool LoadData(string tblName)
    {
        UnityEngine.TextAsset resource_text = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as UnityEngine.TextAsset;
        if (resource_text == null)
        {
            Debug.LogError("EventUITBL LoadData Resource Error : " + tblName);
            return false;
        }

        System.IO.MemoryStream ms = new System.IO.MemoryStream(resource_text.bytes);
        System.IO.StreamReader rd = new System.IO.StreamReader(ms, System.Text.Encoding.UTF8);

        string line = null;
        while (rd.EndOfStream == false)
        {
            line = rd.ReadLine();
            string[] info = line.Split(',');

            int nType = 0;

            EventUIInfo pData = new EventUIInfo();
            pData.nID = int.Parse(info[nType]); nType++;
            // The enum value is the numeric id itself. For example, id 3 becomes (EVENTUI_TYPE)3
            // whether or not the enum names that value.
            pData.eType = (EVENTUI_TYPE)pData.nID;
            pData.eventName = info[nType]; nType++;
            pData.evnetString = uint.Parse(info[nType]); nType++;
            pData.stringValue = uint.Parse(info[nType]); nType++;
            // Only the exact value 1 sets the flag; 0, 2 or -1 all read as false.
            pData.showEvent = int.Parse(info[nType]) == 1 ? true : false; nType++;
            pData.showNew = int.Parse(info[nType]) == 1 ? true : false; nType++;
            
            // A repeated id makes Add throw and ends the load.
            m_TBL.Add(pData.nID, pData);
        }
        Debug.LogWarning("-LoadRewardData" + tblName + "Lead!");

        rd.Close();
        ms.Close();

        return true;
    }

    public EventUIInfo GetEventUIInfo(int index)
    {
        EventUIInfo eventInfo;
        if (m_TBL.TryGetValue(index, out eventInfo) == true)
        {
            return eventInfo;
        }

        // An unknown id returns null, so callers must check before using the result.
        return null;
    }
}
