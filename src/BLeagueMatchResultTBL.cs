/*
 * Loads league match reward rows into a dictionary keyed by UID, one BLeagueMatchResult per line
 * with seven integer columns. FindFromTBL answers lookups by that key once Initialize has
 * succeeded.
 */
using System.IO;
using System.Text;
using UnityEngine;
using System.Collections.Generic;


public class BLeagueMatchResultTBL : ClassObject
{
    private Dictionary<uint, BLeagueMatchResult> m_BLeagueMatchResultTBL;
    public uint m_BeginIndex;

    public BLeagueMatchResultTBL()
    {
        m_BLeagueMatchResultTBL = new Dictionary<uint, BLeagueMatchResult>();
    }

    ~BLeagueMatchResultTBL()
    {
    }

    public override int GetClassType()
    {
        return 32;
    }

    private bool LoadData(string tblName)
    {
        TextAsset res = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
        if (null == res)
        {
            Debug.LogError(" BLeagueMatchResultTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream stream = new MemoryStream(res.bytes);

        StreamReader stringReader = new StreamReader(stream, Encoding.UTF8);

        string buffer = null;

        while (!stringReader.EndOfStream)
        {
            buffer = stringReader.ReadLine();

            // The columns in order are UID, reward, win, draw and lose bonuses, direct-play bonus
            // and level bonus. A row with fewer than seven fields or a non-integer field throws,
            // and later fields are ignored.
            string[] splitString = buffer.Split(","[0]);

            int lineNum = 0;

            BLeagueMatchResult idData = new BLeagueMatchResult();

            // The UID is unsigned, so a negative first column fails to parse, while the bonus
            // columns accept negative values.
            idData.m_UID = uint.Parse(splitString[lineNum++]);
            idData.m_Reward = int.Parse(splitString[lineNum++]);	
            idData.m_WinBonus = int.Parse(splitString[lineNum++]);	
            idData.m_DrawBonus = int.Parse(splitString[lineNum++]);
            idData.m_LoseBonus = int.Parse(splitString[lineNum++]);
            idData.m_DirectPlayBonus_Normal = int.Parse(splitString[lineNum++]);
            idData.m_LevelBonus = int.Parse(splitString[lineNum++]);

            // UIDs must be unique, because a repeated one makes Add throw and stops loading.
            m_BLeagueMatchResultTBL.Add(idData.m_UID, idData);
        }

        Debug.LogWarning("-BLeagueMatchResultTBL Data " + m_BLeagueMatchResultTBL.Count + " Loaded!!");
        stringReader.Close();
        stream.Close();

        return true;
    }
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// The level argument is matched against the UID column; on a miss pData receives its type's
    /// default value and false is returned.
    /// </summary>
    public bool FindFromTBL(uint level, out BLeagueMatchResult pData)
    {
        if (m_BLeagueMatchResultTBL.TryGetValue(level, out pData))
        {
            return true;
        }
        return false;
    }
}
