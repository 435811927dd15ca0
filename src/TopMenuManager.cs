/*
 * Keeps the list of top tabs and the selected index. Initialize assigns each tab its list position
 * and click callback, and a click makes that index current while clearing the highlight on the
 * others.
 */
using UnityEngine;
using System.Collections.Generic;

public class TopMenuManager : MonoBehaviour
{
	int m_CurrentMenu;	
	public List<TopMenu> m_TopMenuList = new List<TopMenu>();
	

	void Awake()
	{
	}
	
	public void Initialize( int nCurrentMenu)
	{
		m_CurrentMenu = nCurrentMenu;
	
		Control_InitButton();
	}

	public int Control_GetCurrentMenu()
	{
		return m_CurrentMenu;
	}	
	
	/// <summary>
	/// Every button is reset and only the one at m_CurrentMenu is lit. Assigning dg_Click replaces
	/// any earlier handler rather than adding one.
	/// </summary>
	void Control_InitButton()
	{
		for(int i = 0; i < m_TopMenuList.Count; ++i )
		{
			m_TopMenuList[i].Control_SetMenuButton(false);
			
			if(m_CurrentMenu == i)
				m_TopMenuList[i].Control_SetMenuButton(true);
			
			m_TopMenuList[i].Control_SetMenuIdx(i);
			
			m_TopMenuList[i].dg_Click = Key_Click;
		}
	}
	
	public void Control_ActiveUI( bool nActive )
	{
		this.gameObject.SetActive(nActive);
	}	
	
	/// <summary>
	/// Runs before the clicked button lights itself, so clearing every active button leaves only
	/// the new choice highlighted.
	/// </summary>
	public void Key_Click(int nMenuIdx)
	{
		m_CurrentMenu = nMenuIdx;
		
		for(int i = 0; i < m_TopMenuList.Count; ++i )
		{
			if( m_TopMenuList[i].Control_IsActive())
				m_TopMenuList[i].Control_SetMenuButton(false);
		}
	}	
}
