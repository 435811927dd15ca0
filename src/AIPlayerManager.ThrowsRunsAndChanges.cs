/*
 * Makes the AI decisions for a batted-ball play and for lineup changes. CheckAndChangeBaseMan
 * decides who covers a base. CalcDefPosition2Throw picks where a fielder throws, and IsOverRunCalc
 * with IsPossibleNextBaseRun decide whether a runner takes the next base. OnHit2 turns a new hit
 * into a primary chaser, an optional hustle backup, a ball status, a formation and commentary,
 * then releases the runners. The methods share m_BasePlayerList (indexed by base role),
 * m_CatchingPlayer (set in OnHit2 and read by GetCurrBallPos), the m_FindPlayerList search buffer
 * and the scene manager's out count. Substitution and team creation methods delegate to the
 * defense team, attack team and base runner manager.
 */
using UnityEngine;
using System;
using System.Collections.Generic;




// AIPlayer管理クラス
public partial class AIPlayerManager
{
	/*	ベースガードの交代をチェック	*/
	public bool CheckAndChangeBaseMan(AIPlayer oBaseMan, AIPlayer newBaseMan, out Vector3 targetPos)
	{
		// If the base role is none of the four bases (for example eABPR_NONE), targetPos stays at
		// the origin and both reach times are measured to it.
		targetPos = Vector3.zero;

		switch (oBaseMan.GetBaseRole())
		{
			case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
				targetPos = m_Base1st.transform.position;
				break;
			case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
				targetPos = m_Base2st.transform.position;
				break;
			case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
				targetPos = m_Base3st.transform.position;
				break;
			case AIBASE_PLAYER_ROLE.eABPR_HOME:
				targetPos = m_BaseHome.transform.position;
				break;
		}

		// Both players' reach times to the same base are compared, so a nearer or faster fielder
		// can take over coverage.
		float fOldPlayerTime = oBaseMan.CalcReachTime(targetPos, false);
		float fNewPlayerTime = newBaseMan.CalcReachTime(targetPos, false);
		if (oBaseMan.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_CATCH_JUMP_FAIL ||
			oBaseMan.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_FAIL ||
			oBaseMan.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_FAIL ||
			oBaseMan.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_FAIL)
		{
			// A player whose last motion was a failed jump or sliding catch gets 3.0 added to his
			// time. Example: an old man at 2.5 after a failed slide becomes 5.5, so a new man at
			// 4.0 replaces him.
			fOldPlayerTime += 3.0f;
		}
		if (newBaseMan.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_CATCH_JUMP_FAIL ||
			newBaseMan.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_FAIL ||
			newBaseMan.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_FAIL ||
			newBaseMan.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_FAIL)
		{
			fNewPlayerTime += 3.0f;
		}
		// The comparison is strict, so on equal times the current base man keeps the base.
		if (fOldPlayerTime > fNewPlayerTime)
		{
			// The base role cast to int is the slot index in m_BasePlayerList. These lines read
			// oBaseMan's role before it is cleared below, so the clear must stay last.
			m_BasePlayerList[(int)oBaseMan.GetBaseRole()] = newBaseMan;
			newBaseMan.SetBaseRole(oBaseMan.GetBaseRole());
			newBaseMan.SetBaseReach(false);
			if (m_ToThrowPlayer != null)
			{
				// A pending throw is re-aimed using the base role, which still belongs to oBaseMan
				// at this point.
				SetToThrowThrow(oBaseMan.GetBaseRole());
			}
			AIPlayer throwPlayer = oBaseMan.GetThrowPlayer();
			if (throwPlayer != null)
			{
				// Any fielder throwing to the old base man is retargeted to the new one.
				throwPlayer.SetAITargetPlayer(newBaseMan);
			}
			// The old man gives up the base and his AI is stopped, which leaves exactly one holder
			// for that base slot.
			oBaseMan.SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_NONE);
			oBaseMan.InitStopAI();
			
			// Returns true only when coverage changed hands; false means nothing was modified.
			return true;
		}

