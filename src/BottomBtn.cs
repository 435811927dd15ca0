using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A tab button of a bottom menu. A click runs its handlers first (a group's handler clears the
/// other tabs) and then marks this tab selected.
/// </summary>
public class BottomBtn : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	public GameObject m_SelectObj;

	private bool m_bSelect;

	public void OnClick()
	{
		EventDelegate.Execute(onClick);
		SetSelect(true);
	}

	public void SetSelect(bool bSelect)
	{
		m_bSelect = bSelect;
		m_SelectObj.SetActive(bSelect);
	}

	public bool IsSelect()
	{
		return m_bSelect;
	}
}
