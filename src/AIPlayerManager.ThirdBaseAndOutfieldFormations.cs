/*
 * Sets up the defensive AI for a hit ball fielded by the third baseman or by one of the
 * outfielders, giving every other fielder a target: a base to cover, a relay point on the ball's
 * path, or a backup spot near the chasing fielder's target. Each formation method first reads the
 * chasing fielder's current target. It then orders the catcher (unless the ball is foul or a home
 * run), the pitcher and the infielders, recording base coverers in m_BasePlayerList (index 0
 * first, 1 second, 2 third, 3 home) and a relay fielder in m_DefRelayMan. The matching
 * HitBallCatch methods run after the catch and stop the backup fielder and, for left and right,
 * the recorded relay fielder. The InFielderOver methods re-target one infielder through
 * InFielderResetAI, and small geometry helpers compute midpoints, relay points and a stand-off
 * point a set number of meters short of a target.
 */
using UnityEngine;

public partial class AIPlayerManager
{
	//--------------------------------------------------------------------
	// 일반타구 (도루타구) 수비진형 함수
	//--------------------------------------------------------------------
	void TBMANFormation(AIPlayer aiPlayer,bool bHomeRun)
	{
        //---------------------------------------------------------------------
        Vector3 vecAITargetPos = Vector3.zero;
		Vector3 vecBackUpPos   = Vector3.zero;
		
		// aiPlayer is the fielder chasing the ball; whatever target it currently holds becomes the
		// anchor for the left fielder's backup spot at the end of this method.
		aiPlayer.GetCurrAITargetPos(out vecAITargetPos);

		//---------------------------------------------------------------------
		// 포수 액션 톤을 설정한다.
        //---------------------------------------------------------------------
        AIPlayer aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
        // The catcher is sent to home plate and registered in slot 3 of m_BasePlayerList only for
        // a fair ball that is not a home run; on a foul or a home run the catcher gets no new
        // order here and slot 3 keeps its previous occupant.
        if ((GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS) && (bHomeRun == false))
		{
			aiSubPlayer.BuildInfieldAI(m_BaseHome.transform.position,AI_STATUS2.eAS2_POSITION_TRACE);
			// Slot 3 of m_BasePlayerList is the home plate entry; every formation in this file
			// puts the catcher there under the same condition.
			m_BasePlayerList[3] = aiSubPlayer;
			m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);
		}

		//---------------------------------------------------------------------
		// 투수 액션 톤을 설정한다.
        //---------------------------------------------------------------------
        aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
        // The pitcher's spot comes from the formation helper and is given as a backup trace rather
        // than a position trace, so the pitcher is never registered in m_BasePlayerList.
        Vector3 vecPitcherPos = m_FormFuncManager.CalcPitcherPosition(aiSubPlayer);
        aiSubPlayer.BuildInfieldAI(vecPitcherPos,AI_STATUS2.eAS2_BACKUP_TRACE);

