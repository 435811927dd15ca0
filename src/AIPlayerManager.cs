/*
 * Coordinates the AI-driven players of a baseball scene. It holds the attacking and defending
 * TeamManager pair and hands base-runner actions to an AIBaseRunnerManager. It also keeps per-play
 * state: the relay defender, the defender at each base, the throw target, the catching players and
 * the ball status. Initilaize must run before most other calls, because it allocates the lookup
 * arrays, the runner manager and the batting and pitcher info, and caches the base and batter-box
 * GameObjects that the position helpers read. During a play, ActiveThrow and SetToThrowThrow pick
 * a throw target from m_DefRelayMan and m_BasePlayerList, and InitializeETCStatus clears that
 * per-play state afterwards. CalcExecuteAILeadLength and FindRunnerHoldTarget turn pitcher and
 * runner stats, the count and the occupied bases into lead-off and hold decisions.
 */
using UnityEngine;
using System;
using System.Collections.Generic;



public partial class AIPlayerManager 
{
    
    /// <summary>
    /// Created by Initilaize, which also passes this manager to it. Every run, steal, runner count
    /// and attacker lookup in this class goes through it, so those calls need Initilaize to have
    /// run first.
    /// </summary>
    public AIBaseRunnerManager m_BaseRunnerManager = null;

    /// <summary>
    /// Nine-entry array of attacker player IDs, allocated in Initilaize and filled by
    /// InitializeAtkPlayerList.
    /// </summary>
    private uint[] m_AtkPlayerIDList = null;

    //@공격, 수비은 전달 수비의 주체로서의 플레이어
    private AIPlayer m_DefRelayMan = null;


    //@공격, 수비은 전달 수비의 베이스 대상 플레이어
    private AIPlayer[] m_BasePlayerList = null;

    //@공격, 수비은 전달 수비자 Object
    private AIPlayer m_ToThrowPlayer = null;

    //AI진행에서 공받는 선수 
    private AIPlayer m_CatchingPlayer = null;

    //AI진행에서 공을 줏었는데 모션이 허슬모션인 경우 
    private AIPlayer m_CatchingHustlePlayer = null;
    /// <summary>
    /// Paired with m_CatchingHustlePlayer and reached only through its own accessors.
    /// InitializeETCStatus does not reset it.
    /// </summary>
    private AI_HUSTLE_TYPE m_CatchingHustleType;

    //AI진행에서 공이 놓여진 사태
    private AI_BALL_STATUS m_AIBallStatus = AI_BALL_STATUS.eABS_NONE;

    //주자들이 안타나 아웃이 발생한 시점에서 밀려나간 타입
    private AI_BALL_DEAD_ADVANCE_TYPE m_AIBallDeadAdvanceType = AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_NONE;

    /// <summary>
    /// Created empty in Initilaize.
    /// </summary>
    public AIBattingInfo m_BattingInfo;
    /// <summary>
    /// Created in Initilaize, which also calls its Init.
    /// </summary>
    public GamePitcherInfo m_PitcherInfo;

    public AIPlayer m_WinningHitBatter;

	/// <summary>
	/// Not set by Initilaize, so it must be assigned before CreateAtkPlayer, StartChangeInning or
	/// FindRunnerHoldTarget run. Those methods read its play type, its minimap and its out, strike
	/// and ball counts.
	/// </summary>
	public HDLSceneManager m_HDLSceneManager = null;


	
    /// <summary>
    /// Two parallel 20-slot tables, each slot holding a player, a time and a catch type.
    /// ClearFindElement resets both in one loop with a fixed bound of 20, so the two tables must
    /// keep that length.
    /// </summary>
    private FindPlayerElement[] m_FindPlayerList = null;
    private FindPlayerElement[] m_FindHPlayerList = null;


    /// <summary>
    /// Base and dugout markers, looked up by scene object name in Initilaize. GameObject.Find
    /// returns null when no object has the name, and the position helpers then fail on the
    /// transform read.
    /// </summary>
    public GameObject m_BaseHome = null;
    public GameObject m_Base1st = null;
    public GameObject m_Base2st = null;
    public GameObject m_Base3st = null;
    public GameObject m_1stDugBase = null;
    public GameObject m_3stDugBase = null;
	/// <summary>
	/// Batter-box markers for left- and right-handed batters. The choice between them is made with
	/// IsLeftHitter.
	/// </summary>
	public GameObject m_HitRBase = null;
	public GameObject m_HitLBase = null;


    /// <summary>
    /// Two-slot array indexed by (int)TEAM_TYPE. Initilaize creates the array but does not fill the
    /// slots.
    /// </summary>
    public TeamManager[] m_TeamManager = null;
	
    /// <summary>
    /// Both fields point into m_TeamManager. SetAttackTeam and SetDefenseTeam pick entries by team
    /// type, and SwapTeam exchanges the two.
    /// </summary>
    public TeamManager m_DefenseTeam = null;
    public TeamManager m_AttackTeam = null;

    /// <summary>
    /// Created only when Initilaize is called with bJudge true; otherwise it stays null.
    /// </summary>
    public JudgeMananager m_JudgeManager = null;
    public AIDformation m_FormFuncManager = null;

    /// <summary>
    /// Global constants table fetched at the end of Initilaize. CalcExecuteAILeadLength reads all
    /// of its lead-off band edges and weights from it.
    /// </summary>
    private BGlobalConstTBL m_GlobalConstTBL = null;

