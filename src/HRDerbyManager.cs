using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// State of the All-Star break home run derby: the eight seeds (the home run leaders of both
/// leagues, the user's best batter among them), the bracket of three knockout rounds, the step the
/// derby is at, and the user's home runs and result. OnHomerunDerbyGameDataDB saves and restores it.
/// </summary>
public class HRDerbyManager : Singlton<HRDerbyManager>
{
	private HRDerby_Participant[]	m_Participant;
	public List<HRDerby_Round>		RoundInfo;
	private HRDerby_Basic_Step		m_Step;

	public int						m_CurRound;
	public bool						SetupEnd;
	public HRDerby_Result			Result;
	public PlayerCard				UserCard;

	public int						m_UserTotalHomerunCount;		// 재대결을 뺀 더비 전체 홈런
	public int						m_UserOnPlayHomerunCount;		// 지금 매치(재대결)의 홈런
	public float					m_UserBestDist;

	public HRDerby_Ingame_Step		InGameStep;
	public float					PlayTime;
	public float					TargetTime;

	public BHomerunderbyCommonTBL	HomerunDerbyCommonTBL	= null;
	public BHomerunderbyValueTBL	HomerunDerbyValueTBL	= null;

	public HRDerbyManager()
	{
		Initialize();
	}

	/// <summary>
	/// A new derby: no seeds, empty rounds, no result yet, and the progress reset.
	/// </summary>
	public void Initialize()
	{
		m_Participant = new HRDerby_Participant[HRDerby_Define.Participant_Count];
		for (int i = 0; i < m_Participant.Length; ++i)
		{
			m_Participant[i] = new HRDerby_Participant();
		}

		RoundInfo = new List<HRDerby_Round>();
		for (int i = 0; i < HRDerby_Define.Total_Round_Count; ++i)
		{
			RoundInfo.Add(new HRDerby_Round());
		}

		SetupEnd				= false;
		Result					= HRDerby_Result.Ready;
		UserCard				= null;
		m_UserTotalHomerunCount	= 0;
		m_UserOnPlayHomerunCount	= 0;
		m_UserBestDist			= 0.0f;

		ResetAllProgress();
	}

	/// <summary>
	/// Back to the first step and round, with no match under way in game.
	/// </summary>
	public void ResetAllProgress()
	{
		m_Step		= HRDerby_Basic_Step.NONE;
		m_CurRound	= 0;
		InGameStep	= HRDerby_Ingame_Step.None;
		PlayTime	= 0.0f;
		TargetTime	= 0.0f;
	}

