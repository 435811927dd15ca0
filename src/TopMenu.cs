/*
 * A top tab button that shows its active state by enabling its ForeGround child and switching the
 * label between white and gray. Clicking an inactive tab plays a sound, reports its index through
 * dg_Click, marks itself active and then runs edg_Click.
 */
using UnityEngine;

public class TopMenu : MonoBehaviour
{
	public delegate void dgClick(int nMenuIdx);
	
	public dgClick dg_Click;
	public EventDelegate edg_Click;
	
	Color m_ActiveColor = new Color(1, 1, 1);
	/// <summary>
	/// A gray of 122 out of 255 on each channel.
	/// </summary>
	Color m_InActiveColor = new Color(122.0f / 255.0f, 122.0f / 255.0f, 122.0f / 255.0f);
	
	int m_MenuIdx;
	
	GameObject m_ForeGround;
	UILabel m_TitleLabel;

	void Awake()
	{
		m_ForeGround	= base.transform.Find("ForeGround").GetComponent<UISprite>().gameObject;
		m_TitleLabel	= base.transform.Find("Label").GetComponent<UILabel>();
	}	
	
	public void Control_SetMenuButton(bool nActive)
	{
		m_ForeGround.SetActive(nActive);
		if( m_ForeGround.activeSelf)
		{
			m_TitleLabel.color = m_ActiveColor;
		}
		else
		{
			m_TitleLabel.color = m_InActiveColor;
		}
	}
	
	public bool Control_IsActive()
	{
		return m_ForeGround.activeSelf;
	}
	
	public void Control_SetMenuIdx(int nMenuIdx)
	{
		m_MenuIdx = nMenuIdx;
	}
	
	public void OnClick()
	{	
		if (m_ForeGround.activeSelf == false) {
			CommonSoundManager.PlaySound (E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
			// Must run before marking this button active, because the manager's Key_Click
			// deactivates every active button and would otherwise deactivate this one too.
			dg_Click(m_MenuIdx);
			
			Control_SetMenuButton (true);
			
			edg_Click.Execute();
		}
	}	
}
