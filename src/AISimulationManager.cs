using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays a game between two AISimulationTeams, m_Team[0] away and m_Team[1] home, one pitch per
/// BatterSimulation call: the league simulation runs it to the end at once, the text broadcast
/// steps it from TextBroadCastSceneManager.Update and the hand-play scene hands its state over.
/// Each plate appearance is planned in InBatterBox from the AI simulation constants (strikeout,
/// walk or ball in play, and how many pitches), and a ball in play lands at a distance and angle
/// drawn from the constants, where the fielders' catch ranges decide the out or the hit. Score,
/// innings, outs, bases, the players' records and the play-by-play text are kept here.
/// </summary>
public class AISimulationManager
{
	public AISimulationTeam[]		m_Team;
	public AISimulationRunner[]		m_BaseRunner;

	public eGAME_PLAY_TYPE			m_Type				= eGAME_PLAY_TYPE.eGPT_AI;
	public TEAM_LEAGUE				m_eLeague			= TEAM_LEAGUE.AL;
	public INNING_TYPE				m_InningType		= INNING_TYPE.eIT_TOP;
	public int						m_Inning			= 1;
	// 리그 시뮬레이션이 멈추는 이닝 ( 9 이상이면 경기 끝까지 )
	public int						m_EndInning			= 9;
	public int						m_OutCount;
	public int						m_StrikeCount;
	public int						m_BallCount;

	public bool						m_IsGameOn;
	public bool						m_TextBroadCast;
	public bool						m_bHandPlay;
	public int						m_nHandPlayCount;
	public bool						m_ChancePlayCancel;
	public bool						m_homeTeamLineUp;
	public bool						m_awayTeamLineUp;
	public bool						m_IsMyHomeGround;
	public bool						m_FastMode;
	public int						m_nAltUniform;
	public uint						m_Ground;

	// 현재 타자의 타석이 끝났는가
	public bool						m_turn;

	public SimulPlayerInfo			m_winPitcher		= new SimulPlayerInfo();
	public SimulPlayerInfo			m_losePitcher		= new SimulPlayerInfo();
	public SimulPlayerInfo			m_winningHitBatter	= new SimulPlayerInfo();
	public List<SimulPlayerInfo>	m_holdPitcher		= new List<SimulPlayerInfo>();

	public List<CAREERINFO>			m_CareercompleteList = new List<CAREERINFO>();

	// 이번 경기의 중계 문장, 첫 줄부터 차례로
	public List<string>				m_PlayText			= new List<string>();

	private TextBroadCastSceneManager	m_TBCManager;

	// 현재 타석의 계획 : 결과, 남은 투구 수, 도루 (0 없음, 1 2루 도루, 2 3루 도루)
	private TEXT_COLOR_TYPE			m_PlanResult;
	private int						m_PlanPitch;
	private int						m_PlanSteal;
	private bool					m_bInningStart;
	private bool					m_bGameEnd;
	private AISimulationPlayer		m_currRBIBatter;

	public AISimulationManager()
	{
		m_Team = new AISimulationTeam[2];
		m_Team[0] = new AISimulationTeam();
		m_Team[0].m_teamType = TEAM_TYPE.eTM_AWAY;
		m_Team[1] = new AISimulationTeam();
		m_Team[1].m_teamType = TEAM_TYPE.eTM_HOME;

		m_BaseRunner = new AISimulationRunner[3];
		for ( int i = 0; i < 3; ++i )
			m_BaseRunner[i] = new AISimulationRunner();

		m_bInningStart = true;
	}

	/// <summary>
	/// Clears the game for a new start; the play type, the alternate uniform chosen before it and
	/// m_EndInning stay.
	/// </summary>
	public void Init()
	{
		m_Team[0].Init();
		m_Team[1].Init();

		for ( int i = 0; i < 3; ++i )
			m_BaseRunner[i].Init();

		m_InningType		= INNING_TYPE.eIT_TOP;
		m_Inning			= 1;
		m_OutCount			= 0;
		m_StrikeCount		= 0;
		m_BallCount			= 0;

		m_IsGameOn			= false;
		m_TextBroadCast		= false;
		m_bHandPlay			= false;
		m_nHandPlayCount	= 0;
		m_ChancePlayCancel	= false;
		m_homeTeamLineUp	= false;
		m_awayTeamLineUp	= false;
		m_IsMyHomeGround	= false;
		m_FastMode			= false;
		m_Ground			= 0;
		m_turn				= false;

		m_winPitcher.Clear();
		m_losePitcher.Clear();
		m_winningHitBatter.Clear();
		m_holdPitcher.Clear();
		m_CareercompleteList.Clear();
		m_PlayText.Clear();

		m_PlanResult		= TEXT_COLOR_TYPE.eTCT_BATTER_HIT;
		m_PlanPitch			= 0;
		m_PlanSteal			= 0;
		m_bInningStart		= true;
		m_bGameEnd			= false;
		m_currRBIBatter		= null;
	}

	public void Initialize( TextBroadCastSceneManager manager )
	{
		m_TBCManager = manager;
	}

	#region League
	/// <summary>
	/// Plays the game of two league teams with their rotation starters, to the end or, when
	/// m_EndInning is below 9, up to that inning, where the game stays on for hand play.
	/// </summary>
	public void LeagueSimulation( byte homeTeam, byte awayTeam, byte homePitcherRot, byte awayPitcherRot, out int homeScore, out int awayScore )
	{
		Init();
		m_TBCManager = null;

		m_eLeague = Utility.GetLeague( homeTeam );

		m_Team[1].m_UID			= homeTeam;
		m_Team[1].m_teamType	= TEAM_TYPE.eTM_HOME;
		m_Team[0].m_UID			= awayTeam;
		m_Team[0].m_teamType	= TEAM_TYPE.eTM_AWAY;

		m_Team[1].TeamPlayerSetting( homePitcherRot, m_eLeague );
		m_Team[0].TeamPlayerSetting( awayPitcherRot, m_eLeague );

		bool bGameEnd = false;
		while ( !bGameEnd )
		{
			if ( m_EndInning < 9 && m_Inning > m_EndInning )
				break;

			InBatterBox();
			do
			{
				if ( !BatterSimulation() )
				{
					bGameEnd = true;
					break;
				}
			} while ( !m_turn );
		}

		if ( bGameEnd )
		{
			GameResult( out homeScore, out awayScore );
		}
		else
		{
			homeScore = m_Team[1].m_Score;
			awayScore = m_Team[0].m_Score;
		}
	}

	/// <summary>
	/// Closes the game: each team's pitchers get their decisions and the winning hit is marked.
	/// </summary>
	public void GameResult( out int homeScore, out int awayScore )
	{
		homeScore = m_Team[1].m_Score;
		awayScore = m_Team[0].m_Score;

		m_Team[1].PlayerResult( homeScore > awayScore, m_winPitcher, m_losePitcher, m_holdPitcher, m_winningHitBatter );
		m_Team[0].PlayerResult( awayScore > homeScore, m_winPitcher, m_losePitcher, m_holdPitcher, m_winningHitBatter );
	}

	public uint GetWinPitcher()
	{
		return m_winPitcher.m_PlayerUID;
	}

	public uint GetLosePitcher()
	{
		return m_losePitcher.m_PlayerUID;
	}

	/// <summary>
	/// The winning team's last pitcher, when he kept a lead he was set to hold.
	/// </summary>
	public uint GetSavePitcher()
	{
		if ( m_Team[0].m_Score == m_Team[1].m_Score )
			return 0;

		AISimulationPlayer pitcher = m_Team[ m_Team[1].m_Score > m_Team[0].m_Score ? 1 : 0 ].m_Pitcher;
		if ( m_winPitcher.IsPlayer( pitcher ) )
			return 0;

		for ( int i = 0; i < m_holdPitcher.Count; ++i )
		{
			if ( m_holdPitcher[i].IsPlayer( pitcher ) )
				return pitcher.GetPlayerCardInfo().GetCardID();
		}

		return 0;
	}

