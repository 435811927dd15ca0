/*
 * Declares integer codes for player card editions, player animation motions, who controls a
 * player, and which side of play a player's equipment belongs to. Only enums are declared, so
 * there is no shared state or call order; what a maintainer must keep intact are the numbering
 * schemes. PLAYER_MOTION2 gives nearly every motion an explicit value, grouped by role in blocks
 * of a thousand, and most left-handed variants sit exactly 10000 above their right-handed partner.
 * The other three enums number their members implicitly from zero in declaration order.
 */
using UnityEngine;

/// <summary>
/// Members take implicit values 0 to 3 in declaration order, so NORMAL_EDITION is 0 and is also the
/// default of an unset field of this type. Inserting or reordering members shifts every later
/// value, and any code that stores or compares the integer would see that shift.
/// </summary>
public enum PLAYERCARD_TYPE
{
	NORMAL_EDITION			,
	SPECIAL_THEMA_EDITION	,
	SPECIAL_MONTHLY_EDITION	,
	PLAYERSALUMMNIASSOCIATION_EDITION	,
}

/// <summary>
/// Every member except ePM_MAX has an explicit value, so reordering lines does not change any code.
/// Per the group comments, the leading thousands digit marks the role: 1 batter, 2 fielder, 3 and 8
/// catcher, 4 pitcher, 5 runner, 6 umpire, and 7 the home run derby group. The codes are sparse,
/// with gaps between and inside blocks.
/// </summary>
public enum PLAYER_MOTION2
{
	/// <summary>
	/// At -1, NoMotion lies below every block, so it cannot collide with any real motion code.
	/// </summary>
	NoMotion = -1,

	//打者
	B_cancel					= 1000,
	/// <summary>
	/// Batter codes run from 1000 through 1031 with no gaps. B_cancel takes 1000 itself, whereas
	/// the fielder, catcher, pitcher and runner blocks start at their thousand plus 1.
	/// </summary>
	B_hit						= 1001,
	B_ready						= 1002,
	B_swing						= 1003,
	B_wait						= 1004,
	B_check_out					= 1005,
	B_free_swing				= 1006,
	B_hutswing_1				= 1007,
	B_swing_out					= 1008,
	B_homerun_swing				= 1009,
	B_four_ball					= 1010,
	B_bunt_cancel				= 1011,
	B_bunt_foul					= 1012,
	B_bunt_hit					= 1013,
	B_bunt_hutswing				= 1014,
	B_bunt_ready				= 1015,
	B_bunt_start				= 1016,
	B_bunt_swing				= 1017,
	B_bunt_wait					= 1018,
	B_homerunmode_swing			= 1019,
	B_hutswing_2				= 1020,
	B_hutswing_3				= 1021,
	B_power_swing				= 1022,
	B_cancel_2					= 1023,
	B_stretch					= 1024,
	B_bunt_out					= 1025,
	B_dead_ball_1				= 1026,
	B_stretch_2					= 1027,
	B_stretch_3					= 1028,		
	B_swing_out_2				= 1029,
	B_foul_swing				= 1030,
	B_wait_2					= 1031,     

	/// <summary>
	/// Each B_L value is its B partner plus 10000, and the members are listed in the same order.
	/// For example, B_L_power_swing is 11022, which is B_power_swing 1022 plus 10000. A new batter
	/// motion keeps this pairing only if its left-handed partner is added at the same offset.
	/// </summary>
	B_L_cancel					= 11000,
	B_L_hit						= 11001,
	B_L_ready					= 11002,
	B_L_swing					= 11003,
	B_L_wait					= 11004,
	B_L_check_out				= 11005,
	B_L_free_swing				= 11006,
	B_L_hutswing_1				= 11007,
	B_L_swing_out				= 11008,
	B_L_homerun_swing			= 11009,
	B_L_four_ball				= 11010,
	B_L_bunt_cancel				= 11011,
	B_L_bunt_foul				= 11012,
	B_L_bunt_hit				= 11013,
	B_L_bunt_hutswing			= 11014,
	B_L_bunt_ready				= 11015,
	B_L_bunt_start				= 11016,
	B_L_bunt_swing				= 11017,
	B_L_bunt_wait				= 11018,
	B_L_homerunmode_swing		= 11019,
	B_L_hutswing_2				= 11020,
	B_L_hutswing_3				= 11021,
	B_L_power_swing				= 11022,
	B_L_cancel_2				= 11023,
	B_L_stretch					= 11024,
	B_L_bunt_out				= 11025,
	B_L_dead_ball_1				= 11026,
	B_L_stretch_2				= 11027,
	B_L_stretch_3				= 11028,	
	B_L_swing_out_2				= 11029,
	B_L_foul_swing				= 11030,
	B_L_wait_2					= 11031,     


