using UnityEngine;

/// <summary>
/// Match-day view of the league main screen: today's opponent, the league tickets and their
/// refill timer, the lineup popup, and the match setting panel (READY) that starts the game.
/// </summary>
public class LeagueMain_PlayDayGroup : MonoBehaviour
{
	public GameObject m_InfoGroup;
	public LeagueMain_PlaySetting m_PlaySetting;
	public LeagueMainLineupPopup m_LineupPopup;

	public UISprite m_MyTeamLogo;
	public UISprite m_OtherTeamLogo;
	public UILabel m_TicketCount;
	public UILabel m_TicketTime;

	private LEAGUEMAIN_TYPE m_eType;

	public void OnEnter()
	{
		gameObject.SetActive(true);
		SetState(LEAGUEMAIN_TYPE.INFO);
		UpdateTicketCount();
		Refrash();
	}

	public void OnExit()
	{
		m_PlaySetting.OnExit();
		gameObject.SetActive(false);
	}

	/// <summary>
	/// READY opens the match setting panel over the info view; any other type shows the info
	/// view.
	/// </summary>
	public void SetState(LEAGUEMAIN_TYPE eType)
	{
		m_eType = eType;

		if (m_eType == LEAGUEMAIN_TYPE.READY)
		{
			m_InfoGroup.SetActive(false);
			m_PlaySetting.OnEnter();
		}
		else
		{
			m_PlaySetting.OnExit();
			m_InfoGroup.SetActive(true);
		}
	}

	/// <summary>
	/// Back closes the match setting panel and gives the home button back its home look. Returns
	/// false when there was nothing to close.
	/// </summary>
	public bool OnBackBtn()
	{
		if (m_eType != LEAGUEMAIN_TYPE.READY)
			return false;

		SetState(LEAGUEMAIN_TYPE.INFO);
		Utility.ChangeHomeBtn(GameObject.Find("HomeBtn"), true);
		return true;
	}

	/// <summary>
	/// Shows both teams of today's match; LeagueManager.SetMyMatch chose the opponent.
	/// </summary>
	public void Refrash()
	{
		m_MyTeamLogo.spriteName = TeamIDTBL.GetIcon(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, TEAM_ICON.SIZE_64x64);
		m_OtherTeamLogo.spriteName = TeamIDTBL.GetIcon(GlobalData.g_OtherTeamUID, TEAM_ICON.SIZE_64x64);
	}

	public void OnLineUpButton()
	{
		m_LineupPopup.OnEnter();
	}

	/// <summary>
	/// Called after item use on players: the open lineup popup shows the new condition and
	/// stamina.
	/// </summary>
	public void SetTeammanagemnetData()
	{
		if (m_LineupPopup.gameObject.activeSelf)
			m_LineupPopup.RefreshData();
	}

	public void UpdateTicketCount()
	{
		uint ticketUID;
		int nCount = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_TICKET, out ticketUID);
		m_TicketCount.text = nCount.ToString();
	}

	public void UpdateTicketTime(int min, int sec)
	{
		m_TicketTime.text = min.ToString("00") + ":" + sec.ToString("00");
	}
}
