/*
 * Plain data holder that pairs a GameObject and its parent with a local scale and position. Its
 * setters only store values and apply nothing to any transform.
 */
using UnityEngine;

public class ScaleData  {

	public GameObject m_GameObject = null;
	public GameObject m_ParentObject = null;
	
	/// <summary>
	/// Defaults to unit scale until SetLocalScale stores another.
	/// </summary>
	public Vector3	m_Scale = new Vector3(1.0f, 1.0f, 1.0f);
	public Vector3	m_Position = Vector3.zero;

	public void SetLocalScale(Vector3 scale)
	{
		m_Scale = scale;
	}
	public Vector3 GetLocalScale()
	{
		return m_Scale;
	}

	public void SetLocalPosition(Vector3 pos)
	{
		m_Position = pos;
	}
	public Vector3 GetLocalPosition()
	{
		return m_Position;
	}

	public void SetGameObject(GameObject go)
	{
		m_GameObject = go;
	}
	public GameObject GetGameObject()
	{
		return m_GameObject;
	}

	public void SetParent(GameObject go)
	{
		m_ParentObject = go;
	}
	public GameObject GetParent()
	{
		return m_ParentObject;
	}
}
