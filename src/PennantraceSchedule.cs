/*
 * Builds the season calendar from the league schedule table, filing each round under its month and
 * recording every valid fixture. It then gives each team a five-slot starting-pitcher rotation
 * across its games. Generation must run before the lookups, which search the month map for a round
 * number and return null or false when the map is unset or the round is absent. SetDailyRecord
 * later writes results into the match objects that generation created.
 */
using UnityEngine;
using System.Collections.Generic;

public class PennantraceSchedule
{
	/// <summary>
	/// Round number of the final league round, taken from the schedule entry flagged as the
	/// league's last, or set directly by SetLeagueLastRound.
	/// </summary>
	byte m_LeagueLastRound;
	/// <summary>
	/// Keyed by month; each month holds its rounds keyed by round number.
	/// </summary>
	Dictionary<byte, MonthlyScheduleInfo> m_MonthScheduleInfo;

	public PennantraceSchedule()
    {
    }

    public void Reset()
    {
		m_LeagueLastRound = 0;
		// Clears the existing map rather than replacing it, so a reference returned earlier by
		// GetScheduleList sees the emptied contents.
		if ( m_MonthScheduleInfo != null )
		{
			m_MonthScheduleInfo.Clear();
		}
    }

	public bool GeneratePennantraceSchedule()
	{
		// Without this, regenerating would re-add rounds that already exist in their month, and
		// the dictionary Add would throw on the duplicate key.
		Reset();
		BLeagueCommonTBL pLeaugeCommonTable		= (BLeagueCommonTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_LEAGUE_COMMON_TBL );
		byte allstargameRound					= (byte)pLeaugeCommonTable.GetGameCommonData( E_LEAGUE_COMMON_DATA.eLCD_LEAGUE_ALLSTARGAME_ROUND );

		byte myTeamUID							= GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;

		if ( m_MonthScheduleInfo == null )
		{
			m_MonthScheduleInfo = new Dictionary<byte,MonthlyScheduleInfo>();
		}

		BLeagueScheduleTBL pLeagueScheduleTable			= (BLeagueScheduleTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_LEAGUE_SCHEDULE_TBL );
		Dictionary<byte, LeagueDaySchedule> scheduleList		= pLeagueScheduleTable.GetScheduleList();

		foreach ( KeyValuePair<byte, LeagueDaySchedule> pair in scheduleList )
		{
			MonthlyScheduleInfo monthSchedule			= null;
				if ( m_MonthScheduleInfo.ContainsKey( pair.Value.m_Month ) )
				{
					monthSchedule	= m_MonthScheduleInfo[pair.Value.m_Month];
				}
				else
				{
					monthSchedule				= new MonthlyScheduleInfo();
					monthSchedule.m_Month		= pair.Value.m_Month;
					m_MonthScheduleInfo.Add( pair.Value.m_Month, monthSchedule );
				}
				
				
				DailyScheduleInfo dailySchedule				= new DailyScheduleInfo();
				dailySchedule.m_Round						= pair.Value.m_Round;
				dailySchedule.m_Month						= pair.Value.m_Month;
				dailySchedule.m_Day							= pair.Value.m_Day;
				dailySchedule.m_MyMatch						= 0;
				dailySchedule.m_LeagueLastRound				= pair.Value.m_LeagueLastRound;
				dailySchedule.m_MonthlyLastRound			= pair.Value.m_MonthlyLastRound;
				
				
				// Every entry flagged as last overwrites the stored value, so if several are
				// flagged, the one enumerated last wins.
				if ( 0 < dailySchedule.m_LeagueLastRound )
				{
					m_LeagueLastRound		= dailySchedule.m_Round; 
				}
				
				if ( allstargameRound == dailySchedule.m_Round )
				{
					dailySchedule.m_AllstarGameRound		= 1;
				}
				
				// Add throws if the same round number appears twice within one month.
				monthSchedule.m_DailyScheduleInfo.Add( pair.Value.m_Round, dailySchedule );
				
				foreach ( LeagueDayMatch pMatch in pair.Value.m_DayMatchList )
				{
					// Fixtures with a zero UID on either side are skipped entirely, so they
					// neither mark the round as the player's match nor appear in the match list.
					if ( 0 < pMatch.m_HomeTeamUID && 0 < pMatch.m_AwayTeamUID )
					{
						if ( myTeamUID == pMatch.m_HomeTeamUID || myTeamUID == pMatch.m_AwayTeamUID )
						{
							dailySchedule.m_MyMatch		= 1;
						}
						
						TeamRoundInfo team		= new TeamRoundInfo();
						team.m_homeTeam			= pMatch.m_HomeTeamUID;
						team.m_awayTeam			= pMatch.m_AwayTeamUID;
						team.m_DH				= (0 < pMatch.m_DH) ? true : false;
						dailySchedule.m_TeamMatchList.Add( team );
					}
					
					
				}
		}

        // 선발투수
        int[] PitchCnt = new int[30];
		// Each team's counter counts its games in enumeration order, and its rotation slot is that
		// count modulo five; a team's seventh game, after six earlier ones, gets slot 6 % 5 = 1.
		// Counters are indexed by team UID minus one, so UIDs 1 to 30 map to counters 0 to 29.
		foreach (KeyValuePair<byte, MonthlyScheduleInfo> pair1 in m_MonthScheduleInfo)
        {
			foreach (KeyValuePair<byte, DailyScheduleInfo> pair2 in pair1.Value.m_DailyScheduleInfo)
            {
				foreach ( TeamRoundInfo team in pair2.Value.m_TeamMatchList )
                {
					team.m_homeTeamPitcherRot = (byte)(PitchCnt[team.m_homeTeam - 1] % 5);
					team.m_awayTeamPitcherRot = (byte)(PitchCnt[team.m_awayTeam - 1] % 5);

					++PitchCnt[team.m_homeTeam - 1];
					++PitchCnt[team.m_awayTeam - 1];
                }
            }
        }

		return true;
	}