	public void Setup_DataTBL()
	{
		HomerunDerbyCommonTBL	= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_HOMERUNDERBY_COMMON_TBL) as BHomerunderbyCommonTBL;
		HomerunDerbyValueTBL	= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_HOMERUNDERBY_VALUE_TBL) as BHomerunderbyValueTBL;
	}

	/// <summary>
	/// Seeds the derby from the league's home run ranking: the other league's first four batters,
	/// and from the user's league his best batter with the first three of the other teams. Seeds
	/// follow the home run ranking, and the first round pairs seed i with seed 7 - i.
	/// </summary>
	public void Setup_Participant()
	{
		List<PlayerCard> ALList;
		List<PlayerCard> NLList;
		LeagueManager.LeagueInfo.GetLeagueRank().HomeRunDerbyComparer(out ALList, out NLList);

		bool bMyAL = Utility.GetLeague(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID) == TEAM_LEAGUE.AL;
		List<PlayerCard> myList		= bMyAL ? ALList : NLList;
		List<PlayerCard> otherList	= bMyAL ? NLList : ALList;
		int nHalf = HRDerby_Define.Participant_Count / 2;

		List<PlayerCard> cards = otherList.GetRange(0, nHalf);

		// HomeRunDerbyComparer keeps one of the user's cards (unique ID not 0) in his league's list.
		UserCard = myList.Find(card => card.GetUniqueID() != 0);
		cards.Add(UserCard);
		for (int i = 0; i < myList.Count && cards.Count < HRDerby_Define.Participant_Count; ++i)
		{
			if (myList[i].GetUniqueID() == 0)
				cards.Add(myList[i]);
		}

		cards.Sort(new BatterHRDerbyRankComparer());
		for (int i = 0; i < cards.Count; ++i)
		{
			SetParticipant(i, cards[i]);
		}

		for (int i = 0; i < nHalf; ++i)
		{
			HRDerby_Match match = RoundInfo[0].AddMatch();
			match.Round		= 0;
			match.Seed_A	= i;
			match.Seed_B	= HRDerby_Define.Participant_Count - 1 - i;
			match.SetupIsMyMatch();
		}

		m_CurRound	= 0;
		SetupEnd	= true;
	}

	/// <summary>
	/// The user's batter is the participant holding UserCard, so UserCard is set first.
	/// </summary>
	public void SetParticipant(int seed, PlayerCard card)
	{
		m_Participant[seed].Card		= card;
		m_Participant[seed].IsMyPlayer	= card != null && card == UserCard;

		for (int i = 0; i < RoundInfo.Count; ++i)
		{
			for (int j = 0; j < RoundInfo[i].GetMatchCount(); ++j)
			{
				RoundInfo[i].GetMatch(j).SetupIsMyMatch();
			}
		}
	}

	public HRDerby_Participant GetParticipant(int seed)
	{
		return m_Participant[seed];
	}

	/// <summary>
	/// The seeds that hold a card: 0 before the derby is set up.
	/// </summary>
	public int GetParticipantCount()
	{
		int nCount = 0;
		for (int i = 0; i < m_Participant.Length; ++i)
		{
			if (m_Participant[i].Card != null)
				++nCount;
		}
		return nCount;
	}

	public PlayerCard GetUserParticipant()
	{
		return UserCard;
	}

	public int GetUserSeed()
	{
		for (int i = 0; i < m_Participant.Length; ++i)
		{
			if (m_Participant[i].IsMyPlayer)
				return i;
		}
		return -1;
	}

	/// <summary>
	/// The user's card entered as saved, apart from his team's live cards (see
	/// MyTeamPlayerCardManager.CreateCard for the fields).
	/// </summary>
	public void CreateCard(byte btCardType, int nCardID, int nUniqueID, byte btBattingOrder, byte btPosition, byte btCondition,
		byte btStatPoint, float fExp, byte btStamina, uint uiPlayerUID, byte btTeamID, int[] arrAddStatus, int[] arrHiddenStat, byte btNDHBattingOrder,
		int nRankupAttemptsCnt, byte btNDHPosition, byte btIsLock)
	{
		BPlayerCardBaseInfo playerInfo = new BPlayerCardBaseInfo();
		playerInfo.initialize((uint)nCardID);

		UserCard = new PlayerCard();
		UserCard.Init((uint)nUniqueID, (uint)nCardID, uiPlayerUID, btTeamID, btCardType, btBattingOrder, btNDHBattingOrder,
			btPosition, btCondition, playerInfo.GetCommonStrength(), playerInfo.GetMaxExp(), playerInfo.GetDuplicateID(), btNDHPosition, btIsLock);
		UserCard.SetCurrentStatPoint(btStatPoint);
		UserCard.SetCurrentExp(fExp);
		UserCard.SetLeagueStamina(btStamina);
		UserCard.SetRankupAttemptsCount(nRankupAttemptsCnt);
		// WriteData saves the batter's add status (GetAddStatus(false)).
		UserCard.SetAddStatus(false, arrAddStatus);
		for (int i = 0; i < arrHiddenStat.Length; ++i)
		{
			UserCard.SetHiddenStat(i, arrHiddenStat[i]);
		}
	}

	public HRDerby_Round GetRound(int round)
	{
		return RoundInfo[round];
	}

	public HRDerby_Basic_Step GetStep()
	{
		return m_Step;
	}

	public void SetStep(HRDerby_Basic_Step step)
	{
		m_Step = step;
	}

	/// <summary>
	/// The lobby's next step. AI_ROUND_START simulates the current round; when the user is out of
	/// it, the rest of the bracket is simulated too and the derby ends. AI_ROUND_SIMUL_END then
	/// waits for the user's match. Each step is saved, so a derby left in the lobby resumes with the
	/// rounds as they were played.
	/// </summary>
	public void ProgressStep()
	{
		switch (m_Step)
		{
		case HRDerby_Basic_Step.AI_ROUND_START:
			SimulateRound();
			while (m_Step != HRDerby_Basic_Step.END && GetRound(m_CurRound).FindUserMatch() == null)
			{
				MoveToNextRound();
				if (m_Step != HRDerby_Basic_Step.END)
					SimulateRound();
			}
			if (m_Step != HRDerby_Basic_Step.END)
				m_Step = HRDerby_Basic_Step.AI_ROUND_SIMUL_END;
			break;
		case HRDerby_Basic_Step.AI_ROUND_SIMUL_END:
			m_Step = HRDerby_Basic_Step.USER_PLAY_WAIT;
			break;
		}
		GlobalData.GetLevelManager().m_GameDataStorage.m_OnHomerunDerbyGameDataDB.WriteData();
	}

	void SimulateRound()
	{
		HRDerby_Round round = GetRound(m_CurRound);
		for (int i = 0; i < round.GetMatchCount(); ++i)
		{
			if (!round.GetMatch(i).IsWinnerDecide)
				round.GetMatch(i).Simulate_Match(false);
		}
	}

	/// <summary>
	/// Called when every match of the current round is decided. The user's match gives his result
	/// (out in this round, or through to the next); winners of matches i and n - 1 - i meet in the
	/// next round, and after the final the derby ends.
	/// </summary>
	public void MoveToNextRound()
	{
		HRDerby_Round round = GetRound(m_CurRound);
		HRDerby_Match userMatch = round.FindUserMatch();
		if (userMatch != null)
		{
			Result = (HRDerby_Result)(userMatch.WinnerSeed == GetUserSeed() ? m_CurRound + 1 : m_CurRound);
		}

		if (m_CurRound + 1 >= RoundInfo.Count)
		{
			m_Step = HRDerby_Basic_Step.END;
			return;
		}

		HRDerby_Round nextRound = GetRound(m_CurRound + 1);
		int nCount = round.GetMatchCount();
		for (int i = 0; i < nCount / 2; ++i)
		{
			HRDerby_Match match = nextRound.GetMatch(i) ?? nextRound.AddMatch();
			match.Round		= m_CurRound + 1;
			match.Seed_A	= round.GetMatch(i).WinnerSeed;
			match.Seed_B	= round.GetMatch(nCount - 1 - i).WinnerSeed;
			match.SetupIsMyMatch();
		}

		++m_CurRound;
		m_Step = HRDerby_Basic_Step.AI_ROUND_START;
	}
}
