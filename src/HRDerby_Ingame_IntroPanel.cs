/*
 * Shows the two seeds of the user's current match before play. Initialize runs once and caches the
 * user's match from the current round. It does so only if the derby manager has finished setup; if
 * not, m_Match stays null and Setup never does anything. Setup builds both player cards the first
 * time, then refreshes the home run counts and round title on every OnEnter.
 */
using UnityEngine;

public class HRDerby_Ingame_IntroPanel : MonoBehaviour {

	bool m_bInit = false;

	PlayerCardDisplay m_Card_A = null;
	PlayerCardDisplay m_Card_B = null;

	public UILabel Seed1Homerun;
	public UILabel Seed2Homerun;
	public UILabel Round;

	HRDerby_Match m_Match = null;

	public void Start()
	{
		Initialize();
		// The card anchors start almost transparent (alpha 0.01). Nothing here raises the alpha
		// again.
		transform.FindChild("Seed1CardPos").GetComponent<UIWidget>().alpha = 0.01f;
		transform.FindChild("Seed2CardPos").GetComponent<UIWidget>().alpha = 0.01f;

	}
	/// <summary>
	/// This flag keeps the card prefab from being added again each time Setup runs on OnEnter.
	/// </summary>
	bool cardDisplayed = false;

	void Initialize()
	{
		if (m_bInit)
			return;
		m_bInit = true;

		if (Singlton<HRDerbyManager>.I.SetupEnd == false)
			return;

		m_Match = Singlton<HRDerbyManager>.I.GetRound(Singlton<HRDerbyManager>.I.m_CurRound).FindUserMatch();
		Setup();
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
			// The "myteam" marker under each anchor is shown only for the participant that belongs
			// to the user.
			transform.FindChild("Seed1CardPos").transform.FindChild("myteam").gameObject.SetActive(Singlton<HRDerbyManager>.I.GetParticipant(m_Match.Seed_A).IsMyPlayer);

			obj = NGUITools.AddChild(transform.FindChild("Seed2CardPos").gameObject, Resources.Load("UI/MLB/TeamManagement/PlayerCard_L") as GameObject);
			m_Card_B = obj.GetComponent<PlayerCardDisplay>();
			m_Card_B.DisplayPlayerCard(Singlton<HRDerbyManager>.I.GetParticipant(m_Match.Seed_B).Card, PLAYERCARD_L_BACKTYPE.POSITION);
			transform.FindChild("Seed2CardPos").transform.FindChild("myteam").gameObject.SetActive(Singlton<HRDerbyManager>.I.GetParticipant(m_Match.Seed_B).IsMyPlayer);
		}
		// A negative record, such as one not yet played, shows as "-". A record of 0 shows as "0".
		Seed1Homerun.text = m_Match.Record_A >= 0 ? m_Match.Record_A.ToString() : "-";
		Seed2Homerun.text = m_Match.Record_B >= 0 ? m_Match.Record_B.ToString() :"-";

		// Rounds 0, 1 and 2 each pick a title. Any other value leaves the previous Round text in
		// place.
		switch (m_Match.Round)
		{
		case 0:
			Round.text = BCommonStringTBL.GetStringG(7001615);  //8강
			break;
		case 1:
			Round.text = BCommonStringTBL.GetStringG(7001616);  //준결승
			break;
		case 2:
			Round.text = BCommonStringTBL.GetStringG(7001617);  //결승
			break;
		}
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
