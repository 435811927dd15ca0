using UnityEngine;
using System;


/// <summary>
/// 게임 씬에서 각종 처리를 하는 곳
/// </summary>
public partial class HDLSceneManager : MonoBehaviourExtend , INetwork
{
	/// <summary>
	/// active all next base run
	/// </summary>
	public void ActiveAllNextBaseRun()
	{
		// 파울타구 일때.. 루상 주자 스탑
		if (m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS) return;
		// Runners do not move while the ball is dead with an advance type already set, or once the
		// third out is made. Both checks come before the manager call, so OnEnterUserControlWait
		// is only entered when a runner actually started moving.
		if (m_AIPlayerManager.GetAIBallDeadAdvanceType() != AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_NONE) return;

		if (m_OutCount == 3) return;

		if (m_AIPlayerManager.ActiveAllNextBaseRun())
			OnEnterUserControlWait();
	}

	/// <summary>
	/// active all back base run
	/// </summary>
	public void ActiveAllBackBaseRun()
	{
		// 파울타구 일때.. 루상 주자 스탑
		if (m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS) return;
		if (m_AIPlayerManager.GetAIBallDeadAdvanceType() != AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_NONE) return;

		if (m_OutCount == 3) return;

		if (m_AIPlayerManager.ActiveAllBackBaseRun())
			OnEnterUserControlWait();
	}

	/// <summary>
	///  총 스틸 횟수 체크 
	/// </summary>
	/// <param name="aiBase">ai base.</param>
	public void SelectStealToggle(AI_BASE_RUNNING aiBase)
	{
		if (m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS) return;

		if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
		{
			GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission( eMissionValue.IS_CHECK_STEAL, 1 );
		}

		m_AIPlayerManager.SelectStealToggle(aiBase);
	}

	/// <summary>
	/// 주루코치가 있을 경우 스마트 오토 스틸
	/// </summary>
	/// <param name="bAIBunt">AI가 번트를 대는가?</param>
	public void ActiveSteal(bool bAIBunt)
	{
		// AI 타격일 경우에는 어떤 수단이든 뛰게 된다.
		if (Singlton<TutoManager>.I.GetActive() && Singlton<TutoManager>.I.GetTutoType() == eTutoType.DEFENCE && Singlton<TutoManager>.I.GetSenarioIdx() == 20) return;

		if (! IsOffencePlayByAI())
		{
			m_AIPlayerManager.m_BaseRunnerManager.ActiveSteal();
		}
		else
		{
			if (bAIBunt)
				m_AIPlayerManager.m_BaseRunnerManager.ActiveStealAIByBunt();
			else
				m_AIPlayerManager.m_BaseRunnerManager.ActiveStealAI();
		}
	}

	public void ActiveReadReturn()
	{
		m_AIPlayerManager.m_BaseRunnerManager.ActiveLeadReturn1();
	}

	/// <summary>
	/// The lead button steps the runners' lead level 0, 1, 2, 3 and round again; each level has its
	/// own pickoff constants. A new batter starts at 0. Returns the new level.
	/// </summary>
	public int OnLeadChangeBtn()
	{
		int nLevel = (m_AIPlayerManager.m_BaseRunnerManager.GetLeadLevel() + 1) % 4;
		m_AIPlayerManager.m_BaseRunnerManager.SetLeadLevel(nLevel);
		return nLevel;
	}

	/// <summary>
	/// IsRunningPlayer
	/// </summary>
	public bool IsRunningPlayer()
	{
		return m_AIPlayerManager.m_BaseRunnerManager.IsRunningPlayer();
	}

