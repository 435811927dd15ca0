using System.Collections.Generic;

/// <summary>
/// The team deck applied to a team's equipped cards. A deck is available when each of its condition
/// rows that asks for cards is met: at least Condition[row, 0] equipped cards of kind
/// Condition[row, 1] or better, counting only players of the deck's team when TeamNumber is set.
/// </summary>
public class TeamDeckManager
{
	int m_CurAppliedTeamDeck = 0;
	List<int> m_CurAvailableTeamDeck = new List<int>();

	public void Clear()
	{
		m_CurAppliedTeamDeck = 0;
		m_CurAvailableTeamDeck.Clear();
	}

	/// <summary>
	/// 0 when no deck is applied.
	/// </summary>
	public int GetCurAppliedTeamDeck()
	{
		return m_CurAppliedTeamDeck;
	}

	/// <summary>
	/// Whether the deck was available at the last CheckAvailableTeamDeck.
	/// </summary>
	public bool IsInCurAvailableTeamDeck(int teamDeck)
	{
		return m_CurAvailableTeamDeck.Contains(teamDeck);
	}

	public void CheckAvailableTeamDeck(MyTeamPlayerCardManager cardManager, out List<int> availableList)
	{
		availableList = new List<int>();
		BTeamDeckTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
		List<PlayerCard> cardList;
		cardManager.GetEquipPlayerList(out cardList);

		for (int i = 1; i <= tbl.GetTeamDeckDataTotalCount(); i++)
		{
			BTeamDeckData data = tbl.GetTeamDeckData(i);
			if (data != null && IsAvailable(data, cardList))
			{
				availableList.Add(data.Index);
			}
		}
		m_CurAvailableTeamDeck = new List<int>(availableList);
	}

	bool IsAvailable(BTeamDeckData data, List<PlayerCard> cardList)
	{
		for (int row = 0; row < BTeamDeckData.TEAM_DECK_CONDITION_MAX; row++)
		{
			int needCount = data.Condition[row, 0];
			if (needCount <= 0)
			{
				continue;
			}
			int count = 0;
			foreach (PlayerCard card in cardList)
			{
				if (card.GetCardID() == 0 || (int)card.GetKind() < data.Condition[row, 1])
				{
					continue;
				}
				if (data.TeamNumber != 0 && card.GetPlayerBaseTeamNo() != data.TeamNumber)
				{
					continue;
				}
				count++;
			}
			if (count < needCount)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Gives every equipped card the deck's bonuses. With bReset the bonuses of a deck applied
	/// before are taken off first.
	/// </summary>
	public void ApplyTeamDeck(MyTeamPlayerCardManager cardManager, int teamDeck, bool bReset)
	{
		PlayerCard[] cardList;
		cardManager.GetEquipPlayerList(out cardList);
		foreach (PlayerCard card in cardList)
		{
			if (bReset)
			{
				card.ReSetTeamDeckAddStatus();
			}
			card.SettingTeamDeck(teamDeck);
		}
		m_CurAppliedTeamDeck = teamDeck;
	}

	/// <summary>
	/// Takes the applied deck's bonuses off every equipped card.
	/// </summary>
	public void RemomveTeamDeck(MyTeamPlayerCardManager cardManager)
	{
		PlayerCard[] cardList;
		cardManager.GetEquipPlayerList(out cardList);
		foreach (PlayerCard card in cardList)
		{
			card.ReSetTeamDeckAddStatus();
		}
		m_CurAppliedTeamDeck = 0;
	}
}
