/*
 * Reads team rosters from a comma-separated text table into m_TBL and looks up one team by UID and
 * level. Initialize must run first. The static GetAllStarTeam gets the registered instance from
 * the table manager and calls the private linear scan, which returns the first team matching both
 * keys, or null.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
public class BAllStarGame_TeamTBL : ClassObject
{
	private List<AllStar_TeamInfo> m_TBL = new List<AllStar_TeamInfo>();
	public BAllStarGame_TeamTBL()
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
	/// Each line needs 33 columns: Level, UID and Name, then nine positions, nine starting batters,
	/// one starting pitcher, five substitute batters and six substitute pitchers. A short or
	/// non-numeric line throws. Rows already added stay in the table.
	/// </summary>
	private bool LoadData(string tblName)
	{
		TextAsset textAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (textAsset == null)
		{
			Debug.LogError(" BAllStarGame_TeamTBL LoadData Resource Error!! : " + tblName);
			return false;
		}
		MemoryStream stream = new MemoryStream(textAsset.bytes);
		StreamReader streamReader = new StreamReader(stream, Encoding.UTF8);
		while (!streamReader.EndOfStream)
		{
			string text = streamReader.ReadLine();
			string[] array = text.Split(',');
			int num = 0;
			AllStar_TeamInfo allStar_TeamInfo = new AllStar_TeamInfo();
			// The file stores Level before UID and positions before the lineup, which is not the
			// declaration order in AllStar_TeamInfo.
			allStar_TeamInfo.Level = int.Parse(array[num++]);
			allStar_TeamInfo.UID = int.Parse(array[num++]);
			// Name is taken raw, so it cannot contain a comma without shifting every later column.
			allStar_TeamInfo.Name = array[num++];
			for (int i = 0; i < 9; i++)
			{
				allStar_TeamInfo.m_BatterPosition[i] = (BPLAYER_DEF_POSITION)int.Parse(array[num++]);
			}
			for (int i = 0; i < 9; i++)
			{
				allStar_TeamInfo.m_StartingBatterLineUp[i] = uint.Parse(array[num++]);
			}
			allStar_TeamInfo.m_StartingPitcher = uint.Parse(array[num++]);
			for (int i = 0; i < 5; i++)
			{
				allStar_TeamInfo.m_SubBatter[i] = uint.Parse(array[num++]);
			}
			for (int i = 0; i < 6; i++)
			{
				allStar_TeamInfo.m_SubPitcher[i] = uint.Parse(array[num++]);
			}
			this.m_TBL.Add(allStar_TeamInfo);
		}
		streamReader.Close();
		stream.Close();
		return true;
	}
	/// <summary>
	/// Both UID and level must match, so the same UID can appear once for each level.
	/// </summary>
	private AllStar_TeamInfo _GetAllStarTeam(int UID, int level)
	{
		for (int i = 0; i < this.m_TBL.Count; i++)
		{
			if (UID == this.m_TBL[i].UID && level == this.m_TBL[i].Level)
			{
				return this.m_TBL[i];
			}
		}
		return null;
	}
	public static AllStar_TeamInfo GetAllStarTeam(int UID, int level)
	{
		BAllStarGame_TeamTBL bAllStarGame_TeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ALLSTAR_TEAM_TBL) as BAllStarGame_TeamTBL;
		return bAllStarGame_TeamTBL._GetAllStarTeam(UID, level);
	}
}
