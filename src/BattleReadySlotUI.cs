using System;
using UnityEngine;

/// <summary>
/// One player slot of the battle ready screen: a small card and the highlight that marks the
/// player compared on the pentagon. A tap reports the slot index.
/// </summary>
public class BattleReadySlotUI : MonoBehaviour
{
	public Action<int> dg_Click;

	private PlayerCardDisPlay_s m_Card;
	private GameObject m_Select;
	private int m_Index;

	private void Awake()
	{
		m_Card = NGUITools.AddChild(gameObject, Resources.Load("UI/MLB/TeamManagement/PlayerCard_s") as GameObject).GetComponent<PlayerCardDisPlay_s>();
		m_Card.Initialize();
		m_Select = transform.Find("Select").gameObject;
	}

	public void Set(PlayerCard nCard, int nIndex)
	{
		m_Index = nIndex;
		m_Card.gameObject.SetActive(nCard != null && nCard.GetCardID() > 0);
		if (m_Card.gameObject.activeSelf)
			m_Card.DisplayPlayerCard(nCard, false, true, true);
		Control_Active(false);
	}

	public void Control_Active(bool nActive)
	{
		m_Select.SetActive(nActive);
	}

	private void OnClick()
	{
		if (dg_Click != null)
			dg_Click(m_Index);
	}
}
