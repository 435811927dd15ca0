/*
 * Scroll-list entry that creates a large player card display as its child and forwards its clicks
 * to that card.
 */
using UnityEngine;

public class CardOpenListItem : UIDragScrollView
{
	public PlayerCardDisplay m_Card;

	void Awake()
	{
		GameObject Obj = NGUITools.AddChild(gameObject,Resources.Load("UI/CYVERA/TeamManagement/PlayerCard_L") as GameObject);
		m_Card = Obj.GetComponent<PlayerCardDisplay>();
		m_Card.SetActive(true);
		m_Card.SetCol(false);
		Start();
	}

	void OnClick()
	{
		m_Card.OnClick();
	}
}
