/*
 * Holds one float per GAMECOMMON_DATA entry, loaded from a CSV asset, and serves them as game-wide
 * settings. Instance getters read the array directly; static helpers first fetch the shared
 * instance from the level manager's table manager. The card-kind helpers map each PLAYERCARD_KIND
 * to a normal or SE entry for enchant caps, maximum experience and mix values. GetClassUpCount
 * walks the enchant caps to count how many class steps an accumulated enchant total covers.
 */
using System;
using System.Text;
using System.IO;
using System.Globalization;
using UnityEngine;


public class BGameCommonTBL : ClassObject
{
	/// <summary>
	/// Sized to eGCOM_MAX and indexed by enum value; entries stay 0 until LoadData fills them.
	/// </summary>
	float[] m_GameCommonDataList;

	public	BGameCommonTBL()
	{
		m_GameCommonDataList    = new float[(int)GAMECOMMON_DATA.eGCOM_MAX];
	}
	~BGameCommonTBL()
	{
		
	}
	public override int GetClassType() { return (int)TBL_NAME.eTN_GAME_COMMON_TBL; }
	Boolean LoadData(string tblName)
	{
		TextAsset csvFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if( csvFile == null )
		{
			Debug.LogError( " BGameCommonTBL LoadData Resource Error!! : " + tblName );
			return false;
		}
		
		MemoryStream stream = new MemoryStream(csvFile.bytes);
		StreamReader reader = new StreamReader( stream, Encoding.UTF8 );
		
		string strLine = null;
        while (!reader.EndOfStream)
		{
			// Lines are not skipped or checked, so a non-numeric header line makes float.Parse
			// throw.
			strLine = reader.ReadLine();
			
			string[] sizeTable = strLine.Split(',');
			
            // Every line overwrites all entries, so only the last line's values stay. Each line
            // needs at least eGCOM_MAX columns; extra columns are ignored.
            for (int i = 0; i < (int)GAMECOMMON_DATA.eGCOM_MAX; i++)
                m_GameCommonDataList[i] = float.Parse(sizeTable[i], CultureInfo.InvariantCulture);
		}
		
		// The count logged is the array size, not the number of lines read.
		Debug.LogWarning("-Player m_CommonStringTBL Data " + m_GameCommonDataList.Length + " Loaded!!");
		
		reader.Close(); stream.Close();
		return true;
	}
	
	public	Boolean Initialize( string tblName )
	{
		return LoadData( tblName );
	}
	
	public	float	GetGameCommonData( GAMECOMMON_DATA	dataType )
	{
		// No range check: dataType must be below eGCOM_MAX.
		return m_GameCommonDataList[(int)dataType];
	}
	