    //@공격자가 공을치고 1루로 달려갈 때, 후방의미가 있는 진로 변경 옵션수에 대하여 
    public bool m_bRunnerHoldThrow = false;

    //@치명적인 외야수의 실책과 같은 상황일때 주자에게 빠른던지기 모션 및 텀을 추가해주플래그
    public bool m_bOutfielderErrorSituation = false;


    //----------------------------------------------------------------------
    //초기화 및 생성자
    public AIPlayerManager()
    {
        // The formation helper is the only member built in the constructor; everything else is
        // built in Initilaize.
        m_FormFuncManager = new AIDformation();
    }

    ~AIPlayerManager()
    {
        m_FormFuncManager = null;
    }

    //----------------------------------------------------------------------
    public AIPlayer GetPitcher()
    {
        // Reads from whichever team is currently defending, so the result changes after
        // SetDefenseTeam or SwapTeam.
        return m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
    }

    public AIPlayer GetHitter()
    {
        // The hitter comes from the runner manager rather than from the attacking team, so it
        // reflects the batter that CreateAtkPlayer registered there.
        return m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
    }

    public AIPlayer GetCatcher()
    {
        return m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
    }

    //==================================================================
    public void SetAIBallStatus(AI_BALL_STATUS aiBallStaus)
    {
        m_AIBallStatus = aiBallStaus;
    }

    //----------------------------------------------------------------------    
    public void SetAttackTeam(TEAM_TYPE teamType)
    {
        // The team type is cast straight to an index into the two-slot array, so only values 0 and
        // 1 are valid here and in SetDefenseTeam.
        m_AttackTeam = m_TeamManager[(int)teamType];
    }

    //----------------------------------------------------------------------
    public void SetDefenseTeam(TEAM_TYPE teamType)
    {
        m_DefenseTeam = m_TeamManager[(int)teamType];
    }

    //----------------------------------------------------------------------
    public AIBaseRunnerManager GetBaseRunnerManager()
    {
        return m_BaseRunnerManager;
    }

    //----------------------------------------------------------------------
    public void SwapTeam()
    {
        // Exchanges the attack and defense references through a temporary. Neither the array nor
        // the team objects are changed.
        TeamManager tempTeam = m_DefenseTeam;
        m_DefenseTeam = m_AttackTeam;
        m_AttackTeam = tempTeam;
    }

    //----------------------------------------------------------------------
    public AI_BALL_STATUS GetAIBallStatus()
    {
        return m_AIBallStatus;
    }

    //----------------------------------------------------------------------
    public void SetAIBallDeadAdvanceType(AI_BALL_DEAD_ADVANCE_TYPE AIBallDeadAdvanceType)
    {
        m_AIBallDeadAdvanceType = AIBallDeadAdvanceType;
        // Only the two-base advance type has a side effect: it tells the runner manager to cancel
        // the runs to the next base. Every other type is only stored.
        switch (m_AIBallDeadAdvanceType)
        {
            case AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_TWO_BASE:
                {
                    m_BaseRunnerManager.SetCancelRunNextBase();
                    break;
                }

        }

    }

    //----------------------------------------------------------------------
    public AI_BALL_DEAD_ADVANCE_TYPE GetAIBallDeadAdvanceType()
    {
        return m_AIBallDeadAdvanceType;
    }

    //----------------------------------------------------------------------
    public void SetCatchingPlayer(AIPlayer aiPlayer)
    {
        // The catching player and the hustle catcher are set and read only through these
        // accessors. InitializeETCStatus leaves both untouched.
        m_CatchingPlayer = aiPlayer;
    }

    //----------------------------------------------------------------------
    public AIPlayer GetCatchingPlayer()
    {
        return m_CatchingPlayer;
    }

    //----------------------------------------------------------------------
    public void SetCatchingHustlePlayer(AIPlayer aiPlayer)
    {
        m_CatchingHustlePlayer = aiPlayer;
    }

    //----------------------------------------------------------------------
    public AIPlayer GetCatchingHustlePlayer()
    {
        return m_CatchingHustlePlayer;
    }

    //----------------------------------------------------------------------
    public void SetCatchingHustleType(AI_HUSTLE_TYPE aiHustleType)
    {
        m_CatchingHustleType = aiHustleType;
    }

    //----------------------------------------------------------------------
    public AI_HUSTLE_TYPE GetCatchingHustleType()
    {
        return m_CatchingHustleType;
    }

    //==================================================================
    //모션완료 
    public void OnMotionComplete( GameObject go, PLAYER_MOTION_TYPE motion )
    {

        // Gets the AIPlayer from the LinkData component on the animated object and passes the
        // finished motion to that player. The object must carry a LinkData linked to a player.
        LinkData data = go.GetComponent<LinkData>( );


        AIPlayer player = data.GetAIPlayer( );
        player.OnMotionComplete(motion);

    }

    public void      ClearFindElement(  ) {
        // Resets every slot in both tables: fTime to 1000, no player and no catch type. The slots
        // must already exist, so Initilaize has to run first.
        for ( int count = 0; count < 20; ++count ) {
            m_FindPlayerList[ count ].fTime         = 1000.0f;
            m_FindPlayerList[ count ].aiPlayer      = null;
            m_FindPlayerList[ count ].catchType     = DEFENDER_CATCH_TYPE.eMCT_NONE;

            m_FindHPlayerList[ count ].fTime        = 1000.0f;
            m_FindHPlayerList[ count ].aiPlayer     = null;
            m_FindHPlayerList[ count ].catchType    = DEFENDER_CATCH_TYPE.eMCT_NONE;
        }
    }

