/*
 * Loads player team uniform definitions from a comma-separated text table into a dictionary keyed
 * by uniform UID. FindFromTBL and two static helpers serve them, and the helpers fetch the loaded
 * instance from the level manager's table registry. Each line's column count depends on the sizes
 * of the TEAM_UNIFORM and PJ_COLOR enums, so adding enum members requires new columns in the file.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class BplayerTeamUniformTBL : ClassObject
{
    private Dictionary<uint, BPlayerTeamUniform> m_PlayerTeamUniformTBL;
    public BplayerTeamUniformTBL()
    {
        m_PlayerTeamUniformTBL = new Dictionary<uint, BPlayerTeamUniform>();
    }

    ~BplayerTeamUniformTBL()
    { }

    public override int GetClassType()

    { return (int)TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL; }

    private bool LoadData(string tblName)
    {
        TextAsset tblInfo = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
        if (tblInfo == null)
        {
            Debug.LogError(" BplayerTeamUniformTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream ms = new MemoryStream(tblInfo.bytes);
        StreamReader sr = new StreamReader(ms, System.Text.Encoding.UTF8);

        string lineString = null;

        while (!sr.EndOfStream)
        {
            lineString = sr.ReadLine();

            // The fixed columns come first: UID, name, year, team UID and dugout. Then come the
            // mesh and color blocks, and finally the photo and name-texture condition.
            string[] lineValue = lineString.Split("," [0]);


            BPlayerTeamUniform stNode = new BPlayerTeamUniform();
            int index = 0;
            stNode.m_UID = uint.Parse(lineValue[index++]);
            stNode.m_Name = lineValue[index++];
            stNode.m_Year = ushort.Parse(lineValue[index++]);
            stNode.m_TeamUID = uint.Parse(lineValue[index++]);
            stNode.m_DugOut = lineValue[index++];

            // Reads one mesh column for each value from eTU_START up to but not including eTU_MAX,
            // and stores it at that value's integer index, so m_Mesh must already be large enough
            // for those indexes.
            for ( TEAM_UNIFORM _En = TEAM_UNIFORM.eTU_START; _En < TEAM_UNIFORM.eTU_MAX; ++_En )
            {
                stNode.m_Mesh[(int)_En] = int.Parse(lineValue[index++]);
            }    

            // Same pattern for colors from ePC_NUMBER1 up to but not including ePC_MAX, each
            // parsed as uint.
            for ( PJ_COLOR _En = PJ_COLOR.ePC_NUMBER1; _En < PJ_COLOR.ePC_MAX; ++_En )
            {
                stNode.m_ColorID[(int)_En] = uint.Parse(lineValue[index++]);
            }

            stNode.m_UniformPhoto = lineValue[index++];
            stNode.m_NameTexture_Condition = byte.Parse(lineValue[index++]);
            
            
            // Add throws on a repeated UID, so each uniform UID must be unique in the file.
            m_PlayerTeamUniformTBL.Add(stNode.m_UID, stNode);
        }

        Debug.LogWarning("-Player m_PlayerTeamUniformTBL Data " + m_PlayerTeamUniformTBL.Count + " Loaded!!");

        sr.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public bool FindFromTBL(uint playerID, out BPlayerTeamUniform pData)
    {
        if (m_PlayerTeamUniformTBL.TryGetValue(playerID, out pData))
        {
            return true;
        }

        return false;

    }

    public static string GetUniformPhoto(uint ID)
    {
        BplayerTeamUniformTBL pUniformTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;

        BPlayerTeamUniform pData = null;

        if (!pUniformTBL.FindFromTBL(ID, out pData))
        {
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + ID);
            // A missing ID is logged and gives an empty string, the same value as a row whose
            // photo column is empty.
            return string.Empty;
        }

        return pData.m_UniformPhoto;
    }
	
	public static BPlayerTeamUniform GetTeamUniform(uint nID)
	{
		BplayerTeamUniformTBL pUniformTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
		
		BPlayerTeamUniform pData = null;
		
		// The bool result is ignored. TryGetValue leaves pData null for an unknown ID, so this
		// returns null without logging, unlike GetUniformPhoto.
		pUniformTBL.FindFromTBL(nID, out pData);
		
		return pData;
	}
};
