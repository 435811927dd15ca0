/*
 * Turns fielder and runner reports into baseball rulings: force-outs at a covered base, tag-outs,
 * runners put out for failing to return to a base after a caught fly, pickoff tags, stolen-base
 * results and runs scored at home. ReportJudgePlayer is the entry point and branches on the report
 * kind. For a ground ball it finds the catching fielder's base with CheckBaseMan and tries
 * AttackerForceOut, falling back to JudgePlay. Off the ground it uses RunnerBoundenReturnOut for
 * runners whose m_BoundenReturn names the fielder's base. m_AIBallStatus and m_bRunnerHoldThrow
 * decide which branch applies. Force and return outs share one sequence: update the hitter result,
 * free the attack slot, run the player's out handling, drop it from the minimap, signal the base
 * judge, send the fielder back, then raise the out count with commentary.
 */
using UnityEngine;
public partial class AIPlayerManager
{
    //ベースの役割で選手を探す
    public bool CheckBaseMan(AIPlayer aiPlayer, out AIBASE_PLAYER_ROLE aiBaseRole)
    {
        // Linear search. The index of the first slot holding this player is cast straight to
        // AIBASE_PLAYER_ROLE, so m_BasePlayerList must be ordered like that enum's values. A
        // player found at index 2 yields the role whose value is 2.
        for (int nCount = 0; nCount < m_BasePlayerList.Length; nCount++)
        {
            if (m_BasePlayerList[nCount] == aiPlayer)
            {
                aiBaseRole = (AIBASE_PLAYER_ROLE)nCount;
                return true;
            }
        }
        // A player not in the list yields eABPR_NONE and false, and callers then skip every
        // base-specific ruling.
        aiBaseRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
        return false;
    }
    public void HitterOut()
    {
        // Frees the hitter slot only. Unlike the out paths below, no judge call, out count or
        // minimap update happens here.
        m_BaseRunnerManager.RunnerOut(AIATK_PLAYER_ROLE.eAAPR_HITTER);
    }
    public bool AttackerForceOut(AIATK_PLAYER_ROLE aiRole, AIPlayer aiBaseMan)
    {
        // This is the runner in the attack slot that would be forced to this fielder's base.
        AIPlayer aiPlayer = m_BaseRunnerManager.GetPlayer(aiRole);
        if (aiPlayer == null)
        {
            // An empty slot returns false, and only then does the ground-ball caller fall back to
            // JudgePlay. Every other path returns true, whether or not anything was ruled.
            return false;
        }
        
        bool bForceOut = false;
        // bForceOut is true only when the runner is heading to the next base forward from its
        // slot: hitter to first, first runner to second, second runner to third, third runner to
        // home.
        switch (aiRole)
        {
            case AIATK_PLAYER_ROLE.eAAPR_HITTER:
                if (aiPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_1B)
                {
                    bForceOut = true;
                }
                break;
            case AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER:
                if (aiPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_2B)
                {
                    bForceOut = true;
                }
                break;
            case AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER:
                if (aiPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B)
                {
                    bForceOut = true;
                }
                break;
            case AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER:
                if (aiPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
                {
                    bForceOut = true;
                }
                break;
        }
        // The safe branch runs only when the runner has reached a base and that leg was toward the
        // forced base. Example: a first runner in state eABR_TO_2B with IsBaseReach true is called
        // safe at second. The same runner still short of the bag falls into the out branch.
        if (aiPlayer.IsBaseReach() == false || bForceOut == false)
        {
            // Even when the throw arrives first, an out is recorded only if the runner reports a
            // force-out state. Otherwise nothing is ruled and true is still returned.
            if (aiPlayer.IsForceOutState())
            {
                if (aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
                {
                    // A sacrifice bunt result is left unchanged. Any other hitter result becomes a
                    // plain out.
                    if (m_BattingInfo.m_Hitter.m_hitResult != AI_HIT_RESULT.eAHR_SACRIFICE_BUNT)
                    {
                        m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_OUT;
                    }
                }
                else
                {
                    // A forced runner other than the hitter sets the lead-runner force flag in the
                    // batting info instead of touching the hitter result.
                    m_BattingInfo.m_PrecedenceRunnerForceOut = true;
                }
                // RunnerOut and the later ChangeRunnerInfo both use the same attack role. The
                // judge call and the fielder return fall between them.
                m_BaseRunnerManager.RunnerOut(aiRole);
                aiPlayer.OutProcess();
                this.m_HDLSceneManager.RemoveFromMinimap(aiPlayer);
                // Only first, second and third base have a judge here. A force at home, with the
                // fielder in the eABPR_HOME slot, gets no JudgeOut call from this switch.
                switch (aiBaseMan.GetBaseRole())
                {
                    case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
                        m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_1ST, aiPlayer);
                        break;
                    case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
                        m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_2ST, aiPlayer);
                        break;
                    case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
                        m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_3ST, aiPlayer);
                        break;
                }
                // The covering infielder is sent back according to its AI role. Any other role is
                // left where it is.
                switch (aiBaseMan.GetAIRole())
                {
                    case AIPLAYER_ROLE.eAPR_FBMAN:
                        FBMANReturn();
                        break;
                    case AIPLAYER_ROLE.eAPR_SBMAN:
                        SBMANReturn();
                        break;
                    case AIPLAYER_ROLE.eAPR_SSMAN:
                        SSMANReturn();
                        break;
                    case AIPLAYER_ROLE.eAPR_TBMAN:
                        TBMANReturn();
                        break;
                }
                m_BaseRunnerManager.ChangeRunnerInfo(aiRole);
                if (m_HDLSceneManager != null)
                {
                    // The throw-result commentary is called with true on every out path in this
                    // file and with false on every safe path.
                    m_HDLSceneManager.AddOutCount(false);
                    m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_THROW_BALL_RESULT, true, null);
                }
            }
        }
        else
        {
            // The runner beat the throw, so the judge for the fielder's base signals safe and the
            // safe UI is shown.
            switch (aiBaseMan.GetBaseRole())
            {
                case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
                    m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_1ST);
                    break;
                case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
                    m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_2ST);
                    break;
                case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
                    m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_3ST);
                    break;
            }
            m_HDLSceneManager.ShowSafeUI();
            m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_THROW_BALL_RESULT, false, null);
        }
        return true;
    }
    public void RunnerBoundenReturnOut(AI_BASE_RUNNING aiBase, AIPlayer aiBaseMan)
    {
        
        // Checks every attack slot from 0 to 3 without stopping at a match, so one throw can
        // retire several runners who owe a return to the same base. Slot index n is cast to attack
        // role n for RunnerOut and ChangeRunnerInfo.
        for (int nCount = 0; nCount < 4; nCount++)
        {
            AIPlayer aiPlayer = m_BaseRunnerManager.GetPlayer(nCount);
            // Only runners whose m_BoundenReturn equals the base passed in are considered.
            if (aiPlayer != null && aiPlayer.m_BoundenReturn == aiBase)
            {
                // A runner is out if it has not reached a base, or if its current leg is not the
                // required return. Example: after a fly catch, a first runner owing
                // eABR_BACK_TO_1B that is still on eABR_TO_2B is called out at first.
                if (aiPlayer.IsBaseReach() == false || aiPlayer.m_CurrRunningState != aiBase)
                {
                    // Forward and return legs to the same base map to the same base judge.
                    switch (aiBase)
                    {
                        case AI_BASE_RUNNING.eABR_TO_1B:
                        case AI_BASE_RUNNING.eABR_BACK_TO_1B:
                            m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_1ST, aiPlayer);
                            break;
                        case AI_BASE_RUNNING.eABR_TO_2B:
                        case AI_BASE_RUNNING.eABR_BACK_TO_2B:
                            m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_2ST, aiPlayer);
                            break;
                        case AI_BASE_RUNNING.eABR_TO_3B:
                        case AI_BASE_RUNNING.eABR_BACK_TO_3B:
                            m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_3ST, aiPlayer);
                            break;
                    }
                    m_BaseRunnerManager.RunnerOut((AIATK_PLAYER_ROLE)nCount);
                    aiPlayer.OutProcess();
                    this.m_HDLSceneManager.RemoveFromMinimap(aiPlayer);
                    switch (aiBaseMan.GetAIRole())
                    {
                        case AIPLAYER_ROLE.eAPR_FBMAN:
                            FBMANReturn();
                            break;
                        case AIPLAYER_ROLE.eAPR_SBMAN:
                            SBMANReturn();
                            break;
                        case AIPLAYER_ROLE.eAPR_SSMAN:
                            SSMANReturn();
                            break;
                        case AIPLAYER_ROLE.eAPR_TBMAN:
                            TBMANReturn();
                            break;
                    }
                    m_BaseRunnerManager.ChangeRunnerInfo((AIATK_PLAYER_ROLE)nCount);
                    if (m_HDLSceneManager != null)
                    {
                        m_HDLSceneManager.AddOutCount(false);
                        m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_THROW_BALL_RESULT, true, null);
                    }
                }
                else if (aiPlayer.IsBaseReach())
                {
                    // The runner regained the required base in time, so the safe result is shown
                    // when a scene manager exists.
                    if (m_HDLSceneManager != null)
                    {
                        m_HDLSceneManager.ShowSafeUI();
                        m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_THROW_BALL_RESULT, false, null);
                    }
                    // Here JudgeOut is keyed on the runner's current leg, and only the forward
                    // legs to first, second and third make a judge call.
                    switch (aiPlayer.m_CurrRunningState)
                    {
                        case AI_BASE_RUNNING.eABR_TO_1B:
                            m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_1ST, aiPlayer);
                            break;
                        case AI_BASE_RUNNING.eABR_TO_2B:
                            m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_2ST, aiPlayer);
                            break;
                        case AI_BASE_RUNNING.eABR_TO_3B:
                            m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_3ST, aiPlayer);
                            break;
                    }
                }
            }
        }
    }
    public void ReportJudgeBall(AI_REPORT aiReport)
    {
        // Only a home-run report changes anything: the defending pitcher's strength is adjusted
        // with the home-run setting. All other reports are ignored.
        if (aiReport == AI_REPORT.eAR_HOME_RUN)
        {
            m_DefenseTeam.CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_HOMERUN);
        }
    }
    public void JudgePlay(AIPlayer aiBaseMan)
    {
        // Maps the fielder's base to the forward leg a runner would be on to arrive there. A
        // fielder with no base role, or at home, leaves eABR_NONE and skips the base check.
        AI_BASE_RUNNING aiBase = AI_BASE_RUNNING.eABR_NONE;
        switch (aiBaseMan.GetBaseRole())
        {
            case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
                aiBase = AI_BASE_RUNNING.eABR_TO_1B;
                break;
            case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
                aiBase = AI_BASE_RUNNING.eABR_TO_2B;
                break;
            case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
                aiBase = AI_BASE_RUNNING.eABR_TO_3B;
                break;
        }
        if (aiBase != AI_BASE_RUNNING.eABR_NONE)
        {
            // If the runner manager reports a runner on that leg's base, the base judge signals
            // safe.
            if (m_BaseRunnerManager.CheckBaseRunner(aiBase))
            {
                switch (aiBaseMan.GetBaseRole())
                {
                    case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
                        m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_1ST);
                        break;
                    case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
                        m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_2ST);
                        break;
                    case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
                        m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_3ST);
                        break;
                }
                m_HDLSceneManager.ShowSafeUI();
            }
        }
        // This check uses the AI role rather than the base role. It calls safe at home whenever
        // the fielder has the eAPR_HOME role, without looking at any runner.
        if (aiBaseMan.GetAIRole() == AIPLAYER_ROLE.eAPR_HOME)
        {
            m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_HOME);
        }
    }
	public void ReportJudgePlayer(AI_REPORT aiReport, AIPlayer aiPlayer)
	{
        switch (aiReport)
        {
            case AI_REPORT.eAR_FLY_CATCH:
                // A sacrifice fly result is kept. Any other catch turns the hitter result into an
                // out.
                if (m_BattingInfo.m_Hitter.m_hitResult != AI_HIT_RESULT.eAHR_SACRIFICE_FLY)
                {
                    m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_OUT;
                }
                // A foul fly out gets its own commentary before the batter's out is processed.
                if (GameRule.CheckFoulBall())
                {
                    m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_FOUL_FLY_OUT, false, null);
                }
                AIPlayer aiBatter = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
                m_BaseRunnerManager.RunnerOut(AIATK_PLAYER_ROLE.eAAPR_HITTER);
                aiBatter.OutProcess();
				this.m_HDLSceneManager.RemoveFromMinimap(aiBatter);
                if (m_HDLSceneManager != null)
                {
                    m_HDLSceneManager.AddOutCount(false);
                }
                m_BattingInfo.m_FlyCatch = true;
                // An infielder's catch with no runners on base leaves nothing to play, so that
                // fielder's AI is stopped.
                if (aiPlayer.IsInFielder() && m_BaseRunnerManager.IsEmptyRunner())
                {
                    m_DefenseTeam.InitStopAI(aiPlayer);
                }
                // Both branches mark the runners that must return to their bases, which
                // RunnerBoundenReturnOut later enforces. Only an AI-controlled offence also starts
                // the retouch behaviour, keyed to the catching fielder.
                if (m_HDLSceneManager.IsOffencePlayByAI())
                {
                    m_BaseRunnerManager.SetBoundenReturnRunner();
                    m_BaseRunnerManager.ActiveReTouch(aiPlayer);
                }
                else
                {
                    m_BaseRunnerManager.SetBoundenReturnRunner();
                }
                break;
            case AI_REPORT.eAR_BASE_CATCH:
            case AI_REPORT.eAR_BASE_REACH:
                AIBASE_PLAYER_ROLE aiBase = AIBASE_PLAYER_ROLE.eABPR_NONE;
				// A ground ball leads to force plays. Otherwise, the fielder holding a base either
				// tags a runner on a pickoff or puts out runners who owe a return to that base.
				if(this.GetAIBallStatus() == AI_BALL_STATUS.eABS_GROUND_STATUS)
				{
                	// A force ruling needs both conditions: the catching fielder covers a base,
                	// and the runner manager reports a runner for that base.
                	if (CheckBaseMan(aiPlayer, out aiBase) && m_BaseRunnerManager.CheckRunnerInBase(aiBase))
                	{
                	    switch (aiBase)
                	    {
                	        case AIBASE_PLAYER_ROLE.eABPR_1STBASE://１塁の野手
                	            // Each base forces the runner from the base behind it. JudgePlay
                	            // runs only when AttackerForceOut finds that slot empty.
                	            if (AttackerForceOut(AIATK_PLAYER_ROLE.eAAPR_HITTER, aiPlayer) == false)
                	            {
                	                this.JudgePlay(aiPlayer);
                	            }
                	            break;
                	        case AIBASE_PLAYER_ROLE.eABPR_2STBASE://2塁の野手
                	            if (AttackerForceOut(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER, aiPlayer) == false)
                	            {
                	                this.JudgePlay(aiPlayer);
                	            }
                	            break;
                	        case AIBASE_PLAYER_ROLE.eABPR_3STBASE://3塁の野手
                	            if (AttackerForceOut(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER, aiPlayer) == false)
                	            {
                	                this.JudgePlay(aiPlayer);
                	            }
                	            break;
                	        case AIBASE_PLAYER_ROLE.eABPR_HOME://ホームの野手
                	            // Home has no JudgePlay fallback, so an empty third-runner slot
                	            // produces no ruling.
                	            AttackerForceOut(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER, aiPlayer);
                	            break;
                	    }
                	}
				}
				else
				{
					if(CheckBaseMan(aiPlayer, out aiBase))
					{
						switch (aiBase)
						{
							case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
								// A pickoff applies only in the runner-hold state with the
								// hold-throw flag set, and only while the runners on the other two
								// bases are not running. Then the runner on this base is targeted
								// for a tag, but only if it is not stealing and has no running
								// leg.
								if ((m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS) && (m_bRunnerHoldThrow == true)
                                    && m_BaseRunnerManager.IsRunningPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER) == false && m_BaseRunnerManager.IsRunningPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER) == false)
								{//牽制球の場合、
									//残りのランナーを狩る
									AIPlayer runner = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
									if(runner.m_bSelectSteal == false && runner.m_CurrRunningState == AI_BASE_RUNNING.eABR_NONE)
									{
										aiPlayer.InitTagAI(runner);
									}
								}
								else
								{//牽制球でない場合、
									// Any other catch at first checks the runners who owe a return
									// to first.
									this.RunnerBoundenReturnOut(AI_BASE_RUNNING.eABR_BACK_TO_1B, aiPlayer);
								}
                                // The hold-throw flag is cleared after every catch at a covered
                                // base, so it applies to a single throw.
                                m_bRunnerHoldThrow = false;
								break;
							case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
								// Follows the same rule as first base, with the second runner as
								// the target and the first and third runners as the ones that must
								// not be running.
								if ((m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS) && (m_bRunnerHoldThrow == true)
                                    && m_BaseRunnerManager.IsRunningPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER) == false && m_BaseRunnerManager.IsRunningPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER) == false)
								{//牽制球の場合、
									//残りのランナーを狩る
									AIPlayer runner = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
									if(runner.m_bSelectSteal == false && runner.m_CurrRunningState == AI_BASE_RUNNING.eABR_NONE)
									{
										aiPlayer.InitTagAI(runner);
									}
								}
								else
								{//牽制球でない場合、
									this.RunnerBoundenReturnOut(AI_BASE_RUNNING.eABR_BACK_TO_2B, aiPlayer);
								}
                                m_bRunnerHoldThrow = false;
								break;
							case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
								// Follows the same rule again, with the third runner as the target
								// and the first and second runners as the ones that must not be
								// running.
								if ((m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS) && (m_bRunnerHoldThrow == true)
                                    && m_BaseRunnerManager.IsRunningPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER) == false && m_BaseRunnerManager.IsRunningPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER) == false)
								{//牽制球の場合、
									//残りのランナーを狩る
									AIPlayer runner = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
									if(runner.m_bSelectSteal == false && runner.m_CurrRunningState == AI_BASE_RUNNING.eABR_NONE)
									{
										aiPlayer.InitTagAI(runner);
									}
								}
								else
								{//牽制球でない場合、
									this.RunnerBoundenReturnOut(AI_BASE_RUNNING.eABR_BACK_TO_3B, aiPlayer);
								}
                                m_bRunnerHoldThrow = false;
								break;
						}
					}
				}
				//次の送球野手の捜索
				AIPlayer throwPlayer = null;
				// After any base catch or reach, if a runner is running toward this fielder's base
				// and SearchThrowPlayer returns false, the fielder starts tag AI against that
				// runner.
				if(m_BaseRunnerManager.IsRunningPlayer(aiPlayer.GetBaseRole(), out throwPlayer) && aiPlayer.SearchThrowPlayer() == false)
				{
					aiPlayer.InitTagAI(throwPlayer);
				}
                // During a pickoff, the fixed camera position is released once the ball reaches a
                // base.
                if (this.GetAIBallStatus() == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS)
                {
                    m_HDLSceneManager.SetCameraPositionFix(false);
                }
				break;
            case AI_REPORT.eAR_RUNNER_TAG:
				// Only the first slot whose runner reports IsTag is ruled out, because the loop
				// breaks after one out.
				for(int nCount = 0; nCount < 4; nCount++)
				{
					AIPlayer runner = m_BaseRunnerManager.GetPlayer(nCount);
					if(runner != null && runner.IsTag())
					{
						// A tagged hitter gets an out result. Another runner tagged during a
						// pickoff or steal also records a failed steal, passing its slot index.
						if (runner.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
						{
							m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_OUT;
						}
						else
						{
							if ((this.m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS) || (this.m_AIBallStatus == AI_BALL_STATUS.eABS_STEAL_STATUS))
							{
								AddStealFail(runner, nCount);
							}
						}
						AddRunningOut(runner);
						m_BaseRunnerManager.RunnerOut((AIATK_PLAYER_ROLE)nCount);
						runner.OutProcess();
						this.m_HDLSceneManager.RemoveFromMinimap(runner);

						// Unlike the force path, the judge here is chosen by the tagging fielder's
						// base and includes home.
						switch (aiPlayer.GetBaseRole())
						{
							case AIBASE_PLAYER_ROLE.eABPR_HOME:
								m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_HOME, runner);
								break;
							case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
								m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_1ST, runner);
								break;
							case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
								m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_2ST, runner);
                                break;
                            case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
                                m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_3ST, runner);
                                break;
						}
                        MotionEvent motionEvent = aiPlayer.GetMotionEvent();
                        // A fielder whose last motion was the blocking motion plays the matching
                        // end motion. Any other fielder plays the base-tag end motion.
                        if (motionEvent.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_AC)
                        {
                            aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_DE);
                        }
                        else
                        {
                            aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASE_TAG_1_DE);
                        }
                        if (m_HDLSceneManager != null)
                        {
                            m_HDLSceneManager.AddOutCount(false);
                            m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_THROW_BALL_RESULT, true, null);
                            // Tag outs also save the game data after the out is counted.
                            m_HDLSceneManager.SaveOnGameData();
                        }
                        break;
                    }
                }
                break;
            case AI_REPORT.eAR_BASE_RUN:
					// With three outs already recorded, a base arrival is ignored entirely,
					// including the two-runners check and the home-in scoring below.
					if(m_HDLSceneManager.GetOutCount() == 3)
					{
						return;
					}
					if(aiPlayer.IsTag())
					{
						// nBase encodes the runner's origin: first runner is 0, second is 1, third
						// is 2, and any other role, including the hitter, is 3.
						int nBase = 0;
						if(aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_1ST_RUNNER)
						{
							nBase = 0;
						}
						else if(aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_2ST_RUNNER)
						{
							nBase = 1;
						}
						else if(aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_3ST_RUNNER)
						{
							nBase = 2;
						}
						else
						{
							nBase = 3;
						}
						if (aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
						{
							m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_OUT;
						}
						else
						{
							if ((this.m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS) || (this.m_AIBallStatus == AI_BALL_STATUS.eABS_STEAL_STATUS))
							{
								AddStealFail(aiPlayer, nBase);
							}
						}
						AddRunningOut(aiPlayer);
						// The judge is the one at the base ahead of the origin: 0 goes to second,
						// 1 to third, 2 to home, and 3 to first. Example: a tagged second runner
						// has nBase 1 and is called out by the third-base judge.
						switch (nBase)
						{
							case 2:
								m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_HOME, aiPlayer);
								break;
							case 3:
								m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_1ST, aiPlayer);
								break;
							case 0:
								m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_2ST, aiPlayer);
								break;
							case 1:
								m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_3ST, aiPlayer);
								break;
						}

						MotionEvent motionEvent = aiPlayer.GetMotionEvent();
						if (motionEvent.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_AC)
						{
							aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_DE);
						}
						else
						{
							aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASE_TAG_1_DE);
						}
                        if (m_HDLSceneManager != null)
                        {
                            m_HDLSceneManager.AddOutCount(false);
                            m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_THROW_BALL_RESULT, true, null);
                            m_HDLSceneManager.SaveOnGameData();
                        }
                        // On this path the player is given the eAPR_OUTER role directly, rather
                        // than going through RunnerOut and OutProcess as the other out paths do.
                        aiPlayer.SetAIRole(AIPLAYER_ROLE.eAPR_OUTER);
						this.m_HDLSceneManager.RemoveFromMinimap(aiPlayer);
					}
					else
					{
						// An untagged arrival is handled according to the leg the runner was on.
						switch (aiPlayer.m_CurrRunningState)
						{
                            case AI_BASE_RUNNING.eABR_TO_1B:
                                // On a ground ball, a hitter records the base reached in
                                // m_HitterPassBase. On a pickoff or steal, the arrival counts as a
                                // successful steal with a safe call.
                                if (this.m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS)
                                {
                                    if (aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
                                    {
                                        aiPlayer.m_HitterPassBase = AIBASE_PLAYER_ROLE.eABPR_1STBASE;
                                    }
                                }
                                else if((this.m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS) || (this.m_AIBallStatus == AI_BALL_STATUS.eABS_STEAL_STATUS))
                                {
                                    m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_1ST);
                                    AddStealSuccess(aiPlayer);
                                }
                                // Arriving at the base the runner owed a return to clears that
                                // obligation.
                                if (aiPlayer.m_BoundenReturn == AI_BASE_RUNNING.eABR_BACK_TO_1B)
                                {
                                    aiPlayer.m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;
                                }
                                break;
                            case AI_BASE_RUNNING.eABR_TO_2B:
                                if (this.m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS)
                                {
                                    if (aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
                                    {
                                        aiPlayer.m_HitterPassBase = AIBASE_PLAYER_ROLE.eABPR_2STBASE;
                                    }
                                }
                                else if ((this.m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS) || (this.m_AIBallStatus == AI_BALL_STATUS.eABS_STEAL_STATUS))
                                {
                                    m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_2ST);
                                    AddStealSuccess(aiPlayer);
                                }
                                if (aiPlayer.m_BoundenReturn == AI_BASE_RUNNING.eABR_BACK_TO_2B)
                                {
                                    aiPlayer.m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;
                                }
                                break;
                            case AI_BASE_RUNNING.eABR_TO_3B:
                                if (this.m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS)
                                {
                                    if (aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
                                    {
                                        aiPlayer.m_HitterPassBase = AIBASE_PLAYER_ROLE.eABPR_3STBASE;
                                    }
                                }
                                else if ((this.m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS) || (this.m_AIBallStatus == AI_BALL_STATUS.eABS_STEAL_STATUS))
                                {
                                    m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_3ST);
                                    AddStealSuccess(aiPlayer);
                                }
                                if (aiPlayer.m_BoundenReturn == AI_BASE_RUNNING.eABR_BACK_TO_3B)
                                {
                                    aiPlayer.m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;
                                }
                                break;
                            case AI_BASE_RUNNING.eABR_TO_HOME:
                                if ((this.m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS) || (this.m_AIBallStatus == AI_BALL_STATUS.eABS_STEAL_STATUS))
                                {
                                    m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_HOME);
                                    AddStealSuccess(aiPlayer);
                                }
                                // Foul and bunt-out balls never score. Otherwise the runner's
                                // attack slot is found by scanning all four slots.
                                if ((m_AIBallStatus != AI_BALL_STATUS.eABS_FOUL_STATUS) && (m_AIBallStatus != AI_BALL_STATUS.eABS_BUNT_OUT_STATUS))
                                {
                                     AIPlayer runner = null;
                                     AIATK_PLAYER_ROLE role = AIATK_PLAYER_ROLE.eAAPR_NONE;
                                     // The scan does not break, so the last matching slot wins. No
                                     // match leaves runner null and role eAAPR_NONE, which skips
                                     // scoring.
                                     for(int nCount = 0; nCount < 4; nCount++)
                                     {
                                         if(aiPlayer == m_BaseRunnerManager.GetPlayer(nCount))
                                         {
                                             runner = m_BaseRunnerManager.GetPlayer(nCount);
                                             role = (AIATK_PLAYER_ROLE)nCount;
                                         }
                                     }
                                     // No run is scored on a dead ball, or while the runner still
                                     // owes a return to a base.
                                     if(!m_HDLSceneManager.CheckDeadBall() && runner != null && runner.m_BoundenReturn == AI_BASE_RUNNING.eABR_NONE)
                                     {
                                         m_BaseRunnerManager.RunnerHomeIn(role);
                                         // A runner that has not retouched, while IsWaitScore is
                                         // true, is set to wait, and no run is added here.
                                         if (runner.m_bReTouch == false && m_BaseRunnerManager.IsWaitScore())
                                         {
                                             runner.SetWaitRun(true);
                                         }
                                         else if (m_HDLSceneManager != null)
                                         {
                                             if (runner.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
                                             {
                                                 m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_HOMERUN;
                                             }
                                             // Steals of home and pickoff plays add the run
                                             // without an RBI.
                                             if ((this.m_AIBallStatus != AI_BALL_STATUS.eABS_STEAL_STATUS) && (this.m_AIBallStatus != AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS))
                                             {
                                                 m_BattingInfo.m_RBI++;
                                             }
                                             AddRuns(runner);
											 
											 // AddGamePoint gets true only when the ball physics
											 // reports the ball over the fence in the rolling
											 // state. A missing physics object or any other state
											 // passes false.
											 bool bIsFence = false;
											 BALL_PHYSICS_STATUS physicsStatus;
											 if(GlobalData.g_SMBallPhysic != null)
											 {
												if(GlobalData.g_SMBallPhysic.IsOverFence(out physicsStatus))
												{
													if(physicsStatus == BALL_PHYSICS_STATUS.eBPS_1_ROLLING)
													{
														bIsFence = true;
													}
												}
											 }				 
											 
											 if(bIsFence)
											 {
												m_HDLSceneManager.AddGamePoint(true);
											 }
											 else
											 {
												m_HDLSceneManager.AddGamePoint(false);
											 }
                                         }
										 // Home-team runners head to the first-base dugout and
										 // visitors to the third-base dugout. This, the role
										 // change and the home-in motion also run when the run was
										 // deferred.
										 Vector3 vDest = Vector3.zero;
                                         if(m_AttackTeam.GetDugOutType() == TEAM_TYPE.eTM_HOME)
                                         {
                                             vDest = this.m_1stDugBase.transform.position;
                                         }
                                         else
                                         {
                                             vDest = this.m_3stDugBase.transform.position;
                                         }
                                         runner.SetAIRole(AIPLAYER_ROLE.eAPR_HOME_RUNNER);
                                         runner.HomeInProcess(vDest);
										 this.m_HDLSceneManager.RemoveFromMinimap(runner);
                                     }
								}
							break;
						}
					}
					AIATK_PLAYER_ROLE outRole1 = AIATK_PLAYER_ROLE.eAAPR_NONE;
					AIATK_PLAYER_ROLE outRole2 = AIATK_PLAYER_ROLE.eAAPR_NONE;
					// When two runners share one base, the runner in outRole2 is retired and the
					// one in outRole1 is put in force-out state. This runs for tagged and untagged
					// arrivals alike.
					if (m_BaseRunnerManager.CheckOneBaseTwoRunner(out outRole1, out outRole2))
					{
						AIPlayer outrunner = m_BaseRunnerManager.GetPlayer(outRole2);
						if (outrunner.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
						{
							m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_OUT;
						}
						m_BaseRunnerManager.RunnerOut(outRole2);
						outrunner.OutProcess();
						this.m_HDLSceneManager.RemoveFromMinimap(outrunner);
						if (m_HDLSceneManager != null)
						{
							m_HDLSceneManager.AddOutCount(false);
						}

                        AIPlayer forceRunner = m_BaseRunnerManager.GetPlayer(outRole1);
                        m_BaseRunnerManager.SetRunnerForceOutState(forceRunner);
					}
                    // A runner whose current leg equals its owed return has its m_BoundenReturn
                    // cleared.
                    if (aiPlayer.m_CurrRunningState == aiPlayer.m_BoundenReturn)
                    {
                        aiPlayer.m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;
                    }
                    // Once every forced runner is safe, the pending home-in score is calculated.
                    if (m_BaseRunnerManager.IsForceOutRunnerAllSafe())
                    {
                        m_BaseRunnerManager.CalcHomeInScore();
                    }
                    break;
            }
		}
}
