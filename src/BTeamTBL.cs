/*
 * Builds an in-memory team lookup from a comma-separated text table, fetched through the asset
 * bundle manager, with one team per line keyed by the team's UID. Initialize runs the parse, and
 * FindFromTBL and GetTBL then read the dictionary. The static helpers reach the loaded instance
 * through the level manager's table registry and then delegate to FindFromTBL. The loader expects
 * a fixed column order, so the table file and the parse order must change together.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class BTeamTBL : ClassObject 
{
    /// <summary>
    /// Keys come from the row's byte-sized UID widened to uint, so only keys 0 to 255 can ever be
    /// present.
    /// </summary>
    private Dictionary<uint, BTeam> m_TeamTBL;

    public BTeamTBL()
    { 
        m_TeamTBL = new Dictionary<uint, BTeam>();
    }

    ~BTeamTBL()
    { }

	public override int GetClassType()

	{ return (int)TBL_NAME.eTN_TEAM_TBL; }

	private bool LoadData(string tblName)
    {
        TextAsset tblInfo = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
        if (tblInfo == null) 
        { 
            Debug.LogError(" BTeamTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        // This StreamReader overload also detects a byte order mark at the start of the asset, so
        // a BOM does not end up inside the first UID field.
        MemoryStream ms = new MemoryStream(tblInfo.bytes);
        StreamReader sr = new StreamReader(ms, System.Text.Encoding.UTF8);

        string lineString = null;

        while (!sr.EndOfStream)
        {
            lineString = sr.ReadLine();
            
            // "," [0] is the char ','. Fields are neither trimmed nor unquoted, so a name
            // containing a comma shifts every later column. Each line must carry 72 columns: 13
            // scalar fields, then 9+9+5+5+6+9+9+6 array entries, then the staff ID. A shorter line
            // throws IndexOutOfRangeException, and an empty line fails the first byte.Parse.
            string[] lineValue = lineString.Split("," [0]);

            BTeam stNode = new BTeam();
            int index = 0;
            stNode.m_UID = byte.Parse(lineValue[index++]);
            stNode.m_Year = short.Parse(lineValue[index++]);
            stNode.m_Team = byte.Parse(lineValue[index++]);
            stNode.m_Name = lineValue[index++];
            stNode.m_Gallery = lineValue[index++];

			stNode.m_Flag = lineValue[index++];

            stNode.m_HomeUniform = uint.Parse(lineValue[index++]);
            stNode.m_AwayUniform = uint.Parse(lineValue[index++]);
            
            stNode.m_HomeGround = uint.Parse(lineValue[index++]);

            stNode.m_State_Batting = byte.Parse(lineValue[index++]);
            stNode.m_State_Pitching = byte.Parse(lineValue[index++]);
            stNode.m_State_Defence = byte.Parse(lineValue[index++]);
            stNode.m_State_Running = byte.Parse(lineValue[index++]);

            //BATTER POSITION
            for (int i = 0; i < 9; i++)
            {
                // Writes into arrays that BTeam must already hold with at least nine slots, and
                // casts each column value straight to the enum.
                stNode.m_BatterPosition[i] = (BPLAYER_DEF_POSITION)uint.Parse(lineValue[index++]);
            }

            //BATTER LINEUP
            for (int i = 0; i < 9; i++)
            {
                stNode.m_StartingBatterLineUp[i] = uint.Parse(lineValue[index++]);
            }

            //STARTING PITCHER
            for (int i = 0; i < 5; i++)
            {
                stNode.m_StartingPitcher[i] = uint.Parse(lineValue[index++]);
            }

            //SUB BATTER
            int val = 0;
            
			// Sub-batter, sub-pitcher and NDH sub-batter columns are parsed as signed ints so that
			// an empty slot can be written as -1, which is stored as 0; for example, a column "-1"
			// gives m_SubBatter[i] = 0.
			for (int i = 0; i < 5; i++)
            {
                val = int.Parse(lineValue[index++]);

                if (val == -1) { val = 0; }

                stNode.m_SubBatter[i] = (uint)val;

            }

            //SUB PITCHER
            for (int i = 0; i < 6; i++)
            {
                val = int.Parse(lineValue[index++]);

                if (val == -1) { val = 0; }

                stNode.m_SubPitcher[i] = (uint)val;
            }

            //NDH BATTER POSITION
            for (int i = 0; i < 9; i++)
            {
                stNode.m_NDHBatterPosition[i] = (BPLAYER_DEF_POSITION)uint.Parse(lineValue[index++]);
            }
            //NDH STARTING BATTER ORDER
            for (int i = 0; i < 9; i++)
            {
                stNode.m_NDHStartingBatterLineUp[i] = uint.Parse(lineValue[index++]);
            }
            //NDH SUB BATTER
            for (int i = 0; i < 6; i++)
            {
                val = int.Parse(lineValue[index++]);

                if (val == -1) { val = 0; }

                stNode.m_NDHSubBatter[i] = (uint)val;

            }
            stNode.m_StaffID = int.Parse(lineValue[index++]);
            // Dictionary.Add throws ArgumentException on a repeated UID, so each UID may appear on
            // only one line.
            m_TeamTBL.Add((uint)stNode.m_UID, stNode);
		}

		Debug.LogWarning("-Player m_TeamTBL Data " + m_TeamTBL.Count + " Loaded!!");
		
		sr.Close();
		ms.Close();

		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	/// <summary>
	/// When the ID is absent, TryGetValue leaves pData null and this returns false.
	/// </summary>
	public bool FindFromTBL(uint teamID, out BTeam pData)
	{
		if ( m_TeamTBL.TryGetValue(teamID, out pData))
		{
			return true;
		}

		return false;
	}

    public Dictionary<uint, BTeam> GetTBL()
    {
        return m_TeamTBL;
    }

	//출력할 팀 이름
	static public string GetTeamName(uint UID)
	{
		// Each static helper looks the table up again on every call, and expects Initialize to
		// have run so that GetTable yields a BTeamTBL.
		BTeamTBL pData = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

		BTeam pTeam = null;

		if ( !pData.FindFromTBL(UID, out pTeam) )
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + UID);
			// A missing ID gives an empty string after logging, so callers cannot tell it apart
			// from a team whose name column was empty.
			return string.Empty;
		}

		return pTeam.m_Name;
	}

	static public BTeam GetTeam(uint UID)
	{
		BTeamTBL pTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

		BTeam pTeam = null;

		if ( !pTable.FindFromTBL(UID, out pTeam) )
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + UID);
			return null;
		}

		return pTeam;
	}

	//로컬 그라운드 Index
	static public uint GetGroundIdx(uint UID)
	{
		BTeamTBL pData = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

		BTeam pTeam = null;

		if ( !pData.FindFromTBL(UID, out pTeam) )
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + UID);
			// 0 doubles as the not-found result, so apart from the logged error a missing team
			// looks like one whose home ground column holds 0.
			return 0;
		}

		return pTeam.m_HomeGround;
	}

	//Home 유니폼
	static public uint GetUniformID(uint UID)
	{
		BTeamTBL pData = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

		BTeam pTeam = null;

		if ( !pData.FindFromTBL(UID, out pTeam) )
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + UID);
			// As with the ground index, 0 means either a missing team or a home uniform column of
			// 0.
			return 0;
		}

		return pTeam.m_HomeUniform;
	}
};
