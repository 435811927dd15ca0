/*
 * Builds each side's team roster, records the statistics that follow each plate appearance, steal
 * and run, and decides which pitchers are credited with the win, loss or hold. CalcHitterRecord is
 * the main entry. It reads the hitter's m_hitResult, writes league records, dispatches to one Add*
 * method that advances the batting order and updates batter, pitcher and team counters, then
 * resets the result. Most methods compute a flag from IsMyTeamID, force it false in a witness
 * scene outside the editor, and pass it to SetHandsPlayRecord. Pitcher decisions live in
 * m_PitcherInfo, which PitcherStateCheckOutCount (after outs), PitcherStateCheckScore (after runs)
 * and the Set*Pitcher helpers share.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class AIPlayerManager
{
	/// <summary>
	/// Builds a TeamManager from the simulation data and stores it in m_TeamManager at the index of
	/// teamType, replacing whatever was there. Players are added in a fixed order: 9 lineup
	/// batters, 5 bench batters, 6 relief pitchers, then the starter, 21 in all. teamData must hold
	/// at least these counts, because the loop bounds are fixed rather than taken from the
	/// collections.
	/// </summary>
	public void CreateTeam(TEAM_TYPE teamType, uint teamID, uint uniformID, AISimulationTeam teamData)
	{
		TeamManager teamManager = new TeamManager();
		teamManager.SetAIManager(this);
		teamManager.SetSimulationTeamData(teamData);
		teamManager.SetTeamID(teamID);
		teamManager.SetUniformID(uniformID);
		teamManager.SetDugOutType(teamType);
		for (int i = 0; i < 9; i++)
		{
			teamManager.AddPlayer(teamData.m_BatterLineup[i]);
		}
		for (int j = 0; j < 5; j++)
		{
			teamManager.AddPlayer(teamData.m_BatterSub[j]);
		}
		for (int k = 0; k < 6; k++)
		{
			teamManager.AddPlayer(teamData.m_PitcherSub[k]);
		}
		teamManager.AddPlayer(teamData.m_Pitcher);
		// The starter gets the pitcher role directly, while lineup players get theirs below from
		// their current game position.
		teamManager.SetDefensePosition(teamData.m_Pitcher.GetPlayerCardInfo().GetCardID(), AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
		for (int l = 0; l < 9; l++)
		{
			// A position that converts to eAPR_NONE leaves the player without a defense role. Each
			// of the nine still gets a lineup slot equal to its index, so index 0 bats first. The
			// cast below relies on the two role enums sharing numeric values.
			AIPLAYER_ROLE aiplayer_ROLE = Utility.ConvertAIPlayerRole((BPLAYER_DEF_POSITION)teamData.m_BatterLineup[l].GetPlayerCardInfo().GetCurrGameDefensePosition());
			if (aiplayer_ROLE != AIPLAYER_ROLE.eAPR_NONE)
			{
				teamManager.SetDefensePosition(teamData.m_BatterLineup[l].GetPlayerCardInfo().GetCardID(), (AIDEF_PLAYER_ROLE2)aiplayer_ROLE);
			}
			teamManager.SetBatterLineUP(teamData.m_BatterLineup[l].GetPlayerCardInfo().GetCardID(), (BATTER_LINEUP)l);
		}
		for (int m = 0; m < 5; m++)
		{
			// Bench slots keep array order, so m_BatterSub[m] becomes sub batter m, and likewise
			// for the relief pitchers below.
			teamManager.SetSubBatter(teamData.m_BatterSub[m].GetPlayerCardInfo().GetCardID(), m);
		}
		for (int n = 0; n < 6; n++)
		{
			teamManager.SetSubPitcher(teamData.m_PitcherSub[n].GetPlayerCardInfo().GetCardID(), n);
		}
		this.m_TeamManager[(int)teamType] = teamManager;
	}

	public void ApplyShadow(SHADOW_OPTION shOption)
	{
		// The option goes to the defense, the runners and the judges. The attacking team is not
		// passed it here.
		this.m_DefenseTeam.ApplyShadow(shOption);
		this.m_BaseRunnerManager.ApplyShadow(shOption);
		this.m_JudgeManager.ApplyShadow(shOption);
	}

	public void UpdateTeamCalcAIStat()
	{
		// Both slots must already have been filled by CreateTeam, because neither is null-checked.
		this.m_TeamManager[0].UpdateTeamCalcAIStat();
		this.m_TeamManager[1].UpdateTeamCalcAIStat();
	}

	public void OnDrawGizmos()
	{
		this.m_DefenseTeam.OnDrawGizmos();
		this.m_BaseRunnerManager.OnDrawGizmos();
	}

	public void TOOLAddRunner(AIATK_PLAYER_ROLE aiPlayerRole)
	{
		// Advances the attack team's order first, so the runner created is the next lineup batter,
		// not the current one.
		this.m_AttackTeam.SetNextBatterOrder();
		this.CreateAtkPlayer((int)this.m_AttackTeam.GetBatterNextLineUP(), aiPlayerRole);
		AIPlayer player = this.m_BaseRunnerManager.GetPlayer(aiPlayerRole);
		if (player != null)
		{
			this.m_HDLSceneManager.AddMinimapPlayer(player);
		}
		// Linking the runner to the current pitcher lets AddRuns charge any run this runner scores
		// to that pitcher.
		player.m_OnBasePitcher = this.GetPitcher();
		this.AdjustRunnerPos(false, false);
		this.m_BaseRunnerManager.m_isCalc = false;
	}

	/// <summary>
	/// Puts an existing batter on base in the given role, identifying the batter by card UID. It
	/// returns false for UID 0, or when the UID is not in the attack lineup (that case is logged),
	/// and true otherwise.
	/// </summary>
	public bool AddRunner(uint playerUID, AIATK_PLAYER_ROLE aiPlayerRole)
	{
		if (playerUID == 0u)
		{
			return false;
		}
		int batterCurrLineUP = this.m_AttackTeam.GetBatterCurrLineUP(playerUID);
		if (batterCurrLineUP == -1)
		{
			string text = string.Format("AIPlayManager AddRunner not find cardID = {0}", playerUID);
			GlobalData.GetLevelManager().ReportLogFile(text);
			return false;
		}
		this.CreateAtkPlayer(batterCurrLineUP, aiPlayerRole);
		AIPlayer player = this.m_BaseRunnerManager.GetPlayer(aiPlayerRole);
		if (player != null)
		{
			this.m_HDLSceneManager.AddMinimapPlayer(player);
			player.ActivePersonalEquip(false);
			// ApplyPJShadow is skipped while the ball status is the foul state.
			if (this.m_AIBallStatus != AI_BALL_STATUS.eABS_FOUL_STATUS)
			{
				player.ApplyPJShadow();
			}
		}
		player.Initialize(this);
		switch (aiPlayerRole)
		{
		case AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER:
			break;
		case AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER:
			break;
		case AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER:
			break;
		}
		// Runner positions are readjusted after every successful add.
		this.AdjustRunnerPos(false, false);
		return true;
	}

	/// <summary>
	/// Does nothing at all during a walk, so the order does not advance and no stats change. When
	/// the lead runner was forced out, the batter is charged only an at-bat, with no hit and no
	/// pitcher change.
	/// </summary>
	public void AddHitSingles()
	{
		if (this.m_AIBallStatus == AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS)
		{
			return;
		}
		this.SetNextBatterOrder();
		if (this.m_BattingInfo.m_PrecedenceRunnerForceOut)
		{
			this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBat();
			this.BatterLog();
			return;
		}
		// Otherwise the pitcher is adjusted for the hit. Then the team hit total, the batter's
		// singles and the pitcher's hits allowed each rise by one.
		this.GetPitcher().CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_HIT);
		this.m_BattingInfo.m_Hitter.m_TeamManager.AddHit();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatter1B();
		this.GetPitcher().m_AIPlayerData.AddPitcherHit();
		this.BatterLog();
		if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
		{
			this.m_HDLSceneManager.UpdateMatchDayPoint(MATCHDAYRECORD.HIT1);
		}
	}

	/// <summary>
	/// Follows the same flow as AddHitSingles, including the walk guard and the forced-out
	/// shortcut. Only the batter counter and the matchday record differ.
	/// </summary>
	public void AddHitDoubles()
	{
		if (this.m_AIBallStatus == AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS)
		{
			return;
		}
		this.SetNextBatterOrder();
		if (this.m_BattingInfo.m_PrecedenceRunnerForceOut)
		{
			this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBat();
			this.BatterLog();
			return;
		}
		this.GetPitcher().CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_HIT);
		this.m_BattingInfo.m_Hitter.m_TeamManager.AddHit();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatter2B();
		this.GetPitcher().m_AIPlayerData.AddPitcherHit();
		if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
		{
			this.m_HDLSceneManager.UpdateMatchDayPoint(MATCHDAYRECORD.HIT2);
		}
		this.BatterLog();
	}

	/// <summary>
	/// Follows the same flow as AddHitSingles, with the triple counter and the HIT3 matchday
	/// record.
	/// </summary>
	public void AddHitTriples()
	{
		if (this.m_AIBallStatus == AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS)
		{
			return;
		}
		this.SetNextBatterOrder();
		if (this.m_BattingInfo.m_PrecedenceRunnerForceOut)
		{
			this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBat();
			this.BatterLog();
			return;
		}
		this.GetPitcher().CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_HIT);
		this.m_BattingInfo.m_Hitter.m_TeamManager.AddHit();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatter3B();
		this.GetPitcher().m_AIPlayerData.AddPitcherHit();
		if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
		{
			this.m_HDLSceneManager.UpdateMatchDayPoint(MATCHDAYRECORD.HIT3);
		}
		this.BatterLog();
	}

	/// <summary>
	/// Unlike the lesser hits, this has no walk guard or forced-out check. A homerun always counts
	/// as a hit and an HR for the batter and an HR allowed for the pitcher, and it uses the homerun
	/// strength adjustment.
	/// </summary>
	public void AddHitHomerun()
	{
		this.SetNextBatterOrder();
		this.GetPitcher().CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_HOMERUN);
		this.m_BattingInfo.m_Hitter.m_TeamManager.AddHit();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterHR();
		this.GetPitcher().m_AIPlayerData.AddPitcherHR();
		if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
		{
			this.m_HDLSceneManager.UpdateMatchDayPoint(MATCHDAYRECORD.HOMERUN);
		}
		this.BatterLog();
	}

	/// <summary>
	/// Records everything a homerun does plus the grand-slam counter, so a grand slam also counts
	/// as one HR. CalcHitterRecord calls only this method for eAHR_GRANDSLAM, never AddHitHomerun
	/// as well.
	/// </summary>
	public void AddHitGrandSlam()
	{
		this.SetNextBatterOrder();
		this.GetPitcher().CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_HOMERUN);
		this.m_BattingInfo.m_Hitter.m_TeamManager.AddHit();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterHR();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterGS();
		this.GetPitcher().m_AIPlayerData.AddPitcherHR();
		if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
		{
			this.m_HDLSceneManager.UpdateMatchDayPoint(MATCHDAYRECORD.HOMERUN);
		}
		this.BatterLog();
	}

	/// <summary>
	/// A sacrifice counts as an at-bat plus the sacrifice counter. No pitcher stat is touched.
	/// </summary>
	public void AddSacrificeFly()
	{
		this.SetNextBatterOrder();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBat();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterSFly();
		this.BatterLog();
	}

	public void AddSacrificeBunt()
	{
		this.SetNextBatterOrder();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBat();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterSBunt();
		this.BatterLog();
	}

	public void AddBalls()
	{
		this.SetNextBatterOrder();
		// Recording the pitcher who issued the walk means a run this batter later scores is
		// charged to that pitcher in AddRuns, even after a pitching change.
		this.m_BattingInfo.m_Hitter.m_OnBasePitcher = this.GetPitcher();
		this.m_BattingInfo.m_Hitter.m_TeamManager.AddBall();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBB();
		this.GetPitcher().m_AIPlayerData.AddPitcherBB();
		if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
		{
			this.m_HDLSceneManager.UpdateMatchDayPoint(MATCHDAYRECORD.BASEONBALL);
		}
		this.BatterLog();
	}

	/// <summary>
	/// Matches AddBalls step for step, including TeamManager.AddBall and the BASEONBALL matchday
	/// record, but uses the hit-by-pitch counters.
	/// </summary>
	public void AddHitByPitch()
	{
		this.SetNextBatterOrder();
		this.m_BattingInfo.m_Hitter.m_OnBasePitcher = this.GetPitcher();
		this.m_BattingInfo.m_Hitter.m_TeamManager.AddBall();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBaterHBP();
		this.GetPitcher().m_AIPlayerData.AddPitcherHBP();
		if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
		{
			this.m_HDLSceneManager.UpdateMatchDayPoint(MATCHDAYRECORD.BASEONBALL);
		}
		this.BatterLog();
	}

	public void AddStrikeOut()
	{
		this.SetNextBatterOrder();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterSO();
		this.GetPitcher().m_AIPlayerData.AddPitcherSO();
		if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
		{
			this.m_HDLSceneManager.UpdateMatchDayPoint(MATCHDAYRECORD.STRIKEOUT);
		}
		this.BatterLog();
	}

	/// <summary>
	/// Handles eAHR_OUT. m_HitterPassBase can turn the out into a hit. Reaching first, second or
	/// third goes through AddHitSingles, AddHitDoubles or AddHitTriples, which also apply their
	/// forced-out rule. For example, a batter who reaches first while the lead runner is forced is
	/// charged an at-bat only.
	/// </summary>
	public void AddHitterOut()
	{
		if (this.m_AIBallStatus == AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS)
		{
			return;
		}
		bool flag = false;
		flag = Singlton<LeagueHandsPlayDataManager>.I.IsMyTeamID((int)this.m_BattingInfo.m_Hitter.m_TeamManager.GetTeamID());
		// The same witness-scene override recurs in most methods below, before each
		// SetHandsPlayRecord call.
		if (this.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS && !Application.isEditor)
		{
			flag = false;
		}
		switch (this.m_BattingInfo.m_Hitter.m_HitterPassBase)
		{
		case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
			this.AddHitSingles();
			Singlton<LeagueHandsPlayDataManager>.I.SetHandsPlayRecord(PLAYERCARD_RECORD.HIT1, 1, flag, this.m_BattingInfo.m_PrecedenceRunnerForceOut);
			break;
		case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
			this.AddHitDoubles();
			Singlton<LeagueHandsPlayDataManager>.I.SetHandsPlayRecord(PLAYERCARD_RECORD.HIT2, 1, flag, this.m_BattingInfo.m_PrecedenceRunnerForceOut);
			break;
		case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
			this.AddHitTriples();
			Singlton<LeagueHandsPlayDataManager>.I.SetHandsPlayRecord(PLAYERCARD_RECORD.HIT3, 1, flag, this.m_BattingInfo.m_PrecedenceRunnerForceOut);
			break;
		default:
			// A forced lead runner together with an out batter is recorded as a double play,
			// charged to the batter against the current pitcher's data.
			if (this.m_BattingInfo.m_PrecedenceRunnerForceOut)
			{
				this.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_DOUBLE_PLAY, false, null);
				this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterDoublePlay(this.GetPitcher().m_AIPlayerData);
				Singlton<LeagueHandsPlayDataManager>.I.SetHandsPlayRecord(PLAYERCARD_RECORD.DOUBLE_PLAY, 1, flag, false);
			}
			// The order advances here as well, so each path through this switch advances it once,
			// just as the hit methods do.
			this.SetNextBatterOrder();
			this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBat();
			this.BatterLog();
			break;
		}
	}

	public void AddRBI()
	{
		bool flag = false;
		flag = Singlton<LeagueHandsPlayDataManager>.I.IsMyTeamID((int)this.m_BattingInfo.m_Hitter.m_TeamManager.GetTeamID());
		if (this.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS && !Application.isEditor)
		{
			flag = false;
		}
		Singlton<LeagueHandsPlayDataManager>.I.SetHandsPlayRecord(PLAYERCARD_RECORD.RBI, 1, flag, false);
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterRBI();
	}

	/// <summary>
	/// Credits the given player instead of the hitter, but the record flag still comes from the
	/// hitter's team. On a fly catch the hitter's result becomes a sacrifice fly, which only takes
	/// effect if this runs before CalcHitterRecord dispatches on m_hitResult.
	/// </summary>
	public void AddRBI(AIPlayer aiPlayer)
	{
		bool flag = false;
		flag = Singlton<LeagueHandsPlayDataManager>.I.IsMyTeamID((int)this.m_BattingInfo.m_Hitter.m_TeamManager.GetTeamID());
		if (this.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS && !Application.isEditor)
		{
			flag = false;
		}
		Singlton<LeagueHandsPlayDataManager>.I.SetHandsPlayRecord(PLAYERCARD_RECORD.RBI, 1, flag, false);
		aiPlayer.m_AIPlayerData.AddBatterRBI();
		if (this.m_BattingInfo.m_FlyCatch)
		{
			this.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_SACRIFICE_FLY;
		}
	}

	/// <summary>
	/// Credits the scorer with a run and charges it to m_OnBasePitcher, which is the pitcher
	/// recorded when the runner reached base and not necessarily the current one. That field must
	/// be non-null here.
	/// </summary>
	public void AddRuns(AIPlayer aiPlayer)
	{
		aiPlayer.m_AIPlayerData.AddBatterR();
		bool flag = false;
		flag = Singlton<LeagueHandsPlayDataManager>.I.IsMyTeamID((int)this.m_BattingInfo.m_Hitter.m_TeamManager.GetTeamID());
		// Outside witness scenes, when IsMyTeamID is false, an extra P_RUNS record is written with
		// the flag true, in addition to the RUNS record below.
		if (this.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS)
		{
			if (!Application.isEditor)
			{
				flag = false;
			}
		}
		else if (!flag)
		{
			Singlton<LeagueHandsPlayDataManager>.I.SetHandsPlayRecord(PLAYERCARD_RECORD.P_RUNS, 1, true, false);
		}
		Singlton<LeagueHandsPlayDataManager>.I.SetHandsPlayRecord(PLAYERCARD_RECORD.RUNS, 1, flag, false);
		aiPlayer.m_OnBasePitcher.m_AIPlayerData.AddPitcherR();
		// During a steal or runner-hold play, m_currRBIBatter keeps its previous value.
		// m_currRunRunner is always updated, and PitcherStateCheckScore reads it to find the
		// pitcher to charge.
		if (this.m_AIBallStatus != AI_BALL_STATUS.eABS_STEAL_STATUS && this.m_AIBallStatus != AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS)
		{
			this.m_PitcherInfo.m_currRBIBatter = this.m_AttackTeam.GetBatter();
		}
		this.m_PitcherInfo.m_currRunRunner = aiPlayer;
		// A run scored by a runner with m_bReTouch set changes the hitter's result to a sacrifice
		// fly.
		if (aiPlayer.m_bReTouch)
		{
			this.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_SACRIFICE_FLY;
		}
	}

	public void AddPitchingCount()
	{
		this.GetPitcher().m_AIPlayerData.AddPitchingCount();
		bool flag = false;
		// Here the flag comes from the pitcher's team, whereas the other methods use the hitter's.
		flag = Singlton<LeagueHandsPlayDataManager>.I.IsMyTeamID((int)this.GetPitcher().m_TeamManager.GetTeamID());
		if (this.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS && !Application.isEditor)
		{
			flag = false;
		}
		Singlton<LeagueHandsPlayDataManager>.I.SetHandsPlayRecord(PLAYERCARD_RECORD.PITCHCOUNT, 1, flag, false);
	}

	public void AddStealSuccess(AIPlayer aiPlayer)
	{
		// Both the attempt and the success counters rise. A failed steal raises only the attempt
		// counter.
		aiPlayer.m_AIPlayerData.AddBatterTrySB();
		aiPlayer.m_AIPlayerData.AddBatterSB();
		bool flag = false;
		flag = Singlton<LeagueHandsPlayDataManager>.I.IsMyTeamID((int)this.m_BattingInfo.m_Hitter.m_TeamManager.GetTeamID());
		if (this.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS && !Application.isEditor)
		{
			flag = false;
		}
		Singlton<LeagueHandsPlayDataManager>.I.SetHandsPlayRecord(PLAYERCARD_RECORD.STEAL_SUCCESS, 1, flag, false);
		// The mission check runs only when the flag survived the witness override, and the notice
		// is shown only if the mission UI exists.
		if (flag)
		{
			bool flag2 = Singlton<LeagueManager>.I.LeagueMission.CheckCurrentCompleteRecord(aiPlayer.m_AIPlayerData, -1);
			if (this.m_HDLSceneManager.m_MainUI.m_MissionUI != null)
			{
				this.m_HDLSceneManager.m_MainUI.m_MissionUI.SetCompleteNotice(flag2, -1);
			}
		}
		this.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_RUNNER_STEAL_SUCCESS, false, aiPlayer);
		if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
		{
			this.m_HDLSceneManager.UpdateMatchDayPoint(MATCHDAYRECORD.STEAL);
		}
		if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
		{
			GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.TODAY_CHECK_STEAL_SUCCESS, 1);
		}
	}

	public void AddStealFail(AIPlayer aiPlayer, int run)
	{
		aiPlayer.m_AIPlayerData.AddBatterTrySB();
		this.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_RUNNER_STEAL_FAIL, false, aiPlayer);
		// Unlike AddStealSuccess, this check uses IsMyTeamID directly with no witness-scene
		// override, and passes run to the notice instead of -1.
		if (Singlton<LeagueHandsPlayDataManager>.I.IsMyTeamID((int)this.m_BattingInfo.m_Hitter.m_TeamManager.GetTeamID()))
		{
			bool flag = Singlton<LeagueManager>.I.LeagueMission.CheckCurrentCompleteRecord(aiPlayer.m_AIPlayerData, -1);
			if (this.m_HDLSceneManager.m_MainUI.m_MissionUI != null)
			{
				this.m_HDLSceneManager.m_MainUI.m_MissionUI.SetCompleteNotice(flag, run);
			}
		}
	}

	public void AddRunningOut(AIPlayer aiPlayer)
	{
		aiPlayer.m_AIPlayerData.AddRunningOut();
	}

	/// <summary>
	/// Resolves the hitter's m_hitResult into records and stats, then resets it to eAHR_NONE so the
	/// same result is not dispatched twice. It returns early when there is no hitter.
	/// </summary>
	public void CalcHitterRecord()
	{
		if (this.m_BattingInfo.m_Hitter == null)
		{
			return;
		}
		bool flag = false;
		flag = Singlton<LeagueHandsPlayDataManager>.I.IsMyTeamID((int)this.m_BattingInfo.m_Hitter.m_TeamManager.GetTeamID());
		if (this.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS && !Application.isEditor)
		{
			flag = false;
		}
		// Any result other than eAHR_NONE counts as a play and a BATS record. The result itself is
		// recorded only when the lead runner was not forced out.
		if (this.m_BattingInfo.m_Hitter.m_hitResult != AI_HIT_RESULT.eAHR_NONE)
		{
			this.m_HDLSceneManager.AddPlayCount();
			Singlton<LeagueHandsPlayDataManager>.I.SetHandsPlayRecord(PLAYERCARD_RECORD.BATS, 1, flag, false);
			if (!this.m_BattingInfo.m_PrecedenceRunnerForceOut)
			{
				Singlton<LeagueHandsPlayDataManager>.I.SetHandsPlayRecord(this.m_BattingInfo.m_Hitter.m_hitResult, 1, flag, false);
			}
		}
		if (this.m_BattingInfo.m_Hitter.m_hitResult != AI_HIT_RESULT.eAHR_OUT && !this.m_BattingInfo.m_PrecedenceRunnerForceOut && flag)
		{
			Singlton<LeagueHandsPlayDataManager>.I.SetRecord(this.m_BattingInfo.m_Hitter.m_hitResult);
		}
		// Every real result adds one opponent faced to the defense pitcher. When the flag is
		// false, an OPPONENT_AB record is also written with true.
		if (this.m_BattingInfo.m_Hitter.m_hitResult != AI_HIT_RESULT.eAHR_NONE)
		{
			AIPlayer pitcher = this.m_DefenseTeam.GetPitcher();
			pitcher.m_AIPlayerData.AddPitchingOpponentCount();
			if (!flag)
			{
				Singlton<LeagueHandsPlayDataManager>.I.SetHandsPlayRecord(PLAYERCARD_RECORD.OPPONENT_AB, 1, true, false);
			}
		}
		// The out results (strikeout, out and both sacrifices) re-check the win and hold state
		// after their stat method runs, because that check reads the pitcher's outs.
		switch (this.m_BattingInfo.m_Hitter.m_hitResult)
		{
		case AI_HIT_RESULT.eAHR_SINGLE:
			this.AddHitSingles();
			break;
		case AI_HIT_RESULT.eAHR_DOUBLE:
			this.AddHitDoubles();
			break;
		case AI_HIT_RESULT.eAHR_TRIPLE:
			this.AddHitTriples();
			break;
		case AI_HIT_RESULT.eAHR_HOMERUN:
			this.AddHitHomerun();
			break;
		case AI_HIT_RESULT.eAHR_BALLS:
			this.AddBalls();
			break;
		case AI_HIT_RESULT.eAHR_STRIKEOUT:
			this.AddStrikeOut();
			this.PitcherStateCheckOutCount();
			break;
		case AI_HIT_RESULT.eAHR_OUT:
			this.AddHitterOut();
			this.PitcherStateCheckOutCount();
			break;
		case AI_HIT_RESULT.eAHR_SACRIFICE_FLY:
			this.AddSacrificeFly();
			this.PitcherStateCheckOutCount();
			break;
		case AI_HIT_RESULT.eAHR_SACRIFICE_BUNT:
			this.AddSacrificeBunt();
			this.PitcherStateCheckOutCount();
			break;
		case AI_HIT_RESULT.eAHR_HITBYPITCH:
			this.AddHitByPitch();
			break;
		case AI_HIT_RESULT.eAHR_GRANDSLAM:
			this.AddHitGrandSlam();
			break;
		}
		this.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_NONE;
	}

	public void BatterLog()
	{
	}

	/// <summary>
	/// Runs after an out to decide whether the current defense pitcher becomes the win pitcher or
	/// earns a hold. In the top of an inning the home side fields, so the lead is home minus away
	/// and the home starter is compared. In the bottom the roles reverse.
	/// </summary>
	public void PitcherStateCheckOutCount()
	{
		int leadScore = 0;
		AIPlayer startPitcher = null;
		AIPlayer pitcher = this.m_DefenseTeam.GetPitcher();
		if (this.m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_TOP)
		{
			leadScore = this.m_HDLSceneManager.m_HomeTeamPoint - this.m_HDLSceneManager.m_AwayTeamPoint;
			startPitcher = this.m_PitcherInfo.m_HomeStartPitcher;
		}
		else if (this.m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_BOTTOM)
		{
			leadScore = this.m_HDLSceneManager.m_AwayTeamPoint - this.m_HDLSceneManager.m_HomeTeamPoint;
			startPitcher = this.m_PitcherInfo.m_AwayStartPitcher;
		}
		// A pitcher already holding the win needs no further check.
		if (this.m_PitcherInfo.m_WinPitcher == pitcher.m_AIPlayerData)
		{
			return;
		}
		// The starter needs a lead and at least 15 outs today. For example, a home starter leading
		// 4-2 in the top with 15 outs becomes the win pitcher, while one with 14 outs does not
		// yet.
		if (startPitcher == pitcher)
		{
			if (leadScore > 0 && pitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 15)
			{
				this.SetWinPitcher(pitcher);
			}
		}
		else if (pitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 1 && leadScore > 0)
		{
			// A reliever needs only one out and a lead. It takes the win if none is set or if the
			// current win pitcher is from another team. Otherwise it is added to the hold list
			// once its outs reach a positive m_HoldConditionOutCount, and IndexOf keeps it from
			// being added twice.
			if (this.m_PitcherInfo.m_WinPitcher == null)
			{
				this.SetWinPitcher(pitcher);
			}
			else if (this.m_PitcherInfo.m_WinPitcher.GetPlayerCardInfo().GetTeamID() != pitcher.m_AIPlayerData.GetPlayerCardInfo().GetTeamID())
			{
				// In a league all-star game, team IDs differ even within one side, so the reliever
				// replaces the win pitcher only when the two belong to different leagues.
				if (LeagueManager.LeagueInfo.IsAllStarGame() && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
				{
					TEAM_LEAGUE winPitcherLeague = Utility.GetLeague(this.m_PitcherInfo.m_WinPitcher.GetPlayerCardInfo().GetTeamID());
					TEAM_LEAGUE pitcherLeague = Utility.GetLeague(pitcher.m_AIPlayerData.GetPlayerCardInfo().GetTeamID());
					if (winPitcherLeague != pitcherLeague)
					{
						this.SetWinPitcher(pitcher);
					}
				}
				else
				{
					this.SetWinPitcher(pitcher);
				}
			}
			else if (pitcher.m_AIPlayerData.m_HoldConditionOutCount > 0 && pitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= pitcher.m_AIPlayerData.m_HoldConditionOutCount && this.m_PitcherInfo.m_HoldPitcher.IndexOf(pitcher.m_AIPlayerData) == -1)
			{
				this.m_PitcherInfo.m_HoldPitcher.Add(pitcher.m_AIPlayerData);
			}
		}
	}

	/// <summary>
	/// Runs after a run scores. On a tie, the win and lose pitchers and the winning-hit batter are
	/// cleared. The pitcher charged with the scoring runner gets a blown save if it had a hold
	/// condition, and both that pitcher and the current one are removed from the hold list.
	/// </summary>
	public void PitcherStateCheckScore()
	{
		if (this.m_HDLSceneManager.m_HomeTeamPoint == this.m_HDLSceneManager.m_AwayTeamPoint)
		{
			this.m_PitcherInfo.m_WinPitcher = null;
			this.m_PitcherInfo.m_LosePitcher = null;
			// m_currRunRunner must already be set, normally by AddRuns, because it is dereferenced
			// without a check.
			if (this.m_PitcherInfo.m_currRunRunner.m_OnBasePitcher != null)
			{
				if (this.m_PitcherInfo.m_currRunRunner.m_OnBasePitcher.m_AIPlayerData.m_HoldConditionOutCount > 0)
				{
					this.m_PitcherInfo.m_currRunRunner.m_OnBasePitcher.m_AIPlayerData.AddPitchingBS();
				}
				this.m_PitcherInfo.m_HoldPitcher.Remove(this.m_PitcherInfo.m_currRunRunner.m_OnBasePitcher.m_AIPlayerData);
				this.m_PitcherInfo.m_HoldPitcher.Remove(this.GetPitcher().m_AIPlayerData);
			}
			this.m_WinningHitBatter = null;
			return;
		}
		int leadScore = 0;
		AIPlayer startPitcher = null;
		AIPlayer pitcher = null;
		// This checks the batting side. In the top, the lead is away minus home and index 0 is
		// paired with the away starter. In the bottom, index 1 is paired with the home starter.
		if (this.m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_TOP)
		{
			leadScore = this.m_HDLSceneManager.m_AwayTeamPoint - this.m_HDLSceneManager.m_HomeTeamPoint;
			startPitcher = this.m_PitcherInfo.m_AwayStartPitcher;
			pitcher = this.m_TeamManager[0].GetPitcher();
		}
		else if (this.m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_BOTTOM)
		{
			leadScore = this.m_HDLSceneManager.m_HomeTeamPoint - this.m_HDLSceneManager.m_AwayTeamPoint;
			startPitcher = this.m_PitcherInfo.m_HomeStartPitcher;
			pitcher = this.m_TeamManager[1].GetPitcher();
		}
		// When the batting side is ahead, the loss goes to the pitcher who let the scoring runner
		// reach base.
		if (leadScore > 0)
		{
			this.SetLosePitcher(this.m_PitcherInfo.m_currRunRunner.m_OnBasePitcher);
		}
		// The first RBI batter since the start or since the last tie becomes the winning-hit
		// batter. A later tie clears it again.
		if (this.m_WinningHitBatter == null && this.m_PitcherInfo.m_currRBIBatter != null)
		{
			this.m_WinningHitBatter = this.m_PitcherInfo.m_currRBIBatter;
		}
		if (this.m_PitcherInfo.m_WinPitcher == pitcher.m_AIPlayerData)
		{
			return;
		}
		// Applies the same win and hold rules as PitcherStateCheckOutCount, but without the
		// all-star league exception.
		if (startPitcher == pitcher)
		{
			if (leadScore > 0 && pitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 15)
			{
				this.SetWinPitcher(pitcher);
			}
		}
		else if (pitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 1 && leadScore > 0)
		{
			if (this.m_PitcherInfo.m_WinPitcher == null)
			{
				this.SetWinPitcher(pitcher);
			}
			else if (this.m_PitcherInfo.m_WinPitcher.GetPlayerCardInfo().GetTeamID() != pitcher.m_AIPlayerData.GetPlayerCardInfo().GetTeamID())
			{
				this.SetWinPitcher(pitcher);
			}
			else if (pitcher.m_AIPlayerData.m_HoldConditionOutCount > 0 && pitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= pitcher.m_AIPlayerData.m_HoldConditionOutCount && this.m_PitcherInfo.m_HoldPitcher.IndexOf(pitcher.m_AIPlayerData) == -1)
			{
				this.m_PitcherInfo.m_HoldPitcher.Add(pitcher.m_AIPlayerData);
			}
		}
	}

	/// <summary>
	/// A null pitcher changes nothing. An existing loser is kept unless the new pitcher is from a
	/// different team, so repeated go-ahead runs against one team leave the first charged pitcher
	/// as the loser.
	/// </summary>
	public void SetLosePitcher(AIPlayer runPitcher)
	{
		if (runPitcher == null)
		{
			return;
		}
		if (this.m_PitcherInfo.m_LosePitcher == null)
		{
			this.m_PitcherInfo.m_LosePitcher = runPitcher.m_AIPlayerData;
			Debug.LogError(string.Format("losepitcher :{0}", runPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTeamID()));
		}
		else if (this.m_PitcherInfo.m_LosePitcher.GetPlayerCardInfo().GetTeamID() != runPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTeamID())
		{
			this.m_PitcherInfo.m_LosePitcher = runPitcher.m_AIPlayerData;
			Debug.LogError(string.Format("losepitcher :{0}", runPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTeamID()));
		}
	}

	/// <summary>
	/// Overwrites the win pitcher unconditionally. Callers perform the eligibility checks.
	/// </summary>
	public void SetWinPitcher(AIPlayer runPitcher)
	{
		this.m_PitcherInfo.m_WinPitcher = runPitcher.m_AIPlayerData;
		Debug.LogError(string.Format("winpitcher :{0}", runPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCardID()));
	}

	public void InitializeJudgeMotion(PLAYER_MOTION_TYPE ePMType)
	{
		this.m_JudgeManager.JudgeMotionforAll(ePMType);
	}

	public void ActiveNameCard(bool bActive)
	{
		this.m_AttackTeam.ActiveNameCard(bActive);
		this.m_DefenseTeam.ActiveNameCard(bActive);
	}

	public void ClearAttrText()
	{
		// Each side clears its own kind of attribute text: attack text for the batting team,
		// defense text for the fielding team.
		this.m_AttackTeam.ClearAttrText2Attack();
		this.m_DefenseTeam.ClearAttrText2Defense();
	}

	public void RepositionHomeJudge()
	{
		this.m_JudgeManager.RepositionHomeJudge();
	}

	public void ActiveHomeInCamera(AIPlayer aiPlayer)
	{
		this.m_HDLSceneManager.ActiveHomeInCamera(aiPlayer);
	}

	public void CheckActiveBroadCastCamera(AIPlayer aiPlayer)
	{
		this.m_HDLSceneManager.CheckActiveBroadCastCamera(aiPlayer);
	}

	public void CheckHoldCondition(int homeTeamScore, int awayTeamScore)
	{
		// Stores the hold threshold on the current pitcher. A value of 0 means the pitcher has no
		// hold chance.
		this.GetPitcher().m_AIPlayerData.m_HoldConditionOutCount = this.GetHoldConditionOutCount(homeTeamScore, awayTeamScore);
	}

	/// <summary>
	/// The lead is the fielding side's: home minus away in the top, away minus home in the bottom.
	/// When runners plus two more batters could match the lead, one out is enough. Otherwise a lead
	/// of up to 3 needs 3 outs, a larger lead needs 9, and no lead returns 0. For example, a lead
	/// of 3 with no runners gives 2 &lt; 3, so 3 outs, while one runner on gives 3 &gt;= 3, so 1
	/// out.
	/// </summary>
	public int GetHoldConditionOutCount(int homeTeamScore, int awayTeamScore)
	{
		int leadScore = 0;
		switch (this.m_HDLSceneManager.m_InningType)
		{
		case INNING_TYPE.eIT_BOTTOM:
			leadScore = awayTeamScore - homeTeamScore;
			break;
		case INNING_TYPE.eIT_TOP:
			leadScore = homeTeamScore - awayTeamScore;
			break;
		}
		if (leadScore > 0)
		{
			if (this.m_BaseRunnerManager.GetBaseRunnerCount() + 2 >= leadScore)
			{
				return 1;
			}
			if (leadScore <= 3)
			{
				return 3;
			}
			return 9;
		}
		return 0;
	}
}
