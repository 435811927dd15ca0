using UnityEngine;

/// <summary>
/// Rest-day view of the league main screen: shows the date and lets the player go on to the next
/// day. The day is settled by LeagueMainSceneManager.GoBreakDaySkip.
/// </summary>
public class LeagueMain_BreakDayGroup : MonoBehaviour
{
	public UILabel m_DateLabel;

	public void OnEnter()
	{
		gameObject.SetActive(true);

		DailyScheduleInfo daily = LeagueManager.LeagueInfo.GetPennantraceSchedule().GetDailySchedule(LeagueManager.LeagueInfo.GetLeagueTotalRound());
		if (daily != null)
			m_DateLabel.text = daily.m_Month.ToString() + "/" + daily.m_Day.ToString();
	}

	public void OnExit()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// The next-day button. The reply chain ends in ReceiveLeagueRestResult, which closes the
	/// loading UI.
	/// </summary>
	public void OnNextDayButton()
	{
		GameUI.ActiveLoadingUI(true);
		((LeagueMainSceneManager)GlobalData.GetGameManager()).GoBreakDaySkip();
	}

	/// <summary>
	/// The rest days are over: a match day turns the screen to the play-day view, otherwise the
	/// new date is shown.
	/// </summary>
	public void BreakDayResult()
	{
		if (LeagueManager.LeagueInfo.IsMyTeamMatchRound())
			((LeagueMainSceneManager)GlobalData.GetGameManager()).m_SceneUI.SetState(LEAGUEMAIN_STATE.PLAYDAY);
		else
			OnEnter();
	}
}