	public void SetLeagueLastRound( byte btRound )
	{
		m_LeagueLastRound		= btRound;
	}

	public byte GetLeagueLastRound()
	{
		return m_LeagueLastRound;
	}

	public Dictionary<byte, MonthlyScheduleInfo> GetScheduleList()
	{
		// Creates the map lazily, so callers always receive a non-null dictionary, even before
		// generation.
		if ( m_MonthScheduleInfo == null )
		{
			m_MonthScheduleInfo	= new Dictionary<byte,MonthlyScheduleInfo>();
		}

		return m_MonthScheduleInfo;
	}

	/// <summary>
	/// Finds the round, then updates every fixture whose home and away UIDs both match, without
	/// stopping at the first hit. Scores arrive as short but are stored as byte, and m_result marks
	/// the game as played.
	/// </summary>
	public void SetDailyRecord(byte btRoundState, byte btTotalRound, byte btHomeTeamUID, byte btAwayTeamUID, short sHomeTeamScore, short sAwayTeamScore)
	{
		DailyScheduleInfo dailySchedule		= GetDailySchedule( btTotalRound );
		List<TeamRoundInfo> dailyMatchList	= dailySchedule.GetDailyMatchList();
		
		for ( int i = 0 ; i < dailyMatchList.Count ; ++i )
		{
			  if (dailyMatchList[i].m_homeTeam != btHomeTeamUID || dailyMatchList[i].m_awayTeam != btAwayTeamUID)
              {
              	  continue;
              }

			  dailyMatchList[i].m_state				= (LEAGUE_STATE)btRoundState;
              dailyMatchList[i].m_homeTeamScore		= (byte)sHomeTeamScore;
              dailyMatchList[i].m_awayTeamScore		= (byte)sAwayTeamScore;
              dailyMatchList[i].m_result			= true;
		}
	}

