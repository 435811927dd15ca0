/*
 * Runs the computer side's in-game substitutions, the editor and debug overlays, the match's
 * server messages and the stadium ad dressing. PitcherChange reads the score, inning and current
 * pitcher's runs and stamina to pick a bullpen role, and ChangePitcher turns that role into an
 * actual pitcher and swaps him in. BatterChange does the same for pinch hitters, swapping lineup
 * and bench data before saving. Each request opens the loading UI and writes a packet, and
 * OnReceiveServerMessage reads the reply in the server's field order, closes the loading UI and
 * moves the scene on.
 */
using UnityEngine;

public partial class HDLSceneManager : MonoBehaviourExtend, INetwork
{
	// ===========================================================
	// Methods
	// ===========================================================


	private bool PitcherChange()
	{
		// Returns true only when a pitcher actually entered. The thresholds come from the AI
		// simulation table, read once here.
		AISimulationDataReader df = GlobalData.GetLevelManager().m_AISimulationData;
		
		AIPlayer currPitcher = m_AIPlayerManager.GetPitcher();
		AIPlayer startPitcher = null;
		// pointVariance is the fielding side's lead: the home team fields in the top half, so home
		// minus away. For example, home 5 and away 2 give 3, while the same score in the bottom
		// half gives -3. Any other inning type leaves the lead at 0 and startPitcher null.
		int pointVariance = 0;
		if (m_InningType == INNING_TYPE.eIT_TOP)
		{
			pointVariance =  m_HomeTeamPoint-m_AwayTeamPoint;
			startPitcher = m_AIPlayerManager.m_PitcherInfo.m_HomeStartPitcher;
		}
		else if (m_InningType == INNING_TYPE.eIT_BOTTOM)
		{
			pointVariance = m_AwayTeamPoint-m_HomeTeamPoint;
			startPitcher = m_AIPlayerManager.m_PitcherInfo.m_AwayStartPitcher;
		}

		bool bPitcherChaingeRun = false;
		bool bReliefChangeRun = false;

		// Starter: flagged once today's runs allowed reach the starter run limit, or once his
		// stamina rate falls to the table's stamina percent over 100 (a value of 30 means a rate
		// of 0.3 or less). An unflagged starter is never replaced, because the check returns here.
		if (currPitcher == startPitcher)
		{
			{
				if (currPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS) >= df.GetDataInt(AI_SIMULATION_DATA.eASD_SPITCHER_CHANGE_RUN) )
					bPitcherChaingeRun = true;

				if ( currPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate() <= df.GetData(AI_SIMULATION_DATA.eASD_PITCHER_CHANGE_STAMINA)/100.0f)
					bPitcherChaingeRun = true;

				if ( !bPitcherChaingeRun )
					return false;
			}
		}
		else 
		{
			{
				// Reliever: from the sixth inning on, a lead of 1 to 3, or any inning from the
				// 11th, skips his run and stamina checks. In that case bReliefChangeRun stays
				// false and only the role checks further down can replace him; for example, inning
				// 7 with a lead of 2 skips them.
				bool bSave = true;
				if ( m_Inning >= 6 )
				{
					if ( pointVariance <= 3 && pointVariance > 0 ) // 세이브 상황
						bSave = false;
					else if ( m_Inning >= 11 )
						bSave = false;
				}

				if ( bSave )
				{
					if (currPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS) >= df.GetDataInt(AI_SIMULATION_DATA.eASD_RPITCHER_CHANGE_RUN) )
						bReliefChangeRun = true;

					if ( currPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate() <= df.GetData(AI_SIMULATION_DATA.eASD_PITCHER_CHANGE_STAMINA)/100.0f)
						bReliefChangeRun = true;
				}
			}
		}

		if (bReliefChangeRun || bPitcherChaingeRun) //중간계투(특수) 등판
		{
			if (bReliefChangeRun) 
			{
				// The int overload of Random.Range excludes its upper bound, so iWork is 0 to 3
				// and a flagged reliever stays on one time in four.
				int iWork = UnityEngine.Random.Range(0, 4);
				if (iWork == 0)
					return false;
			}


			// 회에 따라 초반 이닝부터 가용가능 자원 갱신. 롱맨 - 연장전 특수 - 셋업 - 마무리
			if ( m_Inning <= 5 && pointVariance > 0 )
			{
				// Up to the fifth inning with a lead, and in a tied 10th, RP1 is tried first. If
				// that fails, control falls through to the score checks below, so a lead of 4 or
				// more in the early innings asks for RP1 a second time.
				if ( true == ChangePitcher( BPLAYER_RP_SLOT.eBRPS_RP1 ) )
					return true;
			}
			else if ( m_Inning == 10 && pointVariance == 0 ) //연장전 상식
			{
				if ( true == ChangePitcher( BPLAYER_RP_SLOT.eBRPS_RP1 ) )
					return true;
			}
			
			// Score picks the role: a lead above 3 asks RP1, a tie or a deficit of up to 2 asks
			// RP3, and a deficit of 3 or more asks LRP. ChangePitcher may fall back to any rested
			// arm, so true here does not mean the named slot came in.
			if ( pointVariance > 3 ) // 실점 구원
			{
				if ( true == ChangePitcher( BPLAYER_RP_SLOT.eBRPS_RP1 ) )
					return true;
			}
			
			if ( pointVariance <= 0 && pointVariance >= -2 ) // 동점, 2점차 까지 불펜 쇼트
			{
				if ( true == ChangePitcher( BPLAYER_RP_SLOT.eBRPS_RP3 ) )
					return true;
			}

			
			if ( pointVariance <= -3 ) // 3점차 이상 쇼트
			{
				if ( true == ChangePitcher( BPLAYER_RP_SLOT.eBRPS_LRP ) )
					return true;
			}
		}

		// Reached by a flagged starter for whom no change was made above, or by a reliever without
		// the run/stamina flag, including one kept by the save rule. Every role check below skips
		// when the current pitcher already holds that role.
		if (!bReliefChangeRun || bPitcherChaingeRun )
		{
			// 경기에 따라 막판 우선 가용가능 자원 갱신. 마무리 - 셋업 - 특수
			if ( m_Inning >= 9 )
			{
				// The closer enters from the ninth with a lead when the outs left in the half
				// inning meet the hold condition. For example, with 1 out, 2 outs remain, so a
				// condition of 2 or less brings him in. A tied extra inning never qualifies,
				// because the lead must be positive.
				int iCloserConditionOutCount = m_AIPlayerManager.GetHoldConditionOutCount( m_HomeTeamPoint, m_AwayTeamPoint );
				if ( (3-m_OutCount) >= iCloserConditionOutCount && pointVariance > 0 )
				{
					if ( currPitcher.m_AIPlayerData.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_CLOSER )
					{
						if ( true == ChangePitcher( BPLAYER_RP_SLOT.eBRPS_CLOSER ) )
							return true;
					}
				}
			}

			// Separate from the closer check: the 8th inning with a lead of 1 to 3, or a tied
			// 12th, asks for the setup man. The 6th or 7th with a lead of 1 to 3, or a tied 11th,
			// asks for RP2.
			if ( m_Inning == 8 && pointVariance <= 3 && pointVariance > 0 ) //8회 동일 상황
			{
				if ( currPitcher.m_AIPlayerData.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_SETTUP )
				{
					if ( true == ChangePitcher( BPLAYER_RP_SLOT.eBRPS_SETTUP ) )
						return true;
				}
			}
			else if ( m_Inning == 12 && pointVariance == 0 ) // 12회 동점
			{
				if ( currPitcher.m_AIPlayerData.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_SETTUP )
				{
					if ( true == ChangePitcher( BPLAYER_RP_SLOT.eBRPS_SETTUP ) )
						return true;
				}
			}
			else if ( m_Inning == 6 || m_Inning == 7 )
			{
				if ( pointVariance <= 3 && pointVariance > 0 ) // 실점 구원
				{
					if ( currPitcher.m_AIPlayerData.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_RP2 )
					{
						if ( true == ChangePitcher( BPLAYER_RP_SLOT.eBRPS_RP2 ) )
							return true;
					}
				}
			}
			else if ( m_Inning == 11 && pointVariance == 0 )
			{
				if ( currPitcher.m_AIPlayerData.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_RP2 )
				{
					if ( true == ChangePitcher( BPLAYER_RP_SLOT.eBRPS_RP2 ) )
						return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Brings in a pitcher for the requested role and returns true when one entered. The sub
	/// pitcher at the slot's own index is preferred if he has not played today and has at least 30%
	/// stamina. Otherwise the unused reliever with the highest stamina among indexes 0 to 4 comes
	/// in, then index 5. Whoever enters is tagged with the requested role.
	/// </summary>
	private bool ChangePitcher( BPLAYER_RP_SLOT slot )
	{
		bool bChangeRun = false;
		int iSubIndex = 0;
		AIPlayer otherTeamPlayer = null;
		AIPlayer currPitcher = m_AIPlayerManager.GetPitcher();
		
		// 원하는 롤의 투수가 아직 등판하지 않았을 경우 등판시킨다.
		otherTeamPlayer = m_AIPlayerManager.m_DefenseTeam.GetSubPitcher((int)slot);
		// Skipped when the slot is empty or its pitcher is already on the mound; in both cases the
		// search below runs.
		if (otherTeamPlayer != null && otherTeamPlayer != currPitcher ) 
		{
			if (otherTeamPlayer.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0 && otherTeamPlayer.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate() >= 0.3f)
			{
				bChangeRun = true;
				iSubIndex = (int)slot;
			}
			
			// The slot pitcher cannot come in, but the current pitcher already holds this role and
			// has stamina left, so he stays and the fallback search is skipped.
			if ( !bChangeRun && currPitcher.m_AIPlayerData.m_ReliefSlot == slot 
				&& currPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate() > 0)
			{
				return false;
			}
		}

		// 별다른 이유 없이 비어있는 계투중 한명 뽑아서 등판시켜봄
		if ( false == bChangeRun )
		{
			AIPlayer maxStaminaPlayer = null;
			float maxStaminaRate = 0.0f;
			int maxStaminaIndex = 0;
			for ( int i = 0; i <= 4; ++i )
			{
				// The requested index is skipped only once another candidate exists. If it is
				// scanned before any candidate, a slot pitcher turned down above for low stamina
				// can still win here.
				if (i == (int)slot && maxStaminaPlayer != null)
					continue;

				otherTeamPlayer = m_AIPlayerManager.m_DefenseTeam.GetSubPitcher(i);
				// Eligible means present, with a card ID above 0 and no game today. Raw stamina is
				// compared, using league stamina in mode 1. The strict comparison keeps the lower
				// index on ties (two pitchers at 50 keep the first), and a stamina of 0 never
				// wins, because the maximum starts at 0.
				if (otherTeamPlayer != null && otherTeamPlayer.m_AIPlayerData.GetPlayerCardInfo().GetCardID() > 0 && otherTeamPlayer.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0) 
				{
					float staminaRate = 0.0f;
					//if league mode
					if (GlobalData.g_eGameMode == 1)
					{
						staminaRate = otherTeamPlayer.m_AIPlayerData.GetPlayerCardInfo().GetCurrentLeagueStamina();
					}
					else
					{
						staminaRate = otherTeamPlayer.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStamina();
					}

					if ( maxStaminaRate < staminaRate )
					{
						maxStaminaPlayer = otherTeamPlayer;
						maxStaminaRate = staminaRate;
						maxStaminaIndex = i;
					}
				}
			}
			
			if ( null == maxStaminaPlayer )
			{
				// Index 5 is the last resort, taken with no stamina requirement.
				otherTeamPlayer = m_AIPlayerManager.m_DefenseTeam.GetSubPitcher(5);
				if (otherTeamPlayer != null && otherTeamPlayer.m_AIPlayerData.GetPlayerCardInfo().GetCardID() > 0 && otherTeamPlayer.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0) 
				{
					maxStaminaPlayer = otherTeamPlayer;
					maxStaminaIndex = 5;
				}
			}

			if ( null != maxStaminaPlayer )
			{
				bChangeRun = true;
				iSubIndex = maxStaminaIndex;  
			}
		}

		if ( true == bChangeRun )
		{
			// The pitcher is fetched again by the chosen index. His role is set after
			// OnPitcherChangeComplateButton, so the requested slot, not his own index, is what the
			// role checks in PitcherChange see next time.
			otherTeamPlayer = m_AIPlayerManager.m_DefenseTeam.GetSubPitcher(iSubIndex);
			OnPitcherChangeComplateButton( otherTeamPlayer );
			otherTeamPlayer.m_AIPlayerData.m_ReliefSlot = slot;
			GlobalData.GetLevelManager().ReportLogFile("HDLSceneManager Change PITCHER : OTHERTEAM");
			m_AIPlayerManager.Log_ChangePitcher();
			return true;
		}

		return false;
	}

	/// <summary>
	/// Pinch-hits for the attacking side and returns true when a candidate was found, even if
	/// ChangeBatter then refused him. It returns false when no change is due, no candidate
	/// qualifies, or the NL ninth-spot rule blocks it.
	/// </summary>
	private bool BatterChange()
	{
		AISimulationDataReader df = GlobalData.GetLevelManager().m_AISimulationData;
		// No pinch hitter before the table's batter change inning.
		if (m_Inning >= df.GetData(AI_SIMULATION_DATA.eASD_BATTER_CHANGE_INNING))
		{

			AIPlayer currPitcher = m_AIPlayerManager.GetPitcher();
			AIPlayer currHitter = m_AIPlayerManager.GetHitter();

			bool bBatterChangeRun = false;
			// Triggers: a runner in scoring position, or, from the eighth inning, a current hitter
			// who already has a hit today.
			if ( m_AIPlayerManager.m_BaseRunnerManager.IsScoringPosition() ) // 득점권
			{
				bBatterChangeRun = true;
			}
			else
			{
				if ( currHitter.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecord().GetHits() > 0 && m_Inning >= 8 )
				{
					bBatterChangeRun = true;
				}
			}

			if ( true == bBatterChangeRun )
			{
				bool bCurPitcherLeftHand = false;
				// LTLH and LTRH both count as a left-handed pitcher, which selects the batters' LP
				// split; every other hand uses the RP split.
				if ( currPitcher.m_AIPlayerData.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTLH || currPitcher.m_AIPlayerData.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTRH)
					bCurPitcherLeftHand = true;
				
				float fCurHitterAvg = 0.0f;
				float fOtherHitterAvg = 0.0f;

				AIPlayer otherTeamHitter = null;

				BPLAYER_DEF_POSITION eCurrPosition = (BPLAYER_DEF_POSITION)currHitter.m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition();
				AIPlayer maxAvgPlayer = null;
				float maxAvg = 0;
				int iChangeIndex = 0;
				for ( int i = 0; i < 5; ++i )
				{
					otherTeamHitter = m_AIPlayerManager.m_AttackTeam.GetSubBatter(i);
				
					// A bench batter qualifies if he has not played today and
					// Utility.CheckPositionDefence accepts him at the current hitter's defensive
					// position, so the fielding lineup stays filled.
					if (otherTeamHitter != null && otherTeamHitter.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0 && Utility.CheckPositionDefence( eCurrPosition, otherTeamHitter.m_AIPlayerData.GetPlayerCardBaseInfo().GetBatterPositionID()) )
					{
						if ( bCurPitcherLeftHand )
						{
							fCurHitterAvg = currHitter.m_AIPlayerData.GetPlayerCardBaseInfo().GetBatterStatLP();
							fOtherHitterAvg = otherTeamHitter.m_AIPlayerData.GetPlayerCardBaseInfo().GetBatterStatLP();
						}
						else
						{
							fCurHitterAvg = currHitter.m_AIPlayerData.GetPlayerCardBaseInfo().GetBatterStatRP();
							fOtherHitterAvg = otherTeamHitter.m_AIPlayerData.GetPlayerCardBaseInfo().GetBatterStatRP();		
						}

						// A candidate must beat the current hitter's split times the revision
						// factor and the best so far. For example, a current .250 with a revision
						// of 1.2 needs above .300, and the highest such candidate wins.
						if ( fOtherHitterAvg > (fCurHitterAvg*GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_BATTER_CHANGE_REVISION)) && 
							fOtherHitterAvg > maxAvg )
						{
							maxAvgPlayer = otherTeamHitter;
							maxAvg = fOtherHitterAvg;
							iChangeIndex = i;
						}
					}						
				}
				
				// 교체
				if ( null != maxAvgPlayer  )
				{
					// The by-button flag is cleared before the NL check, so it stays cleared even
					// when that check returns false.
					m_bChangeBatterByBtn = false;
					AISimulationTeam df_team = m_AIPlayerManager.m_AttackTeam.GetSimulationTeamData();
					// When the ninth lineup spot (index 8) is up for an NL team, no swap is made.
					if(df_team.m_CurrBatterLineUp == 8
						   && df_team.m_eLeague == TEAM_LEAGUE.NL)
					{
						return false;
					}

					if (m_AIPlayerManager.ChangeBatter(maxAvgPlayer))
					{
						m_HDLHitScene.m_PlayerBatter = m_AIPlayerManager.GetHitter();
						m_AIPlayerManager.InitilaizeResetHitter();
						m_HDLHitScene.m_AutoTrackingStartPos = Vector3.zero;

						// The incoming player's lineup index is read after ChangeBatter succeeded.
						// His bench entry and the lineup entry at that index then trade places: he
						// is marked as having played, inherits the outgoing player's defensive
						// position and play order, and the outgoing player keeps that play order
						// on the bench.
						int iBatterIndex = m_AIPlayerManager.m_AttackTeam.GetBatterCurrLineUP(maxAvgPlayer);

						AISimulationPlayer df_Temp = df_team.m_BatterLineup[iBatterIndex];
						df_team.m_BatterLineup[iBatterIndex] = df_team.m_BatterSub[iChangeIndex];
						df_team.m_BatterLineup[iBatterIndex].GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.GAMES, 1, false);
						df_team.m_BatterLineup[iBatterIndex].GetPlayerCardInfo().SetCurrGameDefensePosition(df_Temp.GetPlayerCardInfo().GetCurrGameDefensePosition());
						df_team.m_BatterLineup[iBatterIndex].m_DefensePosition = df_Temp.m_DefensePosition;
						df_team.m_BatterLineup[iBatterIndex].GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = iBatterIndex;
						df_team.m_BatterSub[iChangeIndex] = df_Temp;

						df_team.m_BatterSub[iChangeIndex].GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = iBatterIndex;
						
						// Stats are recomputed and the game saved after the swap, so a resumed
						// game holds the new lineup.
						m_HDLHitScene.m_PlayerBatter.CalcAIStat();
						
						SaveOnGameData();

						GlobalData.GetLevelManager().ReportLogFile("HDLSceneManager Change BATTER : OTHERTEAM");
						m_AIPlayerManager.Log_ChangeBatter();
						m_HDLHitScene.StartBatterAdmission();
					}
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Editor scene-view overlay: forwards to the player manager, hit scene and simulation manager,
	/// and draws the strike zone and the last pitch's end point.
	/// </summary>
	void OnDrawGizmos()
	{
		if (null != m_AIPlayerManager)
		{
			m_AIPlayerManager.OnDrawGizmos();
		}

		if (null != m_LevelManager)
		{
			float areaX = m_LevelManager.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
			float areaY = m_LevelManager.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
			// The zone spans x from minus to plus half its width. The top edge is YWIDTH plus
			// YHEIGHT, and the bottom edge is YHEIGHT alone. For example, width 0.5, YWIDTH 0.6
			// and YHEIGHT 0.4 give x from -0.25 to 0.25 and y from 0.4 to 1.0.
			areaX = m_LevelManager.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * -0.5f;
			areaY += m_LevelManager.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

			Vector2 vPos = new Vector2(areaX, areaY);
			Vector2 vPos2 = new Vector2(vPos.x + m_LevelManager.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH), m_LevelManager.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT));
		
			Gizmos.color = Color.blue;
			// The four edges are drawn at z -0.05, the same depth as the pitch marker below.
			Gizmos.DrawLine(new Vector3(vPos.x, vPos.y, -0.05f), new Vector3(vPos2.x, vPos.y, -0.05f));
			Gizmos.DrawLine(new Vector3(vPos.x, vPos.y, -0.05f), new Vector3(vPos.x, vPos2.y, -0.05f));
			Gizmos.DrawLine(new Vector3(vPos.x, vPos2.y, -0.05f), new Vector3(vPos2.x, vPos2.y, -0.05f));
			Gizmos.DrawLine(new Vector3(vPos2.x, vPos.y, -0.05f), new Vector3(vPos2.x, vPos2.y, -0.05f));

	
		}

		if (null != m_HDLHitScene)
		{
			Gizmos.color = Color.red;
			Vector3 vPos = m_HDLHitScene.m_PitchFinalPos;
			vPos.z = -0.05f;
			Gizmos.DrawSphere(vPos, 0.01f);
			m_HDLHitScene.OnDrawGizmos();
		}

		if(null != m_TBCManager && null != m_TBCManager.m_SimulationManager)
			m_TBCManager.m_SimulationManager.OnDrawGizmos();
	}

	public void PlayHDAnmation()
	{
		m_HDLHitScene.PlayHDAnmation();
	}

	/// <summary>
	/// A positive delay defers the animation through Unity's Invoke; zero or a negative delay plays
	/// it at once.
	/// </summary>
	public void PlayHDAnmation(float fInvokeTime)
	{
		if ( fInvokeTime > 0.0f )
		{
			Invoke("PlayHDAnmation", fInvokeTime);
		}
		else
		{
			PlayHDAnmation();
		}
	}

	public void OnEnterHomeRunScene()
	{
		m_AIPlayerManager.HomeRunScenePreWork();
	}

	private void OnGUI()
	{
		

		// Debug tool panel, drawn only while m_bPlayerTool is set. The buttons edit runners, outs,
		// counts and innings directly, and the Apply timescale button sits beside the left column,
		// whose buttons are 40 pixels apart.
		if (m_bPlayerTool)
		{
			int btnXPos = 10;

            if (GUI.Button(new Rect(100, 10, 80, 30), "Apply timescale"))
            {
                Time.timeScale = this.timeScale;
            }

			if (GUI.Button(new Rect(btnXPos, 10, 80, 30), "1루주자"))
			{
				m_AIPlayerManager.TOOLAddRunner(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
			}

			if (GUI.Button(new Rect(btnXPos, 50, 80, 30), "2루주자"))
			{
				m_AIPlayerManager.TOOLAddRunner(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
			}

			if (GUI.Button(new Rect(btnXPos, 90, 80, 30), "3루주자"))
			{
				m_AIPlayerManager.TOOLAddRunner(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
			}

			if (GUI.Button(new Rect(btnXPos, 130, 80, 30), "Out+"))
			{
				IncOutCount();
			}

			if (GUI.Button(new Rect(btnXPos, 170, 80, 30), "Out-"))
			{
				DecOutCount();
			}

			if (GUI.Button(new Rect(btnXPos, 210, 80, 30), "Strike+"))
			{
				IncStrikeCount(true);
			}

			if (GUI.Button(new Rect(btnXPos, 250, 80, 30), "Strike-"))
			{
				DecStrikeCount();
			}

			if (GUI.Button(new Rect(btnXPos, 290, 80, 30), "Ball+"))
			{
				IncBallCount(true);
			}

			if (GUI.Button(new Rect(btnXPos, 330, 80, 30), "Ball-"))
			{
				DecBallCount();
			}

			if (GUI.Button(new Rect(btnXPos, 370, 80, 30), "Inning+"))
			{
				IncInningCount();
			}

			if (GUI.Button(new Rect(btnXPos, 410, 80, 30), "Inning-"))
			{
				DecInningCount();
			}


			// Each toggle's label shows the hit scene's current mode, and a click flips it.
			if (m_HDLHitScene.GetAutoHit())
			{
				if (GUI.Button(new Rect(btnXPos, 450, 80, 30), "치기(자동)"))
				{
					m_HDLHitScene.TOOLToggleAutoHit();
				}
			}
			else
			{
				if (GUI.Button(new Rect(btnXPos, 450, 80, 30), "치기(수동)"))
				{
					m_HDLHitScene.TOOLToggleAutoHit();
				}
			}
			

			if (m_HDLHitScene.GetStrikeHit())
			{
				if (GUI.Button(new Rect(btnXPos, 490, 80, 30), "던지기(중간)"))
				{
					m_HDLHitScene.TOOLToggleStrikeHit();
				}
			}
			else
			{
				if (GUI.Button(new Rect(btnXPos, 490, 80, 30), "던지기(AI)"))
				{
					m_HDLHitScene.TOOLToggleStrikeHit();
				}
			}

			if (m_HDLHitScene.GetAutoHomeRun())
			{
				// The home run button flips auto hit as well as auto home run, in both states.
				if (GUI.Button(new Rect(btnXPos, 540, 80, 30), "홈런(자동)"))
				{
					m_HDLHitScene.TOOLToggleAutoHit();
					m_HDLHitScene.TOOLToggleAutoHomeRun();
				}
			}
			else
			{
				if (GUI.Button(new Rect(btnXPos, 540, 80, 30), "홈런(수동)"))
				{
					m_HDLHitScene.TOOLToggleAutoHit();
					m_HDLHitScene.TOOLToggleAutoHomeRun();
				}
			}


			if (m_HDLHitScene.GetAICodeHit())
			{
				if (GUI.Button(new Rect(btnXPos, 590, 80, 30), "AI코드히트"))
				{
					m_HDLHitScene.TOOLToggleAICodeHit();
				}
			}
			else
			{
				if (GUI.Button(new Rect(btnXPos, 590, 80, 30), "AI히트"))
				{
					m_HDLHitScene.TOOLToggleAICodeHit();
				}
			}
		}
	}

	/// <summary>
	/// Asks the server to continue the league match as an AI broadcast. The match type sent is
	/// always AI_NORMAL, and the reply A_LEAGUE_GAME_BROADCAST is handled by ReceiveGoAIPlay.
	/// </summary>
	public void REQ_GO_AIPLAY()
	{
		LEAGUE_MATCH_TYPE currLeagueMatchType = LEAGUE_MATCH_TYPE.eLMT_AI_NORMAL;

		GameUI.ActiveLoadingUI(true, string.Empty);

		// Field order: league UID, state as a byte, play round, total round, match UID, match type
		// as a byte.
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_GAME_BROADCAST);
		NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeagueUID());
		NETMANAGER.Write.Serialize((byte)LeagueManager.LeagueInfo.GetLeagueState());
		NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeaguePlayRound());
		NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeagueTotalRound());
		NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetMatchInfo().GetLeagueMatchUID());
		NETMANAGER.Write.Serialize((byte)currLeagueMatchType);
		NETMANAGER.Write.SerializeEnd();
	}

	//Battle Mode 
	public void Request_BattleModeGameReset()
	{
		//Battle모드에서 리셋해도 되는지 서버에 날려 본다. 

		GameUI.ActiveLoadingUI(true, string.Empty);
		
		// A bare request with no fields; the reply A_BATTLE_GAME_RESET only closes the loading UI.
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_GAME_RESET);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Reads the result byte first; the match type, item ID and item count follow only on success,
	/// so they are read only then.
	/// </summary>
	public void ReceiveGoAIPlay()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);
		byte eResult = NETMANAGER.Read.ReadByte();

		if (eResult == 0)
		{
 			byte matchtypedata = NETMANAGER.Read.ReadByte();
			int iItemID = NETMANAGER.Read.ReadInt32();
			int iItemCount = NETMANAGER.Read.ReadInt32();

			// 일단은 하드한체로 날라옴. 이유는 매치타입필드를 추가한게 아니고 세팅되지 않은 필드를 사용함.
			LeagueManager.LeagueInfo.GetMatchInfo().SetLeagueMatchType((LEAGUE_MATCH_TYPE)matchtypedata);
			// The local item count is lowered only when both the item ID and the count are
			// positive. A reply of zeros leaves items untouched.
			if (0 < iItemID && 0 < iItemCount)
			{
				bool bDecreaseItemDataResult = false;
				GlobalData.GetLevelManager().m_MyItemManager.DecreaseItemData((uint)iItemID, (short)iItemCount, out bDecreaseItemDataResult);
			}
			// The text broadcast starts only after the match type is stored.
			GoAIPlay();
		}
		else
		{			
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG((uint)eG_ID.eG_ALERT_popup_title_attention), BCommonStringTBL.GetStringG((uint)eG_ID.eG_ALERT_cannot), false));
		}
	}

	/// <summary>
	/// AI play from the pause menu: the rest of the game goes on as text broadcast.
	/// </summary>
	public void GoAIPlay()
	{
		StartTBC();
	}

	/// <summary>
	/// Leaves the match for the main menu. The game was saved after the last play, so it resumes
	/// from there.
	/// </summary>
	public void GoMainmenu()
	{
		GlobalData.GetPlayerCacheManager().ClearAll();
		m_LevelManager.PushScene(GameScene.SinglePlayMenuScene, false);
	}
	
	/// <summary>
	/// Each case must read exactly the fields its reply carries, in order, before acting on them.
	/// </summary>
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		switch(pType)
		{
			// 배틀모드 리셋
			case PROTOCAL_TYPE.A_LEAGUE_GAME_RESET:
			{
				GameUI.ActiveLoadingUI(false, string.Empty);
				// On success the league match's reset flag is cleared; any other result leaves it
				// as it was.
				byte eResult = NETMANAGER.Read.ReadByte();
				if (eResult == 0)
				{
					Debug.LogError("reset 1");
					LeagueManager.LeagueInfo.GetMatchInfo().SetLeagueMatchReset(false);
				}
			}
			break;
			// 경기 진행 속도 조절 결과
			case PROTOCAL_TYPE.A_DOUBLE_SPEED_PLAY:
			{
				m_bWaitingPacket = false;
				GameUI.ActiveLoadingUI(false, string.Empty);
				// The gold amount is read whatever the result, and it is spent only on success:
				// the player's points drop by it and fast mode starts.
				byte eResult = NETMANAGER.Read.ReadByte();
				int iGold = NETMANAGER.Read.ReadInt32();

				if (eResult == 0)
				{
					GlobalData.GetLevelManager().UpdateGamePoint(-iGold);
					m_TBCManager.m_SceneUI.FastModeStart();
				}
				else
				{
					// Error codes 1 to 4 are only logged; the player sees no popup.
					switch(eResult)
					{
					case 1:
						Debug.LogError("A_DOUBLE_SPEED_PLAY ERROR : E_NOT_ENOUGH_MONEY");
						break;
					case 2:
						Debug.LogError("A_DOUBLE_SPEED_PLAY ERROR : E_INVALID_COST");
						break;
					case 3:
						Debug.LogError("A_DOUBLE_SPEED_PLAY ERROR : E_INVALID_MATCH");
						break;
					case 4:
                        Debug.LogError("A_DOUBLE_SPEED_PLAY ERROR : E_ALREADY_SPEEDUP");
						break;
					default:
						Debug.LogError("A_DOUBLE_SPEED_PLAY ERROR : ERROR CODE INVALID");
						break;
					}
				}
			}
			break;
			// 배틀 모드 개입 승인
			case PROTOCAL_TYPE.A_BATTLE_GAME_ENTRANCE:
			{

				GameUI.ActiveLoadingUI(false, string.Empty);
				m_TBCManager.m_SceneUI.ShowChancePlayPopUp(false);
				// The gold amount follows the result byte only on success.
				byte eResult = NETMANAGER.Read.ReadByte();

				if (eResult == 0)
				{
					int iGold = NETMANAGER.Read.ReadInt32();
					GlobalData.GetLevelManager().UpdateGamePoint(-iGold);

					//Added Battle mode money system
					GlobalData.GetLevelManager().m_BattleModeInGameCount++;


					// The next intervention's cost comes from the count after it is incremented:
					// count 0 costs the first price, count 1 the second. Any higher count costs
					// second + count × (second × increase); for example, second 100, increase 2
					// and count 2 give 500.
					if(GlobalData.GetLevelManager().m_BattleModeInGameCount == 0)
					{
						GlobalData.GetLevelManager().m_BattleModeInGameCost = 
							(int)BBattleModeCommonTBL.GetData(E_BATTLE_COMMON_DATA.eBCD_INTERVENTION_FIRST_GOLD);
					}
					else if(GlobalData.GetLevelManager().m_BattleModeInGameCount == 1)
					{
						GlobalData.GetLevelManager().m_BattleModeInGameCost = 
							(int)BBattleModeCommonTBL.GetData(E_BATTLE_COMMON_DATA.eBCD_INTERVENTION_SECOND_GOLD);
					}
					else
					{
						GlobalData.GetLevelManager().m_BattleModeInGameCost = 
							(int)BBattleModeCommonTBL.GetData(E_BATTLE_COMMON_DATA.eBCD_INTERVENTION_SECOND_GOLD) +
								GlobalData.GetLevelManager().m_BattleModeInGameCount
								*(
									(int)BBattleModeCommonTBL.GetData(E_BATTLE_COMMON_DATA.eBCD_INTERVENTION_SECOND_GOLD)
									*(int)BBattleModeCommonTBL.GetData(E_BATTLE_COMMON_DATA.eBCD_INTERVENTION_INCREASE_GOLD)
								 );
					}

					// The cost is capped; for example, a computed 500 with a maximum of 300
					// becomes 300.
					if(GlobalData.GetLevelManager().m_BattleModeInGameCost >=
						(int)BBattleModeCommonTBL.GetData(E_BATTLE_COMMON_DATA.eBCD_INTERVENTION_INCREASE_GOLD_MAX))
					{
						GlobalData.GetLevelManager().m_BattleModeInGameCost =
							(int)BBattleModeCommonTBL.GetData(E_BATTLE_COMMON_DATA.eBCD_INTERVENTION_INCREASE_GOLD_MAX);
					}

					TBCToPlay();
				}
				// 입장료 0원이 있으면 정상
				else if(eResult == 1)
				{
					// The OK of this popup calls Key_Error, which leaves the match for the main
					// menu.
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG((uint)eG_ID.eG_ALERT_popup_title_attention), BCommonStringTBL.GetStringG((uint)eG_ID.eG_ALERT_intervene_not_enough_key), false, Key_Error));
				}
				else if(eResult == 2)
				{
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG((uint)eG_ID.eG_ALERT_popup_title_attention), BCommonStringTBL.GetStringG((uint)eG_ID.eG_ALERT_BATTLEMODE_EVENT), false));
				}
				// 라이브가 끝난 경기 (체크용)
				// document에 모든 경기가 종료됐으면~~ 이런것이 필요함. 
				// 이것은 소켓이 끊어졌을 경우도 해당해서 저 문구를 띄워주면서 종료하는 식으로 변경.
				else
				{
					// Any other result shows the error code in a popup whose OK also leaves the
					// match.
					Control_NetworkException(eResult);
				}
				
			}
			break;
			// 배틀 리셋
			case PROTOCAL_TYPE.A_BATTLE_GAME_RESET:
			{
				// The result byte is read only to consume the reply's field.
				byte eResult = NETMANAGER.Read.ReadByte();

				GameUI.ActiveLoadingUI(false, string.Empty);
			}
			break;
			// GoAiGame, GoBattleLive
			case PROTOCAL_TYPE.A_LEAGUE_GAME_BROADCAST:
			{	
				GameUI.ActiveLoadingUI(false, string.Empty);
				// ReceiveGoAIPlay closes the loading UI again and reads the result itself.
				ReceiveGoAIPlay();
			}
			break;
			
			case PROTOCAL_TYPE.A_MATCHDAY_ENTRANCE:
			{	
				GameUI.ActiveLoadingUI(false, string.Empty);
				byte eResult = NETMANAGER.Read.ReadByte();
				if (eResult == 0)
				{
					int iGold = NETMANAGER.Read.ReadInt32();
					GlobalData.GetLevelManager().UpdateGamePoint(-iGold);
					// Chance play is cancelled before switching to hand play, and the play type is
					// set to all after TBCToPlay.
					m_TBCManager.m_SimulationManager.m_ChancePlayCancel = true;
					TBCToPlay();
					m_CurSimulationManager.m_Type = eGAME_PLAY_TYPE.eGPT_ALL;
				}
				else
				{
					// Results 1 and 2 show one message, and 3 and any other result show another;
					// no gold is read or spent.
					if (eResult == 1)
					{
						GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG((uint)eG_ID.eG_ALERT_popup_title_attention), BCommonStringTBL.GetStringG((uint)eG_ID.eG_ALERT_BATTLE_LIVE_2), false));
					}
					else if(eResult == 2)
					{
						GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG((uint)eG_ID.eG_ALERT_popup_title_attention), BCommonStringTBL.GetStringG((uint)eG_ID.eG_ALERT_BATTLE_LIVE_2), false));
					}
					else if(eResult == 3)
					{
						GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG((uint)eG_ID.eG_ALERT_popup_title_attention), BCommonStringTBL.GetStringG((uint)eG_ID.eG_ALERT_BATTLE_LIVE), false));
					}
					else
					{
						GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG((uint)eG_ID.eG_ALERT_popup_title_attention), BCommonStringTBL.GetStringG((uint)eG_ID.eG_ALERT_BATTLE_LIVE), false));
						//개입 실패 처리
					}
				}
			}
			break;

			case PROTOCAL_TYPE.A_TUTORIAL_COMPLETE:
			{
				OnReceiveServer_REQ_TUTORIAL();
			}
			break;
		}
	}

	/// <summary>
	/// The scene ignores connect and disconnect events.
	/// </summary>
	public void OnConnectServer()
	{
	}

	public void OnDisconnectServer()
	{
	}

	/// <summary>
	/// The OK of an error pop-up leaves the match.
	/// </summary>
	public void Key_Error(GameObject go)
	{
		GoMainmenu();
	}

	void Control_NetworkException(int nErrorCode)
	{
		// The popup title ID is reused as the label before the numeric error code; the OK leaves
		// the match through Key_Error.
		GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501u), BCommonStringTBL.GetStringG(220508u) + "\n" + BCommonStringTBL.GetStringG(1090501u) + " = " + nErrorCode, true, Key_Error));
	}

	void _NOTIFY_GAME_SCENE()
	{
		// Nothing is sent while no writer exists.
		if (NETMANAGER.Write != null)
		{
			// Mode 2 reports battle, 1 league and 0 match day. Any other mode sends nothing.
			if(GlobalData.g_eGameMode == 2)
			{
				NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
				NETMANAGER.Write.Serialize((byte)E_SERVER_GAME_SCENE.eGS_BATTLE);
				NETMANAGER.Write.SerializeEnd();
			}
			else if(GlobalData.g_eGameMode == 1)
			{
				NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
				NETMANAGER.Write.Serialize((byte)E_SERVER_GAME_SCENE.eGS_LEAGUE);
				NETMANAGER.Write.SerializeEnd();
			}
			else if(GlobalData.g_eGameMode == 0)
			{
				NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
				NETMANAGER.Write.Serialize((byte)E_SERVER_GAME_SCENE.eGS_MATCHDAY);
				NETMANAGER.Write.SerializeEnd();
			}
		}
	}

	/// <summary>
	/// Sends the entrance cost as an Int32. The reply A_MATCHDAY_ENTRANCE charges the gold the
	/// server returns, not this value.
	/// </summary>
	public void _REQ_MATCHDAY_ENTRANCE(int nEntranceCost)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);
		
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_MATCHDAY_ENTRANCE);
		NETMANAGER.Write.Serialize(nEntranceCost);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Stepping into a league broadcast costs nothing, so no request goes out: as after a paid
	/// match day entrance, the chance play is cancelled and the rest is played by hand.
	/// </summary>
	public void onLeagueGameEntrance()
	{
		m_TBCManager.m_SimulationManager.m_ChancePlayCancel = true;
		TBCToPlay();
		m_CurSimulationManager.m_Type = eGAME_PLAY_TYPE.eGPT_ALL;
	}

	/// <summary>
	/// Claims the reward of the finished attack or defence tutorial. The tutorial goes as its own
	/// bit (attack 1, defence 2), as in the team management and shop scenes.
	/// </summary>
	public void _REQ_TUTORIAL()
	{
		GameUI.ActiveLoadingUI(true, string.Empty);

		// Any tutorial type other than attack or defence sends 0.
		short nScenarioValue = 0;
		switch (Singlton<TutoManager>.I.GetTutoType())
		{
		case eTutoType.ATTACK:
			nScenarioValue = 0x01;
			break;

		case eTutoType.DEFENCE:
			nScenarioValue = 0x02;
			break;
		}

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TUTORIAL_COMPLETE);
		NETMANAGER.Write.Serialize(nScenarioValue);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Reply: result byte, then the reward mask (Int16), both read whatever the result.
	/// </summary>
	void OnReceiveServer_REQ_TUTORIAL()
	{
		// Both fields are consumed before branching. On failure the error popup's OK goes through
		// OnTutoErrorBack to the reward click, so the tutorial flow still continues.
		byte nResult = NETMANAGER.Read.ReadByte();
		short nScenario = NETMANAGER.Read.ReadInt16();

		if (nResult == 0)
		{
			Singlton<TutoManager>.I.InitReward(nScenario);
		}
		else
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220508), true, OnTutoErrorBack));
		}
		GameUI.ActiveLoadingUI(false, string.Empty);
	}

	public void OnTutoErrorBack(GameObject go)
	{
		OnClick_Rward();
	}

	public void OnClick_StringFinish()
	{
		Singlton<TutoManager>.I.OnClick_StringFinish();
	}

	public void OnClick_Balloon()
	{
		Singlton<TutoManager>.I.OnClick_Balloon();
	}

	public void OnClick_Touch()
	{
		Singlton<TutoManager>.I.OnClick_Touch();
	}

	public void OnClick_Rward()
	{
		Singlton<TutoManager>.I.OnClick_Reward();
	}

	/// <summary>
	/// Ends the tutorial first, then takes the same reward path as the error popup.
	/// </summary>
	public void OnClick_BackOk()
	{
		Singlton<TutoManager>.I.SetTutoEnd(true);
		OnTutoErrorBack(null);
	}

	public void OnClick_BackClose()
	{
		m_MainUI.m_TutoBack.SetActive(false);
	}

	void BallResult_Batter()
	{
		// True marks the pitching zone entry as a batter result, false as a plain ball result.
		m_MainUI.AddPitchingZone(true);
	}

	void BallResult()
	{
		m_MainUI.AddPitchingZone(false);
	}

	void CatcherMotion()
	{
		m_HDLHitScene.PlayCatcherMotionEx();
	}

	/// <summary>
	/// After a bad release the pitching guide is shown while the next pitch is chosen.
	/// </summary>
	public void ShowPitchingGuide()
	{
		PichingGuide.SetActive(true);
	}

	/// <summary>
	/// The throw gauge takes the place of the pitching guide.
	/// </summary>
	public void S_ZoneInvoke()
	{
		PichingGuide.SetActive(false);
	}

	public void DeactivePowder()
	{
		m_Powder.SetActive(false);
	}

	public void DeactivePowder2()
	{
		m_Powder2.SetActive(false);
	}

	/// <summary>
	/// The large hit effect shows at the point of contact of a strong hit; it is switched off
	/// before each hit.
	/// </summary>
	public void SetEffHitLarge(bool bActive, Vector3 pos)
	{
		// Both the world effect and its UI effect follow bActive. The position is moved only when
		// showing, so hiding keeps the last point.
		m_Eff_Hit_Large.SetActive(bActive);
		m_Eff_Hit_Large_UIeffect.SetActive(bActive);
		if (bActive)
		{
			m_Eff_Hit_Large.transform.position = pos;
		}
	}
	
	/// <summary>
	/// Dresses the stadium's ad boards from the row for the current ground file. Without a row it
	/// logs a warning and changes nothing.
	/// </summary>
	private void SetStadiumAD()
	{
		BStadiumAdTBL LocalStadiumAdTBL = m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_STADIUM_AD_TBL) as BStadiumAdTBL;
		BStadiumAd currStadium;
		if(false == LocalStadiumAdTBL.FindFromTBL(GlobalData.g_groundFileName, out currStadium))
		{
			Debug.LogWarning("-SetStadiumAD BStadiumAdTBL Data Error");
			return;
		}

		// The first bundle name goes with commercial and slide boards, the second with the logo
		// and dugouts.
		string[] assetBundle = new string[]
		{
			"AssetBundle_Texture_Commercial_",
			"AssetBundle_Texture_Season_"
		};

		// Texture paths are folder plus the table's texture name; for example, a commercial
		// texture is loaded from Texture/Commercial/ followed by that name.
		string[] AD_Folder = new string[]
		{
			"Texture/Commercial/",
			"Texture/Season/A_common/",
			"Texture/Season/Dugout/"
		};


		// Commercial
		for(int i = 0; i < 3; ++i)
		{
			// An object name of "0" marks an unused entry. Named objects missing from the scene
			// are skipped, because GameObject.Find returns null.
			if(currStadium.m_Commercial[i].m_Obj != "0")
			{
				GameObject adObj = GameObject.Find(currStadium.m_Commercial[i].m_Obj);
				if(null != adObj)
				{
					SetStadiumObj(adObj, currStadium.m_Commercial[i], assetBundle[0], AD_Folder[0]);
				}
			}
		}

		// Slide
		for(int i = 0; i < 4; ++i)
		{
			if(currStadium.m_Slide[i].m_Obj != "0")
			{
				GameObject adObj = GameObject.Find(currStadium.m_Slide[i].m_Obj);
				if(null != adObj)
				{
					SetStadiumObj(adObj, currStadium.m_Slide[i], assetBundle[0], AD_Folder[0]);
				}
			}
		}

		// Season Logo
		if(currStadium.m_Logo.m_Obj != "0")
		{
			GameObject adObj = GameObject.Find(currStadium.m_Logo.m_Obj);
			if(null != adObj)
			{
				SetStadiumObj(adObj, currStadium.m_Logo, assetBundle[1], AD_Folder[1]);
			}
		}
		
		// DugOut
		for(int i = 0; i < 2; ++i)
		{
			if(currStadium.m_DugOut[i].m_Obj != "0")
			{
				GameObject adObj = GameObject.Find(currStadium.m_DugOut[i].m_Obj);
				if(null != adObj)
				{
					SetStadiumObj(adObj, currStadium.m_DugOut[i], assetBundle[1], AD_Folder[2]);
				}
			}
		}
	}

	/// <summary>
	/// Puts the ad texture on a board. A board with several materials gets it only on those whose
	/// name holds the table's material name.
	/// </summary>
	private void SetStadiumObj(GameObject go, STADIUM_DEFALUT data, string bundleName, string fileName)
	{
		Material[] materials = go.GetComponent<MeshRenderer>().materials;
		// A board with a single material gets the texture whatever the material's name.
		if (materials.Length > 1)
		{
			for (int i = 0; i < materials.Length; i++)
			{
				if (materials[i].name.Contains(data.m_Mat))
				{
					materials[i].SetTexture("_MainTex", Singlton<AssetBundleManager>.I.LoadData_Object(fileName + data.m_Tex, false) as Texture);
				}
			}
		}
		else
		{
			go.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Singlton<AssetBundleManager>.I.LoadData_Object(fileName + data.m_Tex, false) as Texture);
		}
	}

	/// <summary>
	/// The same for boards with a texture per season part: 0 in the regular season, 1 in the
	/// postseason, 2 in the World Series.
	/// </summary>
	private void SetStadiumObj(GameObject go, STADIUM_EXPEND data, string bundleName, string fileName)
	{
		// A postseason in any state but the World Series uses index 1, and outside the postseason
		// index 0.
		int index = 0;
		if (LeagueManager.LeagueInfo.IsLeaguePostseason())
		{
			if (LeagueManager.LeagueInfo.GetLeagueState() == LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES)
				index = 2;
			else
				index = 1;
		}

		// The chosen texture is passed as a plain board entry, so the material matching above
		// applies unchanged.
		SetStadiumObj(go, new STADIUM_DEFALUT { m_Obj = data.m_Obj, m_Mat = data.m_Mat, m_Tex = data.m_Tex[index] }, bundleName, fileName);
	}
}
