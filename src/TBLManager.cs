/*
 * Loads every game data table at startup and hands each one out by its TBL_NAME id. Initilaize
 * walks the ids in ascending order. For each id, BuildClass creates the matching table object and
 * loads it from the path string that GetTBLName returns, and the result is stored in m_TBLArray at
 * the id's numeric value. Once all array tables have loaded, Initilaize creates the two team
 * version managers. GetTable answers the two team ids from those managers instead of from the
 * array. Any single failure makes Initilaize return false, so callers must check that result
 * before using GetTable or the manager getters.
 */
using UnityEngine;


/// <summary>
/// Nothing is loaded when an instance is created. The instance is unusable until Initilaize has
/// returned true, because m_TBLArray and both managers start null and GetTable dereferences them.
/// </summary>
public class TBLManager
{
	/// <summary>
	/// One slot per TBL_NAME value below eTN_MAX, holding the table built for that value.
	/// If Initilaize fails, the slot that failed and every slot after it stay null.
	/// </summary>
	private ClassObject[] m_TBLArray;

	//팀 TBL 버전
	private TeamTBLVersionManager m_TeamTBLVersionManager;
	/// <summary>
	/// Initilaize creates this only after every array slot has loaded and right after the team
	/// version manager. GetTable answers eTN_MATCHDAY_TEAM_TBL from this object instead of from the
	/// array. Until it exists, asking for that id throws NullReferenceException.
	/// </summary>
	private MatchDayTeamTBLVersionManager m_MatchDayTeamTBLVersionManager;
	
	/// <summary>
	/// The constructor and finalizer do no work and release nothing. All fields are filled by
	/// Initilaize, so the loaded tables stay referenced for as long as this manager is reachable.
	/// </summary>
	public TBLManager(){}
	~TBLManager(){}

	/// <summary>
	/// Returns null until the Initilaize loop has built every array table, because the manager is
	/// created after that loop. The field is assigned before the manager's own Initilaize runs, so
	/// the instance is returned even when that call reported false.
	/// </summary>
	public TeamTBLVersionManager GetTeamTBLVersionManager()
	{
		return m_TeamTBLVersionManager;
	}

	/// <summary>
	/// Follows the same rules as the team manager getter. It returns null until the array tables
	/// and the team manager have both loaded. The instance is kept even if its own Initilaize
	/// returned false.
	/// </summary>
	public MatchDayTeamTBLVersionManager GetMatchDayTeamTBLVersionManager()
	{
		return m_MatchDayTeamTBLVersionManager;
	}