	//本塁DH
	D_base_tag_1_ac				= 2001,	//1塁ｱｳﾄﾀｯﾁ（打者変更なし）
	/// <summary>
	/// Fielder codes are subdivided by hundreds. 20xx are base tags and base waits, 21xx base
	/// catches, 22xx catches, 23xx movement and ready, 24xx throws, 25xx waits, 26xx force plays
	/// and the run stop, 27xx further running catches, and 28xx line drives, inning-change moves,
	/// slides and jumps. The 27xx run starts at 2707 rather than 2701.
	/// </summary>
	D_base_tag_1_ca				= 2002,	// 1塁ｱｳﾄﾀｯﾁ（打者変更）
	D_base_tag_1_de				= 2003,	// 1塁ｱｳﾄﾀｯﾁの時のｱｳﾄﾓｰｼｮﾝ（打者変更でも変更しない）
	D_base_wait					= 2004,	// 本塁待機
	D_base_tag_3				= 2005,	// 3塁に飛んでくるボールを捕るときの待機モーション
	D_basecatch_normal1_ac		= 2101,
	D_basecatch_normal1_ca		= 2102,
	D_basecatch_normal1_de		= 2103,
	D_basecatch_normal2_ac		= 2104,
	D_basecatch_normal2_ca		= 2105,
	D_basecatch_normal2_de		= 2106,
	D_basecatch_normal3_ac		= 2107,
	D_basecatch_normal3_ca		= 2108,
	D_basecatch_normal3_de		= 2109,
	D_basecatch_throw_ready1	= 2110,
	D_basecatch_throw_ready2	= 2111,
	D_basecatch_throw_ready3	= 2112,
	D_catch_normal1_ac			= 2201,		// フライ捕球モーション
	D_catch_normal1_ca			= 2202,
	D_catch_normal2_ac			= 2203,
	D_catch_normal2_ca			= 2204,
	D_catch_normal3_ac			= 2205,
	D_catch_normal3_ca			= 2206,
	D_catch_normal4_ac			= 2207,
	D_catch_normal4_ca			= 2208,
	D_catch_normal5_ac			= 2209,
	D_catch_normal5_ca			= 2210,
	D_catch_normal6_ac			= 2211,
	D_catch_normal6_ca			= 2212,
	D_catch_normal7_ac			= 2213,
	D_catch_normal7_ca			= 2214,
	D_catch_run1_ac				= 2215,
	D_catch_run1_de				= 2216,
	D_catch_run2_ac				= 2217,
	D_catch_run2_de				= 2218,		// ｱｳﾄﾊﾟﾀｰﾝのみ
	D_catch_run3_ac				= 2219,
	D_catch_run3_de				= 2220,		// ｱｳﾄﾊﾟﾀｰﾝのみ
	D_catch_sliding1_ac			= 2221,
	D_catch_sliding1_ca			= 2222,
	D_catch_sliding2_ac			= 2223,
	D_catch_sliding2_ca			= 2224,
	D_catch_sliding3_ac			= 2225,
	D_catch_sliding3_ca			= 2226,
	D_catch_normal1_de			= 2227,
	D_catch_normal4_de			= 2228,
	D_catch_normal7_de			= 2229,
	D_move_run_fast				= 2301,
	D_move_run_slow				= 2302,
	D_move_walk					= 2303,
	D_ready						= 2304,		// "守備意識付け"				意味不明
	D_ready_wait				= 2305,
	D_throw_move1				= 2401,		
	D_throw_move1_return		= 2402,
	D_throw_stand1				= 2403,
	D_throw_stand1_return		= 2404,
	D_throw_stand2				= 2405,
	D_throw_stand2_return		= 2406,
	D_throw_stand3				= 2407,
	D_throw_stand3_return		= 2408,
	D_throw_wait				= 2409,		// 捕って構える
	D_throw_cancel_1			= 2410,		// 構えてモーション力キャンセル
	D_throw_wait_cancel			= 2411,
	D_throw_fast1				= 2412,	
	D_throw_fast1_return		= 2413,
	D_throw_run1				= 2414,
	D_throw_run1_return			= 2415,
	D_throw_run2				= 2416,
	D_throw_run2_return			= 2417,
	D_throw_run3				= 2418,
	D_throw_run3_return			= 2419,		/// 投げた後の前に構えるモーション
	D_wait						= 2501,	// 定位置(状態別）の待機モーション
	D_wait_rest1				= 2502,
	D_wait_ready				= 2503,
	D_force_play_tag_ac			= 2601,
	D_force_play_tag_ca			= 2602,
	D_defense_wait				= 2603,	//	低く構えている時
	D_force_play_tag			= 2604,
	D_force_play_tag_1			= 2605,
	D_move_run_stop				= 2606,	// "走り→停止"					ステータスが走りまで
	/// <summary>
	/// D_catch_run4 through run8 continue the run1 to run3 series from 2201–2229, but they live in
	/// a separate hundred, so a range check over 22xx alone does not cover every running catch.
	/// </summary>
	D_catch_run4_ac				= 2707,
	D_catch_run4_de				= 2708,
	D_catch_run5_ac				= 2709,
	D_catch_run5_de				= 2710,
	D_catch_run6_ac				= 2711,
	D_catch_run6_de				= 2712,
	D_catch_run7_ac				= 2713,
	D_catch_run7_de				= 2714,
	D_catch_run8_ac				= 2715,
	D_catch_run8_de				= 2716,
	/// <summary>
	/// Line drive triples list ca, then ac, then de, unlike the ac, ca, de order of the basecatch
	/// triples. The position of a value inside a triple therefore does not identify its suffix; go
	/// by the name.
	/// </summary>
	D_catch_linedrive1_ca		= 2801,
	D_catch_linedrive1_ac		= 2802,
	D_catch_linedrive1_de		= 2803,
	D_catch_linedrive2_ca		= 2804,
	D_catch_linedrive2_ac		= 2805,
	D_catch_linedrive2_de		= 2806,
	D_catch_linedrive3_ca		= 2807,
	D_catch_linedrive3_ac		= 2808,
	D_catch_linedrive3_de		= 2809,
	D_catch_linedrive1_fail		= 2810,
	D_catch_linedrive2_fail		= 2811,
	D_catch_linedrive3_fail		= 2812,
	D_inningchange_walk			= 2813, // イニング交代時歩くモーション	
	D_inningchange_run			= 2814, // イニング交代時走るモーション	
	D_catch_sliding1_de			= 2815,
	D_catch_sliding1_fail		= 2816,
	D_catch_sliding2_de			= 2817,
	D_catch_sliding2_fail		= 2818,
	D_catch_sliding3_de			= 2819,
	D_catch_sliding3_fail		= 2820,
	D_catch_jump_ca				= 2821,
	D_catch_jump_ac				= 2822,
	D_catch_jump_de				= 2823,
	D_catch_jump_fail			= 2824,
	D_catch_normal7_wait		= 2825,

