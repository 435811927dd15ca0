/*
 * Abstract base for AI behaviours that subclasses fill in: type, enter and leave, per-frame
 * updates, motion completion and gizmo drawing.
 */
using UnityEngine;

public abstract class GameAI
{
	public GameAI()
	{
	}
	
	~GameAI()
	{
	}
	
	public abstract int GetAIType();
	
	public abstract int EnterAI();
	
	public abstract int LeaveAI();
	
	public abstract bool Update();
	
	public abstract void UpdateWithMotion();
	
	public abstract bool isComplete();
	
	public abstract void OnMotionCompelete( PLAYER_MOTION_TYPE motion );
	
	public abstract void OnDrawGizmos();
}