	/// <summary>
	/// The player of the winning team with the most contribution points today.
	/// </summary>
	public PlayerCard GetMVP()
	{
		if ( m_Team[0].m_Score == m_Team[1].m_Score )
			return null;

		AISimulationTeam team = m_Team[ m_Team[1].m_Score > m_Team[0].m_Score ? 1 : 0 ];

		List<AISimulationPlayer> list = new List<AISimulationPlayer>();
		list.AddRange( team.m_BatterLineup );
		list.AddRange( team.m_BatterSub );
		list.Add( team.m_Pitcher );
		list.AddRange( team.m_PitcherSub );

		PlayerCard mvp = null;
		int maxPoint = int.MinValue;
		PlayerRecord record = new PlayerRecord();
		for ( int i = 0; i < list.Count; ++i )
		{
			PlayerCard card = list[i].GetPlayerCardInfo();
			if ( card.GetCardID() == 0 || card.GetTodayRecordValue( PLAYERCARD_RECORD.GAMES ) == 0 )
				continue;

			record.Copy( card.GetTodayRecord() );
			if ( list[i].GetPlayerCardBaseInfo().IsPitcher() )
				record.CalcPitcherGongPoint();
			else
				record.CalcBatterGongPoint();

			if ( record.m_Record[(int)PLAYERCARD_RECORD.GONG_POINT] > maxPoint )
			{
				maxPoint = record.m_Record[(int)PLAYERCARD_RECORD.GONG_POINT];
				mvp = card;
			}
		}

		return mvp;
	}

	/// <summary>
	/// Whether the game kept here is over (a saved game may end on its last out).
	/// </summary>
	public bool IsGameEndCheck()
	{
		if ( m_Inning < 9 )
			return false;

		int home = m_Team[1].m_Score;
		int away = m_Team[0].m_Score;

		if ( m_InningType == INNING_TYPE.eIT_BOTTOM && home > away )
			return true;

		if ( m_OutCount >= 3 )
		{
			if ( m_InningType == INNING_TYPE.eIT_TOP )
				return home > away;

			return home != away;
		}

		return false;
	}
	#endregion

	#region State
	public bool IsMyTeamAttack()
	{
		if ( m_InningType == INNING_TYPE.eIT_TOP )
			return !GlobalData.IsMyHomeGround();

		return GlobalData.IsMyHomeGround();
	}

	/// <summary>
	/// Chance play: a runner on second or third stops the broadcast for hand play.
	/// </summary>
	public bool IsScoringPosition()
	{
		if ( m_Type != eGAME_PLAY_TYPE.eGPT_CHANCE || m_ChancePlayCancel )
			return false;

		return m_BaseRunner[1].m_Runner != null || m_BaseRunner[2].m_Runner != null;
	}

	/// <summary>
	/// Attack play: the user's own turns at bat are played by hand.
	/// </summary>
	public bool IsAttackModeAttack()
	{
		if ( m_Type != eGAME_PLAY_TYPE.eGPT_ATTACK || m_ChancePlayCancel )
			return false;

		return IsMyTeamAttack();
	}

	public int GetRunnerCount()
	{
		int count = 0;
		for ( int i = 0; i < 3; ++i )
		{
			if ( m_BaseRunner[i].m_Runner != null )
				++count;
		}
		return count;
	}

	private AISimulationTeam GetAttackTeam()
	{
		return m_Team[ m_InningType == INNING_TYPE.eIT_TOP ? 0 : 1 ];
	}

	private AISimulationTeam GetDefenseTeam()
	{
		return m_Team[ m_InningType == INNING_TYPE.eIT_TOP ? 1 : 0 ];
	}

	private float GetData( AI_SIMULATION_DATA data )
	{
		return GlobalData.GetLevelManager().m_AISimulationData.GetData( data );
	}

	private float GetData( AI_SIMULATION_DATA data, int offset )
	{
		return GetData( (AI_SIMULATION_DATA)( (int)data + offset ) );
	}

	private static bool Roll( float percent )
	{
		return UnityEngine.Random.Range( 0f, 100f ) < percent;
	}

	// 타자 - 투수 능력치 차이 구간 : -60~-30, -30~0, 0~30, 30~60
	private static int GetStatBand( float diff )
	{
		if ( diff < -30f )	return 0;
		if ( diff < 0f )	return 1;
		if ( diff < 30f )	return 2;
		return 3;
	}
	#endregion

	#region Broadcast
	private bool IsBroadCast()
	{
		return m_TextBroadCast && m_TBCManager != null && m_TBCManager.m_SceneUI != null;
	}

	/// <summary>
	/// Adds a play-by-play line: inning, batter, what happened, runs on the play and the score
	/// (away-home) after it. The broadcast keeps the last ten lines, newest first.
	/// </summary>
	private void AddText( TEXT_COLOR_TYPE type, AISimulationPlayer player, string play, int runs )
	{
		string name = ( player != null && player.GetPlayerCardBaseInfo() != null ) ? player.GetPlayerCardBaseInfo().GetName() : string.Empty;
		string text = string.Format( "{0}{1} {2} {3} runs={4} {5}-{6}", m_Inning, m_InningType == INNING_TYPE.eIT_TOP ? "T" : "B",
									 name, play, runs, m_Team[0].m_Score, m_Team[1].m_Score );
		m_PlayText.Add( text );

		if ( m_TBCManager != null && m_TBCManager.m_Text != null && m_TBCManager.m_TextType != null )
		{
			for ( int i = m_TBCManager.m_Text.Length - 1; i > 0; --i )
			{
				m_TBCManager.m_Text[i]		= m_TBCManager.m_Text[i-1];
				m_TBCManager.m_TextType[i]	= m_TBCManager.m_TextType[i-1];
			}
			m_TBCManager.m_Text[0]		= text;
			m_TBCManager.m_TextType[0]	= type;
		}
	}

	/// <summary>
	/// The text broadcast's score board, line-up and pitcher, when it takes over from hand play.
	/// </summary>
	public void SetScoreBoard()
	{
		if ( m_TBCManager == null || m_TBCManager.m_SceneUI == null )
			return;

		m_TBCManager.m_SceneUI.SetLineUp();
		m_TBCManager.SetPitcherInfo( GetDefenseTeam().m_Pitcher );
	}

	public void UpdateScoreBoard( bool bInningStart, bool bForce )
	{
		if ( m_TBCManager == null || m_TBCManager.m_SceneUI == null )
			return;

		m_TBCManager.m_SceneUI.UpdateScoreBoard();
		m_TBCManager.m_SceneUI.ActiveFocusHomeTeam( bForce );

		if ( bInningStart )
		{
			m_TBCManager.m_SceneUI.SetBroadCast( TEXT_COLOR_TYPE.INNING_START );
			m_bInningStart = false;
		}
	}

	public void OnDrawGizmos()
	{
		m_Team[0].OnDrawGizmos();
		m_Team[1].OnDrawGizmos();
	}
	#endregion