	//本塁DH左利き
	D_L_base_tag_1_ac			= 12001,	//1塁ｱｳﾄﾀｯﾁ（打者変更なし）
	/// <summary>
	/// Every D_L value is its D partner plus 10000, all the way down to D_L_catch_normal7_wait at
	/// 12825, which is 2825 plus 10000. The suffix orders and the gaps, such as the 12707 start,
	/// repeat exactly.
	/// </summary>
	D_L_base_tag_1_ca			= 12002,	// 1塁ｱｳﾄﾀｯﾁ（打者変更）
	D_L_base_tag_1_de			= 12003,	// 1塁ｱｳﾄﾀｯﾁの時のｱｳﾄﾓｰｼｮﾝ（打者変更でも変更しない）
	D_L_base_wait				= 12004,	// 本塁待機
	D_L_base_tag_3				= 12005,	// 3塁に飛んでくるボールを捕るときの待機モーション
	D_L_basecatch_normal1_ac	= 12101,
	D_L_basecatch_normal1_ca	= 12102,
	D_L_basecatch_normal1_de	= 12103,
	D_L_basecatch_normal2_ac	= 12104,
	D_L_basecatch_normal2_ca	= 12105,
	D_L_basecatch_normal2_de	= 12106,
	D_L_basecatch_normal3_ac	= 12107,
	D_L_basecatch_normal3_ca	= 12108,
	D_L_basecatch_normal3_de	= 12109,
	D_L_basecatch_throw_ready1	= 12110,
	D_L_basecatch_throw_ready2	= 12111,
	D_L_basecatch_throw_ready3	= 12112,
	D_L_catch_normal1_ac		= 12201,		// フライ捕球モーション
	D_L_catch_normal1_ca		= 12202,
	D_L_catch_normal2_ac		= 12203,
	D_L_catch_normal2_ca		= 12204,
	D_L_catch_normal3_ac		= 12205,
	D_L_catch_normal3_ca		= 12206,
	D_L_catch_normal4_ac		= 12207,
	D_L_catch_normal4_ca		= 12208,
	D_L_catch_normal5_ac		= 12209,
	D_L_catch_normal5_ca		= 12210,
	D_L_catch_normal6_ac		= 12211,
	D_L_catch_normal6_ca		= 12212,
	D_L_catch_normal7_ac		= 12213,
	D_L_catch_normal7_ca		= 12214,
	D_L_catch_run1_ac			= 12215,
	D_L_catch_run1_de			= 12216,
	D_L_catch_run2_ac			= 12217,
	D_L_catch_run2_de			= 12218,		// ｱｳﾄﾊﾟﾀｰﾝのみ
	D_L_catch_run3_ac			= 12219,
	D_L_catch_run3_de			= 12220,		// ｱｳﾄﾊﾟﾀｰﾝのみ
	D_L_catch_sliding1_ac		= 12221,
	D_L_catch_sliding1_ca		= 12222,
	D_L_catch_sliding2_ac		= 12223,
	D_L_catch_sliding2_ca		= 12224,
	D_L_catch_sliding3_ac		= 12225,
	D_L_catch_sliding3_ca		= 12226,
	D_L_catch_normal1_de		= 12227,
	D_L_catch_normal4_de		= 12228,
	D_L_catch_normal7_de		= 12229,
	D_L_move_run_fast			= 12301,
	D_L_move_run_slow			= 12302,
	D_L_move_walk				= 12303,
	D_L_ready					= 12304,		// "守備意識付け"				意味不明
	D_L_ready_wait				= 12305,
	D_L_throw_move1				= 12401,		
	D_L_throw_move1_return		= 12402,
	D_L_throw_stand1			= 12403,
	D_L_throw_stand1_return		= 12404,
	D_L_throw_stand2			= 12405,
	D_L_throw_stand2_return		= 12406,
	D_L_throw_stand3			= 12407,
	D_L_throw_stand3_return		= 12408,
	D_L_throw_wait				= 12409,		// 捕って構える
	D_L_throw_cancel_1			= 12410,		// 構えてモーション力キャンセル
	D_L_throw_wait_cancel		= 12411,
	D_L_throw_fast1				= 12412,	
	D_L_throw_fast1_return		= 12413,
	D_L_throw_run1				= 12414,
	D_L_throw_run1_return		= 12415,
	D_L_throw_run2				= 12416,
	D_L_throw_run2_return		= 12417,
	D_L_throw_run3				= 12418,
	D_L_throw_run3_return		= 12419,		/// 投げた後の前に構えるモーション
	D_L_wait					= 12501,	// 定位置(状態別）の待機モーション
	D_L_wait_rest1				= 12502,
	D_L_wait_ready				= 12503,
	D_L_force_play_tag_ac		= 12601,
	D_L_force_play_tag_ca		= 12602,
	D_L_defense_wait			= 12603,	//	低く構えている時
	D_L_force_play_tag			= 12604,
	D_L_force_play_tag_1		= 12605,
	D_L_move_run_stop			= 12606,	// "走り→停止"					ステータスが走りまで
	D_L_catch_run4_ac			= 12707,
	D_L_catch_run4_de			= 12708,
	D_L_catch_run5_ac			= 12709,
	D_L_catch_run5_de			= 12710,
	D_L_catch_run6_ac			= 12711,
	D_L_catch_run6_de			= 12712,
	D_L_catch_run7_ac			= 12713,
	D_L_catch_run7_de			= 12714,
	D_L_catch_run8_ac			= 12715,
	D_L_catch_run8_de			= 12716,
	D_L_catch_linedrive1_ca		= 12801,
	D_L_catch_linedrive1_ac		= 12802,
	D_L_catch_linedrive1_de		= 12803,
	D_L_catch_linedrive2_ca		= 12804,
	D_L_catch_linedrive2_ac		= 12805,
	D_L_catch_linedrive2_de		= 12806,
	D_L_catch_linedrive3_ca		= 12807,
	D_L_catch_linedrive3_ac		= 12808,
	D_L_catch_linedrive3_de		= 12809,
	D_L_catch_linedrive1_fail	= 12810,
	D_L_catch_linedrive2_fail	= 12811,
	D_L_catch_linedrive3_fail	= 12812,
	D_L_inningchange_walk		= 12813, // イニング交代時歩くモーション	
	D_L_inningchange_run		= 12814, // イニング交代時走るモーション	
	D_L_catch_sliding1_de		= 12815,
	D_L_catch_sliding1_fail		= 12816,
	D_L_catch_sliding2_de		= 12817,
	D_L_catch_sliding2_fail		= 12818,
	D_L_catch_sliding3_de		= 12819,
	D_L_catch_sliding3_fail		= 12820,
	D_L_catch_jump_ca			= 12821,
	D_L_catch_jump_ac			= 12822,
	D_L_catch_jump_de			= 12823,
	D_L_catch_jump_fail			= 12824,
	D_L_catch_normal7_wait		= 12825,

