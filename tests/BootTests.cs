using Xunit;

// Jobs 1 and 3-7: from the logo through the local data load, connect and guest login to the title screen; a new
// account goes on to team creation and then to the main menu, which shows the new team and its currencies.
// (The shared Game drives the way; this checks what each screen showed.)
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
		Assert.Contains("Anchor/Touch [button] \"Touch the screen\"", m_Game.Title);
		Assert.Contains("m_CurTeamName \"City 16 Club 16\"", m_Game.TeamCreation);
		Assert.Contains("GameManager/m_SceneUI/m_NextBtn [button]", m_Game.TeamCreation);
		Assert.Contains("Anchor/MainMenuPanel/PlayBallBtn [button]", m_Game.MainMenu);
		Assert.Contains("Anchor/TopBarGroup/m_TeamName \"Aces\"", m_Game.MainMenu);
		Assert.Contains("CurGold \"10,000\"", m_Game.MainMenu);
		Assert.Contains("CurStar \"100\"", m_Game.MainMenu);
	}
}
