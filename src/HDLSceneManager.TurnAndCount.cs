/*
 * Runs the turn-by-turn flow of a baseball match scene and keeps the ball, strike, out, inning and
 * score counters in step with m_MainUI. ApplyGameData copies runners, on-base pitchers and
 * box-score figures from m_CurSimulationManager into m_AIPlayerManager. StartTurn resets counts,
 * reinitialises the AI turn, then either hands off to PlayToTBC, ends the game, runs
 * substitutions, or calls PlayerAdmission. StartScene first checks for a saved hit ball for the
 * current game mode; if one exists, a popup defers to PlayInGameHitBallTempData. Index 0 of the
 * team arrays pairs with the away score and index 1 with the home score.
 */
using System;
using UnityEngine;

public partial class HDLSceneManager : MonoBehaviourExtend, INetwork
{
	/// <summary>
	/// Bases are indexed 0..2 for first to third, and each maps to the matching 1ST/2ST/3ST runner
	/// role.
	/// </summary>
	private void ApplyGameData()
	{
		// If a runner is present but AddRunner refuses it, the simulation's runner is cleared.
		// This keeps the two managers from disagreeing about who is on base.
		if (this.m_CurSimulationManager.m_BaseRunner[0].m_Runner != null && !this.m_AIPlayerManager.AddRunner(this.m_CurSimulationManager.m_BaseRunner[0].m_Runner.GetPlayerCardInfo().GetCardID(), AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER))
		{
			this.m_CurSimulationManager.m_BaseRunner[0].m_Runner = null;
		}
		if (this.m_CurSimulationManager.m_BaseRunner[1].m_Runner != null && !this.m_AIPlayerManager.AddRunner(this.m_CurSimulationManager.m_BaseRunner[1].m_Runner.GetPlayerCardInfo().GetCardID(), AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER))
		{
			this.m_CurSimulationManager.m_BaseRunner[1].m_Runner = null;
		}
		if (this.m_CurSimulationManager.m_BaseRunner[2].m_Runner != null && !this.m_AIPlayerManager.AddRunner(this.m_CurSimulationManager.m_BaseRunner[2].m_Runner.GetPlayerCardInfo().GetCardID(), AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER))
		{
			this.m_CurSimulationManager.m_BaseRunner[2].m_Runner = null;
		}
		AIPlayer aiplayer = null;
		// The on-base pitcher is resolved on the defending side: team 1 in the top half and team 0
		// in the bottom. Only roles that AddRunner accepted return a player here.
		if (this.m_InningType == INNING_TYPE.eIT_TOP)
		{
			aiplayer = this.m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
			if (aiplayer != null)
			{
				aiplayer.m_OnBasePitcher = this.m_AIPlayerManager.m_TeamManager[1].GetPlayer(this.m_CurSimulationManager.m_BaseRunner[0].m_OnBasePitcher.GetPlayerCardInfo().GetCardID());
			}
			aiplayer = this.m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
			if (aiplayer != null)
			{
				aiplayer.m_OnBasePitcher = this.m_AIPlayerManager.m_TeamManager[1].GetPlayer(this.m_CurSimulationManager.m_BaseRunner[1].m_OnBasePitcher.GetPlayerCardInfo().GetCardID());
			}
			aiplayer = this.m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
			if (aiplayer != null)
			{
				aiplayer.m_OnBasePitcher = this.m_AIPlayerManager.m_TeamManager[1].GetPlayer(this.m_CurSimulationManager.m_BaseRunner[2].m_OnBasePitcher.GetPlayerCardInfo().GetCardID());
			}
		}
		else
		{
			aiplayer = this.m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
			if (aiplayer != null)
			{
				aiplayer.m_OnBasePitcher = this.m_AIPlayerManager.m_TeamManager[0].GetPlayer(this.m_CurSimulationManager.m_BaseRunner[0].m_OnBasePitcher.GetPlayerCardInfo().GetCardID());
			}
			aiplayer = this.m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
			if (aiplayer != null)
			{
				aiplayer.m_OnBasePitcher = this.m_AIPlayerManager.m_TeamManager[0].GetPlayer(this.m_CurSimulationManager.m_BaseRunner[1].m_OnBasePitcher.GetPlayerCardInfo().GetCardID());
			}
			aiplayer = this.m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
			if (aiplayer != null)
			{
				aiplayer.m_OnBasePitcher = this.m_AIPlayerManager.m_TeamManager[0].GetPlayer(this.m_CurSimulationManager.m_BaseRunner[2].m_OnBasePitcher.GetPlayerCardInfo().GetCardID());
			}
		}
		// Copies zero-based innings 0..m_Inning-1. For example, m_Inning 3 copies indices 0, 1 and
		// 2. Runs come from this scene's own point fields rather than from the simulation.
		for (int i = 0; i < this.m_CurSimulationManager.m_Inning; i++)
		{
			this.m_AIPlayerManager.m_TeamManager[1].SetInningScore(i, this.m_CurSimulationManager.m_Team[1].GetInningScore(i));
		}
		this.m_AIPlayerManager.m_TeamManager[1].SetHit(this.m_CurSimulationManager.m_Team[1].m_HCount);
		this.m_AIPlayerManager.m_TeamManager[1].SetBall(this.m_CurSimulationManager.m_Team[1].m_BBCount);
		this.m_AIPlayerManager.m_TeamManager[1].SetRun(this.m_HomeTeamPoint);
		for (int j = 0; j < this.m_CurSimulationManager.m_Inning; j++)
		{
			this.m_AIPlayerManager.m_TeamManager[0].SetInningScore(j, this.m_CurSimulationManager.m_Team[0].GetInningScore(j));
		}
		this.m_AIPlayerManager.m_TeamManager[0].SetHit(this.m_CurSimulationManager.m_Team[0].m_HCount);
		this.m_AIPlayerManager.m_TeamManager[0].SetBall(this.m_CurSimulationManager.m_Team[0].m_BBCount);
		this.m_AIPlayerManager.m_TeamManager[0].SetRun(this.m_AwayTeamPoint);
	}

