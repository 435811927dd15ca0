/*
 * Reads a comma-separated table asset into a dictionary of BPlayerReportPitcher rows keyed by UID,
 * and serves lookups from that dictionary. Initialize runs LoadData, and FindFromTBL finds nothing
 * until that has happened. Columns are read by position, so their order in the asset must match
 * the parsing loops.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using System.Text;


public class BPlayerReportPitcherTBL : ClassObject
{
    Dictionary<uint, BPlayerReportPitcher> m_PlayerReportPitcherTBL;
    public BPlayerReportPitcherTBL()
    {
        m_PlayerReportPitcherTBL = new Dictionary<uint, BPlayerReportPitcher>();
    }
    ~BPlayerReportPitcherTBL()
    {
        m_PlayerReportPitcherTBL = null;
    }
    public override int GetClassType() { return (int)TBL_NAME.eTN_PLAYER_REPORTPITCHER_TBL; }
    /// <summary>
    /// Returns false only when the asset is missing; a bad row instead throws out of Parse or the
    /// array index, and nothing here catches it.
    /// </summary>
    private bool LoadData(string tblName)
    {
        TextAsset loadTxt = (AssetBundleManager.I.LoadTBL(tblName)) as TextAsset;
        if (loadTxt == null)
        {
            Debug.LogError(" BPlayerReportBatterTBL LoadData Resource Error!!");
            return false;
        }

        MemoryStream resStream = new MemoryStream(loadTxt.bytes);
        StreamReader rd = new StreamReader(resStream, Encoding.UTF8);
                
        string line = null;
        while (!rd.EndOfStream)                     
        {
            line = rd.ReadLine();

            string[] pGetLine = line.Split(',');

            BPlayerReportPitcher playerReportPitcher = new BPlayerReportPitcher();

            int cellIndex = 0;            
            playerReportPitcher.m_UID = uint.Parse(pGetLine[cellIndex++]);

            // The second column is skipped and never stored.
            ++cellIndex;

            // Reads one byte per course from eBPC_LU up to, but not including, eBPC_MAX, and
            // stores each at the course's int value.
            for (BPLAYER_COURSE course = BPLAYER_COURSE.eBPC_LU; course < BPLAYER_COURSE.eBPC_MAX; course = (BPLAYER_COURSE)((int)course + 1))
            {
                playerReportPitcher.m_PitcherCourse[(int)course] = byte.Parse(pGetLine[cellIndex++]);
            }

            // The pitch columns follow the course columns and are parsed as signed bytes, so each
            // must fit in -128 to 127.
            for (BPLAYER_PITCH pitch = BPLAYER_PITCH.eBP_PITCH1; pitch < BPLAYER_PITCH.eBP_MAX; pitch = (BPLAYER_PITCH)((int)pitch + 1))
            {
                playerReportPitcher.m_PitcherPitch[(int)pitch] = sbyte.Parse(pGetLine[cellIndex++]);
            }

            // Add throws on a repeated UID, so every UID in the table must be unique.
            m_PlayerReportPitcherTBL.Add(playerReportPitcher.m_UID, playerReportPitcher);            
        }
        Debug.LogWarning("-Player m_PlayerReportPitcherTBL Data " + m_PlayerReportPitcherTBL.Count + " Loaded!!");
        rd.Close();
        resStream.Close();
        return true;
    }

    public bool Initialize(string tblName)
    {        
        return LoadData(tblName);        
    }
    /// <summary>
    /// On a miss, pData comes back null and the method returns false.
    /// </summary>
    public bool FindFromTBL(uint playerID,out BPlayerReportPitcher pData)
    {
        if (m_PlayerReportPitcherTBL.TryGetValue(playerID, out pData) == true)
        {
            return true;
        }
        return false;
    }
}