    /// <summary>
    /// Steps run in dependency order. The arrays are allocated and their slots created before the
    /// clear. The runner manager gets this manager. The scene markers are cached. The judge is
    /// created only if bJudge is true. The global table is fetched last. The method always returns
    /// true.
    /// </summary>
    public bool   Initilaize( bool bJudge ) {
        int count       = 0;

        m_AtkPlayerIDList   = new uint[ 9 ];

        m_BasePlayerList    = new AIPlayer[ 4 ];

        m_FindPlayerList    = new FindPlayerElement[ 20 ];
        m_FindHPlayerList   = new FindPlayerElement[ 20 ];

        // Creates every slot before ClearFindElement writes to their fields.
        for ( count = 0; count < 20; ++count ) {
            m_FindPlayerList[ count ]   = new FindPlayerElement();
            m_FindHPlayerList[ count ]  = new FindPlayerElement();
        }

        ClearFindElement(  );

	    // Only the two-entry array is created; the team objects themselves are not built here.
	    m_TeamManager = new TeamManager[ 2 ];

        m_BaseRunnerManager = new AIBaseRunnerManager( );
        m_BaseRunnerManager.Initilaize( this );

        m_BattingInfo = new AIBattingInfo(  );

        m_PitcherInfo = new GamePitcherInfo( );
        m_PitcherInfo.Init( );
	


        m_BaseHome      = GameObject.Find( "HomeBase" );

        m_Base1st       = GameObject.Find( "1stBase" );
        m_Base2st       = GameObject.Find( "2stBase" );
        m_Base3st       = GameObject.Find( "3stBase" );

        m_1stDugBase    = GameObject.Find( "1stDugBase" );
        m_3stDugBase    = GameObject.Find( "3stDugBase" );


		m_HitRBase      = GameObject.Find( "HitRBase"   );
		m_HitLBase      = GameObject.Find( "HitLBase"   );

        if ( bJudge == true ) {
            m_JudgeManager = new JudgeMananager( );
            m_JudgeManager.Initialize( this );
        }

        // The as cast gives null if the table is missing or is of another type.
        m_GlobalConstTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_GLOBAL_CONST_TBL ) as BGlobalConstTBL;

