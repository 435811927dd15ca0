/*
 * Shows the match MVP's player card in a popup. Awake builds a large player card once, under the
 * CardPos anchor. SetTodayMVPInfo reads the league's match MVP and asks AllStarManager.CheckMyMvp
 * about that card. When the answer is 1 it sets the subtitle, and in every case it hands the card
 * to SetPlayerInfo for display.
 */
using UnityEngine;

public class AllStarMvpPopup : Mono_UI
{
	UILabel m_SubTitleText;
	
	GameObject m_CardPos;
	
	PlayerCardDisplay m_PlayerCard;

	void Awake()
	{
		AttachUI();
	}
	
	void AttachUI()
	{
		Transform rootTr = transform.FindChild("MVPPlayerPopup_G");
		
		m_SubTitleText = rootTr.FindChild("SubTitle").GetComponent<UILabel>();
		m_CardPos = rootTr.FindChild("CardPos").gameObject;
		
		// The card prefab is instantiated once per popup and reparented under CardPos. Scale and
		// position are reset after parenting so the card sits at the anchor's origin at unit
		// scale.
		m_PlayerCard = ((GameObject)Instantiate(Resources.Load("UI/MLB/TeamManagement/PlayerCard_L"))).GetComponent<PlayerCardDisplay>();
		m_PlayerCard.SetActive(true);
		
		m_PlayerCard.transform.parent = m_CardPos.transform;
		m_PlayerCard.transform.localScale = Vector3.one;
		m_PlayerCard.transform.localPosition = Vector3.zero;
	}
	
	public void SetTodayMVPInfo()
	{
		PlayerCard card = LeagueManager.LeagueInfo.GetLeagueMvp().GetMatchMvp();
		
		// A card ID of zero or below means there is no MVP, so the popup closes without touching
		// the card.
		if(card.GetCardID() <= 0)
		{
			Debug.LogError("Allstar SetTodayMVPInfo error");
			OnExit();
			return;
		}
		
		int btmvp = AllStarManager.CheckMyMvp( card.GetCardID() );
		
		OnEnter();
		
		if(btmvp == 1)
		{
			m_SubTitleText.text = BCommonStringTBL.GetStringG(1181315);
		}
		else
		{
			OnExit();
		}
		
		SetPlayerInfo(card, true, btmvp);
	}
	
	public override void Init(){}
	
	public void SetPlayerInfo(PlayerCard card, bool bToday, int btmvp)
	{
		m_PlayerCard.DisplayPlayerCard(card, PLAYERCARD_L_BACKTYPE.POSITION);
	}
}
