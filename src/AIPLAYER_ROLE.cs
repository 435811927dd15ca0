using UnityEngine;

/// <summary>
/// The part an AIPlayer plays on the field. The nine fielders come first, 0 to 8, in the order of
/// AIDEF_PLAYER_ROLE2: a role is cast to that enum and indexes the nine-slot defence list.
/// eAPR_P is the pitcher's slot under another name.
/// </summary>
public enum AIPLAYER_ROLE
{
	eAPR_CATCHER		= 0,
	eAPR_PITCHER		= 1,
	eAPR_P				= eAPR_PITCHER,
	eAPR_FBMAN			= 2,
	eAPR_SBMAN,
	eAPR_TBMAN,
	eAPR_SSMAN,
	eAPR_LFMAN,
	eAPR_CFMAN,
	eAPR_RFMAN,
	eAPR_OUTFILED,
	eAPR_HOME,

	// 공격
	eAPR_HITTER,
	eAPR_1ST_RUNNER,
	eAPR_2ST_RUNNER,
	eAPR_3ST_RUNNER,
	eAPR_HOME_RUNNER,
	eAPR_OUTER,

	// 심판
	eAPR_JUDGE_HOME,
	eAPR_JUDGE_1ST,
	eAPR_JUDGE_2ST,
	eAPR_JUDGE_3ST,

	eAPR_NONE,
}
