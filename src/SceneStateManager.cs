/*
 * Holds scene states queued by PushState and switches to them on the next Update. Update drains
 * the whole queue in order, calling OnExit on the outgoing state and OnEnter on the incoming one,
 * then updates whichever state is left current.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SceneStateManager
{
	private SceneState3 m_CurrState = null;
	private Queue<SceneState3> m_StateMsgQueue = null;

	public bool Initialize()
	{
		m_StateMsgQueue = new Queue<SceneState3>();

		return true;
	}

	public void Destroy()
	{
		m_StateMsgQueue.Clear();
	}

	public void PushState( SceneState3 sceneState )
	{
		m_StateMsgQueue.Enqueue( sceneState );
	}

	private void SwapState( SceneState3 currState, SceneState3 nextState )
	{
		if( currState != null ) currState.OnExit();
		nextState.OnEnter();
	}

	private SceneState3 PopState()
	{
		if( m_StateMsgQueue != null && m_StateMsgQueue.Count > 0 )
			return m_StateMsgQueue.Dequeue();

		return null;
	}

	private void ChangeState()
	{
		// Several pushes in one frame each get OnEnter, and all but the last also get OnExit
		// before only the last is updated.
		for(SceneState3 currState = PopState(); currState != null; currState = PopState() )
		{
			SwapState( m_CurrState, currState );
			m_CurrState = currState;
		}
	}

	public void Update()
	{
		ChangeState();

		if( m_CurrState != null ) m_CurrState.Update();
	}
}
