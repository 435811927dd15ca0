using UnityEngine;


public partial class HDLHitScene : ClassObject {

    /// <summary>
    /// Routes a base tap by play type and scene state: while batting it advances a runner, in the
    /// pitcher's throw timing it holds an occupied base (a pick-off), and in any other state it
    /// throws to that base.
    /// </summary>
    public void OnBaseButton(AIBASE_PLAYER_ROLE aiBase) {

        bool bIsRunnerExist = true;
        if (m_SceneState.GetSceneState () == (int)PITCHER_SCENESTATE.ePS_TURN_END_WAIT)
        {
            return;
        }
        if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            switch (aiBase)
            {
                // First base has no case here, so tapping it while batting does nothing.
                case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
                    OnRunButton(AI_BASE_RUNNING.eABR_TO_2B);
                    break;
                case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
                    OnRunButton(AI_BASE_RUNNING.eABR_TO_3B);
                    break;
                case AIBASE_PLAYER_ROLE.eABPR_HOME:
                    OnRunButton(AI_BASE_RUNNING.eABR_TO_HOME);
                    break;
            }
        }
        else if (m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_THROWTIMING)
        {
            // Home is never held; a home tap in the throw timing is ignored rather than thrown to.
            if (aiBase != AIBASE_PLAYER_ROLE.eABPR_HOME)
            {
                AIPlayer pPlayer = null;
                if (aiBase == AIBASE_PLAYER_ROLE.eABPR_1STBASE)
                {
                    pPlayer = m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
                }
                else if (aiBase == AIBASE_PLAYER_ROLE.eABPR_2STBASE)
                {
                    pPlayer = m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
                }
                else if (aiBase == AIBASE_PLAYER_ROLE.eABPR_3STBASE)
                {
                    pPlayer = m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
                }

                // An empty base ends the tap with no hold and no throw, so a throw only happens
                // outside the throw timing.
                if (pPlayer == null)
                {
                    bIsRunnerExist = false;
                }

                if (bIsRunnerExist)
                {
                    OnHoldButton(aiBase);					
                }
            }			
        }
        else
        {
            OnThrowButton(aiBase);
        }
    }

    /// <summary>
    /// Only batting sends a runner back; on defence this method does nothing. Home has no return
    /// case.
    /// </summary>
    public void OnReturnBaseButton(AIBASE_PLAYER_ROLE aiBase) {

        if (m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_TURN_END_WAIT)
        {
            return;
        }
        if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            switch (aiBase)
            {
                case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
                    OnBackRunButton(AI_BASE_RUNNING.eABR_BACK_TO_1B);
                    break;
                case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
                    OnBackRunButton(AI_BASE_RUNNING.eABR_BACK_TO_2B);
                    break;
                case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
                    OnBackRunButton(AI_BASE_RUNNING.eABR_BACK_TO_3B);
                    break;
            }
        }
    }


    /// <summary>
    /// Left empty; calling it has no effect.
    /// </summary>
    public void OnInningChangeDelay()
    {
    }
}