	#region Plate appearance
	/// <summary>
	/// Puts the next batter in the box: the inning start, the fielding team's pitcher change and
	/// the batting team's pinch hitter, then the plan of this plate appearance. Calling it again
	/// for the same batter plans again and changes nothing else.
	/// </summary>
	public void InBatterBox()
	{
		m_turn = false;

		if ( m_bInningStart )
		{
			m_bInningStart = false;
			AddText( TEXT_COLOR_TYPE.INNING_START, null, "INNING_START", 0 );
			if ( IsBroadCast() )
			{
				m_TBCManager.m_SceneUI.SetBroadCast( TEXT_COLOR_TYPE.INNING_START );
				m_TBCManager.m_SceneUI.ActiveFocusHomeTeam();
				m_TBCManager.m_SceneUI.UpdateScoreBoard();
			}
		}

		PitcherChange( m_InningType == INNING_TYPE.eIT_TOP ? 1 : 0 );
		BatterChange();

		AISimulationTeam attack = GetAttackTeam();
		AISimulationPlayer batter = attack.GetCurrBatter();
		AISimulationPlayer pitcher = GetDefenseTeam().m_Pitcher;

		bool bLeftPitcher = pitcher.GetPlayerCardBaseInfo().IsLeftThrowHand();
		float contact = batter.GetBatterContact( bLeftPitcher );

		float strikeOut = GetData( AI_SIMULATION_DATA.eASD_SO_M60TOM30_BATTER, GetStatBand( contact - pitcher.GetStrikeOutStat() ) );
		float baseOnBalls = GetData( AI_SIMULATION_DATA.eASD_BB_M60TOM30_BATTER, GetStatBand( contact - pitcher.GetBaseOnBallsStat() ) );

		float roll = UnityEngine.Random.Range( 0f, 100f );
		int minPitch;
		if ( roll < strikeOut )
		{
			m_PlanResult = TEXT_COLOR_TYPE.eTCT_STRIKEOUT;
			minPitch = 3 - m_StrikeCount;
		}
		else if ( roll < strikeOut + baseOnBalls )
		{
			m_PlanResult = TEXT_COLOR_TYPE.eTCT_BASEONBALL;
			minPitch = 4 - m_BallCount;
		}
		else
		{
			m_PlanResult = TEXT_COLOR_TYPE.eTCT_BATTER_HIT;
			minPitch = 1;
		}

		// 타석당 최대 투구 수 안에서 남은 투구 수
		int maxPitch = GlobalData.GetLevelManager().m_AISimulationData.GetDataInt( AI_SIMULATION_DATA.eASD_AB_PITCHING_COUNT_MAX ) - ( m_BallCount + m_StrikeCount );
		m_PlanPitch = UnityEngine.Random.Range( minPitch, System.Math.Max( minPitch, maxPitch ) + 1 );

		m_PlanSteal = PlanSteal( pitcher );

		if ( IsBroadCast() )
		{
			m_TBCManager.m_SceneUI.BatterAppear();
			m_TBCManager.SetPitcherInfo( pitcher );
		}
	}

	/// <summary>
	/// One step of the plate appearance: a planned steal, or the next pitch. Returns false once
	/// the game is over.
	/// </summary>
	public bool BatterSimulation()
	{
		if ( m_bGameEnd )
			return false;

		if ( m_PlanSteal != 0 )
		{
			Steal( m_PlanSteal );
			m_PlanSteal = 0;
			return !m_bGameEnd;
		}

		AISimulationTeam defense = GetDefenseTeam();
		AISimulationPlayer pitcher = defense.m_Pitcher;
		// 첫 투구로 등판 (선발이면 선발 등판)
		if ( pitcher.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.PITCHCOUNT ) == 0 )
		{
			pitcher.GetPlayerCardInfo().SetTodayRecordValue( PLAYERCARD_RECORD.COMPETE_IN, 1 );
			if ( pitcher.GetPlayerCardInfo().GetCardID() == defense.m_StartPitcher )
				pitcher.GetPlayerCardInfo().SetTodayRecordValue( PLAYERCARD_RECORD.STARTING_COUNT, 1 );
		}
		pitcher.AddPitchingCount();
		pitcher.CalcPitcherStrength( PITCHER_ADJ_STRENGTH.ePAS_THROW, 1 );

		--m_PlanPitch;
		if ( m_PlanPitch > 0 && ThrowCountPitch() )
		{
			if ( IsBroadCast() )
				m_TBCManager.SetPitcherInfo( pitcher );
			return true;
		}

		switch ( m_PlanResult )
		{
			case TEXT_COLOR_TYPE.eTCT_STRIKEOUT:	StrikeOut();	break;
			case TEXT_COLOR_TYPE.eTCT_BASEONBALL:	BaseOnBalls();	break;
			default:								BallInPlay();	break;
		}

		if ( IsBroadCast() )
			m_TBCManager.SetPitcherInfo( pitcher );

