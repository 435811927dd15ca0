/*
 * Parses a comma-separated player table into BPlayer records keyed by UID, then serves lookups by
 * UID and random picks. Initialize calls LoadData, which must succeed before FindFromTBL or
 * GetRandomPlayer can find anything. Each line is one player, read strictly by column position
 * through a running cellIndex. Inserting or reordering a column in the asset therefore shifts
 * every later field.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using System.Globalization;

/// <summary>
/// One player row as BPlayerTBL loads it. Initializers such as the catcher position or year 1900
/// only matter for instances built elsewhere, because LoadData overwrites those fields.
/// </summary>
public class BPlayer
{
    public uint m_UID;    
    public ushort m_TeamNo;    
    public uint m_FirstName;    
    public uint m_LastName;    
    public uint m_Name;    
    public uint m_InitialName;    
    public byte m_BackNo;
    public BPLAYER_DEF_POSITION m_MainPosition = BPLAYER_DEF_POSITION.eBPDP_CATCHER;
    public BPLAYER_SUB_POSITION m_SubPosition = BPLAYER_SUB_POSITION.eBPDP_NONE;
    public string m_Age = string.Empty;
    public BPLAYER_HAND m_Hand;
    public BPLAYER_PITCHER_HAND m_PitcherHand;
    public uint m_HumanKind;
    public uint m_PartsUID;
    public uint m_PositionUID;
    public uint m_StatSpecialUID;
    public uint m_ReportBatterUID;
    public uint m_ReportPitcherUID;
    public string m_Country = string.Empty;    
    public float m_Height;
    public float m_weight;
    /// <summary>
    /// Sized by BPLAVER_BASERECORD_BATTER.MAX; LoadData fills exactly that many float columns, in
    /// order.
    /// </summary>
    public float[] m_baseRecord = new float[(int)BPLAVER_BASERECORD_BATTER.MAX];
    public string m_PlayerCheer;
    
    public ushort m_Year = 1900;    
    public uint m_CardLogo;    
    public bool m_bSeCard;    
    public bool m_MonthCard;    
    public bool m_bPAA;
    public uint m_DuplicateUID;
    public uint m_SpecialCardString;
    public string m_SpecialCardName = string.Empty;
    public int m_MonthCardInfo;
    public string m_PAAIcon;
    public string m_PAATeamName;
    public byte m_Injury;
}

public class BPlayerTBL : ClassObject
{
    Dictionary<uint, BPlayer> m_PlayerTBL;
    public BPlayerTBL()
    {
        m_PlayerTBL = new Dictionary<uint, BPlayer>();
    }
    ~BPlayerTBL()
    {
        m_PlayerTBL = null;
    }

    public override int GetClassType() { return (int)TBL_NAME.eTN_PLAYER_TBL; }
    /// <summary>
    /// Returns false only when the asset is missing. A short row throws IndexOutOfRangeException
    /// and an unparsable cell throws FormatException; neither is caught here.
    /// </summary>
    private bool LoadData(string tblName)
    {
        TextAsset loadTxt = (AssetBundleManager.I.LoadTBL(tblName)) as TextAsset;
        if (loadTxt == null)
        {
            Debug.LogError(" BPlayerTBL LoadData Resource Error!!");
            return false;
        }

        MemoryStream resStream = new MemoryStream(loadTxt.bytes);
        StreamReader rd = new StreamReader(resStream, Encoding.UTF8);
                
        string line = null;
        while (!rd.EndOfStream)                     
        {
            line = rd.ReadLine();

            // The split happens at every comma, so a text field such as age or country cannot hold
            // a comma without shifting the columns after it.
            string[] pGetLine = line.Split(',');            

            BPlayer player = new BPlayer();            

            int cellIndex = 0;
            player.m_UID = uint.Parse(pGetLine[cellIndex++]);
		    player.m_DuplicateUID = uint.Parse(pGetLine[cellIndex++]);
            player.m_Year = ushort.Parse(pGetLine[cellIndex++]);            
            player.m_TeamNo = ushort.Parse(pGetLine[cellIndex++]);            
            player.m_FirstName = uint.Parse(pGetLine[cellIndex++]);            
            player.m_LastName = uint.Parse(pGetLine[cellIndex++]);            
            player.m_Name = uint.Parse(pGetLine[cellIndex++]);            
            player.m_InitialName = uint.Parse(pGetLine[cellIndex++]);            
            player.m_BackNo = byte.Parse(pGetLine[cellIndex++]);
            // The int is cast straight to the enum with no range check, so an undefined number is
            // kept as it is.
            player.m_MainPosition = (BPLAYER_DEF_POSITION)(int.Parse(pGetLine[cellIndex++]));
            player.m_SubPosition = (BPLAYER_SUB_POSITION)(int.Parse(pGetLine[cellIndex++]));
            player.m_Age = pGetLine[cellIndex++];
            player.m_Hand = (BPLAYER_HAND)(int.Parse(pGetLine[cellIndex++]));
            player.m_PitcherHand = (BPLAYER_PITCHER_HAND)(int.Parse(pGetLine[cellIndex++]));
            player.m_HumanKind = uint.Parse(pGetLine[cellIndex++]);
            player.m_PartsUID = uint.Parse(pGetLine[cellIndex++]);
            player.m_PositionUID = uint.Parse(pGetLine[cellIndex++]);
            player.m_StatSpecialUID = uint.Parse(pGetLine[cellIndex++]);
            player.m_ReportBatterUID = uint.Parse(pGetLine[cellIndex++]);
            player.m_ReportPitcherUID = uint.Parse(pGetLine[cellIndex++]);
            player.m_Country = pGetLine[cellIndex++];           
            // Invariant culture makes "1.5" parse with a dot on any device locale; a comma-decimal
            // locale would otherwise reject or misread it.
            player.m_Height = float.Parse(pGetLine[cellIndex++], CultureInfo.InvariantCulture);            
            player.m_weight = float.Parse(pGetLine[cellIndex++], CultureInfo.InvariantCulture);            
            // The base record floats start at zero-based index 23, after the 23 fixed fields from
            // UID through weight.
            for (int i = 0; i < (int)BPLAVER_BASERECORD_BATTER.MAX; ++i)
            {
                player.m_baseRecord[i] = float.Parse(pGetLine[cellIndex++], CultureInfo.InvariantCulture);
            }
			// Any positive integer counts as true, so "2" gives true while "0" or "-1" gives
			// false.
			player.m_bSeCard = int.Parse(pGetLine[cellIndex++]) > 0 ? true : false;
            player.m_MonthCard = int.Parse(pGetLine[cellIndex++]) > 0 ? true : false;
            player.m_bPAA = int.Parse(pGetLine[cellIndex++]) > 0 ? true : false;
            // One column between the PAA flag and the special card string is skipped unread.
            ++cellIndex;
			player.m_SpecialCardString = uint.Parse(pGetLine[cellIndex++]);
            player.m_SpecialCardName = pGetLine[cellIndex++];
            player.m_MonthCardInfo = int.Parse(pGetLine[cellIndex++]);
            player.m_PAAIcon = pGetLine[cellIndex++];
            player.m_PAATeamName = pGetLine[cellIndex++];
            player.m_Injury = byte.Parse(pGetLine[cellIndex++]);
            // Add throws on a repeated UID.
            m_PlayerTBL.Add(player.m_UID, player);
        }
        Debug.LogWarning("-Player Data " + m_PlayerTBL.Count + " Loaded!!");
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
    public bool FindFromTBL(uint playerID,out BPlayer pData) 
    {
        if (m_PlayerTBL.TryGetValue(playerID, out pData) == true)
        {
            return true;
        }
        
        return false;
    }

    /// <summary>
    /// Picks an index from 0 to Count-1, then walks the dictionary's enumeration until the counter
    /// reaches it. With Count 3 and index 2, the third pair is returned. An empty table never
    /// enters the loop and returns null.
    /// </summary>
    public BPlayer GetRandomPlayer()
    {
        int randIndex = Random.Range(0, m_PlayerTBL.Count);

        int iCount = 0;
        foreach (KeyValuePair<uint, BPlayer> pair in m_PlayerTBL)
        {
            if(iCount == randIndex)
            {
                return pair.Value;
            }

            ++iCount;
        }

        return null;
    }
}
