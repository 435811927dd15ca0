/*
 * Adds an OnAniEnd event at the end of the Animation's default clip, or of every clip named in
 * ClipList when the component holds more than one. Reaching a clip's end then calls OnAniEnd,
 * which invokes m_callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class animationMessage : MonoBehaviour 
{
	public delegate void AnimationDelegate();
	public  Animation m_Ani;

	public List<AnimationClip> ClipList = new List<AnimationClip>();

	public AnimationDelegate m_callback;
	public int m_Index;
	
	public void Start () 
	{
		if(m_Ani.GetClipCount() <= 1 )
		{

			AnimationEvent anievent = new AnimationEvent();
		anievent.functionName = "OnAniEnd";
		anievent.time = m_Ani.clip.length;
		anievent.intParameter = m_Index;
		if( !HasEndEvent(m_Ani.clip) )
			m_Ani.clip.AddEvent(anievent);
		}
		else
		{
			for( int i = 0; i < ClipList.Count; i++ )
			{
				AnimationEvent anievent = new AnimationEvent();
				anievent.functionName = "OnAniEnd";
				anievent.time = m_Ani.GetClip(ClipList[i].name).length;
				anievent.intParameter = m_Index;
				// Events are added to the clip itself, so this check keeps repeated Start calls
				// from stacking events that would fire the callback several times.
				if( !HasEndEvent(m_Ani.GetClip(ClipList[i].name)) )
					m_Ani.GetClip(ClipList[i].name).AddEvent(anievent);
			}
		}
	
	}
	/// <summary>
	/// Called through the animation event; does nothing when no callback is set.
	/// </summary>
	public void OnAniEnd(AnimationEvent anievent)
	{
		if( m_callback != null )
		{
			m_callback();
		}
	}

	private static bool HasEndEvent(AnimationClip clip)
	{
		foreach( AnimationEvent e in clip.events )
		{
			if( e.functionName == "OnAniEnd" )
				return true;
		}
		return false;
	}

}
