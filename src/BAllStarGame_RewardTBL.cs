/*
 * Loads reward rows from a comma-separated text table into a list, then finds one by level, win or
 * loss, and event season. Initialize must run first so that m_TBL is filled. The static
 * GetAllStarReward gets the registered instance from the table manager and hands the search to the
 * private scan, which returns the first matching row in file order, or null when none matches.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
public class BAllStarGame_RewardTBL : ClassObject
{
	private List<AllStar_RewardInfo> m_TBL = new List<AllStar_RewardInfo>();
	public BAllStarGame_RewardTBL()
	{
	}
	public override int GetClassType()
	{
		return 0;
	}
	public bool Initialize(string tblName)
	{
		return this.LoadData(tblName);
	}
	/// <summary>
	/// Each line must hold at least ten integer columns in the order parsed below. A short, empty
	/// or non-numeric line throws, and the rows read before it stay in m_TBL.
	/// </summary>
	private bool LoadData(string tblName)
	{
		TextAsset textAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (textAsset == null)
		{
			Debug.LogError(" BAllStarGame_RewardTBL LoadData Resource Error!! : " + tblName);
			return false;
		}
		MemoryStream stream = new MemoryStream(textAsset.bytes);
		StreamReader streamReader = new StreamReader(stream, Encoding.UTF8);
		while (!streamReader.EndOfStream)
		{
			string text = streamReader.ReadLine();
			string[] array = text.Split(',');
			// Column cursor; each parse reads the next column, so the field order below must match
			// the file's column order.
			int num = 0;
			AllStar_RewardInfo allStar_RewardInfo = new AllStar_RewardInfo();
			allStar_RewardInfo.type = int.Parse(array[num++]);
			allStar_RewardInfo.Level = int.Parse(array[num++]);
			allStar_RewardInfo.result = int.Parse(array[num++]);
			allStar_RewardInfo.defaultreward = int.Parse(array[num++]);
			allStar_RewardInfo.defaultrewardcount = int.Parse(array[num++]);
			allStar_RewardInfo.levelrewardcount = int.Parse(array[num++]);
			allStar_RewardInfo.AllstarMvpReward = int.Parse(array[num++]);
			allStar_RewardInfo.winloseRewardGold = int.Parse(array[num++]);
			allStar_RewardInfo.winloseRewardItem = int.Parse(array[num++]);
			allStar_RewardInfo.winloseRewardItemCount = int.Parse(array[num++]);
			this.m_TBL.Add(allStar_RewardInfo);
		}
		streamReader.Close();
		stream.Close();
		return true;
	}
	private AllStar_RewardInfo _GetAllStarReward(int Level, bool bWin, bool bIsEventSeason)
	{
		// An event season selects type 1 rows, otherwise type 0; result 1 marks a win row and
		// result 0 a loss row. For example, Level 3, bWin true and no event season match the first
		// row with Level 3, result 1 and type 0.
		int num = 0;
		if (bIsEventSeason)
		{
			num = 1;
		}
		for (int i = 0; i < this.m_TBL.Count; i++)
		{
			if (this.m_TBL[i].Level == Level)
			{
				if (bWin && this.m_TBL[i].result == 1 && num == this.m_TBL[i].type)
				{
					return this.m_TBL[i];
				}
				if (!bWin && this.m_TBL[i].result == 0 && num == this.m_TBL[i].type)
				{
					return this.m_TBL[i];
				}
			}
		}
		return null;
	}
	public static AllStar_RewardInfo GetAllStarReward(int Level, bool bWin, bool bIsEventSeason)
	{
		// If the table manager's entry is not a BAllStarGame_RewardTBL, the as-cast yields null
		// and the next call throws NullReferenceException.
		BAllStarGame_RewardTBL bAllStarGame_RewardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ALLSTAR_REWARD_TBL) as BAllStarGame_RewardTBL;
		return bAllStarGame_RewardTBL._GetAllStarReward(Level, bWin, bIsEventSeason);
	}
}