	/// <summary>
	/// The stored float is truncated toward zero, so 12.9 gives 12; BRONZE and any kind not listed
	/// return 0.
	/// </summary>
	public int GetMaxInchant(PLAYERCARD_KIND kind, Boolean bSE)
	{
		switch(kind)
		{
			case PLAYERCARD_KIND.SILVER  : return bSE ? (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_ENCHANT_SE_PLAYERKIND2_MASTERCOUNT] : (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_ENCHANT_PLAYERKIND2_MASTERCOUNT];
			case PLAYERCARD_KIND.GOLDEN  : return bSE ? (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_ENCHANT_SE_PLAYERKIND3_MASTERCOUNT] : (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_ENCHANT_PLAYERKIND3_MASTERCOUNT];
			case PLAYERCARD_KIND.PLATINUM: return bSE ? (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_ENCHANT_SE_PLAYERKIND4_MASTERCOUNT] : (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_ENCHANT_PLAYERKIND4_MASTERCOUNT];
			case PLAYERCARD_KIND.SIGNATURE    : return bSE ? (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_ENCHANT_SE_PLAYERKIND5_MASTERCOUNT] : (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_ENCHANT_PLAYERKIND5_MASTERCOUNT];
			case PLAYERCARD_KIND.BLACKEDITION: return bSE ? (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_ENCHANT_SE_PLAYERKIND6_MASTERCOUNT] : (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_ENCHANT_PLAYERKIND6_MASTERCOUNT];
			case PLAYERCARD_KIND.ELITE     : return bSE ? (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_ENCHANT_SE_PLAYERKIND7_MASTERCOUNT] : (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_ENCHANT_PLAYERKIND7_MASTERCOUNT];
		}
		return 0;
	}
	/// <summary>
	/// Same kind-to-entry mapping as GetMaxInchant but returns the float unchanged; unlisted kinds,
	/// BRONZE among them, give 0.
	/// </summary>
	public float GetMaxExp(PLAYERCARD_KIND kind, Boolean bSE)
	{
		switch(kind)
		{
			case PLAYERCARD_KIND.SILVER  : return bSE ? m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_ENCHANT_SE_PLAYERKIND2_MAXEXP] : m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_ENCHANT_PLAYERKIND2_MAXEXP];
			case PLAYERCARD_KIND.GOLDEN  : return bSE ? m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_ENCHANT_SE_PLAYERKIND3_MAXEXP] : m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_ENCHANT_PLAYERKIND3_MAXEXP];
			case PLAYERCARD_KIND.PLATINUM: return bSE ? m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_ENCHANT_SE_PLAYERKIND4_MAXEXP] : m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_ENCHANT_PLAYERKIND4_MAXEXP];
			case PLAYERCARD_KIND.SIGNATURE    : return bSE ? m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_ENCHANT_SE_PLAYERKIND5_MAXEXP] : m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_ENCHANT_PLAYERKIND5_MAXEXP];
			case PLAYERCARD_KIND.BLACKEDITION: return bSE ? m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_ENCHANT_SE_PLAYERKIND6_MAXEXP] : m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_ENCHANT_PLAYERKIND6_MAXEXP];
			case PLAYERCARD_KIND.ELITE     : return bSE ? m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_ENCHANT_SE_PLAYERKIND7_MAXEXP] : m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_ENCHANT_PLAYERKIND7_MAXEXP];
		}
		return 0f;
	}
	
	/// <summary>
	/// Unlike the enchant getters this one has a BRONZE entry; the lookup result is used without a
	/// null check.
	/// </summary>
	public static int GetMixValue(PLAYERCARD_KIND kind)
	{
		BGameCommonTBL	gameCommonTBL 
			= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;

		switch( kind )
		{
			case PLAYERCARD_KIND.BRONZE  : return (int)gameCommonTBL.m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_MIX_PLAYERKIND1_VALUE];
			case PLAYERCARD_KIND.SILVER  : return (int)gameCommonTBL.m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_MIX_PLAYERKIND2_VALUE];
			case PLAYERCARD_KIND.GOLDEN  : return (int)gameCommonTBL.m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_MIX_PLAYERKIND3_VALUE];
			case PLAYERCARD_KIND.PLATINUM: return (int)gameCommonTBL.m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_MIX_PLAYERKIND4_VALUE];
			case PLAYERCARD_KIND.SIGNATURE    : return (int)gameCommonTBL.m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_MIX_PLAYERKIND5_VALUE];
			case PLAYERCARD_KIND.BLACKEDITION: return (int)gameCommonTBL.m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_MIX_PLAYERKIND6_VALUE];
			case PLAYERCARD_KIND.ELITE     : return (int)gameCommonTBL.m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_MIX_PLAYERKIND7_VALUE];
		}
		return 0;
	}
	
	/// <summary>
	/// Loops over enum values from GOLDEN up to but not including kind, so kind at or below GOLDEN
	/// gives 0; a cap the remaining total can't meet is skipped and the loop goes on. Example: caps
	/// 10 then 20 and a total of 25 subtract 10 (count 1, 15 left), then 15 &lt; 20 fails, giving
	/// 1.
	/// </summary>
	public int GetClassUpCount(uint kind, int nAccureEnchant, Boolean bSECard)
	{
		int nReturncount = 0;
		if(nAccureEnchant > 0)
			for(uint i = (int)PLAYERCARD_KIND.GOLDEN; i < kind; i++)
				if(nAccureEnchant >= GetMaxInchant((PLAYERCARD_KIND)i, bSECard))
				{
					nAccureEnchant -= GetMaxInchant((PLAYERCARD_KIND)i, bSECard);
					nReturncount++;
				}
		
		return nReturncount;
	}
	
	//-------------------------------------------------------------------------------------------------
	public static int 		GetGameCommonDataG( GAMECOMMON_DATA dataType )
	{
		BGameCommonTBL	gameCommonTBL 
			= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
	

		// The float is truncated to int, so fractional settings lose their fraction here.
		return (int)gameCommonTBL.m_GameCommonDataList[(int)dataType];
	}
	
	//-------------------------------------------------------------------------------------------------
	//Trade----------------------------------------------------------------------------------------
	public static int MixLeague(PLAYER_TRADE_TYPE type)
	{
		// NORMAL and SE have their own entries; every other trade type reads the PAA entry.
		BGameCommonTBL	gameCommonTBL 
			= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;


		if(type == PLAYER_TRADE_TYPE.NORMAL)
			return (int)gameCommonTBL.m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_MIX_LEAGUE];
		else if(type == PLAYER_TRADE_TYPE.SE)
			return (int)gameCommonTBL.m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_MIX_LEAGUE_SE];
		else
			return (int)gameCommonTBL.m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_MIX_LEAGUE_PAA];
	}
	
	/// <summary>
	/// Same NORMAL / SE / other split as MixLeague, applied to the division entries.
	/// </summary>
	public static int MixDivision(PLAYER_TRADE_TYPE type)
	{
		BGameCommonTBL	gameCommonTBL 
			= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;


		if(type == PLAYER_TRADE_TYPE.NORMAL)
			return (int)gameCommonTBL.m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_MIX_DIVISION];
		else if(type == PLAYER_TRADE_TYPE.SE)
			return (int)gameCommonTBL.m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_MIX_DIVISION_SE];
		else
			return (int)gameCommonTBL.m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_MIX_DIVISION_PAA];
	}
	
	public static int GetTeamPointMax()
	{
		BGameCommonTBL	gameCommonTBL 
			= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;

		// Truncated to int like the other static getters.
		return (int)gameCommonTBL.m_GameCommonDataList[(int)GAMECOMMON_DATA.eGCOM_TEAMPOINT_MAX];
	}
}
