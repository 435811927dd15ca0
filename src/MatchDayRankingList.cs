using System;
using UnityEngine;

/// <summary>
/// Match day ranking: the player's own row on top and one row per ranked team below it. Tapping
/// a row asks for that team's lineup through the callback given with it; the own row asks the
/// scene's UI with -1.
/// </summary>
public class MatchDayRankingList : MonoBehaviour
{
	private UIScrollView m_ScrollView;
	private UIGrid m_Grid;
	private GameObject m_MyTeam;

	private void Awake()
	{
		m_ScrollView = transform.Find("List").GetComponent<UIScrollView>();
		m_Grid = m_ScrollView.transform.Find("Grid").GetComponent<UIGrid>();
		m_MyTeam = transform.Find("MyTeam").gameObject;
		m_MyTeam.GetComponent<UIButton>().onClickEx = OnMyTeam;
	}

	public void AddList(int GameIndex, byte userTeamID, byte OtherTeamID, string TeamName, int TeamRate, int point, int ranking, Action<int> onLineUp, int count, int countryCode)
	{
		UIButton item = ICreate.Create<UIButton>(m_Grid.gameObject, "UI/Matchday/MatchDayRankingListItem");
		item.name = "Rank_" + m_Grid.transform.childCount;

		SetRow(item.transform, ranking, TeamName, userTeamID, TeamRate, point, (E_COUNTRY_CODE)countryCode);
		item.transform.Find("OtherLogo").GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon(OtherTeamID, TEAM_ICON.SIZE_32x32);
		item.transform.Find("Count").GetComponent<UILabel>().text = count.ToString();

		item.onClickEx = delegate(GameObject go)
		{
			if (onLineUp != null)
				onLineUp(GameIndex);
		};
	}

	public void Reposition()
	{
		m_Grid.Reposition();
		m_ScrollView.ResetPosition();
	}

	/// <summary>
	/// Fills the own row from today's rank and points held by MatchDayManager.
	/// </summary>
	public void UpdateMyteam()
	{
		GameDataStorage storage = GlobalData.GetLevelManager().m_GameDataStorage;

		SetRow(m_MyTeam.transform, Singlton<MatchDayManager>.I.rank, storage.m_MyTeamData.m_teamName, storage.m_MyTeamData.m_teamUID,
			(int)storage.m_MyTeamRate.GetAvg(), Singlton<MatchDayManager>.I.point, (E_COUNTRY_CODE)storage.m_PersonalData.m_nCountry);
	}

	private void SetRow(Transform row, int ranking, string TeamName, byte TeamID, int TeamRate, int point, E_COUNTRY_CODE country)
	{
		// Rank and points below zero mean no game was played today.
		row.Find("Rank").GetComponent<UILabel>().text = (ranking > 0) ? ranking.ToString("N0") : "-";
		row.Find("Name").GetComponent<UILabel>().text = TeamName;
		row.Find("Logo").GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon(TeamID, TEAM_ICON.SIZE_32x32);
		row.Find("Rate").GetComponent<UILabel>().text = TeamRate.ToString();
		row.Find("Point").GetComponent<UILabel>().text = (point >= 0) ? point.ToString("N0") : "-";
		row.Find("Flag").GetComponent<UISprite>().spriteName = Utility.GetCountrySpriteName(country, true);
	}

	// The own row opens the own lineup through the scene's UI, ranked teams or none.
	private void OnMyTeam(GameObject go)
	{
		GetComponentInParent<MatchDaySceneUI>().OnLineUp(-1);
	}
}