	/// <summary>
	/// Maps a table id to the path string that BuildClass passes to the table's Initialize. Most
	/// paths follow a TBL/B...TBL form, but many do not. For example, eTN_RULE_MIXUP_TBL gives
	/// TBL/BRuleMixUp and eTN_GLOBAL_CONST_TBL gives TBL/GlobalConst. Always look a path up here
	/// rather than building it from the id's name.
	/// </summary>
	public string GetTBLName( TBL_NAME tblName )
	{
		switch( tblName )
		{
		case TBL_NAME.eTN_PLAYER_TBL: return "TBL/BPlayerTBL";
		case TBL_NAME.eTN_PLAYER_POSITION_TBL: return "TBL/BPlayerPositionTBL";
		case TBL_NAME.eTN_PLAYER_STATSPECIAL_TBL: return "TBL/BPlayerStatSpecialTBL";
		case TBL_NAME.eTN_PLAYER_REPORTBATTER_TBL: return "TBL/BPlayerReportBatterTBL";
		case TBL_NAME.eTN_PLAYER_REPORTPITCHER_TBL: return "TBL/BPlayerReportPitcherTBL";
		case TBL_NAME.eTN_PLAYER_PARTSITEM_TBL: return "TBL/BPartsItemTBL";
		case TBL_NAME.eTN_PLAYER_TEAM_TBL: return "TBL/BPlayerTeamTBL";
		case TBL_NAME.eTN_PLAYER_PARTS_TBL: return "TBL/BPlayerPartsTBL";
		case TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL: return "TBL/BPlayerTeamUniformTBL";
		case TBL_NAME.eTN_PLAYER_TEAM_COLOR_TBL: return "TBL/BPlayerTeamColorTBL";
		case TBL_NAME.eTN_PLAYER_HIT_PARAM_TBL: return "TBL/BPlayerHitParamTBL";

		// eTN_TEAM_TBL and eTN_TEAM_TBL_201503 name different files but are built as the same
		// table type in BuildClass. Only eTN_TEAM_TBL is redirected to the version manager by
		// GetTable.
		case TBL_NAME.eTN_TEAM_TBL: 
				return "TBL/BTeamTBL";	
		
		case TBL_NAME.eTN_TEAM_TBL_201503: return "TBL/BTeamTBL201503";
        
		case TBL_NAME.eTN_PLAYER_POSITION_ID_TBL: return "TBL/BPlayerPositionIdTBL";
		case TBL_NAME.eTN_COMMON_GROUND_TBL: return "TBL/BCommonGroundTBL";
		case TBL_NAME.eTN_COMMON_HELP_TBL : return "TBL/BCommonHelpTBL";
		case TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL: return "TBL/BPlayerStatePitcherPitchTBL";
		case TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL: return "TBL/BPartsFormHitTBL";
		case TBL_NAME.eTN_PLAYER_PARTS_FORMPITCH_TBL: return "TBL/BPartsFormPitchTBL";
		case TBL_NAME.eTN_PLAYER_PARTS_FORMDEFENCE_TBL: return "TBL/BPartsFormDefenceTBL";
		case TBL_NAME.eTN_LEAGUE_TEXT_TBL: return "TBL/BLeagueTextTBL";
		case TBL_NAME.eTN_COMMON_STRING_TBL: return "TBL/BCommonStringTBL";
		case TBL_NAME.eTN_MISSION_TBL: return "TBL/BMissionTBL";
		case TBL_NAME.eTN_SHOP_TBL: return "TBL/BShopTBL";
		case TBL_NAME.eTN_CAMERA_TBL:	return "TBL/BCameraTBL";
		case TBL_NAME.eTN_ITEM_TBL: return "TBL/BItemTBL";
		case TBL_NAME.eTN_RULE_ITEMGET_TBL: return "TBL/BRuleItemGetTBL";

		case TBL_NAME.eTN_LEAGUE_MATCH_RESULT_TBL: return "TBL/BLeagueMatchResultTBL";
		// The season ids do not match their file names. The season result id reads the pennant
		// race file, and the season point id reads the match reward file.
		case TBL_NAME.eTN_LEAGUE_SEASON_RESULT_TBL: return "TBL/BLeaguePennantraceResultTBL";
		case TBL_NAME.eTN_LEAGUE_SEASON_POINT_TBL: return "TBL/BLeagueMatchRewardTBL";
		case TBL_NAME.eTN_LEAGUE_POSTSEASON_RESULT_TBL: return "TBL/BLeaguePostSeasonResultTBL";

		case TBL_NAME.eTN_GAME_COMMON_TBL: return "TBL/GameCommonTBL";

		case TBL_NAME.eTN_PLAYERCARD_TBL: return "TBL/BPlayerCardTBL";

		case TBL_NAME.eTN_LEAGUE_REWARD_TBL: return "TBL/BLeagueRewardTBL";

		case TBL_NAME.eTN_TEAM_GROUP_TBL: return "TBL/BTeamGroupTBL";

		case TBL_NAME.eTN_RULE_MIXUP_TBL: return "TBL/BRuleMixUp";
		case TBL_NAME.eTN_RULE_ENCHANT_TBL: return "TBL/BRuleEnchant";

		case TBL_NAME.eTN_COMMON_CHARGE_TBL: return "TBL/BCommonChargeTBL";

		case TBL_NAME.eTN_RANKING_TBL: return "TBL/BRankingTBL";

		case TBL_NAME.eTN_COMMON_TEAM_RATE_TBL: return "TBL/BCommonTeamRateTBL";

		case TBL_NAME.eTN_GLOBAL_CONST_TBL: return "TBL/GlobalConst";
		
		case TBL_NAME.eTN_BATTLEMODE_COMMON_TBL: return "TBL/BBattleModeCommonTBL";
		case TBL_NAME.eTN_BATTLEMODE_RANKREWARD_TBL: return "TBL/BBattleModeRankRewardTBL";

		// Ids and paths do not line up by name here. The stadium ad id reads TBL/BStadiumTBL,
		// while eTN_STADIUM_TBL further down reads TBL/MLB/Stadium_ID.
		case TBL_NAME.eTN_STADIUM_AD_TBL: return "TBL/BStadiumTBL";

		case TBL_NAME.eTN_TEAM_DECK_TBL: return "TBL/BTeamDeckTBL";

	    // This id and the next two read from the TBL/MLB subfolder. Every other case in this
	    // switch reads directly under TBL/.
	    case TBL_NAME.eTN_TEAM_ID_TBL: return "TBL/MLB/TeamID";

		case TBL_NAME.eTN_LEAGUE_SCHEDULE_TBL: return "TBL/MLB/Schedule_Full";

		case TBL_NAME.eTN_STADIUM_TBL:	return "TBL/MLB/Stadium_ID";

		case TBL_NAME.eTN_AIBALL_EFFECT_TBL:	return "TBL/AIPlayStringTBL";

		case TBL_NAME.eTN_BANNER_TBL:	return "TBL/BbannerTBL";

		case TBL_NAME.eTN_SEASON_BUFF_TBL: return "TBL/SeasonBuff";

		case TBL_NAME.eTN_BATTENDANCE_TBL: return "TBL/BattendanceTBL";

		case TBL_NAME.eTN_COMMENTATOR_LIST_TBL: return "TBL/BCommentatorListTBL";

		case TBL_NAME.eTN_COMMENTATOR_TBL: return "TBL/BCommentatorTBL";
			
		case TBL_NAME.eTN_ONETIME_TBL: return "TBL/BoneTimePopupTBL";

		case TBL_NAME.eTN_RULEMIX_TBL: return "TBL/BRuleMix";

		case TBL_NAME.eTN_MATCHDAY_SCHEDULE_TBL: return "TBL/BMatchDay_ScheduleTBL";
		case TBL_NAME.eTN_MATCHDAY_TEAM_TBL: return "TBL/BMatchDay_TeamTBL";
		case TBL_NAME.eTN_MATCHDAY_PLAYERKIND_TBL: return "TBL/BMatchDay_PlayerKindTBL";
		case TBL_NAME.eTN_MATCHDAY_REWARD_TBL: return "TBL/BMatchDay_RewardTBL";
		case TBL_NAME.eTN_MATCHDAY_RECORDPOINT_TBL: return "TBL/BMatchDay_RecordPointTBL";
		case TBL_NAME.eTN_MATCHDAY_RESULTPOINT_TBL: return "TBL/BMatchDay_ResultPointTBL";

		case TBL_NAME.eTN_FIRSTCHARGE_TBL : return "TBL/BCommonFirstChargeTBL";

		case TBL_NAME.eTN_TABLE_VERSION_TBL: return "TBL/BTableVersion";

		case TBL_NAME.eTN_SHORTCUT_TBL: return "TBL/BShortcutTBL";

		case TBL_NAME.eTN_EVENTUI_TBL: return "TBL/BEventUITBL";

		case TBL_NAME.eTN_FASCHEDULE_TBL: return "TBL/BFA_ScheduleTBL";
		case TBL_NAME.eTN_FANEGOTIATION_TBL: return "TBL/BFA_NegotiationTBL";
		case TBL_NAME.eTN_FASTRING_TBL: return "TBL/BFA_StringTBL";

		case TBL_NAME.eTN_COLLECTION_TBL: return "TBL/BCollectionTBL";
		case TBL_NAME.eTN_COLLECTIONLIST_TBL: return "TBL/BCollectionListTBL";
		case TBL_NAME.eTN_PLAYERBOOK_TBL: return "TBL/BCollection_PlayerBookTBL";
		case TBL_NAME.eTN_PLAYERBOOK_SE_TBL: return "TBL/BCollection_PlayerBook_SE_TBL";
		case TBL_NAME.eTN_LEAGUE_ACHIEVEMENT_POINT_TBL: return "TBL/BAchievement_PointTBL";
		case TBL_NAME.eTN_LEAGUE_ACHIEVEMENT_REWARD_TBL: return "TBL/BAchievement_RewardTBL";

		case TBL_NAME.eTN_LOADING_TBL: return "TBL/BLoadingTBL";

		case TBL_NAME.eTN_LEAGUE_START_TBL: return "TBL/BLeagueStart";

		case TBL_NAME.eTN_LEAGUE_COMMON_TBL: return "TBL/BLeagueModeCommon";
		case TBL_NAME.eTN_MATCHDAY_COMMON_TBL: return "TBL/BMatchDay_CommonTBL";
		case TBL_NAME.eTN_ALLSTAR_TEAM_TBL: return "TBL/BAllStarGame_TeamTBL";
		case TBL_NAME.eTN_ALLSTAR_REWARD_TBL: return "TBL/BAllStarGame_RewardTBL";
		
		case TBL_NAME.eTN_HOMERUNDERBY_AI_SIMUL_TBL: return "TBL/BHomerunDerbyAISimulTBL";

		case TBL_NAME.eTN_TUTORIAL_TBL: return "TBL/BTutorial_TeamSetTBL";

		case TBL_NAME.eTN_GOLDENBALL_TBL: return "TBL/Bgoldenball";

		case TBL_NAME.eTN_FIXPURCHASE_TBL: return "TBL/BMonthGiftTBL";
		case TBL_NAME.eTN_SPECIALMOTION_TBL: return "TBL/BSpecialMotionTBL";
		case TBL_NAME.eTN_HIVEREWARD_TBL: return "TBL/BHive_RewardPointTBL";
		case TBL_NAME.eTN_FACEBOOKFRIENDEVENT_TBL: return "TBL/BFacebook_EventTBL";

		case TBL_NAME.eTN_DEV_VID_TBL: return "TBL/BDevVIDList";
		case TBL_NAME.eTN_VIPBENEFIT_TBL: return "TBL/BVipBenefitTBL";

		case TBL_NAME.eTN_STARPACKAGE_TBL: return "TBL/BStarpackageChargeTBL";
		case TBL_NAME.eTN_LUCKYPULL_TBL: return "TBL/BLuckSelectkScheduleTBL";

		case TBL_NAME.eTN_ATTENDANCE_RETURN_TBL: return "TBL/BattendancedReturnNewTBL";
		case TBL_NAME.eTN_CAREERMISSION_TBL: return "TBL/CareerMissionTBL";

		case TBL_NAME.eTN_BSTAFFCARD_TBL: return "TBL/BStaffCardTBL";
		case TBL_NAME.eTN_BSTAFF_TBL: return "TBL/BStaffTBL";
		case TBL_NAME.eTN_BSTAFF_EFFECT_TBL: return "TBL/BStaffCard_StatTBL";

		case TBL_NAME.eTN_LEAGUEMATCHITEM_TBL: return "TBL/BLeagueMatchItemTBL";
		
		case TBL_NAME.eTN_BATTLEMODE_GRADEREWARD_TBL: return "TBL/BBattleModeGradeRewardTBL";
		case TBL_NAME.eTN_BATTLEMODE_RECORDREWARD_TBL: return "TBL/BBattleModeRecordRewardTBL";

		case TBL_NAME.eTN_HIDDEDN_STAT_TBL: return "TBL/BHidden_StatTBL";

		case TBL_NAME.eTN_BCOACH_TBL : return "TBL/BHidden_CoachCardTBL";

		// Both coach ids read files with the Hidden prefix, like the hidden stat id above them.
		// The trade id maps to the hidden rule mix file.
		case TBL_NAME.eTN_BCOACH_TRADE_TBL : return "TBL/BHidden_RuleMixTBL";

		case TBL_NAME.eTN_RULE_ITEM_RANDOM_GET_TBL: return "TBL/BRuleItemRandomGetTBL";

		case TBL_NAME.eTN_TICKET_TBL: return "TBL/BTicketTBL";

		case TBL_NAME.eTN_NOTICE_POPUP_TBL: return "TBL/BPopup_Premium_WelcomePackTBL";

		case TBL_NAME.eTN_HOMERUNDERBY_COMMON_TBL: return "TBL/BHomerunDerbyCommon";
		case TBL_NAME.eTN_HOMERUNDERBY_VALUE_TBL: return "TBL/BHomerunDerbyValue";

		case TBL_NAME.eTN_TRADE_RESULT_TBL: return "TBL/BTradeResultTBL";
		}
		
		// Reached by any id without a case here. That includes eTN_MAX and the two homerun derby
		// reward ids, which BuildClass loads from literal paths instead. The caller gets the
		// string NO_NAME rather than an exception, and a table built from it receives that string
		// as its path.
		Debug.LogError(" TBL Manager GetTBLName Error!! : " + tblName);
		return "NO_NAME";
	}