	//補手
	HD_return_1					= 3001,		// 帰りかけのモーション
	/// <summary>
	/// Catcher codes run contiguously from 3001 to 3040. Each of catch1 through catch9 takes three
	/// consecutive codes, with catchN_ac at 3001 plus 3N; for example, HD_catch4_ac is 3001 plus
	/// 12, which is 3013. No left-handed block at plus 10000 exists for the catcher.
	/// </summary>
	HD_throw_1					= 3002,		// 打者待ち
	HD_wait						= 3003,		// 待機モーション
	HD_catch1_ac					= 3004,		// フライ(浅い)捕球モーション
	HD_catch1_ca					= 3005,
	HD_catch1_de					= 3006,		
	HD_catch2_ac					= 3007,		// フライ(奥)捕球モーション
	HD_catch2_ca					= 3008,
	HD_catch2_de					= 3009,		
	HD_catch3_ac					= 3010,		// フライ(後方)捕球モーション
	HD_catch3_ca					= 3011,
	HD_catch3_de					= 3012,		
	HD_catch4_ac					= 3013,		// フライ(天キャ)捕球モーション
	HD_catch4_ca					= 3014,
	HD_catch4_de					= 3015,		
	HD_catch5_ac					= 3016,		// ライン(ゴロ)捕球モーション
	HD_catch5_ca					= 3017,
	HD_catch5_de					= 3018,		
	HD_catch6_ac					= 3019,		// ライン(アウトコース)捕球モーション
	HD_catch6_ca					= 3020,
	HD_catch6_de					= 3021,		
	HD_catch7_ac					= 3022,		// ライン(ｲﾝﾊﾟｳﾝﾄﾞ¦ｲﾝｺｰｽ)捕球モーション
	HD_catch7_ca					= 3023,
	HD_catch7_de					= 3024,		
	HD_catch8_ac					= 3025,		// ライン(低い)捕球モーション
	HD_catch8_ca					= 3026,
	HD_catch8_de					= 3027,		
	HD_catch9_ac					= 3028,		// 浮いたライン捕球モーション
	HD_catch9_ca					= 3029,
	HD_catch9_de					= 3030,		
	HD_return_2					= 3031,		//帰りかけのモーション
	HD_throw_2					= 3032,		// 勝利投手待ち
	HD_wait_res_1				= 3033,		// 待機モーション
	HD_wait_res_2				= 3034,		// 待機モーション
	HD_defense_ready_1			= 3035,		// 守備意識付け
	HD_defense_ready_2			= 3036,
	HD_blocking_ca				= 3037,
	HD_blocking_ac				= 3038,
	HD_blocking_de				= 3039,
	HD_P_change					= 3040,


