/*
 * Shows the outcome of the user's match. Initialize caches the user's match once, if the derby
 * manager's setup has finished. Setup builds both cards on the first OnEnter, then on each call
 * refreshes the records, works out whether the user won and sets the round title and result text.
 * In rounds 0 and 1, a win shows the next round's title. In round 2 the Round and Result labels
 * are hidden and FinalResult is shown instead. If the winner is not decided yet, a fixed Result
 * text is shown with the win sound. Otherwise the win or lose sound plays.
 */
using UnityEngine;

public class HRDerby_Ingame_ResultPanel : MonoBehaviour {

	bool m_bInit = false;

	PlayerCardDisplay m_Card_A = null;
	PlayerCardDisplay m_Card_B = null;

	public UILabel Seed1Homerun;
	public UILabel Seed2Homerun;
	public UILabel Round;
	public UILabel Result;
	public UILabel FinalResult;

	HRDerby_Match m_Match = null;

	public void Start()
	{
		Initialize();		
	}

	void Initialize()
	{
		if (m_bInit)
			return;
		m_bInit = true;

		if (Singlton<HRDerbyManager>.I.SetupEnd == false)
			return;

		m_Match = Singlton<HRDerbyManager>.I.GetRound(Singlton<HRDerbyManager>.I.m_CurRound).FindUserMatch();

	}

	void Setup()
	{
		if (m_Match == null)
			return;

		if (cardDisplayed == false)
		{
			cardDisplayed = true;
			GameObject obj = NGUITools.AddChild(transform.FindChild("Seed1CardPos").gameObject, Resources.Load("UI/MLB/TeamManagement/PlayerCard_L") as GameObject);
			m_Card_A = obj.GetComponent<PlayerCardDisplay>();
			m_Card_A.DisplayPlayerCard(Singlton<HRDerbyManager>.I.GetParticipant(m_Match.Seed_A).Card, PLAYERCARD_L_BACKTYPE.POSITION);
			
			transform.FindChild("Seed1CardPos").transform.FindChild("myteam").gameObject.SetActive(Singlton<HRDerbyManager>.I.GetParticipant(m_Match.Seed_A).IsMyPlayer);
			obj = NGUITools.AddChild(transform.FindChild("Seed2CardPos").gameObject, Resources.Load("UI/MLB/TeamManagement/PlayerCard_L") as GameObject);
			m_Card_B = obj.GetComponent<PlayerCardDisplay>();
			m_Card_B.DisplayPlayerCard(Singlton<HRDerbyManager>.I.GetParticipant(m_Match.Seed_B).Card, PLAYERCARD_L_BACKTYPE.POSITION);

			transform.FindChild("Seed2CardPos").transform.FindChild("myteam").gameObject.SetActive(Singlton<HRDerbyManager>.I.GetParticipant(m_Match.Seed_B).IsMyPlayer);
		}
		Seed1Homerun.text = m_Match.Record_A >= 0 ? m_Match.Record_A.ToString() : "-";
		Seed2Homerun.text = m_Match.Record_B >= 0 ? m_Match.Record_B.ToString() : "-";

		HRDerby_Participant participant_A = Singlton<HRDerbyManager>.I.GetParticipant(m_Match.Seed_A);
		HRDerby_Participant participant_B = Singlton<HRDerbyManager>.I.GetParticipant(m_Match.Seed_B);
		// bWin stays false when the user's seed is not WinnerSeed, and also when neither
		// participant is the user.
		bool bWin = false;
		if (participant_A.IsMyPlayer)
		{
			if (m_Match.WinnerSeed == m_Match.Seed_A)
				bWin = true;
		}
		else if (participant_B.IsMyPlayer)
		{
			if ( m_Match.WinnerSeed == m_Match.Seed_B)
				bWin = true;
		}

		switch (m_Match.Round)
		{
		// A win in round 0 shows the round-1 title and a loss keeps the round-0 title. Result uses
		// one of two string entries depending on bWin.
		case 0:
			FinalResult.gameObject.SetActive(false);

			if (bWin)
				Round.text = BCommonStringTBL.GetStringG(7001616);  //준결승
			else
				Round.text = BCommonStringTBL.GetStringG(7001615);  //8강
			
			Result.text = bWin ? BCommonStringTBL.GetStringG(7001619) : BCommonStringTBL.GetStringG(7001620);
			break;
		case 1:
			FinalResult.gameObject.SetActive(false);
			if (bWin)
				Round.text = BCommonStringTBL.GetStringG(7001617); //결승
			else
				Round.text = BCommonStringTBL.GetStringG(7001616); //준결승

			Result.text = bWin ? BCommonStringTBL.GetStringG(7001619) : BCommonStringTBL.GetStringG(7001620);
			break;
		case 2:
			// Round text is still set while hidden, so the undecided branch below can show it
			// again with the final's title.
			Round.gameObject.SetActive(false);
			Result.gameObject.SetActive(false);

			Round.text = BCommonStringTBL.GetStringG(7001617);		//결승
			FinalResult.gameObject.SetActive(true);

			if (bWin)
				FinalResult.text = BCommonStringTBL.GetStringG(7001623);
			else
				FinalResult.text = BCommonStringTBL.GetStringG(7001621);
			break;			
		}

		// An undecided winner overrides the switch: Round and Result are shown, FinalResult is
		// hidden, and the result sound is always the win sound.
		if (m_Match.IsWinnerDecide == false)
		{
			Round.gameObject.SetActive(true);
			FinalResult.gameObject.SetActive(false);
			Result.gameObject.SetActive(true);

			Result.text = BCommonStringTBL.GetStringG(7001622);
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_RESULT_WIN);
		}
		else 
		{
			if (bWin)
				CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_RESULT_WIN);
			else
				CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_RESULT_LOSE);
		}
	}
	/// <summary>
	/// This flag keeps the two card prefabs from being added again on each OnEnter.
	/// </summary>
	bool cardDisplayed = false;

	public void OnEnter()
	{
		Setup();
		gameObject.SetActive(true);
	}

	public void OnExit()
	{
		gameObject.SetActive(false);
	}
}
