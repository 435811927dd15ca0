/*
 * Loads pitch records from an asset-bundle text table into a dictionary keyed by ID. Lookups are
 * available per instance and through static helpers that fetch the registered table from the
 * global table manager. Each line carries, in a fixed column order, names, icons, a type byte, a
 * turn byte, six banded turn counts and four start coordinates. Initialize must have filled the
 * table before GetIcon or GetEngName are used; otherwise every lookup reports a missing ID.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
using System.Text;
using System.Globalization;

public class BPlayerStatePitcherPitchTBL : ClassObject
{
	private Dictionary<uint, BPlayerStatePitcherPitch> m_PlayerStatePitcherPitchTBL;

    public BPlayerStatePitcherPitchTBL()
    {
		m_PlayerStatePitcherPitchTBL = new Dictionary<uint, BPlayerStatePitcherPitch>();        
    }

    ~BPlayerStatePitcherPitchTBL()
    {        
    }
    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL;
    }

    /// <summary>
    /// Columns are read purely by position, because nStart only moves forward. Inserting or
    /// reordering a column in the data shifts every field after it.
    /// </summary>
    private bool LoadData(string tblName)
    {
		TextAsset pTextAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (pTextAsset == null) {Debug.LogError(" " + 
            this.GetType().FullName + " LoadData Resource Error!!"); return false;}
        MemoryStream pMemoryStream = new MemoryStream(pTextAsset.bytes);
        StreamReader pStreamReader = new StreamReader(pMemoryStream, System.Text.Encoding.UTF8);
        string pRecord = null;
        while(pStreamReader.EndOfStream != true)
        {
            pRecord = pStreamReader.ReadLine();
            string[] stringArray = pRecord.Split(FIELD_SPLIT_TOK[0]);

			BPlayerStatePitcherPitch pPlayerStatPitch = new BPlayerStatePitcherPitch();
            int nStart = 0;
            pPlayerStatPitch.m_UID = uint.Parse(stringArray[nStart++]);
            pPlayerStatPitch.m_KorName = stringArray[nStart++];
            pPlayerStatPitch.m_EngName = stringArray[nStart++];
            pPlayerStatPitch.m_Icon = stringArray[nStart++];
			pPlayerStatPitch.m_ButtonIcon = stringArray[nStart++];			
			
			// Byte fields accept only 0 to 255. A larger value throws OverflowException and text
			// throws FormatException, and either one stops the load.
			pPlayerStatPitch.m_Type = byte.Parse(stringArray[nStart++]);
			pPlayerStatPitch.m_PitchTurn = byte.Parse(stringArray[nStart++]);
			pPlayerStatPitch.m_PitchTurnCount4050 = byte.Parse(stringArray[nStart++]);
			pPlayerStatPitch.m_PitchTurnCount5160 = byte.Parse(stringArray[nStart++]);
			pPlayerStatPitch.m_PitchTurnCount6170 = byte.Parse(stringArray[nStart++]);
			pPlayerStatPitch.m_PitchTurnCount7180 = byte.Parse(stringArray[nStart++]);
			pPlayerStatPitch.m_PitchTurnCount8190 = byte.Parse(stringArray[nStart++]);
			pPlayerStatPitch.m_PitchTurnCount91100 = byte.Parse(stringArray[nStart++]);
			
			// InvariantCulture makes "1.5" parse as one and a half whatever the device locale's
			// decimal separator is.
			pPlayerStatPitch.m_PitchStartX100 = float.Parse(stringArray[nStart++], CultureInfo.InvariantCulture);
			pPlayerStatPitch.m_PitchStartX40 = float.Parse(stringArray[nStart++], CultureInfo.InvariantCulture);
			pPlayerStatPitch.m_PitchStartY100 = float.Parse(stringArray[nStart++], CultureInfo.InvariantCulture);
			pPlayerStatPitch.m_PitchStartY40 = float.Parse(stringArray[nStart++], CultureInfo.InvariantCulture);

            // A repeated ID throws ArgumentException from Dictionary.Add.
            m_PlayerStatePitcherPitchTBL.Add(pPlayerStatPitch.m_UID, pPlayerStatPitch);
        }

		Debug.LogWarning("-Player m_PlayerStatePitcherPitchTBL Data " + m_PlayerStatePitcherPitchTBL.Count + " Loaded!!");	

        pStreamReader.Close();
        pMemoryStream.Close();
		
		
        return true;
    }

    // 초기화
    public bool Initialize(string tblName)
    {
		return LoadData(tblName);
    }

	/// <summary>
	/// The key is the UID from the first column. On a miss this returns false and pData is null.
	/// </summary>
	public bool	FindFromTBL(uint playerID, out BPlayerStatePitcherPitch pData)
    {
		if(m_PlayerStatePitcherPitchTBL.TryGetValue(playerID, out pData))
		{
            return true;
		}
        return false;
    }

    /// <summary>
    /// Fetches the table through the global level manager. If no table of this type is registered
    /// under this enum, the as cast yields null and the call throws NullReferenceException. A
    /// missing ID logs an error and returns string.Empty, and so does a null entry.
    /// </summary>
    public static string GetIcon(uint id)
    {
        BPlayerStatePitcherPitchTBL pPlayerStatePitcherPitchTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL) as BPlayerStatePitcherPitchTBL;
        BPlayerStatePitcherPitch pBPlayerStatePitcherPitch = null;
        if (!pPlayerStatePitcherPitchTBL.FindFromTBL(id, out pBPlayerStatePitcherPitch))
        {
            Debug.LogError("SetCurrPitcher, BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + id);
            return string.Empty;
        }
        if( pBPlayerStatePitcherPitch == null ) {return string.Empty;}
        return pBPlayerStatePitcherPitch.m_Icon;
    }

    /// <summary>
    /// Follows the same path as GetIcon but returns the English name column.
    /// </summary>
    public static string GetEngName(uint id)
    {
        BPlayerStatePitcherPitchTBL pPlayerStatePitcherPitchTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL) as BPlayerStatePitcherPitchTBL;
        BPlayerStatePitcherPitch pBPlayerStatePitcherPitch = null;
        if (!pPlayerStatePitcherPitchTBL.FindFromTBL(id, out pBPlayerStatePitcherPitch))
        {
            Debug.LogError("SetCurrPitcher, BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + id);
            return string.Empty;
        }
        if( pBPlayerStatePitcherPitch == null ) {return string.Empty;}
        return pBPlayerStatePitcherPitch.m_EngName;
    }
}
