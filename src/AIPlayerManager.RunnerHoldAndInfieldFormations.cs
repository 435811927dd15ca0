/*
 * Decides whether the fielding AI holds a runner, points the catcher at a stealing runner, and
 * assigns base coverers and backups for each infield fielder who takes the ball.
 * CalcExecuteAIRunnerHold makes a random yes/no choice from speed bands chosen by lead level.
 * ActiveRunnerHold, ActiveStealThrowAI and ActiveStealThrowReady each set the AI ball status and
 * call PITCHERHoldFormation before using m_BasePlayerList. The formation methods write the shared
 * m_BasePlayerList, where slot 0 is 1st base, 1 is 2nd, 2 is 3rd and 3 is home. The HitBallCatch
 * and Return methods then stop the backups or coverers those formations started.
 */
using UnityEngine;

public partial class AIPlayerManager
{
		/// <summary>
		/// Returns a random yes/no for holding this runner: the runner's speed picks one of four
		/// bands, and that band's value goes to Utility.CheckRandomPer100.
		/// </summary>
		public bool CalcExecuteAIRunnerHold(AIPlayer targetRunner)
		{
				// Speed comes from CommonSpeed for the runner's current AI role, called with true
				// as its second argument.
				float nSpeed = targetRunner.m_AIPlayerData.CommonSpeed(targetRunner.GetAIRole(),true);
				float RunnerHold1stRange = 0f;
				float RunnerHold2stRange = 0f;
				float RunnerHold3stRange = 0f;
				float RunnerHold1stRange_YES = 0f;
				float RunnerHold2stRange_YES = 0f;
				float RunnerHold3stRange_YES = 0f;
				float RunnerHold4stRange_YES = 0f;


				// The lead level picks which of four constant sets is read, each a group of three
				// speed thresholds and four per-band values.
				if (m_BaseRunnerManager.GetLeadLevel() == 0)
				{
						RunnerHold1stRange = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase0AIRunnerHold1stRange);
						RunnerHold2stRange = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase0AIRunnerHold2stRange);
						RunnerHold3stRange = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase0AIRunnerHold3stRange);
						RunnerHold1stRange_YES = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase0AIRunnerHold1stRange_YES);
						RunnerHold2stRange_YES = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase0AIRunnerHold2stRange_YES);
						RunnerHold3stRange_YES = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase0AIRunnerHold3stRange_YES);
						RunnerHold4stRange_YES = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase0AIRunnerHold4stRange_YES);
				}
				else if (m_BaseRunnerManager.GetLeadLevel() == 1)
				{
						RunnerHold1stRange = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase1AIRunnerHold1stRange);
						RunnerHold2stRange = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase1AIRunnerHold2stRange);
						RunnerHold3stRange = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase1AIRunnerHold3stRange);
						RunnerHold1stRange_YES = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase1AIRunnerHold1stRange_YES);
						RunnerHold2stRange_YES = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase1AIRunnerHold2stRange_YES);
						RunnerHold3stRange_YES = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase1AIRunnerHold3stRange_YES);
						RunnerHold4stRange_YES = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase1AIRunnerHold4stRange_YES);
				}
				else if (m_BaseRunnerManager.GetLeadLevel() == 2)
				{
						RunnerHold1stRange = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase2AIRunnerHold1stRange);
						RunnerHold2stRange = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase2AIRunnerHold2stRange);
						RunnerHold3stRange = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase2AIRunnerHold3stRange);
						RunnerHold1stRange_YES = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase2AIRunnerHold1stRange_YES);
						RunnerHold2stRange_YES = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase2AIRunnerHold2stRange_YES);
						RunnerHold3stRange_YES = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase2AIRunnerHold3stRange_YES);
						RunnerHold4stRange_YES = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase2AIRunnerHold4stRange_YES);
				}
				else
				{
						// Every lead level other than 0, 1 or 2, including negative or larger
						// values, uses the Case3 set.
						RunnerHold1stRange = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase3AIRunnerHold1stRange);
						RunnerHold2stRange = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase3AIRunnerHold2stRange);
						RunnerHold3stRange = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase3AIRunnerHold3stRange);
						RunnerHold1stRange_YES = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase3AIRunnerHold1stRange_YES);
						RunnerHold2stRange_YES = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase3AIRunnerHold2stRange_YES);
						RunnerHold3stRange_YES = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase3AIRunnerHold3stRange_YES);
						RunnerHold4stRange_YES = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase3AIRunnerHold4stRange_YES);
				}


				// Bands are tested from fastest down and assume the 1st threshold is at least the
				// 2nd, which is at least the 3rd. With thresholds 80/60/40 and speed 65, the first
				// test fails and the second passes, so the 2nd band's value is used. A speed below
				// the 3rd threshold uses the 4th value.
				if (nSpeed >= RunnerHold1stRange)
				{
						return Utility.CheckRandomPer100(RunnerHold1stRange_YES);
				}
				else if (nSpeed < RunnerHold1stRange && nSpeed >= RunnerHold2stRange)
				{
						// If the thresholds are not in descending order, a middle band can be
						// empty and speeds fall through to a later branch.
						return Utility.CheckRandomPer100(RunnerHold2stRange_YES);
				}
				else if (nSpeed < RunnerHold2stRange && nSpeed >= RunnerHold3stRange)
				{
						return Utility.CheckRandomPer100(RunnerHold3stRange_YES);
				}
				else
				{
						return Utility.CheckRandomPer100(RunnerHold4stRange_YES);
				}
		}



		/// <summary>
		/// Sets the hold formation and then aims the pitcher at the fielder whose base role equals
		/// aiBase. The order matters because the loop reads the slots and roles that
		/// PITCHERHoldFormation has just written.
		/// </summary>
		public void ActiveRunnerHold(AIBASE_PLAYER_ROLE aiBase)
		{
				GetBaseRunnerManager().SetRunnerStealReady();
				SetAIBallStatus(AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS);

				// Fills all four m_BasePlayerList slots with distinct base roles, so at most one
				// slot can match aiBase below.
				PITCHERHoldFormation(GetPitcher());

				// Marks that a runner-hold throw is in progress. The flag is set before the
				// pitcher AI is started.
				m_bRunnerHoldThrow = true;


				// Slots 0 to 2 map to the runner on 1st, 2nd and 3rd. Slot 3 (home) has no case in
				// the switch, so aiPlayer stays null and no runner is touched.
				for (int i = 0; i < 4; i++)
				{
						if (m_BasePlayerList[i] != null)
						{
								if (m_BasePlayerList[i].GetBaseRole() == aiBase)
								{
										// The pitcher's hold AI targets the fielder covering the
										// chosen base, not the runner.
										GetPitcher().InitRunnerHoldAI(m_BasePlayerList[i]);

										AIPlayer aiPlayer = null;
										switch (i)
										{
												case 0:
														aiPlayer = GetBaseRunnerManager().GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
														break;
												case 1:
														aiPlayer = GetBaseRunnerManager().GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
														break;
												case 2:
														aiPlayer = GetBaseRunnerManager().GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
														break;
										}
										// The runner on the held base is set as not having reached
										// the base, and the check skips empty bases.
										if (aiPlayer != null)
										{
												aiPlayer.SetBaseReach(false);
										}
								}
						}
				}

				// After the hold, stealing is switched off, leads are sent back, and the pitcher's
				// strength is adjusted for a runner-hold play.
				m_HDLSceneManager.ActiveSteal(false);
				m_BaseRunnerManager.ActiveLeadReturn2();
				GetPitcher().CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_RUNNER_HOLD);
				//特殊任務達成
				if( m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER&&GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
				{
					// Credits the hold-run mission once, only when the player is pitching in
					// league mode.
					GlobalData.GetLevelManager ().m_MissionManager.Control_SuccessMission ( eMissionValue.IS_CHECK_HOLDRUN , 1);
				}
		}



		/// <summary>
		/// Sends the catcher after only the lead stealing runner: 3rd is checked first, then 2nd,
		/// then 1st. Each hit returns, so one steal is handled even if several runners are
		/// stealing.
		/// </summary>
		public void ActiveStealThrowAI()
		{
				SetAIBallStatus(AI_BALL_STATUS.eABS_STEAL_STATUS);

				PITCHERHoldFormation(GetPitcher());


				//Attach
				GlobalData.SetAttachBall2Glove(GetCatcher(), GetCatcher().IsLeftDepender());

				// The ball is attached to the catcher's glove before any throw or tag AI starts.
				AIPlayer aiPlayer;

				// A runner stealing home gets a tag play: the catcher is placed at home plate
				// instead of throwing.
				aiPlayer = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
				if (aiPlayer != null)
				{
						if (aiPlayer.m_bSelectSteal == true)
						{
								GetCatcher().InitTagAI(aiPlayer);

								GetCatcher().SetPosition(m_BaseHome.transform.position);

								return;
						}
				}

				aiPlayer = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
				if (aiPlayer != null)
				{
						if (aiPlayer.m_bSelectSteal == true)
						{
								// A steal of 3rd is thrown to slot 2, the 3rd-base coverer set by
								// PITCHERHoldFormation. If that slot is empty, nothing is thrown,
								// but the method still returns.
								if (m_BasePlayerList[2] != null)
								{
										GetCatcher().InitStealThrowAI(m_BasePlayerList[2]);
								}

								return;
						}
				}

				// A steal of 2nd is thrown to slot 1, which the hold formation gives to the
				// shortstop.
				aiPlayer = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
				if (aiPlayer != null)
				{
						if (aiPlayer.m_bSelectSteal == true)
						{
								if (m_BasePlayerList[1] != null)
								{
										GetCatcher().InitStealThrowAI(m_BasePlayerList[1]);
								}

								return;
						}
				}
		}

		/// <summary>
		/// Prepares the same steal setup as ActiveStealThrowAI but starts no throw. The only action
		/// is a tag at home, taken when the 3rd-base runner is already running home.
		/// </summary>
		public void ActiveStealThrowReady()
		{
				SetAIBallStatus(AI_BALL_STATUS.eABS_STEAL_STATUS);

				PITCHERHoldFormation(GetPitcher());


				//Attach
				GlobalData.SetAttachBall2Glove(GetCatcher(), GetCatcher().IsLeftDepender());

				AIPlayer aiPlayer;
				aiPlayer = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
				if (aiPlayer != null)
				{
						// This checks the runner's running state rather than m_bSelectSteal, so a
						// runner heading home for any reason triggers the tag.
						if (aiPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
						{
								GetCatcher().InitTagAI(aiPlayer);

								GetCatcher().SetPosition(m_BaseHome.transform.position);
						}
				}
		}




		/// <summary>
		/// Used when the catcher takes the ball: the pitcher covers home, and the other infielders
		/// cover their own bases. aiPlayer supplies only the target point used for the 2nd-base
		/// backup.
		/// </summary>
		private void CATCHERFormation(AIPlayer aiPlayer)
		{
				Vector3 vTargetPos = Vector3.zero;
				aiPlayer.GetCurrAITargetPos(out vTargetPos);

				AIPlayer aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
				aiChase.BuildInfieldAI(m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
				// Slot 3 is written unconditionally here, unlike the other formations, which skip
				// home on a foul or home run.
				m_BasePlayerList[3] = aiChase;
				m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);

				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
				aiChase.BuildInfieldAI(m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
				m_BasePlayerList[0] = aiChase;
				m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);

				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
				aiChase.BuildInfieldAI(m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
				m_BasePlayerList[1] = aiChase;
				m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);

				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
				aiChase.BuildInfieldAI(m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
				m_BasePlayerList[2] = aiChase;
				m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);


				// Unity's eulerAngles gives yaw in [0, 360). Yaw below 180 sends the shortstop to
				// cover 2nd, and anything else leaves the second baseman there. Either way, the
				// other one backs up.
				Vector3 vEuler = GlobalData.GetBallPhysic().GetRotation().eulerAngles;

				// In this branch slot 1, first given to the second baseman, is overwritten with
				// the shortstop, and the second baseman gets a backup trace instead.
				if (vEuler.y >= 0.0f && vEuler.y < 180.0f)
				{
						aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
						aiChase.BuildInfieldAI(m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
						m_BasePlayerList[1] = aiChase;
						m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);


						// The backup stands 3 units past 2nd base on the line from the target
						// through the base. With target (0,0,20) and 2nd at (0,0,40), the
						// direction normalizes to (0,0,1), giving (0,0,43).
						Vector3 vDir = m_Base2st.transform.position - vTargetPos;
						Vector3 vBackUpPos = m_Base2st.transform.position + vDir.normalized * 3.0f;
						aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
						aiChase.BuildInfieldAI(vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE, -1);
				}
				else
				{
						// If the target equals the 2nd-base position, vDir is zero, and the backup
						// point is the base itself.
						aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
						aiChase.BuildInfieldAI(m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
						m_BasePlayerList[1] = aiChase;
						m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);


						Vector3 vDir = m_Base2st.transform.position - vTargetPos;
						Vector3 vBackUpPos = m_Base2st.transform.position + vDir.normalized * 3.0f;
						aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
						aiChase.BuildInfieldAI(vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE, -1);
				}
		}


		/// <summary>
		/// Used when the pitcher takes the ball: the catcher takes home, the first baseman takes
		/// 1st, the third baseman takes 3rd, and 2nd goes by ball yaw as in CATCHERFormation.
		/// </summary>
		public void PITCHERFormation(AIPlayer aiPlayer, bool bHomeRun)
		{
				Vector3 vTargetPos = Vector3.zero;
				aiPlayer.GetCurrAITargetPos(out vTargetPos);

				AIPlayer aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);

				//Foul球不需要設定捕手位置
				if (GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS && bHomeRun == false)
				{
						aiChase.BuildInfieldAI(m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
						m_BasePlayerList[3] = aiChase;
						m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);
				}

				// On a foul or home run, slot 3 keeps whatever fielder and role it already held,
				// because home is not reassigned above.
				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
				aiChase.BuildInfieldAI(m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
				m_BasePlayerList[0] = aiChase;
				m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);

				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
				aiChase.BuildInfieldAI(m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
				m_BasePlayerList[2] = aiChase;
				m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);


				Vector3 vEuler = GlobalData.GetBallPhysic().GetRotation().eulerAngles;

				// Same yaw split and 3-unit backup as in CATCHERFormation. Here the second baseman
				// gets no assignment before this branch.
				if (vEuler.y >= 0.0f && vEuler.y < 180.0f)
				{
						aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
						aiChase.BuildInfieldAI(m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
						m_BasePlayerList[1] = aiChase;
						m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);


						Vector3 vDir = m_Base2st.transform.position - vTargetPos;
						Vector3 vBackUpPos = m_Base2st.transform.position + vDir.normalized * 3.0f;
						aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
						aiChase.BuildInfieldAI(vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE, -1);
				}
				else
				{
						aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
						aiChase.BuildInfieldAI(m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
						m_BasePlayerList[1] = aiChase;
						m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);


						Vector3 vDir = m_Base2st.transform.position - vTargetPos;
						Vector3 vBackUpPos = m_Base2st.transform.position + vDir.normalized * 3.0f;
						aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
						aiChase.BuildInfieldAI(vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE, -1);

				}
		}


		/// <summary>
		/// Sets up for a hold or steal throw. The catcher gets trace AI to home, while the first
		/// baseman, third baseman and shortstop are placed straight on their bases with
		/// SetPosition.
		/// </summary>
		private void PITCHERHoldFormation(AIPlayer aiPlayer)
		{
				AIPlayer aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
				aiChase.BuildInfieldAI(m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
				m_BasePlayerList[3] = aiChase;
				// Every slot is flagged as base-reached so that throws can treat the coverer as
				// already on the base.
				m_BasePlayerList[3].SetBaseReach(true);
				m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);

				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
				aiChase.SetPosition(m_Base1st.transform.position);
				m_BasePlayerList[0] = aiChase;
				m_BasePlayerList[0].SetBaseReach(true);
				m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);

				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
				aiChase.SetPosition(m_Base3st.transform.position);
				m_BasePlayerList[2] = aiChase;
				m_BasePlayerList[2].SetBaseReach(true);
				m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);


				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
				aiChase.SetPosition(m_Base2st.transform.position);
				m_BasePlayerList[1] = aiChase;
				m_BasePlayerList[1].SetBaseReach(true);
				m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);

				// The second baseman backs up 8 units along world +z from 2nd base, a fixed offset
				// that does not depend on the ball.
				Vector3 vDir = new Vector3(0, 0, 1);
				Vector3 vBackUpPos = m_Base2st.transform.position + vDir * 8.0f;
				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
				aiChase.BuildInfieldAI(vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE, -1);
		}


		/// <summary>
		/// Used when the first baseman takes the ball. He cannot cover 1st himself, so the pitcher
		/// or the second baseman does, and the right fielder backs up near the target.
		/// </summary>
		private void FBMANFormation(AIPlayer aiPlayer, bool bHomeRun)
		{
				Vector3 vTargetPos = Vector3.zero;
				Vector3 vBackUpPos = Vector3.zero;
				aiPlayer.GetCurrAITargetPos(out vTargetPos);

				AIPlayer aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);

				//Foul球不需要設定捕手位置
				if (GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS && bHomeRun == false)
				{
						aiChase.BuildInfieldAI(m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
						m_BasePlayerList[3] = aiChase;
						m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);
				}


				// When the target lies past 1st base in z, 30 is passed to
				// Utility.CheckRandomPer100. A true result sends the pitcher to cover 1st, and in
				// that case the second baseman gets no new AI here.
				if (vTargetPos.z > m_Base1st.transform.position.z)
				{
						if (Utility.CheckRandomPer100(30))
						{
								aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
								aiChase.BuildInfieldAI(m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
								m_BasePlayerList[0] = aiChase;
								m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
						}
						else
						{
								aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
								// The pitcher's backup point comes from CalcMeterApproachPos with
								// 3.0 as its distance argument, relative to the target.
								vBackUpPos = CalcMeterApproachPos(aiChase, vTargetPos, 3.0f);
								aiChase.BuildInfieldAI(vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE, -1);

								aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
								aiChase.BuildInfieldAI(m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
								m_BasePlayerList[0] = aiChase;
								m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
						}
				}
				else
				{
						// When the target is not past 1st in z, the coverer is always the second
						// baseman and the pitcher always backs up.
						aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
						vBackUpPos = CalcMeterApproachPos(aiChase, vTargetPos, 3.0f);
						aiChase.BuildInfieldAI(vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE, -1);

						aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
						aiChase.BuildInfieldAI(m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
						m_BasePlayerList[0] = aiChase;
						m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
				}


				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
				aiChase.BuildInfieldAI(m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
				m_BasePlayerList[1] = aiChase;
				m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);

				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
				aiChase.BuildInfieldAI(m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
				m_BasePlayerList[2] = aiChase;
				m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);


				// The right fielder backs up the first baseman's target in every branch.
				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_RFMAN);
				vBackUpPos = CalcMeterApproachPos(aiChase, vTargetPos, 3.0f);
				aiChase.BuildInfieldAI(vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE, -1);
		
		
		}

		/// <summary>
		/// Stops backups once the first baseman has the ball. The z test mirrors the one in
		/// FBMANFormation, but it uses aiPlayer's current position instead of the AI target point.
		/// </summary>
		public void FBMANHitBallCatch(AIPlayer aiPlayer)
		{
				Vector3 vBallPos = aiPlayer.GetGameObject().transform.position;


				AIPlayer aiChase;
				// Past 1st in z the pitcher is left running, since he may be covering 1st base.
				// Otherwise he is stopped.
				if (vBallPos.z > m_Base1st.transform.position.z)
				{
				}
				else
				{
						aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
						aiChase.InitStopAI();
				}

				// The right fielder, who backs up in every FBMANFormation branch, is always
				// stopped.
				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_RFMAN);
				aiChase.InitStopAI();
		}


		public void FBMANReturn()
		{
				// The second baseman is the fielder FBMANFormation may send to cover 1st, so his
				// role tells whether he took that job.
				AIPlayer aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
				// The second baseman is stopped only while his base role is 1st base. Any other role
				// leaves him moving.
				if (aiChase.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_1STBASE)
				{
						aiChase.InitStopAI();
				}
		}



		/// <summary>
		/// Used when the second baseman takes the ball: the shortstop covers 2nd, the pitcher backs
		/// up at a computed spot, and the center and right fielders back up near the target.
		/// </summary>
		private	void SBMANFormation(AIPlayer aiPlayer, bool bHomeRun)
		{
				Vector3 vTargetPos = Vector3.zero;
				Vector3 vBackUpPos = Vector3.zero;
				aiPlayer.GetCurrAITargetPos(out vTargetPos);


				AIPlayer aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);

				//Foul球不需要設定捕手位置
				if (GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS && bHomeRun == false)
				{
						aiChase.BuildInfieldAI(m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
						m_BasePlayerList[3] = aiChase;
						m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);
				}

				// aiChase is still the catcher here, so CalcPitcherPosition receives the catcher.
				// The pitcher is fetched only on the next line.
				Vector3 vPitcherPos = m_FormFuncManager.CalcPitcherPosition(aiChase);
				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
				aiChase.BuildInfieldAI(vPitcherPos, AI_STATUS2.eAS2_BACKUP_TRACE, -1);


				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
				aiChase.BuildInfieldAI(m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
				m_BasePlayerList[0] = aiChase;
				m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);

				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
				aiChase.BuildInfieldAI(m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
				m_BasePlayerList[1] = aiChase;
				m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);

				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
				aiChase.BuildInfieldAI(m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
				m_BasePlayerList[2] = aiChase;
				m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);



				// Both outfield backups approach the target through CalcMeterApproachPos, with 3.0
				// as its distance argument.
				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
				vBackUpPos = CalcMeterApproachPos(aiChase, vTargetPos, 3.0f);
				aiChase.BuildInfieldAI(vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE, -1);


				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_RFMAN);
				vBackUpPos = CalcMeterApproachPos(aiChase, vTargetPos, 3.0f);
				aiChase.BuildInfieldAI(vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE, -1);
		}

		/// <summary>
		/// These are the same two fielders SBMANFormation sent to back up.
		/// </summary>
		public void SBMANHitBallCatch()
		{
				//將兩位外野手停止追球
				AIPlayer aiChase;
				// InitStopAI is called with no check of their current state.
				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
				aiChase.InitStopAI();

				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_RFMAN);
				aiChase.InitStopAI();
		}


		/// <summary>
		/// Stops the shortstop only if he holds the 2nd-base role, which SBMANFormation gives him.
		/// </summary>
		public void SBMANReturn()
		{
				AIPlayer aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
				if (aiChase.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_2STBASE)
				{
						aiChase.InitStopAI();
				}
		}








		/// <summary>
		/// Mirror of SBMANFormation for the shortstop: the second baseman covers 2nd, and the left
		/// and center fielders back up near the target.
		/// </summary>
		private	void SSMANFormation(AIPlayer aiPlayer, bool bHomeRun)
		{
				Vector3 vTargetPos = Vector3.zero;
				Vector3 vBackUpPos = Vector3.zero;
				aiPlayer.GetCurrAITargetPos(out vTargetPos);


				AIPlayer aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);

				//Foul球不需要設定捕手位置
				if (GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS && bHomeRun == false)
				{
						aiChase.BuildInfieldAI(m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
						m_BasePlayerList[3] = aiChase;
						m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);
				}


				// As in SBMANFormation, the catcher is passed to CalcPitcherPosition before
				// aiChase is switched to the pitcher.
				Vector3 vPitcherPos = m_FormFuncManager.CalcPitcherPosition(aiChase);
				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
				aiChase.BuildInfieldAI(vPitcherPos, AI_STATUS2.eAS2_BACKUP_TRACE, -1);


				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
				aiChase.BuildInfieldAI(m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
				m_BasePlayerList[0] = aiChase;
				m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);

				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
				aiChase.BuildInfieldAI(m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
				m_BasePlayerList[1] = aiChase;
				m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);

				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
				aiChase.BuildInfieldAI(m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1);
				m_BasePlayerList[2] = aiChase;
				m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);



				// The left and center fielders are the backups that SSMANHitBallCatch later stops.
				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_LFMAN);
				vBackUpPos = CalcMeterApproachPos(aiChase, vTargetPos, 3.0f);
				aiChase.BuildInfieldAI(vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE, -1);


				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
				vBackUpPos = CalcMeterApproachPos(aiChase, vTargetPos, 3.0f);
				aiChase.BuildInfieldAI(vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE, -1);
		}

		/// <summary>
		/// Stops the two outfield backups from SSMANFormation once the shortstop has the ball.
		/// </summary>
		public	void SSMANHitBallCatch()
		{
				//將兩位外野手停止追球
				AIPlayer aiChase;
				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
				aiChase.InitStopAI();

				aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_LFMAN);
				aiChase.InitStopAI();
		}

		/// <summary>
		/// Stops the second baseman only if he holds the 2nd-base role, which SSMANFormation gives
		/// him.
		/// </summary>
		public void SSMANReturn()
		{
				AIPlayer aiChase = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
				if (aiChase.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_2STBASE)
				{
						aiChase.InitStopAI();
				}
		}
}
