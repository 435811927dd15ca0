/*
 * Reads one integer per line into a fixed array of 35 enchant costs. A card kind plus the current
 * enchant level is then mapped to an index in that array. Initialize must run first; until then
 * every cost reads as 0.
 */
using UnityEngine;
using System.IO;
using System;
using System.Text;

public class BRuleEnchantTBL : ClassObject
{
    private int[] m_RuleEnchantDataList;

	public BRuleEnchantTBL()
    {
        m_RuleEnchantDataList = new int[35];
    }
	~BRuleEnchantTBL()
    {        
    }
	public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_RULE_ENCHANT_TBL;
    }
	
    public bool Initialize(string tblName)
    {
		return LoadRuleData(tblName);
    }
	
    /// <summary>
    /// Lines fill the slots in file order. Only the fourth column is read, and the first three are
    /// skipped. A file with more than 35 lines throws IndexOutOfRangeException.
    /// </summary>
    private bool LoadRuleData(string tblName)
    {
		TextAsset pTextAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (pTextAsset == null) {Debug.LogError(" " + 
            "BRuleEnchantTBL LoadData Resource Error!! : " + tblName); return false;}
        MemoryStream pMemoryStream = new MemoryStream(pTextAsset.bytes);
        StreamReader pStreamReader = new StreamReader(pMemoryStream, System.Text.Encoding.UTF8);
        string pRecord = null;
		int nIndex = 0;
		
        while(pStreamReader.EndOfStream != true)
        {
            pRecord = pStreamReader.ReadLine();
            string[] stringArray = pRecord.Split(FIELD_SPLIT_TOK[0]);
			
            int nStart = 0;
			nStart++;
			nStart++;
			nStart++;
			
			m_RuleEnchantDataList[nIndex] = int.Parse(stringArray[nStart++]);
			nIndex++;
		}

		Debug.LogWarning("-LoadRuleEnchantData " + tblName +" Loaded!!");
		
        pStreamReader.Close();
        pMemoryStream.Close();
        return true;
    }
	
	/// <summary>
	/// The kind offsets 0, 2, 5, 10, 15 and 25 leave room for 2, 3, 5, 5, 10 and 10 levels. For
	/// example, GOLDEN at curEnchant 1 reads slot 3. curEnchant must keep the index within 0 to 34,
	/// or the access throws. Any kind not listed returns 0.
	/// </summary>
	public int GetEnchantCost(PLAYERCARD_KIND kind, int curEnchant)
	{
		switch ( kind )
		{
		case PLAYERCARD_KIND.SILVER:	return m_RuleEnchantDataList[ 0 + curEnchant];
		case PLAYERCARD_KIND.GOLDEN:	return m_RuleEnchantDataList[ 2 + curEnchant];
		case PLAYERCARD_KIND.PLATINUM:	return m_RuleEnchantDataList[ 5 + curEnchant];
		case PLAYERCARD_KIND.SIGNATURE:	return m_RuleEnchantDataList[10 + curEnchant];
		case PLAYERCARD_KIND.BLACKEDITION:	return m_RuleEnchantDataList[15 + curEnchant];
		case PLAYERCARD_KIND.ELITE:		return m_RuleEnchantDataList[25 + curEnchant];
		}
		return 0;
    }
}
