using System;
using UnityEngine;

/// <summary>
/// Draws one large player card. The front shows photo, name, position, year, enchant and overall;
/// the back shows the pitches (PITCH) or the fielding at each position (POSITION). A click runs
/// clickdelegate when one is set, and otherwise turns the card over unless SetTurnLock holds it.
/// </summary>
public class PlayerCardDisplay : MonoBehaviour
{
	public GameObject	m_RootObj
	{
		get { return this.gameObject; }
	}

	// 앞면, 뒷면.
	public GameObject	m_Front;
	public GameObject	m_Back;

	public UITexture	m_Photo;

	public UILabel		m_PlayerName;

	public UILabel		m_Position;

	public UILabel		m_Year;

	public UILabel		m_Enchant;

	public UILabel		m_Overall;

	// 뒷면 : 구종 or 포지션별 수비.
	public UILabel		m_BackInfo;

	public PlayerCard	m_PlayerCard;
	public BPlayerCardBaseInfo m_PlayerCard_BaseInfo = new BPlayerCardBaseInfo();

	public Action		clickdelegate;

	bool				m_bBack;
	bool				m_bTurnLock;

	public bool active
	{
		get { return m_RootObj.activeSelf; }
	}

	public void SetActive(bool bActive)
	{
		m_RootObj.SetActive(bActive);
	}

	public bool IsActive()
	{
		return m_RootObj.activeSelf;
	}

	/// <summary>
	/// A locked card is not turned by a click; ToggleTrun still turns it.
	/// </summary>
	public void SetTurnLock(bool bTurnLock)
	{
		m_bTurnLock = bTurnLock;
	}

	/// <summary>
	/// Without its collider the card leaves clicks to the list item it sits on.
	/// </summary>
	public void SetCol(bool bCol)
	{
		foreach (Collider pCollider in GetComponents<Collider>())
			pCollider.enabled = bCol;
	}

	public void ToggleTrun()
	{
		ShowBack(!m_bBack);
	}

	public void OnClick()
	{
		if (clickdelegate != null)
		{
			clickdelegate();
			return;
		}

		if (!m_bTurnLock)
			ToggleTrun();
	}

	/// <summary>
	/// A card the team holds, front up.
	/// </summary>
	public void DisplayPlayerCard(PlayerCard cardinfo, PLAYERCARD_L_BACKTYPE eBackType)
	{
		if (cardinfo == null)
			return;

		m_PlayerCard = cardinfo;
		m_PlayerCard_BaseInfo = new BPlayerCardBaseInfo();

		if (!m_PlayerCard_BaseInfo.initialize(cardinfo.GetCardID()))
			return;

		DisplayFront(cardinfo.GetCurrentEnchant(), cardinfo.GetOveroll(!m_PlayerCard_BaseInfo.IsPitcher()));

		if (eBackType == PLAYERCARD_L_BACKTYPE.PITCH)
			m_BackInfo.text = GetPitchInfo(cardinfo);
		else
			m_BackInfo.text = GetPositionInfo(cardinfo);
	}

	/// <summary>
	/// A card from the table at the given enchant, front up; with a PlayerCard the owned card's
	/// data is kept with it. bMouseEvent lets clicks reach the card.
	/// </summary>
	public void DisplayPlayerCard(BPlayerCardBaseInfo cardinfo, int nEnchant, bool bMouseEvent, PLAYERCARD_DISPLAY_TYPE eType, PlayerCard card = null)
	{
		m_PlayerCard = card;
		m_PlayerCard_BaseInfo = cardinfo;

		SetCol(bMouseEvent);

		// The base-info overall is divided by 5 for display, as the small card does.
		DisplayFront(nEnchant, cardinfo.GetOveroll(!cardinfo.IsPitcher()) / 5);

		DisplayPlayerCardBack(cardinfo, card != null, card);
		ShowBack(false);
	}

	/// <summary>
	/// Writes the back and turns the card to it. With overWrite the owned card's values, which
	/// include its enchant, are shown instead of the table's.
	/// </summary>
	public void DisplayPlayerCardBack(BPlayerCardBaseInfo cardinfo, bool overWrite, PlayerCard card = null)
	{
		m_PlayerCard_BaseInfo = cardinfo;

		PlayerCard pSource = (overWrite) ? card : null;

		if (cardinfo.IsPitcher())
			m_BackInfo.text = GetPitchInfo(pSource);
		else
			m_BackInfo.text = GetPositionInfo(pSource);

		ShowBack(true);
	}

	void DisplayFront(int nEnchant, int nOverall)
	{
		ShowBack(false);

		Texture pTexture = Singlton<AssetBundleManager>.I.LoadData_Object(m_PlayerCard_BaseInfo.GetPhotoFileName(), true) as Texture;
		if (pTexture == null)
			pTexture = Singlton<AssetBundleManager>.I.LoadData_Object(m_PlayerCard_BaseInfo.GetBasicPhotoFileName(), false) as Texture;
		m_Photo.mainTexture = pTexture;

		// Pitchers show their sub position, every other card its main position.
		if (m_PlayerCard_BaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
			m_Position.text = Utility.GetCardPositionCompactName((int)m_PlayerCard_BaseInfo.GetSubPosition());
		else
			m_Position.text = Utility.GetCardPositionCompactName((int)m_PlayerCard_BaseInfo.GetMainPosition());

		m_PlayerName.text	= m_PlayerCard_BaseInfo.GetName();
		m_Year.text			= m_PlayerCard_BaseInfo.GetYear().ToString();
		m_Enchant.text		= "+" + nEnchant.ToString();
		m_Overall.text		= nOverall.ToString();
	}

	// One line per pitch the player throws: its name and value.
	string GetPitchInfo(PlayerCard card)
	{
		string strInfo = string.Empty;
		for (BPLAYER_PITCH ePitch = BPLAYER_PITCH.eBP_PITCH1; ePitch < BPLAYER_PITCH.eBP_MAX; ePitch++)
		{
			int nValue = (card != null) ? card.GetPitcherPitchValue(ePitch) : m_PlayerCard_BaseInfo.GetPitcherPitchValue(ePitch);
			if (nValue <= 0)
				continue;

			if (strInfo.Length > 0)
				strInfo += "\n";
			strInfo += m_PlayerCard_BaseInfo.GetPitcherPitchName(ePitch) + " " + nValue;
		}
		return strInfo;
	}

	// One line per fielding position, catcher to right field.
	string GetPositionInfo(PlayerCard card)
	{
		string strInfo = string.Empty;
		for (BPLAYER_DEF_POSITION ePos = BPLAYER_DEF_POSITION.eBPDP_CATCHER; ePos <= BPLAYER_DEF_POSITION.eBPDP_RFMAN; ePos++)
		{
			float fValue = (card != null) ? card.GetBatterPositionStat(ePos) : m_PlayerCard_BaseInfo.GetBatterPositionStat(ePos);

			if (strInfo.Length > 0)
				strInfo += "\n";
			strInfo += Utility.GetCardPositionCompactName((int)ePos) + " " + (int)fValue;
		}
		return strInfo;
	}

	void ShowBack(bool bBack)
	{
		m_bBack = bBack;
		m_Front.SetActive(!bBack);
		m_Back.SetActive(bBack);
	}
}