	/// <summary>
	/// IsUserControlTimeReset
	/// </summary>
	public bool IsUserControlTimeReset()
	{
		// A foul or a bunt out never lets the play timer reset.
		if (m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS || m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_BUNT_OUT_STATUS)
			return false;

		// These cameras show a play in progress. With three outs the timer stays. A live hit ball
		// forces the reset, and with no runner moving it does not.
		if (m_HDLHitScene.m_CameraManager.GetCurrCameraType() == eCameraType.eCT_BROADCASTCAMERA
			|| m_HDLHitScene.m_CameraManager.GetCurrCameraType() == eCameraType.eCT_HOMEIN_CAMERA1
			|| m_HDLHitScene.m_CameraManager.GetCurrCameraType() == eCameraType.eCT_HOMEIN_CAMERA2
			|| m_HDLHitScene.m_CameraManager.GetCurrCameraType() == eCameraType.eCT_SCORE_CAMERA
			|| m_HDLHitScene.m_CameraManager.GetCurrCameraType() == eCameraType.eCT_SCORE_CAMERA2
			|| m_HDLHitScene.m_CameraManager.GetCurrCameraTypeEx() == eCameraType.eCT_HIT_CAMERA)
		{
			if (GetOutCount() == 3)
				return false;

			if (GlobalData.GetSMHitBall() != null)
				return true;
			if (!IsRunningPlayer())
				return false;
		}

		return true;
	}

	/// <summary>
	/// 홈인하는 주자 수
	/// </summary>
	public int GetHomeInRunnerCount()
	{
		return m_AIPlayerManager.m_BaseRunnerManager.GetHomeInRunnerCount();
	}

	/// <summary>
	/// 스틸 던지기 상태
	/// </summary>
	/// <returns><c>true</c>, if steal throw state was ised, <c>false</c> otherwise.</returns>
	public bool IsStealThrowState(bool swing)
	{
		// A swing counts as a strike-zone pitch, so a steal is allowed whatever the pitch
		// location.
		bool bStrikeZone = m_HDLHitScene.IsBallInStrikeZone();
		if( swing == true )
		{
			bStrikeZone = true;//스윙은 존에 상관없이 도루 가능!
		}

		if (bStrikeZone)
		{	// Strike Zone
			// With two outs and two strikes, a strike ends the inning, so a steal throw is
			// pointless.
			if (GetStrikeCount() == 2 && GetOutCount() == 2)		// 아웃이 하나 남은 상태에서 스트라이크 2개까지
				return false;
		}
		else
		{	// Out Zone
			// With a 3-ball count, ball four forces runners, so a steal throw is skipped when the
			// base-on-balls steal state applies.
			if (GetBallCount() == 3 && m_AIPlayerManager.m_BaseRunnerManager.IsBaseOnBallsStealState())
				return false;
		}

		// 주자가 없을 경우
		if (!IsRunningPlayer())
			return false;

		return true;
	}

	public bool IsBuntOut()
	{
		// A two-strike bunt attempt is treated as a bunt out, as in a foul bunt with two strikes.
		if( m_StrikeCount == 2 && m_HDLHitScene.m_SceneState.CurHitterMode() == HDLS_HITTER_MODE.eHDLS_HM_BUNT )
			return true;
		return false;
	}

	public bool IsBunt()
	{
		if( m_HDLHitScene.m_SceneState.CurHitterMode() == HDLS_HITTER_MODE.eHDLS_HM_BUNT )
			return true;
		return false;
	}