	//投手
	P_return					= 4001,
	/// <summary>
	/// Pitcher codes run contiguously from 4001 to 4022. The three hold motions and their three
	/// returns sit in separate runs, 4007–4009 and 4015–4017, so each hold sits 8 below its return.
	/// </summary>
	P_return_2					= 4002,
	P_throw_1					= 4003,
	P_throw_2					= 4004,
	P_wait_1					= 4005,
	P_wait_2					= 4006,
	P_hold_1b					= 4007,
	P_hold_2b					= 4008,
	P_hold_3b					= 4009,
	P_throw_end					= 4010,
	P_stretch					= 4011,
	P_defense_ready_1			= 4012,
	P_defense_ready_2			= 4013,
	P_defense_ready_3			= 4014,
	P_hold_1b_return			= 4015,
	P_hold_2b_return			= 4016,
	P_hold_3b_return			= 4017,
	P_change					= 4018,
	P_strikout					= 4019,
	P_strikout_change			= 4020,
	P_strikout_change_2			= 4021,
	P_return_3					= 4022,

	//投手
	PS_return					= 4111,
	/// <summary>
	/// PS (4111–4118) and PU (4121–4128) use the same eight suffixes in the same order, so matching
	/// PS and PU codes differ by exactly 10. For example, PS_throw_end is 4115 and PU_throw_end is
	/// 4125. The codes 4119 and 4120 are unused.
	/// </summary>
	PS_return_2					= 4112,
	PS_throw_1					= 4113,
	PS_throw_2					= 4114,
	PS_throw_end				= 4115,
	PS_wait_1					= 4116,
	PS_wait_2					= 4117,
	PS_return_3					= 4118,
	PU_return					= 4121,
	PU_return_2					= 4122,
	PU_throw_1					= 4123,
	PU_throw_2					= 4124,
	PU_throw_end				= 4125,
	PU_wait_1					= 4126,
	PU_wait_2					= 4127,
	PU_return_3					= 4128,

