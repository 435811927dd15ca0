/*
 * Coordinates the bottom menu buttons in m_BottomMenuList, where each button's list position is
 * its menu index. Initialize marks the current button active and wires each button's dg_Click to
 * Key_Click. Key_Click records the new index and turns off the previously active button before the
 * clicked button turns itself on. Back-menu mode hides the menu buttons, swaps the home button
 * sprite, and remembers which sub-menu index asked for it.
 */
using UnityEngine;
using System.Collections.Generic;

public class BottomMenuManager : MonoBehaviour
{
    public List<BottomMenu> m_BottomMenuList = new List<BottomMenu>();

    private GameObject m_HomeMenu;
    private int m_CurrentMenu;
    private bool m_BackMenu;
    private BottomSubMenuIdx m_BackMenuIndex = BottomSubMenuIdx.None;

    void Awake()
    {
		m_HomeMenu = base.transform.Find("HomeBtn").gameObject;
    }

    public void Initialize(int nCurrentMenu)
    {
        m_CurrentMenu = nCurrentMenu;

        Control_InitButton();
    }

    public int Control_GetCurrentMenu()
    {
        return m_CurrentMenu;
    }

    private void Control_InitButton()
    {
        for (int i = 0; i < m_BottomMenuList.Count; i++)
        {
            // Each button is first turned off, so only the one matching m_CurrentMenu ends active.
            // An index outside the list leaves none active.
            m_BottomMenuList[i].Control_SetMenuButton(false);

            if (m_CurrentMenu == i)
                m_BottomMenuList[i].Control_SetMenuButton(true);

            m_BottomMenuList[i].Control_SetMenuIdx(i);
            m_BottomMenuList[i].dg_Click = Key_Click;
        }
    }

    public void Control_HomeButtonChangeSprite(bool nHome)
    {
        Utility.ChangeHomeBtn(m_HomeMenu, nHome);
    }

    public void Control_BackMenuActive(bool nActive, BottomSubMenuIdx nIdx)
    {
        m_BackMenu = nActive;
        m_BackMenuIndex = nIdx;

        // The home sprite shows the home state only when back mode is off.
        Control_HomeButtonChangeSprite(!m_BackMenu);

        for (int i = 0; i < m_BottomMenuList.Count; i++)
        {
            m_BottomMenuList[i].Control_BackMenuActive(!m_BackMenu);
        }
    }

    public bool Control_IsBackMenu()
    {
        return m_BackMenu;
    }

    public BottomSubMenuIdx Control_GetBackMenuIndex()
    {
        return m_BackMenuIndex;
    }

    public void Control_ActiveUI(bool nActive)
    {
        base.gameObject.SetActive(nActive);
    }

    public void Key_Click(int nMenuIdx)
    {
        m_CurrentMenu = nMenuIdx;

        for (int i = 0; i < m_BottomMenuList.Count; i++)
        {
            if (m_BottomMenuList[i].Control_IsActive())
                m_BottomMenuList[i].Control_SetMenuButton(false);
        }
    }
}
