/*
 * Loads a comma-separated table from an asset bundle into a dictionary of ItemGetRule keyed by
 * UID, then serves lookups by that UID. Initialize must run before FindFromTBL or the static
 * GetRuleData, which finds the instance through the level manager's table registry. Each row
 * becomes one rule holding six fixed item and count pairs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class BRuleItemGetTBL : ClassObject
{
    private Dictionary<uint, ItemGetRule> m_dicRuleList;

    public BRuleItemGetTBL()
    {
        m_dicRuleList = new Dictionary<uint, ItemGetRule>();
    }

    ~BRuleItemGetTBL()
    {
        m_dicRuleList = null;
    }

    public override int GetClassType()
    {
        return 31;
    }

    public bool Initialize( string tblName )
    {
        return LoadRuleData( tblName );
    }

    private bool LoadRuleData( string tblName )
    {
        TextAsset textAsset = Singlton<AssetBundleManager>.I.LoadTBL( tblName ) as TextAsset;

        if( textAsset == null )
        {
            Debug.LogError(" BRuleItemGetTBL LoadData Resource Error!! : " + tblName );
            return false;
        }
        
        MemoryStream m = new MemoryStream( textAsset.bytes );
        StreamReader sr = new StreamReader( m, System.Text.Encoding.UTF8 );

        string PhaseData = null;
        while (!sr.EndOfStream)
        {
            PhaseData = sr.ReadLine();
            // Each row needs at least 14 columns: UID, RuleName, then six ItemUID/Count pairs. A
            // shorter row raises IndexOutOfRangeException, and a non-numeric or negative UID makes
            // uint.Parse throw.
            string[] tTBLData = PhaseData.Split(new char[] { ',' });
                
            
            int i = 0;

            ItemGetRule pData = new ItemGetRule();

			pData.UID = uint.Parse(tTBLData[i++]);
			pData.RuleName = tTBLData[i++];

            for (int j = 0; j < 6; ++j)
            {
                pData.m_FixItem[j] = new ItemGetRule.GetFixItem();
                pData.m_FixItem[j].m_ItemUID = uint.Parse(tTBLData[i++]);
                pData.m_FixItem[j].m_Count = int.Parse(tTBLData[i++]);
            }
            Debug.Log(pData.UID.ToString());
			// Dictionary.Add throws on a repeated UID, so a duplicate row stops the load.
			m_dicRuleList.Add(pData.UID, pData);



        }

		Debug.LogWarning("-LoadItemGetRuleData " + tblName + " Loaded!!");

        sr.Close();
        m.Close();

        return true;
    }

	public bool FindFromTBL(uint RuleID, out ItemGetRule pData)
	{
		if (m_dicRuleList.TryGetValue(RuleID, out pData))
		{
			return true;
		}

		return false;
	}

    public static ItemGetRule GetRuleData( uint RuleID)
    {
        ItemGetRule pData;
        BRuleItemGetTBL RuleTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_RULE_ITEMGET_TBL) as BRuleItemGetTBL;
        // The bool result is dropped, so an unknown ID returns the default ItemGetRule that
        // TryGetValue writes.
        RuleTbl.FindFromTBL(RuleID, out pData);

        return pData;
    }
}
