/*
 * Loads a comma-separated table of random item entries into a flat list and returns, for a group,
 * every entry whose GroupUID matches. Many rows may share one GroupUID, so lookups scan the whole
 * list in file order. Initialize must run before GetRuleData, which fetches the instance from the
 * level manager's table registry.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class RuleItemRandom
{
    public uint GroupUID;
    public uint ItemUID;
    public uint count;
    public uint Problbility;
}
public class BRuleItemRandomGetTBL : ClassObject
{
    private List<RuleItemRandom> m_RuleList = new List<RuleItemRandom>();
    
    public BRuleItemRandomGetTBL()
    {
        
    }
    public override int GetClassType()
    {
        return 80;
    }

    public bool Initialize(string tblName)
    {
        return LoadRuleData(tblName);
    }

    private bool LoadRuleData(string tblName)
    {
        TextAsset textAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;

        if (textAsset == null)
        {
            Debug.LogError(" BRuleItemRandomGetTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream m = new MemoryStream(textAsset.bytes);
        StreamReader sr = new StreamReader(m, System.Text.Encoding.UTF8);

        string PhaseData = null;
        while (!sr.EndOfStream)
        {
            PhaseData = sr.ReadLine();
            string[] tTBLData = PhaseData.Split(new char[] { ',' });

            int i = 0;
            RuleItemRandom RandomItem = new RuleItemRandom();
            RandomItem.GroupUID = uint.Parse(tTBLData[i++]);
            // The second column is skipped, so a row needs five columns: for example
            // "3,x,1001,2,50" gives GroupUID 3, ItemUID 1001, count 2 and Problbility 50.
            i++;
            RandomItem.ItemUID = uint.Parse(tTBLData[i++]);     
            RandomItem.count = uint.Parse(tTBLData[i++]);
            RandomItem.Problbility = uint.Parse(tTBLData[i++]);

            // Rows are appended, so calling Initialize again adds a second copy of every row.
            m_RuleList.Add(RandomItem);
        }
        sr.Close();
        m.Close();
        return true;
    }

    /// <summary>
    /// Returns a new list, which is empty when no row matches. Its elements are the stored objects
    /// themselves, so changing them alters the table.
    /// </summary>
    public List<RuleItemRandom> FindFromTBL(uint RuleID)
    {
        List<RuleItemRandom> Rule = new List<RuleItemRandom>();
        for (int i = 0; i < m_RuleList.Count; ++i)
        {
            if (m_RuleList[i].GroupUID == RuleID)
            {
                Rule.Add(m_RuleList[i]);

            }
        }

        return Rule;
    }
    public static List<RuleItemRandom> GetRuleData(uint RuleID)
    {

        BRuleItemRandomGetTBL RuleTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_RULE_ITEM_RANDOM_GET_TBL) as BRuleItemRandomGetTBL;
       return RuleTbl.FindFromTBL(RuleID);
    }
}