		return !m_bGameEnd;
	}

	/// <summary>
	/// A pitch that does not end the plate appearance: a ball, a strike or a foul, as the pitches
	/// left still allow the planned result. False when no such pitch fits.
	/// </summary>
	private bool ThrowCountPitch()
	{
		// 계획한 결과 전에 남길 투구 수
		int rest = m_PlanPitch - 1;
		bool bBall = m_BallCount < 3 && ( m_PlanResult != TEXT_COLOR_TYPE.eTCT_STRIKEOUT || rest >= 2 - m_StrikeCount );
		bool bStrike = m_StrikeCount < 2 && ( m_PlanResult != TEXT_COLOR_TYPE.eTCT_BASEONBALL || rest >= 3 - m_BallCount );
		bool bFoul = m_StrikeCount == 2 && ( m_PlanResult != TEXT_COLOR_TYPE.eTCT_BASEONBALL || rest >= 3 - m_BallCount );

		int count = ( bBall ? 1 : 0 ) + ( bStrike ? 1 : 0 ) + ( bFoul ? 1 : 0 );
		if ( count == 0 )
			return false;

		int pick = UnityEngine.Random.Range( 0, count );
		if ( bBall && pick-- == 0 )
			++m_BallCount;
		else if ( bStrike && pick-- == 0 )
			++m_StrikeCount;

		return true;
	}

	private void StrikeOut()
	{
		AISimulationPlayer batter = GetAttackTeam().GetCurrBatter();
		AISimulationPlayer pitcher = GetDefenseTeam().m_Pitcher;

		m_StrikeCount = 3;
		batter.AddBatterSO();
		pitcher.AddPitcherSO();
		pitcher.AddPitcherOut();
		++m_OutCount;

		AddText( TEXT_COLOR_TYPE.eTCT_STRIKEOUT, batter, "STRIKEOUT", 0 );
		if ( IsBroadCast() )
			m_TBCManager.m_SceneUI.SetBroadCast( TEXT_COLOR_TYPE.eTCT_STRIKEOUT );

		EndPlateAppearance();
	}

	private void BaseOnBalls()
	{
		AISimulationTeam attack = GetAttackTeam();
		AISimulationPlayer batter = attack.GetCurrBatter();
		AISimulationPlayer pitcher = GetDefenseTeam().m_Pitcher;

		m_BallCount = 4;
		batter.AddBatterBB();
		pitcher.AddPitcherBB();
		attack.AddBB();

		// 밀려나는 주자만 한 베이스씩
		int[] dest = NewDest();
		KeepRunners( dest );
		dest[3] = 0;
		if ( m_BaseRunner[0].m_Runner != null )
		{
			dest[0] = 1;
			if ( m_BaseRunner[1].m_Runner != null )
			{
				dest[1] = 2;
				if ( m_BaseRunner[2].m_Runner != null )
					dest[2] = 3;
			}
		}

		int runs = ApplyPlay( dest, true, true );

		TEXT_COLOR_TYPE type = runs > 0 ? TEXT_COLOR_TYPE.eTCT_BASEONBALL_POINT : TEXT_COLOR_TYPE.eTCT_BASEONBALL;
		AddText( type, batter, "BASEONBALL", runs );
		if ( IsBroadCast() )
			m_TBCManager.m_SceneUI.SetBroadCast( type );

		EndPlateAppearance();
	}
	#endregion

	#region Ball in play
	/// <summary>
	/// The batted ball: a forced out or hit by the batter/pitcher stat band, else the landing
	/// point decides: an infield pop-up or grounder, or a ball to the outfield that is caught or
	/// falls for a hit.
	/// </summary>
	private void BallInPlay()
	{
		AISimulationPlayer batter = GetAttackTeam().GetCurrBatter();
		AISimulationPlayer pitcher = GetDefenseTeam().m_Pitcher;

		bool bLeftPitcher = pitcher.GetPlayerCardBaseInfo().IsLeftThrowHand();
		int band = GetStatBand( batter.GetBatterLength( bLeftPitcher ) - pitcher.GetPitcherLength() );
		float infield = GetData( AI_SIMULATION_DATA.eASD_INFIELD_RENGTH );

		if ( Roll( GetData( AI_SIMULATION_DATA.eASD_FORCEHOUT_M60TOM30_BATTER, band ) ) )
		{
			if ( band < 2 )
			{
				float roll = UnityEngine.Random.Range( 0f, 100f );
				float infieldFly = GetData( AI_SIMULATION_DATA.eASD_FORCEOUT_INFIELD_FLY );
				if ( roll < infieldFly )
				{
					InfieldFly( batter );
				}
				else if ( roll < infieldFly + GetData( AI_SIMULATION_DATA.eASD_FORCEOUT_INFIELD_GROUND ) )
				{
					float y = UnityEngine.Random.Range( GetData( AI_SIMULATION_DATA.eASD_Y_SHORT_MIN ), infield );
					GroundOut( batter, GetHitAngle( batter, true ), y );
				}
				else
				{
					float y = UnityEngine.Random.Range( infield, GetData( AI_SIMULATION_DATA.eASD_Y_MID_MAX ) );
					float x = GetHitAngle( batter, false );
					FlyOut( batter, x, GetDefenseTeam().PositionNearPlayer( GetBallPosition( x, y ) ) );
				}
			}
			else
			{
				float y = UnityEngine.Random.Range( infield, GetData( AI_SIMULATION_DATA.eASD_Y_LONG_MAX ) );
				Hit( batter, GetHitKind( band ), GetHitAngle( batter, false ), y );
			}
			return;
		}

		float distance = GetHitDistance( batter, pitcher );
		bool bInfield = distance <= infield;
		float angle = GetHitAngle( batter, bInfield );
		Vector3 pos = GetBallPosition( angle, distance );
		AISimulationTeam defense = GetDefenseTeam();

		if ( bInfield )
		{
			if ( Roll( GetData( AI_SIMULATION_DATA.eASD_INFIELD_FLY ) ) && defense.CatchPlayer( pos ) != null )
				InfieldFly( batter );
			else if ( defense.BoundCatchPlayer( pos ) != null )
				GroundOut( batter, angle, distance );
			else
				Hit( batter, 1, angle, distance );
			return;
		}

		AISimulationPlayer catcher = defense.CatchPlayer( pos );
		if ( catcher != null )
			FlyOut( batter, angle, catcher );
		else
			Hit( batter, GetHitKind( band ), angle, distance );
	}

	// 1 단타, 2 2루타, 3 3루타, 4 홈런
	private int GetHitKind( int band )
	{
		float roll = UnityEngine.Random.Range( 0f, 100f );
		float sum = 0f;
		for ( int i = 0; i < 3; ++i )
		{
			sum += GetData( AI_SIMULATION_DATA.eASD_FORCEHIT_1B_M60TOM30_BATTER, band * 3 + i );
			if ( roll < sum )
				return i + 1;
		}
		return 4;
	}

	/// <summary>
	/// Distance of the batted ball: short, mid or long by who is the better of batter and
	/// pitcher, then revised by the batter's power.
	/// </summary>
	private float GetHitDistance( AISimulationPlayer batter, AISimulationPlayer pitcher )
	{
		float diff = batter.GetBatterLength( pitcher.GetPlayerCardBaseInfo().IsLeftThrowHand() ) - pitcher.GetPitcherLength();
		// 타자 우위, 비슷함, 투수 우위
		int better = diff > 10f ? 0 : ( diff < -10f ? 2 : 1 );

		float mid = GetData( AI_SIMULATION_DATA.eASD_Y_BETTER_BATTER_MID, better * 2 );
		float shortRate = GetData( AI_SIMULATION_DATA.eASD_Y_BETTER_BATTER_MID, better * 2 + 1 );

		float roll = UnityEngine.Random.Range( 0f, 100f );
		int range = roll < shortRate ? 0 : ( roll < shortRate + mid ? 1 : 2 );
		float distance = UnityEngine.Random.Range( GetData( AI_SIMULATION_DATA.eASD_Y_SHORT_MIN, range * 2 ), GetData( AI_SIMULATION_DATA.eASD_Y_SHORT_MIN, range * 2 + 1 ) );

		int powerBand = Mathf.Clamp( ( (int)batter.BatterPower() - 40 ) / 10, 0, 5 );
		roll = UnityEngine.Random.Range( 0f, 100f );
		float sum = 0f;
		int step = 4;
		for ( int i = 0; i < 5; ++i )
		{
			sum += GetData( AI_SIMULATION_DATA.eASD_Y_REVISION_50_UNDER_MAX_DECREASE, powerBand * 5 + i );
			if ( roll < sum )
			{
				step = i;
				break;
			}
		}
		distance += UnityEngine.Random.Range( GetData( AI_SIMULATION_DATA.eASD_Y_REVISION_MAX_DECREASE_MIN, step * 2 ), GetData( AI_SIMULATION_DATA.eASD_Y_REVISION_MAX_DECREASE_MIN, step * 2 + 1 ) );

		return Mathf.Max( 1f, distance );
	}

	/// <summary>
	/// Angle of the batted ball in degrees from the line to centre field, negative toward third
	/// base: the side by the batter's contact, within the range of a pull, centre or push swing,
	/// mirrored for a left-handed batter.
	/// </summary>
	private float GetHitAngle( AISimulationPlayer batter, bool bInfield )
	{
		AISimulationPlayer pitcher = GetDefenseTeam().m_Pitcher;
		bool bLeftPitcher = pitcher.GetPlayerCardBaseInfo().IsLeftThrowHand();

		int offset = ( bInfield ? 0 : 4 ) + ( batter.GetBatterContact( bLeftPitcher ) >= GetData( AI_SIMULATION_DATA.eASD_X_CONTACT ) ? 0 : 2 );
		float right = GetData( AI_SIMULATION_DATA.eASD_X_INFIELD_CONTACT_OVER_RIGHT, offset );
		float center = GetData( AI_SIMULATION_DATA.eASD_X_INFIELD_CONTACT_OVER_RIGHT, offset + 1 );

		float roll = UnityEngine.Random.Range( 0f, 100f );
		// 0 좌측, 1 중앙, 2 우측
		int side = roll < right ? 2 : ( roll < right + center ? 1 : 0 );

		float min, max;
		switch ( UnityEngine.Random.Range( 0, 3 ) )
		{
			case 0:		// 밀어치기
				min = side == 2 ? GetData( AI_SIMULATION_DATA.eASD_X_PUSH_RIGHT_MIN ) : GetData( AI_SIMULATION_DATA.eASD_X_PUSH_LEFT_MIN, side * 2 );
				max = side == 2 ? 45f : GetData( AI_SIMULATION_DATA.eASD_X_PUSH_LEFT_MAX, side * 2 );
				break;
			case 1:		// 중앙
				min = GetData( AI_SIMULATION_DATA.eASD_X_CENTER_LEFT_MIN, side * 2 );
				max = GetData( AI_SIMULATION_DATA.eASD_X_CENTER_LEFT_MAX, side * 2 );
				break;
			default:	// 당겨치기
				min = side == 0 ? -45f : GetData( AI_SIMULATION_DATA.eASD_X_PULL_CENTER_MIN, ( side - 1 ) * 2 );
				max = side == 0 ? GetData( AI_SIMULATION_DATA.eASD_X_PULL_LEFT_MAX ) : GetData( AI_SIMULATION_DATA.eASD_X_PULL_CENTER_MAX, ( side - 1 ) * 2 );
				break;
		}

		float angle = UnityEngine.Random.Range( min, max );

		BPLAYER_HAND hand = batter.GetPlayerCardBaseInfo().GetHand();
		bool bLeftHitter = hand == BPLAYER_HAND.eBPH_RTLH || hand == BPLAYER_HAND.eBPH_LTLH ||
						   ( ( hand == BPLAYER_HAND.eBPH_RTBH || hand == BPLAYER_HAND.eBPH_LTBH ) && !bLeftPitcher );
		return bLeftHitter ? -angle : angle;
	}

	/// <summary>
	/// The landing point on the field of the fielding team: from its catcher, toward its pitcher
	/// turned by the angle.
	/// </summary>
	private Vector3 GetBallPosition( float angle, float distance )
	{
		AISimulationTeam defense = GetDefenseTeam();
		Vector3 home = Vector3.zero;
		Vector3 forward = Vector3.forward;

		AISimulationPlayer catcher = defense.GetDefensePlayer( BPLAYER_DEF_POSITION.eBPDP_CATCHER );
		if ( catcher != null )
		{
			Vector3 mound = defense.m_Pitcher.m_DefensePosition - catcher.m_DefensePosition;
			mound.y = 0f;
			if ( mound.magnitude > 0.01f )
			{
				home = catcher.m_DefensePosition;
				forward = mound.normalized;
			}
		}

		return home + Quaternion.AngleAxis( angle, Vector3.up ) * forward * distance;
	}

	private void InfieldFly( AISimulationPlayer batter )
	{
		batter.AddBatterBat();

		int[] dest = NewDest();
		KeepRunners( dest );
		dest[3] = -1;
		ApplyPlay( dest, false, false );

		AddText( TEXT_COLOR_TYPE.eTCT_BATTER_HIT, batter, "INFIELD_FLY", 0 );
		if ( IsBroadCast() )
			m_TBCManager.m_SceneUI.SetBroadCast( TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_BATTER_INFIELD_FLY );

		EndPlateAppearance();
	}

	/// <summary>
	/// A caught fly: with fewer than two outs the runner on third tags up and scores unless he
	/// is slow and the fielder throws well, and the runner on second goes to third on a ball to
	/// right.
	/// </summary>
	private void FlyOut( AISimulationPlayer batter, float angle, AISimulationPlayer fielder )
	{
		int[] dest = NewDest();
		KeepRunners( dest );
		dest[3] = -1;

		BROADECAST_SUB_TYPE sub = BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY;
		bool bSacrifice = false;
		if ( m_OutCount < 2 )
		{
			if ( m_BaseRunner[2].m_Runner != null )
			{
				float throwStat = fielder != null ? fielder.CommonThrow() : 0f;
				if ( m_BaseRunner[2].m_Runner.GetBaseRunningStat() < GetData( AI_SIMULATION_DATA.eASD_OUTFIELD_FLY_RETOUCH_OUT_SPEED ) &&
					 throwStat > GetData( AI_SIMULATION_DATA.eASD_OUTFIELD_FLY_RETOUCH_OUT_THROW ) )
				{
					dest[2] = -1;
					m_BaseRunner[2].m_Runner.AddRunningOut();
					sub = BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_2OUT;
				}
				else
				{
					dest[2] = 3;
					bSacrifice = true;
					sub = BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_1POINT;
				}
			}

			if ( m_BaseRunner[1].m_Runner != null && dest[2] != 2 && angle > 0f )
			{
				dest[1] = 2;
				sub = bSacrifice ? BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_2RUN_1POINT : BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_1RUN;
			}
		}

		batter.AddBatterBat();
		int runs = ApplyPlay( dest, true, false );
		if ( runs > 0 )
			batter.AddBatterSFly();

		AddText( TEXT_COLOR_TYPE.eTCT_BATTER_HIT, batter, sub.ToString(), runs );
		if ( IsBroadCast() )
			m_TBCManager.m_SceneUI.SetBroadCast( TEXT_COLOR_TYPE.eTCT_BATTER_HIT, sub );

		EndPlateAppearance();
	}

	/// <summary>
	/// A fielded grounder. With two outs the batter is thrown out; otherwise the runners'
	/// speeds, where the ball went (angle) and how far (distance) decide force outs, double
	/// plays and who moves up.
	/// </summary>
	private void GroundOut( AISimulationPlayer batter, float angle, float distance )
	{
		int[] dest = NewDest();
		KeepRunners( dest );
		dest[3] = -1;

		AISimulationPlayer r1 = m_BaseRunner[0].m_Runner;
		AISimulationPlayer r2 = m_BaseRunner[1].m_Runner;
		AISimulationPlayer r3 = m_BaseRunner[2].m_Runner;

		BROADECAST_SUB_TYPE sub = BROADECAST_SUB_TYPE.eTCT_GROUND;
		bool bDoublePlay = false;

		if ( m_OutCount < 2 && r1 != null && r2 != null && r3 != null )
		{
			float batterSpeed = batter.GetBaseRunningStat();
			if ( angle >= GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_FULLBASE_2_1_DOUBLE_X_MIN ) &&
				 angle <= GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_FULLBASE_2_1_DOUBLE_X_MAX ) &&
				 batterSpeed < GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_FULLBASE_2_1_DOUBLE_SPEED ) )
			{
				dest[0] = -1; dest[1] = 2; dest[2] = 3;
				bDoublePlay = true;
				sub = BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1OUT_2RUN_1POINT;
			}
			else if ( angle <= GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_FULLBASE_3_1_DOUBLE_X_MAX ) &&
					  batterSpeed < GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_FULLBASE_3_1_DOUBLE_SPEED ) )
			{
				dest[0] = 1; dest[1] = -1; dest[2] = 3;
				bDoublePlay = true;
				sub = BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1RUN_2OUT_1POINT;
			}
			else
			{
				dest[0] = 1; dest[1] = 2; dest[2] = -1; dest[3] = 0;
				sub = BROADECAST_SUB_TYPE.eTCT_GROUND_BRUN_1RUN_2RUN_3OUT;
			}
		}
		else if ( m_OutCount < 2 && r1 != null && r2 != null )
		{
			if ( angle <= GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_1_2BASE_2_1_DOUBLE_X_MAX ) )
			{
				dest[0] = -1; dest[1] = 2;
				bDoublePlay = true;
				sub = BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1OUT_2RUN;
			}
			else
			{
				dest[0] = 1; dest[1] = 2;
				sub = BROADECAST_SUB_TYPE.eTCT_GROUND_2RUN_BOUT;
			}
		}
		else if ( m_OutCount < 2 && r1 != null && r3 != null )
		{
			if ( angle <= GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_1_3BASE_HOME_OUT_X_MAX ) &&
				 distance <= GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_1_3BASE_HOME_OUT_Y_MAX ) )
			{
				dest[0] = 1; dest[2] = -1; dest[3] = 0;
				sub = BROADECAST_SUB_TYPE.eTCT_GROUND_BRUN_1RUN_3OUT;
			}
			else
			{
				dest[0] = 1; dest[2] = 3;
				sub = BROADECAST_SUB_TYPE.eTCT_GROUND_1POINT_BOUT;
			}
		}
		else if ( m_OutCount < 2 && r2 != null && r3 != null )
		{
			if ( angle <= GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_2_3BASE_HOME_OUT_X_MAX ) &&
				 r3.GetBaseRunningStat() < GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_2_3BASE_HOME_OUT_SPEED ) )
			{
				dest[1] = 2; dest[2] = -1; dest[3] = 0;
				sub = BROADECAST_SUB_TYPE.eTCT_GROUND_BRUN_2RUN_3OUT;
			}
			else
			{
				dest[1] = 2; dest[2] = 3;
				sub = BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_2RUN_3RUN;
			}
		}
		else if ( m_OutCount < 2 && r1 != null )
		{
			if ( r1.GetBaseRunningStat() < GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_1BASE_RUNNER_OUT_RUNNER_SPEED ) )
			{
				dest[0] = -1;
				if ( batter.GetBaseRunningStat() < GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_1BASE_RUNNER_OUT_BATTER_SPEED ) )
				{
					bDoublePlay = true;
					sub = BROADECAST_SUB_TYPE.eTCT_GROUND_DOUBLE_PLAY;
				}
				else
				{
					dest[3] = 0;
					sub = BROADECAST_SUB_TYPE.eTCT_GROUND_1OUT_BRUN;
				}
			}
			else
			{
				dest[0] = 1;
				sub = BROADECAST_SUB_TYPE.eTCT_GROUND_1RUN_BOUT;
			}
		}
		else if ( m_OutCount < 2 && r2 != null )
		{
			if ( angle >= GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_2BASE_ADVANCE_X_MIN ) &&
				 r2.GetBaseRunningStat() >= GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_2BASE_ADVANCE_RUNNER_SPEED ) )
			{
				dest[1] = 2;
				sub = BROADECAST_SUB_TYPE.eTCT_GROUND_2RUN_BOUT;
			}
		}
		else if ( m_OutCount < 2 && r3 != null )
		{
			if ( angle >= GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_3BASE_ADVANCE_X_MIN ) &&
				 distance >= GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_3BASE_ADVANCE_Y_MIN ) &&
				 r3.GetBaseRunningStat() >= GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_3BASE_ADVANCE_RUNNER_SPEED ) )
			{
				dest[2] = 3;
				sub = BROADECAST_SUB_TYPE.eTCT_GROUND_1POINT_BOUT;
			}
			else if ( r3.GetBaseRunningStat() < GetData( AI_SIMULATION_DATA.eASD_INFIELD_GROUND_3BASE_RUNNER_OUT_RUNNER_SPEED ) )
			{
				dest[2] = -1; dest[3] = 0;
				sub = BROADECAST_SUB_TYPE.eTCT_GROUND_3OUT_BRUN;
			}
		}

		batter.AddBatterBat();
		if ( bDoublePlay )
			batter.AddBatterDoublePlay( GetDefenseTeam().m_Pitcher );

		int runs = ApplyPlay( dest, true, !bDoublePlay );

		AddText( TEXT_COLOR_TYPE.eTCT_BATTER_HIT, batter, sub.ToString(), runs );
		if ( IsBroadCast() )
			m_TBCManager.m_SceneUI.SetBroadCast( TEXT_COLOR_TYPE.eTCT_BATTER_HIT, sub );

		EndPlateAppearance();
	}

	/// <summary>
	/// A hit of 1 to 4 bases. Runners move as many bases as the batter; on a single a fast
	/// runner on a long ball takes one more, on a double the runner from first scores when he
	/// is fast and the fielder's throw is weak.
	/// </summary>
	private void Hit( AISimulationPlayer batter, int kind, float angle, float distance )
	{
		AISimulationTeam attack = GetAttackTeam();
		AISimulationTeam defense = GetDefenseTeam();
		AISimulationPlayer pitcher = defense.m_Pitcher;
		AISimulationPlayer fielder = defense.PositionNearPlayer( GetBallPosition( angle, distance ) );

		int[] dest = NewDest();
		for ( int i = 2; i >= 0; --i )
		{
			if ( m_BaseRunner[i].m_Runner == null )
				continue;

			int advance = kind;
			float speed = m_BaseRunner[i].m_Runner.GetBaseRunningStat();
			if ( kind == 1 && distance >= GetData( AI_SIMULATION_DATA.eASD_S_HIT_ADD_ADVANCE_Y ) &&
				 speed >= GetData( AI_SIMULATION_DATA.eASD_S_HIT_ADD_ADVANCE_SPEED ) )
				advance = 2;
			else if ( kind == 2 && speed >= GetData( AI_SIMULATION_DATA.eASD_D_HIT_ADD_ADVANCE_SPEED ) &&
					  ( fielder == null || fielder.CommonThrow() <= GetData( AI_SIMULATION_DATA.eASD_D_HIT_ADD_ADVANCE_THROW ) ) )
				advance = 3;

			// 앞 주자를 앞지르지 않는다
			int to = Mathf.Min( i + advance, 3 );
			if ( to < 3 && i < 2 && dest[i+1] != -2 && dest[i+1] <= to )
				to = dest[i+1] - 1;
			dest[i] = System.Math.Max( to, i + 1 );
		}
		dest[3] = kind - 1;

		attack.AddHit();
		switch ( kind )
		{
			case 1:	batter.AddBatter1B();	break;
			case 2:	batter.AddBatter2B();	break;
			case 3:	batter.AddBatter3B();	break;
			default:
				if ( GetRunnerCount() == 3 )
					batter.AddBatterGS();
				batter.AddBatterHR();
				break;
		}

		if ( kind == 4 )
		{
			pitcher.AddPitcherHR();
			pitcher.CalcPitcherStrength( PITCHER_ADJ_STRENGTH.ePAS_HOMERUN, 1 );
		}
		else
		{
			pitcher.AddPitcherHit();
			pitcher.CalcPitcherStrength( PITCHER_ADJ_STRENGTH.ePAS_HIT, 1 );
		}

		int runs = ApplyPlay( dest, true, true );

		BROADECAST_SUB_TYPE sub;
		switch ( kind )
		{
			case 1:		sub = (BROADECAST_SUB_TYPE)( (int)BROADECAST_SUB_TYPE.eTCT_BATTER_1HIT + Mathf.Min( runs, 2 ) );		break;
			case 2:		sub = (BROADECAST_SUB_TYPE)( (int)BROADECAST_SUB_TYPE.eTCT_BATTER_2HIT + Mathf.Min( runs, 3 ) );		break;
			case 3:		sub = (BROADECAST_SUB_TYPE)( (int)BROADECAST_SUB_TYPE.eTCT_BATTER_3HIT + Mathf.Min( runs, 3 ) );		break;
			default:	sub = (BROADECAST_SUB_TYPE)( (int)BROADECAST_SUB_TYPE.eTCT_BATTER_HOMERUN + System.Math.Max( runs - 1, 0 ) );	break;
		}

		AddText( TEXT_COLOR_TYPE.eTCT_BATTER_HIT, batter, sub.ToString(), runs );
		if ( IsBroadCast() )
			m_TBCManager.m_SceneUI.SetBroadCast( TEXT_COLOR_TYPE.eTCT_BATTER_HIT, sub );

		EndPlateAppearance();
	}
	#endregion

	#region Runners
	// 0~2 : 1,2,3루 주자, 3 : 타자.  값 -2 없음, -1 아웃, 0~2 도착 베이스, 3 득점
	private static int[] NewDest()
	{
		return new int[] { -2, -2, -2, -2 };
	}

	private void KeepRunners( int[] dest )
	{
		for ( int i = 0; i < 3; ++i )
		{
			if ( m_BaseRunner[i].m_Runner != null )
				dest[i] = i;
		}
	}

	/// <summary>
	/// Carries out a play: outs, runners to their bases, runs (none when the play makes the
	/// third out), the batter on base, and the records and broadcast runners that go with them.
	/// Returns the runs scored.
	/// </summary>
	private int ApplyPlay( int[] dest, bool bBatterPlay, bool bRBI )
	{
		AISimulationTeam attack = GetAttackTeam();
		AISimulationPlayer pitcher = GetDefenseTeam().m_Pitcher;
		AISimulationPlayer batter = attack.GetCurrBatter();
		bool bBaseOnBalls = m_PlanResult == TEXT_COLOR_TYPE.eTCT_BASEONBALL && m_BallCount == 4;

		int outs = 0;
		for ( int i = 0; i < 4; ++i )
		{
			if ( dest[i] == -1 )
				++outs;
		}
		bool bRunCount = m_OutCount + outs < 3;

		AISimulationRunner[] before = new AISimulationRunner[3];
		for ( int i = 0; i < 3; ++i )
		{
			before[i] = new AISimulationRunner();
			before[i].m_Runner = m_BaseRunner[i].m_Runner;
			before[i].m_OnBasePitcher = m_BaseRunner[i].m_OnBasePitcher;
			m_BaseRunner[i].Init();
		}

		int runs = 0;
		for ( int i = 0; i < 4; ++i )
		{
			if ( dest[i] == -2 )
				continue;

			AISimulationPlayer runner;
			AISimulationPlayer onBasePitcher;
			if ( i < 3 )
			{
				runner = before[i].m_Runner;
				onBasePitcher = before[i].m_OnBasePitcher != null ? before[i].m_OnBasePitcher : pitcher;
			}
			else
			{
				runner = batter;
				onBasePitcher = pitcher;
			}
			int from = i < 3 ? i + 1 : 0;

			if ( dest[i] == -1 )
			{
				pitcher.AddPitcherOut();
				RunnerBroadCast( 0, runner, RUNNER_STATE.OUT );
			}
			else if ( dest[i] == 3 )
			{
				if ( bRunCount )
				{
					++runs;
					runner.AddBatterR();
					onBasePitcher.AddPitcherR();
					attack.AddScore( m_Inning - 1 );
					if ( bRBI )
						batter.AddBatterRBI();
					if ( bBatterPlay && bRBI )
						m_currRBIBatter = batter;
					CheckScore( onBasePitcher );
				}
				RunnerBroadCast( 4 - from, runner, bBaseOnBalls ? RUNNER_STATE.BASEONBALL_POINT : RUNNER_STATE.POINT );
			}
			else
			{
				m_BaseRunner[dest[i]].m_Runner = runner;
				m_BaseRunner[dest[i]].m_OnBasePitcher = onBasePitcher;
				if ( dest[i] + 1 != from )
					RunnerBroadCast( dest[i] + 1 - from, runner, bBaseOnBalls ? RUNNER_STATE.BASEONBALL : RUNNER_STATE.RUN );
			}
		}

		m_OutCount = Mathf.Min( m_OutCount + outs, 3 );
		m_currRBIBatter = null;

		if ( runs > 0 && IsBroadCast() )
			m_TBCManager.m_SceneUI.UpdateScoreBoard();

		return runs;
	}

	private void RunnerBroadCast( int distance, AISimulationPlayer player, RUNNER_STATE state )
	{
		if ( IsBroadCast() )
			m_TBCManager.m_SceneUI.SetRunnerBroadCast( distance, player, state );
	}

	/// <summary>
	/// Whether the runner on first (1) or on second (2) will try to steal during this plate
	/// appearance: by his running stat against the pitcher's throw.
	/// </summary>
	private int PlanSteal( AISimulationPlayer pitcher )
	{
		if ( m_OutCount >= 3 )
			return 0;

		float throwStat = pitcher.GetSBThrowStat();

		if ( m_BaseRunner[0].m_Runner != null && m_BaseRunner[1].m_Runner == null &&
			 throwStat <= GetData( AI_SIMULATION_DATA.eASD_SB_2_PICTHERLIMIT ) )
		{
			float run = m_BaseRunner[0].m_Runner.GetBaseRunningStat();
			for ( int i = 0; i < 5; ++i )
			{
				if ( run >= GetData( AI_SIMULATION_DATA.eASD_SB_2_RUNLIMIT_1, i * 2 ) )
					return Roll( GetData( AI_SIMULATION_DATA.eASD_SB_2_RUNLIMIT_PER_1, i * 2 ) ) ? 1 : 0;
			}
		}
		else if ( m_BaseRunner[1].m_Runner != null && m_BaseRunner[2].m_Runner == null &&
				  m_BaseRunner[1].m_Runner.GetBaseRunningStat() >= GetData( AI_SIMULATION_DATA.eASD_SB_3_RUNLIMIT ) &&
				  throwStat <= GetData( AI_SIMULATION_DATA.eASD_SB_3_PICTHERLIMIT ) )
		{
			return Roll( GetData( AI_SIMULATION_DATA.eASD_SB_3_TRY_PER ) ) ? 2 : 0;
		}

		return 0;
	}

	/// <summary>
	/// The steal of second (1) or third (2): safe by the success table of running stat against
	/// the pitcher's throw, else caught.
	/// </summary>
	private void Steal( int index )
	{
		AISimulationRunner from = m_BaseRunner[index - 1];
		if ( from.m_Runner == null || m_BaseRunner[index].m_Runner != null )
			return;

		AISimulationPlayer runner = from.m_Runner;
		float throwStat = GetDefenseTeam().m_Pitcher.GetSBThrowStat();
		float run = runner.GetBaseRunningStat();

		AI_SIMULATION_DATA table = index == 1 ? AI_SIMULATION_DATA.eASD_SB_2_SUCCESS_PER_NORMAL : AI_SIMULATION_DATA.eASD_SB_3_SUCCESS_PER_NORMAL;
		float success = GetData( table );
		for ( int i = 0; i < 5; ++i )
		{
			if ( run >= GetData( table, 1 + i * 3 ) && throwStat <= GetData( table, 2 + i * 3 ) )
			{
				success = GetData( table, 3 + i * 3 );
				break;
			}
		}

		runner.AddBatterTrySB();
		TEXT_COLOR_TYPE color;
		if ( Roll( success ) )
		{
			runner.AddBatterSB();
			m_BaseRunner[index].m_Runner = runner;
			m_BaseRunner[index].m_OnBasePitcher = from.m_OnBasePitcher;
			from.Init();
			color = TEXT_COLOR_TYPE.eTCT_STEAL_SAFE;
		}
		else
		{
			runner.AddRunningOut();
			GetDefenseTeam().m_Pitcher.AddPitcherOut();
			from.Init();
			++m_OutCount;
			color = TEXT_COLOR_TYPE.eTCT_STEAL_OUT;
		}

		AddText( color, runner, color == TEXT_COLOR_TYPE.eTCT_STEAL_SAFE ? "STEAL_SAFE" : "STEAL_OUT", 0 );
		if ( IsBroadCast() )
			m_TBCManager.m_SceneUI.SetBroudCastSteal( index, runner, color );

		if ( color == TEXT_COLOR_TYPE.eTCT_STEAL_OUT )
			CheckOutCount();

		if ( m_OutCount >= 3 )
		{
			// 타자는 다음 이닝에 다시 선다
			m_BallCount = 0;
			m_StrikeCount = 0;
			m_turn = true;
			EndHalfInning();
		}
	}
	#endregion

	#region Inning
	private void EndPlateAppearance()
	{
		AISimulationTeam attack = GetAttackTeam();
		GetDefenseTeam().m_Pitcher.AddPitchingOpponentCount();
		CheckOutCount();

		attack.AddNextLineUp();
		m_BallCount = 0;
		m_StrikeCount = 0;
		m_turn = true;

		if ( m_OutCount >= 3 )
		{
			EndHalfInning();
		}
		else if ( IsGameEndCheck() )
		{
			GameEnd();
		}
	}

	private void EndHalfInning()
	{
		AddText( TEXT_COLOR_TYPE.INNING_END, null, "INNING_END", 0 );
		if ( IsBroadCast() )
		{
			m_TBCManager.m_SceneUI.SetBroadCast( TEXT_COLOR_TYPE.INNING_END );
			m_TBCManager.m_SceneUI.UpdateScoreBoard();
		}

		if ( IsGameEndCheck() )
		{
			GameEnd();
			return;
		}

		if ( m_InningType == INNING_TYPE.eIT_TOP )
		{
			m_InningType = INNING_TYPE.eIT_BOTTOM;
		}
		else
		{
			m_InningType = INNING_TYPE.eIT_TOP;
			++m_Inning;
		}

		m_OutCount = 0;
		m_BallCount = 0;
		m_StrikeCount = 0;
		for ( int i = 0; i < 3; ++i )
			m_BaseRunner[i].Init();

		m_bInningStart = true;
		if ( IsBroadCast() )
			m_TBCManager.m_SceneUI.ActiveFocusHomeTeam();
	}

	private void GameEnd()
	{
		m_bGameEnd = true;
		AddText( TEXT_COLOR_TYPE.eTCT_END, null, "END", 0 );
		if ( IsBroadCast() )
			m_TBCManager.m_SceneUI.SetBroadCast( TEXT_COLOR_TYPE.eTCT_END );
	}
	#endregion

	#region Pitcher decision
	/// <summary>
	/// After outs: the pitcher who holds a lead long enough (15 outs for a starter, one for a
	/// reliever) takes the win, or a hold when his team already has the winner.
	/// </summary>
	private void CheckOutCount()
	{
		int defense = m_InningType == INNING_TYPE.eIT_TOP ? 1 : 0;
		CheckDecision( m_Team[defense], m_Team[defense].m_Score - m_Team[1 - defense].m_Score );
	}

	/// <summary>
	/// After a run: a tie clears the decisions and the tying runner's pitcher blows his hold; a
	/// lead charges the loss to the pitcher who put the runner on, and the batting team's
	/// pitcher may take the win.
	/// </summary>
	private void CheckScore( AISimulationPlayer runPitcher )
	{
		AISimulationTeam attack = GetAttackTeam();
		AISimulationTeam defense = GetDefenseTeam();
		int lead = attack.m_Score - defense.m_Score;

		if ( lead == 0 )
		{
			m_winPitcher.Clear();
			m_losePitcher.Clear();
			if ( runPitcher.m_HoldConditionOutCount > 0 )
				runPitcher.AddPitchingBS();
			RemoveHold( runPitcher );
			RemoveHold( defense.m_Pitcher );
			m_winningHitBatter.Clear();
			return;
		}

		if ( lead > 0 )
		{
			if ( m_losePitcher.m_PlayerUID == 0 || m_losePitcher.m_TeamUID != runPitcher.GetPlayerCardInfo().GetTeamID() )
				m_losePitcher.SetPlayer( runPitcher );

			if ( m_winningHitBatter.m_PlayerUID == 0 && m_currRBIBatter != null )
				m_winningHitBatter.SetPlayer( m_currRBIBatter );
		}

		CheckDecision( attack, lead );
	}

	private void CheckDecision( AISimulationTeam team, int lead )
	{
		AISimulationPlayer pitcher = team.m_Pitcher;
		if ( lead <= 0 || m_winPitcher.IsPlayer( pitcher ) )
			return;

		int outs = pitcher.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.OUTS );
		if ( pitcher.GetPlayerCardInfo().GetCardID() == team.m_StartPitcher )
		{
			if ( outs >= 15 )
				m_winPitcher.SetPlayer( pitcher );
		}
		else if ( outs >= 1 )
		{
			if ( m_winPitcher.m_PlayerUID == 0 || m_winPitcher.m_TeamUID != pitcher.GetPlayerCardInfo().GetTeamID() )
			{
				m_winPitcher.SetPlayer( pitcher );
			}
			else if ( pitcher.m_HoldConditionOutCount > 0 && outs >= pitcher.m_HoldConditionOutCount && !IsHold( pitcher ) )
			{
				SimulPlayerInfo hold = new SimulPlayerInfo();
				hold.SetPlayer( pitcher );
				m_holdPitcher.Add( hold );
			}
		}
	}

	private bool IsHold( AISimulationPlayer pitcher )
	{
		for ( int i = 0; i < m_holdPitcher.Count; ++i )
		{
			if ( m_holdPitcher[i].IsPlayer( pitcher ) )
				return true;
		}
		return false;
	}

	private void RemoveHold( AISimulationPlayer pitcher )
	{
		m_holdPitcher.RemoveAll( hold => hold.IsPlayer( pitcher ) );
	}

	/// <summary>
	/// Outs a reliever must get for a hold, from the lead when he comes in: one while the tying
	/// run is on base or at bat, three for a lead up to three, else nine.
	/// </summary>
	private int GetHoldConditionOutCount( int lead )
	{
		if ( lead <= 0 )
			return 0;
		if ( GetRunnerCount() + 2 >= lead )
			return 1;
		if ( lead <= 3 )
			return 3;
		return 9;
	}
	#endregion

	#region Player change
	/// <summary>
	/// The fielding team's bullpen: a starter goes after too many runs or when tired, a reliever
	/// too (unless he is saving a close lead late), and the late innings bring the set-up man
	/// and the closer.
	/// </summary>
	private bool PitcherChange( int defense )
	{
		AISimulationTeam team = m_Team[defense];
		AISimulationPlayer curr = team.m_Pitcher;
		int lead = team.m_Score - m_Team[1 - defense].m_Score;
		float staminaRate = GetData( AI_SIMULATION_DATA.eASD_PITCHER_CHANGE_STAMINA ) / 100.0f;
		int runs = curr.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.P_RUNS );

		bool bStarterChange = false;
		bool bReliefChange = false;

		if ( curr.GetPlayerCardInfo().GetCardID() == team.m_StartPitcher )
		{
			if ( runs >= GlobalData.GetLevelManager().m_AISimulationData.GetDataInt( AI_SIMULATION_DATA.eASD_SPITCHER_CHANGE_RUN ) ||
				 curr.GetPlayerCardInfo().GetCurrentStaminaRate() <= staminaRate )
				bStarterChange = true;

			if ( !bStarterChange )
				return false;
		}
		else
		{
			bool bSave = !( m_Inning >= 6 && ( ( lead > 0 && lead <= 3 ) || m_Inning >= 11 ) );
			if ( bSave )
			{
				if ( runs >= GlobalData.GetLevelManager().m_AISimulationData.GetDataInt( AI_SIMULATION_DATA.eASD_RPITCHER_CHANGE_RUN ) ||
					 curr.GetPlayerCardInfo().GetCurrentStaminaRate() <= staminaRate )
					bReliefChange = true;
			}
		}

		if ( bReliefChange || bStarterChange )
		{
			if ( bReliefChange && UnityEngine.Random.Range( 0, 4 ) == 0 )
				return false;

			if ( ( m_Inning <= 5 && lead > 0 ) || ( m_Inning == 10 && lead == 0 ) || lead > 3 )
			{
				if ( ChangePitcher( defense, BPLAYER_RP_SLOT.eBRPS_RP1 ) )
					return true;
			}
			if ( lead <= 0 && lead >= -2 )
			{
				if ( ChangePitcher( defense, BPLAYER_RP_SLOT.eBRPS_RP3 ) )
					return true;
			}
			if ( lead <= -3 )
			{
				if ( ChangePitcher( defense, BPLAYER_RP_SLOT.eBRPS_LRP ) )
					return true;
			}
		}

		if ( !bReliefChange || bStarterChange )
		{
			if ( m_Inning >= 9 && lead > 0 && ( 3 - m_OutCount ) >= GetHoldConditionOutCount( lead ) &&
				 curr.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_CLOSER )
			{
				if ( ChangePitcher( defense, BPLAYER_RP_SLOT.eBRPS_CLOSER ) )
					return true;
			}

			BPLAYER_RP_SLOT slot = BPLAYER_RP_SLOT.eBRPS_START;
			if ( ( m_Inning == 8 && lead > 0 && lead <= 3 ) || ( m_Inning == 12 && lead == 0 ) )
				slot = BPLAYER_RP_SLOT.eBRPS_SETTUP;
			else if ( ( ( m_Inning == 6 || m_Inning == 7 ) && lead > 0 && lead <= 3 ) || ( m_Inning == 11 && lead == 0 ) )
				slot = BPLAYER_RP_SLOT.eBRPS_RP2;

			if ( slot != BPLAYER_RP_SLOT.eBRPS_START && curr.m_ReliefSlot != slot )
				return ChangePitcher( defense, slot );
		}

		return false;
	}

	/// <summary>
	/// Brings in the team's pitcher for the slot (or a rested one), as the NL rule does when the
	/// pitcher's place in the batting order was taken.
	/// </summary>
	public void ForceChangePitcher( int team )
	{
		ChangePitcher( team, BPLAYER_RP_SLOT.eBRPS_RP1 );
	}

	private bool ChangePitcher( int defense, BPLAYER_RP_SLOT slot )
	{
		AISimulationTeam team = m_Team[defense];
		if ( !team.ChangePitcher( slot ) )
			return false;

		AISimulationPlayer pitcher = team.m_Pitcher;
		pitcher.m_ReliefSlot = slot;
		pitcher.m_HoldConditionOutCount = GetHoldConditionOutCount( team.m_Score - m_Team[1 - defense].m_Score );

		AddText( TEXT_COLOR_TYPE.eTCT_CHANGE_PITCHER, pitcher, "CHANGE_PITCHER", 0 );
		if ( IsBroadCast() )
		{
			m_TBCManager.m_SceneUI.SetBroadCast( TEXT_COLOR_TYPE.eTCT_CHANGE_PITCHER );
			m_TBCManager.SetPitcherInfo( pitcher );
			m_TBCManager.m_SceneUI.SetLineUp();
		}
		return true;
	}

	/// <summary>
	/// A pinch hitter from the batting change inning on, with runners in scoring position or,
	/// from the eighth, for a batter who already has a hit.
	/// </summary>
	private void BatterChange()
	{
		if ( m_Inning < GetData( AI_SIMULATION_DATA.eASD_BATTER_CHANGE_INNING ) )
			return;

		AISimulationTeam attack = GetAttackTeam();
		bool bScoringPosition = m_BaseRunner[1].m_Runner != null || m_BaseRunner[2].m_Runner != null;
		if ( !bScoringPosition && !( m_Inning >= 8 && attack.GetCurrBatter().GetPlayerCardInfo().GetTodayRecord().GetHits() > 0 ) )
			return;

		if ( !attack.ChangeBatter( GetDefenseTeam().m_Pitcher.GetPlayerCardBaseInfo().IsLeftThrowHand() ) )
			return;

		AddText( TEXT_COLOR_TYPE.eTCT_CHANGE_BATTER, attack.GetCurrBatter(), "CHANGE_BATTER", 0 );
		if ( IsBroadCast() )
		{
			m_TBCManager.m_SceneUI.SetBroadCast( TEXT_COLOR_TYPE.eTCT_CHANGE_BATTER );
			m_TBCManager.m_SceneUI.SetLineUp();
		}
	}
	#endregion
}