	//投手 左利き
	P_L_return					= 14001,
	/// <summary>
	/// Each P_L value is its P partner plus 10000, so this block covers 14001 to 14022 in the same
	/// order as the right-handed block.
	/// </summary>
	P_L_return_2				= 14002,
	P_L_throw_1					= 14003,
	P_L_throw_2					= 14004,
	P_L_wait_1					= 14005,
	P_L_wait_2					= 14006,
	P_L_hold_1b					= 14007,
	P_L_hold_2b					= 14008,
	P_L_hold_3b					= 14009,
	P_L_throw_end				= 14010,
	P_L_stretch					= 14011,
	P_L_defense_ready_1			= 14012,
	P_L_defense_ready_2			= 14013,
	P_L_defense_ready_3			= 14014,
	P_L_hold_1b_return			= 14015,
	P_L_hold_2b_return			= 14016,
	P_L_hold_3b_return			= 14017,
	P_L_change					= 14018,
	P_L_strikout				= 14019,
	P_L_strikout_change			= 14020,
	P_L_strikout_change_2		= 14021,
	P_L_return_3				= 14022,

	//投手 左利き
	PS_L_return					= 14111,
	/// <summary>
	/// PS_L and PU_L mirror PS and PU at plus 10000, keeping the gap of 10 between them:
	/// PS_L_return is 14111 and PU_L_return is 14121.
	/// </summary>
	PS_L_return_2				= 14112,
	PS_L_throw_1				= 14113,
	PS_L_throw_2				= 14114,
	PS_L_throw_end				= 14115,
	PS_L_wait_1					= 14116,
	PS_L_wait_2					= 14117,
	PS_L_return_3				= 14118,
	PU_L_return					= 14121,
	PU_L_return_2				= 14122,
	PU_L_throw_1				= 14123,
	PU_L_throw_2				= 14124,
	PU_L_throw_end				= 14125,
	PU_L_wait_1					= 14126,
	PU_L_wait_2					= 14127,
	PU_L_return_3				= 14128,

