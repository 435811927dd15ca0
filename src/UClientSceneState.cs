/*
 * Runs a per-frame state machine for the client-side simulation scene on top of SceneState2.
 * SetSceneState only queues a state. The next Update drains the queue, calling OnExit for the
 * current state and OnEnter for each new one in order, then runs the current state's update
 * handler. Enter handlers drive the AIViewManager using the UCArenaInfo, so the two setters must
 * be called before states that use them. In the throw state a timer tracks progress toward the
 * ball's flight time and queues the throw-end state once it is reached.
 */
using UnityEngine;
using System.Collections.Generic;

//==================================================================================================================
/// <summary>
/// UClientSceneState
/// </summary>
//==================================================================================================================

public class UClientSceneState : SceneState2
{
	/// <summary>
	/// Pending state changes. A change requested during an update, including from a state's own
	/// handler, takes effect at the start of the next Update.
	/// </summary>
	private Queue<UCLIENT_SCENESTATE> m_StateMsgQueue;
	
	/// <summary>
	/// Holds the enum's default until the first state is dequeued; OnExit is skipped while it
	/// equals eUS_NONE.
	/// </summary>
	UCLIENT_SCENESTATE         m_SceneState;
	
	AIViewManager			   m_AIManager;
	UCArenaInfo				   m_ArenaInfo;
	
	CustomTimer				   m_StateTimer;
	
	public UClientSceneState()
	{
		m_StateMsgQueue = new Queue<UCLIENT_SCENESTATE>();
		
		m_StateTimer = new CustomTimer();
	}
	
	~UClientSceneState()
	{
		
	}
    /// <summary>
    /// No setup happens here; the AI manager and arena info arrive through SetAIViewManager and
    /// SetArenaInfo.
    /// </summary>
    public override bool Initialize(ClassObject obj)
    {
		return true;
    }

    public override void Destroy()
    {
	}
    public override void Update()
	{
		if(m_StateMsgQueue.Count > 0)
		{
			// Several queued changes in one frame are logged as an error but still all processed
			// in order. E.g. with A and B queued: exit current, enter A, exit A, enter B.
			if(m_StateMsgQueue.Count > 1)
			{
				Debug.LogError(" Scene Change Message Count :" + m_StateMsgQueue.Count);
			}
			
			UCLIENT_SCENESTATE state = UCLIENT_SCENESTATE.eUS_NONE;
			do{
				state = m_StateMsgQueue.Dequeue();
				
				if(m_SceneState != UCLIENT_SCENESTATE.eUS_NONE)
				{	
					Debug.LogError("OnExit Scene : " + m_SceneState);
					OnExit();
				}
				m_SceneState = state;
				
				Debug.LogError("OnEnter Scene : " + m_SceneState);
				// OnEnter ignores its argument, so 0 is passed for lastScene.
				OnEnter(0);
			}while(m_StateMsgQueue.Count > 0);
		}
		
		// The update handler runs in the same frame as the enter, after every queued change has
		// been applied.
		switch(m_SceneState)
		{
		case UCLIENT_SCENESTATE.eUS_NONE:
			break;
			
		case UCLIENT_SCENESTATE.eUS_SCENE_PREPARE:
			OnUpdateScenePrepare();
			break;
			
		case UCLIENT_SCENESTATE.eUS_PREPARE_STATE:
			break;
			
		case UCLIENT_SCENESTATE.eUS_LINEUP_STATE:
			break;
			
		case UCLIENT_SCENESTATE.eUS_THROW_PREPARE_STATE:
			OnUpdateThrowPrepareState();
			break;
			
		case UCLIENT_SCENESTATE.eUS_THROW_STATE:
			OnUpdateThrowState();
			break;

		case UCLIENT_SCENESTATE.eUS_THROW_END_STATE:
			OnUpdateThrowEndState();
			break;

        case UCLIENT_SCENESTATE.eUS_HIT_STATE:
			OnUpdateHitState();
            break;
		}
	}
	
    /// <summary>
    /// The int is cast to the enum with no range check, and the change waits for the next Update.
    /// </summary>
    public override void SetSceneState(int state)
    {
		UCLIENT_SCENESTATE newstate = (UCLIENT_SCENESTATE)state;
		m_StateMsgQueue.Enqueue(newstate);
    }
    public override int GetSceneState()
	{
		return (int)m_SceneState;
	}
    /// <summary>
    /// This scene exposes no class objects; every index yields null.
    /// </summary>
    public override ClassObject GetClassObject(int classObject)
    {
        return null;
    }

