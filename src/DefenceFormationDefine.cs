/// <summary>
/// Ids are fixed at 400001 to 400004 instead of counting from zero, so they cannot serve as array
/// indexes.
/// </summary>
public enum DEF_FORMATION
{
    eMMDF_NORMAL = 400001, // 일반 수비
    eMMDF_BUNT = 400002,   // 번트 대비 수비(후진좌우)
	eMMDF_INFIELD = 400003,// 내야 대비 수비
	eMMDF_OUTFIELD = 400004// 외야 대비 수비
}
public enum BPLAYER_DEF_POSITION
{
	eBPDP_NONE			= -1,
	eBPDP_DH			= 0,
	eBPDP_PITCHER		= 1,
	eBPDP_CATCHER		= 2,
	eBPDP_1STBASE		= 3,
	eBPDP_2STBASE		= 4,
	eBPDP_3STBASE		= 5,
	eBPDP_SSMAN			= 6,
	eBPDP_LFMAN			= 7,
	eBPDP_CFMAN			= 8,
	eBPDP_RFMAN			= 9,
	/// <summary>
	/// Counts the designated hitter plus the nine fielders, 0 to 9. The substitute entries sit at
	/// 100 and 101, so they stay outside any 0 to 9 loop.
	/// </summary>
	eBPDP_BEST_MAX		= 10,
	eBPDP_SUB_BATTER	= 100,//대타
	eBPDP_SUB_PITCHER	= 101,//대투
}
public enum BPLAYER_SUB_POSITION
{
    eBPDP_NONE = -1,			//맨위 enum eBPP_CATCHER = 0,에서 -1 한것임.
    /// <summary>
    /// Each pitcher role sits two above its BPLAYER_POSITION value: eBPP_SPITCHER 8 becomes 10 and
    /// eBPP_CPITCHER 12 becomes 14. Reordering BPLAYER_POSITION moves these values.
    /// </summary>
    eBPP_SPITCHER   = BPLAYER_POSITION.eBPP_SPITCHER + 2,
	eBPP_RPITCHER	= BPLAYER_POSITION.eBPP_RPITCHER + 2,
	eBPP_LRPITCHER	= BPLAYER_POSITION.eBPP_LRPITCHER + 2,
	eBPP_SUPITCHER	= BPLAYER_POSITION.eBPP_SUPITCHER + 2,
	eBPP_CPITCHER	= BPLAYER_POSITION.eBPP_CPITCHER + 2
}
public enum BPLAYER_RP_SLOT
{
    /// <summary>
    /// The starting slot is -1, so relief slots count from 0. eBRPS_MAX is 6, the relief slots
    /// only.
    /// </summary>
    eBRPS_START = -1,           //시작 슬롯
    eBRPS_RP1 = 0,              //중간
    eBRPS_RP2     ,              //중간
    eBRPS_RP3     ,              //중간
    eBRPS_LRP     ,              //좌투
    eBRPS_SETTUP  ,              //셋트업
    eBRPS_CLOSER  ,              //마무리
    eBRPS_MAX     ,
}
//=====================

// 타자 재생목록 정의
public class BMATCHMOTION_DEFENCE_PLAY
{
    public static byte 					eMMT_LUCKYCATCH = 00, // 우연
	                    				eMMT_POSSIBLE   = 01, // 운이나쁘면
	                    				eMMT_CATCH      = 02; // 잡기
};
// 타자 재생목록 정의
public class BMATCHMOTION_DEFENCE_TYPE
{
	public static byte 					eMMT_SPIRIT     = 0, // 정신력 플레이
	                    				eMMT_TECH       = 1, // 테크닉 플레이
	                    				eMMT_POWER      = 2; // 파워 플레이
	/// <summary>
	/// Count of the three play types 0 to 2. A new type needs this value raised to match.
	/// </summary>
	public static byte					eMMT_MAX		= 3;
};

// 수비자 재생목록 정의
public enum DEFENDER_CATCH_TYPE
{
    eMCT_NONE           ,
    eMCT_POSSIBLE       ,
    eMCT_DIVINGCATCH    ,
    eMCT_DIVINGCATCH_FAIL,
    eMCT_JUMPCATCH      ,
    eMCT_JUMPCATCH_FAIL ,
};