	public void ShowMinimapGroup(bool bShow)
	{
		this.m_Minimap.ShowMinimapGroup(bShow);
	}

	public void SetPlayGame()
	{
		// The inning type is passed as an int, so the top half and the bottom half select
		// different team panels.
		this.m_MainUI.SetTeamActive((int)this.m_InningType);
		this.m_MainUI.SetBallCount(this.m_BallCount);
		this.m_MainUI.SetStrikeCount(this.m_StrikeCount);
		this.m_MainUI.SetOutCount(this.m_OutCount);
	}

	/// <summary>
	/// Admission runs as a chain. The defending pitcher's admission plays once per side, tracked by
	/// the m_HomePitcherChange and m_AwayPitcherChange flags. It is skipped when the scene state is
	/// 24. After that, the batter admission plays only when the next lineup slot differs from the
	/// last one admitted. Otherwise the method goes straight to OnCallBackBatterAdmission.
	/// </summary>
	public void PlayerAdmission()
	{
		switch (this.m_InningType)
		{
		case INNING_TYPE.eIT_TOP:
			// The flag is set before StartPitcherAdmission. A later call in the same half then
			// falls through to the batter check instead of replaying the pitcher.
			if (!this.m_HomePitcherChange && this.m_HDLHitScene.m_SceneState.GetSceneState() != 24)
			{
				this.m_HomePitcherChange = true;
				this.m_HDLHitScene.StartPitcherAdmission();
			}
			else if (this.m_AwayBatterLineUp != this.m_AIPlayerManager.m_AttackTeam.GetBatterNextLineUP())
			{
				this.m_AwayBatterLineUp = this.m_AIPlayerManager.m_AttackTeam.GetBatterNextLineUP();
				this.m_HDLHitScene.StartBatterAdmission();
			}
			else
			{
				this.OnCallBackBatterAdmission();
			}
			break;
		case INNING_TYPE.eIT_BOTTOM:
			if (!this.m_AwayPitcherChange && this.m_HDLHitScene.m_SceneState.GetSceneState() != 24)
			{
				this.m_AwayPitcherChange = true;
				this.m_HDLHitScene.StartPitcherAdmission();
			}
			else if (this.m_HomeBatterLineUp != this.m_AIPlayerManager.m_AttackTeam.GetBatterNextLineUP())
			{
				this.m_HomeBatterLineUp = this.m_AIPlayerManager.m_AttackTeam.GetBatterNextLineUP();
				this.m_HDLHitScene.StartBatterAdmission();
			}
			else
			{
				this.OnCallBackBatterAdmission();
			}
			break;
		}
	}

	public void ActiveBroadCastMinimap(bool active)
	{
		this.m_Minimap.ActiveBroadCastMinimap(active);
	}

	public void ShowDefenceFormationList(bool active)
	{
		this.m_Minimap.ShowDefenceFormationList(active);
		// When the list opens, the entry for the defense team's current shift ID is selected. That
		// ID is cast directly to DEF_FORMATION.
		if (active)
		{
			this.m_Minimap.SelectDefenceFormationList((DEF_FORMATION)this.m_AIPlayerManager.m_DefenseTeam.GetDefenseShiftID());
		}
	}

