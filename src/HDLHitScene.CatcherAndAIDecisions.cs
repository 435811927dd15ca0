/*
 * Starts each pitch and makes the computer-controlled choices around it. StartThrowMotion readies
 * the runners, builds the ball path, picks the catcher's receiving animation from where the ball
 * crosses, sets the AI batter's auto-tracking aim and plays the pitcher's throw motion. The bunt
 * decision is a chain of three checks run by CalcAIBuntProcess. Its result is kept in
 * m_bAIProcessBunt, which StartThrowMotion reads when it decides whether to start the AI bunt.
 * Other helpers set the AI swing timing, sort the swing into four cases, flag a dead ball from the
 * ball path and choose a runner for the pitcher to hold.
 */
using System;
using UnityEngine;

public partial class HDLHitScene : ClassObject
{
	/// <summary>
	/// Turns a ball position into a column index and a row index, each -1, 0, 1, 2 or 3, measured
	/// from the zone centre. GetCatcherMotionNo turns that pair into a motion number. The matching
	/// catch animation plays now, and its follow-up motion is stored in m_CurCatcherMotion.
	/// </summary>
	public void SetCatcherMotion(Vector3 Pos)
	{
		float fWidth = LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_XWIDTH );
		float fHeight = LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YHEIGHT );
		float fLength = LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YWIDTH );
		
		// The centre x is 0 and the centre height is fHeight + fLength * 0.5. Assigning the
		// Vector3 to a Vector2 drops z, which is never used here.
		Vector2 v3Pos = new Vector3( 0, fHeight + fLength * 0.5f );
		
		// Both extents are widened by 40% before being cut into thirds, so every band is measured
		// against the enlarged zone. The height is left unscaled.
		fWidth *= 1.4f;
		fLength *= 1.4f;
		
		
		float fWidthThird = fWidth / 3.0f;
		float fLengthThird = fLength / 3.0f;
		
		float fX = Pos.x + (fWidth * 0.5f);
		int iLineIndex = 0;
		int iHeightIndex = 0;
		
		// Worked example: a configured width of 0.5 becomes 0.7, so a third is about 0.233 and
		// half a third is about 0.117. With a gap of 0.2 the outer threshold is 0.28. Then Pos.x =
		// 0.1 gives 1, 0.15 gives 2 and 0.3 gives 3. On the left, -0.1 gives 1, -0.15 gives 0 and
		// -0.3 gives -1. Index 1 covers a band on both sides of the centre.
		float fOffset = Pos.x - v3Pos.x;
		
		if( fOffset > 0 )
		{
			if( fOffset > fWidthThird * ( 1.0f + LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_XWIDTH_GAP ) ) )
			{
				iLineIndex = 3;
			}
			else if( fOffset > fWidthThird * 0.5f )
			{
				iLineIndex = 2;	
			}
			else
			{
				iLineIndex = 1;	
			}
		}
		else
		{
			if( Utility.FABS( fOffset ) > fWidthThird * ( 1.0f + LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_XWIDTH_GAP ) ) )
			{
				iLineIndex = -1;
			}
			else if( Utility.FABS( fOffset ) > fWidthThird * 0.5f )
			{
				iLineIndex = 0;	
			}
			else
			{
				iLineIndex = 1;	
			}
		}
		
		// The vertical index follows the same rules, using the scaled length thirds and the Y gap
		// setting instead.
		fOffset = Pos.y - v3Pos.y;
		
		if( fOffset > 0 )
		{
			if( fOffset > fLengthThird * ( 1.0f + LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YWIDTH_GAP ) ) )
			{
				iHeightIndex = 3;
			}
			else if( fOffset > fLengthThird * 0.5f )
			{
				iHeightIndex = 2;	
			}
			else
			{
				iHeightIndex = 1;	
			}
		}
		else		
		{
			if( Utility.FABS( fOffset ) > fLengthThird * ( 1.0f + LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YWIDTH_GAP ) ) )
			{
				iHeightIndex = -1;
			}
			else if( Utility.FABS( fOffset ) > fLengthThird * 0.5f )
			{
				iHeightIndex = 0;	
			}
			else
			{
				iHeightIndex = 1;	
			}
		}
		
		int iMotionNo = GetCatcherMotionNo( iLineIndex, iHeightIndex );
		
		// Motions 1 to 9 each play their own _CA animation. Motions 10 to 17 reuse the _CA
		// animations of 1 to 4 and 6 to 9 but store their own _DE motion. Any other number plays
		// nothing and leaves m_CurCatcherMotion as it was.
		switch( iMotionNo )
		{
			case 1:
				m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH1_CA );
				m_CurCatcherMotion = PLAYER_MOTION_TYPE.ePMT_C_CATCH1_DE;
				break;
			case 2:
				m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH2_CA );
				m_CurCatcherMotion = PLAYER_MOTION_TYPE.ePMT_C_CATCH2_DE;
				break;
			case 3:
				m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH3_CA );
				m_CurCatcherMotion = PLAYER_MOTION_TYPE.ePMT_C_CATCH3_DE;
				break;
			case 4:
				m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH4_CA );
				m_CurCatcherMotion = PLAYER_MOTION_TYPE.ePMT_C_CATCH4_DE;
				break;
			case 5:
				m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH5_CA );
				m_CurCatcherMotion = PLAYER_MOTION_TYPE.ePMT_C_CATCH5_DE;
				break;
			case 6:
				m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH6_CA );
				m_CurCatcherMotion = PLAYER_MOTION_TYPE.ePMT_C_CATCH6_DE;
				break;
			case 7:
				m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH7_CA );
				m_CurCatcherMotion = PLAYER_MOTION_TYPE.ePMT_C_CATCH7_DE;
				break;
			case 8:
				m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH8_CA );
				m_CurCatcherMotion = PLAYER_MOTION_TYPE.ePMT_C_CATCH8_DE;
				break;
			case 9:
				m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH9_CA );
				m_CurCatcherMotion = PLAYER_MOTION_TYPE.ePMT_C_CATCH9_DE;
				break;
			case 10:
				m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH1_CA );
				m_CurCatcherMotion = PLAYER_MOTION_TYPE.ePMT_C_CATCH10_DE;
				break;
			case 11:
				m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH2_CA );
				m_CurCatcherMotion = PLAYER_MOTION_TYPE.ePMT_C_CATCH11_DE;
				break;
			case 12:
				m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH3_CA );
				m_CurCatcherMotion = PLAYER_MOTION_TYPE.ePMT_C_CATCH12_DE;
				break;
			case 13:
				m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH4_CA );
				m_CurCatcherMotion = PLAYER_MOTION_TYPE.ePMT_C_CATCH13_DE;
				break;
			case 14:
				m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH6_CA );
				m_CurCatcherMotion = PLAYER_MOTION_TYPE.ePMT_C_CATCH14_DE;
				break;
			case 15:
				m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH7_CA );
				m_CurCatcherMotion = PLAYER_MOTION_TYPE.ePMT_C_CATCH15_DE;
				break;
			case 16:
				m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH8_CA );
				m_CurCatcherMotion = PLAYER_MOTION_TYPE.ePMT_C_CATCH16_DE;
				break;
			case 17:
				m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH9_CA );
				m_CurCatcherMotion = PLAYER_MOTION_TYPE.ePMT_C_CATCH17_DE;
				break;

		}
	}
	
	/// <summary>
	/// First bunt gate, a list of vetoes. It rejects empty bases, two or more strikes or outs, a
	/// batter in lineup slots 3 to 5, innings up to 5, a score gap of 3 or more, and a pitcher
	/// graded below the batter. Example: inning 7, score 3–2, a runner on first, one strike and the
	/// eighth batter against an equal-grade pitcher passes.
	/// </summary>
	bool CalcAIBuntPossible1()
	{
		AIPlayerManager pPlayerManager = m_HDLSceneManager.GetAIPlayerManager();
		
		if( pPlayerManager.m_BaseRunnerManager.IsEmptyBaseRunner() )
		{
			return false;
		}
		
		if( m_HDLSceneManager.GetStrikeCount() >= 2 )
		{
			return false;
		}
		
		if( m_HDLSceneManager.GetOutCount() >= 2 )
		{
			return false;
		}
		
		int nBatterLineUpNo = pPlayerManager.m_AttackTeam.GetBatterCurrLineUP( m_PlayerBatter );
		if( nBatterLineUpNo >= 3 && nBatterLineUpNo <= 5 )
		{
			return false;
		}
		
		if( m_HDLSceneManager.GetInning() <= 5 )
		{
			return false;
		}
		
		int nPointDiff = Utility.ABS( m_HDLSceneManager.m_HomeTeamPoint - m_HDLSceneManager.m_AwayTeamPoint );
		
		if( nPointDiff >= 3 )
		{
			return false;
		}
		
		if( m_PlayerPitcher.GetCardBaseInfo().GetGrade() < m_PlayerBatter.GetCardBaseInfo().GetGrade() )
		{
			return false;
		}	
		
		return true;
	}
	
	/// <summary>
	/// Second bunt gate. Any one of three conditions makes it true, and nothing resets it to false.
	/// The conditions are a pitcher grade at least 4 above the batter, a batter average of 60 or
	/// less, or an average up to 80 in a close late game with runners on.
	/// </summary>
	bool CalcAIBuntPossible2()
	{
		bool bResult = false;
		
		if( m_PlayerPitcher.GetCardBaseInfo().GetGrade() - m_PlayerBatter.GetCardBaseInfo().GetGrade() >= 4 )
		{
			bResult = true;
		}
		
		float power = 0f;
		
		// When IsLeftDepender is true, the batter's right-side contact is used; otherwise the
		// left-side contact is used.
		if( m_PlayerPitcher.IsLeftDepender() )
		{
			power = m_PlayerBatter.m_AIPlayerData.BatterContactR(true);
		}
		else
		{
			power = m_PlayerBatter.m_AIPlayerData.BatterContactL(true);
		}
		
		float power2 = m_PlayerBatter.m_AIPlayerData.BatterPower(true);
		// Example: contact 70 and power 50 average to 60, which passes at 60 or below. An average
		// of 75 passes only in inning 6 or later, with a score gap of at most 1 and at least one
		// runner.
		float fAveragePower = ( power + power2 ) * 0.5f;
		
		if( fAveragePower <= 60.0f )
		{
			bResult = true;
		}
		
		if( fAveragePower <= 80.0f )
		{
			if( m_HDLSceneManager.GetInning() >= 6 )
			{
				int nPointDiff = Utility.ABS( m_HDLSceneManager.m_HomeTeamPoint - m_HDLSceneManager.m_AwayTeamPoint );
		
				if( nPointDiff <= 1 )
				{
					if( m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.GetBaseRunnerCount() >= 1 )
					{
						bResult = true;
					}
				}
			}
		}
		
		return bResult;
	}
	
	/// <summary>
	/// Rolls the actual bunt against a percentage from the global constant table. The key combines
	/// the score-gap group (2 or more gives BCase2, otherwise BCase1), the out count (0 or 1) and
	/// which bases are occupied. Empty bases, or any out count other than 0 or 1, fall through to
	/// false. Called after CalcAIBuntPossible1, the gap is below 3, so BCase2 means a gap of
	/// exactly 2.
	/// </summary>
	bool CalcActiveBunt()
	{
		AIPlayerManager pPlayerManager = m_HDLSceneManager.GetAIPlayerManager();
		// Index 0 holds first base, 1 holds second and 2 holds third.
		bool[] nBaseStatus = new bool[3];
		
		nBaseStatus[0] = pPlayerManager.m_BaseRunnerManager.CheckRunnerInBase( AIBASE_PLAYER_ROLE.eABPR_1STBASE );
		nBaseStatus[1] = pPlayerManager.m_BaseRunnerManager.CheckRunnerInBase( AIBASE_PLAYER_ROLE.eABPR_2STBASE );
		nBaseStatus[2] = pPlayerManager.m_BaseRunnerManager.CheckRunnerInBase( AIBASE_PLAYER_ROLE.eABPR_3STBASE );
		
		int nPointDiff = m_HDLSceneManager.m_HomeTeamPoint - m_HDLSceneManager.m_AwayTeamPoint;	
		// Takes the absolute value in place, the same result as Utility.ABS elsewhere in this
		// class.
		nPointDiff = nPointDiff >= 0 ? nPointDiff : -nPointDiff;
		
		if( nPointDiff >= 2 )
		{
			if( m_HDLSceneManager.GetOutCount() == 0 )
			{
				if( nBaseStatus[0] && !nBaseStatus[1] && !nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_0Out1B ) );
				}
				else if( !nBaseStatus[0] && nBaseStatus[1] && !nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_0Out2B ) );
				}
				else if( !nBaseStatus[0] && !nBaseStatus[1] && nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_0Out3B ) );
				}
				else if( nBaseStatus[0] && nBaseStatus[1] && !nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_0Out12B ) );
				}
				else if( nBaseStatus[0] && !nBaseStatus[1] && nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_0Out13B ) );
				}
				else if( !nBaseStatus[0] && nBaseStatus[1] && nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_0Out23B ) );
				}
				else if( nBaseStatus[0] && nBaseStatus[1] && nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_0Out123B ) );
				}
			}
			else if( m_HDLSceneManager.GetOutCount() == 1 )
			{
				if( nBaseStatus[0] && !nBaseStatus[1] && !nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_1Out1B ) );
				}
				else if( !nBaseStatus[0] && nBaseStatus[1] && !nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_1Out2B ) );
				}
				else if( !nBaseStatus[0] && !nBaseStatus[1] && nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_1Out3B ) );
				}
				else if( nBaseStatus[0] && nBaseStatus[1] && !nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_1Out12B ) );
				}
				else if( nBaseStatus[0] && !nBaseStatus[1] && nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_1Out13B ) );
				}
				else if( !nBaseStatus[0] && nBaseStatus[1] && nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_1Out23B ) );
				}
				else if( nBaseStatus[0] && nBaseStatus[1] && nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_1Out123B ) );
				}
			}	
		}
		else
		{
			if( m_HDLSceneManager.GetOutCount() == 0 )
			{
				if( nBaseStatus[0] && !nBaseStatus[1] && !nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_0Out1B ) );
				}
				else if( !nBaseStatus[0] && nBaseStatus[1] && !nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_0Out2B ) );
				}
				else if( !nBaseStatus[0] && !nBaseStatus[1] && nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_0Out3B ) );
				}
				else if( nBaseStatus[0] && nBaseStatus[1] && !nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_0Out12B ) );
				}
				else if( nBaseStatus[0] && !nBaseStatus[1] && nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_0Out13B ) );
				}
				else if( !nBaseStatus[0] && nBaseStatus[1] && nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_0Out23B ) );
				}
				else if( nBaseStatus[0] && nBaseStatus[1] && nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_0Out123B ) );
				}
			}
			else if( m_HDLSceneManager.GetOutCount() == 1 )
			{
				if( nBaseStatus[0] && !nBaseStatus[1] && !nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_1Out1B ) );
				}
				else if( !nBaseStatus[0] && nBaseStatus[1] && !nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_1Out2B ) );
				}
				else if( !nBaseStatus[0] && !nBaseStatus[1] && nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_1Out3B ) );
				}
				else if( nBaseStatus[0] && nBaseStatus[1] && !nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_1Out12B ) );
				}
				else if( nBaseStatus[0] && !nBaseStatus[1] && nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_1Out13B ) );
				}
				else if( !nBaseStatus[0] && nBaseStatus[1] && nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_1Out23B ) );
				}
				else if( nBaseStatus[0] && nBaseStatus[1] && nBaseStatus[2] )
				{
					return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_1Out123B ) );
				}
			}	
		}

		return false;
	}
	
	/// <summary>
	/// Sets up the AI batter's auto-tracking. The speed comes from batter contact against the
	/// pitcher's throwing hand. Tracking starts at the zone centre, the same centre that
	/// SetCatcherMotion uses. The target is the pitch end position, m_PitchFinalPos, plus a random
	/// error whose size depends on the release quality.
	/// </summary>
	void CalcAIAutoTracking()
	{
		float fWidth = LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YWIDTH );
		float fHeight = LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YHEIGHT );
		
		float fMyAbilityValue = 0;
		
		// A left-hand thrower pairs with BatterContactL here.
		if( m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand() )
		{
			fMyAbilityValue = m_PlayerBatter.m_AIPlayerData.BatterContactL( true );
		}
		else
		{
			fMyAbilityValue = m_PlayerBatter.m_AIPlayerData.BatterContactR( true );
		}
		
		m_fAutoTrackingSpeed = GameRule.GetAutoTrackingSpeed( fMyAbilityValue );
		
		m_AutoTrackingStartPos = new Vector3( 0.0f, fHeight + fWidth * 0.5f, 0.0f );
		m_AutoTrackingCurrPos = m_AutoTrackingStartPos;
		
		// If the release matches none of the four cases, fMaxFocus stays 0 and the target is
		// exactly m_PitchFinalPos.
		float fMaxFocus = 0;
		
		switch( GetCurPitchRelease() )
		{
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:
			fMaxFocus = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfHit_Focus_BAD );
			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
			fMaxFocus = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfHit_Focus_NORMAL );
			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
			fMaxFocus = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfHit_Focus_GOOD );
			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
			fMaxFocus = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfHit_Focus_PERFECT );
			break;
		}
		
		// Random.Range(0, 2m) - m gives a value in [-m, m] on each axis. With fMaxFocus 0.1, each
		// offset lies between -0.1 and 0.1.
		float fMyOffsetX = UnityEngine.Random.Range( 0.0f, fMaxFocus * 2.0f ) - fMaxFocus;
		float fMyOffsetY = UnityEngine.Random.Range( 0.0f, fMaxFocus * 2.0f ) - fMaxFocus;
		
		Vector3 v3Target = new Vector3( fMyOffsetX, fMyOffsetY, 0 );
		
		m_AutoTrackingTargetPos = m_PitchFinalPos + v3Target;
	}
	
	/// <summary>
	/// Returns the base of the runner to hold only when a target exists and CalcExecuteAIRunnerHold
	/// agrees. Otherwise it returns eABPR_NONE, while aiRunner keeps whatever FindRunnerHoldTarget
	/// wrote.
	/// </summary>
	AIBASE_PLAYER_ROLE CalcAIPitcherRunnerHold( out AIPlayer aiRunner )
	{
		AIPlayerManager pPlayerManager = m_HDLSceneManager.GetAIPlayerManager();
		AIBASE_PLAYER_ROLE dwRunnerPos = pPlayerManager.FindRunnerHoldTarget( out aiRunner );
		
		if( dwRunnerPos != AIBASE_PLAYER_ROLE.eABPR_NONE )
		{
			if( pPlayerManager.CalcExecuteAIRunnerHold( aiRunner ) )
			{
				return dwRunnerPos;
			}
		}
		
		return AIBASE_PLAYER_ROLE.eABPR_NONE;
	}
	
	void AIBuildBall()
	{
		AIBuildAndCalcBall();
	}
	
	/// <summary>
	/// The flag is cleared first so that a true from an earlier pitch cannot carry over. The checks
	/// are nested, so CalcActiveBunt's random roll happens only after both gates pass.
	/// </summary>
	void CalcAIBuntProcess()
	{
		m_bAIProcessBunt = false;
		
		if( CalcAIBuntPossible1() )
		{
			if( CalcAIBuntPossible2() )
			{
				m_bAIProcessBunt = CalcActiveBunt();
			}
		}
	}
	
	/// <summary>
	/// Runs at the start of every throw. It readies steals, plays the pitching commentary, clears
	/// the catching player and the dead-ball state, then branches on the play type. Defence
	/// readiness and the pitcher's throw motion are shared by all play types.
	/// </summary>
	public void StartThrowMotion()
	{
		m_HDLSceneManager.GetAIPlayerManager().GetBaseRunnerManager().SetRunnerStealReady();
		
		m_HDLSceneManager.m_CommentaryManager.PlayCommentary( COMMENTATOR_SITUATION.eBS_PITCHING, false, null );
		
		m_HDLSceneManager.GetAIPlayerManager().SetCatchingPlayer( null );
		
		ClearDeadBallStatus();
		
		switch( m_HDLSceneManager.m_PlayType )
		{
			case PLAY_SCENE_TYPE.ePST_WITNESS:
			{
				m_bAIHit = false;
				
				AIBuildBall();
				
				// SetCatcherMotion samples m_Spline at 0.90 of its length, so it has to follow the
				// ball build.
				SetCatcherMotion( m_Spline.FindPosition( 0.90f ) );
				
				CalcAIAutoTracking();
				
				if( m_bAIProcessBunt )
				{
					OnStartBuntAI();
				}
				
			}
			break;
			
			// In batter mode only the ball is built. No catcher motion, auto-tracking or bunt
			// start happens on this path.
			case PLAY_SCENE_TYPE.ePST_BATTER:
			{
				AIBuildBall();
			}
			break;
			
			case PLAY_SCENE_TYPE.ePST_PITCHER:
			{
				
				m_bAIHit = false;
				
				m_PitchPos = m_SceneUI.GetPitchIndicatorPos();
				m_PitchPos.z = 0.0f;
				
				// A control value of 40 maps to the MIN setting and 100 to the MAX setting.
				// Mathf.Lerp clamps t, so values outside 40 to 100 stay at the ends. Example:
				// control 70 gives t = 0.5, the midpoint.
				float fRelease_correction_MIN = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_correction_MIN ) ;
				float fRelease_correction_MAX = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_correction_MAX ) ;
				float fRelease_correction = Mathf.Lerp( fRelease_correction_MIN, fRelease_correction_MAX //(40, 100) 
														, (m_PlayerPitcher.m_AIPlayerData.PitcherControl(true) - 40.0f)/  60.0f);
				
				float Release_correction_IN_MIN = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_correction_IN_MIN ) ;
				float Release_correction_IN_MAX = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_correction_IN_MAX ) ;
				float fRelease_correction_rate =  Mathf.Lerp( Release_correction_IN_MIN, Release_correction_IN_MAX //(40, 100) 
														, (m_PlayerPitcher.m_AIPlayerData.PitcherControl(true) - 40.0f)/  60.0f);
				
				float fCotrol_RELEASE_SIZE_MIN = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_COTROL_RELEASE_SIZE_MIN ) ;
				
				// The scatter radius grows with the gauge value, the minimum size and the
				// correction. fDis2 then falls between fDis * rate and fDis. Example: fDis 0.2
				// with rate 0.5 puts the miss between 0.1 and 0.2.
				float fDis = (m_PitchGaugeScaleValue + fCotrol_RELEASE_SIZE_MIN + fRelease_correction )*0.45f;
				float fDis2 = UnityEngine.Random.Range (fDis *  fRelease_correction_rate, fDis); 
				// Both arguments are ints, so Random.Range returns a whole degree from 0 to 358.
				// Example: 90 degrees puts the whole offset on y.
				float randDir = UnityEngine.Random.Range(0, 359);        // 랜덤한 방향.
				float fX = Mathf.Cos(randDir* Mathf.Deg2Rad) * fDis2;
				float fY = Mathf.Sin(randDir* Mathf.Deg2Rad) * fDis2;
				m_PitchPos.x +=  fX;
				m_PitchPos.y +=  fY;
				
				// The predicted ball type is used once and then cleared, so the next pitch starts
				// with no prediction.
				m_currBallTypeID = m_HDLSceneManager.m_PrecdictNo;
				
				m_HDLSceneManager.m_PrecdictNo = -1;
				m_HDLSceneManager.m_PrecdictValue = 0;
				
				BuildAndCalcBall();
				
				SetCatcherMotion( m_Spline.FindPosition( 0.90f ) );
				
				m_SceneUI.SetPitchReleseResultScaleRate( m_PitchGaugeScaleValue, fRelease_correction, fRelease_correction_rate );
				
				CalcAIAutoTracking();
				
				if( m_PitcherRelease == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT )
				{
					CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_k_PITCH );
				}
				
				if( m_bAIProcessBunt )
				{
					OnStartBuntAI();
				}
				
			}
			break;
		}
		
		
		m_HDLSceneManager.GetAIPlayerManager().m_DefenseTeam.StartDefenseReady();
		
		
		// THROW_2 plays with the bases empty and THROW_1 plays with any runner on.
		if( m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.IsEmptyBaseRunner() )
		{
			PlayPitcherMotion( PLAYER_MOTION_TYPE.ePMT_P_THROW_2, false );
		}
		else
		{
			PlayPitcherMotion( PLAYER_MOTION_TYPE.ePMT_P_THROW_1, false );
		}
	}
	
	public void UpdateBallPickerPosition(Vector3 Pos)
	{
		
		
	}
	
	/// <summary>
	/// Builds the ball curve from the throw position, the ball data and a quality value from
	/// GameRule. It then aims the curve: the helper m_THPoint is placed at a fixed point, turned to
	/// face m_PitchPos, and its rotation is copied to the spline. m_PitchZeroPos is the point
	/// reached at fInTime.
	/// </summary>
	void BuildNewSpline( Vector3 v3ThrowPos )
	{
		m_Spline = null;
		m_Spline = Utility.BuildSplinePoint2( v3ThrowPos, m_BallData, GameRule.CalcBallQuality( m_PlayerPitcher, m_PlayerPitcher.m_AIPlayerData, m_PitcherRelease, m_currBallTypeID ) );

		m_Spline.SetApplyRotate( true );
		
		// The helper sits 0.8 higher than the spline start set below. Only its rotation is passed
		// on.
		m_THPoint.transform.position = new Vector3( 0, 0.8f, 18.44f );
		
		m_THPoint.transform.LookAt( m_PitchPos );
		
		m_Spline.SetStartPos( new Vector3( 0, 0, 18.44f ) );
		m_Spline.SetRotation( m_THPoint.transform.rotation );
		
		m_PitchZeroPos = m_Spline.FindPosition( m_BallData.fInTime );
	}
	
	/// <summary>
	/// Flags a dead ball when the ball path enters a band beside the batter's side. The path is
	/// sampled at 0.85 and 0.95, and the band runs from 0.48 to 0.98 in x, mirrored for a batter on
	/// the negative side. Example: batter at x 1.2 and ball at x 0.6 gives a dead ball. While the
	/// tutorial is active the flag is always false.
	/// </summary>
	private void CheckDeadBallStatus2()
	{
		ClearDeadBallStatus();
		
		Vector3 v3TopPos = m_PlayerBatter.GetGameObject().transform.position;
		Vector3 v3BallPos1 = m_Spline.FindPosition( 0.85f );
		Vector3 v3BallPos2 = m_Spline.FindPosition( 0.95f );
		
		bool bDeadBall = false;
		
		if( v3TopPos.x > 0 )
		{
			if( v3BallPos1.x >= 0.48f &&  v3BallPos1.x <= 0.98f )
			{
				bDeadBall = true;
			}
			else if( v3BallPos2.x >= 0.48f &&  v3BallPos2.x <= 0.98f )
			{
				bDeadBall = true;
			}
		}
		else
		{
			if( v3BallPos1.x <= -0.48f &&  v3BallPos1.x >= -0.98f )
			{
				bDeadBall = true;
			}
			else if( v3BallPos2.x <= -0.48f &&  v3BallPos2.x >= -0.98f )
			{
				bDeadBall = true;
			}
		}
	
		m_bDeadBall = bDeadBall;
		
		if ( Singlton<TutoManager>.I.GetActive() == true )
		{
			m_bDeadBall = false;
		}
	}
	
	/// <summary>
	/// Picks a timing limit from the release quality and passes it to GameRule. If the release
	/// matches none of the cases, the limit stays 1.0.
	/// </summary>
	private void CalcAIHitTimming()
	{
		float fTimming_Limit = 1.0f;
		
		switch( m_PitcherRelease )
		{
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:
			fTimming_Limit = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfHit_Timming_BAD );
			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
			fTimming_Limit = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfHit_Timming_NORMAL );
			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
			fTimming_Limit = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfHit_Timming_GOOD );
			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
			fTimming_Limit = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfHit_Timming_PERFECT );
			break;
		}
		
		m_fAIHitTime = GameRule.BatterAI_GetHitTiming( fTimming_Limit );
	}
	
	/// <summary>
	/// Compares where the AI aims with where the ball really ends. CASE1 means both are strikes,
	/// CASE2 means only the ball is a strike, CASE3 means only the aim is a strike and CASE4 means
	/// neither is.
	/// </summary>
	AI_HIT_CALC CalcAISwingCase()
	{
		bool bTargetStrike = GameRule.CheckStrikeZone( LEVEL_MANAGER.m_GameConfig, m_AutoTrackingTargetPos );
		bool bBallStrike = GameRule.CheckStrikeZone( LEVEL_MANAGER.m_GameConfig, m_PitchFinalPos );
					
		if( bBallStrike && bTargetStrike )
		{
			return AI_HIT_CALC.eAHC_CASE1;
		}
		else if( bBallStrike && !bTargetStrike )
		{
			return AI_HIT_CALC.eAHC_CASE2;
		}
		else if( !bBallStrike && bTargetStrike )
		{
			return AI_HIT_CALC.eAHC_CASE3;
		}
		else if( !bBallStrike && !bTargetStrike )
		{
			return AI_HIT_CALC.eAHC_CASE4;
		}
		
		return AI_HIT_CALC.eAHC_CASE4;
	}
}
