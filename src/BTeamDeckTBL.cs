/*
 * Loads team deck definitions into a list in file order. GetTeamDeckData and
 * GetTeamDeckData_ByDisplayIndex find a deck by scanning the list linearly for a matching Index or
 * DisplayIndex column. GetGradeString looks up a deck by Index and maps one of its condition
 * values to a fixed ID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class BTeamDeckTBL : ClassObject
{
    private List<BTeamDeckData> m_TeamDeckTBL;

    public BTeamDeckTBL()
    {
        m_TeamDeckTBL = new List<BTeamDeckData>();
    }

    ~BTeamDeckTBL()
    {
    }
    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_TEAM_DECK_TBL;
    }

    bool LoadData(string tblName)
    {
        TextAsset TextData = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;

        if (TextData == null)
        {
            Debug.LogError(' ' + "BTeamDeckTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream memStream = new MemoryStream(TextData.bytes);
        StreamReader stream = new StreamReader(memStream, System.Text.Encoding.UTF8);

        string line = null;
        while (!stream.EndOfStream)
        {
            line = stream.ReadLine();

            string[] temp = line.Split(','); //구분자

            // The loops below index Condition as at least 5 by 2 and Effect as at least 12, so
            // BTeamDeckData must allocate arrays that large or the load throws.
            BTeamDeckData DeckData = new BTeamDeckData();

            // Each row needs 27 columns: 3 header + 5×2 condition + 12 effect + 2 trailing = 27.
            // The deck name and description columns use uint.Parse, so negative values there
            // throw.
            int index = 0;
            DeckData.Index = int.Parse(temp[index++]);
            DeckData.DeckName = uint.Parse(temp[index++]);
            DeckData.DeckDesc = uint.Parse(temp[index++]);
            
            for (int i = 0; i < 5; i++)
            {
                DeckData.Condition[i, 0] = int.Parse(temp[index++]);
                DeckData.Condition[i, 1] = int.Parse(temp[index++]);
            }

            for (int i = 0; i < 12; i++)
            {
                DeckData.Effect[i] = int.Parse(temp[index++]);
            }

            DeckData.DisplayIndex = int.Parse(temp[index++]);
            DeckData.TeamNumber = int.Parse(temp[index++]);
            m_TeamDeckTBL.Add(DeckData);
        }
        Debug.LogWarning("-BTeamDeckTBL Data " + m_TeamDeckTBL.Count + " Loaded!!");
        stream.Close();
        memStream.Close();
        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public BTeamDeckData GetTeamDeckData(int index)
    {
        // Requests outside 1..Count return null before any scan, so this method finds only decks
        // whose Index lies in that range.
        if (index <= 0 || index > m_TeamDeckTBL.Count)
            return null;

        for (int i = 0; i < m_TeamDeckTBL.Count; i++)
        {
            if (m_TeamDeckTBL[i].Index == index)
                return m_TeamDeckTBL[i];
        }

        return null;
    }

    public uint GetGradeString(int index)
    {
        // If no row matches, this default instance is the one inspected below.
        BTeamDeckData TeamDeckData = new BTeamDeckData();

        if (index <= 0 || index > m_TeamDeckTBL.Count)
            return 0;

        // The loop does not break, so when several rows share an Index the last one wins.
        for (int i = 0; i < m_TeamDeckTBL.Count; i++)
        {
            if (m_TeamDeckTBL[i].Index == index)
                TeamDeckData = m_TeamDeckTBL[i];
        }

        // A deck with TeamNumber 0 reads the second value of its first condition pair, while any
        // other deck reads the second value of its second pair. Values 1 to 6 map to fixed IDs,
        // and anything else falls back to the same ID as 1; for example, TeamNumber 3 with
        // Condition[1,1] = 4 takes the fourth case.
        if (TeamDeckData.TeamNumber == 0) 
        {
            switch (TeamDeckData.Condition[0, 1])
            {
                case 1: return 1181004;
                case 2: return 1181005;
                case 3: return 1181006;
                case 4: return 1181007;
                case 5: return 1181008;
                case 6: return 7001331;
                default: return 1181004;
            }
        }
        else
        {
            switch (TeamDeckData.Condition[1, 1])
            {
                case 1: return 1181004;
                case 2: return 1181005;
                case 3: return 1181006;
                case 4: return 1181007;
                case 5: return 1181008;
                case 6: return 7001331;
                default: return 1181004;
            }
        }
    }

    public BTeamDeckData GetTeamDeckData_ByDisplayIndex(int index)
    {
        // No range check is made here; the first row with a matching DisplayIndex is returned, or
        // null if none matches.
        for (int i = 0; i < m_TeamDeckTBL.Count; i++)
        {
            if (m_TeamDeckTBL[i].DisplayIndex == index)
                return m_TeamDeckTBL[i];
        }

        return null;
    }

    public int GetTeamDeckDataTotalCount()
    {
        return m_TeamDeckTBL.Count;
    }
}
