using UnityEngine;

/// <summary>
/// One match of the bracket: seed A against seed B, each side's home runs (-1 until that side has
/// batted), and the winner once one side has more.
/// </summary>
public class HRDerby_Match
{
	public int	Round			= 0;
	public int	Seed_A			= -1;
	public int	Seed_B			= -1;
	public int	Record_A		= -1;
	public int	Record_B		= -1;
	public bool	IsWinnerDecide	= false;
	public int	WinnerSeed		= -1;
	public int	LoserSeed		= -1;
	public bool	IsMyMatch		= false;

	public void SetupIsMyMatch()
	{
		HRDerbyManager manager = Singlton<HRDerbyManager>.I;
		IsMyMatch = (Seed_A >= 0 && manager.GetParticipant(Seed_A).IsMyPlayer)
				 || (Seed_B >= 0 && manager.GetParticipant(Seed_B).IsMyPlayer);
	}

	/// <summary>
	/// The user's home runs of this match, batted in game; the match is decided when the other
	/// side has fewer or more.
	/// </summary>
	public void SetUserRecord(int homerunCount)
	{
		if (Singlton<HRDerbyManager>.I.GetParticipant(Seed_A).IsMyPlayer)
			Record_A = homerunCount;
		else
			Record_B = homerunCount;

		DecideWinner();
	}

	/// <summary>
	/// Simulates the AI batters of the match (the user's side is batted in game). Between two AI
	/// batters a tie goes to one rematch, and if that ties too the higher seed goes through.
	/// </summary>
	public void Simulate_Match(bool bRematch)
	{
		HRDerby_Participant participant_A = Singlton<HRDerbyManager>.I.GetParticipant(Seed_A);
		HRDerby_Participant participant_B = Singlton<HRDerbyManager>.I.GetParticipant(Seed_B);

		if (!participant_A.IsMyPlayer)
			Record_A = SimulateHomerunCount(participant_A.Card, bRematch);
		if (!participant_B.IsMyPlayer)
			Record_B = SimulateHomerunCount(participant_B.Card, bRematch);

		if (participant_A.IsMyPlayer || participant_B.IsMyPlayer)
			return;

		if (Record_A == Record_B)
		{
			Record_A = SimulateHomerunCount(participant_A.Card, true);
			Record_B = SimulateHomerunCount(participant_B.Card, true);
		}

		DecideWinner();
		if (!IsWinnerDecide)
		{
			if (Seed_A < Seed_B)	SetWinner(Seed_A, Seed_B);
			else					SetWinner(Seed_B, Seed_A);
		}
	}

	void DecideWinner()
	{
		if (Record_A < 0 || Record_B < 0 || Record_A == Record_B)
			return;

		if (Record_A > Record_B)	SetWinner(Seed_A, Seed_B);
		else						SetWinner(Seed_B, Seed_A);
	}

	void SetWinner(int winnerSeed, int loserSeed)
	{
		IsWinnerDecide	= true;
		WinnerSeed		= winnerSeed;
		LoserSeed		= loserSeed;
	}

	/// <summary>
	/// An AI batter's home runs in one turn: the count table entry (match or rematch) gives the
	/// number of tries, each a home run with the chance entry times the value table's factor for
	/// the league level and the batter's rating. The rating mixes his power and contact (both with
	/// the card's added points) by the AI power and contact factors.
	/// </summary>
	int SimulateHomerunCount(PlayerCard card, bool bRematch)
	{
		BHomerunderbyCommonTBL commonTBL = Singlton<HRDerbyManager>.I.HomerunDerbyCommonTBL;

		BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
		baseInfo.initialize(card.GetCardID());

		float fPower	= baseInfo.GetBatterPower() + card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER);
		float fContact	= (baseInfo.GetBatterContactL() + card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT)
						 + baseInfo.GetBatterContactR() + card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT)) / 2.0f;

		float fPowerFactor		= commonTBL.GetData(Homerunderby_Common.eHomerunderby_AI_POWER_FACTOR);
		float fContactFactor	= commonTBL.GetData(Homerunderby_Common.eHomerunderby_AI_CONTACT_FACTOR);
		float fRating			= (fPower * fPowerFactor + fContact * fContactFactor) / (fPowerFactor + fContactFactor);

		GLOBAL_CONST_LEVEL level = (GLOBAL_CONST_LEVEL)LeagueManager.LeagueInfo.GetLeagueLevel();
		float fChance = Singlton<HRDerbyManager>.I.HomerunDerbyValueTBL.GetData(level, fRating)
					  * commonTBL.GetData(bRematch ? Homerunderby_Common.eHomerunderby_AI_HIT_CHANCE_REMATCH : Homerunderby_Common.eHomerunderby_AI_HIT_CHANCE_MATCH);
		int nTry = (int)commonTBL.GetData(bRematch ? Homerunderby_Common.eHomerunderby_AI_MAX_HOMERUN_COUNT_REMATCH : Homerunderby_Common.eHomerunderby_AI_MAX_HOMERUN_COUNT_MATCH);

		int nHomerun = 0;
		for (int i = 0; i < nTry; ++i)
		{
			if (Random.Range(0.0f, 100.0f) < fChance)
				++nHomerun;
		}
		return nHomerun;
	}
}
