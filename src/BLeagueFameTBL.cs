/*
 * Loads the league match reward table from a comma-separated text asset into a list, keeping the
 * file's row order. The static lookups read that list from the registered table. They keep the
 * rows whose league level equals the current LeagueManager league level and whose win/lose byte
 * matches. GetData also requires a reward group and returns the first such row, while GetDataList
 * returns all of them. BLeagueFameResult and BLeagueMatchResult are plain data holders with no
 * behaviour here.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

//=======================================================================
public class BLeagueFameResult
{
    public uint            m_UID;
    public string          m_Name;
    public uint m_RewardItemUID;
    public uint m_RewardItemCount;
};
//=======================================================================
public class LeagueMatchItemData
{
    public int leaguelevel;
    public int rewardGroup;
    public int SelectPer;
    public byte WinLose;
    public int[] ItemUID = new int[20];
    public int[] ItemCnt = new int[20];
    public int[] ShowPer = new int[20];
}
public class BLeagueMatchItemTBL : ClassObject
{
    public BLeagueMatchItemTBL()
    {
    }

    public override int GetClassType()
    {
        return ((int)TBL_NAME.eTN_LEAGUEMATCHITEM_TBL);
    }

    //변수 

    List<LeagueMatchItemData> m_DataList = new List<LeagueMatchItemData>();

    //함수 

    // 테이블로부터 읽어오기.
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    //테이블로부터 읽어오기
    bool LoadData(string tblName)
    {
        UnityEngine.TextAsset pData = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as UnityEngine.TextAsset;
        if (pData == null)
        {
            Debug.LogError(" CareerMissionTBL LoadData Resource Error!! : " + tblName);
            return (false);
        }

        MemoryStream pStream = new MemoryStream(pData.bytes);
        StreamReader pReader = new StreamReader(pStream, Encoding.UTF8);

        String pStrLine = null;
        while (pReader.EndOfStream == false)
        {
            // 라인읽기 -> 버퍼에 넣기.
            pStrLine = pReader.ReadLine();
            // Comma split with no quoting; every field is then parsed as an int.
            string[] pArrData = pStrLine.Split(new char[] { (","[0]) });
            // 나누기.
            int idx = 0;
            LeagueMatchItemData CreateData = new LeagueMatchItemData();

            CreateData.leaguelevel= int.Parse(pArrData[idx++]);
            CreateData.rewardGroup = int.Parse(pArrData[idx++]);
            CreateData.SelectPer = int.Parse(pArrData[idx++]);
            // The int is narrowed to byte, which in C#'s default unchecked context keeps only the
            // low 8 bits, so "1" stays 1 but "257" becomes 1.
            CreateData.WinLose = (byte)int.Parse(pArrData[idx++]);

            for (int i = 0; i < 20; i++)
            {
                CreateData.ItemUID[i] = int.Parse(pArrData[idx++]);
                CreateData.ItemCnt[i] = int.Parse(pArrData[idx++]);
                CreateData.ShowPer[i] = int.Parse(pArrData[idx++]);
               
            }
            m_DataList.Add(CreateData);
        }

        pReader.Close();
        pStream.Close();

        return (true);
    }

    /// <summary>
    /// Returns the first row in file order that matches the current league level, the win/lose byte
    /// and the reward group, or null if none does. The league level is re-read for every row
    /// checked.
    /// </summary>
    public static LeagueMatchItemData GetData(byte group,byte winlose)
    {
        BLeagueMatchItemTBL pLeagueMatchRewardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUEMATCHITEM_TBL) as BLeagueMatchItemTBL;

        for (int i = 0; i < pLeagueMatchRewardTBL.m_DataList.Count; ++i)
        {
            if (pLeagueMatchRewardTBL.m_DataList[i].leaguelevel == (int)LeagueManager.LeagueInfo.GetLeagueLevel()
                && pLeagueMatchRewardTBL.m_DataList[i].WinLose == winlose && pLeagueMatchRewardTBL.m_DataList[i].rewardGroup == group)
            {
                return (pLeagueMatchRewardTBL.m_DataList[i]);
            }
        }

        return null;
    }

    /// <summary>
    /// Builds a new list on each call; it is empty, not null, when no row matches the current
    /// league level and win/lose byte.
    /// </summary>
    public static List<LeagueMatchItemData> GetDataList( byte winlose)
    {
        BLeagueMatchItemTBL pLeagueMatchRewardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUEMATCHITEM_TBL) as BLeagueMatchItemTBL;
        List<LeagueMatchItemData> OkList = new List<LeagueMatchItemData>();
        for (int i = 0; i < pLeagueMatchRewardTBL.m_DataList.Count; ++i)
        {
            if (pLeagueMatchRewardTBL.m_DataList[i].leaguelevel == (int)LeagueManager.LeagueInfo.GetLeagueLevel()
                  && pLeagueMatchRewardTBL.m_DataList[i].WinLose == winlose)
            {
                OkList.Add(pLeagueMatchRewardTBL.m_DataList[i]);
            }
        }

        return OkList;
    }

};
//=======================================================================

//=======================================================================
public class BLeagueMatchResult
{
    public uint m_UID;

    public int   m_Reward;
    public int   m_WinBonus;
    public int   m_DrawBonus;
    public int   m_LoseBonus;
    public int   m_DirectPlayBonus_Normal;
    public int   m_LevelBonus;
    
};