    public override void OnEnter(int lastScene)
    {
		switch(m_SceneState)
		{
		case UCLIENT_SCENESTATE.eUS_NONE:
			break;
			
		case UCLIENT_SCENESTATE.eUS_SCENE_PREPARE:
			OnEnterScenePrepare();
			break;
			
		case UCLIENT_SCENESTATE.eUS_PREPARE_STATE:
			OnEnterPrepare();
			break;
			
		case UCLIENT_SCENESTATE.eUS_LINEUP_STATE:
			break;
			
		case UCLIENT_SCENESTATE.eUS_THROW_PREPARE_STATE:
			OnEnterThrowPrepareState();
			break;
			
		case UCLIENT_SCENESTATE.eUS_THROW_STATE:
			OnEnterThrowState();
			break;				

		case UCLIENT_SCENESTATE.eUS_THROW_END_STATE:
			OnEnterThrowEndState();
			break;

        case UCLIENT_SCENESTATE.eUS_HIT_STATE:
			OnEnterHitState();
            break;
		}
	}

    public override void OnExit()
    {
		switch(m_SceneState)
		{
		case UCLIENT_SCENESTATE.eUS_NONE:
			break;
			
		case UCLIENT_SCENESTATE.eUS_SCENE_PREPARE:
			OnExitScenePrepare();
			break;
			
		case UCLIENT_SCENESTATE.eUS_PREPARE_STATE:
			break;
			
		case UCLIENT_SCENESTATE.eUS_LINEUP_STATE:
			break;
			
		case UCLIENT_SCENESTATE.eUS_THROW_PREPARE_STATE:
			OnExitThrowPrepareState();
			break;
			
		case UCLIENT_SCENESTATE.eUS_THROW_STATE:
			OnExitThrowState();
			break;
			
		case UCLIENT_SCENESTATE.eUS_THROW_END_STATE:	
			OnExitThrowEndState();
			break;

        case UCLIENT_SCENESTATE.eUS_HIT_STATE:
			OnExitHitState();
            break;
		}
    }
	
	public void SetAIViewManager(AIViewManager viewManager)
	{
		m_AIManager = viewManager;
	}
	
	public void SetArenaInfo(UCArenaInfo arenaInfo)
	{
		m_ArenaInfo = arenaInfo;
	}	
	
	//==================================================================================================================
	// Scene Prepare
	//==================================================================================================================
	private void OnEnterScenePrepare()
	{
		// The attacking team is taken from the arena info's inning attack type, cast to TEAM_TYPE,
		// and set before the scene is built.
		m_AIManager.SetAttackTeam((TEAM_TYPE)m_ArenaInfo.GetInningAttackType());
		m_AIManager.BuildForScenePrepare();
	}
	
	private void OnUpdateScenePrepare()
	{
	}
	
	private void OnExitScenePrepare()
	{
	}		
	
	//==================================================================================================================
	// Simulation Scene Prepare
	//==================================================================================================================
	private void OnEnterPrepare()
	{
		m_AIManager.OnEntePrepare();
	}

	//==================================================================================================================
	// Simulation Throw Prepare State
	//==================================================================================================================
	private void OnEnterThrowPrepareState()
	{
		m_AIManager.OnEnterThrowPrepare();
	}
	
	private void OnUpdateThrowPrepareState()
	{
	}
	
	private void OnExitThrowPrepareState()
	{
	}	
		
	//==================================================================================================================
	// Simulation Throw State
	//==================================================================================================================
	private void OnEnterThrowState()
	{
		m_StateTimer.Active = true;
	}
	
	private void OnUpdateThrowState()
	{
		// Progress is elapsed time divided by GetBallFSMeter, a fraction passed to OnThrowUpdate;
		// e.g. 0.3 s of 1.2 gives 0.25. At or past the limit the throw-end state is queued
		// instead, and it applies at the next Update, so OnThrowUpdate never receives 1.
		m_StateTimer.Time += Time.deltaTime;
		float ballhitmaxtime = m_ArenaInfo.GetGameInfo().GetBallFSMeter();
		if(m_StateTimer.Time < ballhitmaxtime)
		{
			float time = m_StateTimer.Time / ballhitmaxtime;
			m_AIManager.OnThrowUpdate(time);
		}else
		{
			Debug.Log(" SetSceneState : UCLIENT_SCENESTATE.eUS_THROW_END_STATE");
			SetSceneState((int)UCLIENT_SCENESTATE.eUS_THROW_END_STATE);
		}
	}
	
	private void OnExitThrowState()
	{
	}

	//==================================================================================================================
	// Simulation Throw End State
	//==================================================================================================================
	private void OnEnterThrowEndState()
	{
		m_AIManager.OnEnterThrowEnd();
	}

	private void OnUpdateThrowEndState()
	{
	}

	private void OnExitThrowEndState()
	{
	}

	//==================================================================================================================
	// Simulation Hit State
	//==================================================================================================================
	private void OnEnterHitState()
	{
	}
	
	private void OnUpdateHitState()
	{
	}
	
	private void OnExitHitState()
	{
	}
}
