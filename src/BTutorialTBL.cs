/*
 * Holds three tutorial tables: a team set list, a reward list and an in-game value list. Each is
 * loaded from its own comma-separated text file by its own Initialize method. Each loader parses
 * every line into a node and appends it. Lookups pick rows by their position in the list rather
 * than by any ID column. The static getters find the shared instance through the level manager's
 * table registry, so the matching Initialize call must run before them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class BTutorialTBL : ClassObject
{
    //=================================================================================================================================================
    // 팀셋
    private List<BTutorialTeamSet> m_BTutorialTeamSetTBL;

	//=================================================================================================================================================
	// 튜토리얼 획득 보상
	private List<BTutorialReward> m_BTutorialRewardTBL;

	//=================================================================================================================================================
	// 튜토리얼 인게임
	private List<BTutorialInGame> m_BTutorialInGameTBL;

    public BTutorialTBL()
    { 
		// All three lists exist from construction, so for a table that was never loaded, a getter
		// with a non-negative index returns null and the reward count returns 0.
		m_BTutorialTeamSetTBL = new List<BTutorialTeamSet>();
		m_BTutorialRewardTBL = new List<BTutorialReward>();
		m_BTutorialInGameTBL = new List<BTutorialInGame>();
    }

    ~BTutorialTBL()
    { }

	public override int GetClassType()

	{ return (int)TBL_NAME.eTN_TUTORIAL_TBL; }

	//=================================================================================================================================================
	//=================================================================================================================================================
	// 팀셋
	public bool Initialize_BTeamSet(string tblName)
	{
		return LoadData_BTeamSet(tblName);
	}	

	//=================================================================================================================================================
	private bool LoadData_BTeamSet(string tblName)
	{
		TextAsset tblInfo = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (tblInfo == null) 
		{ 
			Debug.LogError(" BTutorialTeamSet LoadData Resource Error!! : " + tblName);
			return false;
		}
		
		MemoryStream ms = new MemoryStream(tblInfo.bytes);
		StreamReader sr = new StreamReader(ms, System.Text.Encoding.UTF8);
		
		string lineString = null;
		
		while (!sr.EndOfStream)
		{
			lineString = sr.ReadLine();
			
			string[] lineValue = lineString.Split("," [0]);
			
			BTutorialTeamSet stNode = new BTutorialTeamSet();
			int index = 0;
			// Skips column 0, so each line needs at least three columns and the first is never
			// read; for example, "7,100,5" gives m_ID 100 and m_Value 5.
			++index;
			stNode.m_ID = uint.Parse(lineValue[index++]);
			stNode.m_Value = int.Parse(lineValue[index++]);
			
			// Rows are appended rather than replaced, so running Initialize_BTeamSet twice leaves
			// a second copy of every row after the first set.
			m_BTutorialTeamSetTBL.Add(stNode);
		}

		Debug.LogWarning("-BTutorialTeamSet Data " + m_BTutorialTeamSetTBL.Count + " Loaded!!");
		
		sr.Close();
		ms.Close();

		return true;
	}

	//=================================================================================================================================================
	private BTutorialTeamSet _GetBTutorialTeamSet(int nIdx)
	{
		// Only the upper bound is checked. An index at or past Count gives null, while a negative
		// index reaches the List indexer, which throws ArgumentOutOfRangeException, so callers
		// must pass a non-negative index.
		if(nIdx < m_BTutorialTeamSetTBL.Count)		return m_BTutorialTeamSetTBL[nIdx];
		return null;
	}

	//=================================================================================================================================================
	/// 튜토리얼 팀셋 값 가져오기
	public static BTutorialTeamSet GetBTutorialTeamSet(int nIdx)
	{
		BTutorialTBL pTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TUTORIAL_TBL) as BTutorialTBL;
		
		// nIdx is a row position, so index 0 is the first line of the file whatever its ID column
		// holds.
		return pTable._GetBTutorialTeamSet(nIdx);
	}	


	//=================================================================================================================================================
	//=================================================================================================================================================
	// 튜토리얼 획득 보상
	public bool Initialize_BReward(string tblName)
	{
		return LoadData_BReward(tblName);
	}	

	//=================================================================================================================================================
	private bool LoadData_BReward(string tblName)
	{
		TextAsset tblInfo = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (tblInfo == null) 
		{ 
			Debug.LogError(" BTutorialReward LoadData Resource Error!! : " + tblName);
			return false;
		}
		
		MemoryStream ms = new MemoryStream(tblInfo.bytes);
		StreamReader sr = new StreamReader(ms, System.Text.Encoding.UTF8);
		
		string lineString = null;
		
		while (!sr.EndOfStream)
		{
			lineString = sr.ReadLine();
			
			string[] lineValue = lineString.Split("," [0]);
			
			BTutorialReward stNode = new BTutorialReward();
			int index = 0;
			// Unlike the team set, the reward table reads column 0 as m_ID, then item ID and
			// count, so each line needs three columns.
			stNode.m_ID = uint.Parse(lineValue[index++]);
			stNode.m_ItemID = uint.Parse(lineValue[index++]);
			stNode.m_Count = int.Parse(lineValue[index++]);
			
			m_BTutorialRewardTBL.Add(stNode);
		}

		Debug.LogWarning("-BTutorialReward Data " + m_BTutorialRewardTBL.Count + " Loaded!!");
		
		sr.Close();
		ms.Close();

		return true;
	}
	
	//=================================================================================================================================================
	private BTutorialReward _GetBTutorialReward(int nIdx)
	{
		// Same bounds rule as the team set getter: null past the end, an exception for a negative
		// index.
		if(nIdx < m_BTutorialRewardTBL.Count)		return m_BTutorialRewardTBL[nIdx];
		return null;
	}

	//=================================================================================================================================================
	/// 튜토리얼 획득 보상 값 가져오기
	public static BTutorialReward GetBTutorialReward(int nIdx)
	{
		BTutorialTBL pTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TUTORIAL_TBL) as BTutorialTBL;
		
		return pTable._GetBTutorialReward(nIdx);
	}	

	//=================================================================================================================================================
	/// 튜토리얼 획득 보상 Count
	public static int GetBTutorialRewardCount()
	{
		BTutorialTBL pTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TUTORIAL_TBL) as BTutorialTBL;
		
		// Together with GetBTutorialReward, this lets callers walk every reward from 0 to Count -
		// 1.
		return pTable.m_BTutorialRewardTBL.Count;
	}	

	//=================================================================================================================================================
	//=================================================================================================================================================
	// 튜토리얼 인게임
	public bool Initialize_BInGame(string tblName)
	{
		return LoadData_BInGame(tblName);
	}	
	
	//=================================================================================================================================================
	private bool LoadData_BInGame(string tblName)
	{
		TextAsset tblInfo = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (tblInfo == null) 
		{ 
			Debug.LogError(" BTutorialInGame LoadData Resource Error!! : " + tblName);
			return false;
		}
		
		MemoryStream ms = new MemoryStream(tblInfo.bytes);
		StreamReader sr = new StreamReader(ms, System.Text.Encoding.UTF8);
		
		string lineString = null;
		
		while (!sr.EndOfStream)
		{
			lineString = sr.ReadLine();
			
			string[] lineValue = lineString.Split("," [0]);
			
			BTutorialInGame stNode = new BTutorialInGame();
			int index = 0;
			// Column 0 is skipped again and only column 1 is parsed. A line "3,42" stores 42, and
			// the row's position, not 3, is what GetBTutorialInGame uses to find it.
			++index;
			stNode.m_Val = int.Parse(lineValue[index++]);
			
			m_BTutorialInGameTBL.Add(stNode);
		}

		Debug.LogWarning("-BTutorialInGame Data " + m_BTutorialInGameTBL.Count + " Loaded!!");
		
		sr.Close();
		ms.Close();

		return true;
	}

	//=================================================================================================================================================
	private BTutorialInGame _GetBTutorialInGame(int nIdx)
	{
		// Returns null for an index past the end of the in-game list; the same non-negative
		// precondition applies.
		if(nIdx < m_BTutorialInGameTBL.Count)		return m_BTutorialInGameTBL[nIdx];
		return null;
	}
	
	//=================================================================================================================================================
	/// 튜토리얼 인게임 값 가져오기
	public static BTutorialInGame GetBTutorialInGame(int nIdx)
	{
		BTutorialTBL pTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TUTORIAL_TBL) as BTutorialTBL;

		return pTable._GetBTutorialInGame(nIdx);
	}	
};