	//走者
	R_finish					= 5001,
	/// <summary>
	/// Runner codes run contiguously from 5001 to 5046, and there is no left-handed block.
	/// Direction appears only in the separate members R_run_turn_L and R_run_turn_R.
	/// </summary>
	R_finish_out				= 5002,
	R_lead						= 5003,
	R_lead_sliding				= 5004,
	R_overrun_1					= 5005,
	R_overrun_2					= 5006,
	R_overrun_return			= 5007,
	R_run_1						= 5008,
	R_run_2						= 5009,
	R_run_cast					= 5010,
	R_sliding_ac				= 5011,
	R_sliding_de				= 5012,
	R_steal_ready				= 5013,
	R_wait						= 5014,
	R_sliding1_ac				= 5015,
	R_sliding1_de				= 5016,
	R_sliding2_ac				= 5017,
	R_sliding2_de				= 5018,
	R_run_turn_L				= 5019,
	R_run_turn_R				= 5020,
	R_sliding1_home				= 5021,
	R_sliding2_home				= 5022,
	R_overrun_return_1			= 5023,
	R_homerun_run				= 5024,
	R_homerun_home_in			= 5025,
	R_lead_sliding_2			= 5026,
	R_lead_return				= 5027,
	R_sliding1_fail				= 5028,
	R_sliding2_fail				= 5029,
	R_run_stop_ready			= 5030,
	R_run_stop					= 5031,
	R_run_stop_end				= 5032,
	R_homerun_run_1				= 5033,
	R_homerun_home_in_1			= 5034,
	R_sliding3_ac				= 5035,
	R_sliding3_home_safe		= 5036,
	R_sliding3_home_out			= 5037,		
	R_sliding4_ac				= 5038,
	R_sliding4_home_safe		= 5039,
	R_sliding4_home_out			= 5040,
	R_lead_add					= 5041,
	R_lead_back					= 5042,
	R_lead_sliding_2_safe		= 5043,
	R_lead_sliding_2_out		= 5044,
	R_lead_return_ac			= 5045,
	R_lead_return_de			= 5046,

	//審判（ストライクバッター・アウト
	CH_basic					= 6001,		// 判定前待機モーション
	/// <summary>
	/// Umpire codes run from 6001 to 6019. The CH_L_ and CH_R_ variants sit inside the same range,
	/// at 6012–6018, so the plus-10000 rule used for batters, fielders and pitchers does not apply
	/// here.
	/// </summary>
	CH_ball						= 6002,		// ボールの時
	CH_out1						= 6003,		// ストライクの時
	CH_out2						= 6004,		// ストライクの時
	CH_ready					= 6005,		// 判定前待機モーション
	CH_safe1					= 6006,
	CH_safe2					= 6007,
	CH_strike						= 6008,		// ストライクの時
	CH_strike_out						= 6009,	// ボールの時
	CH_wait						= 6010,
	CH_foul						= 6011,		
	CH_L_ball						= 6012,		// ボールの時
	CH_L_ready					= 6013,		// 判定待機モーション
	CH_L_strike						= 6014,		// ストライクの時
	CH_L_strike_out						= 6015,	// ボールの時
	CH_L_wait						= 6016,			// 待機モーション
	CH_R_ready					= 6017,		// 判定待機モーション
	CH_R_wait					= 6018,			// 待機モーション
	CH_res_1					= 6019,			// おそらくアンパイア選手権用

