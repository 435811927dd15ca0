using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Battle ready screen: both teams side by side (the opponent away, the player's team home), nine
/// player slots each for the batters or the pitchers, and a pentagon comparing the players in the
/// selected slot. Play Ball and the ticket button are reported to the lobby through delegates.
/// </summary>
public class BattleModeReadyUI : MonoBehaviour
{
	public Action<int> dg_Click;
	public Action dg_PlayBall;
	public Action dg_Ticket;

	public List<GameObject> m_AwaySlotList = new List<GameObject>();
	public List<GameObject> m_HomeSlotList = new List<GameObject>();

	public PlayerCard[] m_AwayCardList;
	public PlayerCard[] m_HomeCardList;

	// Which page is shown: batters when true, pitchers when false.
	public bool m_Batter = true;
	// The compared slot, -1 for none.
	public int m_Select = -1;

	private const int SLOT_COUNT = 9;

	private GameObject m_AwayTeam;
	private GameObject m_HomeTeam;
	private PentagonManager m_Pentagon;
	private UILabel m_Ticket;

	private MyTeamPlayerCardManager m_AwayTeamPlayerCardManager;
	private MyTeamPlayerCardManager m_HomeTeamPlayerCardManager;

	private void Awake()
	{
		m_AwayTeam = transform.Find("AwayTeam").gameObject;
		m_HomeTeam = transform.Find("HomeTeam").gameObject;
		m_Pentagon = transform.Find("Pentagon").GetComponent<PentagonManager>();
		m_Ticket = transform.Find("Ticket").GetComponent<UILabel>();

		transform.Find("PlayBallBtn").GetComponent<UIButton>().onClickEx = Key_PlayBallButton;
		transform.Find("TicketBtn").GetComponent<UIButton>().onClickEx = Key_TicketButton;
		transform.Find("BatterBtn").GetComponent<UIButton>().onClickEx = Key_BatterButton;
		transform.Find("PitcherBtn").GetComponent<UIButton>().onClickEx = Key_PitcherButton;
	}

	/// <summary>
	/// Makes the slots once, in the same order on both sides, so an index means the same batting
	/// order or pitcher on each.
	/// </summary>
	public void Initialize()
	{
		if (m_AwaySlotList.Count > 0)
			return;

		GameObject awayGrid = m_AwayTeam.transform.Find("Grid").gameObject;
		GameObject homeGrid = m_HomeTeam.transform.Find("Grid").gameObject;
		for (int i = 0; i < SLOT_COUNT; i++)
		{
			BattleReadySlotUI awaySlot = ICreate.Create<BattleReadySlotUI>(awayGrid, "UI/BattleMode/BattleReadySlot");
			awaySlot.dg_Click = Key_SlotButton;
			m_AwaySlotList.Add(awaySlot.gameObject);

			BattleReadySlotUI homeSlot = ICreate.Create<BattleReadySlotUI>(homeGrid, "UI/BattleMode/BattleReadySlot");
			homeSlot.dg_Click = Key_SlotButton;
			m_HomeSlotList.Add(homeSlot.gameObject);
		}
		awayGrid.GetComponent<UIGrid>().Reposition();
		homeGrid.GetComponent<UIGrid>().Reposition();
	}

	public void Control_ActiveUI(bool nActive)
	{
		Control_ActiveUI(nActive, null, null, null, null, 0, 0);
	}

	/// <summary>
	/// Opening needs both infos and card managers; it always starts on the batter page with no
	/// slot selected. The season and daily counts are the lobby's and are not shown here.
	/// </summary>
	public void Control_ActiveUI(bool nActive, BattleUserInfo nMyInfo, BattleUserInfo nUserInfo, MyTeamPlayerCardManager nMyTeamPlayerCardManager, MyTeamPlayerCardManager nUserTeamPlayerCardManager, int nSeasonCount, int nDailyCount)
	{
		if (nActive)
		{
			m_HomeTeamPlayerCardManager = nMyTeamPlayerCardManager;
			m_AwayTeamPlayerCardManager = nUserTeamPlayerCardManager;

			Control_TeamInfo(m_HomeTeam, nMyInfo);
			Control_TeamInfo(m_AwayTeam, nUserInfo);

			m_Batter = true;
			Control_Page();
		}

		gameObject.SetActive(nActive);
	}

	public void Control_BatterPentagon(PlayerCard[] nCardList, int nSelect, bool nAway)
	{
		Control_Pentagon(nCardList, nSelect, nAway);
	}

	public void Control_PitcherPentagon(PlayerCard[] nCardList, int nSelect, bool nAway)
	{
		Control_Pentagon(nCardList, nSelect, nAway);
	}

	public void Control_Ticket(string nRemainTime)
	{
		m_Ticket.text = nRemainTime;
	}

	private void Control_TeamInfo(GameObject nTeam, BattleUserInfo nInfo)
	{
		nTeam.transform.Find("Name").GetComponent<UILabel>().text = nInfo.m_TeamName;
		nTeam.transform.Find("Logo").GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon((byte)nInfo.m_TeamID, TEAM_ICON.SIZE_32x32);
		nTeam.transform.Find("Rate").GetComponent<UILabel>().text = nInfo.m_TeamRate.ToString();
	}

	/// <summary>
	/// Fills both sides' slots with the batting order or the pitchers, and clears the selection.
	/// </summary>
	private void Control_Page()
	{
		if (m_Batter)
		{
			m_AwayTeamPlayerCardManager.GetEquipBatterCardList(out m_AwayCardList);
			m_HomeTeamPlayerCardManager.GetEquipBatterCardList(out m_HomeCardList);
		}
		else
		{
			m_AwayTeamPlayerCardManager.GetEquipPitcherCardList(out m_AwayCardList);
			m_HomeTeamPlayerCardManager.GetEquipPitcherCardList(out m_HomeCardList);
		}

		for (int i = 0; i < SLOT_COUNT; i++)
		{
			m_AwaySlotList[i].GetComponent<BattleReadySlotUI>().Set(Control_GetCard(m_AwayCardList, i), i);
			m_HomeSlotList[i].GetComponent<BattleReadySlotUI>().Set(Control_GetCard(m_HomeCardList, i), i);
		}

		m_Select = -1;
		m_Pentagon.Exit();
	}

	private void Control_Pentagon(PlayerCard[] nCardList, int nSelect, bool nAway)
	{
		PlayerCard card = Control_GetCard(nCardList, nSelect);
		if (card == null)
			m_Pentagon.CardClear(nAway);
		else
			m_Pentagon.SetCard(card, nAway);
	}

	private PlayerCard Control_GetCard(PlayerCard[] nCardList, int nIndex)
	{
		if (nCardList == null || nIndex < 0 || nIndex >= nCardList.Length)
			return null;
		return nCardList[nIndex];
	}

	private void Key_SlotButton(int nIdx)
	{
		if (dg_Click != null)
			dg_Click(nIdx);
	}

	private void Key_PlayBallButton(GameObject go)
	{
		if (dg_PlayBall != null)
			dg_PlayBall();
	}

	private void Key_TicketButton(GameObject go)
	{
		if (dg_Ticket != null)
			dg_Ticket();
	}

	private void Key_BatterButton(GameObject go)
	{
		if (m_Batter)
			return;
		m_Batter = true;
		Control_Page();
	}

	private void Key_PitcherButton(GameObject go)
	{
		if (!m_Batter)
			return;
		m_Batter = false;
		Control_Page();
	}
}
