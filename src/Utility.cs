/*
 * Static helpers for a baseball game, grouped into a few families that share no state except the
 * timing pair. One family builds pitch Splines by blending a ball's minimum and maximum control
 * points. A large group turns enums, table IDs and card codes into display strings, colours and
 * sprite names, mostly through the common string table reached via
 * GlobalData.GetLevelManager().m_TBLManager. Another group averages team ability values, either
 * from the team table or from the user's equipped cards. The rest are small helpers: team-name
 * validation, percentage rolls, record formatting, touch-area clamping and pentagon-chart layout.
 * The table-backed methods assume the level manager and its tables are already loaded.
 */
using UnityEngine;
using System.Text;


/// <summary>
/// A plain class whose public members are all static. The only state is the two timing fields,
/// which BeginTime writes and EndTime reads.
/// </summary>
public class Utility
{
	/// <summary>
	/// Label stored by BeginTime together with the start time.
	/// </summary>
	static string m_ID;
	/// <summary>
	/// Start timestamp in seconds on the realtimeSinceStartup clock. It stays 0 until BeginTime
	/// first runs, so an earlier EndTime measures from application start.
	/// </summary>
	static float m_BeginTime = 0;

	// 게임 종료
	public static void ApplicationQiut()
	{
		// Unity ignores Application.Quit inside the editor, so this only ends a built player.
		Application.Quit();
	}

	public static void BeginTime(string ID)
	{
		// realtimeSinceStartup ignores Time.timeScale, so a paused or slowed game still measures
		// wall-clock seconds.
		m_BeginTime = Time.realtimeSinceStartup;
		m_ID = ID;
	}

	public static void EndTime()
	{
		// Elapsed seconds since the latest BeginTime. Nested BeginTime calls overwrite one shared
		// start value rather than stacking.
		float resultTime = Time.realtimeSinceStartup - m_BeginTime;
	}

	/// <summary>
	/// Returns the direction from pos1 to pos2 in degrees on a full 0–360 scale, counter-clockwise
	/// from the +X axis. Vector2.Angle alone gives only an unsigned 0–180 value, so the cross
	/// product below picks the half-plane.
	/// </summary>
	public static float Vector2Angle(Vector2 pos1, Vector2 pos2)
	{
		Vector2 v1 = pos2 - pos1;
		Vector2 v2 = new Vector2(1, 0);
		
		float v1_v2_angle = Vector2.Angle(v1, v2);
		
		//두벡터의 크로스를 제 3의 축에서 바라볼 때의 
		//왼손 법칙에 의해 결과를 구함
		if (Vector3.Cross(v1, v2).z > 0) // counter-clockwise
		{
			// The Vector2 arguments widen to Vector3 with z = 0, so the cross's z equals -v1.y. It
			// is positive only when pos2 lies below pos1. Example: pos1 (0,0), pos2 (0,-1) gives
			// Angle 90, cross z = 1, result 270; pos2 (0,1) stays 90.
			v1_v2_angle = 360.0f - v1_v2_angle;
		}
		
		return v1_v2_angle;
	}

	/// <summary>
	/// Copies sourceData into splineData while pulling the curve toward a throw position, with the
	/// pull fading to nothing further along z. splineData must be at least as long as sourceData,
	/// and sourceData must not be empty. v3ThrowPos is a struct passed by value, so the x negation
	/// below never reaches the caller.
	/// </summary>
	public static void AdjustSlpineThrowPos(Vector3 v3ThrowPos, Vector3[] splineData, Vector3[] sourceData)
	{
		// The throw x is mirrored before comparison, so the offsets are measured against the
		// flipped x.
		v3ThrowPos.x *= -1;
		
		// Vector3 is a struct, so temp is a copy and editing it leaves sourceData untouched.
		Vector3 temp = sourceData[0];
		
		// Both offsets are taken before temp.x and temp.y are overwritten just below; swapping the
		// order would make them zero.
		float diffY = v3ThrowPos.y - temp.y;
		float diffX = v3ThrowPos.x - temp.x;
		
		temp.x = v3ThrowPos.x;
		temp.y = v3ThrowPos.y;

		// The first point takes the throw x/y exactly but keeps its source z.
		splineData[0] = temp;
		
		float diffValueX = 0.0f;
		float diffValueY = 0.0f;
		
		for(int i=1; i<sourceData.Length;i++)
		{
			temp = sourceData[i];
			
			// Mathf.Lerp clamps t to 0..1, so points with z ≤ 1 get the full offset and points
			// with z ≥ 19.44 get none. Example: diffX 0.5 at z 10.22 gives t = 9.22/18.44 = 0.5
			// and an x shift of 0.25.
			diffValueX = Mathf.Lerp(diffX, 0, (temp.z-1)/18.44f);
			diffValueY = Mathf.Lerp(diffY, 0, (temp.z-1)/18.44f);
			
			splineData[i] = new Vector3(temp.x+diffValueX, temp.y+diffValueY, temp.z);
		}
	}

	/// <summary>
	/// Builds a pitch Spline. The min and max control point sets are first shifted to the throw
	/// position, then blended point by point by fRatio. The adjust step walks SPMin/SPMax by their
	/// own length, while the blend walks count entries, so neither array may be longer than count.
	/// Entries past a shorter array stay at Vector3.zero.
	/// </summary>
	public static Spline BuildSplinePoint2(Vector3 v3ThrowPos, BALLDATA ballData, float fRatio)
	{
		int nCount = ballData.count;
		
		Vector3[] splineDataArray = new Vector3[nCount];
		Vector3[] minDataArray = new Vector3[nCount];
		Vector3[] maxDataArray = new Vector3[nCount];
		
		// Both curves get the same throw adjustment before blending, so the blend of the adjusted
		// ends equals an adjusted blend.
		AdjustSlpineThrowPos(v3ThrowPos, minDataArray, ballData.SPMin);
		AdjustSlpineThrowPos(v3ThrowPos, maxDataArray, ballData.SPMax);

		for (int i = 0; i < nCount; i++)
		{
			// Vector3.Lerp clamps fRatio to 0..1. Example: fRatio 0.25 puts each point a quarter
			// of the way from its min to its max position.
			splineDataArray[i] = Vector3.Lerp(minDataArray[i], maxDataArray[i] , fRatio);
		}

		Spline splineData = new Spline();
		splineData.Initialize(nCount, splineDataArray);

		splineDataArray = null;
		minDataArray = null;
		maxDataArray = null;
		
		return splineData;
	}

	/// <summary>
	/// Same blend as BuildSplinePoint2 but with no throw-position shift, reading SPMin and SPMax
	/// directly. Both must hold at least count entries or the loop throws.
	/// </summary>
	public static Spline BuildSplinePoint(BALLDATA ballData, float fRatio)
	{
		int nCount = ballData.count;
		Vector3[] splineDataArray = new Vector3[nCount];
		
		for (int i = 0; i < nCount; i++)
		{
			splineDataArray[i] = Vector3.Lerp(ballData.SPMin[i], ballData.SPMax[i] , fRatio);
		}

		Spline splineData = new Spline();
		splineData.Initialize(nCount, splineDataArray);
		
		return splineData;
	}

	// 포지션 ID를 문자열로 변경
	public static string GetDefPositionString(BPLAYER_DEF_POSITION defPosition)
	{
		// Looks up the position-id table by the enum's byte value. On a miss it logs and returns
		// an empty string, which callers cannot tell apart from an empty table entry.
		BPlayerPositionIdTBL playerPositionIdTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_POSITION_ID_TBL) as BPlayerPositionIdTBL;