        //---------------------------------------------------------------------
		// 1루수 액션을 설정한다.
        //---------------------------------------------------------------------
        aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
        // The first baseman goes straight to first base and takes slot 0 of the base list.
        aiSubPlayer.BuildInfieldAI(m_Base1st.transform.position,AI_STATUS2.eAS2_POSITION_TRACE);
        m_BasePlayerList[0] = aiSubPlayer;
        m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);


        //---------------------------------------------------------------------
        // 2루수 액션을 설정한다.
        //---------------------------------------------------------------------
        aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
        // The second baseman covers second base and takes slot 1.
        aiSubPlayer.BuildInfieldAI(m_Base2st.transform.position,AI_STATUS2.eAS2_POSITION_TRACE);
        m_BasePlayerList[1] = aiSubPlayer;
        m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);


        //---------------------------------------------------------------------
        // 유격수가 3루 베이스를 맡는다.
        //---------------------------------------------------------------------
        aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
        // With the shortstop on third base in slot 2, the third baseman gets no order in this
        // method; TBMANReturn later checks this base role to decide whether to stop the shortstop.
        aiSubPlayer.BuildInfieldAI(m_Base3st.transform.position,AI_STATUS2.eAS2_POSITION_TRACE);
        m_BasePlayerList[2] = aiSubPlayer;
        m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);

		//---------------------------------------------------------------------
		// 좌익수 액션 톤을 설정한다.
        //---------------------------------------------------------------------
        aiSubPlayer        = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_LFMAN);
        // The left fielder heads for a point 3 meters short of aiPlayer's target on the line from
        // the left fielder to it; from (0,0,0) toward a target at (10,0,0) the backup point is
        // (7,0,0).
        vecBackUpPos       = CalcMeterApproachPos(aiSubPlayer,vecAITargetPos,3.0f);
		aiSubPlayer.BuildInfieldAI(vecBackUpPos,AI_STATUS2.eAS2_BACKUP_TRACE);
	}
	
	//--------------------------------------------------------------------
	// 일반 타구 (도루 타구) 캐칭.
	//--------------------------------------------------------------------
	public void TBMANHitBallCatch()
	{
		AIPlayer aiPlayer = null;
		
		aiPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_LFMAN);
		// Only the left fielder sent to back up in TBMANFormation is stopped; unlike the outfield
		// catch handlers there is no diving-catch check and no relay fielder to stop.
		aiPlayer.InitStopAI();
	}
	
	//--------------------------------------------------------------------
	// 일반 타구 (도루 타구) 루타 진형 함수
	//--------------------------------------------------------------------
	public void TBMANReturn()
	{
		// The shortstop is looked up by defensive role rather than through m_BasePlayerList, so
		// its base role has to be checked before it is stopped.
		AIPlayer aiPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
		// The shortstop is stopped only when it currently holds the third-base role; in every
		// other role it keeps moving.
		if(aiPlayer.GetBaseRole()==AIBASE_PLAYER_ROLE.eABPR_3STBASE)
		{
			aiPlayer.InitStopAI();
		}
	}	

	#region 좌익수 수비.
    //--------------------------------------------------------------------
    // 중개 수비진형 함수
    //--------------------------------------------------------------------
    Vector3 CalcCFRelayPos(AIPlayer aiPlayer)
    {
        Vector3 vecPlayerPos = Vector3.zero;
        // If no trace target is found, an error is logged but the method does not return, so the
        // result is built from whatever the failed lookup wrote to vecPlayerPos.
        if (!aiPlayer.GetAITargetPos(GAME_AI_TYPE.eGAT_TRACE, out vecPlayerPos))
        {
            Debug.LogError(" Can not Find Pos!!!!");
        }

        // Halving x and z gives the midpoint between the trace target and the world origin, with y
        // flattened to ground level; a target at (40,5,60) gives a relay point of (20,0,30).
        Vector3 vecCFRelayPos = new Vector3(vecPlayerPos.x/2.0f, 0.0f, vecPlayerPos.z/2.0f);

        return vecCFRelayPos;
    }

    // 중개수비 진영.
    Vector3 CalcLFRelayPos(AIPlayer aiPlayer)
    {
        Vector3 vecPlayerPos = Vector3.zero;
        // Same lookup and error handling as CalcCFRelayPos; only the second point of the midpoint
        // differs.
        if (!aiPlayer.GetAITargetPos(GAME_AI_TYPE.eGAT_TRACE, out vecPlayerPos))
        {
            Debug.LogError(" Can not Find Pos!!!!");
        }

        Vector3 vecPosBase = m_Base1st.transform.position;
        // Midpoint between the trace target and first base on the ground plane; a target at
        // (30,2,50) with first base at (10,0,10) gives (20,0,30).
        Vector3 vecLFRelayPos = new Vector3((vecPlayerPos.x + vecPosBase.x) * 0.50f, 0.0f, (vecPlayerPos.z + vecPosBase.z) * 0.50f);

        return vecLFRelayPos;
    }

    /// <summary>
    /// Same as CalcLFRelayPos but averages the trace target with third base instead of first base.
    /// </summary>
    Vector3 CalcRFRelayPos(AIPlayer aiPlayer)
    {
        Vector3 vecPlayerPos = Vector3.zero;
        if (!aiPlayer.GetAITargetPos(GAME_AI_TYPE.eGAT_TRACE, out vecPlayerPos))
        {
            Debug.LogError(" Can not Find Pos!!!!");
        }

        Vector3 vecPosBase      = m_Base3st.transform.position;
        Vector3 vecRFRelayPos   = new Vector3((vecPlayerPos.x + vecPosBase.x)*0.50f, 
                                              0.0f, 
                                             (vecPlayerPos.z + vecPosBase.z)*0.50f);

        return vecRFRelayPos;
    }


    // 중개 수비 계산 함수.
    Vector3 CalcMiddlePos(Vector3 Pos1,Vector3 Pos2, float fPosValue)
    {
        // The two positions are added and the sum is scaled by fPosValue, so the result is their
        // midpoint only when fPosValue is 0.5; Pos1 (10,0,20) and Pos2 (30,0,40) with 0.5 give
        // (20,0,30), while other factors scale the summed vector instead of sliding between the
        // points.
        Vector3 vecMiddlePos = new Vector3((Pos1.x + Pos2.x) * fPosValue,
                                            0.0f,
                                           (Pos1.z + Pos2.z) * fPosValue);
        return vecMiddlePos;
    }

    // 스캔기법을 통해서 예측위치를 구한다.
    Vector3 CalcBackUpPosition()
    {
        // Evaluates the global ball physics at the time returned by its own GetLiveTime, so the
        // result follows the ball's simulated path at that moment rather than being computed from
        // any fielder.
        BallPhysics3 BP3 =  GlobalData.GetBallPhysic();
        Vector3      vecOutPos = BP3.GetPosition(BP3.GetLiveTime());
        return vecOutPos;
    }


    /// <summary>
    /// Returns the point fMeter meters short of TargetPos on the straight line from the player's
    /// current position toward it.
    /// </summary>
    Vector3 CalcMeterApproachPos(AIPlayer aiPlayer, Vector3 TargetPos, float fMeter)
    {
        Vector3 vecAIPos       = aiPlayer.GetGameObject().transform.position;
        Vector3 vecDirection   = TargetPos - vecAIPos;
        // When the player is already closer than fMeter, fResultDist is negative and the point
        // lies behind the player, away from the target; at a distance of 2 with fMeter 3 the
        // player is sent 1 meter back.
        float fDist            = Vector3.Distance(TargetPos, vecAIPos);       
        float fResultDist      = fDist - fMeter;

        // If the player stands exactly on the target, Unity normalizes the zero direction to the
        // zero vector and the player's own position is returned.
        Vector3 vecReturn      = vecAIPos + vecDirection.normalized*fResultDist;

        return vecReturn;
    }


    

	//--------------------------------------------------------------------
	// 좌익수 진영형 함수.
    //--------------------------------------------------------------------
    void LFMANFormation(AIPlayer aiPlayer,bool bHomeRun)
    {
        //---------------------------------------------------------------------
        Vector3 vecAITargetPos = Vector3.zero;
        Vector3 vecBackUpPos   = Vector3.zero;

        // aiPlayer's current target anchors the center fielder's backup spot at the end of this
        // method.
        aiPlayer.GetCurrAITargetPos(out vecAITargetPos);

        //---------------------------------------------------------------------
        // 포수 액션 톤을 설정한다.
        //---------------------------------------------------------------------
        AIPlayer aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
        // Same catcher rule as TBMANFormation: home coverage in slot 3 only for a fair ball that
        // is not a home run.
        if ((GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS) && (bHomeRun == false))
        {
            aiSubPlayer.BuildInfieldAI(m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
            m_BasePlayerList[3] = aiSubPlayer;
            m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);
        }

        //---------------------------------------------------------------------
        // 투수 액션 톤을 설정한다.
        //---------------------------------------------------------------------
        aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
        // Here aiSubPlayer is already the pitcher when passed to CalcPitcherPosition.
        Vector3 vecPitcherPos = m_FormFuncManager.CalcPitcherPosition(aiSubPlayer);
        aiSubPlayer.BuildInfieldAI(vecPitcherPos, AI_STATUS2.eAS2_BACKUP_TRACE);

        //---------------------------------------------------------------------
        // 1루수 액션을 설정한다.
        //---------------------------------------------------------------------
        aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
        // First and second bases are covered by their own basemen here, which leaves the shortstop
        // and the third baseman for the relay choice below.
        aiSubPlayer.BuildInfieldAI(m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
        m_BasePlayerList[0] = aiSubPlayer;
        m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);


        //---------------------------------------------------------------------
        // 2루수 액션을 설정한다.
        //---------------------------------------------------------------------
        aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
        aiSubPlayer.BuildInfieldAI(m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
        m_BasePlayerList[1] = aiSubPlayer;
        m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);

        //---------------------------------------------------------------------
        // 중개 수비진은 안타인 경우에는 중개역할이 없어도 진행한다.
        //---------------------------------------------------------------------
        float fFlyTime = 0.0f;
        GameObject objBall = GlobalData.GetSMHitBall();
        // Relay targets are taken from the BallPhysics3 component of the hit ball GameObject that
        // GlobalData returns, not from GlobalData.GetBallPhysic as in CalcBackUpPosition.
        BallPhysics3 BP3 = objBall.GetComponent<BallPhysics3>();

        // 도루 타구인 경우에는 송구에 의한 중재을 예츱한다.
        AIPlayer aiCatchingPlayer = GetCatchingHustlePlayer();
        if (aiCatchingPlayer != null)
        {
            // If the shortstop is the hustling fielder, the third baseman chases the nearest point
            // of the ball path at the zero-impact status, and the shortstop keeps its orders but
            // is recorded as m_DefRelayMan so LFMANHitBallCatch can stop it.
            if (aiCatchingPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SSMAN)
            {
                aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
                // GetNearestPosition is given the third baseman's own position, so each fielder
                // chases the point of the shared path closest to where it stands.
                Vector3 vecNearestPos = PhysicsUtil.GetNearestPosition(BP3, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiSubPlayer.GetGameObject().transform.position, out fFlyTime);
                aiSubPlayer.BuildInfieldAI(vecNearestPos, AI_STATUS2.eAS2_RELAY_TRACE);
                aiSubPlayer.SetInFielderBallTrace(true);

                aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
                m_DefRelayMan = aiSubPlayer;
            }
            else if (aiCatchingPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_TBMAN)
            {
                // If the third baseman is hustling the roles swap: the shortstop chases the ball
                // path and the third baseman, with no new move order, is registered on third base
                // in slot 2; m_DefRelayMan is not set in this branch.
                aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
                Vector3 vecNearestPos = PhysicsUtil.GetNearestPosition(BP3, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiSubPlayer.GetGameObject().transform.position, out fFlyTime);
                aiSubPlayer.BuildInfieldAI(vecNearestPos, AI_STATUS2.eAS2_RELAY_TRACE);
                aiSubPlayer.SetInFielderBallTrace(true);

                aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
                m_BasePlayerList[2] = aiSubPlayer;
                m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
            }
            else
            {
                // Any other hustling fielder leaves both the shortstop and the third baseman
                // chasing their own nearest points, and nobody is registered on third base or as
                // relay fielder.
                aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
                Vector3 vecNearestPos = PhysicsUtil.GetNearestPosition(BP3, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiSubPlayer.GetGameObject().transform.position, out fFlyTime);
                aiSubPlayer.BuildInfieldAI(vecNearestPos, AI_STATUS2.eAS2_RELAY_TRACE);
                aiSubPlayer.SetInFielderBallTrace(true);

                aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
                vecNearestPos = PhysicsUtil.GetNearestPosition(BP3, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiSubPlayer.GetGameObject().transform.position, out fFlyTime);
                aiSubPlayer.BuildInfieldAI(vecNearestPos, AI_STATUS2.eAS2_RELAY_TRACE);
                aiSubPlayer.SetInFielderBallTrace(true);
            }
        }
        else
        {
            // With no hustling fielder the orders match the branch above: both chase the ball path
            // and third base stays unassigned here.
            aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
            Vector3 vecNearestPos = PhysicsUtil.GetNearestPosition(BP3, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiSubPlayer.GetGameObject().transform.position, out fFlyTime);
            aiSubPlayer.BuildInfieldAI(vecNearestPos, AI_STATUS2.eAS2_RELAY_TRACE);
            aiSubPlayer.SetInFielderBallTrace(true);

            aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
            vecNearestPos = PhysicsUtil.GetNearestPosition(BP3, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiSubPlayer.GetGameObject().transform.position, out fFlyTime);
            aiSubPlayer.BuildInfieldAI(vecNearestPos, AI_STATUS2.eAS2_RELAY_TRACE);
            aiSubPlayer.SetInFielderBallTrace(true);
        }


        //---------------------------------------------------------------------
        // 중견수 액션 톤을 설정한다.
        //---------------------------------------------------------------------
        aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
        // The center fielder backs up 3 meters short of aiPlayer's target, computed as in
        // TBMANFormation.
        vecBackUpPos = CalcMeterApproachPos(aiSubPlayer, vecAITargetPos, 3.0f);
        aiSubPlayer.BuildInfieldAI(vecBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE);
    }


    // 타구를 캐칭한다.
    public void LFMANHitBallCatch()
    {
        // Stops the center fielder sent to back up in LFMANFormation, but a fielder in the
        // diving-catch stand state is left as it is.
        AIPlayer aiPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
        if (aiPlayer.GetDefenderActionStatus() != AI_ACTION_STATUS.eAAS_DIVINGCATCH_STAND)
        {
            aiPlayer.InitStopAI();
        }

        // Only some formation branches assign m_DefRelayMan, hence the null check before the same
        // diving-catch test.
        if (m_DefRelayMan != null)
        {
            if (m_DefRelayMan.GetDefenderActionStatus() != AI_ACTION_STATUS.eAAS_DIVINGCATCH_STAND)
            {
                m_DefRelayMan.InitStopAI();
            }
        }
    }

    //---------------------------------------------------------------------
    // 내야수가되고 진형함수를 구성한다.
    //---------------------------------------------------------------------
    public void LFMANFormationInFielderOver(AIPLAYER_ROLE aiInFielderRole, AIPlayer aiPlayer)
    {
        Vector3 vecAITargetPos = Vector3.zero;
        // The chasing fielder's current target is the start point for the shortstop's relay spot
        // below.
        aiPlayer.GetCurrAITargetPos(out vecAITargetPos);

        AIPlayer aiSubPlayer = null;
        // Only the shortstop and the third baseman are re-targeted; the first and second basemen
        // and any other role fall through unchanged.
        switch (aiInFielderRole)
        {
            case AIPLAYER_ROLE.eAPR_FBMAN: break;
            case AIPLAYER_ROLE.eAPR_SBMAN: break;
            case AIPLAYER_ROLE.eAPR_SSMAN:
                {
                    // The relay point lies 67% of the way from the chasing fielder's target toward
                    // second base; a target at (0,0,30) with second base at (0,0,0) gives
                    // (0,0,9.9).
                    Vector3 vec3rdPos = Vector3.Lerp(vecAITargetPos, m_Base2st.transform.position, 0.67f);
                    aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
                    // InFielderResetAI is used instead of BuildInfieldAI, and this shortstop
                    // becomes m_DefRelayMan so LFMANHitBallCatch will stop it.
                    aiSubPlayer.InFielderResetAI(vec3rdPos, AI_STATUS2.eAS2_RELAY_TRACE);
                    m_DefRelayMan = aiSubPlayer;
                    break;
                }
            case AIPLAYER_ROLE.eAPR_TBMAN:
                {
                    aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
                    // The third baseman returns to third base and takes slot 2 of the base list.
                    aiSubPlayer.InFielderResetAI(m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
                    m_BasePlayerList[2] = aiSubPlayer;
                    m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
                    break;
                }
            default: break;
        }
    }
    #endregion


    #region 중견수 수비.
    // 일반 타구 ( 땅볼 타구 ) 진형.
    void CFMANFormation(AIPlayer aiPlayer,bool bHomeRun)
    {
        Vector3 TargetPos = Vector3.zero;
        Vector3 BackUpPos = Vector3.zero;

        // TargetPos is the chasing fielder's current target and anchors the corner outfielder's
        // backup spot in either branch below.
        aiPlayer.GetCurrAITargetPos(out TargetPos);

        // 포수 액션 톤을 설정합니다.
        AIPlayer SubAIPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
        // Same catcher rule as the other formations: home coverage only for a fair ball that is
        // not a home run.
        if(( GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS )&& (bHomeRun==false))
        {
            SubAIPlayer.BuildInfieldAI(m_BaseHome.transform.position,AI_STATUS2.eAS2_POSITION_TRACE);
            m_BasePlayerList[3] = SubAIPlayer;
            m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);
        }
        
        
        // 투수 액션 톤을 설정힙니다.
        SubAIPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
        // The pitcher backs up at the helper's computed spot and is not registered on a base.
        Vector3 vecPitcherPos = m_FormFuncManager.CalcPitcherPosition(SubAIPlayer);
        SubAIPlayer.BuildInfieldAI(vecPitcherPos,AI_STATUS2.eAS2_BACKUP_TRACE);

        //---------------------------------------------------------------------
        // 1루수 액션을 설정한다.
        //---------------------------------------------------------------------
        SubAIPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
        // First and third bases are covered by their own basemen here; second base goes to
        // whichever middle infielder is not chosen to relay.
        SubAIPlayer.BuildInfieldAI( m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
        m_BasePlayerList[0] = SubAIPlayer;
        m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);

        //---------------------------------------------------------------------
        // 3루수 액션을 설정한다.
        //---------------------------------------------------------------------
        SubAIPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
        SubAIPlayer.BuildInfieldAI(m_Base3st.transform.position,AI_STATUS2.eAS2_POSITION_TRACE);
        m_BasePlayerList[2] = SubAIPlayer;
        m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);

        //---------------------------------------------------------------------
        // 타구방향이 좌측인 경우.
        //---------------------------------------------------------------------
        Vector3 vecRotation = GlobalData.GetBallPhysic().GetRotation().eulerAngles;
        // eulerAngles.y lies in [0,360), so this test splits the ball's heading into two halves:
        // in [0,180) the second baseman relays, the shortstop covers second and the right fielder
        // backs up; otherwise the shortstop relays, the second baseman covers second and the left
        // fielder backs up. CFMANHitBallCatch and CFMANFormationInFielderOver repeat this test and
        // must stay in step with it.
        if( vecRotation.y >=0.0f && vecRotation.y<180.0f)
        {
            //---------------------------------------------------------------------
            // 중개 수비진은 안타인 경우에는 중개역할이 없어도 진행한다.
            //---------------------------------------------------------------------
            float fFlyTime = 0.0f;
            GameObject objBall                     = GlobalData.GetSMHitBall();
            BallPhysics3 BP3                       = objBall.GetComponent<BallPhysics3>();
            AIPlayer aiCatchingPlayer              = GetCatchingHustlePlayer();
            // When the second baseman is itself the hustling fielder it gets no new move order,
            // only the relay record; any other hustling fielder, or none, leaves it chasing its
            // nearest point on the ball path without becoming m_DefRelayMan.
            if( aiCatchingPlayer!=null ) 
            {

                //---------------------------------------------------------------------
                // 도루타구인 경우에는 송구에의한 캐칭을 예측수비한다.
                //---------------------------------------------------------------------
                if (aiCatchingPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SBMAN)
                {
                    // 2루수가 중개수비로 대비한다.( 비수비 상태라는 가정하에 )
                    SubAIPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
                    m_DefRelayMan = SubAIPlayer;
                }
                else
                {
                    // 2루수가 중개수비로 대비한다.( 비수비 상태라는 가정하에 )
                    SubAIPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
                    Vector3 vecNearestPos = PhysicsUtil.GetNearestPosition(BP3, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, SubAIPlayer.GetGameObject().transform.position, out fFlyTime);
                    SubAIPlayer.BuildInfieldAI(vecNearestPos, AI_STATUS2.eAS2_RELAY_TRACE);
                    SubAIPlayer.SetInFielderBallTrace(true);
                }
            }
            else
            {
                //---------------------------------------------------------------------
                // 다음 수배치를 한다( 3루수와 2루수 )
                //---------------------------------------------------------------------
                SubAIPlayer    = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
                Vector3 vecNearestPos=PhysicsUtil.GetNearestPosition(BP3,BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, SubAIPlayer.GetGameObject().transform.position,out fFlyTime);
                SubAIPlayer.BuildInfieldAI(vecNearestPos, AI_STATUS2.eAS2_RELAY_TRACE);
                SubAIPlayer.SetInFielderBallTrace(true);
            }

            //---------------------------------------------------------------------
            // 키스톤 베이스로 이동한다.
            //---------------------------------------------------------------------
            SubAIPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
            // The shortstop takes second base in slot 1 because the second baseman is the relay
            // candidate in this half.
            SubAIPlayer.BuildInfieldAI(m_Base2st.transform.position,AI_STATUS2.eAS2_POSITION_TRACE);
            m_BasePlayerList[1] = SubAIPlayer;
            m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);


            //---------------------------------------------------------------------
            // 우측수의 위치를 조정한다.
            //---------------------------------------------------------------------
            SubAIPlayer        = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_RFMAN);
            // The right fielder backs up 3 meters short of the chasing fielder's target.
            Vector3 vecNearSBPos    = CalcMeterApproachPos(SubAIPlayer,TargetPos,3.0f);
            SubAIPlayer.BuildInfieldAI(vecNearSBPos,AI_STATUS2.eAS2_BACKUP_TRACE);
        }
        else
        {
            //---------------------------------------------------------------------
            // 중개 수비진은 안타인 경우에는 중개역할이 없어도 진행한다.
            //---------------------------------------------------------------------
            float fFlyTime = 0.0f;
            GameObject objBall                     = GlobalData.GetSMHitBall();
            BallPhysics3 BP3                       = objBall.GetComponent<BallPhysics3>();
            AIPlayer aiCatchingPlayer              = GetCatchingHustlePlayer();
            // Mirror of the branch above: the shortstop is recorded as m_DefRelayMan only when it
            // is the hustling fielder, and otherwise chases its nearest point on the ball path.
            if(aiCatchingPlayer!=null) 
            {
                //---------------------------------------------------------------------
                // 도루타구인 경우에는 송구에의한 캐칭을 예측수비한다.
                //---------------------------------------------------------------------
                if (aiCatchingPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SSMAN)
                {
                    // 유격수가 중개수비로 대비한다.( 비수비 상태라는 가정하에 )
                    SubAIPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
                    m_DefRelayMan = SubAIPlayer;
                }
                else
                {
                    // 유격수가 중개수비로 대비한다.( 비수비 상태라는 가정하에 )
                    SubAIPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
                    Vector3 vecNearestPos = PhysicsUtil.GetNearestPosition(BP3, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, SubAIPlayer.GetGameObject().transform.position, out fFlyTime);
                    SubAIPlayer.BuildInfieldAI(vecNearestPos, AI_STATUS2.eAS2_RELAY_TRACE);
                    SubAIPlayer.SetInFielderBallTrace(true);
                }
            }
            else
            {
                //---------------------------------------------------------------------
                // 다음 수배치를 한다( 3루수와 2루수 )
                //---------------------------------------------------------------------
                SubAIPlayer    = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
                Vector3 vecNearestPos=PhysicsUtil.GetNearestPosition(BP3,BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, SubAIPlayer.GetGameObject().transform.position,out fFlyTime);
                SubAIPlayer.BuildInfieldAI(vecNearestPos, AI_STATUS2.eAS2_RELAY_TRACE);
                SubAIPlayer.SetInFielderBallTrace(true);
            }

            //---------------------------------------------------------------------
            // 키스톤 베이스로 이동한다.
            //---------------------------------------------------------------------
            SubAIPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
            // The second baseman takes second base in slot 1 because the shortstop is the relay
            // candidate in this half.
            SubAIPlayer.BuildInfieldAI(m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
            m_BasePlayerList[1] = SubAIPlayer;
            m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);

            //---------------------------------------------------------------------
            // 좌익수의 위치를 조정한다.
            //---------------------------------------------------------------------
            SubAIPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_LFMAN);
            // The left fielder backs up 3 meters short of the chasing fielder's target.
            Vector3 vecNearSBPos = CalcMeterApproachPos(SubAIPlayer, TargetPos, 3.0f);
            SubAIPlayer.BuildInfieldAI(vecNearSBPos, AI_STATUS2.eAS2_BACKUP_TRACE);
        }
    }


    // 중견수 진영 타구 캐칭.
    public void CFMANHitBallCatch()
    {
        // Uses the same heading test as CFMANFormation to stop whichever corner outfielder it sent
        // to back up; m_DefRelayMan is not stopped here, unlike the left and right fielder catch
        // handlers.
        Vector3 vecRotation = GlobalData.GetBallPhysic().GetRotation().eulerAngles;
        AIPlayer aiPlayer = null;
        if (vecRotation.y >= 0.0f && vecRotation.y < 180.0f)
        {
            aiPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_RFMAN);
            // A fielder in the diving-catch stand state keeps running; only others are stopped.
            if (aiPlayer.GetDefenderActionStatus() != AI_ACTION_STATUS.eAAS_DIVINGCATCH_STAND)
            {
                aiPlayer.InitStopAI();
            }
        }
        else
        {
            aiPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_LFMAN);
            if (aiPlayer.GetDefenderActionStatus() != AI_ACTION_STATUS.eAAS_DIVINGCATCH_STAND)
            {
                aiPlayer.InitStopAI();
            }
        }
    }


    //---------------------------------------------------------------------
    // 중견수 내야진 진형 함수를 설정한다.
    //---------------------------------------------------------------------
    public void CFMANFormationInFielderOver(AIPLAYER_ROLE aiInFielderRole, AIPlayer aiPlayer)
    {
        Vector3 vecAITargetPos = Vector3.zero;
        aiPlayer.GetCurrAITargetPos(out vecAITargetPos);

        AIPlayer aiSubPlayer = null;

        // Only the middle infielder whose half matches the ball's heading is re-targeted as relay
        // fielder: the second baseman for a heading in [0,180), the shortstop otherwise; every
        // other combination changes nothing.
        switch (aiInFielderRole)
        {
            case AIPLAYER_ROLE.eAPR_FBMAN: break;
            case AIPLAYER_ROLE.eAPR_SBMAN:
                {
                    // 우익수쪽으로 날라간 타구.
                    Vector3 vecRotation = GlobalData.GetBallPhysic().GetRotation().eulerAngles;
                    if (vecRotation.y >= 0.0f && vecRotation.y < 180.0f)
                    {
                        // The relay spot is 67% of the way from the chasing fielder's target
                        // toward second base, as in LFMANFormationInFielderOver.
                        Vector3 vecSSPos = Vector3.Lerp(vecAITargetPos, m_Base2st.transform.position, 0.67f);
                        aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
                        aiSubPlayer.InFielderResetAI(vecSSPos, AI_STATUS2.eAS2_RELAY_TRACE);
                        m_DefRelayMan = aiSubPlayer;
                    }
                    break;
                }
            case AIPLAYER_ROLE.eAPR_SSMAN:
                {
                    // 좌익수쪽으로 날라간 타구.
                    Vector3 vecRotation = GlobalData.GetBallPhysic().GetRotation().eulerAngles;
                    if (vecRotation.y >= 0.0f && vecRotation.y < 180.0f)
                    {
                    }
                    else
                    {
                        // Same 67% relay spot toward second base, used for the shortstop in the
                        // other heading half.
                        Vector3 vecSSPos = Vector3.Lerp(vecAITargetPos, m_Base2st.transform.position, 0.67f);
                        aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
                        aiSubPlayer.InFielderResetAI(vecSSPos, AI_STATUS2.eAS2_RELAY_TRACE);
                        m_DefRelayMan = aiSubPlayer;
                    }
                    break;
                }
            case AIPLAYER_ROLE.eAPR_TBMAN: break;
            default: break;
        }
    }
    #endregion



    #region 우익수 수비.

    #region 일반 타구 (땅볼 타구)  진형.
    //--------------------------------------------------------------------
    // 일반 타구 (땅볼 타구) 수비진형 함수
    //--------------------------------------------------------------------
    void RFMANFormation(AIPlayer aiPlayer,bool bHomeRun)
{
    //---------------------------------------------------------------------
    Vector3 vecAITargetPos = Vector3.zero;
    Vector3 vecBackUpPos   = Vector3.zero;
    
    // The chasing fielder's current target anchors the center fielder's backup spot at the end of
    // this method.
    aiPlayer.GetCurrAITargetPos(out vecAITargetPos);

    //---------------------------------------------------------------------
    // 포수 액션 톤을 설정한다.
    //---------------------------------------------------------------------
    AIPlayer aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
    // Same catcher rule as the other formations: home coverage in slot 3 only for a fair ball that
    // is not a home run.
    if((GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS)&& (bHomeRun==false))
    {
        aiSubPlayer.BuildInfieldAI(m_BaseHome.transform.position,AI_STATUS2.eAS2_POSITION_TRACE);
        m_BasePlayerList[3] = aiSubPlayer;
        m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);
    }

    //---------------------------------------------------------------------
    // 투수 액션 톤을 설정한다.
    //---------------------------------------------------------------------
    aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
    // The pitcher backs up at the helper's computed spot and is not registered on a base.
    Vector3 vecPitcherPos = m_FormFuncManager.CalcPitcherPosition(aiSubPlayer);
    aiSubPlayer.BuildInfieldAI(vecPitcherPos,AI_STATUS2.eAS2_BACKUP_TRACE);

			
    //---------------------------------------------------------------------
    // 중개 수비진은 안타인 경우에는 중개역할이 없어도 진행한다.
    //---------------------------------------------------------------------
    float fFlyTime = 0.0f;
    GameObject objBall = GlobalData.GetSMHitBall();
    BallPhysics3 BP3 = objBall.GetComponent<BallPhysics3>();

    // Here the first and second basemen share the relay choice, while the shortstop and third
    // baseman cover second and third afterwards.
    AIPlayer aiCatchingPlayer = GetCatchingHustlePlayer();
    // If the first baseman is hustling it keeps its current orders and is only registered on first
    // base in slot 0, while the second baseman chases its nearest point on the ball path;
    // m_DefRelayMan is not set.
    if (aiCatchingPlayer != null)
    {
        //---------------------------------------------------------------------
        // 도루타구인 경우에는 송구에의한 캐칭을 예측수비한다.
        //---------------------------------------------------------------------
        if (aiCatchingPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN)
        {
            // 1루수는 1루 베이스를 맡는다.
            aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
            m_BasePlayerList[0] = aiSubPlayer;
            m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);

            // 2루수가 중개수비로 대비한다.( 비수비 상태라는 가정하에 )
            aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
            Vector3 vecNearestPos = PhysicsUtil.GetNearestPosition(BP3, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiSubPlayer.GetGameObject().transform.position, out fFlyTime);
            aiSubPlayer.BuildInfieldAI(vecNearestPos, AI_STATUS2.eAS2_RELAY_TRACE);
            aiSubPlayer.SetInFielderBallTrace(true);
        }
        else if (aiCatchingPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SBMAN)
        {
            // 2루수가 중개수비로 대비한다.( 비수비 상태라는 가정하에 )
            aiSubPlayer   = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
            // If the second baseman is hustling, the first baseman chases the ball path and the
            // second baseman is recorded as m_DefRelayMan without a new order; slot 0 is not
            // assigned by this method in that case.
            Vector3 vecNearestPos = PhysicsUtil.GetNearestPosition(BP3, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiSubPlayer.GetGameObject().transform.position, out fFlyTime);
            aiSubPlayer.BuildInfieldAI(vecNearestPos, AI_STATUS2.eAS2_RELAY_TRACE);
            aiSubPlayer.SetInFielderBallTrace(true);

            aiSubPlayer  = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
            m_DefRelayMan           = aiSubPlayer;
        }
        else
        {
            // 2루수가 중개수비로 대비한다.( 비수비 상태라는 가정하에 )
            aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
            // For any other hustling fielder, and when none is found, both basemen chase their own
            // nearest points on the path and slot 0 is left as it was.
            Vector3 vecNearestPos = PhysicsUtil.GetNearestPosition(BP3, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiSubPlayer.GetGameObject().transform.position, out fFlyTime);
            aiSubPlayer.BuildInfieldAI(vecNearestPos, AI_STATUS2.eAS2_RELAY_TRACE);
            aiSubPlayer.SetInFielderBallTrace(true);

            aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
            vecNearestPos = PhysicsUtil.GetNearestPosition(BP3, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiSubPlayer.GetGameObject().transform.position, out fFlyTime);
            aiSubPlayer.BuildInfieldAI(vecNearestPos, AI_STATUS2.eAS2_RELAY_TRACE);
            aiSubPlayer.SetInFielderBallTrace(true);
        }
    }
    else
    {
        // 2루수가 중개수비로 대비한다.( 비수비 상태라는 가정하에 )
        aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
        Vector3 vecNearestPos = PhysicsUtil.GetNearestPosition(BP3, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiSubPlayer.GetGameObject().transform.position, out fFlyTime);
        aiSubPlayer.BuildInfieldAI(vecNearestPos, AI_STATUS2.eAS2_RELAY_TRACE);
        aiSubPlayer.SetInFielderBallTrace(true);

        aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
        vecNearestPos = PhysicsUtil.GetNearestPosition(BP3, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiSubPlayer.GetGameObject().transform.position, out fFlyTime);
        aiSubPlayer.BuildInfieldAI(vecNearestPos, AI_STATUS2.eAS2_RELAY_TRACE);
        aiSubPlayer.SetInFielderBallTrace(true);
    }

    //---------------------------------------------------------------------
    // 유격수가 2루 베이스를 맡는다.
    //---------------------------------------------------------------------
    aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
    // The shortstop covers second base in slot 1 in every branch of this formation.
    aiSubPlayer.BuildInfieldAI(m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
    m_BasePlayerList[1] = aiSubPlayer;
    m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);

    //---------------------------------------------------------------------
    // 3루수 액션을 설정한다.
    //---------------------------------------------------------------------
    aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
    // The third baseman covers third base in slot 2.
    aiSubPlayer.BuildInfieldAI(m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
    m_BasePlayerList[2] = aiSubPlayer;
    m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);

    //---------------------------------------------------------------------
    // 중견수 액션 톤을 설정한다.
    //---------------------------------------------------------------------
    aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
    // The center fielder backs up 3 meters short of the chasing fielder's target.
    vecBackUpPos = CalcMeterApproachPos(aiSubPlayer, vecAITargetPos, 3.0f);
    aiSubPlayer.BuildInfieldAI(vecBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE);
}