	//ページ未定
	P_homerun_derby_catchball	= 7000,	//ﾎｰﾑﾗﾝﾀﾞｰﾋﾞｰﾓードでクイックモーションになるか
	/// <summary>
	/// The range 7000–7011 mixes pitcher and batter codes under one thousand. The left-handed
	/// batter codes B_L_homerun_derby_* at 7008–7011 sit only 4 above their partners at 7004–7007,
	/// not 10000.
	/// </summary>
	P_homerun_derby_throw		= 7001,	//ﾎｰﾑﾗﾝﾀﾞｰﾋﾞｰﾓードでクイックモーションになるか
	P_homerun_derby_throw_end	= 7002,	//ﾎｰﾑﾗﾝﾀﾞｰﾋﾞｰﾓードでクイックモーションになるか
	P_homerun_derby_wait		= 7003,	//ﾎｰﾑﾗﾝﾀﾞｰﾋﾞｰﾓードでクイックモーションになるか
	B_homerun_derby_cancel		= 7004,
	B_homerun_derby_swing		= 7005,
	B_homerun_derby_hutswing_1	= 7006,
	B_homerun_derby_hutswing_3	= 7007,
	B_L_homerun_derby_cancel	= 7008,
	B_L_homerun_derby_swing		= 7009,
	B_L_homerun_derby_hutswing_1= 7010,
	B_L_homerun_derby_hutswing_3= 7011,

	/// <summary>
	/// Codes 8001–8021 form a second catcher range, far from 3001–3040. A check that treats only
	/// the 3000s as catcher motions would miss them.
	/// </summary>
	HD_catch10_de				= 8001,
	HD_catch11_de				= 8002,
	HD_catch12_de				= 8003,
	HD_catch13_de				= 8004,
	HD_catch14_de				= 8005,
	HD_catch15_de				= 8006,
	HD_catch16_de				= 8007,
	HD_catch17_de				= 8008,
	HD_throw_10					= 8009,
	HD_throw_11					= 8010,
	HD_throw_12					= 8011,
	HD_throw_15					= 8012,
	HD_throw_16					= 8013,
	HD_throw_17					= 8014,
	HD_return_15				= 8015,
	HD_return_16				= 8016,
	HD_return_17				= 8017,
	HD_notout_1_ac				= 8018,
	HD_notout_1_de				= 8019,
	HD_notout_2_ac				= 8020,
	HD_notout_2_de				= 8021,
	/// <summary>
	/// Having no explicit value, ePM_MAX takes 8022, one above HD_notout_2_de at 8021. Because the
	/// codes are sparse, it is not the number of motions, and every left-handed code from 11000
	/// upward is larger than it.
	/// </summary>
	ePM_MAX,			
}
//操作選手区分
public enum PLAYER_CONTROLER
{
	/// <summary>
	/// Members take implicit values 0 to 3. ePC_NONE, at 0, is what an unset field of this type
	/// holds, and reordering the members would change which controller 0 means.
	/// </summary>
	ePC_NONE,
	ePC_INPUT1,
	ePC_AI,			//コンピュータ
	ePC_NETWORK,
}

/// <summary>
/// Members take implicit values 0 to 2 in declaration order, so ePET_ATTACKER is 0 and is the
/// default of an unset field of this type.
/// </summary>
public enum PLAYER_EQUIP_TYPE
{
	ePET_ATTACKER,		// 打つ方
	ePET_DEFENDER,		// 守る方
	ePET_CATCHER,		// キャール
}