	/// <summary>
	/// Motion completions of the PLAYER_MOTION2 kind are ignored by this manager.
	/// </summary>
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
	{
	}

	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
	{
		// The hit scene receives the completion before the AI player manager.
		this.m_HDLHitScene.OnMotionComplete(go, motion);
		this.m_AIPlayerManager.OnMotionComplete(go, motion);
	}

	/// <summary>
	/// Errors are caught and logged, not rethrown, so callers always see a normal return. The order
	/// of steps matters: counts are cleared only for a new batter, balls are destroyed, and
	/// InitializeTurn runs before the pitcher, hitter and catcher are read into the hit scene.
	/// </summary>
	public void StartTurn(bool bStartInning, bool bNextBatter)
	{
		if (HiveManager.IsCheetVersion())
		{
			GlobalData.GetLevelManager().ReportLogFile("START TURN");
		}
		try
		{
			if (bNextBatter)
			{
				this.ClearBallCount();
			}
			GlobalData.DestroyAllBall();
			this.m_AIPlayerManager.InitializeTurn(bStartInning);
			if (HiveManager.IsCheetVersion())
			{
				GlobalData.GetLevelManager().ReportLogFile("START TURN : AIPLAYERMANAGER INIT");
			}
			this.m_Minimap.UpdatePlayerInfo();
			this.m_HDLHitScene.m_PlayerPitcher = this.m_AIPlayerManager.GetPitcher();
			this.m_HDLHitScene.SetPitcherReleaseStatePos(this.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER);
			this.m_HDLHitScene.m_PlayerBatter = this.m_AIPlayerManager.GetHitter();
			this.m_HDLHitScene.m_PlayerCatcher = this.m_AIPlayerManager.GetCatcher();
			if (bStartInning)
			{
				// When a first inning starts and the simulation's lineup flag for the batting side
				// is false, the method hands off to OnCallBackGround and returns. No substitutions
				// or admission happen in that case.
				if (this.m_Inning == 1)
				{
					if (this.m_InningType == INNING_TYPE.eIT_TOP)
					{
						if (!this.m_CurSimulationManager.m_awayTeamLineUp)
						{
							this.m_HDLHitScene.OnCallBackGround();
							return;
						}
					}
					else if (this.m_InningType == INNING_TYPE.eIT_BOTTOM && !this.m_CurSimulationManager.m_homeTeamLineUp)
					{
						this.m_HDLHitScene.OnCallBackGround();
						return;
					}
				}
			}
			else if (this.m_Inning >= 9 && this.m_InningType == INNING_TYPE.eIT_BOTTOM && this.m_HomeTeamPoint > this.m_AwayTeamPoint)
			{
				// This is the walk-off case. It applies mid-inning, from inning 9 on, in the
				// bottom half, with the home side ahead. For example, inning 9, bottom, score 4–3
				// ends the game here.
				this.GameResult();
				return;
			}
			// In chance mode, the turn is passed to text broadcast unless the chance play was
			// cancelled or a runner is in scoring position. In attack mode, the current half is
			// stored first, because IsMyTeamAttack is asked right after.
			if (this.m_CurSimulationManager.m_Type == eGAME_PLAY_TYPE.eGPT_CHANCE)
			{
				if (!this.m_CurSimulationManager.m_ChancePlayCancel && !this.m_AIPlayerManager.m_BaseRunnerManager.IsScoringPosition())
				{
					this.PlayToTBC(false);
					return;
				}
			}
			else if (this.m_CurSimulationManager.m_Type == eGAME_PLAY_TYPE.eGPT_ATTACK && !this.m_CurSimulationManager.m_ChancePlayCancel)
			{
				this.m_CurSimulationManager.m_InningType = this.m_InningType;
				if (!this.m_CurSimulationManager.IsMyTeamAttack())
				{
					this.PlayToTBC(false);
					return;
				}
			}
			// When mode 2 starts an inning, inning and half are synced into the simulation, and
			// play always goes to PlayToTBC(true).
			if (GlobalData.g_eGameMode == 2 && bStartInning)
			{
				this.m_CurSimulationManager.m_Inning = this.m_Inning;
				this.m_CurSimulationManager.m_InningType = this.m_InningType;
				this.PlayToTBC(true);
			}
			else
			{
				// These flags hold what BatterChange and PitcherChange returned. PlayerAdmission
				// runs only when both are false. Which flag holds which result differs between
				// branches, but only their combination is used.
				bool flag = false;
				bool flag2 = false;
				if (this.m_InningType == INNING_TYPE.eIT_TOP)
				{
					// On this branch, BatterChange always runs and the position check runs at
					// inning start. PitcherChange runs only when IsDefencePlayByAI is true. The
					// other branch runs BatterChange only when IsOffencePlayByAI is true, and
					// always runs PitcherChange.
					if (GlobalData.IsMyHomeGround())
					{
						flag = this.BatterChange();
						if (bStartInning)
						{
							this.MyTeamDefencePositionCheck();
						}
						if (this.IsDefencePlayByAI())
						{
							// An NL team whose ninth lineup slot (index 8) is not a pitcher is
							// forced to change pitcher before PitcherChange is evaluated.
							if (this.m_CurSimulationManager.m_Team[1].m_eLeague == TEAM_LEAGUE.NL && !this.m_CurSimulationManager.m_Team[1].m_BatterLineup[8].GetPlayerCardBaseInfo().IsPitcher())
							{
								this.m_CurSimulationManager.ForceChangePitcher(1);
							}
							flag2 = this.PitcherChange();
						}
					}
					else
					{
						if (this.IsOffencePlayByAI())
						{
							flag2 = this.BatterChange();
						}
						flag = this.PitcherChange();
					}
				}
				else if (this.m_InningType == INNING_TYPE.eIT_BOTTOM)
				{
					if (GlobalData.IsMyHomeGround())
					{
						if (this.IsOffencePlayByAI())
						{
							flag2 = this.BatterChange();
						}
						flag = this.PitcherChange();
					}
					else
					{
						flag = this.BatterChange();
						if (bStartInning)
						{
							this.MyTeamDefencePositionCheck();
						}
						if (this.IsDefencePlayByAI())
						{
							// This league test reads team 1, while the lineup check and the forced
							// change apply to team 0.
							if (this.m_CurSimulationManager.m_Team[1].m_eLeague == TEAM_LEAGUE.NL && !this.m_CurSimulationManager.m_Team[0].m_BatterLineup[8].GetPlayerCardBaseInfo().IsPitcher())
							{
								this.m_CurSimulationManager.ForceChangePitcher(0);
							}
							flag2 = this.PitcherChange();
						}
					}
				}
				if (!flag && !flag2)
				{
					this.PlayerAdmission();
				}
			}
		}
		catch (Exception ex)
		{
			// The exception text is written to the level manager's log file.
			GlobalData.GetLevelManager().ReportLogFile("HDLSceneManager STARTTURN : " + ex.ToString());
		}
	}