	/// <summary>
	/// Creates and loads the table for one id. Returns null when loading fails or the id has no
	/// case. Initilaize treats null as fatal and stops, so every id from eTN_PLAYER_TBL up to
	/// eTN_MAX needs a case here.
	/// </summary>
	private ClassObject BuildClass( TBL_NAME tblName )
	{
		switch( tblName )
		{
		// Every case follows one pattern. It creates the concrete table, loads it from the path
		// GetTBLName gives for the same id, and returns null as soon as any load step reports
		// false. A partly loaded object is never returned, so a null slot in m_TBLArray always
		// means that id's load did not succeed.
		case TBL_NAME.eTN_PLAYER_TBL:
			{
				BPlayerTBL tbl = new BPlayerTBL();
				if ( !tbl.Initialize( GetTBLName( tblName ) ) ) return null;
				return tbl;
			}
		case TBL_NAME.eTN_PLAYER_POSITION_TBL:
			{
				BPlayerPositionTBL tbl = new BPlayerPositionTBL();
				if ( !tbl.Initialize( GetTBLName( tblName ) ) ) return null;
				return tbl;
			}

		case TBL_NAME.eTN_PLAYER_STATSPECIAL_TBL:
			{
				BPlayerStatSpecialTBL tbl = new BPlayerStatSpecialTBL();
				if ( !tbl.Initialize( GetTBLName( tblName ) ) ) return null;
				return tbl;
			}

		case TBL_NAME.eTN_PLAYER_REPORTBATTER_TBL:
			{
				BPlayerReportBatterTBL tbl = new BPlayerReportBatterTBL();
				if ( !tbl.Initialize( GetTBLName( tblName ) ) ) return null;
				return tbl;
			}
		case TBL_NAME.eTN_PLAYER_REPORTPITCHER_TBL:
			{
				BPlayerReportPitcherTBL tbl = new BPlayerReportPitcherTBL();
				if ( !tbl.Initialize( GetTBLName( tblName ) ) ) return null;
				return tbl;
			}
		case TBL_NAME.eTN_PLAYER_PARTSITEM_TBL:
			{
				BPlayerPartsItemTBL tbl = new BPlayerPartsItemTBL();
				if ( !tbl.Initialize( GetTBLName( tblName ) ) ) return null;
				return tbl;
			}
		case TBL_NAME.eTN_PLAYER_TEAM_TBL:
			{
				BPlayerTeamTBL tbl = new BPlayerTeamTBL();
				if ( !tbl.Initialize( GetTBLName( tblName ) ) ) return null;
				return tbl;
			}
		case TBL_NAME.eTN_PLAYER_PARTS_TBL:
			{
				BPlayerPartsTBL tbl = new BPlayerPartsTBL();
				if ( !tbl.Initialize( GetTBLName( tblName ) ) ) return null;
				return tbl;
			}
		case TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL:
			{
				BplayerTeamUniformTBL tbl = new BplayerTeamUniformTBL();
				if ( !tbl.Initialize( GetTBLName( tblName ) ) ) return null;
				return tbl;
			}
		case TBL_NAME.eTN_PLAYER_TEAM_COLOR_TBL:
			{
				BPlayerTeamColorTBL tbl = new BPlayerTeamColorTBL();
				if ( !tbl.Initialize( GetTBLName( tblName ) ) ) return null;
				return tbl;
			}
		case TBL_NAME.eTN_PLAYER_HIT_PARAM_TBL:
			{
				BPlayerHitParamTBL tbl = new BPlayerHitParamTBL();
				if ( !tbl.Initialize( GetTBLName( tblName ) ) ) return null;
				return tbl;
			}
		// Two ids share this case and the BTeamTBL type. The tblName passed to GetTBLName decides
		// which file loads, so each id gets its own separately loaded instance.
		case TBL_NAME.eTN_TEAM_TBL:			
		case TBL_NAME.eTN_TEAM_TBL_201503:
			{
				BTeamTBL tbl = new BTeamTBL();
				if( !tbl.Initialize( GetTBLName(tblName) ) ) return null;
				return tbl;
			}
		case TBL_NAME.eTN_PLAYER_POSITION_ID_TBL:
			{
				BPlayerPositionIdTBL tbl = new BPlayerPositionIdTBL();
				if( !tbl.Initialize( GetTBLName(tblName) ) ) return null;
				return tbl;
			}
		case TBL_NAME.eTN_COMMON_GROUND_TBL:
			{
				BCommonGroundTBL tbl = new BCommonGroundTBL();
				if( !tbl.Initialize( GetTBLName(tblName) ) ) return null;
				return tbl;
			}
		case TBL_NAME.eTN_COMMON_HELP_TBL:
			{
				BCommonHelpTBL tbl = new BCommonHelpTBL();
				if( !tbl.Initialize( GetTBLName(tblName) ) ) return null;
				return tbl;
			}

		case TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL:
			{
				BPlayerStatePitcherPitchTBL tbl = new BPlayerStatePitcherPitchTBL();
				if ( !tbl.Initialize( GetTBLName( tblName ) ) ) return null;
				return tbl;
			}
		case TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL:
			{
				BPartsFormHitTBL tbl = new BPartsFormHitTBL();
				if ( !tbl.Initialize( GetTBLName( tblName ) ) ) return null;
				return tbl;
			}
		case TBL_NAME.eTN_PLAYER_PARTS_FORMPITCH_TBL:
			{
				BPartsFormPitchTBL tbl = new BPartsFormPitchTBL();
				if ( !tbl.Initialize( GetTBLName( tblName ) ) ) return null;
				return tbl;
			}
		case TBL_NAME.eTN_PLAYER_PARTS_FORMDEFENCE_TBL:
			{
				BPartsFormDefenceTBL tbl = new BPartsFormDefenceTBL();
				if ( !tbl.Initialize( GetTBLName( tblName ) ) ) return null;
				return tbl;
			}
		case TBL_NAME.eTN_LEAGUE_TEXT_TBL:
			{
				BLeagueTextTBL tbl = new BLeagueTextTBL();
				if ( !tbl.Initialize( GetTBLName( tblName ) ) ) return null;
				return tbl;
			}

		case TBL_NAME.eTN_LEAGUE_START_TBL:
			{
				BLeagueStartTBL tbl = new BLeagueStartTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;

				return tbl;
			}

		case TBL_NAME.eTN_COMMON_STRING_TBL:
			{
				BCommonStringTBL tbl = new BCommonStringTBL();
				if ( !tbl.Initialize( GetTBLName( tblName ) ) ) return null;
				return tbl;
			}
		// The mission table loads in two steps into one object: first the basic file from
		// GetTBLName, then a daily file. Either step failing discards the whole object. A missing
		// daily file therefore fails the mission id and stops Initilaize.
		case TBL_NAME.eTN_MISSION_TBL:
			{
				BMissionTBL tbl = new BMissionTBL();

				if (!tbl.Initialize_Basic(GetTBLName(tblName)))
					return null;

				// This path does not go through GetTBLName. If the daily file is renamed, it must
				// be changed here.
				if (!tbl.Initialize_Daily("TBL/BDailyMissionTBL"))
					return null;
				
				return tbl;
			}
		case TBL_NAME.eTN_SHOP_TBL:
			{
				BShopTBL tbl = new BShopTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}
		case TBL_NAME.eTN_CAMERA_TBL:
			{
				BCameraDataTBL tbl = new BCameraDataTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}
		case TBL_NAME.eTN_ITEM_TBL:
			{
				BItemTBL tbl = new BItemTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}
		case TBL_NAME.eTN_RULE_ITEMGET_TBL:
			{
				BRuleItemGetTBL tbl = new BRuleItemGetTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}

		case TBL_NAME.eTN_LEAGUE_MATCH_RESULT_TBL:
			{
				BLeagueMatchResultTBL tbl = new BLeagueMatchResultTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;

				return tbl;
			}

		case TBL_NAME.eTN_LEAGUE_SEASON_RESULT_TBL:
			{
				BLeagueSeasonResultTBL tbl = new BLeagueSeasonResultTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;

				return tbl;
			}

		case TBL_NAME.eTN_LEAGUE_SEASON_POINT_TBL:
			{
				BLeagueSeasonPointTBL tbl = new BLeagueSeasonPointTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;

				return tbl;
			}

		case TBL_NAME.eTN_LEAGUE_POSTSEASON_RESULT_TBL:
			{
				BLeaguePostSeasonResultTBL tbl = new BLeaguePostSeasonResultTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;

				return tbl;
			}

		case TBL_NAME.eTN_GAME_COMMON_TBL:
			{
				BGameCommonTBL tbl = new BGameCommonTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}

		case TBL_NAME.eTN_PLAYERCARD_TBL:
			{
				BPlayerCardTBL tbl = new BPlayerCardTBL();
				if(!tbl.Initialize(GetTBLName(tblName)))
					return null;

				return tbl;
			}

		case TBL_NAME.eTN_LEAGUE_REWARD_TBL:
			{
				BLeagueRewardTBL tbl = new BLeagueRewardTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;

				return tbl;
			}

		case TBL_NAME.eTN_TEAM_GROUP_TBL:
			{
				BTeamGroupTBL tbl = new BTeamGroupTBL();
				if(!tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}

		case TBL_NAME.eTN_RULE_MIXUP_TBL:
			{
				BRuleMixUpTBL tbl = new BRuleMixUpTBL(); 
				if(!tbl.Initialize(GetTBLName(tblName)) )
					return null;
				return tbl;
			}

		case TBL_NAME.eTN_RULE_ENCHANT_TBL:
			{
				BRuleEnchantTBL tbl = new BRuleEnchantTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
				{
					return null;
				}
				return tbl;
			}

		case TBL_NAME.eTN_COMMON_CHARGE_TBL:
			{
				BCommonChargeTBL tbl = new BCommonChargeTBL();
				if(!tbl.Initialize(GetTBLName(tblName)))
				{
					return null;
				}
				return tbl;
			}
		case TBL_NAME.eTN_RANKING_TBL:
			{
				BRankingTBL tbl = new BRankingTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
				{
					return null;
				}
				return tbl;
			}

		case TBL_NAME.eTN_COMMON_TEAM_RATE_TBL:
			{
				BCommonTeamRateTBL tbl = new BCommonTeamRateTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
				{
					return null;
				}
				return tbl;
			}

		case TBL_NAME.eTN_GLOBAL_CONST_TBL:
			{
				BGlobalConstTBL tbl = new BGlobalConstTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}
		

		case TBL_NAME.eTN_BATTLEMODE_COMMON_TBL:
			{
				BBattleModeCommonTBL tbl = new BBattleModeCommonTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
				{
					return null;
				}
				return tbl;
			}

		case TBL_NAME.eTN_BATTLEMODE_RANKREWARD_TBL:
			{
				BBattleModeRankRewardTBL tbl = new BBattleModeRankRewardTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
				{
					return null;
				}

				return tbl;
			}

		case TBL_NAME.eTN_STADIUM_AD_TBL:
			{
				BStadiumAdTBL tbl = new BStadiumAdTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
				{
					return null;
				}

				return tbl;
			}

		case TBL_NAME.eTN_TEAM_DECK_TBL:
			{
				BTeamDeckTBL tbl = new BTeamDeckTBL();

				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;

				return tbl;
			}
		case TBL_NAME.eTN_TEAM_ID_TBL:
			{
				TeamIDTBL tbl = new TeamIDTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;

				return tbl;
			}

		case TBL_NAME.eTN_LEAGUE_SCHEDULE_TBL:
			{
				BLeagueScheduleTBL tbl = new BLeagueScheduleTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;

				return tbl;
			}
		case TBL_NAME.eTN_STADIUM_TBL:
			{
				StadiumTBL tbl = new StadiumTBL();

				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;

				return tbl;
			}

		case TBL_NAME.eTN_AIBALL_EFFECT_TBL:
			{
				AIBallEffectTBL tbl = new AIBallEffectTBL();
				
				if ( false == tbl.Initialize( GetTBLName( tblName ) ) )
					return null;
					
				return tbl;			
			}

		case TBL_NAME.eTN_BANNER_TBL:
			{
				bBannerTBL tbl = new bBannerTBL();
				
				if ( false == tbl.Initialize( GetTBLName( tblName ) ) )
					return null;
					
				return tbl;
			}

		case TBL_NAME.eTN_SEASON_BUFF_TBL:
			{
				SeasonBuffTBL tbl = new SeasonBuffTBL();

				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;

				return tbl;
			}

		case TBL_NAME.eTN_BATTENDANCE_TBL:
			{
				BattendanceTBL tbl = new BattendanceTBL();

				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;

				return tbl;
			}
		case TBL_NAME.eTN_COMMENTATOR_LIST_TBL:
			{
				BCommentatorListTBL tbl = new BCommentatorListTBL();
				
				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;
					
				return tbl;
			}

		case TBL_NAME.eTN_COMMENTATOR_TBL:
			{
				BCommentatorTBL tbl = new BCommentatorTBL();
				
				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;
					
				return tbl;
			}

		case TBL_NAME.eTN_ONETIME_TBL:
			{
				OneTimePopUpTBL tbl = new OneTimePopUpTBL();
				if( false == tbl.Initialize( GetTBLName( tblName ) ) )
					return null;
				return tbl;
			}
			
		case TBL_NAME.eTN_RULEMIX_TBL:
			{
				BRuleMixTBL tbl = new BRuleMixTBL();
				if ( false == tbl.Initialize( GetTBLName( tblName ) ) )
					return null;
				return tbl;
			}
			
		// The object built here fills the array slot for this id, but GetTable answers this id
		// from the match day version manager. The slot must still load, because a null here stops
		// Initilaize before either manager is created.
		case TBL_NAME.eTN_MATCHDAY_TEAM_TBL:
			{
				MatchDay_TeamTBL tbl = new MatchDay_TeamTBL();
				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}
		case TBL_NAME.eTN_MATCHDAY_PLAYERKIND_TBL:
			{
				MatchDay_PlayerKindTBL tbl = new MatchDay_PlayerKindTBL();
				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}
		case TBL_NAME.eTN_MATCHDAY_SCHEDULE_TBL:
			{
				MatchDay_ScheduleTBL tbl = new MatchDay_ScheduleTBL();
				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}
		case TBL_NAME.eTN_MATCHDAY_REWARD_TBL:
			{
				MatchDay_RewardTBL tbl = new MatchDay_RewardTBL();
				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}
		case TBL_NAME.eTN_MATCHDAY_RECORDPOINT_TBL:
			{
				MatchDayRecordPointTBL tbl = new MatchDayRecordPointTBL();
				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}
		case TBL_NAME.eTN_MATCHDAY_RESULTPOINT_TBL:
			{
				MatchDayResultPointTBL tbl = new MatchDayResultPointTBL();
				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}
		case TBL_NAME.eTN_FIRSTCHARGE_TBL:
			{
				BCommonFirstChargeTBL tbl = new BCommonFirstChargeTBL();
				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;

				return tbl;
			}

		case TBL_NAME.eTN_TABLE_VERSION_TBL:
			{
				BTableVersion tbl = new BTableVersion();
				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;

				return tbl;
			}

		case TBL_NAME.eTN_SHORTCUT_TBL:
			{
				BShortCutTBL tbl = new BShortCutTBL();

				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;

				return tbl;
			}

		case TBL_NAME.eTN_EVENTUI_TBL:
			{
				BEventUITBL tbl = new BEventUITBL();

				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;

				return tbl;
			}

		case TBL_NAME.eTN_FASCHEDULE_TBL:
			{
				BFAScheduleTBL tbl = new BFAScheduleTBL();
				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}
		case TBL_NAME.eTN_FANEGOTIATION_TBL:
			{
				BFANegotiationTBL tbl = new BFANegotiationTBL();
				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}
		case TBL_NAME.eTN_FASTRING_TBL:
			{
				BFAStringTBL tbl = new BFAStringTBL();
				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}

		case TBL_NAME.eTN_COLLECTION_TBL:
			{
				BCollectionTBL tbl = new BCollectionTBL();
				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}
		case TBL_NAME.eTN_COLLECTIONLIST_TBL:
			{
				BCollectionListTBL tbl = new BCollectionListTBL();
				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}
		case TBL_NAME.eTN_PLAYERBOOK_TBL:
			{
				BCollection_PlayerBookTBL tbl = new BCollection_PlayerBookTBL();
				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}
		case TBL_NAME.eTN_PLAYERBOOK_SE_TBL:
			{
				BCollection_PlayerBook_SE_TBL tbl = new BCollection_PlayerBook_SE_TBL();
				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}
		case TBL_NAME.eTN_LEAGUE_ACHIEVEMENT_POINT_TBL:
			{
				BAchievement_PointTBL tbl = new BAchievement_PointTBL();
				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}
		case TBL_NAME.eTN_LEAGUE_ACHIEVEMENT_REWARD_TBL:
			{
				BAchievement_RewardTBL tbl = new BAchievement_RewardTBL();
				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}

		case TBL_NAME.eTN_LOADING_TBL:
			{
				BLoadingTBL tbl = new BLoadingTBL();
				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}

		case TBL_NAME.eTN_LEAGUE_COMMON_TBL:
			{
				BLeagueCommonTBL tbl = new BLeagueCommonTBL();
				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null; 

				return tbl;
			}

		case TBL_NAME.eTN_MATCHDAY_COMMON_TBL:
			{
				BMatchdayCommonTBL tbl = new BMatchdayCommonTBL();
				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}

		case TBL_NAME.eTN_ALLSTAR_TEAM_TBL:
			{
				BAllStarGame_TeamTBL tbl = new BAllStarGame_TeamTBL();
				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}

		case TBL_NAME.eTN_ALLSTAR_REWARD_TBL:
			{
				BAllStarGame_RewardTBL tbl = new BAllStarGame_RewardTBL();

				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;

				return tbl;
			}

		case TBL_NAME.eTN_HOMERUNDERBY_AI_SIMUL_TBL:
			{
				BHomerunDerbyAISimulTBL tbl = new BHomerunDerbyAISimulTBL();
				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}

		// Makes three loads into one tutorial object, in this order: the team set from GetTBLName,
		// then the reward file and the in-game file from literal paths. Any failure returns null,
		// so no partly loaded tutorial table reaches the array.
		case TBL_NAME.eTN_TUTORIAL_TBL:
			{
				BTutorialTBL tbl = new BTutorialTBL();
				
				if ( false == tbl.Initialize_BTeamSet( GetTBLName( tblName ) ) )
					return null;
				
				if ( false == tbl.Initialize_BReward( "TBL/BTutorialRewardTBL" ) )
					return null;
				
				if ( false == tbl.Initialize_BInGame( "TBL/BTutorial_IngameTBL" ) )
					return null;
				
				return tbl;
			}
			
		case TBL_NAME.eTN_GOLDENBALL_TBL:
			{
				BGoldenBallTBL tbl = new BGoldenBallTBL();
				if ( false == tbl.Initialize( GetTBLName( tblName ) ) )
					return null;
				return tbl;
			}
			
		// Makes two loads into one object: the main file from GetTBLName, then a popup file from a
		// literal path. Both must succeed for the id to load.
		case TBL_NAME.eTN_FIXPURCHASE_TBL:
			{
				BFixPurchaseTBL tbl = new BFixPurchaseTBL();
				
				if ( false == tbl.Initialize_BFixPurchase( GetTBLName( tblName ) ) )
					return null;
					
				if ( false == tbl.Initialize_BFixPurchasePopUp( "TBL/BMonthGift_PopupTBL" ) )
					return null;
				
				return tbl;
			}

		case TBL_NAME.eTN_SPECIALMOTION_TBL:
			{
				BSpecialMotionTBL tbl = new BSpecialMotionTBL();
				if ( false == tbl.Initialize( GetTBLName( tblName ) ) )
					return null;
				return tbl;
			}
			
		case TBL_NAME.eTN_HIVEREWARD_TBL:
			{
				BHive_RewardPointTBL tbl = new BHive_RewardPointTBL();
				if ( false == tbl.Initialize( GetTBLName( tblName ) ) )
					return null;
				return tbl;
			}

		case TBL_NAME.eTN_FACEBOOKFRIENDEVENT_TBL:
			{
				BFacebookEventTBL tbl = new BFacebookEventTBL();
				if ( false == tbl.Initialize( GetTBLName( tblName ) ) )
					return null;
				return tbl;
			}

		case TBL_NAME.eTN_DEV_VID_TBL:
			{
				BDevVidTBL tbl = new BDevVidTBL();
				if( false == tbl.Initialize( GetTBLName( tblName ) ) )
					return null;
				return tbl;
			}

		case TBL_NAME.eTN_VIPBENEFIT_TBL:
			{
				BVipBenefitTBL tbl = new BVipBenefitTBL();
				if( false == tbl.Initialize( GetTBLName( tblName ) ) )
					return null;
				return tbl;
			}

		// Loads the charge data from GetTBLName first, then the bonus data from a literal path. A
		// failure in either step drops the whole table.
		case TBL_NAME.eTN_STARPACKAGE_TBL :
			{
				BStarpackageChargeTBL tbl = new BStarpackageChargeTBL();

				if (false == tbl.Initialize_BStarpackageChargeTBL(GetTBLName(tblName)))
					return null;

				if (false == tbl.Initialize_BStarpackageChargeBonusTBL("TBL/BStarpackageChargeBonusTBL"))
					return null;

				return tbl;
			}
			
		// Loads through a type-specific method instead of Initialize. The rule is the same: a
		// false result means null.
		case TBL_NAME.eTN_LUCKYPULL_TBL :
			{
				BLuckSelectkScheduleTBL tbl = new BLuckSelectkScheduleTBL();
				if ( false == tbl.Initialize_BLuckSelectkScheduleTBL( GetTBLName( tblName ) ) )
					return null;
				return tbl;
			}

		case TBL_NAME.eTN_ATTENDANCE_RETURN_TBL:
			{
				BattendancedReturnNewTBL tbl = new BattendancedReturnNewTBL();

				if (false == tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}

		case TBL_NAME.eTN_CAREERMISSION_TBL:
			{
				CareerMissionTBL tbl = new CareerMissionTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;

				return tbl;
			}

		case TBL_NAME.eTN_BSTAFFCARD_TBL:
			{
				BStaffCardTBL tbl = new BStaffCardTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}

		case TBL_NAME.eTN_BSTAFF_TBL : 
			{
				BStaffTBL tbl = new BStaffTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}

		case TBL_NAME.eTN_BSTAFF_EFFECT_TBL:
			{
				BStaffCard_StatTBL tbl = new BStaffCard_StatTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}


		case TBL_NAME.eTN_LEAGUEMATCHITEM_TBL:
			{
				BLeagueMatchItemTBL tbl = new BLeagueMatchItemTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;

				return tbl;
			}

		case TBL_NAME.eTN_BATTLEMODE_GRADEREWARD_TBL:
			{
				BBattleModeGradeRewardTBL tbl = new BBattleModeGradeRewardTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
				{
					return null;
				}

				return tbl;
			}

		case TBL_NAME.eTN_BATTLEMODE_RECORDREWARD_TBL:
			{
				BBattleModeRecordRewardTBL tbl = new BBattleModeRecordRewardTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
				{
					return null;
				}

				return tbl;
			}

		case TBL_NAME.eTN_HIDDEDN_STAT_TBL:
			{
				BHidden_StatTBL tbl = new BHidden_StatTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;


			}

		case TBL_NAME.eTN_BCOACH_TBL:
			{
				BHidden_CoachCardTBL tbl = new BHidden_CoachCardTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}

		case TBL_NAME.eTN_BCOACH_TRADE_TBL:
			{
				BHidden_RuleMixTBL tbl = new BHidden_RuleMixTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;

				return tbl;
			}

		case TBL_NAME.eTN_RULE_ITEM_RANDOM_GET_TBL:
			{
				BRuleItemRandomGetTBL tbl = new BRuleItemRandomGetTBL();

				if (!tbl.Initialize(GetTBLName(tblName)))
				{
					return null;
				}

				return tbl;
			}

		case TBL_NAME.eTN_TICKET_TBL:
			{
				BTicketTBL tbl = new BTicketTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
				{
					return null;
				}

				return tbl;
			}

		case TBL_NAME.eTN_NOTICE_POPUP_TBL:
			{
				BPopup_Premium_WelcomePackTBL tbl = new BPopup_Premium_WelcomePackTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
				{
					return null;
				}

				return tbl;
			}

		// The two homerun derby reward ids have no case in GetTBLName, so they pass literal paths
		// here. Calling GetTBLName for them would log its error and hand back NO_NAME.
		case TBL_NAME.eTN_HR_ROUND_REWARD_TBL:
			{
				HomerunDerbyRoundRewardTBL tbl = new HomerunDerbyRoundRewardTBL();
				if (!tbl.Initialize("TBL/BHomerunDerbyRoundReward"))
					return null;

				return tbl;
			}

		// No other method maps this id or the one above to a file. These literals are the only
		// place where their paths are set.
		case TBL_NAME.eTN_HR_HOMERUN_REWARD_TBL:
			{
				HomerunDerbyHomerunRewardTBL tbl = new HomerunDerbyHomerunRewardTBL();
				if (!tbl.Initialize("TBL/BHomerunDerbyHomerunReward"))
					return null;

				return tbl;
			}

		case TBL_NAME.eTN_HOMERUNDERBY_COMMON_TBL:
			{
				BHomerunderbyCommonTBL tbl = new BHomerunderbyCommonTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}
		case TBL_NAME.eTN_HOMERUNDERBY_VALUE_TBL:
			{
				BHomerunderbyValueTBL tbl = new BHomerunderbyValueTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
					return null;
				return tbl;
			}

		case TBL_NAME.eTN_TRADE_RESULT_TBL:
			{
				BTradeResultTBL tbl = new BTradeResultTBL();
				if (!tbl.Initialize(GetTBLName(tblName)))
				{
					return null;
				}

				return tbl;
			}
		}
		
		// Any TBL_NAME below eTN_MAX that lands here makes Initilaize fail. A new enum
		// value therefore needs both a path in GetTBLName and a case above.
		Debug.LogError(" TBL Manager BuildClass Error!! : " + tblName);
		// Returning null instead of throwing lets Initilaize report the failure through its bool
		// result, after this error line is logged.
		return null;
	}
	//-----------------------------------
	public bool Initilaize()
	{
		// Loads everything in a fixed order: all array tables by ascending id, then the team
		// version manager, then the match day manager. It stops at the first false. A fresh array
		// is allocated on each call, so a second call rebuilds every table and drops the
		// references to the earlier ones.
		m_TBLArray = new ClassObject[ (int)TBL_NAME.eTN_MAX ];
		// Walks the enum by incrementing and indexes the array by the raw value, with the array
		// sized by eTN_MAX. This assumes eTN_PLAYER_TBL is the lowest value and the
		// numbering has no gaps. A gap value would reach BuildClass, match no case and fail the
		// load. Slots below eTN_PLAYER_TBL would never be filled.
		for ( TBL_NAME tblName = TBL_NAME.eTN_PLAYER_TBL; tblName < TBL_NAME.eTN_MAX; ++tblName )
		{
			// Worked case: if BuildClass returns null for eTN_SHOP_TBL, that null is stored and
			// the check below returns false at once. No later id and neither version manager is
			// built, while earlier slots keep their loaded tables.
			m_TBLArray[ (int)tblName ] = BuildClass( tblName );
			if ( m_TBLArray[ (int)tblName ] == null ) return false;
		}

		//팀 TBL 버전 매니저 생성
		m_TeamTBLVersionManager = new TeamTBLVersionManager();
		// The field is assigned before its Initilaize runs. After a false here, the getter returns
		// this failed instance rather than null, and the match day manager is never created.
		if( !m_TeamTBLVersionManager.Initilaize() )
			return false;

		// This manager is created last. If the team manager above returned false, this field keeps
		// its value from before the call, which is null on a first call.
		m_MatchDayTeamTBLVersionManager = new MatchDayTeamTBLVersionManager();
		if( !m_MatchDayTeamTBLVersionManager.Initilaize() )
			return false;

		// True only when every array slot from eTN_PLAYER_TBL up to eTN_MAX and both version
		// managers have loaded.
		return true;
	}

	/// <summary>
	/// Returns the loaded table for an id. The object is the concrete type created for that id in
	/// BuildClass. Ids at or above eTN_MAX throw IndexOutOfRangeException, and ids whose
	/// load never ran or failed return null.
	/// </summary>
	public ClassObject GetTable(TBL_NAME tblName)
	{
		// Two ids are answered by the version managers rather than by the array, so the array slot
		// built for them in BuildClass is never returned here. For example, GetTable(eTN_TEAM_TBL)
		// returns m_TeamTBLVersionManager.GetTeamTable(), while GetTable(eTN_TEAM_TBL_201503)
		// returns the BTeamTBL stored in the array. Both redirected branches dereference a
		// manager, so calling them before Initilaize has created it throws NullReferenceException.
		switch (tblName)
		{
			case TBL_NAME.eTN_TEAM_TBL:
			{
				return m_TeamTBLVersionManager.GetTeamTable();
			}

			case TBL_NAME.eTN_MATCHDAY_TEAM_TBL:
			{
				return m_MatchDayTeamTBLVersionManager.GetTeamTable();
			}
		}

		// Every other id reads the array by its raw numeric value. Before any Initilaize call
		// m_TBLArray is null, so this line throws NullReferenceException instead of returning
		// null.
		return m_TBLArray[(int)tblName];
	}
}
