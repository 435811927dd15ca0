/*
 * Loads coach card rows from a CSV asset into a dictionary keyed by CoachUID. There are three
 * lookups: TryGetValue logs an error and returns null on a miss, FindFromTBL reports the miss only
 * through its bool result, and the static GetCoachCardInfo fetches the shared instance from the
 * table manager, then logs and returns null on a miss.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine;

public class BHidden_CoachCardTBL : ClassObject
{
	public Dictionary<uint, BCoachCard> m_TBL;
	
	public BHidden_CoachCardTBL()
	{
		m_TBL = new Dictionary<uint, BCoachCard>();
	}
	~BHidden_CoachCardTBL()
	{
		
	}
	public override int GetClassType() { return (int)TBL_NAME.eTN_BCOACH_TBL; }
	
	public Boolean Initialize(string tblName)
	{
		return LoadData(tblName);
	}
	
	Boolean LoadData(string tblName)
	{
		TextAsset csvFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if( csvFile == null )
		{
			Debug.LogError( "BHidden_StatTBL LoadData Resource Error : " + tblName );
			return false;
		}
		
		MemoryStream stream = new MemoryStream(csvFile.bytes);
		StreamReader reader = new StreamReader( stream, Encoding.UTF8 );
		
		string strLine = null;
		while( !reader.EndOfStream )
		{
			strLine = reader.ReadLine();
			
			string[] sizeTable = strLine.Split(',');
			
			
			int localPos = 0;
			BCoachCard adminData = new BCoachCard();
			
			// Each line needs eight columns in this order: UID, year, team number, three name
			// string IDs, position and photo name.
			adminData.CoachUID = uint.Parse(sizeTable[localPos++]);
			
			adminData.Year = uint.Parse(sizeTable[localPos++]);
			adminData.TeamNumber = uint.Parse(sizeTable[localPos++]);
			
			adminData.FirstNameString = uint.Parse(sizeTable[localPos++]);
			adminData.LastNameString = uint.Parse(sizeTable[localPos++]);
			adminData.NameString = uint.Parse(sizeTable[localPos++]);
			
			// The number is cast to COACHPOSITON without a range check, so any value parses.
			adminData.Position = (COACHPOSITON)uint.Parse(sizeTable[localPos++]);
			
			adminData.Photo = sizeTable[localPos++];
			
			// Add throws on a repeated UID, which ends the load with an exception.
			m_TBL.Add(adminData.CoachUID, adminData);
		}
		
		Debug.LogWarning("-LoadRewardData" + tblName + "Lead!");
		reader.Close(); stream.Close();
		return true;
	}
	
	public BCoachCard TryGetValue (uint nInputUID)
	{
		BCoachCard value = null;
		if(m_TBL.TryGetValue(nInputUID, out value))
			return value;
		
		Debug.LogError("NO HAVE COACH CARD INFO UID : " + nInputUID.ToString());
		return null;
	}

    /// <summary>
    /// On a miss pData is set to null and no log is written, unlike TryGetValue.
    /// </summary>
    public Boolean FindFromTBL(uint nInputUID, out BCoachCard pData)
    {
        if (m_TBL.TryGetValue(nInputUID, out pData))
            return true;
        return false;
    }

	public static BCoachCard GetCoachCardInfo(uint nInputUID)
	{
		// If no BHidden_CoachCardTBL is registered under this name, the as-cast gives null and the
		// call on tbl throws.
		BHidden_CoachCardTBL tbl	
			= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_BCOACH_TBL) as BHidden_CoachCardTBL;


        BCoachCard card = null;

		if(tbl.FindFromTBL(nInputUID, out card))
			return card;
		
		Debug.LogError("GetCoachCardInfo ERROR : " + nInputUID.ToString());
		return null;
	}
}