		return true;

    }

    //----------------------------------------------------------------------
    public AIPlayer GetDefRelayMan()
    {
        return m_DefRelayMan;
    }

    //----------------------------------------------------------------------
    public AIPlayer GetBasePlayer( AIBASE_PLAYER_ROLE baseRole )
    {
        // Indexes the four-slot list by the integer value of the base role. A slot stays null
        // until something fills it, and InitializeETCStatus sets all slots back to null.
        return m_BasePlayerList[ ( int )baseRole ];
    }

    /// <summary>
    /// Sends the attackers still on the field toward the attacking team's dugout: the 1st-base
    /// dugout marker when GetDugOutType is home, the 3rd-base one otherwise. Each player is
    /// released from running, started on a slow run and removed from the minimap. The whole minimap
    /// is then cleared.
    /// </summary>
    public void StartChangeInning(  )
    {
        Vector3 v3DugOutPos = Vector3.zero;

        if ( m_AttackTeam.GetDugOutType( ) == TEAM_TYPE.eTM_HOME ) {
            v3DugOutPos = m_1stDugBase.transform.position;
        } else {
            v3DugOutPos = m_3stDugBase.transform.position;
        }


        // Indexes 0 to 3 are cast to AIATK_PLAYER_ROLE, so this walks every attacker role slot.
        // Empty slots are skipped.
        for ( int count1 = 0; count1 < 4; count1++ ) {
            AIPlayer aiTemp = m_BaseRunnerManager.GetPlayer( count1 );

            if ( aiTemp != null ) {

                //@공격선수들 주루에서 이동제외
                m_BaseRunnerManager.RunnerOut(( AIATK_PLAYER_ROLE )count1);

                // Slow run to the chosen dugout position, with 2.0 passed as the run parameter.
                aiTemp.InitASlowRunAI( v3DugOutPos, 2.0f, AI_RUN_TYPE.eART_SLOW_RUN );

                m_HDLSceneManager.RemoveFromMinimap( aiTemp );

            }
        }

        m_HDLSceneManager.CelarMinimap( );

    }

    //수비전략 움직임이 끝나고 난 후 진행 변수 정리  ( 상황에 따른 공의 흐름이다 )
    public void InitializeETCStatus()
    {
        //수비의 중계에 해당하는 사람이다.
        m_DefRelayMan = null;

        //서버에게 전송하는 공의 던지는 대상
        m_ToThrowPlayer = null;

        //지금 공의 상태를 나타낸다
        m_AIBallStatus = AI_BALL_STATUS.eABS_NONE;

        // Resets the dead-ball advance type directly instead of through SetAIBallDeadAdvanceType,
        // so no runner cancel is triggered here.
        m_AIBallDeadAdvanceType = AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_NONE;

        // Clears every base defender slot. After this, ActiveThrow and SetToThrowThrow find no
        // base target until the list is filled again.
        for (int count = 0; count < m_BasePlayerList.Length; ++count) {
            m_BasePlayerList[count] = null;
        }
    }

    //----------------------------------------------------------------------
    public int GetBaseRunnerCount()
    {
        return m_BaseRunnerManager.GetBaseRunnerCount();
    }

    //----------------------------------------------------------------------
    private AIPLAYER_ROLE RoleConverter( AIATK_PLAYER_ROLE playerRole )
    {
        // Maps each of the four attacker roles one-to-one onto the general player role. Any other
        // value gives eAPR_NONE.
        switch ( playerRole ) {
            case AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER:
                    return AIPLAYER_ROLE.eAPR_1ST_RUNNER;
            case AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER:
                    return AIPLAYER_ROLE.eAPR_2ST_RUNNER;
            case AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER:
                    return AIPLAYER_ROLE.eAPR_3ST_RUNNER;
            case AIATK_PLAYER_ROLE.eAAPR_HITTER:
                    return AIPLAYER_ROLE.eAPR_HITTER;
        }
        return AIPLAYER_ROLE.eAPR_NONE;
    }

    //----------------------------------------------------------------------
    public Vector3 GetBaseRolePos( AIBASE_PLAYER_ROLE baseRole )
    {
        // Reads the cached marker for the base. Any other role, including eABPR_NONE, yields
        // Vector3.zero.
        switch (baseRole) {
            case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
                return m_Base1st.transform.position;
            case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
                return m_Base2st.transform.position;
            case  AIBASE_PLAYER_ROLE.eABPR_3STBASE:
                    return m_Base3st.transform.position;
            case AIBASE_PLAYER_ROLE.eABPR_HOME:
                return m_BaseHome.transform.position;
        }
        return Vector3.zero;
    }

    //----------------------------------------------------------------------
    public Vector3 GetBaseRunningTargetPos( AI_BASE_RUNNING targetBase )
    {
        // Forward and back runs to the same base give the same marker. Home has only the forward
        // case, and any other value gives Vector3.zero.
        switch ( targetBase ) {
            case AI_BASE_RUNNING.eABR_TO_1B:
                        return m_Base1st.transform.position;
            case AI_BASE_RUNNING.eABR_BACK_TO_1B:
                        return m_Base1st.transform.position;

            case AI_BASE_RUNNING.eABR_TO_2B:
                        return m_Base2st.transform.position;
            case AI_BASE_RUNNING.eABR_BACK_TO_2B:
                        return m_Base2st.transform.position;

            case AI_BASE_RUNNING.eABR_TO_3B:
                        return m_Base3st.transform.position;
            case AI_BASE_RUNNING.eABR_BACK_TO_3B:
                        return m_Base3st.transform.position;

            case AI_BASE_RUNNING.eABR_TO_HOME:
                        return m_BaseHome.transform.position;
        }

        return Vector3.zero;
    }

    //----------------------------------------------------------------------
    public AIBASE_PLAYER_ROLE ConverterTargetBase( AI_BASE_RUNNING targetBase )

    {
        // Same grouping as GetBaseRunningTargetPos, but it returns the base role. Unmatched values
        // give eABPR_NONE.
        switch ( targetBase ) {
            case AI_BASE_RUNNING.eABR_TO_1B:
                        return AIBASE_PLAYER_ROLE.eABPR_1STBASE;
            case AI_BASE_RUNNING.eABR_BACK_TO_1B:
                        return AIBASE_PLAYER_ROLE.eABPR_1STBASE;
            

            case AI_BASE_RUNNING.eABR_TO_2B:
                        return AIBASE_PLAYER_ROLE.eABPR_2STBASE;
            case AI_BASE_RUNNING.eABR_BACK_TO_2B:
                        return AIBASE_PLAYER_ROLE.eABPR_2STBASE;            

            case AI_BASE_RUNNING.eABR_TO_3B:
                        return AIBASE_PLAYER_ROLE.eABPR_3STBASE;
            case AI_BASE_RUNNING.eABR_BACK_TO_3B:
                        return AIBASE_PLAYER_ROLE.eABPR_3STBASE;

            case AI_BASE_RUNNING.eABR_TO_HOME:
                        return AIBASE_PLAYER_ROLE.eABPR_HOME;
        }

        return AIBASE_PLAYER_ROLE.eABPR_NONE;
    }

    /// <summary>
    /// Builds the attacking team's batter for the given lineup slot and role, then sets the
    /// matching AI role. A hitter goes into its batter box; a runner is placed on its base and
    /// turned toward a fixed point. Every created player, including one whose role matches no case,
    /// is then registered with the runner manager under the scene's play type.
    /// </summary>
    public void CreateAtkPlayer(int BatterCurrLineUP, AIATK_PLAYER_ROLE playerRole)
	{
        AIPlayer aiTemp = m_AttackTeam.CreateBatterAndEquip( BatterCurrLineUP, playerRole );

        switch (playerRole) {
            case AIATK_PLAYER_ROLE.eAAPR_HITTER:
                    {
                        aiTemp.SetAIRole( AIPLAYER_ROLE.eAPR_HITTER );
                        if (aiTemp.IsLeftHitter() == true) {
                            aiTemp.SetPosition(m_HitLBase.transform.position);
                        } else {
                            aiTemp.SetPosition(m_HitRBase.transform.position);
                        }

                        break;
                    }

            case AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER:
                    {
                        aiTemp.SetAIRole( AIPLAYER_ROLE.eAPR_1ST_RUNNER );
                        aiTemp.SetPosition(m_Base1st.transform.position);
                        // The 1st-base runner faces the origin; the 2nd- and 3rd-base runners
                        // below face their own fixed points.
                        aiTemp.LookAt(new Vector3(0.0f, 0.0f, 0.0f), false);

                        break;
                    }

            case AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER:
                    {
                        aiTemp.SetAIRole( AIPLAYER_ROLE.eAPR_2ST_RUNNER );
                        aiTemp.SetPosition(m_Base2st.transform.position);
                        aiTemp.LookAt(new Vector3(19.27f, 0.0f, 19.27f ), false);

                        break;
                    }

            case AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER:
                    {
                        aiTemp.SetAIRole( AIPLAYER_ROLE.eAPR_3ST_RUNNER );
                        aiTemp.SetPosition(m_Base3st.transform.position);
                        aiTemp.LookAt(new Vector3(0.0f, 0.0f, 38.96f ), false);

                        break;
                    }
        }

        m_BaseRunnerManager.CreatePlayer( m_HDLSceneManager.m_PlayType, aiTemp );
    }

    /// <summary>
    /// Places a batter in the left-hand box if IsLeftHitter is true, otherwise in the right-hand
    /// box. CreateAtkPlayer uses the same rule.
    /// </summary>
    public void BatterSetBatterPosition(AIPlayer aiBatter)
    {
        if (aiBatter.IsLeftHitter() == true) {
            aiBatter.SetPosition(m_HitLBase.transform.position);
        } else {
            aiBatter.SetPosition(m_HitRBase.transform.position);
        }
    }


    //@ 해당 공격차례의 선수를 생성시킨다.
    public void CreateAtkPlayer()
    {
        // Creates the next batter from the attacking team's own lineup, places it and registers it
        // with the runner manager. Any exception is written to the level manager's log file and
        // not passed to the caller.
        try
        {
            AIPlayer aiBatter = m_AttackTeam.CreateBatterAndEquip(this);
            BatterSetBatterPosition(aiBatter);

            m_BaseRunnerManager.CreatePlayer(m_HDLSceneManager.m_PlayType, aiBatter);
        }
        catch (System.Exception ex)
        {
            GlobalData.GetLevelManager().ReportLogFile( ex.ToString( ) );
        }

    }

    /// <summary>
    /// Picks an idle motion by role. A player with no role gets the C wait. The pitcher gets wait 2
    /// when the bases are empty and wait 1 with runners on. Any other defender gets the D wait.
    /// Every player then faces the origin.
    /// </summary>
    public void SetDefBasicMotion( AIPlayer aiPlayer )
    {
        if ( aiPlayer.GetAIRole(  ) == AIPLAYER_ROLE.eAPR_NONE ) {
            aiPlayer.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_WAIT );
        } else {

            if ( aiPlayer.GetAIRole(  ) == AIPLAYER_ROLE.eAPR_PITCHER ) {
                if ( true == m_BaseRunnerManager.IsEmptyBaseRunner(  ) ) {
                    aiPlayer.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_WAIT_2 );
                } else {
                    aiPlayer.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_WAIT_1 );
                }
            } else {
                aiPlayer.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_WAIT );
            }
        }

        aiPlayer.LookAt( Vector3.zero, false );
    }


    //파라미터로 들어오는 플레이어 대해서는 해당 정보를 활용하여 선수정보까지 셋팅
    public bool InitializeAtkPlayerList(uint teamNo, uint[] playerIDList)
    {
        // Copies exactly nine IDs, so playerIDList must hold at least nine entries. The method
        // always returns true.
        for (int count = 0; count < 9; ++count) {
            m_AtkPlayerIDList[count] = playerIDList[count];
        }
        return true;
    }

    //-------------------------------------------------------------------------
    //한 차례 공수가 끝났을 때의 모든 플레이어를 없앤다      
    public void ClearAllPlayer()
    {
        // Clearing is delegated entirely to the runner manager.
        m_BaseRunnerManager.ClearAllPlayer();
    }

    //---------------------------------------------------------------------
    public AIPlayer GetToThrowPlayer()
    {
        return m_ToThrowPlayer;
    }

    //---------------------------------------------------------------------
    //@던지기,가려줘 버튼을 취소했을때 m_ToThrowPlayer 를 제거해준다.
    public void ClearToThrowPlayer()
    {
        m_ToThrowPlayer = null;
    }

    //---------------------------------------------------------------------
    public bool ActiveThrow( AIBASE_PLAYER_ROLE aiBase )
    {
        // Handles a throw request for the player GlobalData reports as attached. It fails if there
        // is no such player or if that player cannot throw. It succeeds at once, without starting
        // a new throw, if the current throw target already covers the requested base.
        AIPlayer aiPlayerAttached = GlobalData.GetAttachedPlayer();
        if (aiPlayerAttached == null)
        {
            return false;
        }

        if (aiPlayerAttached.IsPossibleThrow() == false)
        {
            return false;
        }

        if (aiPlayerAttached.GetThrowToTarget() != null && aiPlayerAttached.GetThrowToTarget().GetBaseRole() == aiBase)
        {
            return true;
        }

        AIPlayer aiPlayerTarget = null;
        // eABPR_NONE asks for a throw to the relay man. The request returns true without throwing
        // if IsInFielder is true, if the thrower covers a base, or if the thrower is the relay
        // man. Otherwise the relay man becomes the target.
        if (aiBase == AIBASE_PLAYER_ROLE.eABPR_NONE)
        {
            if (true == aiPlayerAttached.IsInFielder())
            {
                return true;
            }
            if (aiPlayerAttached.GetBaseRole() != AIBASE_PLAYER_ROLE.eABPR_NONE)
            {
                return true;
            }
            
            if (m_DefRelayMan == aiPlayerAttached)
            {
                return true;
            }

            aiPlayerTarget = m_DefRelayMan;
        }
        else
        {
            // Throwing to the base the thrower covers is refused, and so is a base with no
            // assigned defender.
            if (aiPlayerAttached.GetBaseRole() == aiBase)
            {
                return false;
            }

            aiPlayerTarget = m_BasePlayerList[(int)aiBase];
            if (aiPlayerTarget == null)
            {
                return false;
            }

            //@타겟선수가 아직 베이스까지 도달하지 못했고, 타겟선수의 공 수신 이동경로에 선수가 있으면
            if (false == aiPlayerTarget.IsBaseReach())
            {
                // When the coverer has not reached the base, there are three outcomes. The thrower
                // may take over the predicted catch point and move there (true). Otherwise, if
                // IsInFielder is true, the thrower runs and throws near the base (true). Otherwise
                // the code falls through to the redirect check below.
                Vector3 v3CatchJudgePos = Vector3.zero;
                //@그 선수는 근처 베이스로 이동해야 한다.
                if (true == aiPlayerAttached.RequestCheckAndChangeBaseMan(aiPlayerTarget, aiPlayerAttached, out v3CatchJudgePos))
                {
                    //@타겟선수 대신 공 수신 예측 지점으로 이동해준다.
                    aiPlayerAttached.ActiveMoveAI(v3CatchJudgePos);
                    return true;
                }
                
                //@던지려는 선수가 외야수라면
                if (true == aiPlayerAttached.IsInFielder())
                {
                    //@타겟 베이스부근에서 던지는 모션을 취한다.
                    aiPlayerAttached.ActiveRunThrowAI(aiPlayerTarget);
                    return true;
                }
                
                //@안그러면 Defence Relay 선수에게 연계플레이를 펼친다.
            }

            //@던지려는 선수가 외야수가 아니면
            if (false == aiPlayerAttached.IsInFielder())
            {
                //@던지려는 선수가 타겟선수에게 공을 던졌을 때 너무 빠르면(베이스터치 플래그가 위치보다 현재 시간이 앞서있을 경우)
                if( false == aiPlayerAttached.CalcPossible2Throw(aiPlayerTarget) || false == aiPlayerTarget.IsBaseReach())
                {
                    //@던지려는 선수는 Defence Relay 선수에게 공을 던지게 되며, 타겟으로 설정된 멤버 오브젝트를 스왑해 준다.
                    aiPlayerTarget = m_DefRelayMan;
                }
            }
        }
        

        //@지정된 목표선수가 없으므로 요청 실패
        if (aiPlayerTarget == null)
        {
            // The target can be null here when the relay man is unset, whether for eABPR_NONE or
            // after a redirect. A redirect happens when IsInFielder is false and either
            // CalcPossible2Throw fails or the coverer is still not at the base; the target is then
            // swapped to m_DefRelayMan.
            return false;
        }

        //@던지려는 선수와 타겟으로 던지는 인원이 같으면
        if (aiPlayerAttached == aiPlayerTarget)
        {
            // A player never throws to himself; for example, a redirected thrower may himself be
            // the relay man.
            return false;
        }

        //@던지기 시작한다.
        if (false == aiPlayerAttached.ActiveThrowAI(aiPlayerTarget))
        {
            // Whether the throw AI actually starts decides the final answer.
            return false;
        }

        return true;
    }

    //----------------------------------------------------------------------
    //@ 쓰로우 타켓 결정
    public void SetToThrowThrow( AIBASE_PLAYER_ROLE aiBase )
    {
        // Only records the target, using the same first choice as ActiveThrow: the relay man for
        // eABPR_NONE, otherwise that base's defender, which may be null. No reach or timing checks
        // are made.
        if ( aiBase == AIBASE_PLAYER_ROLE.eABPR_NONE ) {
            m_ToThrowPlayer = m_DefRelayMan;
        } else {
            m_ToThrowPlayer = m_BasePlayerList[ ( int ) aiBase ];
        }
    }

    //----------------------------------------------------------------------
    public bool ActiveRun( AI_BASE_RUNNING aiBase )
    {
        // These run and steal requests are passed straight to the runner manager. A back run is
        // passed with false as its second argument.
        return m_BaseRunnerManager.ActiveRun( aiBase );
    }

    //----------------------------------------------------------------------
    public bool ActiveBackRun( AI_BASE_RUNNING aiBase )
    {
        return m_BaseRunnerManager.ActiveBackRun( aiBase, false );
    }

    //----------------------------------------------------------------------
    public bool ActiveAllNextBaseRun()
    {
        return m_BaseRunnerManager.ActiveAllNextBaseRun();
    }

    //----------------------------------------------------------------------
    public bool ActiveAllBackBaseRun()
    {
        return m_BaseRunnerManager.ActiveAllBackBaseRun();
    }

    //----------------------------------------------------------------------
    public void SelectStealToggle( AI_BASE_RUNNING aiBase )
    {
        m_BaseRunnerManager.SelectStealToggle( aiBase );
    }

    //@타켓으로 잡으러 들어래는 선수와 뛰는 선수와의 거리측정 
    //@거리측정 알고리즘으로 다수의 선수가 관여될 때 마지막 계산값이 수치상 유리함으로 거리비교 할 수 있도록 제작 
    //---------------------------------------------------------------------
    //터치아웃 할 수 있는 타겟선수를 찾을 수 있도록 함수 인자 추가 
    public bool GetTagOutPossibleRunner( Vector3 CatchPlayerPos, AIPlayer runPlayer, float fRange )
    {
        // Returns true only when the runner exists, is between bases, and has a root dummy
        // strictly closer than fRange to the catch position. Example: catch at (0,0,0), runner at
        // (3,0,4), distance 5: fRange 6 gives true, and fRange 5 gives false.
        if ( ( runPlayer != null ) && ( false == runPlayer.IsBaseReach() ) )
        {
            Vector3 v3RunPlayerPos = runPlayer.GetObjectRootDummyPos();
            float fDistance = Vector3.Distance( CatchPlayerPos, v3RunPlayerPos );

            if ( fDistance < fRange )
            {
                fRange = fDistance;
                return true;
            }
        }
        return false;
    }

    //-----------------------------------------------------------------------
    //@주자 컨트롤 할 수 있는 대상이 다수일 경우(주자가3명이 있는경우) 진로변경해야할 대상을 탐색한다.
    public AIBASE_PLAYER_ROLE FindRunnerHoldTarget( out AIPlayer aiRunner )
    {
        // Chooses a runner whose route should be changed and returns that runner's base, or
        // eABPR_NONE. With two outs and a three-ball, two-strike count it picks no one, and it
        // also picks no one when no runners are on base. With exactly one runner, it picks no one
        // if a runner is on third and the lead level is at most 1.
        aiRunner = null;

        if (m_HDLSceneManager.GetOutCount() == 2 && m_HDLSceneManager.GetStrikeCount() == 2 && m_HDLSceneManager.GetBallCount() == 3 )
        {
            return AIBASE_PLAYER_ROLE.eABPR_NONE;
        }

        if (m_BaseRunnerManager.GetBaseRunnerCount() == 0)
        {
            return AIBASE_PLAYER_ROLE.eABPR_NONE;
        }

        if (m_BaseRunnerManager.GetBaseRunnerCount() == 1)
        {
            AIPlayer playerTemp = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);


            if (playerTemp != null && m_BaseRunnerManager.GetLeadLevel() <= 1)
            {

                return AIBASE_PLAYER_ROLE.eABPR_NONE;
            }

            // Otherwise the single runner comes from GetFirstBaseRunner, and its integer result is
            // cast directly to a base role.
            return (AIBASE_PLAYER_ROLE)m_BaseRunnerManager.GetFirstBaseRunner(out aiRunner);
        }
        else 
        {
            AIPlayer rolePlayer1 = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER );
            AIPlayer rolePlayer2 = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER );
            AIPlayer rolePlayer3 = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER );

            // With two or more runners and a lead level of at most 1, only two layouts name a
            // target. Runners on first and second give second. Runners on first and third give
            // first. Any other layout, including loaded bases, gives none.
            if( m_BaseRunnerManager.GetLeadLevel() <= 1 )
            {
                if (rolePlayer1 != null && rolePlayer2 != null && rolePlayer3 == null)
                {
                    aiRunner = rolePlayer2;
                    return AIBASE_PLAYER_ROLE.eABPR_2STBASE;
                }
                else if (rolePlayer1 != null && rolePlayer2 == null && rolePlayer3 != null)
                {
                    aiRunner = rolePlayer1;
                    return AIBASE_PLAYER_ROLE.eABPR_1STBASE;
                }

                return AIBASE_PLAYER_ROLE.eABPR_NONE;
            }

            // At a higher lead level, the runner with the largest lead distance wins. Candidates
            // are added in base order, and the <= test lets a later runner win a tie. Example:
            // leads of 2.0 on first and 2.0 on third pick third; leads of 1.5 on first and 2.0 on
            // second pick second.
            List<AIPlayer> runPlayerList = new List<AIPlayer>( );

            if (rolePlayer1 != null)
            {
                runPlayerList.Add(rolePlayer1);
            }

            if (rolePlayer2 != null)
            {
                runPlayerList.Add(rolePlayer2);
            }

            if (rolePlayer3 != null)
            {
                runPlayerList.Add(rolePlayer3);
            }


            AIPlayer leadRunner = null;
            for (int count = 0; count < runPlayerList.Count; ++count)
            {
                //주자 리드순으로 검사 여부 판단 
                if ( leadRunner == null ) {
                    leadRunner = runPlayerList[count];
                    continue;
                }

                //주자 리드순으로 검사 여부 판단 (기존꺼가 리드가 더 크면 그냥 둔다 )
                if (leadRunner.GetLeadDistance() <= runPlayerList[count].GetLeadDistance())
                {
                    leadRunner = runPlayerList[count];
                }
            }


            // Converts the winning runner back to its base role and reports that runner through
            // aiRunner.
            if (leadRunner != null)
            {
                if ( leadRunner == rolePlayer1 ) {
                    aiRunner = rolePlayer1;
                    return AIBASE_PLAYER_ROLE.eABPR_1STBASE;
                } else if ( leadRunner == rolePlayer2 ) {
                    aiRunner = rolePlayer2;
                    return AIBASE_PLAYER_ROLE.eABPR_2STBASE;
                } else if ( leadRunner == rolePlayer3 ) {
                    aiRunner = rolePlayer3;
                    return AIBASE_PLAYER_ROLE.eABPR_3STBASE;
                }
            }

            return AIBASE_PLAYER_ROLE.eABPR_NONE;
        }
    }

    //-----------------------------------------------------------------------
    public int CalcExecuteAILeadLength( )
    {
        // Returns a lead-off level from 0 to 3 for the lead runner. The score is the pitcher's
        // CommonSpirits plus the revise constant, minus the runner's base-running stat. The band
        // the score falls in picks four weights, and a random roll is tested against their running
        // sum.
        AIPlayer pLeader    = m_BaseRunnerManager.GetLeadBaseRunner(  );
        
        if ( pLeader != null ) {
            float fTemp                     = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOffPitcherReviseValue );

            // Example: CommonSpirits 60, revise value 5 and base-running stat 50 give 15. That 15
            // is then compared with each band edge plus 5.
            float fCalcValue                = ( GetPitcher( ).m_AIPlayerData.CommonSpirits( ) + fTemp ) - pLeader.m_AIPlayerData.GetBaseRunningStat( );

            float fPercent1stRange          = 0.0f;
            float fPercent2stRange          = 0.0f;
            float fPercent3stRange          = 0.0f;
            float fPercent4stRange          = 0.0f;

            // The integer overload of Random.Range excludes its maximum, so the roll is a whole
            // number from 0 to 99.
            float fGenValue                 = UnityEngine.Random.Range(0, 100);



            //@리드 오프 조건식 
            if ( fCalcValue >= m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOffCalculation1stRange ) + fTemp
                 && fCalcValue < m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOffCalculation2stRange ) + fTemp
                ) 
            {
                // The same half-open band test repeats for six bands using edges 1st to 7th, each
                // shifted by fTemp. Only the table keys change between branches, and the first
                // band that matches wins.
                fPercent1stRange        = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOf1stRange_Case0 );
                fPercent2stRange        = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOf1stRange_Case1 );
                fPercent3stRange        = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOf1stRange_Case2 );
                fPercent4stRange        = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOf1stRange_Case3 );
            }
            else if ( fCalcValue >= m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOffCalculation2stRange ) + fTemp
                      && fCalcValue < m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOffCalculation3stRange ) + fTemp
                    ) {
                fPercent1stRange        = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOf2stRange_Case0 );
                fPercent2stRange        = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOf2stRange_Case1 );
                fPercent3stRange        = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOf2stRange_Case2 );
                fPercent4stRange        = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOf2stRange_Case3 );
            }
            else if ( fCalcValue >= m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOffCalculation3stRange ) + fTemp
                      && fCalcValue < m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOffCalculation4stRange ) + fTemp
                    ) {
                fPercent1stRange        = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOf3stRange_Case0 );
                fPercent2stRange        = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOf3stRange_Case1 );
                fPercent3stRange        = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOf3stRange_Case2 );
                fPercent4stRange        = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOf3stRange_Case3 );
            }
            else if ( fCalcValue >= m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOffCalculation4stRange ) + fTemp
                      && fCalcValue < m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOffCalculation5stRange ) + fTemp
                    ) {
                fPercent1stRange        = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOf4stRange_Case0 );
                fPercent2stRange        = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOf4stRange_Case1 );
                fPercent3stRange        = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOf4stRange_Case2 );
                fPercent4stRange        = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOf4stRange_Case3 );
            }
            else if ( fCalcValue >= m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOffCalculation5stRange ) + fTemp
                      && fCalcValue < m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOffCalculation6stRange ) + fTemp
                    ) {
                fPercent1stRange        = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOf5stRange_Case0 );
                fPercent2stRange        = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOf5stRange_Case1 );
                fPercent3stRange        = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOf5stRange_Case2 );
                fPercent4stRange        = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOf5stRange_Case3 );
            }
            else if ( fCalcValue >= m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOffCalculation6stRange ) + fTemp
                      && fCalcValue < m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOffCalculation7stRange ) + fTemp
                    ) {
                fPercent1stRange        = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOf6stRange_Case0 );
                fPercent2stRange        = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOf6stRange_Case1 );
                fPercent3stRange        = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOf6stRange_Case2 );
                fPercent4stRange        = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfLeedOf6stRange_Case3 );
            }
            
            // The weights act as cumulative thresholds. Example: weights 40, 30, 20 and 10 with a
            // roll of 75: 75 is not below 40 or 70 but is below 90, so the level is 2. If no band
            // matched, all weights stay 0 and every roll gives 3.
            if ( fGenValue < fPercent1stRange ) {
                return 0;
            }

            if ( fGenValue < fPercent1stRange + fPercent2stRange ) {
                return 1;
            }
            
            if ( fGenValue < fPercent1stRange + fPercent2stRange + fPercent3stRange ) {
                return 2;
            }
            
            return 3;
        }

        // With no lead runner the level is 0.
        return 0;
    }

}