	/// <summary>
	/// Returns the defense team's PitcherChangeCheck result. A false result opens the notice popup
	/// and the forced-change popup, unless bForce is true. With bForce true, only the bool is
	/// returned.
	/// </summary>
	public bool MyTeamPitcherChangeCheck(bool bForce = false)
	{
		if (!this.m_AIPlayerManager.m_DefenseTeam.PitcherChangeCheck())
		{
			if (!bForce)
			{
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, BCommonStringTBL.GetStringG(1093001U), false, null, null, string.Empty));
				this.m_MainUI.ShowForceChangePlayerPopUp();
			}
			return false;
		}
		return true;
	}

	public void MyTeamDefencePositionCheck()
	{
		// While a tutorial is active, the position check and its popup are skipped entirely.
		if (Singlton<TutoManager>.I.GetActive())
		{
			return;
		}
		if (!this.m_AIPlayerManager.m_DefenseTeam.MyTeamDefencePositionCheck())
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, BCommonStringTBL.GetStringG(1093003U), false, null, null, string.Empty));
		}
	}

	public void DestroyHDBall()
	{
		if (this.m_HDLHitScene.m_HDBall != null)
		{
			UnityEngine.Object.Destroy(this.m_HDLHitScene.m_HDBall);
			// The reference is nulled after Destroy, so a second call does nothing.
			this.m_HDLHitScene.m_HDBall = null;
		}
	}

	/// <summary>
	/// This is the OK callback of StartScene's popup, and its GameObject argument is not used. It
	/// enters the scene state for the play type, then recreates the ball from the current mode's
	/// saved slot. Finally it resets the flags that StartScene and the runner logic check.
	/// </summary>
	public void PlayInGameHitBallTempData(GameObject go)
	{
		switch (this.m_PlayType)
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			this.m_HDLHitScene.OnEnterStealBase();
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
		{
			this.m_HDLHitScene.OnEnterPrepare();
			// The global game manager is cast back to HDLSceneManager instead of calling through
			// this.
			HDLSceneManager hdlsceneManager = (HDLSceneManager)GlobalData.GetGameManager();
			hdlsceneManager.ShowDefenceFormationList(false);
			break;
		}
		case PLAY_SCENE_TYPE.ePST_WITNESS:
			this.m_HDLHitScene.OnEnterPrepare();
			break;
		}
		switch (GlobalData.g_eGameMode)
		{
		case 0:
			this.m_HDLHitScene.CreateHitBall(this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_HitPos, this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_LHValue, this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_LRValue, this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_HitForce, 0f);
			// Clearing m_IsExist stops StartScene from offering the same saved ball again.
			this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_IsExist = false;
			break;
		case 1:
			this.m_HDLHitScene.CreateHitBall(this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData.m_HitPos, this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData.m_LHValue, this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData.m_LRValue, this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData.m_HitForce, 0f);
			this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData.m_IsExist = false;
			break;
		case 2:
			this.m_HDLHitScene.CreateHitBall(this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData_Battle.m_HitPos, this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData_Battle.m_LHValue, this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData_Battle.m_LRValue, this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData_Battle.m_HitForce, 0f);
			this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData_Battle.m_IsExist = false;
			break;
		}
		this.m_HDLHitScene.m_SceneState.OnExitThrow();
		this.m_AIPlayerManager.m_BaseRunnerManager.m_isCalc = false;
		// Resetting the popup flag lets the next StartScene call pass its early return.
		this.m_bIsInGameTempBallPopupActive = false;
	}

	public void StartScene()
	{
		// At three or more strikes, the mode-1 slot is marked as existing whatever the current
		// game mode is. If all three hit values are zero, fixed defaults are filled in. In mode 1
		// this makes the popup path below always fire.
		if (this.m_StrikeCount >= 3)
		{
			this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData.m_IsExist = true;
			if (this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData.m_LHValue == 0f && this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData.m_LRValue == 0f && this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData.m_HitForce == 0f)
			{
				this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData.m_LHValue = 48f;
				this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData.m_LRValue = 48f;
				this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData.m_HitForce = 125f;
			}
		}
		// While a replay popup is open, StartScene returns immediately. When the current mode's
		// slot has a saved ball, the method sets the flag and writes the values to that mode's DB
		// store. It then opens a popup whose OK calls PlayInGameHitBallTempData and returns
		// without the normal start.
		if (!this.m_bIsInGameTempBallPopupActive)
		{
			switch (GlobalData.g_eGameMode)
			{
			case 0:
				if (this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_IsExist)
				{
					this.m_bIsInGameTempBallPopupActive = true;
					this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempDataDB_MatchDay.WriteData(this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_HitPos, this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_LHValue, this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_LRValue, this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_HitForce, true);
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567U), BCommonStringTBL.GetStringG(1170324U), false, new UIEventListener.VoidDelegate(this.PlayInGameHitBallTempData), null, string.Empty));
					return;
				}
				break;
			case 1:
				if (this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData.m_IsExist)
				{
					this.m_bIsInGameTempBallPopupActive = true;
					this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempDataDB.WriteData(this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData.m_HitPos, this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData.m_LHValue, this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData.m_LRValue, this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData.m_HitForce, true);
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567U), BCommonStringTBL.GetStringG(1170324U), false, new UIEventListener.VoidDelegate(this.PlayInGameHitBallTempData), null, string.Empty));
					return;
				}
				break;
			case 2:
				if (this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData_Battle.m_IsExist)
				{
					this.m_bIsInGameTempBallPopupActive = true;
					this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempDataDB_Battle.WriteData(this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData_Battle.m_HitPos, this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData_Battle.m_LHValue, this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData_Battle.m_LRValue, this.m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData_Battle.m_HitForce, true);
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567U), BCommonStringTBL.GetStringG(1170324U), false, new UIEventListener.VoidDelegate(this.PlayInGameHitBallTempData), null, string.Empty));
					return;
				}
				break;
			}
		}
		else
		{
			return;
		}
		// The normal start is reached only when no popup is active and no saved ball is pending
		// for the current mode.
		this.m_MainUI.GetPlayUI().SetAutoPlayToggleString(7000723U);
		switch (this.m_PlayType)
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			this.m_HDLHitScene.StartStealBase();
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
		case PLAY_SCENE_TYPE.ePST_WITNESS:
			this.m_HDLHitScene.StartPrepare();
			break;
		}
		// These per-pitch resets run after the scene state has started. SaveOnGameData is called
		// here without setting m_bSkipSave.
		this.DestroyHDBall();
		this.m_AIPlayerManager.InitializeETCStatus();
		this.SaveOnGameData();
		this.m_AIPlayerManager.m_BaseRunnerManager.m_isCalc = false;
		this.m_HDLHitScene.ResetStickPressed();
		this.m_HDLSceneFlagData.ResetBallbyBallFlag();
	}

	public void OnHitButton(AIPlayer aiPlayer)
	{
		// OnHit2 sets the AI ball status that picks the next state: foul, bunt out, or
		// user-control wait.
		this.m_AIPlayerManager.OnHit2(aiPlayer);
		if (this.m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS)
		{
			this.OnEnterFoulBall();
		}
		else if (this.m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_BUNT_OUT_STATUS)
		{
			this.OnEnterBuntOut();
		}
		else
		{
			this.OnEnterUserControlWait();
		}
		this.AddMinimapPlayer(aiPlayer);
		// The batter-runner records the pitcher current at contact, as ApplyGameData does for
		// restored runners.
		aiPlayer.m_OnBasePitcher = this.m_AIPlayerManager.GetPitcher();
	}

	public void AddMinimapPlayer(AIPlayer aiPlayer)
	{
		this.m_Minimap.AddPlayer(aiPlayer);
	}

	public void SetStealSign(AIATK_PLAYER_ROLE baseRole)
	{
		this.m_Minimap.SetStealSign(baseRole);
	}

	public void StartCalcOut()
	{
		this.m_HDLHitScene.StartCalcOut();
	}

	/// <summary>
	/// An inning change resets both the AI and scene state and clears the auto-tracking start
	/// position. It also refreshes inning and team UI, then saves and sets m_bSkipSave. Without an
	/// inning change, only the hit scene's turn-end state starts.
	/// </summary>
	public void StartEndTurn(bool bChangeInning)
	{
		if (bChangeInning)
		{
			this.m_AIPlayerManager.StartChangeInning();
			this.m_HDLHitScene.StartChangeInning();
			this.m_HDLHitScene.m_AutoTrackingStartPos = Vector3.zero;
			this.m_MainUI.SetInningText(this.m_Inning, (int)this.m_InningType);
			this.m_MainUI.SetTeamActive((int)this.m_InningType);
			this.SaveOnGameData();
			this.m_bSkipSave = true;
		}
		else
		{
			this.m_HDLHitScene.StartTurnEnd();
		}
	}

	public void GameResult()
	{
		// Both AI players and the scene go through the same change-inning step before the result
		// scene starts.
		this.m_AIPlayerManager.StartChangeInning();
		this.m_HDLHitScene.StartGameResult();
	}

	/// <summary>
	/// The result board's end button: the same hand-off to the mode's result scene as at the end
	/// of a text broadcast.
	/// </summary>
	public void GoGameEnd()
	{
		this.m_TBCManager.GoGameEnd();
	}

	public void RemoveFromMinimap(AIPlayer aiPlayer)
	{
		this.m_Minimap.DeletePlayer(aiPlayer);
	}

	/// <summary>
	/// The top half flips to bottom with no count change. The bottom half flips to the next
	/// inning's top, for example from bottom 3 to top 4. The half is updated before IncInningCount,
	/// so the UI receives the new half.
	/// </summary>
	public void AddInnigCount()
	{
		if (this.m_InningType == INNING_TYPE.eIT_TOP)
		{
			this.m_InningType = INNING_TYPE.eIT_BOTTOM;
		}
		else
		{
			this.m_InningType = INNING_TYPE.eIT_TOP;
			this.IncInningCount();
		}
	}

	public void AddOutCount(bool isStrikeOut)
	{
		this.IncOutCount();
		// No out banner is shown here for a strikeout. For other outs, the plain OUT banner is
		// shown.
		if (!isStrikeOut)
		{
			this.ShowOutUI(false);
		}
	}

	public void ShowOutUI(bool isStrikeOut)
	{
		// The strikeout banner and hidden pitcher zone apply when the home-ground flag is true in
		// the top half, or false in the bottom half. All other cases show the plain OUT banner.
		if (isStrikeOut)
		{
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_STRIKEOUT);
			HDLSceneManager hdlsceneManager = (HDLSceneManager)GlobalData.GetGameManager();
			if (GlobalData.IsMyHomeGround())
			{
				if (hdlsceneManager.m_InningType == INNING_TYPE.eIT_TOP)
				{
					this.m_HDLHitScene.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_STRIKE_OUT, false);
					hdlsceneManager.m_MainUI.m_PlayUI.m_PitcherUI.m_PitcherZone.gameObject.SetActive(false);
				}
				else
				{
					this.m_HDLHitScene.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_OUT, false);
				}
			}
			else if (hdlsceneManager.m_InningType == INNING_TYPE.eIT_BOTTOM)
			{
				this.m_HDLHitScene.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_STRIKE_OUT, false);
				hdlsceneManager.m_MainUI.m_PlayUI.m_PitcherUI.m_PitcherZone.gameObject.SetActive(false);
			}
			else
			{
				this.m_HDLHitScene.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_OUT, false);
			}
		}
		else
		{
			this.m_HDLHitScene.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_OUT, false);
		}
	}

	public void ShowSafeUI()
	{
		this.m_HDLHitScene.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_SAFE, false);
	}

	public void ClearBallCount()
	{
		this.ResetBallCount();
		this.ResetStrikeCount();
	}

	public void ClearOutCount()
	{
		this.m_OutCount = 0;
		this.m_MainUI.SetOutCount(this.m_OutCount);
	}

	public int GetOutCount()
	{
		return this.m_OutCount;
	}

	private void ResetBallCount()
	{
		this.m_BallCount = 0;
		this.m_MainUI.SetBallCount(this.m_BallCount);
	}

	private void ResetStrikeCount()
	{
		this.m_StrikeCount = 0;
		this.m_MainUI.SetStrikeCount(this.m_StrikeCount);
	}

	private void IncOutCount()
	{
		// In the top half from inning 9 on with home ahead, the CROWD9 sound plays on every out
		// and replaces the third-out sounds. Otherwise the third out plays CROWD8 in the bottom
		// half or CROWD4 in the top half.
		this.m_OutCount++;
		if (this.m_InningType == INNING_TYPE.eIT_TOP && this.m_Inning >= 9 && this.m_HomeTeamPoint > this.m_AwayTeamPoint)
		{
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD9);
		}
		else if (this.m_OutCount >= 3)
		{
			if (this.m_InningType == INNING_TYPE.eIT_BOTTOM)
			{
				CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD8);
			}
			else
			{
				CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD4);
			}
		}
		this.m_MainUI.SetOutCount(this.m_OutCount);
		this.m_AIPlayerManager.GetPitcher().m_AIPlayerData.AddPitcherOut();
		this.m_AIPlayerManager.PitcherStateCheckOutCount();
		bool flag = false;
		// The flag is true when the current pitcher's team is the user's team. It feeds both the
		// OUTS record and the bullpen tally.
		flag = Singlton<LeagueHandsPlayDataManager>.I.IsMyTeamID((int)this.m_AIPlayerManager.GetPitcher().m_TeamManager.GetTeamID());
		// In witness play outside the editor, the out is not credited to the user's team.
		if (this.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS && !Application.isEditor)
		{
			flag = false;
		}
		Singlton<LeagueHandsPlayDataManager>.I.SetHandsPlayRecord(PLAYERCARD_RECORD.OUTS, 1, flag, false);
		if (flag)
		{
			uint[] array;
			this.m_AIPlayerManager.GetPitcher().m_TeamManager.GetSubPitcherIDList(out array);
			// Each sub-pitcher ID equal to the current pitcher adds one bullpen out. An ID listed
			// twice would add two.
			for (int i = 0; i < array.Length; i++)
			{
				if (this.m_AIPlayerManager.GetPitcher().GetCardID() == array[i])
				{
					Singlton<LeagueHandsPlayDataManager>.I.SetBullpenOuts(1);
				}
			}
		}
	}

	private void DecOutCount()
	{
		// There is no lower bound and no save here, unlike the strike and ball decrements.
		this.m_OutCount--;
		this.m_MainUI.SetOutCount(this.m_OutCount);
	}

	private void IncStrikeCount(bool bTool = true)
	{
		// In an ATTACK tutorial the strike is not counted. If the scenario index is in 11–13,
		// 28–33 or 39–41, it is reset to 10, 27 or 38 and NextScenario is called. Other tutorial
		// types and normal play add one strike.
		if (Singlton<TutoManager>.I.GetActive())
		{
			if (Singlton<TutoManager>.I.GetTutoType() == eTutoType.ATTACK)
			{
				if (Singlton<TutoManager>.I.GetSenarioIdx() == 11 || Singlton<TutoManager>.I.GetSenarioIdx() == 12 || Singlton<TutoManager>.I.GetSenarioIdx() == 13)
				{
					Singlton<TutoManager>.I.SetSenarioIdx(10);
					Singlton<TutoManager>.I.NextScenario();
				}
				else if (Singlton<TutoManager>.I.GetSenarioIdx() == 28 || Singlton<TutoManager>.I.GetSenarioIdx() == 29 || Singlton<TutoManager>.I.GetSenarioIdx() == 30 || Singlton<TutoManager>.I.GetSenarioIdx() == 31 || Singlton<TutoManager>.I.GetSenarioIdx() == 32 || Singlton<TutoManager>.I.GetSenarioIdx() == 33)
				{
					Singlton<TutoManager>.I.SetSenarioIdx(27);
					Singlton<TutoManager>.I.NextScenario();
				}
				else if (Singlton<TutoManager>.I.GetSenarioIdx() == 39 || Singlton<TutoManager>.I.GetSenarioIdx() == 40 || Singlton<TutoManager>.I.GetSenarioIdx() == 41)
				{
					Singlton<TutoManager>.I.SetSenarioIdx(38);
					Singlton<TutoManager>.I.NextScenario();
				}
			}
			else
			{
				this.m_StrikeCount++;
			}
		}
		else
		{
			this.m_StrikeCount++;
		}
		this.m_MainUI.SetStrikeCount(this.m_StrikeCount);
		// The save is skipped when the strike ends an inning or bTool is false. The UI is updated
		// in every case.
		if (!this.m_HDLHitScene.m_bStrikeOutInningChange && bTool)
		{
			this.SaveOnGameData();
			this.m_bSkipSave = true;
		}
	}

	private void DecStrikeCount()
	{
		this.m_StrikeCount--;
		this.m_MainUI.SetStrikeCount(this.m_StrikeCount);
		this.SaveOnGameData();
		this.m_bSkipSave = true;
	}

	private void IncBallCount(bool bTool = true)
	{
		this.m_BallCount++;
		this.m_MainUI.SetBallCount(this.m_BallCount);
		// Passing bTool false updates count and UI without saving.
		if (bTool)
		{
			this.SaveOnGameData();
			this.m_bSkipSave = true;
		}
	}

	private void DecBallCount()
	{
		this.m_BallCount--;
		this.m_MainUI.SetBallCount(this.m_BallCount);
		this.SaveOnGameData();
		this.m_bSkipSave = true;
	}

	private void IncHomeTeamPoint()
	{
		this.m_HomeTeamPoint++;
		this.m_MainUI.SetTeamPoint(1, this.m_HomeTeamPoint);
		// The run is credited to a zero-based inning index. For example, inning 1 maps to slot 0,
		// the same indexing ApplyGameData uses.
		this.m_AIPlayerManager.m_TeamManager[1].AddInningScore(this.m_Inning - 1);
		this.m_AIPlayerManager.PitcherStateCheckScore();
		// Only match-day mode (0) refreshes the match-day score record.
		if (GlobalData.g_eGameMode == 0)
		{
			this.UpdateMatchDayPoint(MATCHDAYRECORD.SCORE);
		}
	}

	private void IncAwayTeamPoint()
	{
		this.m_AwayTeamPoint++;
		this.m_MainUI.SetTeamPoint(0, this.m_AwayTeamPoint);
		this.m_AIPlayerManager.m_TeamManager[0].AddInningScore(this.m_Inning - 1);
		this.m_AIPlayerManager.PitcherStateCheckScore();
		if (GlobalData.g_eGameMode == 0)
		{
			this.UpdateMatchDayPoint(MATCHDAYRECORD.SCORE);
		}
	}

	public void UpdateMatchDayPoint(MATCHDAYRECORD eType)
	{
		this.m_MainUI.UpdateMatchDayPoint(eType);
	}

	private void IncInningCount()
	{
		this.m_Inning++;
		this.m_MainUI.SetInningText(this.m_Inning, (int)this.m_InningType);
	}

	private void DecInningCount()
	{
		this.m_Inning--;
		this.m_MainUI.SetInningText(this.m_Inning, (int)this.m_InningType);
	}

	/// <summary>
	/// Copies win, lose and winning-hit players into the simulation, clearing each slot whose
	/// source is null. The hold list is emptied and rebuilt with one new SimulPlayerInfo per hold
	/// pitcher, so entries from an earlier call never remain.
	/// </summary>
	public void PlayToTBCPitcherInfo()
	{
		if (this.m_AIPlayerManager.m_PitcherInfo.m_WinPitcher != null)
		{
			this.m_CurSimulationManager.m_winPitcher.SetPlayer(this.m_AIPlayerManager.m_PitcherInfo.m_WinPitcher);
		}
		else
		{
			this.m_CurSimulationManager.m_winPitcher.Clear();
		}
		if (this.m_AIPlayerManager.m_PitcherInfo.m_LosePitcher != null)
		{
			this.m_CurSimulationManager.m_losePitcher.SetPlayer(this.m_AIPlayerManager.m_PitcherInfo.m_LosePitcher);
		}
		else
		{
			this.m_CurSimulationManager.m_losePitcher.Clear();
		}
		if (this.m_AIPlayerManager.m_WinningHitBatter != null)
		{
			this.m_CurSimulationManager.m_winningHitBatter.SetPlayer(this.m_AIPlayerManager.m_WinningHitBatter.m_AIPlayerData);
		}
		else
		{
			this.m_CurSimulationManager.m_winningHitBatter.Clear();
		}
		this.m_CurSimulationManager.m_holdPitcher.Clear();
		for (int i = 0; i < this.m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Count; i++)
		{
			SimulPlayerInfo simulPlayerInfo = new SimulPlayerInfo();
			simulPlayerInfo.SetPlayer(this.m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher[i]);
			this.m_CurSimulationManager.m_holdPitcher.Add(simulPlayerInfo);
		}
	}
}