		return false;
	}
	/*	送球先のを計算	*/
	public bool CalcDefPosition2Throw(AIPlayer catchPlayer, out AIPlayer targetPlayer)
	{
		// With three or more outs no throw is chosen, and control falls to the null-target exit at
		// the bottom.
		if (m_HDLSceneManager.GetOutCount() < 3)
		{
			switch(catchPlayer.GetAIRole())
			{
				case AIPLAYER_ROLE.eAPR_CATCHER:
				case AIPLAYER_ROLE.eAPR_PITCHER:
				case AIPLAYER_ROLE.eAPR_FBMAN:
				case AIPLAYER_ROLE.eAPR_SBMAN:
				case AIPLAYER_ROLE.eAPR_TBMAN:
				case AIPLAYER_ROLE.eAPR_SSMAN:
					/* ２アウト：ランナーがいないとき、所属が1番でなければ、１塁ベースに送球 いれば空いてるベースに送球 */
					if (m_HDLSceneManager.GetOutCount() == 2)
					{
						// Two outs with runners moving: throw to first if the throw beats the
						// hitter, otherwise throw to an empty base.
						if (m_BaseRunnerManager.IsRunningPlayer())
						{
							if (m_BaseRunnerManager.IsRunningPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER))
							{
								AIPlayer player = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
								// fDgree is the catcher's distance to first base, and fTime is the
								// hitter's remaining distance to first, not a time.
								float fDgree = Vector3.Distance(m_Base1st.transform.position, catchPlayer.GetGameObject().transform.position);
								float fTime = Vector3.Distance(m_Base1st.transform.position, player.GetGameObject().transform.position);
								float fThrowSpeed = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED);
								float fForce100m = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME);
								/* 固定値 */
								float fAIC_FORCEOUTTHROWMOTIONTIME = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME);
								/* ランナーが進塁する前に送球可能かチェック */
								float fTmpBallTimer = (float)(((fDgree)) / ((fThrowSpeed / 3600.0f) * 1000.0f) + fAIC_FORCEOUTTHROWMOTIONTIME);
								// Converts the throw time into the distance a runner covers in
								// that time from his 100 m time. Example: a 12 s time gives 8.33
								// per second, and 1.4 s gives 11.7.
								float fTmpTimer = (float)fTmpBallTimer * (100.0f / (fForce100m));
								// If the runner would cover less than his remaining distance
								// before the ball arrives, the throw goes to slot 0 of the base
								// player list.
								if (fTmpTimer < fTime)
								{
									targetPlayer = m_BasePlayerList[0];
								}
								else
								{
									targetPlayer = CalcEmptyBase(catchPlayer);
								}
							}
							else
							{
								targetPlayer = CalcEmptyBase(catchPlayer);
							}
						}
						else
						{
							// No runners at two outs: the catcher keeps the ball, the scene waits
							// for user control, and false tells the caller no throw happens.
							targetPlayer = catchPlayer;
							if (m_HDLSceneManager != null)
							{
								m_HDLSceneManager.OnEnterUserControlWait();
							}
							return false;
						}
					}
					/* １アウト：フォースアウトを狙えるベースを探して送球、なければ空いているベースに送球 */
					else if (m_HDLSceneManager.GetOutCount() == 1)
					{
						// Stays eABPR_NONE unless a force-out base is found, and in that case the
						// empty-base search is used.
						AIBASE_PLAYER_ROLE role = AIBASE_PLAYER_ROLE.eABPR_NONE;
						if (m_BaseRunnerManager.IsRunningPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER))
						{
							AIPlayer player = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
							float fDgree = Vector3.Distance(m_Base1st.transform.position, player.GetGameObject().transform.position);
							// When the hitter is within 10 of first base the force-out search is
							// skipped entirely.
							if (fDgree < 10.0f)
							{
								/* ランナーが１塁付近には絶対に送球しない */
							}
							else
							{
								// Lowest cost found so far. Candidates are tried in the order
								// home, third, second, and the comparison is strict, so an earlier
								// base wins a tie.
								float fDgree1 = float.MaxValue;
								float fThrowSpeed = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED);
								float fForce100m = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME);
								/* 固定値 */
								float fAIC_FORCEOUTTHROWMOTIONTIME = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME);

								// These temporaries are reused for each candidate base, so every
								// block rewrites them before use.
								float fTempDgree = 0.0f;
								float fBallTimer = 0.0f;
								float fTimer = 0.0f;

								/* ホームベース */
								AIPlayer aiRunner = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
								if (aiRunner != null)
								{
									// A base is a candidate only if the runner heading to it is
									// forced.
									if (aiRunner.IsForceOutState())
									{
										fTempDgree = Vector3.Distance(m_BaseHome.transform.position, catchPlayer.GetGameObject().transform.position);
										fDgree = Vector3.Distance(m_BaseHome.transform.position, aiRunner.GetGameObject().transform.position);
										/* ランナーが進塁する前に送球可能かチェック */
										fBallTimer = (float)(((fTempDgree)) / ((fThrowSpeed / 3600.0f) * 1000.0f) + fAIC_FORCEOUTTHROWMOTIONTIME);
										fTimer = (float)fBallTimer * (100.0f / (fForce100m));
										if (fTimer < fDgree)
										{
											// The cost is the throw distance plus the base's
											// distance to first base, so a base nearer first
											// scores lower. Only a throw that beats the runner
											// gets a cost.
											fTempDgree += Vector3.Distance(m_BaseHome.transform.position, m_Base1st.transform.position);
											if (fTempDgree < fDgree1)
											{
												role = AIBASE_PLAYER_ROLE.eABPR_HOME;
												fDgree1 = fTempDgree;
											}
										}
									}
								}
								/* ３ベース */
								aiRunner = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
								if (aiRunner != null)
								{
									if (aiRunner.IsForceOutState())
									{
										fTempDgree = Vector3.Distance(m_Base3st.transform.position, catchPlayer.GetGameObject().transform.position);
										fDgree = Vector3.Distance(m_Base3st.transform.position, aiRunner.GetGameObject().transform.position);
										// Third base is considered only when the catcher is within
										// 2.0 of it. Home and second have no such distance gate.
										if (fTempDgree < 2.0f)
										{
											/* ランナーが進塁する前に送球可能かチェック */
											fBallTimer = (float)(((fTempDgree)) / ((fThrowSpeed / 3600.0f) * 1000.0f) + fAIC_FORCEOUTTHROWMOTIONTIME);
											fTimer = (float)fBallTimer * (100.0f / (fForce100m));
											if (fTimer < fDgree)
											{
												fTempDgree += Vector3.Distance(m_Base3st.transform.position, m_Base1st.transform.position);
												if (fTempDgree < fDgree1)
												{
													role = AIBASE_PLAYER_ROLE.eABPR_3STBASE;
													fDgree1 = fTempDgree;
												}
											}
										}
									}
								}
								/* ２ベース */
								aiRunner = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
								if (aiRunner != null)
								{
									if (aiRunner.IsForceOutState())
									{
										fTempDgree = Vector3.Distance(m_Base2st.transform.position, catchPlayer.GetGameObject().transform.position);
										fDgree = Vector3.Distance(m_Base2st.transform.position, aiRunner.GetGameObject().transform.position);
										/* ランナーが進塁する前に送球可能かチェック */
										fBallTimer = (float)(((fTempDgree)) / ((fThrowSpeed / 3600.0f) * 1000.0f) + fAIC_FORCEOUTTHROWMOTIONTIME);
										fTimer = (float)fBallTimer * (100.0f / (fForce100m));
										if (fTimer < fDgree)
										{
											fTempDgree += Vector3.Distance(m_Base2st.transform.position, m_Base1st.transform.position);
											if (fTempDgree < fDgree1)
											{
												role = AIBASE_PLAYER_ROLE.eABPR_2STBASE;
												fDgree1 = fTempDgree;
											}
										}
									}
								}
							}
						}
						if (role == AIBASE_PLAYER_ROLE.eABPR_NONE)
						{
							targetPlayer = CalcEmptyBase(catchPlayer);
						}
						else
						{
							// The chosen base role indexes m_BasePlayerList directly, the same way
							// as in CheckAndChangeBaseMan.
							targetPlayer = m_BasePlayerList[(int)role];
						}
					}
					else
					{
						// With no outs the throw always goes to an empty base.
						targetPlayer = CalcEmptyBase(catchPlayer);
					}

					// The empty-base search can return the catcher himself, meaning there is no
					// throw. The caller then gets false and the scene enters user-control wait.
					if (targetPlayer == catchPlayer)
					{
						if (m_HDLSceneManager != null)
						{
							m_HDLSceneManager.OnEnterUserControlWait();
						}
						return false;
					}
					return true;

				// Outfielders skip the force-out logic and only look for an empty base.
				case AIPLAYER_ROLE.eAPR_LFMAN:
				case AIPLAYER_ROLE.eAPR_CFMAN:
				case AIPLAYER_ROLE.eAPR_RFMAN:
					/* 空いているベースを探し */
					targetPlayer = CalcEmptyBase(catchPlayer);
					if (targetPlayer == catchPlayer)
					{
						if (m_HDLSceneManager != null)
						{
							m_HDLSceneManager.OnEnterUserControlWait();
						}
						return false;
					}
					// This is a distance, compared with the outfielder direct-throw limit. Beyond
					// the limit the ball goes to the relay man if one is assigned, and otherwise
					// straight to the base player.
					float fCalcTimer = Vector3.Distance(catchPlayer.GetGameObject().transform.position, targetPlayer.GetGameObject().transform.position);
					if (fCalcTimer > GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_OUTFIELDERDIRECTTHROWLIMIT))
					{
						if (m_DefRelayMan != null)
						{
							targetPlayer = m_DefRelayMan;
							return true;
						}
					}
					return true;
			}
		}
		// Reached with three outs or an unhandled role; targetPlayer is null, so callers must
		// check the false result before using it.
		targetPlayer = null;
		if (m_HDLSceneManager != null)
		{
			m_HDLSceneManager.OnEnterUserControlWait();
		}
		return false;
	}
	/*	オーバーランの計算	*/
	public bool IsOverRunCalc(AIPlayer aiRunner, AIPlayer aiCatchPlayer, out AI_BASE_RUNNING nextBase)
	{
		// fCheckTimer holds a distance, not a time. It is compared with the runner's judgment
		// distance.
		float fFlyArea1Range = 0.0f;
		float fFlyArea2Range = 0.0f;
		float fCheckTimer = 0.0f;

		nextBase = AI_BASE_RUNNING.eABR_NONE;
		// Runners leading off on a fly or going back to a base never overrun.
		if (aiRunner.IsFlyLead())
		{
			return false;
		}
		if (aiRunner.IsBaseReturn())
		{
			return false;
		}

		Vector3 vNextBase = Vector3.zero;

		Vector3 vDistancePos = Vector3.zero;
		// The catching fielder's target position is the fallback ball location when no live ball
		// object exists.
		aiCatchPlayer.GetCurrAITargetPos(out vDistancePos);

		// Maps the runner's current leg to the following base. Runners heading home or in any
		// back-to state hit default and return false with nextBase as eABR_NONE.
		switch (aiRunner.m_CurrRunningState)
		{
			case AI_BASE_RUNNING.eABR_TO_1B:
				vNextBase = m_Base2st.transform.position;
				nextBase = AI_BASE_RUNNING.eABR_TO_2B;
				break;
			case AI_BASE_RUNNING.eABR_TO_2B:
				vNextBase = m_Base3st.transform.position;
				nextBase = AI_BASE_RUNNING.eABR_TO_3B;
				break;
			case AI_BASE_RUNNING.eABR_TO_3B:
				vNextBase = m_BaseHome.transform.position;
				nextBase = AI_BASE_RUNNING.eABR_TO_HOME;
				break;
			default:
				return false;
		}

		// Priority of ball sources: a thrown ball's distance to the next base, then a batted ball,
		// then the fielder's target point.
		if (GlobalData.g_ThrowBall != null)
		{
			fCheckTimer = Vector3.Distance(GlobalData.g_ThrowBall.transform.position, vNextBase);
		}
		else if (GlobalData.g_SMHitBall != null)
		{
			GameObject goSMBall = GlobalData.g_SMHitBall;
			fFlyArea1Range = Vector3.Distance(goSMBall.transform.position, vNextBase);
			fFlyArea2Range = Vector3.Distance(goSMBall.transform.position, aiCatchPlayer.GetGameObject().transform.position);
			// For a batted ball the measure is ball-to-next-base plus ball-to-fielder. Example: 40
			// plus 15 gives 55, which is an overrun if the runner's judgment distance is below 55.
			fCheckTimer = fFlyArea2Range + fFlyArea1Range;
		}
		else
		{
			fCheckTimer = Vector3.Distance(vDistancePos, vNextBase);
		}
		// The comparison is strict: a measure equal to the judgment distance means the runner
		// holds.
		if (fCheckTimer > aiRunner.GetRunningJudgmentDistans())
		{
			return true;
		}
		return false;
	}

	/*	次塁へ　ランニングの可否　オーバーラン判定	*/
	public bool IsPossibleNextBaseRun(AIPlayer aiRunner, AIPlayer aiPlayer, out AI_BASE_RUNNING ToRunBase)
	{
		ToRunBase = AI_BASE_RUNNING.eABR_NONE;

		// Only base runners can advance. Every false exit leaves ToRunBase as eABR_NONE.
		if (aiRunner.IsBaseRunner() == false)
		{
			return false;
		}
		// On a two-base dead-ball award the runner already advances two bases, so no extra run is
		// judged.
		if (GetAIBallDeadAdvanceType() == AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_TWO_BASE)
		{
			/* ２個先のべースなので安全に進める */
			return false;
		}
		// For an AI offence every runner is scanned, starting at runner index 2 and stepping with
		// DescendRunnerIndex until it returns -1. This stops two runners from targeting the same
		// base.
		if (m_HDLSceneManager.IsOffencePlayByAI())
		{
			bool bCheckOverRun = false;
			// ignoreBase collects bases already claimed, each with its GetAsLookBase counterpart,
			// so that both forms of a base are blocked together.
			List<AI_BASE_RUNNING> ignoreBase = new List<AI_BASE_RUNNING>();
			AI_BASE_RUNNING nextToRunBase = AI_BASE_RUNNING.eABR_NONE;
			int nRunnerRole = 2;
			while (nRunnerRole != -1)
			{
				nextToRunBase = AI_BASE_RUNNING.eABR_NONE;
				AIPlayer targetRunner = m_BaseRunnerManager.GetPlayer(nRunnerRole);
				if (targetRunner != null)
				{
					if (IsOverRunCalc(targetRunner, aiPlayer, out nextToRunBase))
					{
						if (targetRunner != aiRunner)
						{
							// Before aiRunner has been reached, another runner's overrun target is
							// simply reserved, unless either form of it is already taken.
							if (bCheckOverRun == false)
							{
								if (ignoreBase.Contains(nextToRunBase) == false &&
									ignoreBase.Contains(Utility.GetAsLookBase(nextToRunBase)) == false)
								{
									ignoreBase.Add(nextToRunBase);
									ignoreBase.Add(Utility.GetAsLookBase(nextToRunBase));
								}
							}
							else
							{
								// After aiRunner was evaluated and blocked, a later runner whose
								// own current leg equals his overrun target ends the scan with
								// true and that base.
								if (targetRunner.m_CurrRunningState == nextToRunBase ||
									Utility.GetAsLookBase(targetRunner.m_CurrRunningState) == nextToRunBase)
								{
									ToRunBase = nextToRunBase;
									return true;
								}
								else
								{
									ignoreBase.Add(nextToRunBase);
									ignoreBase.Add(Utility.GetAsLookBase(nextToRunBase));
								}
							}
						}
						else
						{
							// Marks that aiRunner has been evaluated. aiRunner advances only if
							// neither his target nor his current leg is already claimed; otherwise
							// his target is reserved and the scan continues.
							bCheckOverRun = true;
							if (ignoreBase.Contains(nextToRunBase) == false &&
								ignoreBase.Contains(Utility.GetAsLookBase(nextToRunBase)) == false &&
								ignoreBase.Contains(aiRunner.m_CurrRunningState) == false &&
								ignoreBase.Contains(Utility.GetAsLookBase(targetRunner.m_CurrRunningState)) == false)
							{
								ToRunBase = nextToRunBase;
								return true;
							}
							else
							{
								ignoreBase.Add(nextToRunBase);
								ignoreBase.Add(Utility.GetAsLookBase(nextToRunBase));
							}
						}
					}
					else
					{
						// Runners that will not overrun keep their current leg reserved. A runner
						// heading home reserves nothing.
						if (targetRunner.m_CurrRunningState != AI_BASE_RUNNING.eABR_TO_HOME)
						{
							ignoreBase.Add(targetRunner.m_CurrRunningState);
							ignoreBase.Add(Utility.GetAsLookBase(targetRunner.m_CurrRunningState));
						}
					}
				}
				nRunnerRole = m_BaseRunnerManager.DescendRunnerIndex(nRunnerRole);
			}
		}
		else
		{
			// For a non-AI offence the runner's own IsRunNextBase flag decides. Both forward and
			// back-to legs map to the base after them, and home legs fall through to false.
			if (aiRunner.IsRunNextBase())
			{
				switch(aiRunner.m_CurrRunningState)
				{
					case AI_BASE_RUNNING.eABR_TO_1B:
					case AI_BASE_RUNNING.eABR_BACK_TO_1B:
						ToRunBase = AI_BASE_RUNNING.eABR_TO_2B;
						return true;
					case AI_BASE_RUNNING.eABR_TO_2B:
					case AI_BASE_RUNNING.eABR_BACK_TO_2B:
						ToRunBase = AI_BASE_RUNNING.eABR_TO_3B;
						return true;
					case AI_BASE_RUNNING.eABR_TO_3B:
					case AI_BASE_RUNNING.eABR_BACK_TO_3B:
						ToRunBase = AI_BASE_RUNNING.eABR_TO_HOME;
						return true;
				}
			}
		}
		ToRunBase = AI_BASE_RUNNING.eABR_NONE;
		return false;
	}


	/*	ボールの位置を取得	*/
	public Vector3 GetCurrBallPos()
	{
		Vector3 vPos = Vector3.zero;
		// While the batted ball object exists, the chasing fielder's target point is used, which
		// needs m_CatchingPlayer to have been set by OnHit2. Otherwise the holder's position is
		// used, then the thrown ball's, and zero if there is neither.
		if (GlobalData.GetSMHitBall() != null)
		{
			m_CatchingPlayer.GetCurrAITargetPos(out vPos);
		}
		else
		{
			if (GlobalData.GetAttachedPlayer() != null)
			{
				vPos = GlobalData.GetAttachedPlayer().GetGameObject().transform.position;
			}
			else if (GlobalData.GetThrowBall2() != null)
			{
				vPos = GlobalData.GetThrowBall2().transform.position;
			}
		}
		return vPos;
	}
	/*	現在捕球に向かっているプレイヤーを取得	*/
	private AIPlayer GetOldCatchPlayer(AIPlayer aiPlayer)
	{
		// The player counts as the current catcher if he is catching, waiting to catch, tagging,
		// or tracing in one of the four trace statuses. A thrower yields his throw target instead,
		// and anyone else yields null.
		if (aiPlayer.GetAIType() == GAME_AI_TYPE.eGAT_CATCH)
		{
			return aiPlayer;
		}
		if (aiPlayer.GetAIType() == GAME_AI_TYPE.eGAT_CATCH_WAIT)
		{
			return aiPlayer;
		}
		if (aiPlayer.GetAIType() == GAME_AI_TYPE.eGAT_TAG)
		{
			return aiPlayer;
		}
		if (aiPlayer.GetAIType() == GAME_AI_TYPE.eGAT_TRACE)
		{
			if (aiPlayer.GetAIStatus() == AI_STATUS.eAS_FLY_TRACE)
			{
				return aiPlayer;
			}
			if (aiPlayer.GetAIStatus() == AI_STATUS.eAS_MIDDLE_TRACE)
			{
				return aiPlayer;
			}
			if (aiPlayer.GetAIStatus() == AI_STATUS.eAS_GROUND_TRACE)
			{
				return aiPlayer;
			}
			if (aiPlayer.GetAIStatus() == AI_STATUS.eAS_FOLLOW_TRACE)
			{
				return aiPlayer;
			}
		}
		if (aiPlayer.GetAIType() == GAME_AI_TYPE.eGAT_THROW)
		{
			AIPlayer throwPlayer = aiPlayer.GetThrowToTarget();
			if (throwPlayer != null)
			{
				return throwPlayer;
			}
		}
		return null;
	}

	/*	ボールに向かってるプレイヤーを取得	*/
	public AIPlayer GetBallCatchPlayer()
	{
		return m_CatchingPlayer;
	}
	/*	打球が出たので攻撃側状態更新	*/
	private void AttackerOnHit()
	{
		m_BaseRunnerManager.SetBallStatus();
	}
	/*	前方への打球かチェック	*/
	private bool CheckForwardFoulBall()
	{
		float fLRDgree = GlobalData.GetBallPhysic().GetLRDegree();
		float fLHDgree = GlobalData.GetBallPhysic().GetLHDegree();
		/* 後ろの方にいったらファールはない */
		if (fLHDgree > 90)
		{
			return false;
		}
		if (fLRDgree < 90 && fLRDgree > -90)
		{
			return true;
		}
		return false;
	}

	/*	打球の処理対応	*/
	public void OnHit2(AIPlayer hitPlayer)
	{
		// This per-hit flag is reset before any fielder is chosen.
		m_bOutfielderErrorSituation = false;
		/*	ファールかチェック	*/
		bool bFoulBall = GameRule.CheckFoulBall(null);
		if (bFoulBall)
		{
			m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_FOUL_BALL, false, null);
		}

		// m_FindPlayerList is a shared buffer, so it is cleared before each of the successive
		// searches below.
		ClearFindElement();

		AIPlayer catchPlayer = null;
		AIPlayer catchTempPlayer = null;
		DEFENDER_CATCH_TYPE flyDefType = DEFENDER_CATCH_TYPE.eMCT_NONE;
		DEFENDER_CATCH_TYPE flyHusDefType = DEFENDER_CATCH_TYPE.eMCT_NONE;
		DEFENDER_CATCH_TYPE flyTempDefType = DEFENDER_CATCH_TYPE.eMCT_NONE;
		DEFENDER_CATCH_TYPE groundDefType = DEFENDER_CATCH_TYPE.eMCT_NONE;
		DEFENDER_CATCH_TYPE groundHusDefType = DEFENDER_CATCH_TYPE.eMCT_NONE;
		DEFENDER_CATCH_TYPE groundTempDefType = DEFENDER_CATCH_TYPE.eMCT_NONE;
		bool	bDivingSideP = false;

		// The first search is for a fly catch. It can also return a hustle backup in
		// catchTempPlayer and a ground catch type for him.
		catchPlayer = GameRule.FindPossible2FlyCatchPlayer(m_FindPlayerList, m_DefenseTeam.GetDefensePlayer(), out flyTempDefType, out catchTempPlayer, out groundTempDefType);
		if (catchPlayer == null)
		{
			AIPlayer catchHusPlayer = null;

			ClearFindElement();

			// If no one can catch the fly, a middle-depth catch is tried. A backup who matches the
			// primary is dropped, and the middle search's backup is used only when no backup
			// exists yet.
			GameRule.FindPossible2MiddleCatchPlayer(m_FindPlayerList, m_FindHPlayerList, m_DefenseTeam.GetDefensePlayer(), out catchPlayer, out catchHusPlayer, out flyDefType, out flyHusDefType);
			if (catchPlayer != null)
			{
				if (catchTempPlayer == catchPlayer)
				{
					catchTempPlayer = null;
				}
			}
			if (catchTempPlayer == null)
			{
				catchTempPlayer = catchHusPlayer;
			}
			else
			{
				flyHusDefType = DEFENDER_CATCH_TYPE.eMCT_NONE;
			}
			if (catchPlayer == null)
			{
				ClearFindElement();
				// If there is no middle catch, a ground-ball search is tried, passing the current
				// backup in, under the same backup rule.
				catchPlayer = GameRule.FindPossible2MiddleCatchGroundBall(m_FindPlayerList, m_DefenseTeam.GetDefensePlayer(), catchTempPlayer, out catchHusPlayer, out groundDefType, out groundHusDefType);
				if (catchTempPlayer == null)
				{
					catchTempPlayer = catchHusPlayer;
				}
				else
				{
					groundHusDefType = DEFENDER_CATCH_TYPE.eMCT_NONE;
				}
				// A ground result that is a diving catch is treated like no result, so a plain
				// ground-ball search is done and nearest-pick is the last resort.
				if (catchPlayer == null || (int)groundDefType == (int)(DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH))
				{
					ClearFindElement();
					AIPlayer player = GameRule.FindPossible2CatchGroundBall(m_FindPlayerList, m_DefenseTeam.GetDefensePlayer(), null);
					if ((catchTempPlayer != null) && (player != null))
					{
						/* 外野に同士でバッティングしていたら */
						if ((catchTempPlayer == player) || ((catchTempPlayer.IsInFielder()) && (player.IsInFielder())))
						{
							catchTempPlayer = null;
							groundTempDefType = DEFENDER_CATCH_TYPE.eMCT_NONE;
							flyHusDefType = DEFENDER_CATCH_TYPE.eMCT_NONE;
							groundHusDefType = DEFENDER_CATCH_TYPE.eMCT_NONE;
						}
					}
					if (player == null)
					{
						ClearFindElement();
						player = GameRule.FindNearestPickBall(m_FindPlayerList, m_DefenseTeam.GetDefensePlayer(), null);
						if (catchTempPlayer != null)
						{
							/* 外野に同士でバッティングしていたら */
							if ((catchTempPlayer == player) || ((catchTempPlayer.IsInFielder()) && (player.IsInFielder())))
							{
								catchTempPlayer = null;
								groundTempDefType = DEFENDER_CATCH_TYPE.eMCT_NONE;
								flyHusDefType = DEFENDER_CATCH_TYPE.eMCT_NONE;
								groundHusDefType = DEFENDER_CATCH_TYPE.eMCT_NONE;
							}
						}
					}
					// bDivingSideP marks that the primary came from the fallback search. An
					// infielder primary is replaced by an infielder fallback player, and his
					// diving ground type is cleared.
					if (catchPlayer == null)
					{
						catchPlayer = player;
						bDivingSideP = true;
					}
					if ((catchPlayer != null) && catchPlayer.IsInFielder() && player.IsInFielder())
					{
						groundDefType = DEFENDER_CATCH_TYPE.eMCT_NONE;
						catchPlayer = player;
						bDivingSideP = true;
					}
					// The ball status depends on which search succeeded: foul or bunt-out for
					// fouls, ground, middle fly, or fly.
					if (bFoulBall)
					{
						if (m_HDLSceneManager.IsBuntOut())
						{
							SetAIBallStatus(AI_BALL_STATUS.eABS_BUNT_OUT_STATUS);
						}
						else
						{
							SetAIBallStatus(AI_BALL_STATUS.eABS_FOUL_STATUS);
						}
					}
					else
					{
						SetAIBallStatus(AI_BALL_STATUS.eABS_GROUND_STATUS);
					}
				}
				else
				{
					SetAIBallStatus(AI_BALL_STATUS.eABS_GROUND_STATUS);
				}
			}
			else
			{
				SetAIBallStatus(AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS);
			}
		}
		else
		{
			// A fly catch that is a failed diving catch is handled as a ground ball, or as a foul.
			if ((int)flyTempDefType == (int)(DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL))
			{
				if (bFoulBall)
				{
					SetAIBallStatus(AI_BALL_STATUS.eABS_FOUL_STATUS);
				}
				else
				{
					SetAIBallStatus(AI_BALL_STATUS.eABS_GROUND_STATUS);
				}
			}
			else
			{
				SetAIBallStatus(AI_BALL_STATUS.eABS_FLY_STATUS);
			}
		}

		// The primary's catch time and position are copied from his entry in the search buffer.
		for (int nCount = 0; nCount < m_FindPlayerList.Length; nCount++)
		{
			if (m_FindPlayerList[nCount].aiPlayer == catchPlayer)
			{
				catchPlayer.SetBallCatchTime(m_FindPlayerList[nCount].fBallReachTime);
				catchPlayer.SetBallCatchPos(m_FindPlayerList[nCount].rBPos);
			}
		}
		bool bCatchIntercept = catchPlayer.InitTraceAIWithMotion(flyDefType, flyTempDefType, groundDefType, bDivingSideP);
		// For fair balls only, the primary becomes m_CatchingPlayer and the backup becomes the
		// hustle player.
		if (GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS)
		{
			catchPlayer.m_AIBallStatus = GetAIBallStatus();
			SetCatchingPlayer(catchPlayer);
			SetCatchingHustlePlayer(catchTempPlayer);
			if (catchTempPlayer != null)
			{
				// The backup is released if the primary arrives sooner or any fly catch type was
				// found.
				if (catchPlayer.m_fCathBallReachTime < catchTempPlayer.m_fCathBallReachTime || (int)flyTempDefType != 0)
				{
					catchTempPlayer = null;
					SetCatchingHustlePlayer(null);
				}
			}

			GameObject goSMBall = GlobalData.GetSMHitBall();
			BallPhysics3 ballPhysic = goSMBall.GetComponent<BallPhysics3>();
			BALL_PHYSICS_STATUS ballStatus = BALL_PHYSICS_STATUS.eBPS_NONE;
			bool bFence = false;
			// bFence is true only when the ball clears the fence before its first impact.
			if (ballPhysic.IsOverFence(out ballStatus))
			{
				if (ballStatus == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT)
				{
					bFence = true;
				}
			}
			// The catcher's formation gets no fence flag, and every other position's formation
			// does.
			switch (catchPlayer.GetAIRole())
			{
				case AIPLAYER_ROLE.eAPR_CATCHER:
					CATCHERFormation(catchPlayer);
					break;
				case AIPLAYER_ROLE.eAPR_PITCHER:
					PITCHERFormation(catchPlayer, bFence);
					break;
				case AIPLAYER_ROLE.eAPR_FBMAN:
					FBMANFormation(catchPlayer, bFence);
					break;
				case AIPLAYER_ROLE.eAPR_SBMAN:
					SBMANFormation(catchPlayer, bFence);
					break;
				case AIPLAYER_ROLE.eAPR_SSMAN:
					SSMANFormation(catchPlayer, bFence);
					break;
				case AIPLAYER_ROLE.eAPR_TBMAN:
					TBMANFormation(catchPlayer, bFence);
					break;
				case AIPLAYER_ROLE.eAPR_LFMAN:
					LFMANFormation(catchPlayer, bFence);
					break;
				case AIPLAYER_ROLE.eAPR_CFMAN:
					CFMANFormation(catchPlayer, bFence);
					break;
				case AIPLAYER_ROLE.eAPR_RFMAN:
					RFMANFormation(catchPlayer, bFence);
					break;
			}
		}

		/* 解説 */
		if (GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS)
		{
			switch(catchPlayer.GetAIRole())
			{
				case AIPLAYER_ROLE.eAPR_LFMAN:
				case AIPLAYER_ROLE.eAPR_CFMAN:
				case AIPLAYER_ROLE.eAPR_RFMAN:
					Vector3 vImpactPosition = GlobalData.GetBallPhysic().GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
					Vector3 vStartPos = GlobalData.GetBallPhysic().GetStartPos();
					float fImpactDistance = UnityEngine.Vector3.Distance(vStartPos, vImpactPosition);
					float fLHDgree = GlobalData.GetBallPhysic().GetLHDegree();
					// For outfielders, a hit above 10 degrees that lands beyond 70 gets outfield
					// or home-run commentary, and anything shorter gets infield commentary.
					if (fLHDgree > 10.0f && fImpactDistance > 70.0f)
					{
						BALL_PHYSICS_STATUS ballStatus;
						bool bHomeRun = false;
						BallPhysics3 ballPhysic = GlobalData.GetBallPhysic();
						if (ballPhysic.IsOverFence(out ballStatus))
						{
							if (ballStatus == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT)
							{
								bHomeRun = true;
							}
							else if (ballStatus == BALL_PHYSICS_STATUS.eBPS_1_IMPACT)
							{
								Vector3 vPreImpactPos = ballPhysic.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
								// A ball over the fence after one bounce still counts as a home
								// run if its first impact point was higher than 1.0.
								if (vPreImpactPos.y > 1.0f)
								{
									bHomeRun = true;
								}
							}
						}
						if (bHomeRun)
						{
							m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_HOMERUN, false, null);
						}
						else
						{
							m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_OUTFILED, false, null);
						}
					}
					else
					{	/* 脇をちょっと抜いたくらいだと内野ヒット */
						m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_INFIELD, false, null);
					}
					break;
				default:
					m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_INFIELD, false, null);
					break;
			}
		}

		// The backup starts tracing with his own catch types; his ball status is set only if his
		// trace setup returns true.
		if (catchTempPlayer != null)
		{
			catchTempPlayer.SetBallCatchTime(catchTempPlayer.m_fCathBallReachTime);
			bool bCatchIntercept2 = catchTempPlayer.InitTraceAIWithMotion(flyHusDefType, groundTempDefType, groundHusDefType, false);
			if (bCatchIntercept2 == true)
			{
				catchTempPlayer.m_AIBallStatus = GetAIBallStatus();
			}
		}

		/* ランナーが動けるようにする */
		m_JudgeManager.OnHit();
		AttackerOnHit();
		hitPlayer.m_AIBallStatus = GetAIBallStatus();
		m_BaseRunnerManager.CancelSelectStealState();
		m_BaseRunnerManager.SetRunnerForceOutState();
	}
	/*	投球開始時の道作り開始	*/
	public void OnEnterPitching_RunnerAction()
	{
		m_BaseRunnerManager.OnEnterPitching_RunnerAction();
	}
	/*	投球終了時の道作り終了	*/
	public void OnExitPitching_RunnerAction()
	{
		m_BaseRunnerManager.OnExitPitching_RunnerAction();
		// The ball-judgment motion at the base is skipped when the play type is pitcher.
		if (m_HDLSceneManager.m_PlayType != PLAY_SCENE_TYPE.ePST_PITCHER)
		{
			m_JudgeManager.JudgeMotionforBase(PLAYER_MOTION_TYPE.ePMT_J_BALL);
		}
		m_DefenseTeam.StartDefenseWait();
	}
	/// <summary>
	/// Runs each frame: the defense first, then the runners, then the judges.
	/// </summary>
	public void Update()
	{
		m_DefenseTeam.Update();
		m_BaseRunnerManager.Update();
		m_JudgeManager.Update();
	}
	public bool ChangePitcher(AIPlayer aiPlayer)
	{
		// Plays the pitcher-change commentary before the defense swaps the player. The method
		// always returns true.
		m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_PITCHER_CHANGE, false, null);
		m_DefenseTeam.ChangePitcher(aiPlayer);
		return true;
	}
	/*	スイッチヒッターのチェック	*/
	public void CheckSwitchBatter(AIPlayer aiBatter)
	{
		// A switch hitter's model is destroyed and rebuilt with the same role and uniform. He is
		// then placed in the batter position and his shadow is applied again.
		if (GameRule.IsSwitchHit(aiBatter.GetCardBaseInfo().GetHand()))
		{
			GameObject.Destroy(aiBatter.GetGameObject());
			aiBatter.ClearAllEquip();
			aiBatter.ClearTeamEquip();
			GameRule.BuildAIPlayer(this, aiBatter, aiBatter.GetAIRole(), aiBatter.GetTeamManager().GetUniformID());
			BatterSetBatterPosition(aiBatter);
			aiBatter.ApplyPJShadow();
		}
	}
	/*	バッターの入れ替え	*/
	public bool ChangeBatter(AIPlayer aiPlayer)
	{
		m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_BATTER_CHANGE, false, null);
		m_AttackTeam.ChangeBatter(aiPlayer);
		// The new batter replaces the hitter on both the attack team and the base runner manager,
		// so both stay in step.
		m_BaseRunnerManager.ChangePlayer(m_HDLSceneManager.m_PlayType, AIATK_PLAYER_ROLE.eAAPR_HITTER, aiPlayer);
		return true;
	}
	/*	ランナーの入れ替え	*/
	public bool ChangeRunner(AIATK_PLAYER_ROLE role, AIPlayer aiPlayer)
	{
		AIPlayer player = m_BaseRunnerManager.GetPlayer(role);
		// If no runner holds that role nothing changes, but the method still returns true.
		if (player != null)
		{
			m_AttackTeam.ChangeRunner(player, aiPlayer);
			m_BaseRunnerManager.ChangePlayer(m_HDLSceneManager.m_PlayType, role, aiPlayer);
		}
		return true;
	}
	/*	守備側のプレイヤー交代	*/
	public bool ChangeDefencePlayer(AIPlayer aiPlayer, AIPlayer newPlayer)
	{
		m_DefenseTeam.ChangeDefencePlayer(aiPlayer, newPlayer);
		return true;
	}
	/*	守備側のプレイヤー交代	*/
	public void SwapDefencePlayer(AIPlayer aiPlayer, AIDEF_PLAYER_ROLE2 defRole)
	{
		m_DefenseTeam.SwapDefencePlayer(aiPlayer, defRole);
	}
	/*	チームを作る	*/
	public void CreateTeam(TEAM_TYPE teamType, uint teamID, uint uniformID, uint[] allPlayerList, uint[] defencePlayerList, uint[] batterList, uint[] subBatterList, uint[] subPitcherList)
	{
		// Builds a team manager and stores it in the slot for teamType, replacing any earlier one.
		// Players are added before positions, lineup and substitutes are assigned.
		TeamManager teamManager = new TeamManager();
		teamManager.SetAIManager(this);
		teamManager.SetTeamID(teamID);
		teamManager.SetUniformID(uniformID);
		teamManager.SetDugOutType(teamType);
		teamManager.AddPlayer(allPlayerList);
		teamManager.SetDefensePosition(defencePlayerList);
		teamManager.SetBatterLineUP(batterList);
		teamManager.SetSubPitcher(subPitcherList);
		teamManager.SetSubBatter(subBatterList);
		m_TeamManager[(int)teamType] = teamManager;
	}

	/// <summary>
	/// Same as the other overload, but the simulation team data is attached before the IDs and
	/// rosters are set.
	/// </summary>
	public void CreateTeam(TEAM_TYPE teamType, uint teamID, uint uniformID, AISimulationTeam teamData, uint[] allPlayerList, uint[] defencePlayerList, uint[] batterList, uint[] subBatterList, uint[] subPitcherList)
	{
		TeamManager teamManager = new TeamManager();
		teamManager.SetAIManager(this);
		teamManager.SetSimulationTeamData(teamData);
		teamManager.SetTeamID(teamID);
		teamManager.SetUniformID(uniformID);
		teamManager.SetDugOutType(teamType);
		teamManager.AddPlayer(allPlayerList);
		teamManager.SetDefensePosition(defencePlayerList);
		teamManager.SetBatterLineUP(batterList);
		teamManager.SetSubPitcher(subPitcherList);
		teamManager.SetSubBatter(subBatterList);
		m_TeamManager[(int)teamType] = teamManager;
	}
}
