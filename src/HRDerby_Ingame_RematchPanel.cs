/*
 * Shows the user's opponent in a rematch. Initialize caches the user's match once, if the derby
 * manager's setup has finished. On the first OnEnter, Setup finds which seed is the user's, adds a
 * card and shows the other seed's card and record. SetCount can later replace the count shown.
 */
using UnityEngine;

public class HRDerby_Ingame_RematchPanel : MonoBehaviour {

	bool m_bInit = false;

	PlayerCardDisplay m_Card = null;

	public UILabel HomeRunCount;
	public GameObject CardPos;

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

		HRDerby_Participant participant_A = Singlton<HRDerbyManager>.I.GetParticipant(m_Match.Seed_A);
		HRDerby_Participant participant_B = Singlton<HRDerbyManager>.I.GetParticipant(m_Match.Seed_B);
		int cardIndex = -1;
		int homeRunCount = -1;

		// The opponent is the seed that is not the user's. If A is the user, B's seed and Record_B
		// are used. If neither participant is the user, both stay -1.
		if (participant_A.IsMyPlayer)
		{
			cardIndex = m_Match.Seed_B;
			homeRunCount = m_Match.Record_B;
		}
		else if (participant_B.IsMyPlayer)
		{
			cardIndex = m_Match.Seed_A;	
			homeRunCount = m_Match.Record_A;
		}

		if (cardDisplayed == false)
		{
			cardDisplayed = true;
			// The card object is added even when no opponent was found. It is filled only when a
			// seed and a record were set.
			GameObject obj = NGUITools.AddChild(CardPos, Resources.Load("UI/MLB/TeamManagement/PlayerCard_L") as GameObject);
			m_Card = obj.GetComponent<PlayerCardDisplay>();
			if (cardIndex != -1 && homeRunCount != -1)
			{
				m_Card.DisplayPlayerCard(Singlton<HRDerbyManager>.I.GetParticipant(cardIndex).Card, PLAYERCARD_L_BACKTYPE.POSITION);
				HomeRunCount.text = homeRunCount >= 0 ? homeRunCount.ToString() : "-";
			}
		}
	}
	bool cardDisplayed = false;
	public void SetCount(int inputCount)
	{
		// Negative counts show as "-", and zero or more are printed as numbers.
		HomeRunCount.text = inputCount >= 0 ? inputCount.ToString() : "-";
	}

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
