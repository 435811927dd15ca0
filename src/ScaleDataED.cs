/*
 * Inspector-editable component carrying a parent reference, a local scale, a local position and a
 * flag for whether scale adjustment applies. Its accessors only read or store fields, and its
 * Start and OnDrawGizmos hooks do nothing.
 */
using UnityEngine;

// Edit Mode extend component
public class ScaleDataED : MonoBehaviour {

	public GameObject m_ParentObject = null;
	
	public Vector3	m_Scale = new Vector3(1.0f, 1.0f, 1.0f);
	public Vector3	m_Position = Vector3.zero;
	
	// 對應關卡設計遊戲中調整完整長寬對應的螢幕座標上高低比(0.8~1.0)是不同尺度 因此利用這個開關 來控制是否有要調整
	public bool m_bScaleChange = true;

#region set&get
	public void SetLocalScale(Vector3 scale)
	{
		// Every stored scale is also written to the console.
		Debug.Log(" Set Local Scale " + scale);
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
	#endregion
	
	// Parent Object
	public void SetParentObject(GameObject go)
	{
		m_ParentObject = go;
	}
	public GameObject GetParentObject()
	{
		return m_ParentObject;
	}
	
	// Scale Change
	public void SetScaleChange(bool bChange)
	{
		m_bScaleChange = bChange;
	}
	public bool GetScaleChange()
	{
		return m_bScaleChange;
	}
	
	void Start() {
	}

	void OnDrawGizmos()
	{	
	}
	
}
