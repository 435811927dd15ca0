using Xunit;

// Jobs 1 and 3-7: from the logo through the local data load, connect and guest login to the title screen; a new
// account goes on to team creation and then to the main menu, which shows the new team and its currencies.
[Collection("Game")]
public class BootTests
{
	readonly Game m_Game;

	public BootTests(Game game)
	{
		m_Game = game;
	}

	[Fact]
	public void NewAccountCreatesItsTeamAndReachesTheMainMenu()
	{
		string title = m_Game.Play("wait 20", "click Anchor/mainPanel/m_GuestLoginBtn", "wait 1",
			"click Anchor/mainPanel/GuestLoginPopup/OkBtn", "wait 10");
		Assert.Contains("Anchor/Touch [button] \"Touch the screen\"", title);

		string team = m_Game.Play("click Anchor/Touch", "wait 5", "click GameManager/m_SceneUI/m_NextBtn", "wait 1",
			"type GameManager/m_SceneUI/m_TeamSelectGroup/m_TeamName Aces",
			"click GameManager/m_SceneUI/m_TeamSelectGroup/DuplicationBtn", "wait 2");
		Assert.Contains("m_CurTeamName \"City 16 Club 16\"", team);
		Assert.Contains("GameManager/m_SceneUI/m_NextBtn [button]", team);

		string menu = m_Game.Play("click GameManager/m_SceneUI/m_NextBtn", "wait 1",
			"click GameManager/m_SceneUI/m_countryGroup/Btn_NA", "click GameManager/m_SceneUI/m_NextBtn", "wait 1",
			"click GameManager/m_SceneUI/m_countryGroup/Page2/NA_DragablePanel/grid/Item1/Btn_1",
			"click GameManager/m_SceneUI/m_NextBtn", "wait 1", "click Anchor/TeamCreatePopUp/OkBtn", "wait 3",
			"click GameManager/m_SceneUI/m_TeamCreateCompleteGroup/OkBtn", "wait 5");
		Assert.Contains("Anchor/MainMenuPanel/PlayBallBtn [button]", menu);
		Assert.Contains("Anchor/TopBarGroup/m_TeamName \"Aces\"", menu);
		Assert.Contains("CurGold \"10,000\"", menu);
		Assert.Contains("CurStar \"100\"", menu);
	}
}
