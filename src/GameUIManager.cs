/*
 * Forwards UI function requests and per-frame updates to the SceneUI most recently passed to
 * SetSceneUI; with none set, requests return false and updates do nothing.
 */
using UnityEngine;

public class GameUIManager
{
	public SceneUI		m_currSceneUI;
//-------------------------------------------------
	public GameUIManager()
	{
	}

	~GameUIManager()
	{
	}

	//-------------------------------------------------
	public bool Initilaize()
	{
		return true;
	}

	//-------------------------------------------------
	public void Destroy()
	{
	}

	//-------------------------------------------------
	public void SetSceneUI(SceneUI sceneUI)
	{
		// Replaces any earlier scene UI, and passing null turns forwarding off.
		m_currSceneUI = sceneUI;
	}

	//-------------------------------------------------
	public bool	ProcessUIFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2)
	{
		if(null != m_currSceneUI)
			return m_currSceneUI.ProcessFunction(eUIFunction, go1, go2);
		return false;
	}
	
	//-------------------------------------------------	
	public void Update()
	{
		if(null != m_currSceneUI)
			m_currSceneUI.Update();
	}
}
