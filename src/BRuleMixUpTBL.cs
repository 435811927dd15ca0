/*
 * Reads a comma-separated text table into four fixed arrays, one row per card kind in the order
 * SILVER, GOLDEN, PLATINUM, SIGNATURE, and returns the stored values by kind. Initialize must run
 * first; it loads the asset through the asset-bundle manager and fills the arrays row by row.
 * Every lookup maps a kind to the same row index and returns 0 for any other kind. The static
 * GetMixRankPercent reaches the loaded instance through the global table manager.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;

public class BRuleMixUpTBL : ClassObject {
	int[]	m_RuleMixDataList_Gold;
	int[]	m_RuleMixDataList_AddCostCash;
	int[]	m_RuleMixDataList_RankPercent;
	int[]	m_RuleMixDataList_RankPercent_TeamPointBuff;		// toto 득점에 따른 보너스 추가.


	/// <summary>
	/// Each array holds exactly four slots, one per card kind, and any slot the table does not fill
	/// stays 0.
	/// </summary>
	public BRuleMixUpTBL ()
	{
		m_RuleMixDataList_Gold				= new int[4];
		m_RuleMixDataList_AddCostCash		= new int[4];
		m_RuleMixDataList_RankPercent		= new int[4];
		m_RuleMixDataList_RankPercent_TeamPointBuff		= new int[4];
	}

	~BRuleMixUpTBL(){}

	public override int GetClassType()
	{
		return 42;
	}
	
	// 로딩.
	public bool Initialize( string tblName )
	{
		return LoadRuleData( tblName );
	}
	
	
	
	bool LoadRuleData( string tblName )
	{
		TextAsset asset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if( asset == null) {
			Debug.LogError(" BRuleMixTBL LoadData Resource Error!! : " + tblName);
			return false;
		}
		
		MemoryStream tables = new MemoryStream(asset.bytes);
		StreamReader sr = new StreamReader(tables, Encoding.UTF8);
		string line	= null;
		
		// Row number in the file, used as the array slot, so a fifth line throws
		// IndexOutOfRangeException and fewer than four lines leave zeros.
		int index = 0;
		
		while(sr.EndOfStream == false)
		{		
			line = sr.ReadLine();
			
			string[] buffer = line.Split(',');
			int nCount = 0;
			
			// The first two columns are skipped, so the line "1,,100,5,30,2" stores gold 100, cash
			// 5, percent 30 and buff 2; each line needs at least six fields or the indexing
			// throws.
			nCount++;	// id
			nCount++;	// null name
			
			// 가격.
			m_RuleMixDataList_Gold[index] 				= int.Parse(buffer[nCount++]);
			
			// 현급 추가 가격..
			m_RuleMixDataList_AddCostCash[index] 		= int.Parse(buffer[nCount++]);
			
			// 확률..
			m_RuleMixDataList_RankPercent[index]		= int.Parse(buffer[nCount++]);
			
			// TEAM SCORE.
			m_RuleMixDataList_RankPercent_TeamPointBuff[index] 	= int.Parse(buffer[nCount++]);
			
			index++;
			
		}
		Debug.LogWarning( "-LoadRuleMixData " + tblName + " Loaded!!");	
		
		sr.Close();
		tables.Close();
		
		return true;
	}
	
	/// <summary>
	/// Private instance lookup used by the static GetMixRankPercent below.
	/// </summary>
	int _GetMixRankPercent( PLAYERCARD_KIND kind)
	{
		switch(kind)
		{
			
			
		case PLAYERCARD_KIND.SILVER:		return m_RuleMixDataList_RankPercent[0];
			
			
		case PLAYERCARD_KIND.GOLDEN:		return m_RuleMixDataList_RankPercent[1];
			
		case PLAYERCARD_KIND.PLATINUM:		return m_RuleMixDataList_RankPercent[2];
			
		case PLAYERCARD_KIND.SIGNATURE:		return m_RuleMixDataList_RankPercent[3];
			
		}


		
		// Kinds other than the four listed fall through to 0.
		return 0;
		
	}
	
	
	
	public int GetMixCost_Gold( PLAYERCARD_KIND kind ) 
	{
		switch(kind)
		{
			
		case PLAYERCARD_KIND.SILVER:		return m_RuleMixDataList_Gold[0];
			
			
		case PLAYERCARD_KIND.GOLDEN:		return m_RuleMixDataList_Gold[1];
			
		case PLAYERCARD_KIND.PLATINUM:		return m_RuleMixDataList_Gold[2];
			
		case PLAYERCARD_KIND.SIGNATURE:		return m_RuleMixDataList_Gold[3];
			
		}
		
		return 0;
	}

	
	
	public int GetMixCost_AddCostCach( PLAYERCARD_KIND kind)
	{
		switch(kind)
		{
			
		case PLAYERCARD_KIND.SILVER:		return m_RuleMixDataList_AddCostCash[0];
			
		case PLAYERCARD_KIND.GOLDEN:		return m_RuleMixDataList_AddCostCash[1];
			
		case PLAYERCARD_KIND.PLATINUM:		return m_RuleMixDataList_AddCostCash[2];
			
		case PLAYERCARD_KIND.SIGNATURE:		return m_RuleMixDataList_AddCostCash[3];
			
		}
		
		return 0;
	}
	
	public int GetRankUpTeamPintBuff( PLAYERCARD_KIND nInputKind )
	{
		switch(nInputKind)
		{
			case PLAYERCARD_KIND.SILVER:	return m_RuleMixDataList_RankPercent_TeamPointBuff[0];
			case PLAYERCARD_KIND.GOLDEN:	return m_RuleMixDataList_RankPercent_TeamPointBuff[1];
			case PLAYERCARD_KIND.PLATINUM:	return m_RuleMixDataList_RankPercent_TeamPointBuff[2];
			case PLAYERCARD_KIND.SIGNATURE:	return m_RuleMixDataList_RankPercent_TeamPointBuff[3];
		}
		
		return 0;
		
	}
	

	public static int GetMixRankPercent(PLAYERCARD_KIND kind)
	{
		// The cast with as yields null if the registered table has another type, so the table must
		// be loaded under this name before the call.
		BRuleMixUpTBL table = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_RULE_MIXUP_TBL ) as BRuleMixUpTBL;
		
		return table._GetMixRankPercent(kind);
	}
	
}
