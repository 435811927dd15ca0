/*
 * Drives the in-game scoreboard of the text broadcast: inning, out count, pitch count, team names
 * and colours, running totals, and which side is batting. Initialize must run before OnEnter,
 * because it finds the named scene objects that the other methods write to. OnEnter prepares the
 * result and current boards, fills team names and colours from the team tables, then takes a
 * snapshot of both scores and draws the board. UpdateScoreBoard is the refresh step, and
 * SetCurScoreboard passes scores to CurrentBoard only when they differ from the last ones it
 * passed.
 */
using UnityEngine;

public class TextBroadCast_ScoreBoardUI : MonoBehaviour 
{
	public TextBroadCast_ResultBoard ResultBoard;
	public TextBroadCast_CurrentBoard CurrentBoard;

	public UILabel OutCount;

	public UILabel PitchingCount;
	
	private UILabel m_HomeTeamTotalScore;
	private UILabel m_AwayTeamTotalScore;
	
	private GameObject m_ScoreBoardHomePlayer;
	private GameObject m_ScoreBoardAwayPlayer;
	
	private UILabel m_ScoreBoardHomeTeamName;
	private UILabel m_ScoreBoardAwayTeamName;
	
	private GameObject m_ScoreBoardFocusHomeTeam;
	private GameObject m_ScoreBoardFocusAwayTeam;

	private UISprite m_HomeTeamBoardBack;
	private UISprite m_AwayTeamBoardBack;

	private UILabel m_InningText;
	private TextBroadCastSceneManager m_Manager;

	/// <summary>
	/// Last scores passed on to CurrentBoard, compared against the live scores to detect a change.
	/// </summary>
	private int m_CurHomeScore;
	private int m_CurAwayScore;

	public void Initialize(TextBroadCastSceneManager manager)
	{
		m_Manager = manager;

		// GameObject.Find returns only active objects, so these labels and sprites must be active
		// in the scene when Initialize runs.
		m_InningText = GameObject.Find("T_InningText").GetComponent<UILabel>();

		m_ScoreBoardHomeTeamName = GameObject.Find("T_BTeamText").GetComponent<UILabel>();
		m_ScoreBoardAwayTeamName = GameObject.Find("T_ATeamText").GetComponent<UILabel>();
		
		m_ScoreBoardFocusHomeTeam = GameObject.Find("T_BActive");
		m_ScoreBoardFocusAwayTeam = GameObject.Find("T_AActive");
		
		m_ScoreBoardHomePlayer = GameObject.Find("T_BIconPlayer");
		m_ScoreBoardAwayPlayer = GameObject.Find("T_AIconPlayer");
		
		m_HomeTeamTotalScore = GameObject.Find("T_BPoint").GetComponent<UILabel>();
		m_AwayTeamTotalScore = GameObject.Find("T_APoint").GetComponent<UILabel>();

		m_HomeTeamBoardBack = GameObject.Find("T_BTeamBoard").GetComponent<UISprite>();
		m_AwayTeamBoardBack = GameObject.Find("T_ATeamBoard").GetComponent<UISprite>();
	}