	/// <summary>
	/// 볼 넷 안타
	/// </summary>
	public void SetBaseOnBalls()
	{
		AIPlayer hitter = m_AIPlayerManager.GetHitter();
		if (hitter != null)
		{
			hitter.ActivePersonalEquip(false);
			AddMinimapPlayer(hitter);
		}

		// The bottom-inning crowd sound plays for the home side batting, the other sound for the
		// away side.
		if( m_InningType == INNING_TYPE.eIT_BOTTOM )
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD7);
		else
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_PLAYERHIT_V14);

		m_AIPlayerManager.AdjustRunnerPosBaseOnBalls();

		// If the forced advance pushes a runner home, the score sequence runs. Otherwise the next
		// turn starts right away.
		if (GetHomeInRunnerCount() != 0) {
			m_HDLHitScene.StartScore();
		} else {
			StartTurn(false, true);
		}
	}

	/// <summary>
	/// 타자가 맞아서 출루될 경우
	/// </summary>
	public void SetDeadBall()
	{
		AIPlayer hitter = m_AIPlayerManager.GetHitter();
		if (hitter != null)
		{
			hitter.ActivePersonalEquip(false);
			AddMinimapPlayer(hitter);
		}

		// The result is recorded as hit-by-pitch, but the ball status is set to base on balls so
		// runners advance by the same forced-walk rule.
		m_AIPlayerManager.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_HITBYPITCH;
		m_AIPlayerManager.m_BattingInfo.m_Hitter.m_OnBasePitcher = m_AIPlayerManager.GetPitcher();

		m_AIPlayerManager.SetAIBallStatus(AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS);
		m_AIPlayerManager.AdjustRunnerPosBaseOnBalls();

		if (GetHomeInRunnerCount() != 0) {
			m_HDLHitScene.StartScore();
		} else {
			StartTurn(false, true);
		}
	}

	/// <summary>
	/// 게임씬을 타입을 설정하는 곳
	/// ActiveNormalStateType(false)로 호출될 경우는 NORMAL으로  바뀔 경우이다.
	/// </summary>
	/// <param name="type">Type.</param>
	public void SetPlayType(PLAY_SCENE_TYPE type)
	{
		m_PlayType = type;
		m_HDLHitScene.SetPlayType(type);
	}

	/// <summary>
	/// The attacking side is the AI's unless the user bats: when the user pitches, and in witness
	/// mode, where the AI plays both sides.
	/// </summary>
	public bool IsOffencePlayByAI()
	{
		return m_PlayType != PLAY_SCENE_TYPE.ePST_BATTER;
	}

	/// <summary>
	/// The fielding side is the AI's unless the user pitches.
	/// </summary>
	public bool IsDefencePlayByAI()
	{
		return m_PlayType != PLAY_SCENE_TYPE.ePST_PITCHER;
	}

	/// <summary>
	/// The away team bats in the top half, the home team in the bottom.
	/// </summary>
	public bool IsMyTeamAttack()
	{
		if (m_InningType == INNING_TYPE.eIT_TOP)
			return !GlobalData.IsMyHomeGround();

		return GlobalData.IsMyHomeGround();
	}

	/// <summary>
	/// Hand play turns into witness mode while the auto play toggle is on.
	/// </summary>
	public bool IsGotoWitnessMode()
	{
		return m_MainUI.GetPlayUI().IsAutoPlayToggle();
	}

	/// <summary>
	/// Witness mode goes back to hand play when the auto play toggle is turned off, or when the
	/// career mission pop-up asked for it. The request is used once, and the toggle is left off so
	/// the next pitch does not go back to witness mode.
	/// </summary>
	public bool IsBackToHandPlay()
	{
		if (m_bBackToHandPlay || !m_MainUI.GetPlayUI().IsAutoPlayToggle())
		{
			m_bBackToHandPlay = false;
			m_MainUI.GetPlayUI().SetWitnessToggleValue(false);
			return true;
		}

		return false;
	}

	public int GetWitnessModeCamera()
	{
		return m_btWitnessModeCamera;
	}

	public void OnHitActiveCamera()
	{
		m_HDLHitScene.OnHitActiveCamera();
	}

	public void OnActiveBatterCamera()
	{
		m_HDLHitScene.ActiveBatterCamera();
	}

	public void OnRunnerHoldActiveCamera(Vector3 targetPos)
	{
		m_HDLHitScene.OnHitActiveCamera();
		m_HDLHitScene.m_CameraManager.m_targetPos = targetPos;
		// The camera position is fixed so it stays on targetPos while the runner holds.
		SetCameraPositionFix(true);
		m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_RUNNER_HOLD, false, null);
	}

	/// <param name="batter">타석에 들어온 타자</param>
	public void DefaultDefenceFormation(AIPlayer batter)
	{
		// 이전 타자와 동일하면 별일 없어..
		if ((object)batter == (object)m_DefenceFormation.m_Batter) return;

		// 현재 타자를 갱신해 준다.
		m_DefenceFormation.m_Batter = batter;

		// 수비 시프트를 기본 포메이션으로 변경
		SetDefenceFormation(DEF_FORMATION.eMMDF_NORMAL);
	}

	/// <summary>
	/// camera Y position fix
	/// </summary>
	public void SetCameraPositionFix(bool bFix)
	{
		m_HDLHitScene.m_CameraManager.m_bPositionFix = bFix;
	}

	/// <summary>
	/// Builds the five ID arrays for one team after the team's players are set up for the current
	/// game mode. AL teams get one fewer substitute batter than other leagues, and AL also lists
	/// the starting pitcher separately in allPlayerList.
	/// </summary>
	private void BuildTeam(TEAM_TYPE teamType, int pitcherRot, out uint[] allPlayerList, out uint[] defencePlayerList, out uint[] batterList, out uint[] subBatterList, out uint[] subPitcherList, TEAM_LEAGUE eLeague)
	{
		allPlayerList = new uint[26];		// 전체 선수 ID 목록
		defencePlayerList = new uint[9];	// 수비 선수들의 ID 목록을 가지고 있다.
		batterList = new uint[Def.BATTER_LINE_UP + 1];			// 타순 갯수는 9명
		subPitcherList = new uint[Def.USED_PITCHER_SUBSTITUTION + 1];	// 대체 선수는 5명까지

		int batterSubCount = 0;
		// Under AL rules the designated hitter bats for the pitcher, so one less substitute batter
		// slot is sized here than for other leagues.
		if (eLeague == TEAM_LEAGUE.AL)				// 교체 선수는 지명 타자 15번까지 생각
			batterSubCount = Def.USED_BATTER_SUBSTITUTION;
		else
			batterSubCount = Def.USED_BATTER_SUBSTITUTION + 1;

		subBatterList = new uint[batterSubCount];					// 교체 선수는 6명

		int arrPosition = 0;

		// 팀 전력을 생성해 낸다.
		AISimulationTeam team = m_CurSimulationManager.m_Team[(int)teamType];

		if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE )
			team.TeamPlayerSetting_Network(pitcherRot, eLeague);
		else if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY )
			team.TeamPlayerSetting_MatchDay(pitcherRot, eLeague);
		else 
			team.TeamPlayerSetting(pitcherRot, eLeague);

		// Regist Batter Order
		for (int i = 0; i <= Def.BATTER_LINE_UP; i++)
		{
			// allPlayerList is filled in a fixed order: the full batting lineup, then the starting
			// pitcher unless the league is NL, then substitute batters, then substitute pitchers.
			// Entries with card ID 0 are skipped, so the tail of the 26-slot array stays 0 when
			// slots are empty.
			allPlayerList[arrPosition++] = team.m_BatterLineup[i].GetPlayerCardInfo().GetCardID();
		}

		// 투수가 선수목록에 포함되지 않으므로...
		if (eLeague != TEAM_LEAGUE.NL)
		{
			allPlayerList[arrPosition++] = team.m_Pitcher.GetPlayerCardInfo().GetCardID();
		}

		for (int i = 0; i < batterSubCount; i++)
		{
			if (team.m_BatterSub[i].GetPlayerCardInfo().GetCardID() > 0)
				allPlayerList[arrPosition++] = team.m_BatterSub[i].GetPlayerCardInfo().GetCardID();
		}

		for (int i = 0; i <= Def.USED_PITCHER_SUBSTITUTION; i++)
		{
			// 존재하고 ~~
			if (team.m_PitcherSub[i].GetPlayerCardInfo().GetCardID() > 0)
				allPlayerList[arrPosition++] = team.m_PitcherSub[i].GetPlayerCardInfo().GetCardID();
		}

		// 투수
		defencePlayerList[(int)AIPLAYER_ROLE.eAPR_P] = team.m_Pitcher.GetPlayerCardInfo().GetCardID();
		// 타자
		for (int i = 0; i <= Def.BATTER_LINE_UP; i++)
		{
			batterList[i] = team.m_BatterLineup[i].GetPlayerCardInfo().GetCardID();

			// A lineup player whose defensive position maps to no role, such as a designated
			// hitter, gets no slot in defencePlayerList. The pitcher slot is filled before this
			// loop, so a lineup entry mapped to the pitcher role would overwrite it.
			AIPLAYER_ROLE aiPlayerRole = Utility.ConvertAIPlayerRole((BPLAYER_DEF_POSITION)team.m_BatterLineup[i].GetPlayerCardInfo().GetCurrGameDefensePosition());

			if( aiPlayerRole != AIPLAYER_ROLE.eAPR_NONE )
			{
				defencePlayerList[(int)aiPlayerRole] = team.m_BatterLineup[i].GetPlayerCardInfo().GetCardID();
			}
		}

		// 교체 선수
		for (int i = 0; i < batterSubCount; i++)
		{
			// Empty substitute slots (card ID 0) are skipped, so the matching entries of
			// subBatterList and subPitcherList stay 0 and keep their index.
			if (team.m_BatterSub[i].GetPlayerCardInfo().GetCardID() > 0)
				subBatterList[i] = team.m_BatterSub[i].GetPlayerCardInfo().GetCardID();
		}

		// 교체 투수
		for (int i = 0; i <= Def.USED_PITCHER_SUBSTITUTION; i++)
		{
			if (team.m_PitcherSub[i].GetPlayerCardInfo().GetCardID() > 0)
				subPitcherList[i] = team.m_PitcherSub[i].GetPlayerCardInfo().GetCardID();
		}
	}

	// Build
	private void BuildTeamSuccessionGame(TEAM_TYPE teamType, int pitcherRot, out uint[] allPlayerList, out uint[] defencePlayerList, out uint[] batterList, out uint[] subBatterList, out uint[] subPitcherList)
	{
		int arrPosition = 0;

		allPlayerList = new uint[26];		// 전체 선수 ID 목록

		defencePlayerList = new uint[9];	// 수비 선수들의 ID 목록을 가지고 있다.
		batterList = new uint[Def.BATTER_LINE_UP + 1];			// 타순 갯수는 9명
		subPitcherList = new uint[Def.USED_PITCHER_SUBSTITUTION + 1];	// 대체 선수는 5명까지

		int batterSubCount = 0;
		// In this version the league test is reversed from BuildTeam: NL gets the extra slot and
		// every other league gets the base count.
		if (m_CurSimulationManager.m_eLeague == TEAM_LEAGUE.NL)
			batterSubCount = Def.USED_BATTER_SUBSTITUTION + 1;
		else
			batterSubCount = Def.USED_BATTER_SUBSTITUTION;

		subBatterList = new uint[batterSubCount];				// 교체 선수는 6명

		// 타자
		for (int i = 0; i <= Def.BATTER_LINE_UP; i++)
		{
			batterList[i] = m_CurSimulationManager.m_Team[(int)teamType].m_BatterLineup[i].GetPlayerCardInfo().GetCardID();

			AIPLAYER_ROLE aiPlayerRole = Utility.ConvertAIPlayerRole((BPLAYER_DEF_POSITION)m_CurSimulationManager.m_Team[(int)teamType].m_BatterLineup[i].GetPlayerCardInfo().GetCurrGameDefensePosition());

			if (aiPlayerRole != AIPLAYER_ROLE.eAPR_NONE)
			{
				defencePlayerList[(int)aiPlayerRole] = batterList[i];
			}
		}

		// 투수
		defencePlayerList[(int)AIPLAYER_ROLE.eAPR_P] = m_CurSimulationManager.m_Team[(int)teamType].m_Pitcher.GetPlayerCardInfo().GetCardID();

		// Regist Batter Order
		for (int i = 0; i <= Def.BATTER_LINE_UP; i++)
		{
			allPlayerList[arrPosition++] = m_CurSimulationManager.m_Team[(int)teamType].m_BatterLineup[i].GetPlayerCardInfo().GetCardID();
		}
		// 투수가 선수목록에 포함되지 않으므로...
		if (m_CurSimulationManager.m_eLeague != TEAM_LEAGUE.NL)
		{
			allPlayerList[arrPosition++] = m_CurSimulationManager.m_Team[(int)teamType].m_Pitcher.GetPlayerCardInfo().GetCardID();
		}

		for (int i = 0; i < batterSubCount; i++)
		{
			allPlayerList[arrPosition++] = m_CurSimulationManager.m_Team[(int)teamType].m_BatterSub[i].GetPlayerCardInfo().GetCardID();
			subBatterList[i] = m_CurSimulationManager.m_Team[(int)teamType].m_BatterSub[i].GetPlayerCardInfo().GetCardID();
		}

		// 교체 투수
		for (int i = 0; i <= Def.USED_PITCHER_SUBSTITUTION; i++)
		{
			allPlayerList[arrPosition++] = m_CurSimulationManager.m_Team[(int)teamType].m_PitcherSub[i].GetPlayerCardInfo().GetCardID();
			subPitcherList[i] = m_CurSimulationManager.m_Team[(int)teamType].m_PitcherSub[i].GetPlayerCardInfo().GetCardID();
		}
	}

	// 더러운 정도를 관리하는 친구를 초기화한다.
	// 스테디움의 DomePark의 활성은 StadiumBGManager에서 관리
	private void InitializeDirtyManager(BCommonGround ground)
	{
		// Sets the dome state before the daylight check, which may depend on whether the stadium
		// is a dome.
		SetDomeStadium( ground.m_Dome != 0 ? true : false );

		CheckAndChangeDayLight();
	}

	private void InitializeBGManager(BTeam homeTeam, uint homeUniform, BTeam awayTeam, uint awayUniform)
	{
		m_StadiumBGManager = gameObject.GetComponent<StadiumBGManager>();
		m_StadiumBGManager.Initialize();

		// An all-star game uses fixed dugout IDs chosen by which side is home, instead of the
		// teams' uniforms.
		if (LeagueManager.LeagueInfo.IsAllStarGame())
		{
			if (Singlton<AllStarManager>.I.bALHome)
			{
				m_StadiumBGManager.ApplyDugOut(TEAM_TYPE.eTM_HOME, 1001);
				m_StadiumBGManager.ApplyDugOut(TEAM_TYPE.eTM_AWAY, 1004);
			}
			else
			{
				m_StadiumBGManager.ApplyDugOut(TEAM_TYPE.eTM_AWAY, 1002);
				m_StadiumBGManager.ApplyDugOut(TEAM_TYPE.eTM_HOME, 1003);
			}
		}
		else
		{
			m_StadiumBGManager.ApplyDugOut(TEAM_TYPE.eTM_HOME, homeUniform);
			m_StadiumBGManager.ApplyDugOut(TEAM_TYPE.eTM_AWAY, awayUniform);
		}

		// The tutorial never shows postseason decoration, whatever the league state.
		if( Singlton<TutoManager>.I.GetActive() )
		{
			// Active Post Season
			m_StadiumBGManager.ApplyPostSeason(false);
		}
		else
		{
			// Active Post Season
			m_StadiumBGManager.ApplyPostSeason(LeagueManager.LeagueInfo.IsLeaguePostseason());
		}
	}
}
