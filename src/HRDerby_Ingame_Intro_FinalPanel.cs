/*
 * Shows the two seeds' cards for the final intro. Unlike the other panels, the cards are built
 * once inside Initialize at Start, and the match is not kept. OnEnter only shows the panel, so the
 * cards reflect the match as it was at Start.
 */
using UnityEngine;

public class HRDerby_Ingame_Intro_FinalPanel : MonoBehaviour {

	bool m_bInit = false;

	PlayerCardDisplay m_Card_A = null;
	PlayerCardDisplay m_Card_B = null;

	public void Start()
	{
		Initialize();
	}

	void Initialize()
	{
		if (m_bInit)
			return;
		m_bInit = true;

		// If setup is not finished at the first Start, m_bInit is already true and the cards are
		// never built.
		if (Singlton<HRDerbyManager>.I.SetupEnd == false)
			return;

		HRDerby_Match match = Singlton<HRDerbyManager>.I.GetRound(Singlton<HRDerbyManager>.I.m_CurRound).FindUserMatch();
		if (match == null)
			return;

		if (cardDisplayed == false)
		{
			cardDisplayed = true;
			GameObject obj = NGUITools.AddChild(transform.FindChild("Seed1CardPos").gameObject, Resources.Load("UI/MLB/TeamManagement/PlayerCard_L") as GameObject);
			m_Card_A = obj.GetComponent<PlayerCardDisplay>();
			m_Card_A.DisplayPlayerCard(Singlton<HRDerbyManager>.I.GetParticipant(match.Seed_A).Card, PLAYERCARD_L_BACKTYPE.POSITION);
			transform.FindChild("Seed1CardPos").transform.FindChild("myteam").gameObject.SetActive(Singlton<HRDerbyManager>.I.GetParticipant(match.Seed_A).IsMyPlayer);

			obj = NGUITools.AddChild(transform.FindChild("Seed2CardPos").gameObject, Resources.Load("UI/MLB/TeamManagement/PlayerCard_L") as GameObject);
			m_Card_B = obj.GetComponent<PlayerCardDisplay>();
			m_Card_B.DisplayPlayerCard(Singlton<HRDerbyManager>.I.GetParticipant(match.Seed_B).Card, PLAYERCARD_L_BACKTYPE.POSITION);
			transform.FindChild("Seed2CardPos").transform.FindChild("myteam").gameObject.SetActive(Singlton<HRDerbyManager>.I.GetParticipant(match.Seed_B).IsMyPlayer);
		}
	}
	bool cardDisplayed = false;

	public void OnEnter()
	{
		gameObject.SetActive(true);
	}

	public void OnExit()
	{
		gameObject.SetActive(false);
	}
}