	public void OnEnter()
	{
		ResultBoard.OnEnter();
		CurrentBoard.OnEnter();
		
		// Only the local player's side shows the player icon.
		m_ScoreBoardAwayPlayer.SetActive( !GlobalData.IsMyHomeGround() );
		m_ScoreBoardHomePlayer.SetActive( GlobalData.IsMyHomeGround() );

		BTeam team = null;
		BPlayerTeam playerTeam = null;
		HDLSceneManager gm = ( HDLSceneManager ) GlobalData.GetGameManager();
		BTeamTBL tbl_team = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_TBL ) as BTeamTBL;
		BPlayerTeamTBL tbl_playerTeam = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_TEAM_TBL ) as BPlayerTeamTBL;
		
		// Any failed lookup logs an error and returns, leaving the names unset and skipping the
		// score snapshot and the first draw at the end of OnEnter.
		if( false == tbl_team.FindFromTBL(gm.m_homeTeamUID , out team) )
		{	
			Debug.LogError( "BTeamTBL ID not Exist!! ID : " + gm.m_homeTeamUID );
			return;
		}
		
		if( false == tbl_playerTeam.FindFromTBL(team.m_Team , out playerTeam ) )
		{
			
			Debug.LogError( "BPlayerTeamTBL ID not Exist!! ID : " + team.m_Team );
			return;
		}
		m_ScoreBoardHomeTeamName.GetComponent<UILabel>().text = team.m_Name;
		// Both board colours are set after the home lookup; the away lookup then reuses team for
		// the away name.
		m_HomeTeamBoardBack.color = Utility.GetTeamColor( gm.m_homeTeamUID );
		m_AwayTeamBoardBack.color = Utility.GetTeamColor( gm.m_awayTeamUID );

		if( false == tbl_team.FindFromTBL(gm.m_awayTeamUID , out team) )
		{
			
			Debug.LogError( "BTeamTBL ID not Exist!! ID : " + gm.m_awayTeamUID );
			return;
		}
		
		if( false == tbl_playerTeam.FindFromTBL(team.m_Team , out playerTeam ) )
		{
			
			Debug.LogError( "BPlayerTeamTBL ID not Exist!! ID : " + team.m_Team );
			return;
		}
		m_ScoreBoardAwayTeamName.GetComponent<UILabel>().text = team.m_Name;

		// In an all-star game in game mode 1, names and colours are replaced: the side given
		// string 1008010 is red and the other is blue, and bALHome puts the 1008010 side at home.
		if(LeagueManager.LeagueInfo.IsAllStarGame() && GlobalData.g_eGameMode == 1)
		{
			
			if(Singlton<AllStarManager>.I.bALHome ){

				m_ScoreBoardAwayTeamName.text = BCommonStringTBL.GetStringG(1008011);
				m_ScoreBoardHomeTeamName.text= BCommonStringTBL.GetStringG(1008010);

				m_HomeTeamBoardBack.color = Color.red;
				m_AwayTeamBoardBack.color = Color.blue;
			}else {
				
				m_ScoreBoardAwayTeamName.text = BCommonStringTBL.GetStringG(1008010);
				m_ScoreBoardHomeTeamName.text= BCommonStringTBL.GetStringG(1008011);
				
				m_HomeTeamBoardBack.color = Color.blue;
				m_AwayTeamBoardBack.color = Color.red;

			}
		}


		m_HomeTeamTotalScore.text = string.Empty;
		m_AwayTeamTotalScore.text = string.Empty;

		// Taking this snapshot before UpdateScoreBoard makes its SetCurScoreboard call return
		// early, so CurrentBoard is not told of a change on entry.
		m_CurHomeScore = m_Manager.m_SimulationManager.m_Team[1].m_Score;//home
		m_CurAwayScore = m_Manager.m_SimulationManager.m_Team[0].m_Score;//away
		UpdateScoreBoard();
		ActiveFocusHomeTeam();
	}

	public void SetPitcherInfo(AISimulationPlayer pitcher)
	{
		PitchingCount.text = pitcher.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.PITCHCOUNT ).ToString();
	}

	public void ActiveFocusHomeTeam()
	{
		// The top of the inning highlights the away side; any other inning type highlights the
		// home side.
		if( INNING_TYPE.eIT_TOP == m_Manager.m_SimulationManager.m_InningType )
		{
			m_ScoreBoardFocusHomeTeam.SetActive(false);
			m_ScoreBoardFocusAwayTeam.SetActive(true);
		}
		else
		{
			m_ScoreBoardFocusHomeTeam.SetActive(true);
			m_ScoreBoardFocusAwayTeam.SetActive(false);
		}
	}

	public void UpdateScoreBoard()
	{
		if( INNING_TYPE.eIT_TOP == m_Manager.m_SimulationManager.m_InningType )
		{
			m_InningText.text = m_Manager.m_SimulationManager.m_Inning.ToString();
		}
		else
		{
			m_InningText.text = m_Manager.m_SimulationManager.m_Inning.ToString();
		}

		// The out count is followed by a space and a table string, for example "2 " and then that
		// string.
		OutCount.text = m_Manager.m_SimulationManager.m_OutCount + " " + BCommonStringTBL.GetStringG((uint)1019009);

		SetCurScoreboard();
	}
	
	public void SetResultScoreboard()
	{
		ResultBoard.SetResultScoreboard();
	}

	public void SetCurScoreboard()
	{
		int homeScore = m_Manager.m_SimulationManager.m_Team[1].m_Score;//home
		int awayScore = m_Manager.m_SimulationManager.m_Team[0].m_Score;//away
		
		m_HomeTeamTotalScore.text = homeScore.ToString();
		m_AwayTeamTotalScore.text = awayScore.ToString();

		// The totals are written on every call, but CurrentBoard is notified only when a score has
		// moved since the last notice.
		if( homeScore == m_CurHomeScore && m_CurAwayScore == awayScore )
			return;
		m_CurHomeScore = homeScore;
		m_CurAwayScore = awayScore;
		CurrentBoard.SetCurScoreboard(m_CurHomeScore,m_CurAwayScore);

	}

	public void GameEnd()
	{
		m_Manager.GoGameEnd();
	}
}
