/*
 * Static helpers for a baseball game: resource paths, AI pitching and batting choices, strike-zone
 * and contact-box geometry, pitch release and ball speed formulas, building players and their
 * animation clips, choosing which fielder chases a ball, item-slot filters, uniform lookups, a
 * foul check and stat math. Almost every method reads tables and tuning values through
 * GlobalData.GetLevelManager() (m_TBLManager, m_GameConfig, m_GameRuleData), so those must be
 * loaded before any call. Random choices come from UnityEngine.Random. Weighted picks, such as
 * courses and pitches, turn table weights into consecutive bands and walk them with one roll. The
 * grid-based position methods share one 3x3 layout of the strike zone.
 */
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Holds only constants and static methods and keeps no state of its own; its lasting effects are
/// the fields it writes on AIPlayer objects and the GameObjects it builds or fetches from the
/// player cache.
/// </summary>
public class GameRule
{
	//Define Prefab
	public const uint g_PitcherUID = 10000017;
	public const uint g_BatterUID = 10000010;
	public const uint g_CatcherUID = 10000001;

	/// <summary>
	/// g_PlayerPrefab goes to Resources.Load in CreatePlayer and to the player cache in
	/// BuildPlayerBasic's fallback; the other paths here are passed to the player cache manager's
	/// GetObj.
	/// </summary>
	public const string g_PlayerPrefab = "Player/PlayerCommon";
	public const string g_PlayerShadowPrefab = "Player/PlayerCommon_SH_1";

	public const string g_PlayerJudgeAPrefab = "Player_ETC/Judgment/Judgment_A_01";
	public const string g_PlayerJudgeBPrefab = "Player_ETC/Judgment/Judgment_B_01";

	public const string g_PRDefender_LHand = "Player/PRDefender_L";
	public const string g_PRDefender_RHand = "Player/PRDefender_R";

	public const string g_PRCatcher = "Player/PRCatcher";

	public const string g_PRBatter_LHand = "Player/PRBatter_L";
	public const string g_PRBatter_RHand = "Player/PRBatter_R";
	public const string g_PRBatter_Run = "Player/PRBatter_Run";

	public const string g_PRPitcherDefault_R = "Player/Pitcher/P_RIGHT_DEFAULT";
	public const string g_PRPitcherDefault_L = "Player/Pitcher/P_LEFT_DEFAULT";

	/// <summary>
	/// Folder prefixes; a part's m_MotionFileNmae is appended to them to form the path of a custom
	/// motion asset.
	/// </summary>
	public const string g_PRBatter			= "Player/Batter/";
	public const string g_PRPitcher			= "Player/Pitcher/";

	/// <summary>
	/// Fallback pitcher motion assets chosen by arm slot in the GetPitcher*MotionFileName methods;
	/// the over and three-quarter slots of each arm share the first asset of its group.
	/// </summary>
	public const string g_PRPitcher_RP_O	= "Player/Pitcher/P11000000";
	public const string g_PRPitcher_RP_S	= "Player/Pitcher/P11000001";
	public const string g_PRPitcher_RP_U	= "Player/Pitcher/P11000002";

	public const string g_PRPitcher_LP_O	= "Player/Pitcher/P11000003";
	public const string g_PRPitcher_LP_S	= "Player/Pitcher/P11000004";
	public const string g_PRPitcher_LP_U	= "Player/Pitcher/P11000005";

	public const string g_PlayerDisplay = "Player/Player_Display";

	public const string g_HRDerby_Pitcher = "Player/Homerunderby_Pitcher";
	public const string g_HRDerby_Batter_L = "Player/Homerunderby_Batter_L";
	public const string g_HRDerby_Batter_R = "Player/Homerunderby_Batter_R";

	//Define Tuto, Demo
	public const float g_cfPitcherWait = 0f;
	public const float g_cfCatcherWait = 0f;
	public const float g_dblClickThreshold = 0.5f;


	#region Pitcher AI
	//
	//Batter AI
	//
	public static BPLAYER_COURSE BatterAI_GetPitcherCourse( uint reportPitcherUID )
	{
		// Builds a course-to-weight map from the pitcher report row, then rolls once against the
		// summed weights to pick a course.
		Dictionary<BPLAYER_COURSE, byte> CourseList = new Dictionary<BPLAYER_COURSE, byte>();
		BPlayerReportPitcherTBL Tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_REPORTPITCHER_TBL) as BPlayerReportPitcherTBL;
		BPlayerReportPitcher pData = null;
		// A failed lookup is logged, but the method does not return here and goes on to read
		// pData.
		if( !Tbl.FindFromTBL( reportPitcherUID, out pData ) )
		{
			Debug.LogError("BatterAI_GetPitcherCourse, BPlayerReportPitcherTBL ID not Exist!! ID : " + reportPitcherUID);
		}
			
		int total = 0;

		// Walks every course enum value from eBPC_LU up to but not including eBPC_MAX, so the
		// courses must be numbered contiguously.
		for (BPLAYER_COURSE loop = BPLAYER_COURSE.eBPC_LU; BPLAYER_COURSE.eBPC_MAX > loop; loop++)
		{
			byte value = pData.GetCourseData( loop );
			CourseList.Add(loop, value);
			total += (int)value;
		}
		
		// The integer overload of Random.Range excludes its maximum, so randFactor runs from 0 to
		// total-1. Example: weights LU 10, U 0, RU 30 give total 40; a roll of 25 misses LU's band
		// [0,10), U's empty band [10,10), and lands in RU's [10,40). A zero-weight course owns an
		// empty band and can never be chosen.
		int randFactor = Random.Range(0, total);

		int before = 0;
		int after = 0;
		
		BPLAYER_COURSE FindKey;
		int result = -1;
		
		// The walk relies on the dictionary yielding courses in the order they were added, eBPC_LU
		// first. Each course owns the band from before up to but excluding before+weight, and the
		// next band starts where the last one ends.
		foreach(KeyValuePair<BPLAYER_COURSE, byte> List in CourseList)
		{
			FindKey = List.Key;
			after = before + List.Value;

			if( randFactor >= before && randFactor < after )
			{
				result = (int)FindKey;
				break;
			}

			before = after;
		}

		// Reached only when no band holds the roll, for instance when every weight is zero and
		// every band is empty.
		if( result == -1 )
		{
			Debug.LogError("BatterAI_GetPitcherCourse Result Failed!!");
			CourseList = null;
			return BPLAYER_COURSE.eBPC_LU;
		}
		FindKey = (BPLAYER_COURSE)result;
		
