/*
 * One row of a lineup list. SetInfo fills the order label, the card-kind star and the player name,
 * and stores the click callback and this row's index. SetBGState switches between the selected and
 * unselected look. OnClick reports the stored index, or -1 when the row currently has the selected
 * background.
 */
using UnityEngine;

public class LeagueMain_LineUpItem : MonoBehaviour
{
	public UILabel m_Lineup;
	public UISprite m_Star;

	public UISprite BG;
	
	public UILabel Name;

	public int index;

	public event System.Action<int> ClickAction;
	
	public void Awake()
	{
		m_Lineup = transform.FindChild("Lineup").GetComponent<UILabel>();
		m_Star = transform.FindChild("Star").GetComponent<UISprite>();
		Name = transform.FindChild("Name").GetComponent<UILabel>();
		BG = transform.FindChild("bg").GetComponent<UISprite>();
	}
	
	public void SetInfo(string order, PLAYERCARD_KIND kind, int year, string name, bool bSE, System.Action<int> action, int _index)
	{
		ClickAction = action;

		index = _index;

		m_Lineup.text = order;

		// Kind NONE clears the star sprite, so no star is shown.
		if(kind == PLAYERCARD_KIND.NONE)
		{
			m_Star.spriteName = string.Empty;
		}
		else
		{
			m_Star.spriteName = IconConverter.GetKindImage(kind, bSE);
		}

		string playername;

		if(year != 0)
		{
			// Substring(2) drops the first two characters of the year, so year 1998 with name N
			// gives "'98 N".
			playername = string.Format("'{0} {1}", year.ToString().Substring(2), name);
		}
		else
		{
			playername = name;
		}
		
		Name.text = playername;
	}

	public void OnClick()
	{
		// Selection is read back from the background sprite that SetBGState sets, so clicking the
		// already selected row sends -1 instead of its index.
		if(BG.spriteName == "com_list03my")
		{
			if(ClickAction != null)
				ClickAction.Invoke(-1);
				
			return;
		}

		if(ClickAction != null)
			ClickAction.Invoke(index);
	}

	public void SetBGState(bool bSelect)
	{
		if(bSelect)
		{
			BG.spriteName = "com_list03my";
			Name.color = new Color(0.94f, 0.5f, 0f);
			m_Lineup.color = new Color(0.94f, 0.5f, 0f);
		}
		else
		{
			BG.spriteName = "com_list02";
			Name.color = new Color(0.5f, 0.5f, 0.5f);
			m_Lineup.color = new Color(0.5f, 0.5f, 0.5f);
		}
	}
}