		BPlayerPositionId posId = null;
		if( playerPositionIdTbl.FindFromTBL( (byte)defPosition, out posId) == false )
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + (byte)defPosition);
			return string.Empty;
		}

		return posId.m_InitialPosition;
	}

	// 팀 ID로 팀테이블 ID를 가져옴
	public static int GetTeamUID(uint team)
	{
		// Resolves a team id to the m_Team field of its team-table row. The miss path returns 0,
		// so a real row whose m_Team is 0 looks the same as a failed lookup.
		BTeamTBL teamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

		BTeam teamInfo = null;
		if( teamTbl.FindFromTBL( team, out teamInfo) == false )
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + team);
			return 0;
		}

		return teamInfo.m_Team;
	}

	// 타석 방향을 표시
	public static string GetHitHandString(BPLAYER_HAND hand)
	{
		// Every hand value for which GameRule.IsLeftHit is false, whatever it is, is shown as "R".
		if( GameRule.IsLeftHit(hand) == true )
			return "L";

		return "R";
	}

	// 투구 방향을 표시
	public static string GetThrowHandString(BPLAYER_HAND hand)
	{
		// Same shape as the hitting variant, but it asks GameRule.IsLeftThrow, so one hand value
		// can show different letters for batting and throwing.
		if( GameRule.IsLeftThrow(hand) == true )
			return "L";

		return "R";
	}

	/// <summary>
	/// Maps a bullpen slot to a sub-position. Only the long-relief, setup and closer slots have
	/// their own results; every other slot, including unexpected values, falls through to the
	/// generic reliever.
	/// </summary>
	public static BPLAYER_SUB_POSITION ConvertSubPitcherPosition(BPLAYER_RP_SLOT slot)
	{
		switch (slot)
		{
		case BPLAYER_RP_SLOT.eBRPS_LRP: return BPLAYER_SUB_POSITION.eBPP_LRPITCHER;
		case BPLAYER_RP_SLOT.eBRPS_SETTUP: return BPLAYER_SUB_POSITION.eBPP_SUPITCHER;
		case BPLAYER_RP_SLOT.eBRPS_CLOSER: return BPLAYER_SUB_POSITION.eBPP_CPITCHER;
		default: break;
		}

		return BPLAYER_SUB_POSITION.eBPP_RPITCHER;
	}

	// 포지션 ID를 문자열로 변경
	public static string GetPitcherPositionString(BPLAYER_SUB_POSITION position)
	{
		// Pitcher roles go through the static GetStringG lookup. The reliever, long-relief, setup
		// and closer entries use the same string IDs as GetPitcherGlobalSubPosittionName. An
		// unmatched role returns the literal "none", which is not localised.
		switch(position)
		{
		case BPLAYER_SUB_POSITION.eBPP_SPITCHER:		return BCommonStringTBL.GetStringG(220022);
		case BPLAYER_SUB_POSITION.eBPP_RPITCHER:		return BCommonStringTBL.GetStringG(1015100); 
		case BPLAYER_SUB_POSITION.eBPP_LRPITCHER:		return BCommonStringTBL.GetStringG(1015101); 
		case BPLAYER_SUB_POSITION.eBPP_SUPITCHER:		return BCommonStringTBL.GetStringG(1015102); 
		case BPLAYER_SUB_POSITION.eBPP_CPITCHER:		return BCommonStringTBL.GetStringG(1015103); 
		}
		
		return "none";
	}
	
	public static string GetBatterPositionString(BPLAYER_DEF_POSITION defPosition)
	{
		// Uses the same string IDs as GetCardPositionName for each fielder. The pitcher and any
		// other value are not handled and return the literal "none".
		switch(defPosition)
		{
		case BPLAYER_DEF_POSITION.eBPDP_DH:				return BCommonStringTBL.GetStringG(220013);
		case BPLAYER_DEF_POSITION.eBPDP_CATCHER:		return BCommonStringTBL.GetStringG(220021);
		case BPLAYER_DEF_POSITION.eBPDP_1STBASE:		return BCommonStringTBL.GetStringG(220014);
		case BPLAYER_DEF_POSITION.eBPDP_2STBASE:		return BCommonStringTBL.GetStringG(220015);
		case BPLAYER_DEF_POSITION.eBPDP_3STBASE:		return BCommonStringTBL.GetStringG(220016);
		case BPLAYER_DEF_POSITION.eBPDP_SSMAN:			return BCommonStringTBL.GetStringG(220018);
		case BPLAYER_DEF_POSITION.eBPDP_LFMAN:			return BCommonStringTBL.GetStringG(220019);
		case BPLAYER_DEF_POSITION.eBPDP_CFMAN:			return BCommonStringTBL.GetStringG(220017);
		case BPLAYER_DEF_POSITION.eBPDP_RFMAN:			return BCommonStringTBL.GetStringG(220020);
		}
		
		
		return "none";
	}
	
	// 포지션 수비 가능한지
	public static bool CheckPositionDefence(BPLAYER_DEF_POSITION position, uint postionID)
	{
		// An id of 0 is rejected before any table access, so an unset card position never reaches
		// FindFromTBL.
		if( postionID == 0 ) return false;

		BPlayerPositionTBL positionTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_POSITION_TBL) as BPlayerPositionTBL;
		
		BPlayerPosition posID = null;
		if( positionTbl.FindFromTBL( postionID, out posID) == false )
		{
			Debug.LogError("CheckPositionDefence, BPlayerPositionTBL ID not Exist!! ID : " + postionID);
			return false;
		}
		
		// m_Position holds one entry per fielding spot, from catcher at index 0 to right field at
		// index 7, and a value above 0 means the player may play there. DH needs no entry but
		// still returns true only after the table lookup succeeds. The pitcher and any other value
		// fall out as false.
		switch (position)
		{
		case BPLAYER_DEF_POSITION.eBPDP_DH:		return true;
		case BPLAYER_DEF_POSITION.eBPDP_CATCHER:	if( posID.m_Position[0] > 0 ) return true;	break;
		case BPLAYER_DEF_POSITION.eBPDP_1STBASE:	if( posID.m_Position[1] > 0 ) return true;	break;
		case BPLAYER_DEF_POSITION.eBPDP_2STBASE:	if( posID.m_Position[2] > 0 ) return true;	break;
		case BPLAYER_DEF_POSITION.eBPDP_3STBASE:	if( posID.m_Position[3] > 0 ) return true;	break;
		case BPLAYER_DEF_POSITION.eBPDP_SSMAN:	if( posID.m_Position[4] > 0 ) return true;	break;
		case BPLAYER_DEF_POSITION.eBPDP_LFMAN:	if( posID.m_Position[5] > 0 ) return true;	break;
		case BPLAYER_DEF_POSITION.eBPDP_CFMAN:	if( posID.m_Position[6] > 0 ) return true;	break;
		case BPLAYER_DEF_POSITION.eBPDP_RFMAN:	if( posID.m_Position[7] > 0 ) return true;	break;
		}

		return false;
	}
	
	/// <summary> 카드의 포지션 표시 </summary>
	public static string GetCardPositionName(int position)
	{
		// The integer codes here are a different scheme from the enums: 0 is DH, 1 to 9 are the
		// field spots, and 100/101 are the pitcher groups. GetCardPositionCompactName uses 10 and
		// 11 for pitcher groups instead, so the two code sets cannot be swapped.
		BCommonStringTBL commonStringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

		switch (position)
		{
		case 0: return commonStringTbl.GetString(220013);		// "Designate Hitter";	// "지명타자";
		case 1: return commonStringTbl.GetString(220022);		// "Pitcher";			// "투수";
		case 2: return commonStringTbl.GetString(220021);		// "Catcher";			// "포수";
		case 3: return commonStringTbl.GetString(220014);		// "1 Base";			// "1루수";
		case 4: return commonStringTbl.GetString(220015);		// "2 Base";			// "2루수";
		case 5: return commonStringTbl.GetString(220016);		// "3 Base";			// "3루수";
		case 6: return commonStringTbl.GetString(220018);		// "Short Stop";		// "유격수";
		case 7: return commonStringTbl.GetString(220019);		// "Left Field";		// "좌익수";
		case 8: return commonStringTbl.GetString(220017);		// "Center Field";		// "중견수";
		case 9: return commonStringTbl.GetString(220020);		// "Right Field";		// "우익수";
		case 100: return commonStringTbl.GetString(220024);		// "Relief Pitcher";	// "불펜";
		case 101: return commonStringTbl.GetString(220023);		// "Starting Pitcher";	// "투수";
		}

		return "None";
	}

	/// <summary> 카드의 투수 등급 표시 </summary>
	public static string GetPitcherSubPosittionName(int index)
	{
		BCommonStringTBL commonStringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

		// Indexes 0 to 2 all collapse to the same short reliever label, and 3, 4 and 5 each get
		// their own. Any other index yields the literal "None".
		switch (index)
		{
		case 0:
		case 1:
		case 2:
			return commonStringTbl.GetString(1015066);		// "RP"
		case 3:
			return commonStringTbl.GetString(1015067);		// "LRP"
		case 4:
			return commonStringTbl.GetString(1015068);		// "SU"
		case 5:
			return commonStringTbl.GetString(1015069);		// "CP"
		}
		
		return "None";
	}

	/// <summary> 카드의 투수 등급 표시 </summary>
	public static string GetPitcherGlobalSubPosittionName(int index)
	{
		BCommonStringTBL commonStringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		
		// Same index layout as GetPitcherSubPosittionName but with the longer labels (1015100 to
		// 1015103). These match the IDs used by GetPitcherPositionString, so both places show
		// identical text for a role.
		switch (index)
		{
		case 0:
		case 1:
		case 2:
			return commonStringTbl.GetString(1015100);		// "Reliver"
		case 3:
			return commonStringTbl.GetString(1015101);		// "LRP"
		case 4:
			return commonStringTbl.GetString(1015102);		// "Setup"
		case 5:
			return commonStringTbl.GetString(1015103);		// "CP"
		}
		
		return "None";
	}

	/// <summary> 카드의 포지션 표시(약칭) </summary>
	public static string GetCardPositionCompactName(int position)
	{
		BCommonStringTBL commonStringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		
		// The case order does not matter because the switch matches by value, so 14 ahead of 12
		// and 13 is harmless. Codes 12 and 13 return hard-coded literals, so only they skip table
		// localisation.
		switch (position)
		{
		case 0: return commonStringTbl.GetString(220025);		// "DH";
		case 1: return commonStringTbl.GetString(220026);		// "P";
		case 2: return commonStringTbl.GetString(220027);		// "C";
		case 3: return commonStringTbl.GetString(220028);		// "1B";
		case 4: return commonStringTbl.GetString(220029);		// "2B";
		case 5: return commonStringTbl.GetString(220030);		// "3B";
		case 6: return commonStringTbl.GetString(220031);		// "SS";
		case 7: return commonStringTbl.GetString(220032);		// "LF";
		case 8: return commonStringTbl.GetString(220033);		// "CF";
		case 9: return commonStringTbl.GetString(220034);		// "RF";
		case 10: return commonStringTbl.GetString(220035);		// "SP";
		case 11: return commonStringTbl.GetString(220036);		// "RP";
		case 14: return commonStringTbl.GetString(220037);		// "CP";
		case 12: return "LR";
		case 13: return "SU";
		}

		return "None";
	}
	
	/// <summary> 카드의 포지션 표시(약칭) </summary>
	public static string GetCardPositionCompactNameEx(int position)
	{
		// Same code scheme as GetCardPositionCompactName, but every label is a literal, so it
		// works before the table manager is loaded and never varies by language.
		switch (position)
		{
		case 0: return "DH";
		case 1: return "P";
		case 2: return "C";
		case 3: return "1B";
		case 4: return "2B";
		case 5: return "3B";
		case 6: return "SS";
		case 7: return "LF";
		case 8: return "CF";
		case 9: return "RF";
		case 10: return "SP";
		case 11: return "RP";
		case 14: return "CP";
		case 12: return "LR";
		case 13: return "SU";
		}
		
		return "None";
	}

	// 카드 위치 랜덤으로 한번만
	public static void GetRandom(int arrCount, out int[] arrRand)
	{
		// Fills arrRand with a random ordering of 0..arrCount-1 by rejection: draw an index and
		// redraw while it is already taken. Random.Range(int, int) excludes its max, so every draw
		// is a valid index. Draws grow as slots fill, about n·ln n in total. For arrCount 3, after
		// taking 1 the next slot keeps drawing until it hits 0 or 2. With arrCount 0 the loop
		// never runs and an empty array is returned.
		arrRand = new int[arrCount];
		bool[] baCheck = new bool[arrCount];
		
		for( int i = 0 ; i < arrCount ; ++i )
			baCheck[i] = false;
		
		int n = Random.Range(0, arrCount);
		for( int i = 0 ; i < arrRand.Length ; ++i )
		{
			while( baCheck[n] == true )
			{
				n = Random.Range(0, arrRand.Length);
			}
			arrRand[i] = n;
			baCheck[n] = true;
		}
	}


	// 포지션 ID를 AIRole로 변경
	public static AIPLAYER_ROLE ConvertAIPlayerRole(BPLAYER_DEF_POSITION position)
	{
		// Designated hitter and any unlisted value map to eAPR_NONE, while the pitcher does get a
		// role here.
		switch (position)
		{
		case BPLAYER_DEF_POSITION.eBPDP_CATCHER:		return AIPLAYER_ROLE.eAPR_CATCHER;
		case BPLAYER_DEF_POSITION.eBPDP_PITCHER:		return AIPLAYER_ROLE.eAPR_PITCHER;
		case BPLAYER_DEF_POSITION.eBPDP_1STBASE:		return AIPLAYER_ROLE.eAPR_FBMAN;
		case BPLAYER_DEF_POSITION.eBPDP_2STBASE:		return AIPLAYER_ROLE.eAPR_SBMAN;
		case BPLAYER_DEF_POSITION.eBPDP_3STBASE:		return AIPLAYER_ROLE.eAPR_TBMAN;
		case BPLAYER_DEF_POSITION.eBPDP_SSMAN:		return AIPLAYER_ROLE.eAPR_SSMAN;
		case BPLAYER_DEF_POSITION.eBPDP_LFMAN:		return AIPLAYER_ROLE.eAPR_LFMAN;
		case BPLAYER_DEF_POSITION.eBPDP_CFMAN:		return AIPLAYER_ROLE.eAPR_CFMAN;
		case BPLAYER_DEF_POSITION.eBPDP_RFMAN:		return AIPLAYER_ROLE.eAPR_RFMAN;
		default:						return AIPLAYER_ROLE.eAPR_NONE;
		}
	}

	// 포지션 ID를 BPlayerPosition3로 변경
	public static BPLAYER_POSITION ConvertAIPlayerPosition(BPLAYER_DEF_POSITION position)
	{
		// Unlike ConvertAIPlayerRole, the pitcher is not mapped here, so it returns eBPP_MAX along
		// with DH and any other value. Callers should treat eBPP_MAX as "no field position".
		switch (position)
		{
		case BPLAYER_DEF_POSITION.eBPDP_CATCHER:		return BPLAYER_POSITION.eBPP_CATCHER;
		case BPLAYER_DEF_POSITION.eBPDP_1STBASE:		return BPLAYER_POSITION.eBPP_1STBASE;
		case BPLAYER_DEF_POSITION.eBPDP_2STBASE:		return BPLAYER_POSITION.eBPP_2STBASE;
		case BPLAYER_DEF_POSITION.eBPDP_3STBASE:		return BPLAYER_POSITION.eBPP_3STBASE;
		case BPLAYER_DEF_POSITION.eBPDP_SSMAN:		return BPLAYER_POSITION.eBPP_SSMAN;
		case BPLAYER_DEF_POSITION.eBPDP_LFMAN:		return BPLAYER_POSITION.eBPP_LFMAN;
		case BPLAYER_DEF_POSITION.eBPDP_CFMAN:		return BPLAYER_POSITION.eBPP_CFMAN;
		case BPLAYER_DEF_POSITION.eBPDP_RFMAN:		return BPLAYER_POSITION.eBPP_RFMAN;
		}

		return BPLAYER_POSITION.eBPP_MAX;
	}

	public static AI_BASE_RUNNING GetAsLookBase(AI_BASE_RUNNING lookBase)
	{
		// Swaps each advance-to-base value with its return-to-same-base twin and back. Home maps
		// to itself because there is no return-to-home value, and every other input gives
		// eABR_NONE.
		switch (lookBase)
		{
		case AI_BASE_RUNNING.eABR_TO_1B:		return AI_BASE_RUNNING.eABR_BACK_TO_1B;
		case AI_BASE_RUNNING.eABR_BACK_TO_1B:	return AI_BASE_RUNNING.eABR_TO_1B;
		case AI_BASE_RUNNING.eABR_TO_2B:		return AI_BASE_RUNNING.eABR_BACK_TO_2B;
		case AI_BASE_RUNNING.eABR_BACK_TO_2B:	return AI_BASE_RUNNING.eABR_TO_2B;
		case AI_BASE_RUNNING.eABR_TO_3B:		return AI_BASE_RUNNING.eABR_BACK_TO_3B;
		case AI_BASE_RUNNING.eABR_BACK_TO_3B:	return AI_BASE_RUNNING.eABR_TO_3B;
		case AI_BASE_RUNNING.eABR_TO_HOME:	return AI_BASE_RUNNING.eABR_TO_HOME;
		}
		
		return AI_BASE_RUNNING.eABR_NONE;
	}

	// 런닝 태그에서 이전 베이스 찾기
	public static AI_BASE_RUNNING ConvertBackBase(AI_BASE_RUNNING lookBase)
	{
		// From an advance toward base N it returns the return to base N-1, which is the base the
		// runner left. Advancing to first has no earlier base, so it gives eABR_NONE, as do all
		// return values.
		switch (lookBase)
		{
		case AI_BASE_RUNNING.eABR_TO_2B:		return AI_BASE_RUNNING.eABR_BACK_TO_1B;
		case AI_BASE_RUNNING.eABR_TO_3B:		return AI_BASE_RUNNING.eABR_BACK_TO_2B;
		case AI_BASE_RUNNING.eABR_TO_HOME:		return AI_BASE_RUNNING.eABR_BACK_TO_3B;
		}
		
		return AI_BASE_RUNNING.eABR_NONE;
	}


	/// <summary> 타구의 Y축 배율 값 계산 </summary>
	public static float CalcRandYValue(float fDist)
	{
		// 내야 타구
		if (fDist > 0.0f && fDist < 25.0f)
		{
			// Random.Range(0, 9) yields integers 0 to 8, so the odds in the branches below are out
			// of nine. Both range tests use strict bounds, so a distance of exactly 25, and any
			// distance of 0 or less, takes the outfield branch.
			return 1.5f;
		}
		else if (fDist > 25.0f && fDist < 50.0f)
		{
			// 내야 외야 경계
			if (Random.Range(0, 9) < 2)
			{
				return 2.0f;
			}
			else
			{
				return 1.5f;
			}
		}
		else
		{
			// 외야
			if (Random.Range(0, 9) < 5)
			{
				return 1.5f;
			}
			else
			{
				return 2.0f;
			}
		}
	}

	// 비율을 구해줌
	public static float Rate(float min, float max, float pos)
	{
		// Inverse of a linear interpolation, and it is not clamped. With min 10 and max 20, pos 15
		// gives 0.5 and pos 25 gives 1.5. If min equals max, the float division yields infinity or
		// NaN instead of throwing.
		float Length = max - min;
		float Diffrence = (pos - min) / Length;
		
		return Diffrence;
	}

	public static string GetLinePeedText(string text)
	{
		// The two-character marker "^&" in table text stands for a line break. Environment.NewLine
		// is "\n" on most platforms and "\r\n" on Windows. StringNewLineRemoval undoes this only
		// for that same sequence.
		string getText = text.Replace("^&", System.Environment.NewLine);
		
		return getText;
	}

	public static bool CheckRandomPer100(float fValue)
	{
		// Unity's float Random.Range can return its max and its min, so a roll of exactly 0 would
		// pass a 0 percent check. That is why zero is rejected explicitly. A value of 100 always
		// passes and negatives never do.
		if( fValue == 0f ) return false;
		
		if( Random.Range(0.0f, 100.0f) <= fValue )
			return true;
		
		return false;
	}

	// FABS
	public static float FABS( float fValue )
	{
		// Negative zero counts as ≥ 0 and comes back unchanged, and NaN stays NaN.
		float getValue = (fValue >= 0) ? fValue : -fValue;
		
		return getValue;
	}

	// ABS
	public static int ABS( int value )
	{
		// In the default unchecked context, int.MinValue negates back to itself, so the result can
		// still be negative for that single input.
		int getValue = ( value >= 0 ) ? value : -value;
		
		return getValue;
	}

	// 필요 파라메터를 얻으면 false, 리턴 파라메터로 더 진행하면 true
	public static bool CheckTeamName(string text, out LANGUAGE lan)
	{
		// Validates a team name and reports its script in lan. It returns false for an empty
		// string, for any character outside the listed ranges (space included), or when the
		// weighted length exceeds 16. ASCII letters and digits weigh 1 and every other accepted
		// character weighs 2, so the limit is 16 ASCII or 8 wide characters. lan ends as the
		// script of the last non-Latin character, so mixed scripts report whichever came last.
		lan = LANGUAGE.ENG;

		if( text.Length == 0 ) return false;
		
		int NameCount = 0;
		
		for(int i=0; i<text.Length;i++)	
		{
			// 숫자 0~9
			if( (int)text[i] >= 48 && (int)text[i] <= 57)
			{
				NameCount++;
				continue;
			}
			
			// Uppercase ASCII A–Z (U+0041–U+005A).
			if( (int)text[i] >= 65 && (int)text[i] <= 90)
			{
				NameCount++;
				continue;
			}
			
			// 소문자 
			if( (int)text[i] >= 97 && (int)text[i] <= 122)
			{
				NameCount++;
				continue;
			}
			
			// 특수문자 (8bit Character Set)
			if( (int)text[i] >= 191 && (int)text[i] <= 255)
			{
				// Latin-1 characters from U+00BF to U+00FF count double and do not change lan, so
				// accented names stay ENG.
				NameCount += 2;
				continue;
			}
			
			// 일본어 ( 히라가나, 가타가나 )
			if( (int)text[i] >= 12352 && (int)text[i] <= 12447)
			{
				NameCount += 2;
				lan = LANGUAGE.JP;
				continue;
			}
			
			if( (int)text[i] >= 12448 && (int)text[i] <= 12543)
			{
				NameCount += 2;
				lan = LANGUAGE.JP;
				continue;
			}
			
			// 중국어
			if( (int)text[i] >= 19968 && (int)text[i] <= 40895)
			{
				NameCount += 2;
				lan = LANGUAGE.CHI;
				continue;
			}
			
			// 한글 (음절)
			if( (int)text[i] >= 44032 && (int)text[i] <= 55203)
			{
				NameCount += 2;
				lan = LANGUAGE.KOR;
				continue;
			}
			
			// Any other character, including surrogate halves of characters outside the Basic
			// Multilingual Plane, rejects the whole name at once.
			return false;
		}
		
		if (NameCount > 16)
			return false;

		return true;
	}

	// 팀의 능력치 계산
	public static void CalcTeamRate(byte teamUID, TeamRate teamRate)
	{
		// Rates a table-defined team by averaging card base stats over its 9 starting batters, 5
		// rotation pitchers and 6 bullpen pitchers. The final division treats each m_TeamAbility
		// slot as a running sum fed by AddValue.
		BTeamTBL teamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		
		BTeam teamInfo = null;
		// m_teamUID is set before the lookup. If the team is not found, the uid changes but Init
		// is never called, so the ability values keep whatever they held before.
		teamRate.m_teamUID = teamUID;
		if( teamTbl.FindFromTBL( teamRate.m_teamUID, out teamInfo) == false )
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + teamRate.m_teamUID);
			return;
		}
		
		// One info object is reused; each initialize call reloads it for the next card id.
		BPlayerCardBaseInfo cardInfo = new BPlayerCardBaseInfo();
		teamRate.Init();
		
		int nBCount = 0, nPCount = 0;
		
		
		// 타자 라인업
		for( int i = 0 ; i < 9 ; i++ )
		{
			cardInfo.initialize(teamInfo.m_StartingBatterLineUp[i]);
			teamRate.AddValue(TEAM_ABLITY.BATTING, cardInfo.GetBatterContactL() + cardInfo.GetBatterContactR() + cardInfo.GetBatterPower());
			teamRate.AddValue(TEAM_ABLITY.RUNNING, cardInfo.GetCommonSpeed() );
			teamRate.AddValue(TEAM_ABLITY.FIELDING, cardInfo.GetCommonDefence() + cardInfo.GetCommonThrow());

			nBCount++;
		}
		
		// 투수 로테이션
		for( int i = 0 ; i < 5 ; i++ )
		{
			cardInfo.initialize(teamInfo.m_StartingPitcher[i]);
			teamRate.AddValue(TEAM_ABLITY.PITCHING, cardInfo.GetPitcherControl() + cardInfo.GetPitcherSpeed() + cardInfo.GetCommonSpirits());
			
			nPCount++;
		}
		
		// 투수 예비라인업
		for( int i = 0 ; i < 6 ; i++ )
		{
			cardInfo.initialize(teamInfo.m_SubPitcher[i]);
			
			teamRate.AddValue(TEAM_ABLITY.PITCHING, cardInfo.GetPitcherControl() + cardInfo.GetPitcherSpeed() + cardInfo.GetCommonSpirits());
			
			nPCount++;
		}
		
		
		// 재계산
		teamRate.m_TeamAbility[(int)TEAM_ABLITY.BATTING] /= nBCount * 3;
		teamRate.m_TeamAbility[(int)TEAM_ABLITY.PITCHING] /= nPCount * 3;
		teamRate.m_TeamAbility[(int)TEAM_ABLITY.RUNNING] /= nBCount;						// 정확한 값을 위해서
		teamRate.m_TeamAbility[(int)TEAM_ABLITY.FIELDING] /= nBCount * 2;
	}

	// 유저 팀의 능력치 계산
	public static void CalcMyTeamRate(byte teamUID, TeamRate teamRate)
	{
		// Rates the user's own team from equipped cards. Each stat passes through
		// GameRule.CalcStat with the card's added bonus. The card manager comes from the tutorial
		// manager while a tutorial is active, otherwise from the level manager. Empty slots are
		// skipped and not counted, so each category is averaged only over filled slots.
		PlayerCard card = null;
		BPlayerCardBaseInfo cardInfo = new BPlayerCardBaseInfo();
		teamRate.m_teamUID = teamUID;

		// 데이터가 설정되지 않았으면 설정
		if( Singlton<TutoManager>.I.GetActive() )
		{
			// 튜토 활성화이므로 튜토 카드 매니저를 사용
			if( Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.IsLoaded() == false )
			{
				Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.SetDefaultMyTeamData( Singlton<TutoManager>.I.m_TeamID );
			}
		}
		else
		{
			// 튜토가 비 활성화이므로 기본 카드 매니저를 사용
			if( GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsLoaded() == false )
			{
				GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.SetDefaultMyTeamData( GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID );
			}
		}

		teamRate.Init();
		
		int nBCount = 0, nPCount = 0;
		
		// 타자 라인업
		for( int i = 0 ; i < 9 ; i++ )
		{
			// The tutorial check is made again for every slot rather than once. This keeps each
			// read tied to the manager that was loaded above, provided the tutorial state does not
			// change during the call.
			if( Singlton<TutoManager>.I.GetActive() )
				card = Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, i);
			else
				card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, i);
			// A unique id of 0 or less marks an empty slot. Skipping it before the count keeps
			// empty slots out of both the sums and the divisors.
			if( card.GetUniqueID() <= 0 )
				continue;
			
			// The card id loads base stats; the card object itself supplies the added bonuses.
			cardInfo.initialize(card.GetCardID());
			
			teamRate.AddValue(TEAM_ABLITY.BATTING,	GameRule.CalcStat(cardInfo.GetBatterContactL(),	card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT), 0, 0, (int)BPLAYER_CONDITION_STATE.eBPCS_MAX));
			teamRate.AddValue(TEAM_ABLITY.BATTING,	GameRule.CalcStat(cardInfo.GetBatterContactR(),	card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT), 0, 0, (int)BPLAYER_CONDITION_STATE.eBPCS_MAX));
			teamRate.AddValue(TEAM_ABLITY.BATTING,	GameRule.CalcStat(cardInfo.GetBatterPower(),		card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER), 0, 0, (int)BPLAYER_CONDITION_STATE.eBPCS_MAX));
			teamRate.AddValue(TEAM_ABLITY.RUNNING,	GameRule.CalcStat(cardInfo.GetCommonSpeed(),		card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPEED), 0, 0, (int)BPLAYER_CONDITION_STATE.eBPCS_MAX));
			teamRate.AddValue(TEAM_ABLITY.FIELDING,	cardInfo.GetCommonDefence());
			// Fielding gets three terms per batter: raw defence, the card's stat for its assigned
			// defensive position, and adjusted throw. That is why fielding is divided by 3 here
			// but by 2 in CalcTeamRate.
			teamRate.AddValue(TEAM_ABLITY.FIELDING,	card.GetBatterPositionStat((BPLAYER_DEF_POSITION)card.GetDefensePosition()));
			teamRate.AddValue(TEAM_ABLITY.FIELDING,	GameRule.CalcStat(cardInfo.GetCommonThrow(),		card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_THROW), 0, 0, (int)BPLAYER_CONDITION_STATE.eBPCS_MAX));
			
			nBCount++;
		}
		
		// A second batter-slot pass. It keeps reading ePCT_EQUIP_BATTER from slot 9, so it
		// continues from where the first nine stopped.
		for( int i = 0 ; i < 5 ; i++ )
		{
			if( Singlton<TutoManager>.I.GetActive() )
				card = Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 9 + i);
			else
				card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 9 + i);
			if( card.GetUniqueID() <= 0 )
				continue;
			
			cardInfo.initialize(card.GetCardID());
			
			teamRate.AddValue(TEAM_ABLITY.BATTING,	GameRule.CalcStat(cardInfo.GetBatterContactL(),	card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT), 0, 0, (int)BPLAYER_CONDITION_STATE.eBPCS_MAX));
			teamRate.AddValue(TEAM_ABLITY.BATTING,	GameRule.CalcStat(cardInfo.GetBatterContactR(),	card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT), 0, 0, (int)BPLAYER_CONDITION_STATE.eBPCS_MAX));
			teamRate.AddValue(TEAM_ABLITY.BATTING,	GameRule.CalcStat(cardInfo.GetBatterPower(),		card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER), 0, 0, (int)BPLAYER_CONDITION_STATE.eBPCS_MAX));
			teamRate.AddValue(TEAM_ABLITY.RUNNING,	GameRule.CalcStat(cardInfo.GetCommonSpeed(),		card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPEED), 0, 0, (int)BPLAYER_CONDITION_STATE.eBPCS_MAX));
			teamRate.AddValue(TEAM_ABLITY.FIELDING,	cardInfo.GetCommonDefence());
			teamRate.AddValue(TEAM_ABLITY.FIELDING,	card.GetBatterPositionStat((BPLAYER_DEF_POSITION)card.GetDefensePosition()));
			teamRate.AddValue(TEAM_ABLITY.FIELDING,	GameRule.CalcStat(cardInfo.GetCommonThrow(),		card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_THROW), 0, 0, (int)BPLAYER_CONDITION_STATE.eBPCS_MAX));
			
			nBCount++;
		}
		
		// 투수 로테이션
		for( int i = 0 ; i < 5 ; i++ )
		{
			if( Singlton<TutoManager>.I.GetActive() )
				card = Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, i);
			else
				card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, i);
			if( card.GetUniqueID() <= 0 )
				continue;
			
			cardInfo.initialize(card.GetCardID());
			
			teamRate.AddValue(TEAM_ABLITY.PITCHING,	GameRule.CalcStat((int)cardInfo.GetPitcherControl(),	card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL), 0, 0, (int)BPLAYER_CONDITION_STATE.eBPCS_MAX));
			teamRate.AddValue(TEAM_ABLITY.PITCHING,	GameRule.CalcStat((int)cardInfo.GetPitcherSpeed(),	card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_SPEED), 0, 0, (int)BPLAYER_CONDITION_STATE.eBPCS_MAX));
			teamRate.AddValue(TEAM_ABLITY.PITCHING,	GameRule.CalcStat(cardInfo.GetCommonSpirits(),	card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPIRITS), 0, 0, (int)BPLAYER_CONDITION_STATE.eBPCS_MAX));

			nPCount++;
		}
		
		// 투수 예비라인업
		for( int i = 0 ; i < 6 ; i++ )
		{
			if( Singlton<TutoManager>.I.GetActive() )
				card = Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 5 + i);
			else
				card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 5 + i);
			if( card.GetUniqueID() <= 0 )
				continue;
			
			cardInfo.initialize(card.GetCardID());
			
			teamRate.AddValue(TEAM_ABLITY.PITCHING,	GameRule.CalcStat((int)cardInfo.GetPitcherControl(),	card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL), 0, 0, (int)BPLAYER_CONDITION_STATE.eBPCS_MAX));
			teamRate.AddValue(TEAM_ABLITY.PITCHING,	GameRule.CalcStat((int)cardInfo.GetPitcherSpeed(),	card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_SPEED), 0, 0, (int)BPLAYER_CONDITION_STATE.eBPCS_MAX));
			teamRate.AddValue(TEAM_ABLITY.PITCHING,	GameRule.CalcStat(cardInfo.GetCommonSpirits(),	card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPIRITS), 0, 0, (int)BPLAYER_CONDITION_STATE.eBPCS_MAX));
			
			nPCount++;
		}
		
		// 재계산
		teamRate.m_TeamAbility[(int)TEAM_ABLITY.BATTING] /= nBCount * 3;
		teamRate.m_TeamAbility[(int)TEAM_ABLITY.PITCHING] /= nPCount * 3;
		teamRate.m_TeamAbility[(int)TEAM_ABLITY.RUNNING] /= nBCount;						// 정확한 값을 위해서
		teamRate.m_TeamAbility[(int)TEAM_ABLITY.FIELDING] /= nBCount * 3;
	}

	// 팀 레이팅 구하기
	public static TEAM_RATE GetTeamRate(int avg)
	{
		BCommonTeamRateTBL rateTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_TEAM_RATE_TBL) as BCommonTeamRateTBL;

		// The table maps the average to a rating and the int result is cast straight to TEAM_RATE.
		return (TEAM_RATE)rateTbl.GetTeamRate(avg);
	}

	// 팀 레이팅에 따른 강화 수치
	public static float GetTeamRateGrade(int avg)
	{
		// Lowers a multiplier by 0.05 for each threshold missed. The thresholds are 98, 93, …, 43,
		// which is twelve steps, so results run from 1.0 down to 0.45, and anything below 43
		// returns 0.4. Example: avg 80 misses 98, 93, 88 and 83 and passes 78, returning 0.8.
		// Repeated float subtraction makes the lower results approximate.
		float Rate = 1.0f;
		
		for( int i = 98 ; i > 40 ; i-=5 )
		{
			if( avg >= i )
				return Rate;
			
			Rate -= 0.05f;
		}
		
		return 0.4f;
	}

	// 카드 강화등급 표시
	public static string GetPlayerKindText(PLAYERCARD_KIND kind)
	{
		BCommonStringTBL commonStringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		
		// Each grade is two table strings joined by a space: the grade word, then the shared card
		// word 220904. A kind not listed returns the literal "none kind".
		switch (kind)
		{
		case PLAYERCARD_KIND.BRONZE:
			{
				string getText = string.Format("{0} {1}", commonStringTbl.GetString(220778), commonStringTbl.GetString(220904));	// "브론즈 카드";
				return getText;
			}
		case PLAYERCARD_KIND.SILVER:
			{
				string getText = string.Format("{0} {1}", commonStringTbl.GetString(220779), commonStringTbl.GetString(220904));	// "실버 카드";
				return getText;
			}
		case PLAYERCARD_KIND.GOLDEN:
			{
				string getText = string.Format("{0} {1}", commonStringTbl.GetString(220414), commonStringTbl.GetString(220904));	// "골드 카드";
				return getText;
			}
		case PLAYERCARD_KIND.PLATINUM:
			{
				string getText = string.Format("{0} {1}", commonStringTbl.GetString(220780), commonStringTbl.GetString(220904));	// "플레티넘 카드"
				return getText;
			}
		case PLAYERCARD_KIND.SIGNATURE:
			{
				string getText = string.Format("{0} {1}", commonStringTbl.GetString(220781), commonStringTbl.GetString(220904));	// "시그니쳐 카드";
				return getText;
			}
		case PLAYERCARD_KIND.BLACKEDITION:
			{
				string getText = string.Format("{0} {1}", commonStringTbl.GetString(7001331), commonStringTbl.GetString(220904));	// "블랙에디션 카드";
				return getText;
			}
		case PLAYERCARD_KIND.ELITE:
			{
				string getText = string.Format("{0} {1}", commonStringTbl.GetString(220903), commonStringTbl.GetString(220904));	// "엘리트 카드";
				return getText;
			}
		}
		
		return "none kind";
	}

	// 미션 보상 텍스트
	public static string GetMissionRewardName(uint rewardID, uint count)
	{
		BCommonStringTBL commonStringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

		string strRet = string.Empty;

		// These two reward ids are handled outside the item table and put the count before a fixed
		// table string. Every other id is looked up as an item and formatted as "name (count)". An
		// id in neither place returns an empty string.
		if( rewardID == 43000015)
		{
			strRet = string.Format( "{0} {1}", count, commonStringTbl.GetString(220271));
		}
		else if ( rewardID == 43000016)
		{
			strRet = string.Format( "{0} {1}", count, commonStringTbl.GetString(220414));
		}
		else
		{
			BItemTBL itemTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
			ItemInfo itemInfo = null;
			if( itemTbl.FindFromTBL(rewardID, out itemInfo) )
			{
				strRet = string.Format( "{0} ({1})", commonStringTbl.GetString(itemInfo.ItemNameIndex), count);
			}
		}

		return strRet;
	}

	// 팀 패턴 표시
	public static string GetLeagueTypeString(LEAGUE_TYPE type)
	{
		BCommonStringTBL commonStringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

		switch (type)
		{
		case LEAGUE_TYPE.eLT_1_3_TIME:		return commonStringTbl.GetString(1009010); // 1/3
		case LEAGUE_TYPE.eLT_2_3_TIME:		return commonStringTbl.GetString(1009009); // 3/3
		case LEAGUE_TYPE.eLT_FULL_TIME:		return commonStringTbl.GetString(1009008); // Full
		}
		return "-";
	}

	// 팀 패턴 표시
	public static string GetLeagueLevelString(LEAGUE_LEVEL level)
	{
		BCommonStringTBL commonStringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

		// Only three levels have entries here; EXTREME and MUY_EXTREME fall to "-". GetLevelString
		// covers all five with different string IDs.
		switch (level)
		{
		case LEAGUE_LEVEL.eLL_EASY:		return commonStringTbl.GetString(1008022); // 변칙 리그, Rookie League
		case LEAGUE_LEVEL.eLL_NORMAL:	return commonStringTbl.GetString(1008021);
		case LEAGUE_LEVEL.eLL_HARD:		return commonStringTbl.GetString(1008020);
		}
		return "-";
	}

	// 리그 성적 표시
	public static string GetLeagueResultString(SERIES_TYPE type, int rank)
	{
		string str = string.Empty;

		BCommonStringTBL commonStringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		// The division always comes from the user's stored team uid, not from any parameter, so
		// this only labels the user's own result. If the uid is not in the team-id table,
		// GetDivision logs an error and the division-based cases leave the string empty.
		byte teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		LEAGUE_DIVISION leagueDivision = GetDivision(teamUID);

		switch (type)
		{
		case SERIES_TYPE.eST_PENNANT_RACE:
		case SERIES_TYPE.eST_WILDCARD:
		case SERIES_TYPE.eST_DIVISION_SERIES:
			switch( leagueDivision )
			{
			// The rank number is appended directly after the division label with no separator, so
			// any spacing has to be part of the table string.
			case LEAGUE_DIVISION.eLD_AL_EAST:	str = string.Format("{0}{1}", commonStringTbl.GetString(1012051), rank);	break;
			case LEAGUE_DIVISION.eLD_AL_CENTRAL:	str = string.Format("{0}{1}", commonStringTbl.GetString(1012052), rank);	break;
			case LEAGUE_DIVISION.eLD_AL_WEST:	str = string.Format("{0}{1}", commonStringTbl.GetString(1012053), rank);	break;
			case LEAGUE_DIVISION.eLD_NL_EAST:	str = string.Format("{0}{1}", commonStringTbl.GetString(1012054), rank);	break;
			case LEAGUE_DIVISION.eLD_NL_CENTRAL:	str = string.Format("{0}{1}", commonStringTbl.GetString(1012055), rank);	break;
			case LEAGUE_DIVISION.eLD_NL_WEST:	str = string.Format("{0}{1}", commonStringTbl.GetString(1012056), rank);	break;
			}
			break;

		case SERIES_TYPE.eST_CHAMPION_SHIP:
			switch( leagueDivision )
			{
			case LEAGUE_DIVISION.eLD_AL_EAST:	str = commonStringTbl.GetString(1012045);	break;
			case LEAGUE_DIVISION.eLD_AL_CENTRAL:	str = commonStringTbl.GetString(1012046);	break;
			case LEAGUE_DIVISION.eLD_AL_WEST:	str = commonStringTbl.GetString(1012047);	break;
			case LEAGUE_DIVISION.eLD_NL_EAST:	str = commonStringTbl.GetString(1012048);	break;
			case LEAGUE_DIVISION.eLD_NL_CENTRAL:	str = commonStringTbl.GetString(1012049);	break;
			case LEAGUE_DIVISION.eLD_NL_WEST:	str = commonStringTbl.GetString(1012050);	break;
			}
			break;

		// The world series result depends only on which league the division belongs to, so the
		// three divisions of each league share one string.
		case SERIES_TYPE.eST_WORLD_SERIES:
			switch( leagueDivision )
			{
			case LEAGUE_DIVISION.eLD_AL_WEST:
			case LEAGUE_DIVISION.eLD_AL_CENTRAL:
			case LEAGUE_DIVISION.eLD_AL_EAST:	str = commonStringTbl.GetString(1012043);	break;
				
			case LEAGUE_DIVISION.eLD_NL_WEST:
			case LEAGUE_DIVISION.eLD_NL_CENTRAL:
			case LEAGUE_DIVISION.eLD_NL_EAST:	str = commonStringTbl.GetString(1012044);	break;
			}
			break;

		// The win case ignores the division entirely. Any series type not listed returns an empty
		// string.
		case SERIES_TYPE.eST_WORLD_SERIES_WIN:			str = commonStringTbl.GetString(1012042);		break;
		}

		return str;
	}

	// 카드 등급별 색상
	public static Color GetPlayerCardKindColor(PLAYERCARD_KIND kind)
	{
		// Bronze and Silver share white, and any unlisted kind also falls back to white.
		switch( kind )
		{
		case PLAYERCARD_KIND.BRONZE: 
		case PLAYERCARD_KIND.SILVER:	     return Color.white;
		case PLAYERCARD_KIND.GOLDEN:		return new Color(0.51f, 1f, 0f);
		case PLAYERCARD_KIND.PLATINUM:	return new Color(1f, 0.69f, 0f);
		case PLAYERCARD_KIND.SIGNATURE:	return new Color(1f, 0, 0.015f);
		case PLAYERCARD_KIND.BLACKEDITION:	return new Color(1f, 0, 0.761f);
		case PLAYERCARD_KIND.ELITE:	return new Color(0.019f, 0.7f, 1f);
		}

		return Color.white;
	}

	// 카드 등급별 색상
	public static string GetPlayerCardKindColorString(PLAYERCARD_KIND kind)
	{
		// Returns an NGUI inline colour prefix in "[rrggbb]" form. Bronze is not listed and gets
		// "[ffffff]" from the fallback.
		switch( kind )
		{
		case PLAYERCARD_KIND.SILVER:	     return "[c3c3c3]";
		case PLAYERCARD_KIND.GOLDEN:		return "[eab67b]";
		case PLAYERCARD_KIND.PLATINUM:	return "[64bcff]";
		case PLAYERCARD_KIND.SIGNATURE:	return "[ff0000]";
		case PLAYERCARD_KIND.BLACKEDITION:	return "[c3c3c3]";
		case PLAYERCARD_KIND.ELITE:			return "[c3c3c3]";
		}
		
		return "[ffffff]";
	}

	// 카드 등급별 스타
	public static string GetPlayerCardKindFile(PLAYERCARD_KIND kind)
	{
		// Returns a star texture path for the grade. Bronze, Silver and any unlisted kind all use
		// the white star.
		switch( kind )
		{
		case PLAYERCARD_KIND.BRONZE: 
		case PLAYERCARD_KIND.SILVER:	     return "UITexture/star_white";
		case PLAYERCARD_KIND.GOLDEN:		return "UITexture/star_green";
		case PLAYERCARD_KIND.PLATINUM:	return "UITexture/star_yellow";
		case PLAYERCARD_KIND.SIGNATURE:	return "UITexture/star_red";
		case PLAYERCARD_KIND.BLACKEDITION:	return "UITexture/star_violet";
		case PLAYERCARD_KIND.ELITE:			return "UITexture/star_blue";
		}
		
		return "UITexture/star_white";
	}

	void showMemoryStatusLog()
	{
	}

	public static void OnGUI()
	{
	}

	//완성된 문자열을 리턴한다 [x,y] 같이 대괄호 들어간 색상코드 반환
	public static string GetCompleteString(params object[] args)
	{
		// Concatenates 2 to 5 values with no separator, for example ("[ff0000]", "WIN") gives
		// "[ff0000]WIN". Other counts log and return null, so callers must check for null. A null
		// array itself throws on args.Length.
		if (args.Length < 2 || args.Length > 5) {
			Debug.Log ("GetCompleteString args error!!!");
			return null;
		}

		System.Text.StringBuilder sb = new System.Text.StringBuilder ();

		switch (args.Length) {
		case 2:
			// args goes in as the whole params array, so each placeholder reads the matching
			// element. A null element is formatted as an empty string.
			sb.AppendFormat("{0}{1}",args);
			break;
		case 3:
			sb.AppendFormat("{0}{1}{2}",args);		
			break;
		case 4:
			sb.AppendFormat("{0}{1}{2}{3}",args);
			break;
		case 5:
			sb.AppendFormat("{0}{1}{2}{3}{4}",args);
			break;
		}

		return sb.ToString();
	}

	public static string GetInningText(int outs)
	{
		// Converts an out count to innings notation. 7 outs gives "2.1", 9 gives "3" and 0 gives
		// "0". The digit after the dot counts thirds of an inning, not tenths.
		int left = outs / 3;
		int search = outs % 3;
		if (search == 0) return left.ToString();
		return string.Format ("{0}.{1}", left, search);
	}

	public static string GetDivisionText2(LEAGUE_DIVISION division)
	{
		switch( division )
		{
		// Each label starts with an NGUI colour tag: American League divisions in red, National
		// League in blue. An unknown division returns only the red tag, with no text.
		case LEAGUE_DIVISION.eLD_AL_CENTRAL:	return "[C90101]AL CENTRAL";
		case LEAGUE_DIVISION.eLD_AL_EAST:	return "[C90101]AL EAST";
		case LEAGUE_DIVISION.eLD_AL_WEST:	return "[C90101]AL WEST";
			
		case LEAGUE_DIVISION.eLD_NL_CENTRAL:	return "[72B7F8]NL CENTRAL";
		case LEAGUE_DIVISION.eLD_NL_EAST:	return "[72B7F8]NL EAST";
		case LEAGUE_DIVISION.eLD_NL_WEST:	return "[72B7F8]NL WEST";
		}
		
		return "[C90101]";
	}

	public static string GetDivisionText(LEAGUE_DIVISION division)
	{
		switch( division )
		{
		// Plain version of GetDivisionText2 without colour tags. Unknown divisions give an empty
		// string.
		case LEAGUE_DIVISION.eLD_AL_CENTRAL:	return "AL CENTRAL";
		case LEAGUE_DIVISION.eLD_AL_EAST:	return "AL EAST";
		case LEAGUE_DIVISION.eLD_AL_WEST:	return "AL WEST";
			
		case LEAGUE_DIVISION.eLD_NL_CENTRAL:	return "NL CENTRAL";
		case LEAGUE_DIVISION.eLD_NL_EAST:	return "NL EAST";
		case LEAGUE_DIVISION.eLD_NL_WEST:	return "NL WEST";
		}
		
		return string.Empty;
	}

	public static string GetSeriesText(POST_SEASON_MATCH series)
	{
		switch( series )
		{
		// Both division-series match values share one label, and any other match, including none,
		// gives an empty string.
		case POST_SEASON_MATCH.ePSM_AL_WC:		return "AL WILD CARD";
		case POST_SEASON_MATCH.ePSM_AL_DS1:
		case POST_SEASON_MATCH.ePSM_AL_DS2:		return "AL DIVISION SERIES";
		case POST_SEASON_MATCH.ePSM_AL_CS:		return "AL CHAMPIONSHIP SERIES";
			
		case POST_SEASON_MATCH.ePSM_NL_WC:		return "NL WILD CARD";
		case POST_SEASON_MATCH.ePSM_NL_DS1:
		case POST_SEASON_MATCH.ePSM_NL_DS2:		return "NL DIVISION SERIES";
		case POST_SEASON_MATCH.ePSM_NL_CS:		return "NL CHAMPIONSHIP SERIES";
			
		case POST_SEASON_MATCH.ePSM_WS:			return "WORLD SERIES";
		}
		
		return string.Empty;
	}

	public static string GetSeriesInitialText(POST_SEASON_MATCH series)
	{
		switch( series )
		{
		// Short forms that follow the same grouping as GetSeriesText.
		case POST_SEASON_MATCH.ePSM_AL_WC:		return "ALWC";
		case POST_SEASON_MATCH.ePSM_AL_DS1:
		case POST_SEASON_MATCH.ePSM_AL_DS2:		return "ALDS";
		case POST_SEASON_MATCH.ePSM_AL_CS:		return "ALCS";
			
		case POST_SEASON_MATCH.ePSM_NL_WC:		return "NLWC";
		case POST_SEASON_MATCH.ePSM_NL_DS1:
		case POST_SEASON_MATCH.ePSM_NL_DS2:		return "NLDS";
		case POST_SEASON_MATCH.ePSM_NL_CS:		return "NLCS";
			
		case POST_SEASON_MATCH.ePSM_WS:			return "WS";
		}
		
		return string.Empty;
	}

	public static string GetPSSeriesIconSmall(POST_SEASON_MATCH series)
	{
		switch(series)
		{
		// Both wild-card matches share one sprite. Unlike the other icon getters, the none value
		// has its own sprite here.
		case POST_SEASON_MATCH.ePSM_AL_WC:
		case POST_SEASON_MATCH.ePSM_NL_WC:	return "WC_165x85";
		case POST_SEASON_MATCH.ePSM_AL_DS1:
		case POST_SEASON_MATCH.ePSM_AL_DS2:	return "ALDS_165x85";
		case POST_SEASON_MATCH.ePSM_AL_CS:	return "ALCS_165x85";
		case POST_SEASON_MATCH.ePSM_NL_DS1:
		case POST_SEASON_MATCH.ePSM_NL_DS2:	return "NLDS_165x85";
		case POST_SEASON_MATCH.ePSM_NL_CS:	return "NLCS_165x85";
		case POST_SEASON_MATCH.ePSM_WS:		return "WS_165x85";
		case POST_SEASON_MATCH.ePSM_NONE:	return "PS_165x85";
		}
		
		return string.Empty;
	}
	
	public static string GetPSSeriesIconBig(POST_SEASON_MATCH series)
	{
		switch(series)
		{
		// Same grouping as the small icons, but the none value is not listed and gives an empty
		// string.
		case POST_SEASON_MATCH.ePSM_AL_WC:
		case POST_SEASON_MATCH.ePSM_NL_WC:	return "Wild_Card_370x170";
		case POST_SEASON_MATCH.ePSM_AL_DS1:
		case POST_SEASON_MATCH.ePSM_AL_DS2:	return "ALDS_370x170";
		case POST_SEASON_MATCH.ePSM_AL_CS:	return "ALCS_370x170";
		case POST_SEASON_MATCH.ePSM_NL_DS1:
		case POST_SEASON_MATCH.ePSM_NL_DS2:	return "NLDS_370x170";
		case POST_SEASON_MATCH.ePSM_NL_CS:	return "NLCS_370x170";
		case POST_SEASON_MATCH.ePSM_WS:		return "WS_370x170";
		}
		
		return string.Empty;
	}

	public static string GetPSSeriesIcon(POST_SEASON_MATCH series)
	{
		switch(series)
		{
		// Wild cards get separate sprites per league here, and the none value reuses the world
		// series sprite.
		case POST_SEASON_MATCH.ePSM_AL_WC:	return "ALWC16_256x256";
		case POST_SEASON_MATCH.ePSM_NL_WC:	return "NLWC16_256x256";
		case POST_SEASON_MATCH.ePSM_AL_DS1:
		case POST_SEASON_MATCH.ePSM_AL_DS2:	return "ALDS16_256x256";
		case POST_SEASON_MATCH.ePSM_AL_CS:	return "ALCS16_256x256";
		case POST_SEASON_MATCH.ePSM_NL_DS1:
		case POST_SEASON_MATCH.ePSM_NL_DS2:	return "NLDS16_256x256";
		case POST_SEASON_MATCH.ePSM_NL_CS:	return "NLCS16_256x256";
		case POST_SEASON_MATCH.ePSM_WS:		return "WS16_256x256";
		case POST_SEASON_MATCH.ePSM_NONE:	return "WS16_256x256";
		}
		
		return string.Empty;
	}

	public static LEAGUE_DIVISION GetDivision(byte teamUID)
	{
		TeamIDTBL teamIDTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;

		TeamID teamInfo = null;
		// m_Division is cast straight to LEAGUE_DIVISION, so the table's numbers must match the
		// enum's. A miss logs and returns eLD_NONE.
		if( teamIDTBL.FindFromTBL( (byte)teamUID, out teamInfo) == false )
		{
			Debug.LogError("TeamIDTBL ID not Exist!! ID : " + teamUID);
			return LEAGUE_DIVISION.eLD_NONE;
		}
		
		return (LEAGUE_DIVISION)teamInfo.m_Division;
	}

	public static TEAM_LEAGUE GetLeague(byte teamUID)
	{
		TeamIDTBL teamIDTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;

		TeamID teamInfo = null;
		if( teamIDTBL.FindFromTBL( (byte)teamUID, out teamInfo) == false )
		{
			Debug.LogError("TeamIDTBL ID not Exist!! ID : " + teamUID);
			return TEAM_LEAGUE.MAX;
		}
		
		// Divisions numbered 3 or lower count as NL and everything above as AL. This depends on
		// the table's division numbering. A failed lookup returns TEAM_LEAGUE.MAX instead.
		if( teamInfo.m_Division <= 3 ) return TEAM_LEAGUE.NL;

		return TEAM_LEAGUE.AL;
	}

	// 팀 이름을 받아옴
	public static string GetTeamName(byte uid, TEAM_NAME_TYPE type)
	{
		// uid 0 returns null with no lookup, while an unknown non-zero uid logs and returns
		// "none", so callers see two different failure values. A TEAM_NAME_TYPE not listed returns
		// the base m_Name.
		if( uid == 0 )
			return null;

		TeamIDTBL teamIDTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
		
		TeamID teamInfo = null;
		if( teamIDTBL.FindFromTBL( (byte)uid, out teamInfo) == false )
		{
			Debug.LogError("TeamIDTBL ID not Exist!! ID : " + uid);
			return "none";
		}
		
		switch (type)
		{
		case TEAM_NAME_TYPE.eTNT_INITIAL:	return teamInfo.m_Initial;
		case TEAM_NAME_TYPE.eTNT_FULL:		return teamInfo.m_FullName;
		case TEAM_NAME_TYPE.eTNT_NICK:		return teamInfo.m_NickName;
		}
		
		return teamInfo.m_Name;
	}

	// 팀 로고 가져오기
	public static string GetTeamIcon_s(byte uid)
	{
		// Follows the same null and "none" convention as GetTeamName and returns the icon stored
		// in the 32x32 slot of m_Icon.
		if( uid == 0 )
			return null;
		
		TeamIDTBL teamIDTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
		
		TeamID teamInfo = null;
		if( teamIDTBL.FindFromTBL( (byte)uid, out teamInfo) == false )
		{
			Debug.LogError("TeamIDTBL ID not Exist!! ID : " + uid);
			return "none";
		}

		return teamInfo.m_Icon[(int)TEAM_ICON.SIZE_32x32];
	}
	
	public static string GetPostSeasonRound(int pluscount = 0)
	{
		// round is the current play round plus pluscount, so callers can pass 1 to label the next
		// game. Outside the postseason the result is an empty string. The denominator is fixed per
		// series: 1 for wild cards, 5 for division series, 7 for championship and world series.
		// Example: round 3 in a championship series gives "3 (3/7)".
		int round = LeagueManager.LeagueInfo.GetLeaguePlayRound() + pluscount;
		string text = string.Empty;
		
		if (LeagueManager.LeagueInfo.IsLeaguePostseason() == true)
		{
			POST_SEASON_MATCH postSeason = LeagueUtility.ConvertPostseasonMatch(LeagueManager.LeagueInfo.GetLeagueState(), LeagueManager.LeagueInfo.GetLeagueDivision());
			switch (postSeason)
			{
			case POST_SEASON_MATCH.ePSM_AL_WC:		text = string.Format("{0} ({1}/1)", round, round);			break;
			case POST_SEASON_MATCH.ePSM_AL_DS1:
			case POST_SEASON_MATCH.ePSM_AL_DS2:		text = string.Format("{0} ({1}/5)", round, round);			break;
			case POST_SEASON_MATCH.ePSM_AL_CS:		text = string.Format("{0} ({1}/7)", round, round);			break;
			case POST_SEASON_MATCH.ePSM_NL_WC:		text = string.Format("{0} ({1}/1)", round, round);			break;
			case POST_SEASON_MATCH.ePSM_NL_DS1:
			case POST_SEASON_MATCH.ePSM_NL_DS2:		text = string.Format("{0} ({1}/5)", round, round);			break;
			case POST_SEASON_MATCH.ePSM_NL_CS:		text = string.Format("{0} ({1}/7)", round, round);			break;
			case POST_SEASON_MATCH.ePSM_WS:			text = string.Format("{0} ({1}/7)", round, round);			break;
			}
		}

		return text;
	}

	public static string GetLeagueString(int pluscount = 0)
	{
		int round = LeagueManager.LeagueInfo.GetLeaguePlayRound() + pluscount;
		string text = string.Empty;
		string inning = string.Empty;
		
		if (LeagueManager.LeagueInfo.IsLeaguePostseason() == true)
		{
			POST_SEASON_MATCH postSeason = LeagueUtility.ConvertPostseasonMatch(LeagueManager.LeagueInfo.GetLeagueState(), LeagueManager.LeagueInfo.GetLeagueDivision());
			switch (postSeason)
			{
			// Wild-card games show only the series name. Every other postseason entry combines the
			// series name, the 1011006 format string filled with round, and the "(round/N)"
			// suffix.
			case POST_SEASON_MATCH.ePSM_AL_WC:		text = BCommonStringTBL.GetStringG(1009137);								break;
			case POST_SEASON_MATCH.ePSM_AL_DS1:
			case POST_SEASON_MATCH.ePSM_AL_DS2:		inning = string.Format(BCommonStringTBL.GetStringG(1011006), round);		text = string.Format("{0} {1} ({2}/5)", BCommonStringTBL.GetStringG(1011002), inning, round);			break;
			case POST_SEASON_MATCH.ePSM_AL_CS:		inning = string.Format(BCommonStringTBL.GetStringG(1011006), round);		text = string.Format("{0} {1} ({2}/7)", BCommonStringTBL.GetStringG(1011004), inning, round);			break;
			case POST_SEASON_MATCH.ePSM_NL_WC:		text = BCommonStringTBL.GetStringG(1009138);								break;
			case POST_SEASON_MATCH.ePSM_NL_DS1:
			case POST_SEASON_MATCH.ePSM_NL_DS2:		inning = string.Format(BCommonStringTBL.GetStringG(1011006), round);		text = string.Format("{0} {1} ({2}/5)", BCommonStringTBL.GetStringG(1011001), inning, round);			break;
			case POST_SEASON_MATCH.ePSM_NL_CS:		inning = string.Format(BCommonStringTBL.GetStringG(1011006), round);		text = string.Format("{0} {1} ({2}/7)", BCommonStringTBL.GetStringG(1011003), inning, round);			break;
			case POST_SEASON_MATCH.ePSM_WS:			inning = string.Format(BCommonStringTBL.GetStringG(1011006), round);		text = string.Format("{0} {1} ({2}/7)", BCommonStringTBL.GetStringG(1011005), inning, round);			break;
			}
		}
		else
		{
			inning = string.Format(BCommonStringTBL.GetStringG(1011006), round);
			// The regular season always uses 162 as the denominator, whatever the league's actual
			// total is.
			text = string.Format("{0} {1} ({2}/{3})", BCommonStringTBL.GetStringG(1019021), inning, round, 162);
		}
		return text;
	}

	public static string GetLeagueString_Name()
	{
		string name = string.Empty;
		
		// Gives the same series names as GetLeagueString without any round text, and uses the
		// regular-season name outside the postseason.
		if (LeagueManager.LeagueInfo.IsLeaguePostseason() == true)
		{
			POST_SEASON_MATCH postSeason = LeagueUtility.ConvertPostseasonMatch(LeagueManager.LeagueInfo.GetLeagueState(), LeagueManager.LeagueInfo.GetLeagueDivision());
			switch (postSeason)
			{
			case POST_SEASON_MATCH.ePSM_AL_WC:		name = BCommonStringTBL.GetStringG(1009137);								break;
			case POST_SEASON_MATCH.ePSM_AL_DS1:
			case POST_SEASON_MATCH.ePSM_AL_DS2:		name = BCommonStringTBL.GetStringG(1011002);								break;
			case POST_SEASON_MATCH.ePSM_AL_CS:		name = BCommonStringTBL.GetStringG(1011004);								break;
			case POST_SEASON_MATCH.ePSM_NL_WC:		name = BCommonStringTBL.GetStringG(1009138);								break;
			case POST_SEASON_MATCH.ePSM_NL_DS1:
			case POST_SEASON_MATCH.ePSM_NL_DS2:		name = BCommonStringTBL.GetStringG(1011001);								break;
			case POST_SEASON_MATCH.ePSM_NL_CS:		name = BCommonStringTBL.GetStringG(1011003);								break;
			case POST_SEASON_MATCH.ePSM_WS:			name = BCommonStringTBL.GetStringG(1011005);								break;
			}
		}
		else
		{
			name = BCommonStringTBL.GetStringG(1019021);
		}

		return name;
	}

	public static string GetLeagueString_CompleteRound(int pluscount = 0)
	{
		string round = string.Empty;

		int total = LeagueManager.LeagueInfo.GetLeagueTotalCount();
		// A total below 1 is raised to 1 before it is formatted into the table string.
		if (total < 1)
			total = 1;

		round = string.Format(BCommonStringTBL.GetStringG(1060445), total);

		return round;
	}

	public static string GetLeagueString_Round(int pluscount = 0)
	{
		int total = LeagueManager.LeagueInfo.GetLeagueTotalCount();
		int round = LeagueManager.LeagueInfo.GetLeaguePlayRound() + pluscount;
		string text = string.Empty;

		if (total < 1)
			total = 1;

		if (LeagueManager.LeagueInfo.IsLeaguePostseason() == true)
		{
			POST_SEASON_MATCH postSeason = LeagueUtility.ConvertPostseasonMatch(LeagueManager.LeagueInfo.GetLeagueState(), LeagueManager.LeagueInfo.GetLeagueDivision());
			switch (postSeason)
			{
			// Wild-card text is always round 1 of 1, whatever the play round and pluscount are.
			case POST_SEASON_MATCH.ePSM_AL_WC:		text = string.Format(BCommonStringTBL.GetStringG(1009102), 1) + string.Format(" ({0}/{1})", 1, 1);			break;
			case POST_SEASON_MATCH.ePSM_AL_DS1:
			case POST_SEASON_MATCH.ePSM_AL_DS2:		text = string.Format(BCommonStringTBL.GetStringG(1009102), round) + string.Format(" ({0}/{1})", round, 5);			break;
			case POST_SEASON_MATCH.ePSM_AL_CS:		text = string.Format(BCommonStringTBL.GetStringG(1009102), round) + string.Format(" ({0}/{1})", round, 7);			break;
			case POST_SEASON_MATCH.ePSM_NL_WC:		text = string.Format(BCommonStringTBL.GetStringG(1009102), 1) + string.Format(" ({0}/{1})", 1, 1);			break;
			case POST_SEASON_MATCH.ePSM_NL_DS1:
			case POST_SEASON_MATCH.ePSM_NL_DS2:		text = string.Format(BCommonStringTBL.GetStringG(1009102), round) + string.Format(" ({0}/{1})", round, 5);			break;
			case POST_SEASON_MATCH.ePSM_NL_CS:		text = string.Format(BCommonStringTBL.GetStringG(1009102), round) + string.Format(" ({0}/{1})", round, 7);			break;
			case POST_SEASON_MATCH.ePSM_WS:			text = string.Format(BCommonStringTBL.GetStringG(1009102), round) + string.Format(" ({0}/{1})", round, 7);			break;
			}
		}
		else
		{
			// As in GetLeagueString, the regular-season denominator is the fixed 162, not the
			// clamped total above.
			text = string.Format(BCommonStringTBL.GetStringG(1009102), round) + string.Format(" ({0}/{1})", round, 162);
		}
		return text;
	}

	public static void ChangeHomeBtn(GameObject go, bool bHome)
	{
		// A null object is ignored. A non-null object without a UIButton throws at the first
		// GetComponent call.
		if (go == null)
			return;
		if (bHome)
		{
			string temp = go.GetComponent<UIButton>().normalSprite;
			// All four NGUI button states are set together. bHome picks the 01 sprite set and
			// otherwise the 02 set, and hover and pressed share one sprite.
			go.GetComponent<UIButton>().normalSprite = "com_down01_non";
			go.GetComponent<UIButton>().hoverSprite = "com_down01_over";
			go.GetComponent<UIButton>().pressedSprite = "com_down01_over";
			go.GetComponent<UIButton>().disabledSprite = "com_down01_non";
		}
		else 
		{
			string temp = go.GetComponent<UIButton>().normalSprite;
			go.GetComponent<UIButton>().normalSprite = "com_down02_non";
			go.GetComponent<UIButton>().hoverSprite = "com_down02_over";
			go.GetComponent<UIButton>().pressedSprite = "com_down02_over";
			go.GetComponent<UIButton>().disabledSprite = "com_down02_non";
		}
	}


	//.??? 표현해주기
	public static string ConvertRecordValue (float value)
	{
		// For non-zero values below 1 the leading character is removed, so 0.3125 becomes "0.313"
		// and then ".313". Values of 1 or more, and exactly 0, keep the full "F3" form, such as
		// "1.500" and "0.000". The decimal mark follows the current culture.
		if (value < 1 && value != 0) {
			return string.Format("{0:F3}",value).Substring(1);
		} else {
			return string.Format("{0:F3}",value);
		}
	}
	//소수 둘째까지 표현
	public static string ConvertRecordValue2 (float value)
	{
		// Fixed two-decimal text, rounded by the "F2" format, so 2.345 may show as "2.35" or
		// "2.34" depending on its float representation.
		return string.Format("{0:F2}",value);
	}

	//소수첫째까지 표현
	public static string ConvertRecordValue1 (float value)
	{
		return string.Format("{0:F1}",value);
	}

	//. '.??? 표현해주기
	public static string ConvertRecordValue (double value)
	{
		// Double version of the float overload, with the same leading-character removal for values
		// between 0 and 1.
		if (value < 1 && value != 0) {
			return string.Format ("{0:F3}", value).Substring (1);
		} else {
			return string.Format ("{0:F3}", value);
		}
	}
	//소수 둘째까지 표현
	public static string ConvertRecordValue2 (double value)
	{
		return string.Format("{0:F2}",value);
	}
	
	//소수첫째까지 표현
	public static string ConvertRecordValue1 (double value)
	{
		return string.Format("{0:F1}",value);
	}

	public static string GetWinLoseImage(AISimulationManager simul)
	{
		// Team 1 wins only when its score is strictly higher, so a tie falls into the else branch
		// and is shown as a win only if the user's team is team 0.
		if (simul.m_Team[1].m_Score > simul.m_Team[0].m_Score)
		{
			if (GlobalData.g_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID == simul.m_Team[1].m_UID)
			{
				return "board_win";
			}
			else
			{
				return "board_lose";
			}
		}
		else
		{
			if (GlobalData.g_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID == simul.m_Team[0].m_UID)
			{
				return "board_win";
			}
			else
			{
				return "board_lose";
			}
		}
	}

	public static string GetCurrencyImage(string pid)
	{
		// The pid is resolved to a currency code string and matched exactly. Any other code,
		// including null, goes to the default generic icon, since a C# string switch sends null to
		// default.
		string sCountryCode = HiveManager.GetCountry (pid);
		switch (sCountryCode) {
		case "KRW": return "com_icon04_won";
		case "JPY": return "com_icon04_yen";
		case "CNY": return "com_icon04_ntdollar";
		default: return "com_icon04";
		}
	}

	public static string GetWinImage()
	{
		// m_Lang is stored as a byte, so each enum value is cast for comparison. Languages not
		// listed use the English sprite.
		switch(GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang)
		{
		case (byte)LANGUAGE.CHI: return "win_chi";
		case (byte)LANGUAGE.KOR: return "win_kor";
		case (byte)LANGUAGE.JP: return "win_jpn";
		case (byte)LANGUAGE.ESP: return "win_esp";
		default: return "win_eng";
		}
	}

	public static string GetLoseImage()
	{
		switch(GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang)
		{
		case (byte)LANGUAGE.CHI: return "lose_chi";
		case (byte)LANGUAGE.KOR: return "lose_kor";
		case (byte)LANGUAGE.JP: return "lose_jpn";
		case (byte)LANGUAGE.ESP: return "lose_esp";
		default: return "lose_eng";
		}
	}

	public static string GetWinLoseString(AISimulationManager simul)
	{
		// Same tie rule as GetWinLoseImage, but it returns NGUI colour-tagged text instead of a
		// sprite name.
		if (simul.m_Team[1].m_Score > simul.m_Team[0].m_Score)
		{
			if (GlobalData.g_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID == simul.m_Team[1].m_UID)
			{
				return ("[f08100]WIN");
			}
			else
			{
				return ("[808080]LOSE");
			}
		}
		else
		{
			if (GlobalData.g_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID == simul.m_Team[0].m_UID)
			{
				return ("[f08100]WIN");
			}
			else
			{
				return ("[808080]LOSE");
			}
		}
	}

	public static string GetCountrySpriteName(E_COUNTRY_CODE code, bool bSmall)
	{
		string CountryFileName = string.Empty;

		// The continent-level codes each map to one country's flag name. Codes not listed leave
		// the name empty.
		switch(code)
		{
		case E_COUNTRY_CODE.eCC_NORTH_AMERICA: CountryFileName = "USA"; break;
		case E_COUNTRY_CODE.eCC_CAN: CountryFileName = "Canada"; break;
		case E_COUNTRY_CODE.eCC_MEX: CountryFileName = "Mexico"; break;
		case E_COUNTRY_CODE.eCC_CUB: CountryFileName = "Cuba"; break;
		case E_COUNTRY_CODE.eCC_DOM: CountryFileName = "Dominican Republic"; break;
		case E_COUNTRY_CODE.eCC_SOUTH_AMERICA: CountryFileName = "Colombia"; break;
		case E_COUNTRY_CODE.eCC_VEN: CountryFileName = "Venezuela"; break;
		case E_COUNTRY_CODE.eCC_ECU: CountryFileName = "Ecuador"; break;
		case E_COUNTRY_CODE.eCC_PER: CountryFileName = "Peru"; break;
		case E_COUNTRY_CODE.eCC_BRA: CountryFileName = "Brazil"; break;
		case E_COUNTRY_CODE.eCC_NIC: CountryFileName = "Nicaragua"; break;
		case E_COUNTRY_CODE.eCC_PRY: CountryFileName = "Paraguay"; break;
		case E_COUNTRY_CODE.eCC_CHL: CountryFileName = "Chile"; break;
		case E_COUNTRY_CODE.eCC_ARG: CountryFileName = "Argentina"; break;
		case E_COUNTRY_CODE.eCC_URY: CountryFileName = "Uruguay"; break;
		case E_COUNTRY_CODE.eCC_PRI: CountryFileName = "Puerto Rico"; break;
		case E_COUNTRY_CODE.eCC_PAN: CountryFileName = "Panama"; break;
		case E_COUNTRY_CODE.eCC_GTM: CountryFileName = "Guatemala"; break;
		case E_COUNTRY_CODE.eCC_BOL: CountryFileName = "Bolivia"; break;

		case E_COUNTRY_CODE.eCC_ASIA: CountryFileName = "Mongolia"; break;
		case E_COUNTRY_CODE.eCC_KOR: CountryFileName = "Republic of Korea"; break;
		case E_COUNTRY_CODE.eCC_JPN: CountryFileName = "Japan"; break;
		case E_COUNTRY_CODE.eCC_CHN: CountryFileName = "China"; break;
		case E_COUNTRY_CODE.eCC_TWN: CountryFileName = "Taiwan"; break;
		case E_COUNTRY_CODE.eCC_PHL: CountryFileName = "Philippines"; break;
		case E_COUNTRY_CODE.eCC_IND: CountryFileName = "India"; break;
		case E_COUNTRY_CODE.eCC_IDN: CountryFileName = "Indonesia"; break;
		case E_COUNTRY_CODE.eCC_IRN: CountryFileName = "Iran"; break;
		case E_COUNTRY_CODE.eCC_SAU: CountryFileName = "Saudi Arabia"; break;
		case E_COUNTRY_CODE.eCC_IRQ: CountryFileName = "Iraq"; break;
		case E_COUNTRY_CODE.eCC_PAk: CountryFileName = "Pakistan"; break;
		case E_COUNTRY_CODE.eCC_THA: CountryFileName = "Thailand"; break;
		case E_COUNTRY_CODE.eCC_ISR: CountryFileName = "Israel"; break;
		case E_COUNTRY_CODE.eCC_HKG: CountryFileName = "Hong kong"; break;
		case E_COUNTRY_CODE.eCC_LKA: CountryFileName = "Sri Lanka"; break;
		case E_COUNTRY_CODE.eCC_AFG: CountryFileName = "Afghanistan"; break;

		case E_COUNTRY_CODE.eCC_EUROPE: CountryFileName = "Rusia"; break;
		case E_COUNTRY_CODE.eCC_SWE: CountryFileName = "Sweden"; break;
		case E_COUNTRY_CODE.eCC_NOR: CountryFileName = "Norway"; break;
		case E_COUNTRY_CODE.eCC_FIN: CountryFileName = "Finland"; break;
		case E_COUNTRY_CODE.eCC_POL: CountryFileName = "Poland"; break;
		case E_COUNTRY_CODE.eCC_CZE: CountryFileName = "Czech"; break;
		case E_COUNTRY_CODE.eCC_DEU: CountryFileName = "Germany"; break;
		case E_COUNTRY_CODE.eCC_DNK: CountryFileName = "Denmark"; break;
		case E_COUNTRY_CODE.eCC_GBR: CountryFileName = "United Kingdom"; break;
		case E_COUNTRY_CODE.eCC_FRA: CountryFileName = "France"; break;
		case E_COUNTRY_CODE.eCC_ITA: CountryFileName = "Italy"; break;
		case E_COUNTRY_CODE.eCC_GRC: CountryFileName = "Greece"; break;
		case E_COUNTRY_CODE.eCC_UKR: CountryFileName = "Ukraine"; break;
		case E_COUNTRY_CODE.eCC_PRT: CountryFileName = "Portugal"; break;
		case E_COUNTRY_CODE.eCC_ESP: CountryFileName = "Spain"; break;
		case E_COUNTRY_CODE.eCC_BEL: CountryFileName = "Belgium"; break;
		case E_COUNTRY_CODE.eCC_AUT: CountryFileName = "Austria"; break;
		case E_COUNTRY_CODE.eCC_NLD: CountryFileName = "Netherlands"; break;
		case E_COUNTRY_CODE.eCC_CHE: CountryFileName = "Switzerland"; break;
		case E_COUNTRY_CODE.eCC_HRV: CountryFileName = "Croatia"; break;
		case E_COUNTRY_CODE.eCC_TUR: CountryFileName = "Turkey"; break;

		case E_COUNTRY_CODE.eCC_AFREECA: CountryFileName = "Morocco"; break;
		case E_COUNTRY_CODE.eCC_DZA: CountryFileName = "Algeria"; break;
		case E_COUNTRY_CODE.eCC_LBY: CountryFileName = "Libya"; break;
		case E_COUNTRY_CODE.eCC_EZY: CountryFileName = "Egypt"; break;
		case E_COUNTRY_CODE.eCC_NER: CountryFileName = "Niger"; break;
		case E_COUNTRY_CODE.eCC_NGA: CountryFileName = "Nigeria"; break;
		case E_COUNTRY_CODE.eCC_SDN: CountryFileName = "Sudan"; break;
		case E_COUNTRY_CODE.eCC_KEN: CountryFileName = "Kenya"; break;
		case E_COUNTRY_CODE.eCC_COG: CountryFileName = "Republic of the Congo"; break;
		case E_COUNTRY_CODE.eCC_AGO: CountryFileName = "Angola"; break;
		case E_COUNTRY_CODE.eCC_ZAF: CountryFileName = "Republic Of South Africa"; break;
		case E_COUNTRY_CODE.eCC_BWA: CountryFileName = "Botswana"; break;
		case E_COUNTRY_CODE.eCC_MDG: CountryFileName = "Madagascar"; break;
		case E_COUNTRY_CODE.eCC_TGA: CountryFileName = "Tanzania"; break;
		case E_COUNTRY_CODE.eCC_GHA: CountryFileName = "Ghana"; break;

		case E_COUNTRY_CODE.eCC_OCEANIA: CountryFileName = "Australia"; break;
		case E_COUNTRY_CODE.eCC_NZL: CountryFileName = "New zealand"; break;
		}

		// The small variant only adds the "S_" prefix, so an unmatched code becomes "S_" alone.
		// eCC_NONE gets its own small sprite, while the large variant of eCC_NONE stays empty.
		if (bSmall)
		{
			CountryFileName = ("S_" + CountryFileName);
			if (code == E_COUNTRY_CODE.eCC_NONE)  CountryFileName = "S_flag_none";
		}

		return CountryFileName;
	}

	public static Vector3 GetUIToWorldPos(Vector3 Worldpos)
	{
		// The world point is projected through the LOD camera into screen pixels, then unprojected
		// through the UI camera. GameObject.Find runs on every call and only finds an active
		// object named "Camera".
		Camera LODCam = GlobalData.g_LODObject.camera;
		Camera UICam = GameObject.Find("Camera").GetComponent<Camera>();
		Vector3 ScreenPos = LODCam.WorldToScreenPoint(Worldpos);
		Vector3 UIPos = UICam.ScreenToWorldPoint(ScreenPos);
		// z is flattened so the result sits on the UI plane rather than at the depth the UI
		// camera's unprojection produced.
		UIPos.z = 0.0f;
		
		return UIPos;
	}

	// 팀정보 Pentagon 그래프 셋팅
	public static void SetUpStatPentagon(GameObject ParentObj, float Stat1, float Stat2, float Stat3, float Stat4, float Stat5)
	{
		// Positions five line children so they trace a pentagon whose corners move out with stats
		// in 0..1. At 0 every corner sits at (0, -Radius), which acts as the centre, and Stat1 = 1
		// puts the top corner at the origin. Stats 2/3 and 4/5 are mirror pairs across the y axis.
		const float Grid = 80.0f;
		float Radius = ((1.0f / Mathf.Cos(0.942477796F)) * Grid) / 2.0f;
		Vector3 Stat1_Pos = new Vector3(0.0f, (0.0f - Radius) * (1-Stat1), 0.0f);
		Vector3 Stat2_Pos = new Vector3(0.0f - Mathf.Cos(0.628318548F) * Grid * Stat2, 0.0f-Radius + Mathf.Sin(0.314159274F) * Radius * Stat2, 0.0f);
		Vector3 Stat3_Pos = new Vector3(Mathf.Cos(0.628318548F) * Grid * Stat3, 0.0f-Radius + Mathf.Sin(0.314159274F) * Radius * Stat3, 0.0f);
		Vector3 Stat4_Pos = new Vector3(0.0f - Grid / 2.0f * Stat4, 0.0f-Radius - Mathf.Tan(0.942477796F) * Grid / 2.0f * Stat4, 0.0f);
		Vector3 Stat5_Pos = new Vector3(Grid / 2.0f * Stat5, 0.0f-Radius - Mathf.Tan(0.942477796F) * Grid / 2.0f * Stat5, 0.0f);
		
		// The parent must have children named line1 to line5. FindChild returns null for a missing
		// name and the .transform access then throws.
		Transform line1 = ParentObj.transform.FindChild("line1").transform;
		Transform line2 = ParentObj.transform.FindChild("line2").transform;
		Transform line3 = ParentObj.transform.FindChild("line3").transform;
		Transform line4 = ParentObj.transform.FindChild("line4").transform;
		Transform line5 = ParentObj.transform.FindChild("line5").transform;
		
		// line1
		{
			// Each segment is placed at its midpoint, with x scale set to a quarter of its length
			// and y scale fixed at 0.5.
			float length = Vector3.Distance(Stat1_Pos, Stat2_Pos);
			float ax = Stat2_Pos.x;
			float ay = Stat2_Pos.y - Stat1_Pos.y;
			
			line1.localPosition = (Stat1_Pos + Stat2_Pos) / 2;
			line1.localScale = new Vector3(length/4.0f, 0.5f,1.0f);
			// This resets the world rotation, not the local one, so any rotation on the parent is
			// discarded before the z turn is applied.
			line1.rotation = Quaternion.identity;
			// Atan2 is called with x first, so it measures the segment from the +Y axis. Negating
			// it and adding ±90 turns that into a z rotation for a sprite that lies along x. Stat1
			// sits at x = 0, so Stat2.x alone is the x difference here.
			line1.Rotate(new Vector3(0,0,Mathf.Atan2(ax,ay) * Mathf.Rad2Deg * -1 - 90.0f) );
		}
		
		// line2
		{
			float length = Vector3.Distance(Stat1_Pos, Stat3_Pos);
			float ax = Stat3_Pos.x;
			float ay = Stat3_Pos.y - Stat1_Pos.y;
			
			line2.localPosition = (Stat1_Pos + Stat3_Pos) / 2;
			line2.localScale = new Vector3(length/4.0f, 0.5f,1.0f);
			line2.rotation = Quaternion.identity;
			line2.Rotate(new Vector3(0,0,Mathf.Atan2(ax,ay) * Mathf.Rad2Deg * -1 + 90.0f) );
			
		}
		
		// line3
		{
			float length = Vector3.Distance(Stat2_Pos, Stat4_Pos);
			float ax = Stat4_Pos.x - Stat2_Pos.x;
			float ay = Stat4_Pos.y - Stat2_Pos.y;
			
			line3.localPosition = (Stat2_Pos + Stat4_Pos) / 2;
			line3.localScale = new Vector3(length/4.0f, 0.5f,1.0f);
			line3.rotation = Quaternion.identity;
			line3.Rotate(new Vector3(0,0,Mathf.Atan2(ax,ay) * Mathf.Rad2Deg * -1 + 90.0f) );
		}
		
		// line4
		{
			float length = Vector3.Distance(Stat3_Pos, Stat5_Pos);
			float ax = Stat5_Pos.x - Stat3_Pos.x;
			float ay = Stat5_Pos.y - Stat3_Pos.y;
			
			line4.localPosition = (Stat3_Pos + Stat5_Pos) / 2;
			line4.localScale = new Vector3(length/4.0f, 0.5f,1.0f);
			line4.rotation = Quaternion.identity;
			line4.Rotate(new Vector3(0,0,Mathf.Atan2(ax,ay) * Mathf.Rad2Deg * -1 + 90.0f) );
			
		}
		
		// line5
		{
			float length = Vector3.Distance(Stat4_Pos, Stat5_Pos);
			float ax = Stat5_Pos.x - Stat4_Pos.x;
			float ay = Stat5_Pos.y - Stat4_Pos.y;
			
			line5.localPosition = (Stat4_Pos + Stat5_Pos) / 2;
			line5.localScale = new Vector3(length/4.0f, 0.5f,1.0f);
			line5.rotation = Quaternion.identity;
			line5.Rotate(new Vector3(0,0,Mathf.Atan2(ax,ay) * Mathf.Rad2Deg * -1 + 90.0f) );
		}
	}

	public static Color GetTeamColor4LogoBG(byte uid)
	{
		Color result;

		// uid values 1 to 29 are tested in order and the first match wins; components are written
		// as 0–255 over 255f. Any uid without its own branch, such as 0 or 26, or above 29, gets
		// the final else colour.
		if (uid == 1) result = Color.black; //Orioles
		else if (uid == 2) result = new Color(19 / 255f, 39 / 255f, 79 / 255f);   //Redsox
		else if (uid == 3) result = Color.black;  //Whitesox
		else if (uid == 4) result = new Color(13 / 255f, 43 / 255f, 86 / 255f);   //Yankees
		else if (uid == 5) result = new Color(14 / 255f, 51 / 255f, 134 / 255f);   //Tigers
		else if (uid == 6) result = Color.black;  //Astros
		else if (uid == 7) result = new Color(198 / 255f, 1 / 255f, 31 / 255f);    //Dodgers
		else if (uid == 8) result = new Color(0 / 255f, 43 / 255f, 92 / 255f);     //Cardinals
		else if (uid == 9) result = Color.black;  //Rangers
		else if (uid == 10) result = new Color(12 / 255f, 44 / 255f, 86 / 255f);  //Mets
		else if (uid == 11) result = new Color(0 / 255f, 45 / 255f, 98 / 255f);   //Marlins
		else if (uid == 12) result = new Color(0 / 255f, 70 / 255f, 135 / 255f);  //Padres
		else if (uid == 13) result = new Color(186 / 255f, 0 / 255f, 33 / 255f);  //Rockies
		else if (uid == 14) result = new Color(0 / 255f, 90 / 255f, 156 / 255f);
		else if (uid == 15) result = Color.black; //Giants
		else if (uid == 16) result = new Color(10 / 255f, 35 / 255f, 81 / 255f);  //A's
		else if (uid == 17) result = new Color(0 / 255f, 43 / 255f, 92 / 255f);  //Twins
		else if (uid == 18) result = new Color(0 / 255f, 45 / 255f, 114 / 255f);  //Mariners
		else if (uid == 19) result = new Color(19 / 255f, 36 / 255f, 72 / 255f);  //Brewers
		else if (uid == 20) result = new Color(0 / 255f, 56 / 255f, 49 / 255f);  //Rays
		else if (uid == 21) result = new Color(232 / 255f, 24 / 255f, 40 / 255f);  //Phillies
		else if (uid == 22) result = Color.black;  //Royals
		else if (uid == 23) result = new Color(5 / 255f, 20 / 255f, 63 / 255f);  //Rockies
		else if (uid == 24) result = Color.black;  //Nationals
		else if (uid == 25) result = new Color(12 / 255f, 44 / 255f, 86 / 255f);  //Angels
	    else if (uid == 27) result = new Color(0 / 255f, 0 / 255f, 102 / 255f);  //Tigers
		else if (uid == 27) result = new Color(9 / 255f, 44 / 255f, 92 / 255f);  //Indians
		else if (uid == 28) result = new Color(0 / 255f, 50 / 255f, 120 / 255f);  //Braves
		else if (uid == 29) result = new Color(19 / 255f, 74 / 255f, 142 / 255f);  //Blue Jays
		else result = new Color(17 / 255f, 34 / 255f, 91 / 255f);  //Diamond backs

        return result;
	}

	public static Color GetTeamColor(byte uid)
	{
		Color result;

		// Same uid layout and first-match rule as GetTeamColor4LogoBG, with the main colours
		// instead of logo backgrounds. Some uids share a value with the background table.
		if (uid == 1) result = new Color(167 / 255f, 25 / 255f, 48 / 255f);   //Orioles
		else if (uid == 2) result = new Color(0 / 255f, 39 / 255f, 79 / 255f);   //Redsox
		else if (uid == 3) result = new Color(223 / 255f, 70 / 255f, 1 / 255f);    //Whitesox
		else if (uid == 4) result = new Color(189 / 255f, 48 / 255f, 57 / 255f);   //Yankees
		else if (uid == 5) result = new Color(14 / 255f, 51 / 255f, 134 / 255f);   //Tigers
		else if (uid == 6) result = Color.black;  //Astros
		else if (uid == 7) result = new Color(198 / 255f, 1 / 255f, 31 / 255f);    //Dodgers
		else if (uid == 8) result = new Color(0 / 255f, 43 / 255f, 92 / 255f);     //Cardinals
		else if (uid == 9) result = new Color(51 / 255f, 51 / 255f, 102 / 255f);  //Rangers
		else if (uid == 10) result = new Color(12 / 255f, 44 / 255f, 86 / 255f);  //Mets
		else if (uid == 11) result = new Color(235 / 255f, 110 / 255f, 31 / 255f); //Marlins
		else if (uid == 12) result = new Color(0 / 255f, 70 / 255f, 135 / 255f);  //Padres
		else if (uid == 13) result = new Color(186 / 255f, 0 / 255f, 33 / 255f);  //Rockies
		else if (uid == 14) result = new Color(0 / 255f, 90 / 255f, 156 / 255f);
		else if (uid == 15) result = new Color(255 / 255f, 102 / 255f, 0 / 255f);  //Giants
		else if (uid == 16) result = new Color(10 / 255f, 35 / 255f, 81 / 255f);  //A's
		else if (uid == 17) result = new Color(0 / 255f, 43 / 255f, 92 / 255f);  //Twins
		else if (uid == 18) result = new Color(0 / 255f, 45 / 255f, 114 / 255f);  //Mariners
		else if (uid == 19) result = new Color(19 / 255f, 36 / 255f, 72 / 255f);  //Brewers
		else if (uid == 20) result = new Color(0 / 255f, 56 / 255f, 49 / 255f);  //Rays
		else if (uid == 21) result = new Color(232 / 255f, 24 / 255f, 40 / 255f);  //Phillies
		else if (uid == 22) result = new Color(235 / 255f, 184 / 255f, 39 / 255f);  //Royals
		else if (uid == 23) result = new Color(5 / 255f, 20 / 255f, 63 / 255f);  //Rockies
		else if (uid == 24) result = new Color(253 / 255f, 90 / 255f, 30 / 255f);  //Nationals
		else if (uid == 25) result = new Color(0 / 255f, 92 / 255f, 92 / 255f);  //Angels
	    else if (uid == 27) result = new Color(196 / 255f, 30 / 255f, 58 / 255f);  //Tigers
		else if (uid == 27) result = new Color(9 / 255f, 44 / 255f, 92 / 255f);  //Indians
		else if (uid == 28) result = new Color(0 / 255f, 50 / 255f, 120 / 255f);  //Braves
		else if (uid == 29) result = new Color(19 / 255f, 74 / 255f, 142 / 255f);  //Blue Jays
		else result = new Color(171 / 255f, 0 / 255f, 3 / 255f);  //Diamond backs

		return result;
	}

	public static string GetPaymentProductListString(int nCash, int nGold, int nMileage, int nItemUID1, int nItemUID2)
	{
		string str = string.Empty;

		// Parts are added in the fixed order cash, gold, item 1, item 2, mileage, and only when
		// their value is above 0. A ", " separator goes in only once something is already in the
		// string, so no separator appears at either end.
		if (0 < nCash)
		{
			str += string.Format(BCommonStringTBL.GetStringG(1181349), nCash);
		}

		if (0 < nGold)
		{
			if (str.Length != 0)
			{
				str += ", ";
			}
			str += string.Format(BCommonStringTBL.GetStringG(1181348), nGold);
		}

		if (0 < nItemUID1)
		{
			if (str.Length != 0)
			{
				str += ", ";
			}
			str += BItemTBL.GetItemName((uint)nItemUID1);
		}

		if (0 < nItemUID2)
		{
			if (str.Length != 0)
			{
				str += ", ";
			}
			str += BItemTBL.GetItemName((uint)nItemUID2);
		}

		if (0 < nMileage)
		{
			if (str.Length != 0)
			{
				str += ", ";
			}
			str += string.Format(BCommonStringTBL.GetStringG(1181350), nMileage);
		}

		// The list is wrapped in an NGUI yellow tag closed by "[-]" and placed into table format
		// 7000177. With every amount 0, the tags wrap an empty list.
		return string.Format(BCommonStringTBL.GetStringG(7000177), "[ffff00]" + str + "[-]");
	}

	public static string GetLevelString(LEAGUE_LEVEL level)
	{
		// Covers all five difficulty levels. Any other value returns an empty string.
		switch( level )
		{
		case LEAGUE_LEVEL.eLL_EASY: return BCommonStringTBL.GetStringG(1181119);
		case LEAGUE_LEVEL.eLL_NORMAL: return BCommonStringTBL.GetStringG(7001048);
		case LEAGUE_LEVEL.eLL_HARD: return BCommonStringTBL.GetStringG(7001049);
		case LEAGUE_LEVEL.eLL_EXTREME: return BCommonStringTBL.GetStringG(1181121);
		case LEAGUE_LEVEL.eLL_MUY_EXTREME: return BCommonStringTBL.GetStringG(1181122);
		}

		return string.Empty;
	}

	public static void GetPriceIcon(UISprite nSprite, ShopProductInfo nShopData)
	{
		// The charge entry is looked up for every buy method, but it is only read in the CASH
		// branch, where its PID chooses the currency icon.
		BCommonCharge chargeTB = BCommonChargeTBL.GetData((uint)nShopData.m_AndroidID);

		switch(nShopData.m_BuyMethod)
		{
		case eShopTBL_BuyMethod.GOLD:
			nSprite.spriteName = "com_icon01gold";
			break;
		case eShopTBL_BuyMethod.STAR:
			nSprite.spriteName = "com_icon02star";
			break;
		case eShopTBL_BuyMethod.MILEAGE:
			nSprite.spriteName = "com_icon03";
			break;
		case eShopTBL_BuyMethod.CASH:
			nSprite.spriteName = GetCurrencyImage(chargeTB.m_PID);
			break;
		case eShopTBL_BuyMethod.FRIENDPOINT:
			nSprite.spriteName = "com_icon05f1";
			break;
		}

		// Called even when no case matched and the sprite name was left unchanged. It resizes the
		// NGUI sprite to its texture's native pixel size.
		nSprite.MakePixelPerfect();
	}

	public static string GetTeamName(int nTeamID)
	{
		// The int is narrowed to byte, so ids above 255 wrap around, for example 257 becomes 1.
		// This overload returns the initial, not the full name.
		TeamID teamData = TeamIDTBL.GetDataByID((byte)nTeamID);

		return teamData.m_Initial;
	}

	public static string GetCostString(int nInputCost)
	{
		if (nInputCost == 0)
		{
			return "0";
		}

		// "#,##0" inserts group separators from the current culture, so 1234567 becomes
		// "1,234,567" under an English culture.
		return string.Format("{0:#,##0}", nInputCost);
	}

	public static string StringNewLineRemoval(string nInputStr)
	{
		// Replaces only the exact Environment.NewLine sequence, so on non-Windows platforms a
		// "\r\n" pair leaves a stray "\r".
		return nInputStr.Replace(System.Environment.NewLine, " ");
	}

	/// <summary>
	/// Clamps a touch point into the control's rectangle shrunk on every side by size × adjust /
	/// 10. LocalPos is the lower-left corner, and width and height are assumed positive. Example:
	/// width 200 with adjust 1 gives a 20-unit inset, so x is held between LocalPos.x + 20 and
	/// LocalPos.x + 180.
	/// </summary>
	public static void CheckStickOnMouse(Vector3 LocalPos, float width, float height, Vector2 mousePos, out Vector2 OutMousePos, bool bPitching = false)
	{
		Vector2 AreaPos1 = new Vector2(LocalPos.x, LocalPos.y);
		Vector2 AreaPos2 = new Vector2(LocalPos.x + width, LocalPos.y + height);

		// The batting and pitching controls each have their own inset factor; bPitching picks
		// which one. An adjust of 0 makes 10/adjust infinite and the inset zero.
		float adjust = GameUI.s_BattingAdjust;
		if (bPitching == true)
		{
			adjust = GameUI.s_PitchingAdjust;
		}

		AreaPos1.x += width/(10.0f/adjust);
		AreaPos1.y += height/(10.0f/adjust);
		AreaPos2.x -= width/(10.0f/adjust);
		AreaPos2.y -= height/(10.0f/adjust);

		// Each axis is clamped separately, so a point off a corner snaps to that corner of the
		// inset rectangle.
		if (AreaPos1.x > mousePos.x)
		{
			mousePos.x = AreaPos1.x;
		}
		else if (AreaPos2.x < mousePos.x)
		{
			mousePos.x = AreaPos2.x;
		}

		if (AreaPos1.y > mousePos.y)
		{
			mousePos.y = AreaPos1.y;
		}
		else if (AreaPos2.y < mousePos.y)
		{
			mousePos.y = AreaPos2.y;
		}

		OutMousePos = mousePos;
	}

	/// <summary>
	/// Tests the same inset rectangle as the clamping overload, but with strict comparisons. A
	/// point that the other overload clamped onto the border is therefore reported as outside here.
	/// </summary>
	public static bool CheckStickOnMouse(Vector3 LocalPos, float width, float height, Vector2 mousePos, bool bPitching = false)
	{
		Vector2 AreaPos1 = new Vector2(LocalPos.x, LocalPos.y);
		Vector2 AreaPos2 = new Vector2(LocalPos.x + width, LocalPos.y + height);

		float adjust = GameUI.s_BattingAdjust;
		if (bPitching == true)
		{
			adjust = GameUI.s_PitchingAdjust;
		}
		
		AreaPos1.x += width/(10.0f/adjust);
		AreaPos1.y += height/(10.0f/adjust);
		AreaPos2.x -= width/(10.0f/adjust);
		AreaPos2.y -= height/(10.0f/adjust);

		Vector2 TouchPos = new Vector2(mousePos.x, mousePos.y);
		
		//점이 영역안에 있을 경우
		if (AreaPos1.x < TouchPos.x && AreaPos1.y < TouchPos.y && AreaPos2.x > TouchPos.x && AreaPos2.y > TouchPos.y)
		{
			return true;
		}

		return false;
	}
}
