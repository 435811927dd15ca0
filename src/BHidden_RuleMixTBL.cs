/*
 * Loads coach trade rows from a CSV asset into a dictionary keyed by TradeType; each row carries a
 * roulette UID, a retry gold cost and a select-type cost. Lookups follow the same pattern as the
 * coach card table. The static cost getters fetch the shared instance from the table manager and
 * return the chosen cost as int, or log and return 0 on a miss.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine;

public class BHidden_RuleMixTBL : ClassObject
{
	public Dictionary<uint, CoachTrade> m_TBL;
	
	public BHidden_RuleMixTBL()
	{
		m_TBL = new Dictionary<uint, CoachTrade>();
	}
	~BHidden_RuleMixTBL()
	{
		
	}
	public override int GetClassType() { return (int)TBL_NAME.eTN_BCOACH_TRADE_TBL; }
	
	public Boolean Initialize(string tblName)
	{
		return LoadData(tblName);
	}
	
	Boolean LoadData(string tblName)
	{
		TextAsset csvFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if( csvFile == null )
		{
			Debug.LogError( "BHidden_RuleMixTBL LoadData Resource Error : " + tblName );
			return false;
		}
		
		MemoryStream stream = new MemoryStream(csvFile.bytes);
		StreamReader reader = new StreamReader( stream, Encoding.UTF8 );
		
		string strLine = null;
		while( !reader.EndOfStream )
		{
			strLine = reader.ReadLine();
			
			string[] sizeTable = strLine.Split(',');
			
			int localPos = 0;
			CoachTrade adminData = new CoachTrade();

			// Four columns per line, in the order trade type, roulette UID, retry gold cost and
			// select-type cost.
			adminData.TradeType = uint.Parse(sizeTable[localPos++]);
			adminData.RoulUID = uint.Parse(sizeTable[localPos++]);
			adminData.ReTryGoldCost = uint.Parse(sizeTable[localPos++]);
			adminData.SelectTypeCost = uint.Parse(sizeTable[localPos++]);
			
			// Add throws on a repeated trade type, which ends the load with an exception.
			m_TBL.Add(adminData.TradeType, adminData);
		}
		
		Debug.LogWarning("-LoadRewardData" + tblName + "Lead!");
		reader.Close(); stream.Close();
		return true;
	}
	
	public CoachTrade TryGetValue (uint nInputPositon)
	{
		CoachTrade value = null;
		if(m_TBL.TryGetValue(nInputPositon, out value))
			return value;
		
		Debug.LogError("NO HAVE HIDDEN STAT TRADE INFO UID : " + nInputPositon.ToString());
		return null;
	}

    /// <summary>
    /// On a miss pData is set to null and nothing is logged.
    /// </summary>
    public Boolean FindFromTBL(uint nInputPositon, out CoachTrade pData)
    {
        if (m_TBL.TryGetValue(nInputPositon, out pData))
            return true;
        return false;
    }

	public static int GetCoachTradeTypeCost(uint nInputPositon)
	{
		BHidden_RuleMixTBL tbl	
			= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_BCOACH_TRADE_TBL) as BHidden_RuleMixTBL;

        CoachTrade data = null;

		if(tbl.FindFromTBL(nInputPositon, out data))
			return (int)data.SelectTypeCost;
		
		Debug.LogError("GetCoacTradeInfo ERROR : " + nInputPositon.ToString());
		// A miss returns 0, which callers can't tell apart from a stored cost of 0.
		return 0;
	}
	
	public static int GetCoachReTradeeCost(uint nInputPositon)
	{
		BHidden_RuleMixTBL tbl	
			= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_BCOACH_TRADE_TBL) as BHidden_RuleMixTBL;

        CoachTrade data = null;

		if(tbl.FindFromTBL(nInputPositon, out data))
			return (int)data.ReTryGoldCost;
		
		Debug.LogError("GetCoacTradeInfo ERROR : " + nInputPositon.ToString());
		return 0;
	}
	
	
}