		CourseList = null;
		return FindKey;
	}
	#endregion

	#region Pitcher AI - NEW - 2013.07.24
	/// <summary>
	/// Reads the minimum release size from the rule data; the value does not change with the
	/// argument.
	/// </summary>
	public static float GetPitcherControlValue( ushort pitcherControl )
	{
		return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_COTROL_RELEASE_SIZE_MIN );
	}
	
	public static Vector3 BatterAI_PitchingPosition( BPLAYER_COURSE selectedCourse, BPlayerCardBaseInfo pData )
	{
		// The scatter width added around the chosen cell point at the end of this method.
		float fControlWidth = GameRule.GetPitcherControlValue((ushort)pData.GetPitcherControl());
		
		float width = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_XWIDTH );
		
		float height = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YWIDTH );
		float fHeightOffset = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YHEIGHT );
		
		// Maps each course, by its enum index, to a grid column x (0 left, 2 right) and row y (2
		// top, 0 bottom) of the 3x3 strike zone, so the order of the rows must match the order of
		// BPLAYER_COURSE.
		ZONE_CONVTBL[] pCourseTable = new ZONE_CONVTBL[]
		{
			new ZONE_CONVTBL(){ x = 0f, y = 2f },	// eBPC_LU
				new ZONE_CONVTBL(){ x = 1f, y = 2f },	// eBPC_U
				new ZONE_CONVTBL(){ x = 2f, y = 2f },	// eBPC_RU
				
				new ZONE_CONVTBL(){ x = 0f, y = 1f },	// eBPC_L
				new ZONE_CONVTBL(){ x = 1f, y = 1f },		// eBPC_C	
				new ZONE_CONVTBL(){ x = 2f, y = 1f },	// eBPC_R
				
				new ZONE_CONVTBL(){ x = 0f, y = 0f },	// eBPC_LD
				new ZONE_CONVTBL(){ x = 1f, y = 0f },	// eBPC_D
				new ZONE_CONVTBL(){ x = 2f, y = 0f }	// eBPC_RD
		};
		
		// The zone is split into three equal columns and three equal rows.
		float divSize = width / 3f;
		float divHSize = height / 3f;
		
		// Corner of the chosen cell in zone-local space, where (0,0) is the bottom-left of the
		// zone. Example: width 0.6 and height 0.9 give 0.2 by 0.3 cells; eBPC_RU (2,2) spans x 0.4
		// to 0.6 and y 0.6 to 0.9.
		float divSetX = divSize * pCourseTable[(int)selectedCourse].x;
		float divSetY = divHSize * pCourseTable[(int)selectedCourse].y;
		
		float rangeMaxX = divSetX + divSize;
		float rangeMaxY = divSetY + divHSize;
		
		Vector2 newPos = new Vector2( Random.Range( divSetX, rangeMaxX ), Random.Range( divSetY, rangeMaxY ) );
		
		// Moves the point into world space, with the zone centred on x = 0 and its bottom at the
		// configured height: in the example, x 0.4 to 0.6 becomes 0.1 to 0.3.
		newPos.x -= width * 0.5f;
		newPos.y += fHeightOffset;
		
		// Each axis gets an independent offset in [-fControlWidth/2, +fControlWidth/2], which can
		// carry the pitch out of its cell or out of the zone.
		float addX = Random.Range(0f, fControlWidth) - (fControlWidth * 0.5f);
		float addY = Random.Range(0f, fControlWidth) - (fControlWidth * 0.5f);
		
		// The depth of the target is fixed at -1 for every pitch.
		Vector3 newPitchPos = new Vector3(newPos.x + addX, newPos.y + addY, -1f );
		
		return newPitchPos;
	}
	
	
	/// <summary>
	/// Like BatterAI_PitchingPosition, but puts the pitch in a thin band of width fControlWidth
	/// along the outer edge of the chosen cell instead of anywhere inside it. PosType picks the
	/// side of that edge: TTPT_INSIDE puts the band beyond the zone edge, and any other type puts
	/// it on the zone side.
	/// </summary>
	public static Vector3 BatterAI_PitchingPositionByConner( BPLAYER_COURSE selectedCourse, float fControlWidth, BPlayerCardBaseInfo pData, AI_PITCHER_THROWPOS_TYPE PosType )
	{
		float width = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_XWIDTH );
		
		float height = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YWIDTH );
		float fHeightOffset = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YHEIGHT );
		
		ZONE_CONVTBL[] pCourseTable = new ZONE_CONVTBL[]
		{
			new ZONE_CONVTBL(){ x = 0f, y = 2f },	// eBPC_LU
				new ZONE_CONVTBL(){ x = 1f, y = 2f },	// eBPC_U
				new ZONE_CONVTBL(){ x = 2f, y = 2f },	// eBPC_RU
				
				new ZONE_CONVTBL(){ x = 0f, y = 1f },	// eBPC_L
				new ZONE_CONVTBL(){ x = 1f, y = 1f },		// eBPC_C	
				new ZONE_CONVTBL(){ x = 2f, y = 1f },	// eBPC_R
				
				new ZONE_CONVTBL(){ x = 0f, y = 0f },	// eBPC_LD
				new ZONE_CONVTBL(){ x = 1f, y = 0f },	// eBPC_D
				new ZONE_CONVTBL(){ x = 2f, y = 0f }	// eBPC_RD
		};
		
		float divSize = width / 3f;
		float divHSize = height / 3f;
		
		float divSetX = divSize * pCourseTable[(int)selectedCourse].x;
		float divSetY = divHSize * pCourseTable[(int)selectedCourse].y;
		
		float rangeMaxX = divSetX + divSize;
		float rangeMaxY = divSetY + divHSize;
		
		Vector2 newPos = Vector2.zero;
		
		// Every case that is handled overwrites both coordinates. eBPC_C has no case, so newPos
		// stays zero and, after the shift below, lands on the zone's bottom-left corner at
		// (-width/2, fHeightOffset).
		switch(selectedCourse)
		{
		case BPLAYER_COURSE.eBPC_LU:
			{
				newPos = new Vector2(divSetX, rangeMaxY);
				
				// For a corner cell a fair coin chooses between its vertical outer edge and its
				// horizontal outer edge.
				if(Utility.CheckRandomPer100(50f))
				{
					// Left edge: TTPT_INSIDE gives x between divSetX - fControlWidth and divSetX,
					// left of the zone; otherwise x lies in the first fControlWidth of the cell.
					if(PosType == AI_PITCHER_THROWPOS_TYPE.TTPT_INSIDE)
					{
						newPos.x = Random.Range( divSetX-fControlWidth, divSetX);
						newPos.y = Random.Range( divSetY, rangeMaxY );
					}
					else
					{
						newPos.x = Random.Range( divSetX, divSetX+fControlWidth);
						newPos.y = Random.Range( divSetY, rangeMaxY );
					}
				}
				else
				{
					// Top edge: TTPT_INSIDE uses the band between rangeMaxY and rangeMaxY +
					// fControlWidth, above the zone; otherwise y runs from the cell bottom to
					// fControlWidth below its top.
					if(PosType == AI_PITCHER_THROWPOS_TYPE.TTPT_INSIDE)
					{
						newPos.x = Random.Range( divSetX, rangeMaxX );
						newPos.y = Random.Range( rangeMaxY+fControlWidth, rangeMaxY);
					}else
					{
						newPos.x = Random.Range( divSetX, rangeMaxX );
						newPos.y = Random.Range( divSetY, rangeMaxY-fControlWidth);
					}	
				}
			}
			break;
			
		// The top-middle cell has only a horizontal outer edge, so it uses the top-edge rule with
		// no coin flip.
		case BPLAYER_COURSE.eBPC_U:
			{
				newPos = new Vector2(divSetX, rangeMaxY);
				
				if(PosType == AI_PITCHER_THROWPOS_TYPE.TTPT_INSIDE)
				{
					newPos.x = Random.Range( divSetX, rangeMaxX );
					newPos.y = Random.Range( rangeMaxY+fControlWidth, rangeMaxY);
				}
				else
				{
					newPos.x = Random.Range( divSetX, rangeMaxX );
					newPos.y = Random.Range( divSetY, rangeMaxY-fControlWidth);
				}	
			}
			break;

		// Same pattern as eBPC_LU, but mirrored to the right edge at rangeMaxX: TTPT_INSIDE uses
		// the band between rangeMaxX and rangeMaxX + fControlWidth, otherwise the band between
		// rangeMaxX - fControlWidth and rangeMaxX.
		case BPLAYER_COURSE.eBPC_RU:
			{
				newPos = new Vector2(rangeMaxX, rangeMaxY);
				
				if(Utility.CheckRandomPer100(50f))
				{
					if(PosType == AI_PITCHER_THROWPOS_TYPE.TTPT_INSIDE)
					{
						newPos.x = Random.Range(rangeMaxX, rangeMaxX+fControlWidth);
						newPos.y = Random.Range(divSetY, rangeMaxY );
					}else
					{
						newPos.x = Random.Range(rangeMaxX, rangeMaxX-fControlWidth);
						newPos.y = Random.Range(divSetY, rangeMaxY );
					}
				}else
				{
					if(PosType == AI_PITCHER_THROWPOS_TYPE.TTPT_INSIDE)
					{
						newPos.x = Random.Range( divSetX, rangeMaxX );
						newPos.y = Random.Range( rangeMaxY+fControlWidth, rangeMaxY);
					}else
					{
						newPos.x = Random.Range( divSetX, rangeMaxX );
						newPos.y = Random.Range( divSetY, rangeMaxY-fControlWidth);
					}	
				}
			}
			break;
			
		// Middle-row side cells have only a vertical outer edge, so there is no coin flip.
		case BPLAYER_COURSE.eBPC_L:
			{
				newPos = new Vector2(divSetX, divSetY);
				
				if(PosType == AI_PITCHER_THROWPOS_TYPE.TTPT_INSIDE)
				{
					newPos.x = Random.Range( divSetX-fControlWidth, divSetX);
					newPos.y = Random.Range( divSetY, rangeMaxY );
				}else
				{
					newPos.x = Random.Range( divSetX, divSetX+fControlWidth);
					newPos.y = Random.Range( divSetY, rangeMaxY );
				}
			}
			break;
			
		case BPLAYER_COURSE.eBPC_R:
			{
				newPos = new Vector2(rangeMaxX, divSetY);
				
				if(PosType == AI_PITCHER_THROWPOS_TYPE.TTPT_INSIDE)
				{
					newPos.x = Random.Range(rangeMaxX, rangeMaxX+fControlWidth);
					newPos.y = Random.Range(divSetY, rangeMaxY );
				}else
				{
					newPos.x = Random.Range(rangeMaxX, rangeMaxX-fControlWidth);
					newPos.y = Random.Range(divSetY, rangeMaxY );
				}
			}
			break;
		// Bottom corners use the bottom edge at divSetY for their horizontal choice: TTPT_INSIDE
		// gives the band just below divSetY, otherwise the band of height fControlWidth just above
		// it.
		case BPLAYER_COURSE.eBPC_LD:
			{
				newPos = new Vector2(divSetX, divSetY);
				
				if(Utility.CheckRandomPer100(50f))
				{
					if(PosType == AI_PITCHER_THROWPOS_TYPE.TTPT_INSIDE)
					{
						newPos.x = Random.Range( divSetX-fControlWidth, divSetX);
						newPos.y = Random.Range( divSetY, rangeMaxY );
					}else
					{
						newPos.x = Random.Range( divSetX, divSetX+fControlWidth);
						newPos.y = Random.Range( divSetY, rangeMaxY );
					}
				}else
				{
					if(PosType == AI_PITCHER_THROWPOS_TYPE.TTPT_INSIDE)
					{
						newPos.x = Random.Range( divSetX, rangeMaxX );
						newPos.y = Random.Range( divSetY-fControlWidth, divSetY);
					}else
					{
						newPos.x = Random.Range( divSetX, rangeMaxX );
						newPos.y = Random.Range( divSetY, divSetY+fControlWidth);
					}
				}
			}
			break;
		case BPLAYER_COURSE.eBPC_D:
			{
				newPos = new Vector2(divSetX, divSetY);
				
				if(PosType == AI_PITCHER_THROWPOS_TYPE.TTPT_INSIDE)
				{
					newPos.x = Random.Range( divSetX, rangeMaxX );
					newPos.y = Random.Range( divSetY-fControlWidth, divSetY);
				}else
				{
					newPos.x = Random.Range( divSetX, rangeMaxX );
					newPos.y = Random.Range( divSetY, divSetY+fControlWidth);
				}
			}
			break;
		case BPLAYER_COURSE.eBPC_RD:
			{
				newPos = new Vector2(divSetX, divSetY);
				
				if(Utility.CheckRandomPer100(50f))
				{
					if(PosType == AI_PITCHER_THROWPOS_TYPE.TTPT_INSIDE)
					{
						newPos.x = Random.Range(rangeMaxX, rangeMaxX+fControlWidth);
						newPos.y = Random.Range( divSetY, rangeMaxY );
					}else
					{
						newPos.x = Random.Range(rangeMaxX, rangeMaxX-fControlWidth);
						newPos.y = Random.Range( divSetY, rangeMaxY );
					}
				}else
				{
					if(PosType == AI_PITCHER_THROWPOS_TYPE.TTPT_INSIDE)
					{
						newPos.x = Random.Range( divSetX, rangeMaxX );
						newPos.y = Random.Range( divSetY-fControlWidth, divSetY);
					}else
					{
						newPos.x = Random.Range( divSetX, rangeMaxX );
						newPos.y = Random.Range( divSetY, divSetY+fControlWidth);
					}	
				}
			}
			break;
		}
		// Same shift into world space as BatterAI_PitchingPosition; no further scatter is added
		// here.
		newPos.x -= width * 0.5f;
		newPos.y += fHeightOffset;
		
		Vector3 newPitchPos = new Vector3(newPos.x, newPos.y, -1f );
		
		return newPitchPos;
	}
	
	/// <summary>
	/// Returns a random pitch-type value among the card's slots whose value is positive, and
	/// reports in type its index within that filtered list, not the BPLAYER_PITCH slot. Example:
	/// slot values 0, 12, -1, 7 give the list [12, 7]; a roll of 1 sets type to 1 and returns 7.
	/// </summary>
	public static int GetRandomBallType( BPlayerCardBaseInfo pData, out int type )
	{
		sbyte  ball_count = 0;
		// First pass only counts the positive slots so the array can be sized exactly; the second
		// pass fills it in slot order.
		for( int loop = 0; (int)BPLAYER_PITCH.eBP_MAX > loop; ++loop )
		{
			if( 0 < pData.GetPitcherPitchType( (BPLAYER_PITCH)loop ) )
			{
				ball_count++;
			}
		}
		
		int[] vTypeList = new int[ball_count];
		ball_count = 0;
		for( int loop = 0; (int)BPLAYER_PITCH.eBP_MAX > loop; ++loop )
		{
			int value = pData.GetPitcherPitchType( (BPLAYER_PITCH)loop );
			
			if( 0 < value )
			{
				vTypeList[ball_count] = value;
				ball_count++;
			}
		}
		
		int retNum = 0;
		
		// The card must have at least one positive pitch type: with none, the array is empty and
		// the final index 0 is out of range.
		if( vTypeList.Length > 0 )
			retNum = Random.Range( 0, vTypeList.Length);

		type = retNum;
		return vTypeList[retNum];
	}
	
	/// <summary>
	/// Weighted pick of a pitch slot for the AI pitcher, returning the BPLAYER_PITCH index as an
	/// int, not the pitch-type value. A slot is a candidate when the card's value is not -1 and the
	/// report table weight is positive; a card value of 0 still qualifies here, unlike in
	/// GetRandomBallType.
	/// </summary>
	public static int BatterAI_GetPitchingBallType( uint reportPitcherUID, BPlayerCardBaseInfo CardInfo )
	{
		List<PitchAVG> CourseList = new List<PitchAVG>();
		
		BPlayerReportPitcherTBL Tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_REPORTPITCHER_TBL) as BPlayerReportPitcherTBL;
		BPlayerReportPitcher pData = null;
		if( !Tbl.FindFromTBL( reportPitcherUID, out pData ) )
		{
			Debug.LogError("BatterAI_GetPitcherCourse, BPlayerReportPitcherTBL ID not Exist!! ID : " + reportPitcherUID);
		}
		
		int inputRand = 0;
		int total = 0;
		
		for (BPLAYER_PITCH loop = BPLAYER_PITCH.eBP_PITCH1; BPLAYER_PITCH.eBP_MAX > loop; loop++)
		{
			int playerValue = CardInfo.GetPitcherPitchType(loop);
			if( playerValue == -1 )
				continue;
			
			inputRand = pData.GetPitchData( loop );
			
			if( inputRand > 0 )
			{
				PitchAVG newPitchAVG = new PitchAVG();
				
				newPitchAVG.index = (int)loop;
				newPitchAVG.RandValue = inputRand;
				
				CourseList.Add( newPitchAVG );
				
				total += inputRand;
			}
		}
		
		// Bands are laid out in slot order because the list keeps insertion order. Example: slots
		// 0 and 2 with weights 30 and 70 give bands [0,30) and [30,100); a roll of 45 returns 2.
		int randFactor = Random.Range(0, total);

		int before = 0;
		int after = 0;
		
		int result = -1;
		
		foreach( PitchAVG List in CourseList )
		{
			after = before + List.RandValue;
			
			if( randFactor >= before && randFactor < after )
			{
				result = List.index;
				break;
			}

			before = after;
		}

		// No band matches when there are no candidates, because total is zero; the method then
		// logs and returns -1, which callers must treat as "no pitch".
		if( result == -1 )
		{
			Debug.LogError("BatterAI_GetPitchingBallType Result Failed!!");
			CourseList = null;
			return result;
		}
		
		CourseList = null;
		return result;
	}
	
	/// <summary>
	/// Maps the pitcher's current stamina rate to one of three ball-quality factors. A rate below
	/// DIVIDE_2ND gives the 3RD value; one below DIVIDE_1ST gives the 2ND value; anything else
	/// gives the 1ST value. A middle tier exists only while DIVIDE_2ND is below DIVIDE_1ST.
	/// </summary>
	public static float CalcPitchTime( AIPlayer playerPitcher )
	{
		float a_fStrengthRate = playerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate();
		
		if( a_fStrengthRate < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND ) )
		{
			return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_3RD );
		}else if( a_fStrengthRate < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST ) )
		{
			return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_2ND );
		}
		
		return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_1ST );
	}
	
	public static float BatterAI_GetPitchingTime( AIPlayer aiPitcher, int RunnerCount )
	{
		// Normalises the pitcher's spirit stat to a 0..1 factor between the power minimum and
		// maximum; Mathf.Lerp clamps it, so stats outside that range act as the ends.
		float fFactor = ( aiPitcher.m_AIPlayerData.PitcherSpirits(true) - DEFINE.PLAYER_POWER_MIN_VALUE ) / (DEFINE.PLAYER_POWER_MAX_VALUE - DEFINE.PLAYER_POWER_MIN_VALUE);
		
		float spritsRelease100 = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_SPRITS_RELEASE_RUNNER_100 );
		float spritsRelease40  = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_SPRITS_RELEASE_RUNNER_40 );
		
		// The runner penalty grows linearly with the number of runners and is zero with empty
		// bases.
		float spritsRelease = Mathf.Lerp( spritsRelease40, spritsRelease100, fFactor) * RunnerCount;
		
		// The two locals are reused here to hold the control release values rather than the spirit
		// values.
		spritsRelease100 = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_COTROL_RELEASE_100 );
		spritsRelease40  = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_COTROL_RELEASE_40 );
		float controlRelease = Mathf.Lerp( spritsRelease40, spritsRelease100, fFactor);
		
		float releaseTime = controlRelease * GameRule.CalcPitchTime(aiPitcher);
		
		// The result equals controlRelease * (1 - quality factor) - runner penalty. Example:
		// controlRelease 1.0, quality factor 0.2, and two runners at 0.1 each give 1.0 - 0.2 - 0.2
		// = 0.6.
		float fResult = controlRelease - releaseTime - spritsRelease;
		
		return fResult;
	}
	
	/// <summary>
	/// Turns a pitching time into a release grade in two steps: the time chooses one of four tiers
	/// by descending thresholds (1st, 2nd, 3rd range), then a roll from 0 to 100 is compared
	/// against that tier's descending cut-offs. Higher rolls give better grades.
	/// </summary>
	public static BPLAYER_PITCH_RELEASE BatterAI_GetPitchTime( float fPitchingTime )
	{
		BGlobalConstTBL globalConst = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GLOBAL_CONST_TBL) as BGlobalConstTBL;
		
		// Tier 1 never yields BAD: a roll above 1stPerfect gives PERFECT, one above 1stNormal
		// gives GOOD, and anything lower gives NORMAL. Example: cut-offs 70 and 30 with a roll of
		// 50 give GOOD.
		if( fPitchingTime >= globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese1stRange) )
		{
			float randomValue = Random.Range( 0f, 100f );
			
			if( randomValue > globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese1stPerfect) )
			{
				return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT;
			}else if(  (randomValue <= globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese1stPerfect))
			         && (randomValue > globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese1stNormal))
			         )
			{
				return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;
			}else
			{
				return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
			}
		}else
			if( fPitchingTime <  globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese1stRange)
			   && fPitchingTime >= globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stRange))
		{
			float randomValue = Random.Range( 0f, 100f );
			
			if( randomValue > globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stPerfect) )
			{
				return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT;
			}else if((randomValue <= globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stPerfect))
			         && (randomValue >  globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stGood))
			         )
			{
				return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;
			}else if((randomValue <= globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stGood))
			         && (randomValue >  globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stNormal))
			         )
			{
				return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
			}else
			{
				return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD;
			}
		}else
			if( fPitchingTime <  globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stRange)
			   && fPitchingTime >= globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese3stRange))
		{
			float randomValue = Random.Range( 0f, 100f );
			
			if( randomValue > globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese3stPerfect) )
			{
				return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT;
			}else if((randomValue <= globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese3stPerfect))
			         && (randomValue >  globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese3stGood))
			         )
			{
				return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;
			}else if((randomValue <= globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese3stGood))
			         && (randomValue >  globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese3stNormal))
			         )
			{
				return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
			}else
			{
				return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD;
			}
		}else
		{
			// Below the 3rd range threshold PERFECT is no longer possible; the best grade is GOOD.
			float randomValue = Random.Range( 0f, 100f );
			if( randomValue > globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese4stGood) )
			{
				return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;
			}else if((randomValue <= globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese4stGood))
			         && (randomValue >  globalConst.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese4stNormal))
			         )
			{
				return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
			}else
			{
				return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD;
			}
		}
	}
	
	/// <summary>
	/// Adjusts an AI release grade for context. In game mode 1 with league level eLL_HARD or
	/// higher, a BAD release is rerolled to one of the grades numbered 1 to 3. This return happens
	/// before the tutorial check, so the tutorial override never sees rerolled values.
	/// </summary>
	public static BPLAYER_PITCH_RELEASE BatterAI_GetPitchTimeLeagueLevel(BPLAYER_PITCH_RELEASE PitcherRelease)
	{
		if(PitcherRelease == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD && GlobalData.g_eGameMode == 1 && LeagueManager.LeagueInfo.GetLeagueLevel() >= LEAGUE_LEVEL.eLL_HARD)
		{
			return (BPLAYER_PITCH_RELEASE)Random.Range(1,4);
		}
		
		// During an active attack tutorial every other grade is forced to NORMAL.
		if( Singlton<TutoManager>.I.GetActive() && Singlton<TutoManager>.I.GetTutoType() == eTutoType.ATTACK )
		{
			PitcherRelease = BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
		}
		
		return PitcherRelease;
	}
	
	/// <summary>
	/// Bends a pitch spline so that point posCount-1 hits targetPos. The x/y gap between that point
	/// and the target is spread linearly over the whole array: point i moves by gap * i /
	/// (Length-1), so the first point stays put and the last point moves by the full gap. Example:
	/// five points with gap.x 0.4 move by 0, 0.1, 0.2, 0.3 and 0.4. The array is changed in place
	/// and the same reference is returned.
	/// </summary>
	public static Vector3[] AdjustBallSplinePosition( int ID, Vector3 targetPos, int posCount, Vector3[] SPPosition )
	{
		Vector3 topDisplacement = SPPosition[posCount-1];

		topDisplacement.x = targetPos.x - topDisplacement.x;
		topDisplacement.y = targetPos.y - topDisplacement.y;

		int pitchPointCount = SPPosition.Length;
		for( int loop = 0; SPPosition.Length > loop; ++loop )
		{
			// The product is a float before the division, so the integer divisor does not truncate
			// the fraction.
			SPPosition[loop].x += topDisplacement.x * loop/(pitchPointCount-1);
			SPPosition[loop].y += topDisplacement.y * loop/(pitchPointCount-1);
		}
		
		// Pins the chosen point exactly, including its z, after the spread.
		SPPosition[posCount-1] = targetPos;
		
		return SPPosition;
	}
	

	/// <summary>
	/// Maps the ball's height inside a square contact box to a value from three anchors. fYGap is 0
	/// at the box bottom and 1 at its top; the mapping is piecewise linear, giving fMin at 0, fMid
	/// at 0.5 and fMax at 1, and it is not clamped outside the box. Example: box size 0.2 centred
	/// at y 1.0 puts the bottom at 0.9; a ball at 1.05 gives 0.75, so the result is fMid + 0.5 *
	/// (fMax - fMid).
	/// </summary>
	public static float LHTargetArea( Vector3 ballPos, Vector2 centerPos, float fContactBoxSize, float fMin, float fMid, float fMax)
	{
		float xHalf = fContactBoxSize / 2f;
		Vector2 leftHigh = new Vector2(centerPos.x + xHalf,
		                               centerPos.y - xHalf);
		
		float fYGap = (ballPos.y - leftHigh.y) / fContactBoxSize;
		
		float fResult = 0f;
		
		if( fYGap >= 0.5f )
		{
			fResult = fMid + (fYGap - 0.5f) / 0.5f * (fMax - fMid);
		}else
		{
			fResult = fMin + (fYGap / 0.5f) * (fMid - fMin);
		}
		
		return fResult;
	}

	/// <summary>
	/// Horizontal counterpart of LHTargetArea: fXGap is 0 at the box's left edge (centre.x -
	/// size/2) and 1 at its right edge, with the same fMin, fMid, fMax pattern.
	/// </summary>
	public static float LRTargetArea( Vector3 ballPos, Vector2 centerPos, float fContactBoxSize, float fMin, float fMid, float fMax)
	{
		float xHalf = fContactBoxSize / 2f;
		Vector2 rightHigh = new Vector2(centerPos.x - xHalf,
		                               centerPos.y + xHalf);
		
		float fXGap = (ballPos.x - rightHigh.x) / fContactBoxSize;
		
		float fResult = 0f;
		
		if( fXGap >= 0.5f )
		{
			fResult = fMid + (fXGap - 0.5f) / 0.5f * (fMax - fMid);
		}else
		{
			fResult = fMin + (fXGap / 0.5f) * (fMid - fMin);
		}
		
		return fResult;
	}

	/// <summary>
	/// Chooses the vertical hit angle. The contact stat sizes the inner and extended contact boxes;
	/// the vertical distance from the indicator then decides which set of hit-param angles
	/// LHTargetArea blends. A point beyond both sizes is logged and gives 0.
	/// </summary>
	public static float CalcContactZoneOutLHHitAngle( BPlayerCardBaseInfo pData, Vector3 HitPos, Vector2 indicatorPos, float fContactL)
	{
		s_LevelManager pLvManager = GlobalData.GetLevelManager();
		
		// A failed lookup is logged but does not stop the method; the hit-param row is read later
		// in both branches.
		BPlayerHitParamTBL hitParamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_HIT_PARAM_TBL) as BPlayerHitParamTBL;
		BPlayerHitParam hitParam = null;
		if( !hitParamTbl.FindFromTBL(pData.GetHitParamID(), out hitParam ) )
		{
			Debug.LogError("CalcContactZoneOutLHHitAngle, BPlayerHitParamTBL ID not Exist!! ID : " + pData.GetHitParamID());
		}
		
		// Each box size runs from its configured minimum to its maximum as the contact stat goes
		// from the power minimum to the power maximum.
		float fTempValue = (fContactL - DEFINE.PLAYER_POWER_MIN_VALUE ) / (DEFINE.PLAYER_POWER_MAX_VALUE - DEFINE.PLAYER_POWER_MIN_VALUE);
		
		float max = pLvManager.m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_MAX);
		float min = pLvManager.m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_MIN);
		
		float fTempMax = Mathf.Lerp( min, max, fTempValue );
		
		float bottomMax = fTempMax;
		
		max = pLvManager.m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MAX);
		min = pLvManager.m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MIN);
		
		fTempMax = Mathf.Lerp( min, max, fTempValue );
		
		float rightMax = fTempMax;
		
		float retAngle = 0f;
		
		float xyGap = HitPos.y - indicatorPos.y;
		float cfGap = xyGap > 0 ? xyGap : -xyGap;
		
		// The distance is compared against the full box size, while LHTargetArea measures from the
		// box edge at centre - size/2.
		if( cfGap < bottomMax )
		{
			float fHPStart		= hitParam.GetParam( HIT_PARAM.eHP_START );
			float fHPContactMid	= hitParam.GetParam( HIT_PARAM.eHP_CONTACT_MID_DEGREE );
			float fHPContactHigh	= hitParam.GetParam( HIT_PARAM.eHP_CONTACT_HI_DEGREE );
			
			retAngle = LHTargetArea( HitPos, indicatorPos, bottomMax, fHPStart, fHPContactMid, fHPContactHigh );
		}else if(cfGap < rightMax )
		{
			float fHPExtLow		= hitParam.GetParam( HIT_PARAM.eHP_CONTACT_EXT_LO_DEGREE );
			float fHPExtMid		= hitParam.GetParam( HIT_PARAM.eHP_CONTACT_EXT_MID_DEGREE );
			float fHPExtHigh		= hitParam.GetParam( HIT_PARAM.eHP_CONTACT_EXT_HI_DEGREE );
			
			retAngle = LHTargetArea( HitPos, indicatorPos, rightMax, fHPExtLow, fHPExtMid, fHPExtHigh );
		}else
		{
			Debug.LogError(" CalcContactZoneOutLHHitAngle, 칠수 없는 곳의 좌표가 들어왔음");
		}
		
		return retAngle;
	}

	/// <summary>
	/// Same scheme as CalcContactZoneOutLHHitAngle, but on the horizontal axis and with the left,
	/// centre and right angle parameters, blended by LRTargetArea.
	/// </summary>
	public static float CalcContactZoneOutLRHitAngle( BPlayerCardBaseInfo pData, Vector3 HitPos, Vector2 indicatorPos, float fContactR)
	{
		GameConfigReader pGameConfig = GlobalData.GetLevelManager().m_GameConfig;
		
		BPlayerHitParamTBL hitParamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_HIT_PARAM_TBL) as BPlayerHitParamTBL;
		BPlayerHitParam hitParam = null;
		if( !hitParamTbl.FindFromTBL(pData.GetHitParamID(), out hitParam ) )
		{
			Debug.LogError("CalcContactZoneOutLRHitAngle, BPlayerHitParamTBL ID not Exist!! ID : " + pData.GetHitParamID());
		}
		
		float fTempValue = (fContactR - DEFINE.PLAYER_POWER_MIN_VALUE ) / (DEFINE.PLAYER_POWER_MAX_VALUE - DEFINE.PLAYER_POWER_MIN_VALUE);
		
		float max = pGameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_MAX);
		float min = pGameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_MIN);
		
		float fTempMax = Mathf.Lerp( min, max, fTempValue );
		
		float bottomMax = fTempMax;
		
		max = pGameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MAX);
		min = pGameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MIN);
		
		fTempMax = Mathf.Lerp( min, max, fTempValue );
		
		float rightMax = fTempMax;
		
		float retAngle = 0f;
		
		float xyGap = HitPos.x - indicatorPos.x;
		float cfGap = xyGap > 0 ? xyGap : -xyGap;
		
		if( cfGap < bottomMax )
		{
			float fHPLeft	= hitParam.GetParam( HIT_PARAM.eHP_CONTACT_LEFT_DEGREE );
			float fHPCenter	= hitParam.GetParam( HIT_PARAM.eHP_CONTACT_CENTER_DEGREE );
			float fHPRight	= hitParam.GetParam( HIT_PARAM.eHP_CONTACT_RIGHT_DEGREE );
			
			retAngle = LRTargetArea( HitPos, indicatorPos, bottomMax, fHPLeft, fHPCenter, fHPRight );
		}else if(cfGap < rightMax )
		{
			float fHPExtLeft		= hitParam.GetParam( HIT_PARAM.eHP_CONTACT_EXT_LEFT_DEGREE );
			float fHPExtCenter	= hitParam.GetParam( HIT_PARAM.eHP_CONTACT_EXT_CENTER_DEGREE );
			float fHPExtRight		= hitParam.GetParam( HIT_PARAM.eHP_CONTACT_EXT_RIGHT_DEGREE );
			
			retAngle = LRTargetArea( HitPos, indicatorPos, rightMax, fHPExtLeft, fHPExtCenter, fHPExtRight );
		}else
		{
			Debug.LogError(" CalcContactZoneOutLRHitAngle, 칠수 없는 곳의 좌표가 들어왔음");
		}
		
		return retAngle;
	}
	
	/// <summary>
	/// Extended contact box size for a contact stat; CheckContactBoxExtInside, CalcHitPower and the
	/// angle methods compute the same value inline, so changing the config keys changes them all
	/// together.
	/// </summary>
	public static float GetContactExtSize( float contact )
	{
		GameConfigReader pGameConfig = GlobalData.GetLevelManager().m_GameConfig;
		
		float fTempValue = (contact - DEFINE.PLAYER_POWER_MIN_VALUE ) / (DEFINE.PLAYER_POWER_MAX_VALUE - DEFINE.PLAYER_POWER_MIN_VALUE);
		
		float max = pGameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MAX);
		float min = pGameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MIN);
		
		float fTempMax = Mathf.Lerp( min, max, fTempValue );
		
		return fTempMax;
	}
	
	/// <summary>
	/// Size of the guess (predict) box, interpolated from the batter's power between the PREDICTBOX
	/// minimum and maximum.
	/// </summary>
	public static float GetGuessBoxSize( BPlayerCardBaseInfo pData, float fBatterPower)
	{
		GameConfigReader pGameConfig = GlobalData.GetLevelManager().m_GameConfig;
		
		float fTempValue = (fBatterPower - DEFINE.PLAYER_POWER_MIN_VALUE ) / (DEFINE.PLAYER_POWER_MAX_VALUE - DEFINE.PLAYER_POWER_MIN_VALUE);
		
		float max = pGameConfig.GetData(GAME_CONFIG.eGC_PREDICTBOX_MAX);
		float min = pGameConfig.GetData(GAME_CONFIG.eGC_PREDICTBOX_MIN);
		
		float fTempMax = Mathf.Lerp( min, max, fTempValue );
		
		return fTempMax;
	}
	
	/// <summary>
	/// Computes the hit power for a swing. Inside the inner contact box, the result is hit power
	/// plus a bonus for the pitch's throw power, minus the ball's power. In the extended ring, hit
	/// power is split into two halves, each scaled by how far the hit lies past the inner box on
	/// its axis. Beyond both boxes the method logs and returns 0.
	/// </summary>
	public static float CalcHitPower(float fThrowPower, float fHitPower, float fBallPower, BPlayerCardBaseInfo pData, Vector3 HitPos, Vector2 indicatorPos, float contact )
	{
		GameConfigReader pGameConfig = GlobalData.GetLevelManager().m_GameConfig;
		
		BPlayerHitParamTBL hitParamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_HIT_PARAM_TBL) as BPlayerHitParamTBL;
		BPlayerHitParam hitParam = null;
		if( !hitParamTbl.FindFromTBL(pData.GetHitParamID(), out hitParam ) )
		{
			Debug.LogError("CalcContactZoneOutLRHitAngle, BPlayerHitParamTBL ID not Exist!! ID : " + pData.GetHitParamID());
		}

		float controlValue = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_BATTER_HIT_ADD_POWER );
		
		float fTempValue = (contact - DEFINE.PLAYER_POWER_MIN_VALUE ) / (DEFINE.PLAYER_POWER_MAX_VALUE - DEFINE.PLAYER_POWER_MIN_VALUE);
		
		float max = pGameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_MAX);
		float min = pGameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_MIN);
		float contactBoxSize = Mathf.Lerp( min, max, fTempValue );

		max = pGameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MAX);
		min = pGameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MIN);
		
		float contactExtBoxSize = Mathf.Lerp( min, max, fTempValue );
		
		// The bonus is the configured factor times the pitch's throw power, so faster pitches are
		// hit harder.
		float addVelocity = controlValue * fThrowPower;
		
		// CheckBoxInside treats the size as the full side length of the box, so the inner test
		// covers centre plus or minus half the size.
		if( CheckBoxInside( HitPos, indicatorPos, contactBoxSize) == true )
		{
			float resultHitPower = fHitPower + addVelocity - fBallPower;
			
			return resultHitPower;
		}
		
		if( CheckBoxInside( HitPos, indicatorPos, contactExtBoxSize) == true )
		{
			//가까운거리로계산
			float xyGap = HitPos.y - indicatorPos.y;
			float cfGapY = xyGap > 0 ? xyGap : -xyGap;
			
			float xxGap = HitPos.x - indicatorPos.x;
			float cfGapX = xxGap > 0 ? xxGap : -xxGap;

			// The gaps become distances past the inner box's edge; a negative value means the hit
			// is within the inner band on that axis.
			cfGapX -= contactBoxSize * 0.5f;
			cfGapY -= contactBoxSize * 0.5f;
			
			// A factor of 0.5 on an axis still inside the inner band means that axis adds half of
			// fHitPower, so an inner hit and the default factors both sum to the full hit power.
			float swing_lr = 0.5f;
			float swing_lh = 0.5f;
			
			// Width of the ring between the inner and extended boxes on one side. Example: inner
			// 0.2, extended 0.4 give 0.1; a hit 0.15 out in x is 0.05 past the edge, so t = 0.5
			// and swing_lr is halfway between LR_MIN and LR_MAX.
			float extBoxSize = (contactExtBoxSize - contactBoxSize) * 0.5f;
			
			if( cfGapX > 0f )
			{
				swing_lr = cfGapX / extBoxSize;
				swing_lr = Mathf.Lerp(
					hitParam.GetParam( HIT_PARAM.eHP_SWING_POWER_LR_MIN),
					hitParam.GetParam( HIT_PARAM.eHP_SWING_POWER_LR_MAX),
					swing_lr);
			}
			
			if( cfGapY > 0f )
			{
				swing_lh = cfGapY / extBoxSize;
				
				swing_lh = Mathf.Lerp(
					hitParam.GetParam( HIT_PARAM.eHP_SWING_POWER_LH_MIN),
					hitParam.GetParam( HIT_PARAM.eHP_SWING_POWER_LH_MAX),
					swing_lh);
			}
			
			swing_lr = fHitPower * swing_lr;
			swing_lh = fHitPower * swing_lh;

			float resultHitPower1 = swing_lr + swing_lh + addVelocity - fBallPower;
			
			return resultHitPower1;
		}
		Debug.LogError(" CalcHitPower, 칠수 없는 곳의 좌표가 들어왔음");
		return 0f;
	}
	
	/// <summary>
	/// Square test with the size as the full side length; points on the edge count as inside.
	/// Vector3 arguments convert implicitly and drop z.
	/// </summary>
	public static bool CheckBoxInside(Vector2 checkPos, Vector2 boxCenterPos, float fBoxSize)
	{
		float yGap = checkPos.y - boxCenterPos.y;
		float fHalf = fBoxSize * 0.5f;
		
		float temp = yGap > 0 ? yGap : -yGap;
		
		float xGap = checkPos.x - boxCenterPos.x;
		float tmp  = xGap > 0 ? xGap : -xGap;
		
		if( tmp <= fHalf && temp <= fHalf)
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// True when HitPos lies in the inner contact box sized from the contact stat.
	/// </summary>
	public static bool CheckContactBoxInside( float contact, Vector2 HitPos, Vector2 centerPos )
	{
		float fTempValue = (contact - DEFINE.PLAYER_POWER_MIN_VALUE ) / (DEFINE.PLAYER_POWER_MAX_VALUE - DEFINE.PLAYER_POWER_MIN_VALUE);
		
		float max = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_MAX);
		float min = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_MIN);
		
		float fTempMax = Mathf.Lerp( min, max, fTempValue );
		
		return CheckBoxInside( HitPos, centerPos, fTempMax);
	}
	
	public static bool CheckContactBoxExtInside( float contact, Vector2 HitPos, Vector2 centerPos )
	{
		float fTempValue = (contact - DEFINE.PLAYER_POWER_MIN_VALUE ) / (DEFINE.PLAYER_POWER_MAX_VALUE - DEFINE.PLAYER_POWER_MIN_VALUE);
		
		float max = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MAX);
		float min = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MIN);
		
		float fTempMax = Mathf.Lerp( min, max, fTempValue );
		
		return CheckBoxInside( HitPos, centerPos, fTempMax);
	}
	
	/// <summary>
	/// The strike zone spans x from -XWIDTH/2 to +XWIDTH/2 and y from YHEIGHT to YHEIGHT + YWIDTH.
	/// Comparisons are strict, so a point exactly on an edge counts as a ball.
	/// </summary>
	public static bool CheckStrikeZone(GameConfigReader reader, Vector3 HitPos)
	{
		float xSize = reader.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
		float ySize = reader.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
		
		xSize = reader.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * -0.5f;
		ySize += reader.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);
		
		Vector2 leftHigh = new Vector2(xSize, ySize);
		Vector2 rightLow = new Vector2( leftHigh.x + reader.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH), reader.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT) );
		
		//straikszone
		if( leftHigh.x < HitPos.x && leftHigh.y > HitPos.y && rightLow.x > HitPos.x && rightLow.y < HitPos.y )
		{
			return true;
		}
		
		//ballZone
		return false;
	}

	/// <summary>
	/// Chance that the AI batter guesses: 50% with no strikes, 25% with one, 10% with two; any
	/// other count gives false. The roll is an integer from 0 to 99.
	/// </summary>
	public static bool BatterAI_DoGuessHitting( int iStrikeCount )
	{
		int tempRandNum = Random.Range(0, 100);

		switch( iStrikeCount )
		{
		case 0:		return tempRandNum < 50;
		case 1:		return tempRandNum < 25;
		case 2:		return tempRandNum < 10;
		default:	return false;
		}
	
	}
	
	/// <summary>
	/// AI swing decision. A ball in the contact box is always swung at. Otherwise the chance
	/// depends on the strike count, on whether the pitch is a strike, and on whether it falls in
	/// the extended box. Example: two strikes, a strike in the extended box, swings 95% of the
	/// time. Strike counts other than 0, 1 or 2 never swing here.
	/// </summary>
	public static bool BatterAI_DoHitting( bool bStrike, int iStrikeCount, int iBallCount, BPLAYER_BATTER_SWING_CONDITION eSwingCondition )
	{
		if( eSwingCondition == BPLAYER_BATTER_SWING_CONDITION.eBPB_CONDITION_CONTACTBOX_IN )
			return true;
		
		int tempRandNum = Random.Range(0, 100);
		
		switch( iStrikeCount )
		{
		case 0:
			if( bStrike )
			{
				if( eSwingCondition == BPLAYER_BATTER_SWING_CONDITION.eBPB_CONDITION_CONTACTEXTBOX_IN )
					return tempRandNum < 20;
				else
					return tempRandNum < 5;
			}else
			{
				return tempRandNum < 5;
			}
			
		case 1:
			if( bStrike )
			{
				if( eSwingCondition == BPLAYER_BATTER_SWING_CONDITION.eBPB_CONDITION_CONTACTEXTBOX_IN )
					return tempRandNum < 40;
				else
					return tempRandNum < 20;
			}else
			{
				if( eSwingCondition == BPLAYER_BATTER_SWING_CONDITION.eBPB_CONDITION_CONTACTEXTBOX_IN )
					return tempRandNum < 30;
				else
					return tempRandNum < 7;
			}
			
		case 2:
			if( bStrike )
			{
				if( eSwingCondition == BPLAYER_BATTER_SWING_CONDITION.eBPB_CONDITION_CONTACTEXTBOX_IN )
					return tempRandNum < 95;
				else
					return tempRandNum < 50;
			}else
			{
				if( eSwingCondition == BPLAYER_BATTER_SWING_CONDITION.eBPB_CONDITION_CONTACTEXTBOX_IN )
					return tempRandNum < 50;
				else
					return tempRandNum < 15;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Returns a random timing in a window centred on the middle of the configured start-to-end
	/// range, with width fRange times that range. Example: start 0.2, end 0.6 and fRange 0.5 give a
	/// centre of 0.4, a width of 0.2 and a result between 0.3 and 0.5.
	/// </summary>
	public static float BatterAI_GetHitTiming( float fRange )
	{
		float from = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_START_PERONE );
		float to   = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_END_PERONE );
		
		float range = ( to - from ) * fRange;
		float half = range * 0.5f;
		
		float center = from + (to - from) * 0.5f;
		float random = center - half;
		
		return Random.Range( random, random+range );
	}
	
	/// <summary>
	/// Weighted course pick from the batter report, built like BatterAI_GetPitcherCourse. Weights
	/// are floats but are truncated to int both in the total and in the bands, so a weight of 2.7
	/// counts as 2 and one below 1 can never be chosen.
	/// </summary>
	public static BPLAYER_COURSE BatterAI_GetHitCourse( uint reportBatterID )
	{
		Dictionary<BPLAYER_COURSE, float> course = new Dictionary<BPLAYER_COURSE, float>();
		
		BPlayerReportBatterTBL Tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_REPORTBATTER_TBL) as BPlayerReportBatterTBL;
		BPlayerReportBatter pData = null;
		if( !Tbl.FindFromTBL( reportBatterID, out pData ) )
		{
			Debug.LogError("BatterAI_GetHitCourse, BPlayerReportBatterTBL ID not Exist!! ID : " + reportBatterID);
		}

		int total = 0;

		for (BPLAYER_COURSE loop = BPLAYER_COURSE.eBPC_LU; (int)BPLAYER_COURSE.eBPC_MAX > (int)loop; loop++)
		{
			float fResult = pData.GetCourse( loop );
			course.Add(loop, fResult);
			
			total += (int)fResult;
		}
		
		int randFactor = Random.Range(0, total);

		int before = 0;
		int after = 0;
		
		int result = -1;
		
		BPLAYER_COURSE resultEnum;
		
		foreach(KeyValuePair<BPLAYER_COURSE, float> List in course)
		{
			resultEnum = List.Key;
			
			after = before + (int)List.Value;

			if( randFactor >= before && randFactor < after )
			{
				result = (int)resultEnum;
				break;
			}

			before = after;
		}

		if( result == -1 )
		{
			Debug.LogError("BatterAI_GetHitCource Result Failed!!");
			return BPLAYER_COURSE.eBPC_LU;
		}
		
		resultEnum = (BPLAYER_COURSE)result;
		
		return resultEnum;
	}

	/// <summary>
	/// Snaps a guess position to a cell of the 3x3 zone and returns a random point inside that
	/// cell.
	/// </summary>
	public static Vector2 BatterAI_GetGuessPosition( Vector3 vGuessPos )
	{
		float width = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_XWIDTH );
		float height = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YWIDTH );
		float fHeightOffset = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YHEIGHT );

		Vector2 fOffset = (Vector2)(new Vector3(0f, fHeightOffset + height * 0.5f));

		float divSize  = width / 3f;
		float divHSize = height / 3f;

		float fPosX = vGuessPos.x + width * 0.5f;

		// The column comes from how many cell widths the point lies from the zone's left edge,
		// clamped to 0..2, so guesses beyond either side use the outer column.
		int divX = (int)(fPosX / divSize);
		int divY = 0;

		if( divX > 2 )
			divX = 2;
		else if( divX < 0 )
			divX = 0;

		float fPosY = vGuessPos.y - fOffset.y;

		// Rows are measured from the zone's vertical centre: more than half a cell above gives the
		// top row, more than half a cell below gives the bottom row, and anything else gives the
		// middle row, which exactly covers the middle cell.
		if(fPosY > 0f)
		{
			if(fPosY > divHSize * 0.5f)
				divY = 2;
			else
				divY = 1;
		}else
		{
			if( Utility.FABS(fPosY) > divHSize * 0.5f )
				divY = 0;
			else
				divY = 1;
		}

		float setX = divSize * divX;
		float setY = divHSize * divY;

		float rangeMaxX = setX + divSize;
		float rangeMaxY = setY + divHSize;

		// Picks the random point and shifts it into world space just as the pitching-position
		// methods do.
		Vector2 newPos = new Vector2( Random.Range( setX, rangeMaxX ), Random.Range( setY, rangeMaxY ) );

		newPos.x -= width * 0.5f;
		newPos.y += fHeightOffset;

		return newPos;
	}

	/// <summary>
	/// Random point inside the chosen course cell, using the same grid table and shift as
	/// BatterAI_PitchingPosition but with no control scatter.
	/// </summary>
	public static Vector2 BatterAI_GetHitPosition( BPLAYER_COURSE selectedCourse )
	{
		float width = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_XWIDTH );
		float height = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YWIDTH );
		float fHeightOffset = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YHEIGHT );

		ZONE_CONVTBL[] pCourseTable = new ZONE_CONVTBL[]
		{
			new ZONE_CONVTBL(){ x = 0f, y = 2f },	// eBPC_LU
			new ZONE_CONVTBL(){ x = 1f, y = 2f },	// eBPC_U
			new ZONE_CONVTBL(){ x = 2f, y = 2f },	// eBPC_RU
			
			new ZONE_CONVTBL(){ x = 0f, y = 1f },	// eBPC_L
			new ZONE_CONVTBL(){ x = 1f, y = 1f },		// eBPC_C
			new ZONE_CONVTBL(){ x = 2f, y = 1f },	// eBPC_R

			new ZONE_CONVTBL(){ x = 0f, y = 0f },	// eBPC_LD
			new ZONE_CONVTBL(){ x = 1f, y = 0f },	// eBPC_D
			new ZONE_CONVTBL(){ x = 2f, y = 0f }	// eBPC_RD
		};

		float divSize = width / 3f;
		float divHSize = height / 3f;

		float divSetX = divSize * pCourseTable[(int)selectedCourse].x;
		float divSetY = divHSize * pCourseTable[(int)selectedCourse].y;

		float rangeMaxX = divSetX + divSize;
		float rangeMaxY = divSetY + divHSize;

		Vector2 newPos = new Vector2( Random.Range( divSetX, rangeMaxX ), Random.Range( divSetY, rangeMaxY ) );

		newPos.x -= width * 0.5f;
		newPos.y += fHeightOffset;

		return newPos;
	}
	#endregion

	/// <summary>
	/// Rescales power onto a 0..350 scale against the configured maximum, after widening that
	/// maximum by 20%. The power is then cut by up to 10% depending on the angle: the full cut at
	/// 0, none at 45, and a cut growing again toward 90. Example: maximum 100 becomes 120; power 60
	/// becomes 175; at angle 0 it loses 17.5 and becomes 157.5. Negative angles cut more than 10%.
	/// </summary>
	private static float AdJustHValue ( float fLHValue, float fPower )
	{
		float MAX_HIT_POWER = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_HITFORCE_MAX );
		
		MAX_HIT_POWER += MAX_HIT_POWER * 0.1f * 2f;	//제한거리와 좌,우측의 가상공간을 확보하기 위함.
		
		fPower = 350f * fPower / MAX_HIT_POWER;
		
		if( fLHValue <= 45f )
		{
			fPower -= (1f - fLHValue / 45f) *( fPower * 0.1f);
		}else if( fLHValue > 45f && fLHValue < 90f)
		{
			float fTempValue = fLHValue - 45f;
			fPower -= (fTempValue / 45f ) *( fPower * 0.1f);
		}
		
		return fPower;
	}
	
	/// <summary>
	/// Scales power linearly from full at 0 degrees toward zero as the angle approaches 90; angles
	/// outside [0, 90) leave it unchanged.
	/// </summary>
	private static float AdJustHValue2 ( float fLHValue, float fPower )
	{
		if( 0f <= fLHValue && fLHValue < 90f)
		{
			fPower *= 1f - (fLHValue / 90f);
		}
		
		return fPower;
	}
	
	/// <summary>
	/// Scales power by 1 - |angle|/180 up to 90 degrees and by a flat 0.5 beyond, which is
	/// continuous at 90. Example: 45 degrees keeps 75%.
	/// </summary>
	private static float AdJustLValue ( float fLHValue, float fPower )
	{
		float result = 0f;
		
		if ( Utility.FABS(fLHValue) > 90f)
		{
			result = 0.5f;
		}else
		{
			result = 1f - Utility.FABS(fLHValue) / 180f;
		}
		
		fPower *= result;
		return fPower;
	}
	
	/// <summary>
	/// Both branches call AdJustLValue, so the result depends only on the magnitude of the angle.
	/// </summary>
	public static float AdjustLHHitPower ( float fLHValue, float fPower )
	{	
		if( fLHValue > 0f )
		{
			return AdJustLValue(fLHValue, fPower);
		}
		else
		{
			return AdJustLValue(fLHValue, fPower);
		}
	}

	/// <summary>
	/// Returns the pitch-type value of the first slot, in slot order, whose value is positive; with
	/// none it logs and returns the fixed value 1000000.
	/// </summary>
	public static int GetDefaultPicherPitchPos(BPlayerCardBaseInfo pData)
	{
		for( BPLAYER_PITCH loop = BPLAYER_PITCH.eBP_PITCH1; BPLAYER_PITCH.eBP_MAX > loop; ++loop )
		{
			int value = pData.GetPitcherPitchType( loop );
			if( 0 < value )
			{
				return value;
			}
		}
		
		Debug.LogError("GetDefaultPicherPitchPos Error!!");
		return 1000000;
	}

	#region PlayerCard
	/// <summary>
	/// Builds a CPlayer from a card: it instantiates the common prefab through Resources.Load,
	/// links the biped and motion components, dresses it from the uniform row, applies body scale,
	/// and loads hit or pitch motion lists by role. Any failed table lookup returns null, and the
	/// object already instantiated is not destroyed here.
	/// </summary>
	public static CPlayer CreatePlayer( uint uniformID, uint cardID, GAME_ROLE role )
	{
		CPlayer newPlayer = new CPlayer();

		BPlayerCardBaseInfo cardInfo = new BPlayerCardBaseInfo();
		cardInfo.initialize( cardID );

		newPlayer.SetPlayerData( cardInfo );

		GameObject player = Object.Instantiate( Resources.Load( g_PlayerPrefab ) ) as GameObject;
		
		player.name = role.ToString();		

		newPlayer.SetGameObject( player );
		newPlayer.m_eGameRole = role;
		
		BipedLinker linker = player.GetComponent<BipedLinker>();
		linker.Initialize();
		
		newPlayer.SetBipedLinker( linker );
		newPlayer.SetMotionEvent( player.GetComponent<MotionEvent>() );

		BplayerTeamUniformTBL Tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
		BPlayerTeamUniform tempData = null;
		if( !Tbl.FindFromTBL(uniformID, out tempData ) )
		{
			Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + uniformID);
			return null;
		}
		
		// The equipment type follows the role: batters are dressed as attackers, catchers as
		// catchers, and every other role as a defender.
		if(role == GAME_ROLE.eGR_BATTER)
		{
			newPlayer.BuildEquip(cardInfo, tempData, PLAYER_EQUIP_TYPE.ePET_ATTACKER);
		} else if(role == GAME_ROLE.eGR_CATCHER)
		{
			newPlayer.BuildEquip( cardInfo, tempData, PLAYER_EQUIP_TYPE.ePET_CATCHER );
		}
		else
		{
			newPlayer.BuildEquip(cardInfo, tempData, PLAYER_EQUIP_TYPE.ePET_DEFENDER);
		}
		
		BPlayerPartsTBL Tbl1 = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
		BPlayerParts partData = null;
		if( !Tbl1.FindFromTBL(cardInfo.GetPartsID(), out partData ) )
		{
			Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + cardInfo.GetPartsID());
			return null;
		}
		
		// A body type of zero or less keeps the prefab's default proportions.
		if(0 < partData.m_BodyType)
		{
			linker.LoadScaleData( partData.m_BodyType );
			linker.ActiveScaleData();
		}

		if(role == GAME_ROLE.eGR_BATTER)
		{
			BPartsFormHitTBL Tbl2 = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL) as BPartsFormHitTBL;
			BPartsFormHit partHit = null;
			if( !Tbl2.FindFromTBL((uint)partData.m_FormHit, out partHit ) )
			{
				Debug.LogError("BPartsFormHitTBL ID Find Error!!, ID : " + partData.m_FormHit);
				return null;
			}

			newPlayer.SetPlayerHitMotionTypeList( partHit.HitmotionList );
		}
		
		// The pitch form comes from GetPitchForm, which gives -1 when the parts row is missing;
		// cast to uint that becomes uint.MaxValue, so the lookup fails and the method returns
		// null.
		if(role == GAME_ROLE.eGR_PITCHER)
		{
			BPartsFormPitchTBL Tbl4 = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMPITCH_TBL) as BPartsFormPitchTBL;
			BPartsFormPitch partPitch = null;
			int FormPitch = GetPitchForm( cardInfo );
			
			if( !Tbl4.FindFromTBL((uint)FormPitch, out partPitch ) )
			{
				Debug.LogError("BPartsFormPitchTBL ID Find Error!!, ID : " + FormPitch);
				return null;
			}
			newPlayer.SetPlayerPitchMotionTypeList( partPitch.PitchmotionList );
		}
		
		return newPlayer;
	}

	/// <summary>
	/// Fetches the left- or right-handed defender object from the player cache, based on the card's
	/// throwing hand.
	/// </summary>
	public static GameObject CreateDefenderBasic(AIPlayer aiPlayer)
	{
		GameObject newPlayer = null;

		if (IsLeftThrow(aiPlayer.m_AIPlayerData.GetPlayerCardBaseInfo().GetHand()))
		{
			newPlayer = GlobalData.GetPlayerCacheManager().GetObj( g_PRDefender_LHand );
		}else
		{
			newPlayer = GlobalData.GetPlayerCacheManager().GetObj( g_PRDefender_RHand );
		}

		return newPlayer;
	}
	
	/// <summary>
	/// Catchers start as a right-handed defender, take every clip from the catcher object, and that
	/// object is then destroyed; the clips must be copied before the Destroy call.
	/// </summary>
	public static GameObject CreateCatcherBasic()
	{
		GameObject newPlayer = null;

		newPlayer = GlobalData.GetPlayerCacheManager().GetObj( g_PRDefender_RHand );

		GameObject newCatcher = GlobalData.GetPlayerCacheManager().GetObj( g_PRCatcher );
		foreach( AnimationState state in newCatcher.animation)
		{
			newPlayer.animation.AddClip( state.clip, state.name );
		}
		Object.Destroy( newCatcher );

		return newPlayer;
	}

	/// <summary>
	/// m_FormThrow values above 7 are forms beyond the eight arm-slot forms that GetPitchForm
	/// numbers 0 to 7; they load their own motion asset unless low quality is on. Otherwise the
	/// asset is chosen by arm slot, and an unmatched slot falls back to the right-arm over asset.
	/// </summary>
	public static string GetPitcherMotionFileName( AIPlayer aiPlayer, BPlayerParts bPartsData )
	{
		if( bPartsData.m_FormThrow > 7 && GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LowQuality == false )
		{
			return g_PRPitcher + bPartsData.m_MotionFileNmae;
		}else
		{
			BPlayerCardBaseInfo baseInfo = aiPlayer.m_AIPlayerData.GetPlayerCardBaseInfo();
			switch(baseInfo.GetPitcherHand())
			{
			case BPLAYER_PITCHER_HAND.eBPPH_RP_OVER:
			case BPLAYER_PITCHER_HAND.eBPPH_RP_THREEQUARTER:	
				return g_PRPitcher_RP_O;
				
			case BPLAYER_PITCHER_HAND.eBPPH_RP_SIDE:			
				return g_PRPitcher_RP_S;
				
			case BPLAYER_PITCHER_HAND.eBPPH_RP_UNDER:			
				return g_PRPitcher_RP_U;
				
			case BPLAYER_PITCHER_HAND.eBPPH_LP_OVER:
			case BPLAYER_PITCHER_HAND.eBPPH_LP_THREEQUARTER:	
				return g_PRPitcher_LP_O;
				
			case BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE:			
				return g_PRPitcher_LP_S;
				
			case BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER:			
				return g_PRPitcher_LP_U;
			}
		}

		//default
		return g_PRPitcher_RP_O;
	}

	/// <summary>
	/// Same choice as the AIPlayer overload, but read straight from a card base info.
	/// </summary>
	public static string GetPitcherMotionFileName( BPlayerCardBaseInfo baseInfo, BPlayerParts bPartsData )
	{
		if( bPartsData.m_FormThrow > 7 && GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LowQuality == false )
		{
			return g_PRPitcher + bPartsData.m_MotionFileNmae;
		}else
		{
			switch(baseInfo.GetPitcherHand())
			{
			case BPLAYER_PITCHER_HAND.eBPPH_RP_OVER:
			case BPLAYER_PITCHER_HAND.eBPPH_RP_THREEQUARTER:	
				return g_PRPitcher_RP_O;
				
			case BPLAYER_PITCHER_HAND.eBPPH_RP_SIDE:			
				return g_PRPitcher_RP_S;
				
			case BPLAYER_PITCHER_HAND.eBPPH_RP_UNDER:			
				return g_PRPitcher_RP_U;
				
			case BPLAYER_PITCHER_HAND.eBPPH_LP_OVER:
			case BPLAYER_PITCHER_HAND.eBPPH_LP_THREEQUARTER:	
				return g_PRPitcher_LP_O;
				
			case BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE:			
				return g_PRPitcher_LP_S;
				
			case BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER:			
				return g_PRPitcher_LP_U;
			}
		}
		//default
		return g_PRPitcher_RP_O;
	}

	/// <summary>
	/// Returns the arm-slot asset only for custom forms (above 7), ignoring the quality setting,
	/// and null otherwise; CreatePitcherBasic loads the second clip set only when this is not null.
	/// </summary>
	public static string GetPitcherDefaultMotionFileName( AIPlayer aiPlayer, BPlayerParts bPartsData )
	{
		if(bPartsData.m_FormThrow > 7)
		{
			BPlayerCardBaseInfo baseInfo = aiPlayer.m_AIPlayerData.GetPlayerCardBaseInfo();
			switch(baseInfo.GetPitcherHand())
			{
			case BPLAYER_PITCHER_HAND.eBPPH_RP_OVER:
			case BPLAYER_PITCHER_HAND.eBPPH_RP_THREEQUARTER:	
				return g_PRPitcher_RP_O;
				
			case BPLAYER_PITCHER_HAND.eBPPH_RP_SIDE:			
				return g_PRPitcher_RP_S;
				
			case BPLAYER_PITCHER_HAND.eBPPH_RP_UNDER:			
				return g_PRPitcher_RP_U;
				
			case BPLAYER_PITCHER_HAND.eBPPH_LP_OVER:
			case BPLAYER_PITCHER_HAND.eBPPH_LP_THREEQUARTER:	
				return g_PRPitcher_LP_O;
				
			case BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE:			
				return g_PRPitcher_LP_S;
				
			case BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER:			
				return g_PRPitcher_LP_U;

			default:
				return g_PRPitcher_RP_O;
			}
		}
		return null;
	}

	public static string GetPitcherDefaultMotionFileName( BPlayerCardBaseInfo baseInfo, BPlayerParts bPartsData )
	{
		if(bPartsData.m_FormThrow > 7)
		{
			switch(baseInfo.GetPitcherHand())
			{
				case BPLAYER_PITCHER_HAND.eBPPH_RP_OVER:
				case BPLAYER_PITCHER_HAND.eBPPH_RP_THREEQUARTER:	
					return g_PRPitcher_RP_O;
					
				case BPLAYER_PITCHER_HAND.eBPPH_RP_SIDE:			
					return g_PRPitcher_RP_S;
					
				case BPLAYER_PITCHER_HAND.eBPPH_RP_UNDER:			
					return g_PRPitcher_RP_U;
					
				case BPLAYER_PITCHER_HAND.eBPPH_LP_OVER:
				case BPLAYER_PITCHER_HAND.eBPPH_LP_THREEQUARTER:	
					return g_PRPitcher_LP_O;
					
				case BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE:			
					return g_PRPitcher_LP_S;
					
				case BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER:			
					return g_PRPitcher_LP_U;

				default:
					return g_PRPitcher_RP_O;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Assembles a pitcher: a handed defender object from the cache, then clips from up to three
	/// sources in order: the motion asset from GetPitcherMotionFileName, the slot asset for custom
	/// forms, and the left or right default pitcher object. Each source object is destroyed after
	/// its clips are copied.
	/// </summary>
	public static GameObject CreatePitcherBasic(AIPlayer aiPlayer, BPlayerParts bPlayerParts)
	{
		GameObject newPlayer = null;

		BPlayerCardBaseInfo baseInfo = aiPlayer.m_AIPlayerData.GetPlayerCardBaseInfo();
		
		if (IsLeftThrow(baseInfo.GetHand()))
		{
			newPlayer = GlobalData.GetPlayerCacheManager().GetObj( g_PRDefender_LHand );
		}else
		{
			newPlayer = GlobalData.GetPlayerCacheManager().GetObj( g_PRDefender_RHand );
		}
		
		//Pitcher Motion
		string motionFileName = GetPitcherMotionFileName(aiPlayer, bPlayerParts);
		
		// A missing asset is only written to the report log; the clip copy below still runs.
		GameObject newMotion = Singlton<AssetBundleManager>.I.LoadData( motionFileName );
		if(newMotion == null)
		{
			string strReportString = string.Format("CreatePitcherBasic is Null cardid = {0} pitcherstring = {1}", aiPlayer.GetCardID(), motionFileName);
			GlobalData.GetLevelManager().ReportLogFile(strReportString);
		}

		foreach( AnimationState state in newMotion.animation )
		{
			newPlayer.animation.AddClip( state.clip, state.name );
		}
		Object.Destroy( newMotion );
		
		motionFileName = GetPitcherDefaultMotionFileName(aiPlayer, bPlayerParts);

		if(motionFileName != null)
		{
			newMotion = Singlton<AssetBundleManager>.I.LoadData( motionFileName );
			if(newMotion == null)
			{
				string strReportString = string.Format("CreatePitcherBasic is Null cardid = {0} pitcherstring = {1}", aiPlayer.GetCardID(), motionFileName);
				GlobalData.GetLevelManager().ReportLogFile(strReportString);
			}

			foreach( AnimationState state in newMotion.animation )
			{
				newPlayer.animation.AddClip( state.clip, state.name );
			}
		}
		Object.Destroy( newMotion );
		
		if (IsLeftThrow(baseInfo.GetHand()))
		{
			newMotion = GlobalData.GetPlayerCacheManager().GetObj( g_PRPitcherDefault_L );
			if(newMotion == null)
			{
				string strReportString = string.Format("CreatePitcherBasic is Null cardid = {0} pitcherstring = {1}", aiPlayer.GetCardID(), motionFileName);
				GlobalData.GetLevelManager().ReportLogFile(strReportString);
			}
			foreach( AnimationState state in newMotion.animation )
			{
				newPlayer.animation.AddClip( state.clip, state.name );
			}
		}else
		{
			newMotion = GlobalData.GetPlayerCacheManager().GetObj( g_PRPitcherDefault_R );
			if(newMotion == null)
			{
				string strReportString = string.Format("CreatePitcherBasic is Null cardid = {0} pitcherstring = {1}", aiPlayer.GetCardID(), motionFileName);
				GlobalData.GetLevelManager().ReportLogFile(strReportString);
			}
			foreach( AnimationState state in newMotion.animation )
			{
				newPlayer.animation.AddClip( state.clip, state.name );
			}
		}
		Object.Destroy( newMotion );
		
		return newPlayer;
	}
	
	/// <summary>
	/// Assembles a batter or runner. A switch hitter bats on the side opposite the pitcher's
	/// throwing arm; with no pitcher it assumes the left-throwing eBPH_LTLH and so bats right.
	/// Other batters bat left only when IsLeftHit says so.
	/// </summary>
	public static GameObject CreateBatterBasic(AIPlayer aiPlayer, BPlayerParts bPartsData)
	{
		GameObject newPlayer = null;

		BPlayerCardBaseInfo baseInfo = aiPlayer.m_AIPlayerData.GetPlayerCardBaseInfo();
		
		bool isLeft = false;
		
		if (IsSwitchHit(baseInfo.GetHand()))
		{
			AIPlayer pitcher = aiPlayer.GetAIManager().GetPitcher();
			BPLAYER_HAND pitcherHand = BPLAYER_HAND.eBPH_LTLH;
			if(pitcher != null)
				pitcherHand = pitcher.m_AIPlayerData.GetPlayerCardBaseInfo().GetHand();
			
			if(IsLeftThrow(pitcherHand))
				isLeft = false;
			else
				isLeft = true;
		}
		else if (IsLeftHit(baseInfo.GetHand()))
		{
			isLeft = true;
		}

		// m_FormHit2 is the hit form for switch hitters batting left; low quality replaces any
		// custom form with the plain left or right type.
		int hitModel = bPartsData.m_FormHit;
		if (IsSwitchHit(baseInfo.GetHand()))
		{
			if( isLeft )
			{
				hitModel = bPartsData.m_FormHit2;
			}

			if( GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LowQuality == true )
			{
				if(isLeft)
					hitModel = (int)E_HIT_MOTION_TYPE.eHT_LEFT;
				else
					hitModel = (int)E_HIT_MOTION_TYPE.eHT_RIGHT;
			}

			BPartsFormHitTBL Tbl2 = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL) as BPartsFormHitTBL;
			BPartsFormHit partHit = null;
			if( !Tbl2.FindFromTBL((uint)hitModel, out partHit ) )
			{
				Debug.LogError("BPartsFormHitTBL ID Find Error!!, ID : " + bPartsData.m_FormHit);
				return null;
			}
			
			// Switch hitters get their hit motion list reloaded here, because the side they bat on
			// can change with each pitcher.
			aiPlayer.SetPlayerHitMotionTypeList( partHit.HitmotionList );
		}

		if( GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LowQuality == true )
		{
			if(isLeft)
				hitModel = (int)E_HIT_MOTION_TYPE.eHT_LEFT;
			else
				hitModel = (int)E_HIT_MOTION_TYPE.eHT_RIGHT;
		}

		// The plain left and right types use the cached batter objects as they are; any other form
		// starts from the object for the batting side and adds clips from a custom asset under the
		// batter folder.
		switch (hitModel)
		{
		case (int)E_HIT_MOTION_TYPE.eHT_RIGHT:
			newPlayer = GlobalData.GetPlayerCacheManager().GetObj( g_PRBatter_RHand );	
			break;
		case (int)E_HIT_MOTION_TYPE.eHT_LEFT:
			newPlayer = GlobalData.GetPlayerCacheManager().GetObj( g_PRBatter_LHand );	
			break;
		default:
		{
			if (isLeft)
			{
				newPlayer = GlobalData.GetPlayerCacheManager().GetObj( g_PRBatter_LHand );
			}else
			{
				newPlayer = GlobalData.GetPlayerCacheManager().GetObj( g_PRBatter_RHand );
			}
			
			string motionFileName = g_PRBatter + bPartsData.m_MotionFileNmae;
			GameObject newMotion = Singlton<AssetBundleManager>.I.LoadData( motionFileName );

			foreach( AnimationState state in newMotion.animation )
			{
				newPlayer.animation.AddClip( state.clip, state.name );
			}
			Object.Destroy( newMotion );
			newMotion = null;
		}
			break;
		}
		
		// Every batter also gets the running clips, so the same object can later run the bases;
		// the runner object is destroyed once its clips are copied.
		GameObject newRunner = GlobalData.GetPlayerCacheManager().GetObj( g_PRBatter_Run );
		foreach( AnimationState state in newRunner.animation)
		{
			newPlayer.animation.AddClip( state.clip, state.name );
		}

		Object.Destroy( newRunner );
		newRunner = null;

		return newPlayer;
	}

	/// <summary>
	/// Chooses the basic body builder by AI role; the three runner roles are built the same way as
	/// the hitter. An unknown role falls back to the generic prefab and logs an error, and a null
	/// result is written to the report log.
	/// </summary>
	private static GameObject BuildPlayerBasic(AIPlayer buildPlayer, BPlayerParts bPartsData)
	{
		GameObject newPlayer = null;

		AIPLAYER_ROLE eRole = buildPlayer.GetAIRole();

		switch (eRole)
		{
		case AIPLAYER_ROLE.eAPR_FBMAN:
		case AIPLAYER_ROLE.eAPR_SBMAN:
		case AIPLAYER_ROLE.eAPR_TBMAN:
		case AIPLAYER_ROLE.eAPR_SSMAN:
		case AIPLAYER_ROLE.eAPR_LFMAN:
		case AIPLAYER_ROLE.eAPR_CFMAN:
		case AIPLAYER_ROLE.eAPR_RFMAN:
			{
				newPlayer = CreateDefenderBasic(buildPlayer);
			}
			break;
			
		case AIPLAYER_ROLE.eAPR_CATCHER:
			{
				newPlayer = CreateCatcherBasic();
			}
			break;
			
		case AIPLAYER_ROLE.eAPR_PITCHER:
			{
				newPlayer = CreatePitcherBasic(buildPlayer, bPartsData);
			}
			break;

		case AIPLAYER_ROLE.eAPR_HITTER:
		case AIPLAYER_ROLE.eAPR_1ST_RUNNER:
		case AIPLAYER_ROLE.eAPR_2ST_RUNNER:
		case AIPLAYER_ROLE.eAPR_3ST_RUNNER:
			{
				newPlayer = CreateBatterBasic(buildPlayer, bPartsData);
			}
			break;

		default:
			{
				newPlayer = GlobalData.GetPlayerCacheManager().GetObj( g_PlayerPrefab );	
				Debug.LogError(" BuildPlayerBasic Error!!");
			}
			break;
		}
		
		if (newPlayer == null)
		{
			string strReportString = string.Format("BuildPlayerBasic is Null cardid = {0} aiRole = {1}" ,buildPlayer.GetCardID(), eRole);
			GlobalData.GetLevelManager().ReportLogFile(strReportString);
		}
		
		return newPlayer;
	}
	#endregion

	#region AIPlayer
	/// <summary>
	/// Works out the hit, pitch and defence form IDs for a card; all three stay 0 if the parts row
	/// is missing.
	/// </summary>
	private static void GetPlayerFormData(PlayerCard card, BPlayerCardBaseInfo baseInfo, out uint formHit, out uint formPitch, out uint formDef)
	{
		formHit = 0;
		formPitch = 0;
		formDef = 0;
		
		BPlayerPartsTBL Tbl1 = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
		BPlayerParts partData = null;
		if( !Tbl1.FindFromTBL(baseInfo.GetPartsID(), out partData ) )
		{
			Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + baseInfo.GetPartsID());
			return;
		}
		
		formDef = (uint)partData.m_FormDefence;
		// A card whose defense position is 2 uses defence form 0 regardless of its parts row.
		if(card.GetDefensePosition() == 2)
		{
			formDef = 0;
		}
		
		//강제 설정되어 있는 부분
		if (partData.m_FormHit > 1)
		{
			formHit = (uint)partData.m_FormHit;
		}
		else
		{
			//타격 Hand에 따라 달라진다
			switch(baseInfo.GetHand())
			{
			case BPLAYER_HAND.eBPH_RTRH:
			case BPLAYER_HAND.eBPH_LTRH:	
				formHit = 0;						break;
				
			case BPLAYER_HAND.eBPH_RTLH:
			case BPLAYER_HAND.eBPH_LTLH:
			case BPLAYER_HAND.eBPH_RTBH:
			case BPLAYER_HAND.eBPH_LTBH:
				formHit = 1;						break;
			}
			
		}
		
		// A -1 from GetPitchForm becomes uint.MaxValue through the cast, and the later form lookup
		// then fails.
		formPitch = (uint)GetPitchForm(baseInfo);
	}
	
	/// <summary>
	/// Returns the parts row's throw form when it is zero or more; a negative value is replaced by
	/// the arm-slot number 0 to 7 (right over, side, under, left over, side, under, right
	/// three-quarter, left three-quarter). A negative form with an unmatched slot is returned
	/// unchanged, and a missing parts row gives -1.
	/// </summary>
	private static int GetPitchForm( BPlayerCardBaseInfo baseInfo)
	{
		BPlayerPartsTBL Tbl1 = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
		BPlayerParts partData = null;
		if( !Tbl1.FindFromTBL(baseInfo.GetPartsID(), out partData ) )
		{
			Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + baseInfo.GetPartsID());
			return -1;
		}

		int pitchForm = partData.m_FormThrow;

		if(pitchForm < 0)
		{
			switch(baseInfo.GetPitcherHand())
			{
			case BPLAYER_PITCHER_HAND.eBPPH_RP_OVER:			pitchForm = 0;			break;
			case BPLAYER_PITCHER_HAND.eBPPH_RP_SIDE:			pitchForm = 1;			break;
			case BPLAYER_PITCHER_HAND.eBPPH_RP_UNDER:			pitchForm = 2;			break;
				
			case BPLAYER_PITCHER_HAND.eBPPH_LP_OVER:			pitchForm = 3;			break;
			case BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE:			pitchForm = 4;			break;
			case BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER:			pitchForm = 5;			break;
				
			case BPLAYER_PITCHER_HAND.eBPPH_RP_THREEQUARTER:	pitchForm = 6;			break;
			case BPLAYER_PITCHER_HAND.eBPPH_LP_THREEQUARTER:	pitchForm = 7;			break;
			}
		}

		return pitchForm;
	}

	/// <summary>
	/// Creates an AIPlayer with its hit, pitch and defence motion lists from the form tables, but
	/// no GameObject; in this class BuildAIPlayer is what attaches one. A missing form row returns
	/// null.
	/// </summary>
	public static AIPlayer CreateAIPlayer(PlayerCard playerCard, BPlayerCardBaseInfo baseInfo)
	{
		AIPlayer newPlayer = new AIPlayer();
		newPlayer.SetCardBaseInfo(baseInfo);
		
		uint hitForm = 0;
		uint pitcherForm = 0;
		uint defenceForm = 0;
		
		GetPlayerFormData(playerCard, baseInfo, out hitForm, out pitcherForm, out defenceForm);
		
		// In low quality the hit form depends only on IsLeftHit, so switch hitters get 0 here,
		// although GetPlayerFormData gives them 1.
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LowQuality)
		{
			if (IsLeftHit(baseInfo.GetHand()))
			{
				hitForm = 1;
			}else
			{
				hitForm = 0;
			}
		}
		
		BPartsFormHitTBL Tbl2 = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL) as BPartsFormHitTBL;
		BPartsFormHit partHit = null;
		if( !Tbl2.FindFromTBL(hitForm, out partHit ) )
		{
			Debug.LogError("BPartsFormHitTBL ID Find Error!!, ID : " + hitForm);
			return null;
		}
		newPlayer.SetPlayerHitMotionTypeList( partHit.HitmotionList );
		
		BPartsFormPitchTBL Tbl4 = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMPITCH_TBL) as BPartsFormPitchTBL;
		BPartsFormPitch partPitch = null;
		// In low quality the pitch form is always the arm-slot number, even for custom throw
		// forms.
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LowQuality)
		{
			switch(baseInfo.GetPitcherHand())
			{
			case BPLAYER_PITCHER_HAND.eBPPH_RP_OVER:			pitcherForm = 0;			break;
			case BPLAYER_PITCHER_HAND.eBPPH_RP_SIDE:			pitcherForm = 1;			break;
			case BPLAYER_PITCHER_HAND.eBPPH_RP_UNDER:			pitcherForm = 2;			break;
				
			case BPLAYER_PITCHER_HAND.eBPPH_LP_OVER:			pitcherForm = 3;			break;
			case BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE:			pitcherForm = 4;			break;
			case BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER:			pitcherForm = 5;			break;
				
			case BPLAYER_PITCHER_HAND.eBPPH_RP_THREEQUARTER:	pitcherForm = 6;			break;
			case BPLAYER_PITCHER_HAND.eBPPH_LP_THREEQUARTER:	pitcherForm = 7;			break;
			}
		}
		if( !Tbl4.FindFromTBL(pitcherForm, out partPitch ) )
		{
			Debug.LogError("BPartsFormPitchTBL ID Find Error!!, ID : " + pitcherForm);
			return null;
		}
		newPlayer.SetPlayerPitchMotionTypeList( partPitch.PitchmotionList );
		
		BPartsFormDefenceTBL Tbl5 = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMDEFENCE_TBL) as BPartsFormDefenceTBL;
		BPartsFormDefence partDefence = null;
		if( !Tbl5.FindFromTBL(defenceForm, out partDefence ) )
		{
			Debug.LogError("BPartsFormPitchTBL ID Find Error!!, ID : " + defenceForm);
			return null;
		}
		newPlayer.SetPlayerDefenceMotionTypeList( partDefence.DefencemotionList );
		
		return newPlayer;
	}
	
	/// <summary>
	/// Variant without a PlayerCard: it takes m_FormHit and m_FormDefence straight from the parts
	/// row, with no hand-based hit form and no defense-position override, but the same low-quality
	/// overrides.
	/// </summary>
	public static AIPlayer CreateAIPlayer(BPlayerCardBaseInfo baseInfo)
	{
		AIPlayer newPlayer = new AIPlayer();

		newPlayer.SetCardBaseInfo( baseInfo );
		
		BPlayerPartsTBL Tbl1 = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
		BPlayerParts partData = null;
		if( !Tbl1.FindFromTBL(baseInfo.GetPartsID(), out partData ) )
		{
			Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + baseInfo.GetPartsID());
			return null;
		}
		
		BPartsFormHitTBL Tbl2 = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL) as BPartsFormHitTBL;
		BPartsFormHit partHit = null;
		uint iFormHit = (uint)partData.m_FormHit;
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LowQuality)
		{
			if (IsLeftHit(baseInfo.GetHand()))
			{
				iFormHit = 1;
			}else
			{
				iFormHit = 0;
			}
		}
		if( !Tbl2.FindFromTBL(iFormHit, out partHit ) )
		{
			Debug.LogError("BPartsFormHitTBL ID Find Error!!, ID : " + partData.m_FormHit);
			return null;
		}
		newPlayer.SetPlayerHitMotionTypeList( partHit.HitmotionList );
		
		BPartsFormPitchTBL Tbl4 = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMPITCH_TBL) as BPartsFormPitchTBL;
		int iFormPitch = GetPitchForm(baseInfo);
		BPartsFormPitch partPitch = null;
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_LowQuality)
		{
			switch(baseInfo.GetPitcherHand())
			{
			case BPLAYER_PITCHER_HAND.eBPPH_RP_OVER:			iFormPitch = 0;			break;
			case BPLAYER_PITCHER_HAND.eBPPH_RP_SIDE:			iFormPitch = 1;			break;
			case BPLAYER_PITCHER_HAND.eBPPH_RP_UNDER:			iFormPitch = 2;			break;
				
			case BPLAYER_PITCHER_HAND.eBPPH_LP_OVER:			iFormPitch = 3;			break;
			case BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE:			iFormPitch = 4;			break;
			case BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER:			iFormPitch = 5;			break;
				
			case BPLAYER_PITCHER_HAND.eBPPH_RP_THREEQUARTER:	iFormPitch = 6;			break;
			case BPLAYER_PITCHER_HAND.eBPPH_LP_THREEQUARTER:	iFormPitch = 7;			break;
			}
		}
		if( !Tbl4.FindFromTBL((uint)iFormPitch, out partPitch ) )
		{
			Debug.LogError("BPartsFormPitchTBL ID Find Error!!, ID : " + iFormPitch);
			return null;
		}
		newPlayer.SetPlayerPitchMotionTypeList( partPitch.PitchmotionList );
		
		BPartsFormDefenceTBL Tbl5 = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMDEFENCE_TBL) as BPartsFormDefenceTBL;
		BPartsFormDefence partDefence = null;
		if( !Tbl5.FindFromTBL((uint)partData.m_FormDefence, out partDefence ) )
		{
			Debug.LogError("BPartsFormPitchTBL ID Find Error!!, ID : " + partData.m_FormDefence);
			return null;
		}
		newPlayer.SetPlayerDefenceMotionTypeList( partDefence.DefencemotionList );
		
		return newPlayer;
	}
	
	/// <summary>
	/// Builds an umpire: the home judge uses prefab A and the three base judges prefab B. Only
	/// those four roles are accepted, because the lines below use the object, which stays null for
	/// any other role.
	/// </summary>
	public static AIPlayer CreateJudgePlayer( AIPLAYER_ROLE eAIRole )
	{
		AIPlayer newPlayer = new AIPlayer();
		newPlayer.SetAIRole(eAIRole);
		
		GameObject newGameObject = null;
		
		switch (eAIRole)
		{
		case AIPLAYER_ROLE.eAPR_JUDGE_HOME:
			newGameObject = GlobalData.GetPlayerCacheManager().GetObj( g_PlayerJudgeAPrefab );
			break;
		case AIPLAYER_ROLE.eAPR_JUDGE_1ST:
		case AIPLAYER_ROLE.eAPR_JUDGE_2ST:
		case AIPLAYER_ROLE.eAPR_JUDGE_3ST:
			newGameObject = GlobalData.GetPlayerCacheManager().GetObj( g_PlayerJudgeBPrefab );
			break;
			
		default:
			Debug.LogError(" CreateJudgePlayer Error!! , " + eAIRole);
			break;
		}
		
		// Parenting under the cache manager keeps umpires in the same hierarchy as the players
		// built by BuildAIPlayer.
		newGameObject.transform.parent	= (GlobalData.GetPlayerCacheManager()).gameObject.transform;
		
		newPlayer.SetGameObject(newGameObject);
		
		BipedLinker linker = newGameObject.GetComponent<BipedLinker>();
		linker.Initialize();
		linker.ActiveNameCard(false);
		linker.ActiveAttrCard(false);

		newPlayer.SetBipedLinker(linker);
		
		Rotator rotator = newGameObject.GetComponent<Rotator>();
		newPlayer.SetRotator(rotator);
		
		MotionEvent motionEvent = newGameObject.GetComponent<MotionEvent>();
		newPlayer.SetMotionEvent(motionEvent);
		
		LinkData linkData = newGameObject.GetComponent<LinkData>();
		linkData.SetAIPlayer(newPlayer);
		
		return newPlayer;
	}
	
	/// <summary>
	/// Attaches a body, components and uniform to an existing AIPlayer for a role. It first settles
	/// the uniform ID, then looks up parts, builds the basic object and links its components, and
	/// finally dresses it and fills the attribute card.
	/// </summary>
	public static void BuildAIPlayer(AIPlayerManager aiManager, AIPlayer aiPlayer, AIPLAYER_ROLE role, uint UniformID)
	{
		BPlayerPartsTBL Tbl1 = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_PARTS_TBL ) as BPlayerPartsTBL;
		BPlayerParts partData = null;

		// All-star games in mode 1 use either four fixed all-star uniform IDs, chosen by dugout
		// side and bALHome, or the team's own home or away uniform.
		if( LeagueManager.LeagueInfo.IsAllStarGame() && GlobalData.g_eGameMode == 1)
		{
			if(Singlton<AllStarManager>.I.bAllStarUniform == true)
			{
				if( aiPlayer.GetTeamManager().GetDugOutType() == TEAM_TYPE.eTM_HOME )
				{
					if(Singlton<AllStarManager>.I.bALHome == true)
					{
						UniformID = 1001;
					}
					else
					{
						UniformID = 1003;
					}
				}
				else
				{
					if(Singlton<AllStarManager>.I.bALHome == true)
					{
						UniformID = 1004;
					}
					else
					{
						UniformID = 1002;
					}
				}
			}
			else
			{
				BTeam teamData = null;
				BTeamTBL teamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
				
				uint myTeamID = aiPlayer.GetCardBaseInfo().GetTeamNo();

				// Cards with a nonzero unique ID take the team ID from the player's own team data
				// rather than from the card.
				if(aiPlayer.m_AIPlayerData.GetPlayerCardInfo().GetUniqueID() != 0)
				{
					myTeamID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
				}
				
				if( !teamTbl.FindFromTBL( myTeamID, out teamData ) )
				{
					Debug.LogError("BTeamTBL ID not Exist!! ID : " + myTeamID);
				}
				
				if( aiPlayer.GetTeamManager().GetDugOutType() == TEAM_TYPE.eTM_HOME )
				{
					UniformID = teamData.m_HomeUniform;
				}
				else
				{
					UniformID = teamData.m_AwayUniform;
				}
			}
		}
		else if(GlobalData.g_eGameMode == 1 || GlobalData.g_eGameMode == 0)
		{
			// Outside all-star games in modes 0 and 1, cards with unique ID 0 get fixed offsets
			// added to the uniform ID when an alternate uniform (1 or 2) is set.
			if( aiPlayer.m_AIPlayerData.GetPlayerCardInfo().GetUniqueID() == 0)
			{
				if(GlobalData.nAltUniform > 0)
				{
					if(GlobalData.nAltUniform == 1)
					{
						UniformID += 60u;
					}
					
					if(GlobalData.nAltUniform == 2)
					{
						UniformID += 120u;
					}
				}
			}
		}
		
		
		if( !Tbl1.FindFromTBL( aiPlayer.GetCardBaseInfo().GetPartsID(), out partData ) )
		{
			Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + aiPlayer.GetCardBaseInfo().GetPartsID());
			return;
		}
		
		if (role == AIPLAYER_ROLE.eAPR_HITTER)
		{
			aiPlayer.Clear();
		}
		
		// Role and manager must be set before BuildPlayerBasic: it switches on GetAIRole, and
		// CreateBatterBasic asks GetAIManager for the current pitcher.
		aiPlayer.SetAIRole(role);
		aiPlayer.SetAIManager( aiManager );
		GameObject player = BuildPlayerBasic(aiPlayer, partData);

		player.transform.parent	= (GlobalData.GetPlayerCacheManager()).gameObject.transform;

		player.name = role.ToString();		
		
		aiPlayer.SetGameObject(player);
		
		BipedLinker linker = player.GetComponent<BipedLinker>();
		linker.Initialize();
		linker.SetNameText(aiPlayer.GetCardBaseInfo().GetName(), Utility.GetPlayerCardKindColor(aiPlayer.GetCardBaseInfo().GetKind()));
		linker.SetNameText(aiPlayer.GetCardBaseInfo().GetName(), Color.white);
		
		//Attribute Initialize
		linker.ActiveNameCard(false);
		linker.ActiveAttrCard(false);
		
		aiPlayer.SetBipedLinker( linker );
		
		Rotator rotator = player.GetComponent<Rotator>();
		aiPlayer.SetRotator(rotator);
		
		MotionEvent motionEvent = player.GetComponent<MotionEvent>();
		aiPlayer.SetMotionEvent(motionEvent);
		
		LinkData linkData = player.GetComponent<LinkData>();
		linkData.SetAIPlayer( aiPlayer );
		
		BplayerTeamUniformTBL Tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
		BPlayerTeamUniform tempData = null;
		if( !Tbl.FindFromTBL(UniformID, out tempData ) )
		{
			Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + UniformID);
			return;
		}

		
		// Hitters and runners are dressed as attackers and show a speed value on the attribute
		// card; catchers and every other role show a defence value.
		if (role == AIPLAYER_ROLE.eAPR_HITTER)
		{
			aiPlayer.BuildEquip(tempData, PLAYER_EQUIP_TYPE.ePET_ATTACKER);
			int value = (int)aiPlayer.m_AIPlayerData.CommonSpeed(role, true);
			string strWho = BCommonStringTBL.GetStringG( 220006u );
			linker.SetAttrText( strWho, value );			
			aiPlayer.ActivePersonalEquip(false);
			aiPlayer.ActivePersonalEquip(true);
		}else if(role == AIPLAYER_ROLE.eAPR_CATCHER)
		{
			aiPlayer.BuildEquip(tempData, PLAYER_EQUIP_TYPE.ePET_CATCHER);
			int value = (int)aiPlayer.m_AIPlayerData.CommonDefence();
			string strWho = BCommonStringTBL.GetStringG( 7000285u );
			linker.SetAttrText( strWho, value );
		}
		else if(role == AIPLAYER_ROLE.eAPR_1ST_RUNNER ||
		        role == AIPLAYER_ROLE.eAPR_2ST_RUNNER ||
		        role == AIPLAYER_ROLE.eAPR_3ST_RUNNER
		        )
		{
			aiPlayer.BuildEquip(tempData, PLAYER_EQUIP_TYPE.ePET_ATTACKER);
			aiPlayer.ActivePersonalEquip(false);
			int value = (int)aiPlayer.m_AIPlayerData.CommonSpeed(role, true);
			string strWho = BCommonStringTBL.GetStringG( 220006u );
			linker.SetAttrText( strWho, value );
		}
		else
		{
			aiPlayer.BuildEquip(tempData, PLAYER_EQUIP_TYPE.ePET_DEFENDER);
			int value = (int)aiPlayer.m_AIPlayerData.CommonDefence();
			string strWho = BCommonStringTBL.GetStringG( 7000285u );
			linker.SetAttrText( strWho, value );
		}
		
		if(0 < partData.m_BodyType)
		{
			linker.LoadScaleData( partData.m_BodyType );
			linker.ActiveScaleData();
		}
	}

	/// <summary>
	/// Fills findPlayerList with each player's reach distance to the ball's current position and
	/// asks FindMinElement for the best. The hustle player gets a huge fTime, so it loses to any
	/// other entry with a valid reach time. FindMinElement scans the whole array, so whatever the
	/// unwritten entries beyond these hold also takes part.
	/// </summary>
	public static AIPlayer FindNearestPickBall(FindPlayerElement[] findPlayerList, AIPlayer[] playerList, AIPlayer HustlePlayer)
	{
		BallPhysics3 ball = GlobalData.GetBallPhysic();

		float distance = 0f;
		int iIndex = 0;

		for( int loop = 0; playerList.Length > loop; ++loop )
		{
			if( playerList[loop] == HustlePlayer )
			{
				findPlayerList[iIndex].aiPlayer = playerList[loop];
				findPlayerList[iIndex].fTime = 10000000f;
				iIndex++;
				continue;
			}

			Vector3 posMyPlayerToBall = ball.GetPosition(ball.GetLiveTime());

			distance = playerList[loop].CalcReachDist( posMyPlayerToBall );
			// fTime holds a reach distance here, not a time; FindMinElement only compares the
			// values.
			findPlayerList[iIndex].fTime = distance;
			findPlayerList[iIndex].fBallReachTime = playerList[loop].CalcReachTime( posMyPlayerToBall, true);
			findPlayerList[iIndex].aiPlayer = playerList[loop];
			findPlayerList[iIndex].rPos = posMyPlayerToBall;
			findPlayerList[iIndex].rBPos = posMyPlayerToBall;
			iIndex++;
		}

		FindPlayerElement fp_Element = FindMinElement(findPlayerList);

		if( fp_Element.aiPlayer != null )
		{
			fp_Element.aiPlayer.m_CatchPos				= fp_Element.rPos;
			fp_Element.aiPlayer.m_CatchBallPos			= fp_Element.rBPos;
			fp_Element.aiPlayer.m_fCathBallReachTime	= fp_Element.fBallReachTime;

			Debug.LogError("ReachTime- 2 : " + fp_Element.fBallReachTime.ToString() + " ," + fp_Element.rBPos.magnitude.ToString() );
		}

		return fp_Element.aiPlayer;
	}
	
	/// <summary>
	/// Searches infielders, other than the pitcher, the catcher and the current hustle player, for
	/// a mid-ground catch. POSSIBLE and DIVINGCATCH results become candidates; a DIVINGCATCH_FAIL
	/// player becomes the hustle player, with the last one in list order winning, and gets its
	/// catch data written at once.
	/// </summary>
	public static AIPlayer FindPossible2MiddleCatchGroundBall(FindPlayerElement[] findPlayerList, AIPlayer[] playerList, AIPlayer CurHustlePlayer, out AIPlayer aiHustlePlayer, out DEFENDER_CATCH_TYPE MiddleGroundCatchType, out DEFENDER_CATCH_TYPE MiddleGroundHustleCatchType)
	{
		MiddleGroundHustleCatchType = DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL;
		int rIndex			= 0;
		float fReachTime	= 0f;
		float fBReachTime	= 0f;
		
		aiHustlePlayer = null;
		
		for( int loop = 0; playerList.Length > loop; ++loop )
		{
			if( !playerList[loop].IsInFielder() || 
			   playerList[loop].GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER || 
			   playerList[loop].GetAIRole() == AIPLAYER_ROLE.eAPR_CATCHER || 
			   playerList[loop] == CurHustlePlayer)
			{
				continue;
			}
		
			GameObject tempBallObj = GlobalData.GetSMHitBall();
			BallPhysics3 pBallPhysics = tempBallObj.GetComponent<BallPhysics3>();
			
			Vector3 r_pos;
			Vector3 r_bpos;

			DEFENDER_CATCH_TYPE canCatchGroundType = playerList[loop].CheckMiddleCatchingGroundBall(pBallPhysics, out r_pos, out r_bpos, out fReachTime, out fBReachTime);

			if( canCatchGroundType == DEFENDER_CATCH_TYPE.eMCT_POSSIBLE )
			{
				findPlayerList[rIndex].fTime = fReachTime;
				findPlayerList[rIndex].fBallReachTime = fBReachTime;
				findPlayerList[rIndex].aiPlayer = playerList[loop];
				findPlayerList[rIndex].catchType = canCatchGroundType;
				findPlayerList[rIndex].rPos = r_pos;
				findPlayerList[rIndex].rBPos = r_bpos;
				rIndex++;
			}
			else if( canCatchGroundType == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH )
			{
				findPlayerList[rIndex].fTime = fReachTime;
				findPlayerList[rIndex].fBallReachTime = fBReachTime;
				findPlayerList[rIndex].aiPlayer = playerList[loop];
				findPlayerList[rIndex].catchType = canCatchGroundType;
				findPlayerList[rIndex].rPos = r_pos;
				findPlayerList[rIndex].rBPos = r_bpos;
				rIndex++;
			}
			else if( canCatchGroundType == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL )
			{
				aiHustlePlayer = playerList[loop];
				MiddleGroundHustleCatchType = canCatchGroundType;
				
				aiHustlePlayer.m_CatchPos = r_pos;
				aiHustlePlayer.m_CatchBallPos = r_bpos;
				aiHustlePlayer.m_fCathBallReachTime = fBReachTime;
				Debug.LogError("ReachTime- 3 : " + fBReachTime.ToString() + " ," + r_bpos.magnitude.ToString() );
			}
		}

		FindPlayerElement pl_Element = FindMinElement(findPlayerList);

		// Reports eMCT_NONE when no candidate was accepted, since that is FindMinElement's
		// starting type.
		MiddleGroundCatchType = pl_Element.catchType;

		if( pl_Element.aiPlayer != null )
		{
			pl_Element.aiPlayer.m_CatchPos				= pl_Element.rPos;
			pl_Element.aiPlayer.m_CatchBallPos			= pl_Element.rBPos;
			pl_Element.aiPlayer.m_fCathBallReachTime	= pl_Element.fBallReachTime;
			
			Debug.LogError("ReachTime- 4 : " + pl_Element.fBallReachTime.ToString() + " ," + pl_Element.rBPos.magnitude.ToString() );
		}

		return pl_Element.aiPlayer;
	}
	
	/// <summary>
	/// Ground-ball catch search: every player except the current hustle player who passes
	/// CheckGroundCatchPossible2 becomes a POSSIBLE candidate. rBPos is not written for these
	/// entries, so the winner's ball position comes from the m_CatchBallPos that FindMinElement
	/// sets to rPos.
	/// </summary>
	public static AIPlayer FindPossible2CatchGroundBall(FindPlayerElement[] findPlayerList, AIPlayer[] playerList, AIPlayer CurHustlePlayer)
	{
		Vector3 r_pos;
	
		int rIndex = 0;
		
		float fReachTime	= 0f;
		float fBReachTime	= 0f;
		
		for( int loop = 0; playerList.Length > loop; ++loop )
		{
			if( CurHustlePlayer == playerList[loop] )
				continue;
			
			if( !playerList[loop].CheckGroundCatchPossible2( out r_pos, out fReachTime, out fBReachTime) )
				continue;

			findPlayerList[rIndex].catchType = DEFENDER_CATCH_TYPE.eMCT_POSSIBLE;
			findPlayerList[rIndex].fTime = fReachTime;
			findPlayerList[rIndex].fBallReachTime = fBReachTime;
			findPlayerList[rIndex].aiPlayer = playerList[loop];
			findPlayerList[rIndex].rPos = r_pos;
			rIndex++;
		}

		FindPlayerElement pl_Element = FindMinElement(findPlayerList);

		if( pl_Element.aiPlayer != null )
		{
			pl_Element.aiPlayer.m_CatchPos = pl_Element.rPos;
			pl_Element.aiPlayer.m_fCathBallReachTime = pl_Element.fBallReachTime;
			Debug.LogError("ReachTime- 5 : " + pl_Element.fBallReachTime.ToString() + " ," + pl_Element.rBPos.magnitude.ToString() );
		}

		return pl_Element.aiPlayer;
	}
	
	/// <summary>
	/// Returns the player nearest to the ball's first impact point, among players whose z is
	/// greater than the impact's z. Players 1000 or more away are never chosen, and null is
	/// returned when none qualify.
	/// </summary>
	public static AIPlayer FindNeareastPlayer(AIPlayer[] playerList)
	{
		float fMinDistance = 1000f;
		
		GameObject tempBallObj = GlobalData.GetSMHitBall();
		BallPhysics3 pBallPhysics = tempBallObj.GetComponent<BallPhysics3>();
		
		Vector3 pos = pBallPhysics.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
		Vector3 posChar = Vector3.zero;
		
		AIPlayer ret_Player = null;

		for (int loop = 0; playerList.Length> loop; ++loop)
		{
			posChar = playerList[loop].GetGameObject().transform.position;
			
			if (posChar.z <= pos.z)
				continue;
			
			float dist = Vector3.Distance(playerList[loop].GetGameObject().transform.position, pos);
			
			if (fMinDistance > dist)
			{
				fMinDistance = dist;
				ret_Player = playerList[loop];
			}
		}

		return ret_Player;
	}
	
	/// <summary>
	/// Returns the entry with the largest positive fTime whose player is not null, copying only
	/// fTime and aiPlayer; if every fTime is 0 or less, the result has no player.
	/// </summary>
	public static FindPlayerElement FindMaxElement( FindPlayerElement[] findPlayerList )
	{
		FindPlayerElement retElement = new FindPlayerElement();

		retElement.fTime = 0f;
		retElement.aiPlayer = null;
		
		for (int loop = 0; findPlayerList.Length> loop; ++loop)
		{
			if( findPlayerList[loop].aiPlayer != null &&
			   retElement.fTime < findPlayerList[loop].fTime)
			{
				retElement.fTime = findPlayerList[loop].fTime;
				retElement.aiPlayer = findPlayerList[loop].aiPlayer;
			}
		}

		return retElement;
	}

	/// <summary>
	/// Chooses the best catcher from a candidate list. Entries with no player or a NaN reach time
	/// are skipped. A POSSIBLE entry replaces a diving best whatever the times; otherwise a smaller
	/// fTime wins unless the best is POSSIBLE and the newcomer is a dive. Example: diving at 1.0
	/// then possible at 2.0 ends with the possible entry, and in either order a POSSIBLE entry
	/// wins. Jump catches are compared by time alone, and ties keep the earlier entry.
	/// </summary>
	public static FindPlayerElement FindMinElement( FindPlayerElement[] findPlayerList )
	{
		FindPlayerElement retElement = new FindPlayerElement();
		retElement.fTime = 10000000f;
		retElement.aiPlayer = null;
		retElement.catchType = DEFENDER_CATCH_TYPE.eMCT_NONE;

		for( int loop = 0; findPlayerList.Length > loop; ++loop )
		{
			if( (findPlayerList[loop].aiPlayer != null) && (!float.IsNaN( findPlayerList[loop].fBallReachTime )) )
			{
				//다이빙 캐치인 경우
				//디펜더가 가능하면 그 사람을 선택한다.
				if( (retElement.catchType == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH ||
				     retElement.catchType == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL)
				    && findPlayerList[loop].catchType == DEFENDER_CATCH_TYPE.eMCT_POSSIBLE )
				{
					retElement.fTime			= findPlayerList[loop].fTime;
					retElement.aiPlayer			= findPlayerList[loop].aiPlayer;
					retElement.catchType		= findPlayerList[loop].catchType;
					retElement.rPos				= findPlayerList[loop].rPos;
					retElement.rBPos			= findPlayerList[loop].rBPos;
					retElement.fBallReachTime	= findPlayerList[loop].fBallReachTime;
					// Every entry that becomes the running best has its m_CatchBallPos set to
					// rPos, including entries that are later replaced; callers overwrite the final
					// winner's value.
					retElement.aiPlayer.m_CatchBallPos = retElement.rPos; //리치타임은 그대로 둠.
				}
				else if( retElement.fTime > findPlayerList[loop].fTime )
				{
					//다이빙 캐치인 경우
					//디펜더가 가능하면 그 사람을 선택한다.
					if( retElement.catchType == DEFENDER_CATCH_TYPE.eMCT_POSSIBLE &&
					   ( findPlayerList[loop].catchType == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH ||
					    findPlayerList[loop].catchType == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL ) )
					{
						continue;
					}
					
					retElement.fTime			= findPlayerList[loop].fTime;
					retElement.aiPlayer			= findPlayerList[loop].aiPlayer;
					retElement.catchType		= findPlayerList[loop].catchType;
					retElement.rPos				= findPlayerList[loop].rPos;
					retElement.rBPos			= findPlayerList[loop].rBPos;
					retElement.fBallReachTime	= findPlayerList[loop].fBallReachTime;
					retElement.aiPlayer.m_CatchBallPos = retElement.rPos; //리치타임은 그대로 둠.
				}
			}
		}

		return retElement;
	}
	
	/// <summary>
	/// Fills two lists for a mid-air catch, skipping the pitcher and the catcher: POSSIBLE, diving
	/// and jump catches go to findPlayerList, and failed dives or jumps go to findHPlayerList. Each
	/// list is searched separately with FindMinElement, and both winners get their catch position,
	/// ball position and reach time.
	/// </summary>
	public static void FindPossible2MiddleCatchPlayer(FindPlayerElement[] findPlayerList, FindPlayerElement[] findHPlayerList, AIPlayer[] playerList, out AIPlayer rAIPlayer, out AIPlayer hAIPlayer, out DEFENDER_CATCH_TYPE CatchType, out DEFENDER_CATCH_TYPE HustleCatchType)
	{
		float fReachTime	= 0f;
		float fBReachTime	= 0f;
		
		int iRIndex			= 0;
		int iRHIndex		= 0;
		hAIPlayer			= null;

		DEFENDER_CATCH_TYPE canCatch = DEFENDER_CATCH_TYPE.eMCT_NONE;
		
		for( int loop = 0; playerList.Length > loop; ++loop )
		{
			if( playerList[loop].GetAIRole() == AIPLAYER_ROLE.eAPR_CATCHER ||
			   playerList[loop].GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER )
			{
				continue;
			}
		
			GameObject tempBallObj = GlobalData.GetSMHitBall();
			BallPhysics3 pBallPhysics = tempBallObj.GetComponent<BallPhysics3>();
			
			Vector3 r_pos;
			Vector3 r_bpos;

			canCatch = playerList[loop].CheckMiddleCatching(pBallPhysics, out r_pos, out r_bpos, out fReachTime, out fBReachTime);

			if( canCatch == DEFENDER_CATCH_TYPE.eMCT_POSSIBLE  )
			{
				findPlayerList[iRIndex].fTime = fReachTime;
				findPlayerList[iRIndex].fBallReachTime = fBReachTime;
				findPlayerList[iRIndex].aiPlayer = playerList[loop];
				findPlayerList[iRIndex].catchType = canCatch;
				findPlayerList[iRIndex].rPos = r_pos;
				findPlayerList[iRIndex].rBPos = r_bpos;
				iRIndex++;
			}
			else
			if( playerList[loop].GetAIRole() != AIPLAYER_ROLE.eAPR_CATCHER &&
				( canCatch == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH ||
				  canCatch == DEFENDER_CATCH_TYPE.eMCT_JUMPCATCH
				)
			  )
			{
				findPlayerList[iRIndex].fTime = fReachTime;
				findPlayerList[iRIndex].fBallReachTime = fBReachTime;
				findPlayerList[iRIndex].aiPlayer = playerList[loop];
				findPlayerList[iRIndex].catchType = canCatch;
				findPlayerList[iRIndex].rPos = r_pos;
				findPlayerList[iRIndex].rBPos = r_bpos;
				iRIndex++;
			}
			else if( playerList[loop].GetAIRole() != AIPLAYER_ROLE.eAPR_CATCHER &&
			        ( canCatch == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL ||
			         canCatch == DEFENDER_CATCH_TYPE.eMCT_JUMPCATCH_FAIL
			        )
			        )
			{
				findHPlayerList[iRHIndex].fTime = fReachTime;
				findHPlayerList[iRHIndex].fBallReachTime = fBReachTime;
				findHPlayerList[iRHIndex].aiPlayer = playerList[loop];
				findHPlayerList[iRHIndex].catchType = canCatch;
				findHPlayerList[iRHIndex].rPos = r_pos;
				findHPlayerList[iRHIndex].rBPos = r_bpos;
				iRHIndex++;
			}
		}

		FindPlayerElement retElement = FindMinElement(findPlayerList);
		rAIPlayer = retElement.aiPlayer;
		CatchType = retElement.catchType;

		if( rAIPlayer != null )
		{
			rAIPlayer.m_CatchPos = retElement.rPos;
			rAIPlayer.m_CatchBallPos = retElement.rBPos;
			rAIPlayer.m_fCathBallReachTime = retElement.fBallReachTime;
			
			Debug.LogError("ReachTime- 6 : " + retElement.fBallReachTime.ToString() + " ," + retElement.rBPos.magnitude.ToString() );
		}

		retElement = FindMinElement(findHPlayerList);
		hAIPlayer = retElement.aiPlayer;
		HustleCatchType = retElement.catchType;
		if( hAIPlayer != null )
		{
			hAIPlayer.m_CatchPos = retElement.rPos;
			hAIPlayer.m_CatchBallPos = retElement.rBPos;
			hAIPlayer.m_fCathBallReachTime = retElement.fBallReachTime;
			Debug.LogError("ReachTime- 7 : " + retElement.fBallReachTime.ToString() + " ," + retElement.rBPos.magnitude.ToString() );
		}
	}
	
	/// <summary>
	/// Fly-ball search over every player. POSSIBLE and diving catches become candidates. A failed
	/// dive makes an infielder the hustle player, with the last one in list order winning, but an
	/// outfielder's failed dive stays in the candidate list and can still be chosen.
	/// </summary>
	public static AIPlayer FindPossible2FlyCatchPlayer(FindPlayerElement[] findPlayerList, AIPlayer[] playerList, out DEFENDER_CATCH_TYPE FlyCatchType, out AIPlayer HustlePlayer, out DEFENDER_CATCH_TYPE HustleFlyCatchType)
	{
		HustlePlayer = null;
		HustleFlyCatchType = DEFENDER_CATCH_TYPE.eMCT_NONE;
		int iIndex = 0;
		
		float fReachTime	= 0f;
		float fBReachTime	= 0f;
		for(int loop=0; playerList.Length>loop; ++loop)
		{
			GameObject tempBallObj = GlobalData.GetSMHitBall();
			BallPhysics3 pBallPhysics = tempBallObj.GetComponent<BallPhysics3>();
			
			Vector3 r_pos;
			Vector3 r_bpos;
			DEFENDER_CATCH_TYPE canCatch = playerList[loop].CheckFlyCatching(pBallPhysics, out r_pos, out r_bpos, out fReachTime, out fBReachTime);
			if( canCatch == DEFENDER_CATCH_TYPE.eMCT_POSSIBLE || canCatch == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH )
			{
				findPlayerList[iIndex].fTime = fReachTime;
				findPlayerList[iIndex].fBallReachTime = fBReachTime;
				findPlayerList[iIndex].aiPlayer = playerList[loop];
				findPlayerList[iIndex].catchType = canCatch;
				findPlayerList[iIndex].rPos = r_pos;
				findPlayerList[iIndex].rBPos = r_bpos;
				iIndex++;
			}
			else if( canCatch == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL )
			{
				if( playerList[loop].IsInFielder() )
				{
					HustlePlayer = playerList[loop];
					HustleFlyCatchType = canCatch;
					HustlePlayer.m_CatchPos = r_pos;
					HustlePlayer.m_CatchBallPos = r_bpos;
					HustlePlayer.m_fCathBallReachTime = fBReachTime;
					Debug.LogError("ReachTime- 8 : " + fBReachTime.ToString() + " ," + r_bpos.magnitude.ToString() );
				}
				else
				{
					findPlayerList[iIndex].fTime = fReachTime;
					findPlayerList[iIndex].fBallReachTime = fBReachTime;
					findPlayerList[iIndex].aiPlayer = playerList[loop];
					findPlayerList[iIndex].catchType = canCatch;
					findPlayerList[iIndex].rPos = r_pos;
					findPlayerList[iIndex].rBPos = r_bpos;
					iIndex++;
				}
			}
		}

		FindPlayerElement fp_Element = FindMinElement(findPlayerList);

		FlyCatchType = fp_Element.catchType;

		if( fp_Element.aiPlayer != null)
		{
			fp_Element.aiPlayer.m_CatchPos = fp_Element.rPos;
			fp_Element.aiPlayer.m_CatchBallPos = fp_Element.rBPos;
			fp_Element.aiPlayer.m_fCathBallReachTime = fp_Element.fBallReachTime;
			Debug.LogError("ReachTime- 1 : " + fp_Element.fBallReachTime.ToString() + " ," + fp_Element.rBPos.magnitude.ToString() );
		}

		return fp_Element.aiPlayer;
	}
	
	/// <summary>
	/// Item slots shown on a catcher: body, pants, face, undershirt, shoes and both armbands; every
	/// other slot, including any not listed, is hidden.
	/// </summary>
	public static bool CheckCatcherItem(ITEM_EQUIP iEquip)
	{
		switch (iEquip)
		{
		case ITEM_EQUIP.eIE_BODY:
			return true;
			
		case ITEM_EQUIP.eIE_PANTS:
			return true;

		case ITEM_EQUIP.eIE_FACE:
			return true;

		case ITEM_EQUIP.eIE_UNDER_SHIRTS:
			return true;
			
		case ITEM_EQUIP.eIE_GLOVE_L:
			return false;
			
		case ITEM_EQUIP.eIE_GLOVE_R:
			return false;
			
		case ITEM_EQUIP.eIE_SHOSE:
			return true;
			
		case ITEM_EQUIP.eIE_GUARD_FOOT_L:
			return false;
			
		case ITEM_EQUIP.eIE_GUARD_FOOT_R:
			return false;
			
		case ITEM_EQUIP.eIE_CAP:
			return false;
			
		case ITEM_EQUIP.eIE_ARM_L:
			return false;

		case ITEM_EQUIP.eIE_ARM_R:
			return false;
			
		case ITEM_EQUIP.eIE_GOGGLE:
			return false;
			
		case ITEM_EQUIP.eIE_ARMBAND_L:
			return true;

		case ITEM_EQUIP.eIE_ARMBAND_R:
			return true;
			
		case ITEM_EQUIP.eIE_BAT_L:
			return false;

		case ITEM_EQUIP.eIE_BAT_R:
			return false;
			
		default:
			return false;
		}
	}
	
	/// <summary>
	/// Attackers show every listed slot, from body to both bats; only values not listed return
	/// false.
	/// </summary>
	public static bool CheckAttackerItem(ITEM_EQUIP iEquip)
	{
		switch (iEquip)
		{
		case ITEM_EQUIP.eIE_BODY:
			return true;
			
		case ITEM_EQUIP.eIE_PANTS:
			return true;
			
		case ITEM_EQUIP.eIE_FACE:
			return true;
			
		case ITEM_EQUIP.eIE_UNDER_SHIRTS:
			return true;
			
		case ITEM_EQUIP.eIE_GLOVE_L:
			return true;
			
		case ITEM_EQUIP.eIE_GLOVE_R:
			return true;
			
		case ITEM_EQUIP.eIE_SHOSE:
			return true;
			
		case ITEM_EQUIP.eIE_GUARD_FOOT_L:
			return true;
			
		case ITEM_EQUIP.eIE_GUARD_FOOT_R:
			return true;
			
		case ITEM_EQUIP.eIE_CAP:
			return true;
			
		case ITEM_EQUIP.eIE_ARM_L:
			return true;
			
		case ITEM_EQUIP.eIE_ARM_R:
			return true;
			
		case ITEM_EQUIP.eIE_GOGGLE:
			return true;
			
		case ITEM_EQUIP.eIE_ARMBAND_L:
			return true;
			
		case ITEM_EQUIP.eIE_ARMBAND_R:
			return true;
			
		case ITEM_EQUIP.eIE_BAT_L:
			return true;
			
		case ITEM_EQUIP.eIE_BAT_R:
			return true;
			
		default:
			return false;
		}
	}
	
	/// <summary>
	/// Defenders show every listed slot except the foot guards, armbands and bats.
	/// </summary>
	public static bool CheckDefenderItem(ITEM_EQUIP iEquip)
	{
		switch (iEquip)
		{		
		case ITEM_EQUIP.eIE_BODY:
			return true;
			
		case ITEM_EQUIP.eIE_PANTS:
			return true;

		case ITEM_EQUIP.eIE_FACE:
			return true;

		case ITEM_EQUIP.eIE_UNDER_SHIRTS:
			return true;
			
		case ITEM_EQUIP.eIE_GLOVE_L:
			return true;
			
		case ITEM_EQUIP.eIE_GLOVE_R:
			return true;
			
		case ITEM_EQUIP.eIE_SHOSE:
			return true;
			
		case ITEM_EQUIP.eIE_GUARD_FOOT_L:
			return false;
			
		case ITEM_EQUIP.eIE_GUARD_FOOT_R:
			return false;
			
		case ITEM_EQUIP.eIE_CAP:
			return true;
			
		case ITEM_EQUIP.eIE_ARM_L:
			return true;

		case ITEM_EQUIP.eIE_ARM_R:
			return true;
			
		case ITEM_EQUIP.eIE_GOGGLE:
			return true;
			
		case ITEM_EQUIP.eIE_ARMBAND_L:
			return false;

		case ITEM_EQUIP.eIE_ARMBAND_R:
			return false;
			
		case ITEM_EQUIP.eIE_BAT_L:
			return false;

		case ITEM_EQUIP.eIE_BAT_R:
			return false;
			
		default:
			return false;
		}
	}

	//공속도를 구하는 수식
	//=================================================
	private static float CalcBallSpeedApplyStrengthValue(AIPlayer aiPlayer)
	{
		float a_fStrengthRate = aiPlayer.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate();
		
		if( a_fStrengthRate < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND ) )
		{
			a_fStrengthRate = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLSPEED_STRENGTH_3RD );
			return a_fStrengthRate;
		}else if( a_fStrengthRate < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST ) )
		{
			a_fStrengthRate = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLSPEED_STRENGTH_2ND );
			return a_fStrengthRate;
		}

		a_fStrengthRate = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLSPEED_STRENGTH_1ST );
		return a_fStrengthRate;
	}
	
	/// <summary>
	/// Release grade mapped to a ball-speed reduction fraction; an unknown grade gives 0, meaning
	/// no reduction.
	/// </summary>
	private static float CalcBallSpeedApplyReleaseTime(BPLAYER_PITCH_RELEASE pitcherRelease)
	{
		switch (pitcherRelease)
		{
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:		
		{
			float ret = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLSPEED_RELEASE_BAD );
			return ret;
		}
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:	
		{
			float ret = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLSPEED_RELEASE_NORMAL );
			return ret;
		}
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:		
		{
			float ret = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLSPEED_RELEASE_GOOD );
			return ret;
		}
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:	
		{
			float ret = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLSPEED_RELEASE_PERFECT );
			return ret;
		}
		}
		return 0f;
	}
	
	/// <summary>
	/// Release grade mapped to a ball-quality reduction fraction; an unknown grade gives 0.
	/// </summary>
	private static float CalcBallQualityApplyReleaseTime(BPLAYER_PITCH_RELEASE pitcherRelease)
	{
		switch (pitcherRelease)
		{
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:		
		{
			float ret = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLQUALITY_RELEASE_BAD );
			return ret;
		}
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:	
		{
			float ret = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLQUALITY_RELEASE_NORMAL );
			return ret;
		}
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:		
		{
			float ret = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLQUALITY_RELEASE_GOOD );
			return ret;
		}
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:	
		{
			float ret = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLQUALITY_RELEASE_PERFECT );
			return ret;
		}
		}
		return 0f;
	}
	
	/// <summary>
	/// Same tiers as CalcPitchTime, but used as a ball-quality reduction fraction in
	/// CalcBallQuality.
	/// </summary>
	private static float CalcBallQualityApplyStrengthValue(AIPlayer aiPlayer)
	{
		float a_fStrengthRate = aiPlayer.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate();
		
		if( a_fStrengthRate < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND ) )
		{
			a_fStrengthRate = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_3RD );
			return a_fStrengthRate;
		}else if( a_fStrengthRate < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST ) )
		{
			a_fStrengthRate = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_2ND );
			return a_fStrengthRate;
		}

		a_fStrengthRate = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_1ST );
		return a_fStrengthRate;
	}
	//=================================================

	public static float GetBallTypeSate(AISimulationPlayer playerData, int ballTypeID)
	{
		// Looks for the slot holding ballTypeID and returns that slot's pitch value from the
		// simulation player; 0 when no slot matches. The cast assumes BPLAYER_STATPICTH and
		// BPLAYER_PITCH number their slots the same way.
		for ( BPLAYER_STATPICTH loop = BPLAYER_STATPICTH.eBPSP_PITCH1; BPLAYER_STATPICTH.eBPSP_PITCH_MAX > loop; ++loop )
		{
			if ( ballTypeID == playerData.GetPlayerCardBaseInfo().GetPitcherPitchType( (BPLAYER_PITCH)loop ) )
			{
				return playerData.PitcherPitchValue((BPLAYER_PITCH)loop);
			}
		}

		return 0f;
	}

	/// <summary>
	/// Same search, returning the card's own pitch value.
	/// </summary>
	public static float GetBallTypeSate(BPlayerCardBaseInfo playerData, int ballTypeID)
	{
		for ( BPLAYER_STATPICTH loop = BPLAYER_STATPICTH.eBPSP_PITCH1; BPLAYER_STATPICTH.eBPSP_PITCH_MAX > loop; ++loop )
		{
			if ( ballTypeID == playerData.GetPitcherPitchType( (BPLAYER_PITCH)loop ) )
			{
				return playerData.GetPitcherPitchValue((BPLAYER_PITCH)loop);
			}
		}
		
		return 0f;
	}

	/// <summary>
	/// There is no break, so if several slots hold ballTypeID the last one's turn and count are
	/// kept; with none both stay 0.
	/// </summary>
	public static void GetPitcherPitchTurnAndCount( AISimulationPlayer playerData, int ballTypeID, out byte turn, out byte count)
	{
		turn	= 0;
		count	= 0;

		for( BPLAYER_STATPICTH loop = BPLAYER_STATPICTH.eBPSP_PITCH1; BPLAYER_STATPICTH.eBPSP_PITCH_MAX > loop; ++loop )
		{
			if ( ballTypeID == playerData.GetPlayerCardBaseInfo().GetPitcherPitchType( (BPLAYER_PITCH)loop ) )
			{
				playerData.GetPlayerCardInfo().GetPitcherPitchTurnAndCount( (BPLAYER_PITCH)loop, out turn, out count );
			}
		}
	}

	/// <summary>
	/// Lower pitch values give better grades: below DIVIDE_1ST gives PERFECT and below DIVIDE_2ND
	/// gives GOOD. Otherwise stamina decides: above STRENGTH_DIVIDE_1ST gives NORMAL, and lower
	/// tiers roll 0..1 against a BAD chance. These tests use &gt;, so a rate exactly on a threshold
	/// falls into the lower tier, whereas the &lt; tests in CalcPitchTime put it in the upper one.
	/// </summary>
	public static BPLAYER_PITCH_RELEASE CalcPitchRelease( float fCurStrengthRate, float fPitchValue)
	{
		if( fPitchValue < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_DIVIDE_1ST ) )
		{
			return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT;
		}else if( fPitchValue < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_DIVIDE_2ND ) )
		{
			return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;
		}else
		{
			float retTemp = 0f;
			
			if(fCurStrengthRate > GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST ))
			{
				return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
			}else if(fCurStrengthRate > GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND ))
			{
				retTemp = UnityEngine.Random.Range(0f, 1f);

				if(retTemp < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_NORMAL_STRENGTH2ND_BAD_PER ))
				{
					return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD;
				}else
				{
					return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
				}
			}else 
			{
				retTemp = UnityEngine.Random.Range(0f, 1f);

				if(retTemp < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_NORMAL_STRENGTH3RD_BAD_PER ))
				{
					return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD;
				}else
				{
					return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
				}
			}
		}
	}

	/// <summary>
	/// Pitch speed and timing. The speed stat picks a base speed between the ball's minimum and
	/// maximum; release and stamina fractions of that same base are then subtracted, not
	/// compounded. Example: base 140 with fractions 0.05 and 0.1 gives 140 - 7 - 14 = 119. A null
	/// ballData returns 0 with both outputs 0.
	/// </summary>
	public static float CalcBallSpeed(AIPlayer aiPlayer, BALLDATA ballData, float fPSpeed, BPLAYER_PITCH_RELEASE pitcherRelease, out float fThrowPower, out float fballspeed2)
	{
		fThrowPower = 0f;
		fballspeed2 = 0f;
		
		if (ballData == null)
		{
			Debug.LogError("BallData == null");
			return 0f;
		}
		
		float tempValue	= ( fPSpeed - DEFINE.PLAYER_POWER_MIN_VALUE ) / (DEFINE.PLAYER_POWER_MAX_VALUE - DEFINE.PLAYER_POWER_MIN_VALUE);
		float tempBallSpeed	= Mathf.Lerp( ballData.fMinSpeed, ballData.fMaxSpeed, tempValue);
		
		//구속 보정 공식 > Release
		float fBSReleaseValueR	= tempBallSpeed * CalcBallSpeedApplyReleaseTime(pitcherRelease);
		
		//구속 보정 공식 > 스테미나
		float fBSStrengthValue  = tempBallSpeed * CalcBallSpeedApplyStrengthValue(aiPlayer);
		
		//구속 최종 계산
		tempBallSpeed = tempBallSpeed - fBSReleaseValueR - fBSStrengthValue;
		
		//구속을 거리에 대한 던지기 파워로 환산
		fThrowPower = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_PITCHER_THROW_POWER_MAX ) * tempBallSpeed / GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_THROWBALL_SPEED_MAX );
		
		float tempSpeed = 0f;
		
		MonoBehaviourExtend gameMngr = GlobalData.GetGameManager();
		
		float HitPostion = 1f;
		// When the game manager reports class type 6, it is used as an HDLSceneManager: the view
		// ratio follows its play type and the batter distance comes from it; otherwise the
		// hit-view ratio and a distance of 1 are used.
		if (gameMngr.GetClassType() == 6)
		{
			HDLSceneManager HDLMngr = gameMngr as HDLSceneManager;
			if (HDLMngr.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
			{
				tempSpeed = tempBallSpeed / ballData.fHitViewThrowRatio;
			}else
			{
				tempSpeed = tempBallSpeed / ballData.fThrowViewThrowRatio;
			}
			
			HitPostion = HDLMngr.fDistanceBatter;
		}
		else
		{
			tempSpeed = tempBallSpeed / ballData.fHitViewThrowRatio;
		}
		
		// The return value equals 3600 * THROW_DISTANCE / tempSpeed; fballspeed2 uses the same
		// formula with the batter distance subtracted from the throw distance first.
		float temp = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_THROW_DISTANCE ) / ( tempSpeed / 3600f );
		
		fballspeed2 = (GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - HitPostion)  / (tempSpeed / 3600f);
		
		return temp;
	}
	
	/// <summary>
	/// Simpler version from card data alone: it assumes a NORMAL release, applies no stamina cut,
	/// and does not compute the second timing value.
	/// </summary>
	public static float CalcBallSpeed(BALLDATA ballData, BPlayerCardBaseInfo playerData, out float fThrowPower)
	{
		float tempValue	= ( (float)playerData.GetPitcherSpeed() - DEFINE.PLAYER_POWER_MIN_VALUE ) / (DEFINE.PLAYER_POWER_MAX_VALUE - DEFINE.PLAYER_POWER_MIN_VALUE);
		float tempBallSpeed	= Mathf.Lerp( ballData.fMinSpeed, ballData.fMaxSpeed, tempValue);
		
		//구속 보정 공식 > Release
		float fBSReleaseValueR	= tempBallSpeed * CalcBallSpeedApplyReleaseTime( BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL );
		
		//구속 최종 계산
		tempBallSpeed = tempBallSpeed - fBSReleaseValueR;
		
		//구속을 거리에 대한 던지기 파워로 환산
		fThrowPower = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_PITCHER_THROW_POWER_MAX ) * tempBallSpeed / GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_THROWBALL_SPEED_MAX );
		
		float tempSpeed = 0f;
		
		MonoBehaviourExtend gameMngr = GlobalData.GetGameManager();
		
		if (gameMngr.GetClassType() == 6)
		{
			HDLSceneManager HDLMngr = gameMngr as HDLSceneManager;
			if (HDLMngr.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
			{
				tempSpeed = tempBallSpeed / ballData.fHitViewThrowRatio;
			}else
			{
				tempSpeed = tempBallSpeed / ballData.fThrowViewThrowRatio;
			}
		}
		else
		{
			tempSpeed = tempBallSpeed / ballData.fHitViewThrowRatio;
		}
		
		float temp = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_THROW_DISTANCE ) / ( tempSpeed / 3600f );
		
		return temp;
	}
	
	/// <summary>
	/// Ball quality: the pitch stat normalised to 0..1, then reduced by stamina and release
	/// fractions of that value. Example: 0.5 with fractions 0.1 and 0.2 gives 0.5 - 0.05 - 0.1 =
	/// 0.35. The result is not clamped.
	/// </summary>
	public static float CalcBallQuality(AIPlayer aiPlayer, AISimulationPlayer playerData, BPLAYER_PITCH_RELEASE pitcherRelease, int ballTypeID)
	{
		float tempValue	= (GetBallTypeSate(playerData, ballTypeID) - DEFINE.PLAYER_POWER_MIN_VALUE) / (DEFINE.PLAYER_POWER_MAX_VALUE - DEFINE.PLAYER_POWER_MIN_VALUE);
		
		//구질 보정 공식 > 체력
		float fBallQuality_Strength = tempValue * CalcBallQualityApplyStrengthValue( aiPlayer );
		
		//구질 보정 공식 > Release
		float fBallQuality_Release = tempValue * CalcBallQualityApplyReleaseTime( pitcherRelease );
		
		//구질 최종 계산
		tempValue = tempValue - fBallQuality_Strength - fBallQuality_Release;
		
		return tempValue;
	}
	
	/// <summary>
	/// Card-only version that assumes a NORMAL release and applies no stamina cut.
	/// </summary>
	public static float CalcBallQuality(BPlayerCardBaseInfo playerData, int ballTypeID)
	{
		float tempValue	= (GetBallTypeSate(playerData, ballTypeID) - DEFINE.PLAYER_POWER_MIN_VALUE) / (DEFINE.PLAYER_POWER_MAX_VALUE - DEFINE.PLAYER_POWER_MIN_VALUE);
		
		//구질 보정 공식 > Release
		float fBallQuality_Release = tempValue * CalcBallQualityApplyReleaseTime( BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL );
		
		//구질 최종 계산
		tempValue = tempValue - fBallQuality_Release;
		
		return tempValue;
	}
	#endregion
	
	#region Pitch Area
	//
	//Pitch Area
	//
	public static Vector2 GetStrikeZoneCenter()
	{
		float height = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YWIDTH );
		float fHeightOffset = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YHEIGHT );
		
		Vector2 fOffset = (Vector2)(new Vector3(0f, fHeightOffset + height * 0.5f));
		
		return fOffset;	
	}
	
	/// <summary>
	/// Classifies a horizontal position using a band slightly wider than the zone's half-width
	/// (0.525 of the width). Past the right edge gives RIGHT, or LEFT for a left-handed batter;
	/// strictly inside the band gives CENTER; anything else gives the opposite side. A value
	/// exactly at +threshold also falls into that last branch.
	/// </summary>
	public static BALL_POS GetHutSwingType(float fX, bool bLeft)
	{
		float width = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_XWIDTH );
		
		width *= 0.525f;
		
		if( fX  > width)
		{
			if(bLeft)
				return BALL_POS.eBP_LEFT;
			
			return BALL_POS.eBP_RIGHT;
		}
		else if(fX  > -width && fX < width)
			return BALL_POS.eBP_CENTER;
		else
		{
			if( bLeft )
				return BALL_POS.eBP_RIGHT;
			
			return BALL_POS.eBP_LEFT;
		}
	}

	/// <summary>
	/// Lookup from a 5 by 5 grid of column and row indices, each -1 to 3 with 1 as the centre, to
	/// catcher motion numbers 1 to 17; pairs outside the grid give 0.
	/// </summary>
	private static int GetCatcherMotionNo( int xIndex ,int yIndex )
	{
		int index = 0;
		
		switch( xIndex )
		{
		case	-1:
				switch( yIndex )
				{
				case	-1:			index = 17;				break;
				case	0:			index = 17;				break;
				case	1:			index = 14;				break;
				case	2:			index = 12;				break;
				case	3:			index = 12;				break;
				}
				break;
				
		case	0:
				switch( yIndex )
				{
				case	-1:			index = 17;				break;
				case	0:			index = 9;				break;
				case	1:			index = 6;				break;
				case	2:			index = 3;				break;
				case	3:			index = 12;				break;
				}
				break;
				
		case	1:
				switch( yIndex )
				{
				case	-1:			index = 16;				break;
				case	0:			index = 8;				break;
				case	1:			index = 5;				break;
				case	2:			index = 2;				break;
				case	3:			index = 11;				break;
				}
				break;
				
		case	2:
				switch( yIndex )
				{
				case	-1:			index = 15;				break;
				case	0:			index = 7;				break;
				case	1:			index = 4;				break;
				case	2:			index = 1;				break;
				case	3:			index = 10;				break;
				}
				break;
				
		case	3:
				switch( yIndex )
				{
				case	-1:			index = 15;				break;
				case	0:			index = 15;				break;
				case	1:			index = 13;				break;
				case	2:			index = 10;				break;
				case	3:			index = 10;				break;
				}
				break;
		}
		return index;
	}

	/// <summary>
	/// Picks a catcher catch motion from where the ball crosses a zone enlarged by 1.4. Each axis
	/// is placed in one of five bands around the centre: beyond (1 + gap) cells gives index 3 or
	/// -1, beyond half a cell gives 2 or 0, and within half a cell gives 1.
	/// </summary>
	public static PLAYER_MOTION_TYPE CalcCatcherMotionType(Vector3 Pos)
	{
		float width = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_XWIDTH );
		float height = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YWIDTH );
		float fHeightOffset = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YHEIGHT );
		
		Vector2 fOffset = (Vector2)(new Vector3(0f, fHeightOffset + height * 0.5f));
		
		//차이 값
		width *= 1.4f;
		height *= 1.4f;
		
		float divSize = width / 3f;
		float divHSize = height / 3f;
		
		float fPosX = Pos.x + width * 0.5f;
		int yIndex = 0;
		int xIndex = 0;
		
		// Horizontal offset from x = 0, since the centre offset's x is zero.
		float fPosY = Pos.x - fOffset.x;
		
		if(fPosY > 0f)
		{
			if(fPosY > divSize * (1f+GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_XWIDTH_GAP )))
				xIndex = 3;
			else if(fPosY > divSize * 0.5f)
				xIndex = 2;
			else
				xIndex = 1;
		}
		else
		{
			if( Utility.FABS(fPosY) > divSize * (1f+GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_XWIDTH_GAP )) )
				xIndex = -1;
			else if( Utility.FABS(fPosY) > divSize * 0.5f )
				xIndex = 0;
			else
				xIndex = 1;
		}
		
		fPosY = Pos.y - fOffset.y;
		
		if(fPosY > 0f)
		{
			if(fPosY > divHSize * (1f+GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YWIDTH_GAP )))
				yIndex = 3;
			else if(fPosY > divHSize * 0.5f)
				yIndex = 2;
			else
				yIndex = 1;
		}
		else
		{
			if( Utility.FABS(fPosY) > divHSize * (1f+GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YWIDTH_GAP )) )
				yIndex = -1;
			else if( Utility.FABS(fPosY) > divHSize * 0.5f )
				yIndex = 0;
			else
				yIndex = 1;
		}
		
		// Numbers 10 to 17, used for balls beyond the zone edges, reuse the catch motions of the
		// numbers 1 to 9. Example: a ball at the centre gives indices (1, 1), number 5 and CATCH5;
		// 0 gives ePMT_NONE.
		int motion_setX = GetCatcherMotionNo(xIndex, yIndex);
		switch (motion_setX)
		{
		case -1:
			break;
			
		case 0:
			break;
			
		case 1:
			return PLAYER_MOTION_TYPE.ePMT_C_CATCH1_CA;
			
		case 2:
			return PLAYER_MOTION_TYPE.ePMT_C_CATCH2_CA;
			
		case 3:
			return PLAYER_MOTION_TYPE.ePMT_C_CATCH3_CA;
			
		case 4:
			return PLAYER_MOTION_TYPE.ePMT_C_CATCH4_CA;
			
		case 5:
			return PLAYER_MOTION_TYPE.ePMT_C_CATCH5_CA;
		case 6:
			return PLAYER_MOTION_TYPE.ePMT_C_CATCH6_CA;
			
		case 7:
			return PLAYER_MOTION_TYPE.ePMT_C_CATCH7_CA;
			
		case 8:
			return PLAYER_MOTION_TYPE.ePMT_C_CATCH8_CA;
			
		case 9:
			return PLAYER_MOTION_TYPE.ePMT_C_CATCH9_CA;
		case 10:
			return PLAYER_MOTION_TYPE.ePMT_C_CATCH1_CA;
			
		case 11:
			return PLAYER_MOTION_TYPE.ePMT_C_CATCH2_CA;
			
		case 12:
			return PLAYER_MOTION_TYPE.ePMT_C_CATCH3_CA;
			
		case 13:
			return PLAYER_MOTION_TYPE.ePMT_C_CATCH4_CA;
			
		case 14:
			return PLAYER_MOTION_TYPE.ePMT_C_CATCH6_CA;

		case 15:
			return PLAYER_MOTION_TYPE.ePMT_C_CATCH7_CA;
			
		case 16:
			return PLAYER_MOTION_TYPE.ePMT_C_CATCH8_CA;
			
		case 17:
			return PLAYER_MOTION_TYPE.ePMT_C_CATCH9_CA;
		}
		
		return PLAYER_MOTION_TYPE.ePMT_NONE;
	}
	#endregion

	/// <summary>
	/// Release acceleration interpolated from the 40-labelled value to the 100-labelled value by
	/// the control stat's position between the power minimum and maximum.
	/// </summary>
	public static float GetPitchReleaseAccelValue( ushort pitcherControl )
	{
		float initControlValue =
			GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_COTROL_RELEASE_ACCEL_40 );
		
		float rateControlValue =
			GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_COTROL_RELEASE_ACCEL_100 );
		
		return Mathf.Lerp( initControlValue, rateControlValue, ( pitcherControl - DEFINE.PLAYER_POWER_MIN_VALUE ) / ( DEFINE.PLAYER_POWER_MAX_VALUE - DEFINE.PLAYER_POWER_MIN_VALUE ) );
	}
	
	/// <summary>
	/// The arguments are reversed compared with the other interpolations: low control gives the
	/// maximum release size and high control the minimum.
	/// </summary>
	public static float GetPitchReleaseSize( ushort pitcherControl )
	{
		float initControlValue =
			GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_COTROL_RELEASE_SIZE_MIN );
		float fMaxSize = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_COTROL_RELEASE_SIZE_MAX );
		float retValue = 0f;
		
		retValue = Mathf.Lerp( fMaxSize, initControlValue, (pitcherControl - DEFINE.PLAYER_POWER_MIN_VALUE) / (DEFINE.PLAYER_POWER_MAX_VALUE - DEFINE.PLAYER_POWER_MIN_VALUE));
		return retValue;
	}

	/// <summary>
	/// Scatters the tracking target around the pitch by up to fValue on each axis. The inner and
	/// extended boxes use fixed ranges, while outside the extended box the range grows with the
	/// contact stat. Any other type keeps fValue at 0 and returns the pitch position itself.
	/// </summary>
	public static Vector2 GetAutoTrackingPos(float contact, Vector2 PitchPos, AUTO_TRACKING_TYPE ATType)
	{
		float fValue = 0f;

		switch(ATType)
		{
		case		AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTBOX:
			fValue = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_AUTOTRACKING_RANGE_CONTACTBOX );
			break;

		case		AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTEXTBOX:
			fValue = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_AUTOTRACKING_RANGE_CONTACTBOX_EXT );
			break;

		case		AUTO_TRACKING_TYPE.eATT_OUTSIDE_CONTACTEXTBOX:
			{
				GameConfigReader gameConfig = GlobalData.GetLevelManager().m_GameConfig;
				
				float fTempValue = (contact - DEFINE.PLAYER_POWER_MIN_VALUE ) / (DEFINE.PLAYER_POWER_MAX_VALUE - DEFINE.PLAYER_POWER_MIN_VALUE);
				
				float max = gameConfig.GetData(GAME_CONFIG.eGC_AUTOTRACKING_RANGE_OUT_MAX);
				float min = gameConfig.GetData(GAME_CONFIG.eGC_AUTOTRACKING_RANGE_OUT_MIN);
				
				fValue = Mathf.Lerp( min, max, fTempValue );
			}
			break;
		}

		Vector2 pos = Vector2.zero;

		pos.x = Random.Range( PitchPos.x - fValue, PitchPos.x + fValue );
		pos.y = Random.Range( PitchPos.y - fValue, PitchPos.y + fValue );

		return pos;
	}
	/// <summary>
	/// Auto-tracking move speed interpolated between its configured minimum and maximum by the
	/// contact stat.
	/// </summary>
	public static float GetAutoTrackingSpeed(float contact)
	{
		GameConfigReader gameConfig = GlobalData.GetLevelManager().m_GameConfig;
		
		float fTempValue = (contact - DEFINE.PLAYER_POWER_MIN_VALUE ) / (DEFINE.PLAYER_POWER_MAX_VALUE - DEFINE.PLAYER_POWER_MIN_VALUE);
		
		float max = gameConfig.GetData(GAME_CONFIG.eGC_AUTOTRACKING_MOVESPEED_MAX);
		float min = gameConfig.GetData(GAME_CONFIG.eGC_AUTOTRACKING_MOVESPEED_MIN);
		
		return Mathf.Lerp( min, max, fTempValue );
	}
		
	/// <summary>
	/// Hands whose throwing part is left (LT): left-left, left-right and left-both.
	/// </summary>
	public static bool IsLeftThrow(BPLAYER_HAND bHand)
	{
		if(bHand == BPLAYER_HAND.eBPH_LTLH ||
		   bHand == BPLAYER_HAND.eBPH_LTRH ||
		   bHand == BPLAYER_HAND.eBPH_LTBH)
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Only pure left hitters count; switch hitters (BH) return false here and are handled by
	/// IsSwitchHit.
	/// </summary>
	public static bool IsLeftHit(BPLAYER_HAND bHand)
	{
		if(bHand == BPLAYER_HAND.eBPH_LTLH ||
		   bHand == BPLAYER_HAND.eBPH_RTLH )
		{
			return true;
		}
		
		return false;
	}
	
	public static bool IsSwitchHit(BPLAYER_HAND bHand)
	{
		if(bHand == BPLAYER_HAND.eBPH_LTBH ||
		   bHand == BPLAYER_HAND.eBPH_RTBH )
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Returns the staff card's bonus for a stat when the team is one of the two in the current
	/// mode's simulation, has a staff card with a nonzero ID, and that card's team matches
	/// nInputCardTeamID; otherwise 0. A teamID of 0, or a game mode other than 0, 1 or 2, gives 0.
	/// </summary>
	public static uint GetStaffBuff( uint nInputTeamID, uint nInputCardTeamID, PLAYERCARD_ADD_STAT nInputStat )
	{
		if( 0 >= nInputTeamID )
		{
			return 0;
		}
		
		AISimulationManager pAIManager = null;
		TEAM_TYPE teamType = TEAM_TYPE.eTM_AWAY;
		
		if( GlobalData.g_eGameMode == 1 )
		{
			pAIManager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
		}
		else if( GlobalData.g_eGameMode == 0 )
		{
			pAIManager = GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager;
		}
		else if( GlobalData.g_eGameMode == 2 )
		{
			pAIManager = GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager;
		}
		
		if( pAIManager != null )
		{
			if( pAIManager.m_Team[0].m_UID != nInputTeamID &&
			    pAIManager.m_Team[1].m_UID != nInputTeamID )
			{
				return 0;
			}
			
			// Starts from the away slot's index and switches to the home slot when the away team's
			// UID does not match, so the TEAM_TYPE values double as indices into m_Team.
			if( pAIManager.m_Team[(int)teamType].m_UID != nInputTeamID )
			{
				teamType = TEAM_TYPE.eTM_HOME;
			}
			
			StaffCard pCard = pAIManager.m_Team[(int)teamType].GetStaffCard();
			
			if( pCard == null || pCard.GetStaffID() == 0 )
			{
				return 0;
			}
			
			if( nInputCardTeamID != pCard.GetTeamID() )
			{
				return 0;
			}
			
			return pCard.GetStatValue( nInputStat );
		}
		return 0;
	}

	/// <summary>
	/// For your own team, scans the equipped items for a uniform and returns the first of its six
	/// stat slots that matches the category. A uniform without that category lets the scan go on to
	/// later items, and any unknown item ID stops the scan with 0. In mode 2 for the other side, it
	/// reads the battle-mode uniform and checks only its first three stat slots.
	/// </summary>
	public static uint GetUniformItemStat( uint teamID, ItemStat.E_STAT_CATEGORY statCategory, bool bMyTeam )
	{
		if( 0 >= teamID )
		{
			return 0;
		}
		
		BItemTBL Tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		
		if( bMyTeam )
		{
			bool bHome = false;
			
			if( GlobalData.IsMyHomeGround() && bMyTeam )
			{
				bHome = true;
			}
			
			List< InvenData > itemList = GlobalData.GetLevelManager().m_MyItemManager.GetList(E_ITEM.E_EQUIP_ITEM);
			
			foreach( InvenData tempData in itemList)
			{
				ItemInfo bData = null;
				if( !Tbl.FindFromTBL( tempData.ItemUID, out bData ) )
				{
					Debug.LogError("GetUniformID BItemTBL ID not Exist!! ID : " + tempData.ItemUID);
					return 0;
				}
				
				if( bData.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_UNIFORM &&
				    bData.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_UNIFORM )
				{
					if( bHome == false )
					{
						for( int i = 0; i < 6; ++i )
						{
							if( bData.arrStat[i].StatCategory == statCategory )
							{
								return (uint)bData.arrStat[i].StatValue;
							}
						}
					}
					else
					{
						for( int i = 0; i < 6; ++i )
						{
							if( bData.arrStat[i].StatCategory == statCategory )
							{
								return (uint)bData.arrStat[i].StatValue;
							}
						}
					}
				}
			}
		}
		else if( GlobalData.g_eGameMode == 2 )
		{
			ItemInfo bData = null;
			if( !Tbl.FindFromTBL( 
				(uint)GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyUniformItem, 
				out bData ) )
			{
				return 0;
			}
			
			if( bData.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_UNIFORM &&
			    bData.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_UNIFORM )
			{
				for( int i = 0; i < 3; ++i )
				{
					if( bData.arrStat[i].StatCategory == statCategory )
					{
						return (uint)bData.arrStat[i].StatValue;
					}
				}
			}
		}
		
		return 0;
	}

	/// <summary>
	/// The first equipped uniform item decides: home gives EffectValue and away gives EffectValue +
	/// 1, so a uniform's home and away IDs are consecutive. With no uniform equipped, the team
	/// table's home or away uniform is used; any lookup failure gives 0.
	/// </summary>
	public static uint GetUniformID(bool bHome)
	{
		List< InvenData > itemList = GlobalData.GetLevelManager().m_MyItemManager.GetList(E_ITEM.E_EQUIP_ITEM);
		BItemTBL Tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		
		foreach( InvenData tempData in itemList)
		{
			ItemInfo bData = null;
			if( !Tbl.FindFromTBL( tempData.ItemUID, out bData ) )
			{
				Debug.LogError("GetUniformID BItemTBL ID not Exist!! ID : " + tempData.ItemUID);
				return 0;
			}

			if( bData.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_UNIFORM &&
				bData.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_UNIFORM )
			{
				if( bHome == false )
				{
					return bData.EffectValue + 1;
				}
				else
				{
					return bData.EffectValue;
				}
			}
		}

		BTeamTBL teamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam teamInfo = null;
		if( !teamTbl.FindFromTBL( GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, out teamInfo ) )
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
			return 0;
		}
		
		return bHome ? teamInfo.m_HomeUniform : teamInfo.m_AwayUniform;
	}

	/// <summary>
	/// There is no break, so if several uniform items are equipped the last one in the list wins;
	/// none gives 0.
	/// </summary>
	public static uint GetEquipUniformItemID()
	{
		uint itemidx = 0;
		List<InvenData> itemList = GlobalData.GetLevelManager().m_MyItemManager.GetList(E_ITEM.E_EQUIP_ITEM);
		BItemTBL Tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		
		foreach( InvenData tempData in itemList )
		{
			ItemInfo bData = null;
			if( !Tbl.FindFromTBL( tempData.ItemUID, out bData ) )
			{
				Debug.LogError("GetUniformID BItemTBL ID not Exist!! ID : " + tempData.ItemUID);
				return 0;
			}

			if( bData.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_UNIFORM &&
				bData.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_UNIFORM )
			{
				itemidx = bData.UID;
			}
		}
		return itemidx;
	}

	#region Etc

	/// <summary>
	/// True for the four status values in which a fielder is chasing the ball.
	/// </summary>
	public static bool IsBallTrace(AI_STATUS aiStatus)
	{
		if( aiStatus == AI_STATUS.eAS_FLY_TRACE ||
		   aiStatus == AI_STATUS.eAS_MIDDLE_TRACE ||
		   aiStatus == AI_STATUS.eAS_GROUND_TRACE ||
		   aiStatus == AI_STATUS.eAS_FOLLOW_TRACE )
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Same test for the second status set, which also counts diving and jumping chases, successful
	/// or failed.
	/// </summary>
	public static bool IsBallTrace(AI_STATUS2 aiStatus)
	{
		if( aiStatus == AI_STATUS2.eAS2_FLY_OVER_TRACE ||
		   aiStatus == AI_STATUS2.eAS2_FLY_HARD_TRACE ||
		   aiStatus == AI_STATUS2.eAS2_GROUND_TRACE ||
		   aiStatus == AI_STATUS2.eAS2_MIDDLE_TRACE ||
		   aiStatus == AI_STATUS2.eAS2_FOLLOW_TRACE ||
		   aiStatus == AI_STATUS2.eAS2_DIVING_TRACE ||
		   aiStatus == AI_STATUS2.eAS2_DIVING_FAIL_TRACE ||
		   aiStatus == AI_STATUS2.eAS2_JUMP_TRACE ||
		   aiStatus == AI_STATUS2.eAS2_JUMP_FAIL_TRACE
		   )
		{
			return true;
		}
		
		return false;
	}

	public static bool IsBasePlayer( AIBASE_PLAYER_ROLE aiBaseRole )
	{
		if( aiBaseRole == AIBASE_PLAYER_ROLE.eABPR_1STBASE ||
		   aiBaseRole == AIBASE_PLAYER_ROLE.eABPR_2STBASE ||
		   aiBaseRole == AIBASE_PLAYER_ROLE.eABPR_3STBASE ||
		   aiBaseRole == AIBASE_PLAYER_ROLE.eABPR_HOME )
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Decides foul (true) or fair. A ball over the fence whose final status is the first ground
	/// impact is fair. Otherwise the landing point is checked, and the ball is fair when |x| &lt; z
	/// and its left-high angle lies strictly between -45 and 90.
	/// </summary>
	public static bool CheckFoulBall( BallPhysics3 ball = null )
	{
		if( ball == null )
		{
			ball = GlobalData.GetBallPhysic();
		}
		
		float fLHDegree = ball.GetLHDegree();
		
		BallBounceItem2 eImpactItem = ball.GetBallBounceItem( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT );
		
		Vector3 vImpactPos = eImpactItem.GetImpactPos();
		
		BALL_PHYSICS_STATUS FinalStatus = BALL_PHYSICS_STATUS.eBPS_NONE;
		if( ball.IsOverFence(out FinalStatus) )
		{
			if( FinalStatus == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT )
			{
				return false;
			}
		}
		
		Vector3 fFepos = Vector3.zero;
		float fLineLength = 27.432f;
		float lNMag = Vector3.Distance( Vector3.zero, vImpactPos );
		// A landing closer than 27.432 to the origin is pushed out along the line from the ball's
		// start through the landing point until it is 27.432 from the start. A short roller is
		// thus judged by its direction, not by where it stopped.
		if( lNMag < fLineLength )
		{
			fFepos = vImpactPos - eImpactItem.m_v3StartPos;
			fFepos.Normalize();
			fFepos *= fLineLength;
			fFepos += eImpactItem.m_v3StartPos;
		}
		else
		{
			fFepos = vImpactPos;
		}
		
		if( Utility.FABS( fFepos.x ) < fFepos.z && fLHDegree > -45 && fLHDegree < 90 )
		{
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Keeps the cards matching year, team and position, where a filter value of 0 means "any", and
	/// returns one of them at random, or null when none match. Position codes 100 to 104 select
	/// groups of main positions or pitcher sub-types. A code of 100 or more that is none of these
	/// passes every card.
	/// </summary>
	public static BPlayerCard FilterPlayerCard( Dictionary<BPlayerCard, BPlayer> dicPlayerData, ushort usYear, ushort usTeam, ushort usPosition )
	{
		List<BPlayerCard> lstPlayerCards = new List<BPlayerCard>(); 

		foreach( KeyValuePair<BPlayerCard, BPlayer> data in dicPlayerData )
		{
			bool bFind = false;

			// 년도 
			if( usYear > 0 )
			{
				if( data.Value.m_Year == usYear )
				{
					bFind = true;
				}
				else
				{
					continue;
				}
			}
			else
			{
				bFind = true;
			}

			// 팀 
			if( usTeam > 0 )
			{
				if( data.Value.m_TeamNo == (byte)usTeam )
				{
					bFind = true;
				}
				else
				{
					continue;
				}
			}
			else
			{
				bFind = true;
			}

			// 포지션 
			if( usPosition > 0 )
			{
				// The groups test the card's main position against fixed lists; 103 and 104 also
				// require the pitcher position with particular sub-positions.
				if( usPosition >= 100 )
				{
					switch( usPosition )
					{
						case 100:
							{
								// 투수를 제외한 야수만 타협인 큰 분류
								ushort[] usIndex = { 0, 2, 3, 4, 5, 6, 7, 8, 9 };

								bool bForIn = false;
								foreach( ushort usFindPos in usIndex )
								{
									if( usFindPos == (ushort)data.Value.m_MainPosition )
									{
										bForIn = true;
										break;
									}
								}

								if( bForIn == true )
								{
									bFind = true;
								}
								else
								{
									continue;
								}

								break;
							}
						case 101:
							{
								// 타자만	
								ushort[] usIndex = { 0, 2, 3, 4, 5, 6 };

								bool bForIn = false;
								foreach( ushort usFindPos in usIndex )
								{
									if( usFindPos == (ushort)data.Value.m_MainPosition )
									{
										bForIn = true;
										break;
									}
								}

								if( bForIn == true )
								{
									bFind = true;
								}
								else
								{
									continue;
								}

								break;
							}
						case 102:
							{
								// 수비만
								ushort[] usIndex = { 0, 7, 8, 9 };

								bool bForIn = false;
								foreach( ushort usFindPos in usIndex )
								{
									if( usFindPos == (ushort)data.Value.m_MainPosition )
									{
										bForIn = true;
										break;
									}
								}

								if( bForIn == true )
								{
									bFind = true;
								}
								else
								{
									continue;
								}

								break;
							}
						case 103:
							{
								// S 투수
								if( data.Value.m_MainPosition == BPLAYER_DEF_POSITION.eBPDP_PITCHER && data.Value.m_SubPosition == BPLAYER_SUB_POSITION.eBPP_SPITCHER )
								{
									bFind = true;
								}
								else
								{
									continue;
								}
								break;
							}
						case 104:
							{
								// R & 좌 투수
								if( ( data.Value.m_MainPosition == BPLAYER_DEF_POSITION.eBPDP_PITCHER && data.Value.m_SubPosition == BPLAYER_SUB_POSITION.eBPP_RPITCHER ) ||
									( data.Value.m_MainPosition == BPLAYER_DEF_POSITION.eBPDP_PITCHER && data.Value.m_SubPosition == BPLAYER_SUB_POSITION.eBPP_LRPITCHER ) )
								{
									bFind = true;
								}
								else
								{
									continue;
								}
								break;
							}
					}
				}
				else if( (ushort)data.Value.m_MainPosition == usPosition )
				{
					bFind = true;
				}
				else
				{
					continue;
				}
			}
			else
			{
				bFind = true;
			}

			if( bFind )
			{
				lstPlayerCards.Add( data.Key );
			}
		}

		// 포지션이 0명 일 경우 
		if( lstPlayerCards.Count == 0 )
		{
			return null;
		}
		else if( lstPlayerCards.Count == 1 )
		{
			return lstPlayerCards[0];
		}
		else
		{
			return lstPlayerCards[(int)Random.Range(0f,(float)lstPlayerCards.Count)];
		}
	}	

	//
	// Common
	public static float CalcStat( int nBase, int nAdd, int nAddStaff, int nItemStat,  int nCondition )
	{
		int nResult = nBase + nAdd + nAddStaff;
		int nItemValue = nResult * nItemStat / 100;
		float fResult = nResult + nItemValue;

		float fCondition = 0;
		switch( (BPLAYER_CONDITION_STATE)nCondition )
		{
		case BPLAYER_CONDITION_STATE.eBPCS_WORST:
			{
				fCondition = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_CONDITION_EFFECT_WORST );
			}
			break;
		case BPLAYER_CONDITION_STATE.eBPCS_BAD:
			{
				fCondition = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_CONDITION_EFFECT_BAD );
			}
			break;
		case BPLAYER_CONDITION_STATE.eBPCS_NORMAL:
			{
				fCondition = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_CONDITION_EFFECT_NORMAL );
			}
			break;
		case BPLAYER_CONDITION_STATE.eBPCS_GOOD:
			{
				fCondition = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_CONDITION_EFFECT_GOOD );
			}
			break;
		case BPLAYER_CONDITION_STATE.eBPCS_BEST:
			{
				fCondition = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_CONDITION_EFFECT_BEST );
			}
			break;
		case BPLAYER_CONDITION_STATE.eBPCS_MAX:
			{
				fCondition = 1;
			}
			break;
		}
		
		fResult = (int)(fResult * fCondition);

		if( fResult > 100 )
		{
			fResult = 100;
		}
		if( fResult < 40 )
		{
			fResult = 40;
		}

		return fResult;
	}
	
	//
	// Batter
	public static float CalcBatterStaminaStat( float stat, float stamina )
	{
		float fTemp = 0;
		
		if( stamina >= 0.81f )
		{
			fTemp = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_STRENGTH_EFFECT_1ST );
		}
		else if( stamina >= 0.61f )
		{
			fTemp = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_STRENGTH_EFFECT_2ND );
		}
		else if( stamina >= 0.41f )
		{
			fTemp = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_STRENGTH_EFFECT_3RD );
		}
		else if( stamina >= 0.21f )
		{
			fTemp = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_STRENGTH_EFFECT_4TH );
		}
		else
		{
			fTemp = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_STRENGTH_EFFECT_5TH );
		}

		float nResult = stat * fTemp;

		if( nResult < 40 )
		{
			nResult = 40;
		}
		
		return nResult;
	}

	/// <summary>
	/// Pitch start offset for a ball type: each axis is interpolated between the table's
	/// 40-labelled and 100-labelled values by the pitch stat. A missing table row gives (0, 0).
	/// </summary>
	public static Vector2 GetPitchStartPosValue( int ballID, float ballPitchValue)
	{
		Vector2 vZero = Vector2.zero;
		
		BPlayerStatePitcherPitchTBL pStateTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL) as BPlayerStatePitcherPitchTBL;
		BPlayerStatePitcherPitch pStateData = null;
		if( !pStateTbl.FindFromTBL((uint)ballID, out pStateData ) )
		{
			Debug.LogError("GetPitchStartPosValue, BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + ballID);
			return vZero;
		}
		
		vZero.x = Mathf.Lerp( pStateData.m_PitchStartX40, pStateData.m_PitchStartX100, (ballPitchValue - DEFINE.PLAYER_POWER_MIN_VALUE) / (DEFINE.PLAYER_POWER_MAX_VALUE - DEFINE.PLAYER_POWER_MIN_VALUE));
		vZero.y = Mathf.Lerp( pStateData.m_PitchStartY40, pStateData.m_PitchStartY100, (ballPitchValue - DEFINE.PLAYER_POWER_MIN_VALUE) / (DEFINE.PLAYER_POWER_MAX_VALUE - DEFINE.PLAYER_POWER_MIN_VALUE));
		
		return vZero;
	}
	#endregion
}
