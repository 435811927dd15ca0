using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Puts the team's line-up cards on the team management screen's slots: 11 pitchers, and 15
/// batters of whom the first nine sit by defensive position and the rest by order. The small
/// cards are made once in Init and moved onto the slots on every refresh. While the tutorial runs,
/// its own team is shown.
/// </summary>
public class TeamManagementCardDlsplayMgr
{
	private List<PlayerCardDisPlay_s> m_PitcherCardList = new List<PlayerCardDisPlay_s>();

	private List<PlayerCardDisPlay_s> m_BatterCardList = new List<PlayerCardDisPlay_s>();

	public void Init()
	{
		m_PitcherCardList.Clear();
		m_BatterCardList.Clear();

		for (int i = 0; i < 11; ++i)
			m_PitcherCardList.Add(CreateCard());

		for (int i = 0; i < 15; ++i)
			m_BatterCardList.Add(CreateCard());
	}

	private PlayerCardDisPlay_s CreateCard()
	{
		GameObject tempCard = Object.Instantiate(Resources.Load("UI/MLB/TeamManagement/PlayerCard_s")) as GameObject;
		PlayerCardDisPlay_s card = tempCard.GetComponent<PlayerCardDisPlay_s>();
		card.Initialize();
		return card;
	}

	private MyTeamPlayerCardManager GetTeam()
	{
		if (Singlton<TutoManager>.I.GetActive())
			return Singlton<TutoManager>.I.m_MyTeamPlayerCardManager;

		return GlobalData.GetLevelManager().m_MyTeamPlayerCardManager;
	}

	public void RefreshLineUpPitcher(GameObject[] PitcherPos)
	{
		PlayerCard[] EquipPitcherList = null;
		GetTeam().GetEquipPitcherCardList(out EquipPitcherList);

		if (EquipPitcherList == null)
			return;

		for (int i = 0; i < EquipPitcherList.Length && i < PitcherPos.Length; ++i)
		{
			PitcherPos[i].GetComponent<LineUpPlayerBtn>().Set(m_PitcherCardList[i], -1);
			m_PitcherCardList[i].DisplayPlayerCard(EquipPitcherList[i], true, true, true);
		}
	}

	/// <summary>
	/// With DH the first slot is shown and the last hidden; without DH the other way round.
	/// Position 1, the pitcher, has no batter slot; position 0 takes slot 0 and position p slot p-1.
	/// </summary>
	public void RefreshLineUpBatter(GameObject[] BatterPos, BATTER_TYPE nBatterType)
	{
		PlayerCard[] EquipTeamList = null;
		GetTeam().GetEquipBatterCardList(out EquipTeamList, nBatterType);

		BatterPos[0].SetActive(nBatterType == BATTER_TYPE.DH);
		BatterPos[BatterPos.Length - 1].SetActive(nBatterType != BATTER_TYPE.DH);

		for (int i = 0; i < m_BatterCardList.Count; ++i)
			m_BatterCardList[i].gameObject.SetActive(false);

		if (EquipTeamList == null)
			return;

		bool bDH = (nBatterType == BATTER_TYPE.DH);

		for (int i = 0; i < 9 && i < EquipTeamList.Length; ++i)
		{
			int Postion = bDH ? EquipTeamList[i].GetDefensePosition() : EquipTeamList[i].GetNDHDefensePosition();

			if (Postion == 1)
				continue;

			int nSlot = (Postion != 0) ? Postion - 1 : 0;
			BatterPos[nSlot].GetComponent<LineUpPlayerBtn>().Set(m_BatterCardList[i], -1);
			m_BatterCardList[i].DisplayPlayerCard(EquipTeamList[i], true, bDH, true);
		}

		int CardMaxCount = bDH ? 14 : 15;

		for (int i = 9; i < CardMaxCount && i < EquipTeamList.Length; ++i)
		{
			BatterPos[i].GetComponent<LineUpPlayerBtn>().Set(m_BatterCardList[i], -1);
			m_BatterCardList[i].DisplayPlayerCard(EquipTeamList[i], true, bDH, true);
		}
	}
}