	public DailyScheduleInfo GetDailySchedule( byte btTotalRound )
	{
		if ( m_MonthScheduleInfo == null )
		{
			return null;
		}

		// Searches month by month in map order and returns the first month that contains the
		// round.
		foreach ( KeyValuePair<byte, MonthlyScheduleInfo> pair in m_MonthScheduleInfo )
		{
			DailyScheduleInfo scheduleInfo			= null;
			if ( pair.Value.m_DailyScheduleInfo.TryGetValue( btTotalRound, out scheduleInfo ) )
			{
				return scheduleInfo;
			}
		}

		return null;
	}
	
	public MonthlyScheduleInfo GetMonthSchedule( byte btMonth )
	{
		if ( m_MonthScheduleInfo == null )
		{
			return null;
		}

		MonthlyScheduleInfo scheduleInfo		= null;
		if ( m_MonthScheduleInfo.TryGetValue( btMonth, out scheduleInfo ) )
		{
			return scheduleInfo;
		}

		return null;
	}
	
	public List<TeamRoundInfo> GetDailyMatchList( byte btTotalRound )
	{
		DailyScheduleInfo scheduleInfo			= GetDailySchedule( btTotalRound );
		if ( null == scheduleInfo )
		{
			return null;
		}

		return scheduleInfo.GetDailyMatchList();
	}

	public TeamRoundInfo GetMyMatchRoundInfo( byte btTotalRound )
	{
		DailyScheduleInfo scheduleInfo			= GetDailySchedule( btTotalRound );
		if ( scheduleInfo == null )
		{
			return null;
		}

		// Returns the first fixture of that round in which the player's team plays home or away,
		// or null if there is none.
		foreach ( TeamRoundInfo info in scheduleInfo.GetDailyMatchList() )
		{
			if ( GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == info.m_homeTeam ||
				 GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == info.m_awayTeam )
			{
				return info;
			}
		}
		return null;
	}

	public bool IsMyTeamMatchRound( byte btTotalRound )
	{
		DailyScheduleInfo scheduleInfo			= GetDailySchedule( btTotalRound );
		if ( null == scheduleInfo )
		{
			return false;
		}

		return scheduleInfo.IsMyTeamMatchRound();
	}

	public bool IsMatchScheduleRound( byte btTotalRound )
	{
		DailyScheduleInfo scheduleInfo			= GetDailySchedule( btTotalRound );
		if ( null == scheduleInfo )
		{
			return false;
		}

		return scheduleInfo.IsMatchScheduleRound();
	}

	public bool IsMonthLastRound( DailyScheduleInfo _DailySchedule )
	{
		if ( null == _DailySchedule )
		{
			return false;
		}

		return _DailySchedule.IsMonthlyLastRound();
	}

	public bool IsLeagueLastRound( DailyScheduleInfo _DailySchedule )
	{
		if ( null == _DailySchedule )
		{
			return false;
		}

		return _DailySchedule.IsLeagueLastRound();
	}

	/// <summary>
	/// A round can be skipped only when it exists, is neither the month's last nor the league's
	/// last round, and the player's team has no fixture in it.
	/// </summary>
	public bool IsAvailableSkipRound( byte btTotalRound )
	{
		DailyScheduleInfo scheduleInfo			= GetDailySchedule( btTotalRound );
		if ( null == scheduleInfo )
		{
			return false;
		}

		if ( scheduleInfo.IsMonthlyLastRound() )
		{
			return false;
		}

		if ( scheduleInfo.IsLeagueLastRound() )
		{
			return false;
		}

		if ( IsMyTeamMatchRound( btTotalRound ) )
		{
			return false;
		}

		return true;
	}

	public bool IsAllStarGameRound( byte btTotalRound )
	{
		DailyScheduleInfo scheduleInfo			= GetDailySchedule( btTotalRound );
		if ( null == scheduleInfo )
		{
			return false;
		}

		return scheduleInfo.IsAllstarGameRound();
	}
}
