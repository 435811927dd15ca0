/*
 * Drives one bottom menu button. A background sprite marks the button as active, and the label
 * color follows it. A click on an inactive button plays a click sound, reports its index through
 * dg_Click, switches itself on, and then runs edg_Click.
 */
using UnityEngine;

public class BottomMenu : MonoBehaviour
{
    private int m_MenuIdx;

    private GameObject m_BackGround;
    private UILabel m_TitleLabel;

    private Color m_ActiveColor = new Color(255f / 255f, 255f / 255f, 255f / 255f);
    private Color m_InActiveColor = new Color(122f / 255f, 122f / 255f, 122f / 255f);

    public delegate void dgClick(int nMenuIdx);
    public dgClick dg_Click;

    public EventDelegate edg_Click;

    void Awake()
    {
        m_BackGround = base.transform.Find("BackGround").GetComponent<UISprite>().gameObject;
        m_TitleLabel = base.transform.Find("Label").GetComponent<UILabel>();
    }

    public void Control_SetMenuButton(bool nActive)
    {
        m_BackGround.SetActive(nActive);

        // The color is chosen from the background's own active flag, so label and background stay
        // in step.
        if(m_BackGround.activeSelf)
            m_TitleLabel.color = m_ActiveColor;
        
        else
            m_TitleLabel.color = m_InActiveColor;
    }

    public bool Control_IsActive()
    {
        return m_BackGround.activeSelf;
    }

    public void Control_SetMenuIdx(int nMenuIdx)
    {
        m_MenuIdx = nMenuIdx;
    }

    public void Control_BackMenuActive(bool nActive)
    {
        base.gameObject.SetActive(nActive);
    }

    public void OnClick()
    {
        // Clicking the menu that is already active does nothing, so the sound and both callbacks
        // fire only on a change.
        if (m_BackGround.activeSelf)
            return;

        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);

        // dg_Click runs before this button activates itself. The manager's Key_Click turns off
        // every active button, so this order leaves the clicked one on.
        dg_Click(m_MenuIdx);
        Control_SetMenuButton(true);

        edg_Click.Execute();
    }
}
