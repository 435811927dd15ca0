/*
 * Builds a league schedule from comma-separated rows, grouping every row with the same round
 * number into one LeagueDaySchedule that holds a list of LeagueDayMatch entries. While loading, it
 * flags the first round created, the last round of each month and the last round overall, using
 * the order in which rounds first appear in the file. Callers read the result through
 * GetScheduleList or FindFromTBL after Initialize.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class LeagueDayMatch
{
	public byte	m_AwayTeamUID;
	public byte	m_HomeTeamUID;
	public byte	m_DH;
}

public class LeagueDaySchedule
{
	public byte	m_Round;
	public byte	m_Month;
	public byte	m_Day;
	public byte	m_LeagueLastRound;
	public byte	m_LeagueFirstRound;
	public byte	m_MonthlyLastRound;
	/// <summary>
	/// Matches for this round; it stays empty when every row for the round had a zero away or home
	/// UID.
	/// </summary>
	public List<LeagueDayMatch> m_DayMatchList;

	public LeagueDaySchedule()
	{
		m_Round				= 0;
		m_Month				= 0;
		m_Day				= 0;
		m_LeagueFirstRound	= 0;
		m_LeagueLastRound	= 0;
		m_MonthlyLastRound	= 0;
		
		m_DayMatchList 	= new List<LeagueDayMatch>();
	}

	~LeagueDaySchedule()
	{
		m_DayMatchList.Clear();
		m_DayMatchList		= null;
	}
}


public class BLeagueScheduleTBL : ClassObject
{
	Dictionary<byte, LeagueDaySchedule>	m_LeagueScheduleList;

	public BLeagueScheduleTBL()
	{
		m_LeagueScheduleList	= new Dictionary<byte, LeagueDaySchedule>();
	}

	~BLeagueScheduleTBL()
	{
		m_LeagueScheduleList.Clear();
		m_LeagueScheduleList	= null;
	}

	public override int GetClassType()
	{
		return (int)(TBL_NAME.eTN_LEAGUE_SCHEDULE_TBL);
	}
	
	public bool Initialize( string tblName )
	{
		return LoadScheduleData( tblName );
	}
	
	private bool LoadScheduleData( string tblName )
	{		

		TextAsset newAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if(newAsset == null) { Debug.LogError(" BLeagueScheduleTBL LoadData Resource Error!! : "+tblName); return false; }
		
		// Stays 1 only until the first round is created, so only that round gets
		// m_LeagueFirstRound = 1.
		byte btIndex = 1;
		// Tracks the most recently created round; rows that add to an existing round don't move
		// it.
		LeagueDaySchedule pLastData = null;
		MemoryStream ms = new MemoryStream(newAsset.bytes);
		StreamReader reader = new StreamReader (ms, System.Text.Encoding.UTF8);
		string read = null;
		while ( reader.EndOfStream == false ) {
			read = reader.ReadLine();
			string[] linedata = read.Split(',');
			int nOffSet = 0;
			
			// Columns are round, month, day, away UID, home UID and DH flag; byte.Parse throws on
			// values outside 0 to 255.
			byte btRound		= byte.Parse(linedata[nOffSet++]);
			byte btMonth		= byte.Parse(linedata[nOffSet++]);
			byte btDay			= byte.Parse(linedata[nOffSet++]);
			byte btAwayTeamUID	= byte.Parse(linedata[nOffSet++]);
			byte btHomeTeamUID	= byte.Parse(linedata[nOffSet++]);
			byte btDH			= byte.Parse(linedata[nOffSet++]);

			LeagueDaySchedule pData	= null;

			if (m_LeagueScheduleList.TryGetValue(btRound, out pData) == false)
			{
				pData = new LeagueDaySchedule();
				pData.m_Round			= btRound;
				// Month and day come from the first row of the round; later rows for the same
				// round don't change them.
				pData.m_Month			= btMonth;
				pData.m_Day				= btDay;
				pData.m_LeagueFirstRound	= btIndex;
				pData.m_LeagueLastRound	= 0;
				pData.m_MonthlyLastRound	= 0;
				// 리그 최초시작 라운드 설정
				if (0 < btIndex)
				{
					btIndex					= 0;
				}
				
				// 월별 마지막 라운드 설정
				if (pLastData != null && pLastData.m_Month != btMonth)
				{
					// Example: rounds 1 and 2 in month 4, then round 3 in month 5, so creating
					// round 3 sets round 2's m_MonthlyLastRound to 1.
					pLastData.m_MonthlyLastRound	= 1;
				}
				// A zero UID on either side still creates the round but adds no match from this
				// row.
				if (btAwayTeamUID > 0 && btHomeTeamUID > 0)
				{
					LeagueDayMatch pDayMatch = new LeagueDayMatch();
					pDayMatch.m_AwayTeamUID		= btAwayTeamUID;
					pDayMatch.m_HomeTeamUID		= btHomeTeamUID;
					pDayMatch.m_DH				= btDH;
					
					pData.m_DayMatchList.Add(pDayMatch);
				}
				
				pLastData	= pData;
				m_LeagueScheduleList.Add(btRound, pData);
			}
			else
			{
				if (btAwayTeamUID > 0 && btHomeTeamUID > 0)
				{
					LeagueDayMatch pDayMatch = new LeagueDayMatch();
					pDayMatch.m_AwayTeamUID		= btAwayTeamUID;
					pDayMatch.m_HomeTeamUID		= btHomeTeamUID;
					pDayMatch.m_DH				= btDH;
					
					pData.m_DayMatchList.Add(pDayMatch);
				}
			}
		}

		// 마지막라운드 설정
		if (pLastData !=null)
		{
			// The last created round closes both the league and its month; with an empty file
			// pLastData stays null and nothing is flagged.
			pLastData.m_LeagueLastRound	= 1;
			pLastData.m_MonthlyLastRound	= 1;
		}
		
		Debug.LogWarning( "-ScheduleFullTBL "+tblName+" Loaded!!" );
		
		reader.Close();
		ms.Close();
		
		return true;
	}
	
	/// <summary>
	/// Returns the live dictionary, so any change a caller makes alters the loaded table.
	/// </summary>
	public Dictionary<byte, LeagueDaySchedule> GetScheduleList()
	{
		return m_LeagueScheduleList;
	}

	public bool FindFromTBL(byte btRound, out LeagueDaySchedule pData)
	{
		if (m_LeagueScheduleList.TryGetValue(btRound, out pData) == true)
			return true;
		
		return false;
	}

}