// 타구를 캐칭한다.
public void RFMANHitBallCatch()
{
    // Stops the center fielder sent to back up in RFMANFormation unless it is in the diving-catch
    // stand state, then applies the same check to the relay fielder.
    AIPlayer aiPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
    if (aiPlayer.GetDefenderActionStatus() != AI_ACTION_STATUS.eAAS_DIVINGCATCH_STAND)
    {
        aiPlayer.InitStopAI();
    }

    // m_DefRelayMan is assigned only in some formation branches, so it is checked for null first.
    if (m_DefRelayMan != null)
    {
        if (m_DefRelayMan.GetDefenderActionStatus() != AI_ACTION_STATUS.eAAS_DIVINGCATCH_STAND)
        {
            m_DefRelayMan.InitStopAI();
        }
    }
}

//---------------------------------------------------------------------
// 내야수가되고 진형함수를 구성한다.
//---------------------------------------------------------------------
public void RFMANFormationInFielderOver(AIPLAYER_ROLE aiInFielderRole, AIPlayer aiCatchingPlayer)
{
    Vector3 vecAITargetPos = Vector3.zero;
    // aiCatchingPlayer plays the same part as aiPlayer in the left and center versions: only its
    // current target is read, as the start of the relay spot.
    aiCatchingPlayer.GetCurrAITargetPos(out vecAITargetPos);

    AIPlayer aiSubPlayer = null;
    switch (aiInFielderRole)
    {
        // The first baseman returns to first base in slot 0; the second baseman becomes the relay
        // fielder below, and the shortstop, third baseman and other roles change nothing.
        case AIPLAYER_ROLE.eAPR_FBMAN:
            {
                aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
                aiSubPlayer.InFielderResetAI(m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
                m_BasePlayerList[0] = aiSubPlayer;
                m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
                break;
            }
        case AIPLAYER_ROLE.eAPR_SBMAN:
            {
                // The relay spot is 67% of the way from the target toward second base; a target at
                // (20,0,40) with second base at (0,0,0) gives (6.6,0,13.2).
                Vector3 vec2rdPos = Vector3.Lerp(vecAITargetPos, m_Base2st.transform.position, 0.67f);
                aiSubPlayer = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
                aiSubPlayer.InFielderResetAI(vec2rdPos, AI_STATUS2.eAS2_RELAY_TRACE);
                m_DefRelayMan = aiSubPlayer;
                break;
            }
        case AIPLAYER_ROLE.eAPR_SSMAN: break;
        case AIPLAYER_ROLE.eAPR_TBMAN: break; 
        default: break;
    }

}
#endregion
#endregion
}
