/*
 * Shows the result screen after a league or All-Star match: the player's score and WIN or LOSE,
 * the season record and rank, and a ticker of other teams' results that scrolls by itself. OnEnter
 * fills the screen once from the shared AI simulation data. Update then scrolls the ticker rows
 * that SetOtherTeamMatchResult built. OnBackBtn reads the Result sprite that SetMyMatchResult
 * chose, stores a hint ID from getShopString only after a loss, and then sends the end-of-game
 * request. MyMatchItem caches the score label and logo for one side of the scoreboard.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueMatchResultScene_MyMatchGroup : MonoBehaviour
{
	LeagueMatchResultScene_InnningScore m_InningScoreUI;

	public UILabel Record;		//승무패
	public UILabel Round;		
	public UILabel Rank;
	public UISprite Result;
	public UILabel Result3;		//WIN, LOSE

	public UICenterOnChild				m_OtherMatchGrid;
	public UIScrollView					OtherMatchView;
	public GameObject SeasonGroup;
	public GameObject AllStarGroup;
	public UILabel AllStarDesc;
	
	/// <summary>
	/// Slot 1 holds the home widgets and slot 0 the away widgets; SetMyMatchResult indexes this
	/// array by casting TEAM_TYPE values, so these slots must stay in step with those values.
	/// </summary>
	MyMatchItem[] MatchItem = new MyMatchItem[2];

	/// <summary>
	/// Ticker state: a positive dragtime means the ticker is paused and counting up to dragmaxtime
	/// seconds; zero means it is scrolling. dragindex is the row that will next wrap from the top
	/// to the bottom.
	/// </summary>
	float dragtime = 0;
	float dragmaxtime = 3; // 애니메이션 딜레이
	int dragindex = 0;


	void Awake()
	{
		MatchItem[1] = new MyMatchItem();
		MatchItem[1].Awake(transform.FindChild("HomeMatchInfo"));
		MatchItem[0] = new MyMatchItem();
		MatchItem[0].Awake(transform.FindChild("AwayMatchInfo"));

		m_InningScoreUI = new LeagueMatchResultScene_InnningScore();
		m_InningScoreUI.AttachUI();

		m_OtherMatchGrid.onCenter = OnOtherMatchGridCenter;
	}
   
	/// <summary>
	/// Guards the one-time fill, so later OnEnter calls show the first result again without
	/// rebuilding the ticker.
	/// </summary>
	bool m_bInit = false;
	public void OnEnter()
	{
		if( m_bInit == false )
		{
			SetMyMatchResult();
			m_bInit = true;
		}
		gameObject.SetActive( true );
	}
	public void OnExit()
	{
		gameObject.SetActive( false);
	}

	// 내야구 결과
	void SetMyMatchResult()
	{
		AISimulationManager ai = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
		// A home UID of 0 means there is no simulated match to show, so the league is reset and an
		// error popup sends the player back to the single-play menu.
		if (ai.m_Team[(int)TEAM_TYPE.eTM_HOME].m_UID == 0)
		{
			Singlton<LeagueManager>.I.ReagueReset(Singlton<LeagueManager>.I.m_NetMessage.NETMANAGER);
			LogManager.ShowErrorLogPopup(220927u, GameScene.SinglePlayMenuScene, null);
		}
			   

		m_InningScoreUI.SetData(ai);
		MatchItem[(int)TEAM_TYPE.eTM_HOME].SetData(ai.m_Team[(int)TEAM_TYPE.eTM_HOME]);
		MatchItem[(int)TEAM_TYPE.eTM_AWAY].SetData(ai.m_Team[(int)TEAM_TYPE.eTM_AWAY]);
		
		if (LeagueManager.LeagueInfo.IsAllStarGame() == true)
		{
			AllStarGroup.SetActive(true);
			SeasonGroup.SetActive(false);

			TEAM_LEAGUE league = Utility.GetLeague(GlobalData.g_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID);
		

			string mydiv = string.Empty;
			// Home wins only on a strictly higher score, so a tie is handled as an away win here
			// and in the season branch. The winning league follows bALHome; for example, home 5
			// and away 3 with bALHome true means AL won, so an AL player sees WIN and mydiv holds
			// the AL string.
			if (ai.m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score > ai.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score)
			{
				if (Singlton<AllStarManager>.I.bALHome == true)
				{
					if (league == TEAM_LEAGUE.AL)
					{
						Result.spriteName = "effect03_win";
						Result3.text = "WIN";
					}
					else
					{
						Result.spriteName = "effect03_lose";
						Result3.text = "LOSE";
					}

					mydiv = BCommonStringTBL.GetStringG(1008010);	// AL
				}
				else
				{
					if (league == TEAM_LEAGUE.AL)
					{
						Result.spriteName = "effect03_lose";
						Result3.text = "LOSE";
					}
					else
					{
						Result.spriteName = "effect03_win";
						Result3.text = "WIN";
					}

					mydiv = BCommonStringTBL.GetStringG(1008011);	// NL
				}
			}
			else
			{
				if (Singlton<AllStarManager>.I.bALHome == true)
				{
					if (league == TEAM_LEAGUE.AL)
					{
						Result.spriteName = "effect03_lose";
						Result3.text = "LOSE";
					}
					else
					{
						Result.spriteName = "effect03_win";
						Result3.text = "WIN";
					}

					mydiv = BCommonStringTBL.GetStringG(1008011);	// NL
				}
				else
				{
					if (league == TEAM_LEAGUE.AL)
					{
						Result.spriteName = "effect03_win";
						Result3.text = "WIN";
					}
					else
					{
						Result.spriteName = "effect03_lose";
						Result3.text = "LOSE";
					}

					mydiv = BCommonStringTBL.GetStringG(1008010);	// AL
				}


			}

			LEAGUE_START_TYPE me = BLeagueStartTBL.GetLeagueType(LeagueManager.LeagueInfo.GetLeagueTotalCount());
			if (me == LEAGUE_START_TYPE.ALLSTAR)
			{
				// Title
				Round.text = BCommonStringTBL.GetStringG(1181301);  // ALL STAR GAME

				AllStarDesc.text = string.Empty;		// Desc
			}
			else
			{
				// Title
				Round.text = BCommonStringTBL.GetStringG(1181302);  // EXHIBITION GAME

				// Desc
				AllStarDesc.text = string.Format(BCommonStringTBL.GetStringG(1181314), mydiv, mydiv);
			}
		}
		else
		{
			AllStarGroup.SetActive(false);
			SeasonGroup.SetActive(true);

			if (ai.m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score > ai.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score)
			{
				// The player's side is found by comparing team UIDs. For example, home 2 and away
				// 4 sends control to the else branch, and the player wins only if their UID is the
				// away team's.
				if (GlobalData.g_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID == ai.m_Team[(int)TEAM_TYPE.eTM_HOME].m_UID)
				{
					Result.spriteName = "effect03_win";
					Result3.text = "WIN";
				}
				else
				{
					Result.spriteName = "effect03_lose";
					Result3.text = "LOSE";
				}

			}
			else
			{
				if (GlobalData.g_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID == ai.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_UID)
				{
					Result.spriteName = "effect03_win";
					Result3.text = "WIN";
				}
				else
				{
					Result.spriteName = "effect03_lose";
					Result3.text = "LOSE";
				}
			}

			int winCount = 0;
			int loseCount = 0;
			int myRank = 0;
			LeagueManager.LeagueInfo.GetMyTeamResultInfo(out winCount, out loseCount, out myRank);

			Record.text = string.Format("{0}-{1}", winCount, loseCount);
			Round.text = Utility.GetLeagueString(0);

			// In the postseason the rank is hidden and the other-match ticker is not rebuilt.
			if (LeagueManager.LeagueInfo.IsLeaguePostseason() == true)
			{
				Rank.gameObject.SetActive(false);
			}
			else
			{
				
				Rank.gameObject.SetActive(true);
				Rank.text = myRank.ToString();

				// 다른팀 경기 결과
				SetOtherTeamMatchResult();
			}
		}
	}

	RematchPopUp RematchPopUp;
	public void OnClickReMatchBtn()
	{
		if (RematchPopUp == null)
		{
			// The popup is created on the first click and reused after that.
			RematchPopUp = ICreate.Create<RematchPopUp>("Anchor", "UI/RematchPopup");
		}
		RematchPopUp.OnEnter();
	}


	bool bGameEnd = false;	
	public void OnBackBtn()
	{
		// Only the first back press sends the end-of-game request and deletes the lineup data;
		// later presses return at once.
		if (bGameEnd == true)
			return;
		Singlton<ShopButtonInfo>.I.LeagueString = 0;
		bGameEnd = true;

		// Result.spriteName is set to "effect03_lose" in this class when the player loses, so the
		// hint is computed only after a loss; otherwise the hint stays
		// 0.
		if (Result.spriteName == "effect03_lose")
			Singlton<ShopButtonInfo>.I.LeagueString = getShopString();
		else
			Singlton<ShopButtonInfo>.I.LeagueString = 0;
		
		if (LeagueManager.LeagueInfo.IsAllStarGame())
		{
			Singlton<LeagueManager>.I.m_NetMessage._REQ_GAME_END(0);		
		}
		else
		{
			Singlton<LeagueManager>.I.m_NetMessage.R_LEAGUE_GAME_PLAYER_RESULT();
		}
		GlobalData.GetLevelManager().m_GameDataStorage.m_OnLeagueGameLinupDB.DeleteData();
	}



	void OnUseItem_BuyButton(GameObject go)
	{
		GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.ITEM;
		GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, false);
	}
	

	






	void SetOtherTeamMatchResult()
	{
		bool isHome;
		byte teamIndex;

		// 기존 아이템들 삭제.
		for (int i = 0; i < m_OtherMatchGrid.transform.childCount; ++i)
		{
			Transform tr = m_OtherMatchGrid.transform.GetChild(i);
			Destroy(tr.gameObject);
		}
		// Destroy in Unity only takes effect at the end of the frame, so the children are also
		// detached now. That makes childCount zero before the new rows are added and keeps the old
		// rows out of Reposition and the row count below.
		m_OtherMatchGrid.transform.DetachChildren();

		List<TeamRoundInfo> team = LeagueManager.LeagueInfo.GetDailyMatchList();
		if (team == null)
			return;

		foreach (TeamRoundInfo match in team)
		{
			// The player's own game is skipped; it already fills the main scoreboard.
			if (match.IsTeamMatch(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, out isHome, out teamIndex) == true)		// 내팀 게임은 제외
			{
				continue;
			}

			// 정규시즌이 아니면 홈 앤 어웨이 둘중하나.
			if (LeagueManager.LeagueInfo.GetLeagueDivision() == Utility.GetDivision((byte)match.m_homeTeam) ||
					LeagueManager.LeagueInfo.GetLeagueDivision() == Utility.GetDivision((byte)match.m_awayTeam))
			{
				AddOtherMatchResult(match.m_homeTeam, match.m_awayTeam, match.m_homeTeamScore, match.m_awayTeamScore, match.m_winPitcher, match.m_losePitcher);
			}
		}

		m_OtherMatchGrid.GetComponent<UIGrid>().Reposition();
		OtherMatchView.ResetPosition();
		// This is the y of the lowest grid slot at 38 units per row, where Update places a row
		// that scrolls off the top. For example, 4 rows give (4-1) * -38 = -114.
		OtherMatchListMaxPos = (m_OtherMatchGrid.transform.childCount - 1) * -38;
	}
	
	// 경기결과 추가
	void AddOtherMatchResult(uint homeTeamUID, uint awayTeamUID, int homeTeamScore, int awayTeamScore, uint winPitcher, uint losePitcher)
	{
		// The row is parented to the grid with unit scale; SetOtherTeamMatchResult positions it
		// later through UIGrid.Reposition.
		GameObject myMatchResult = Instantiate(Resources.Load("UI/League/LeagueMatchResult/OtherMatchInfo")) as GameObject;
		myMatchResult.transform.parent = m_OtherMatchGrid.transform;
		myMatchResult.transform.localScale = Vector3.one;

		// 스코어
		TeamID teamInfo = TeamIDTBL.GetDataByID((byte)homeTeamUID);
		myMatchResult.transform.FindChild("HomeTeamName").GetComponent<UILabel>().text = teamInfo.m_Initial;
		myMatchResult.transform.FindChild("HomeTeamLogo").GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon(teamInfo.m_UID, TEAM_ICON.SIZE_32x32);
		myMatchResult.transform.FindChild("Score").GetComponent<UILabel>().text = ":";
		myMatchResult.transform.FindChild("AwayScore").GetComponent<UILabel>().text = awayTeamScore.ToString();
		myMatchResult.transform.FindChild("HomeScore").GetComponent<UILabel>().text = homeTeamScore.ToString();
		teamInfo = TeamIDTBL.GetDataByID((byte)awayTeamUID);
		myMatchResult.transform.FindChild("AwayTeamName").GetComponent<UILabel>().text = teamInfo.m_Initial;
		myMatchResult.transform.FindChild("AwayTeamLogo").GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon(teamInfo.m_UID, TEAM_ICON.SIZE_32x32);

		// win lose standing 
		if (awayTeamScore > homeTeamScore)
		{
			myMatchResult.transform.FindChild("AwayResultText").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009045);
			myMatchResult.transform.FindChild("HomeResultText").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009046);
		}
		else
		{
			myMatchResult.transform.FindChild("AwayResultText").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009046);
			myMatchResult.transform.FindChild("HomeResultText").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009045);
		}
	}

	void Update()
	{
		// With zero or one row there is nothing to cycle, and GetChild(dragindex) below needs at
		// least one child.
		if (m_OtherMatchGrid.transform.childCount <= 1)
			return;

		if (dragtime > 0)
		{
			dragtime += Time.deltaTime;

			if (dragtime >= dragmaxtime)
			{
				dragtime = 0;
			}
		}
		else
		{
			for (int i = 0; i < m_OtherMatchGrid.transform.childCount; ++i)
			{
				Transform tr = m_OtherMatchGrid.transform.GetChild(i);
				// Every row moves up 1 unit per frame, so the scroll speed depends on the frame
				// rate.
				tr.localPosition = new Vector3(tr.localPosition.x, tr.localPosition.y+1, tr.localPosition.z);
			}

			Transform fr = m_OtherMatchGrid.transform.GetChild(dragindex);
			// Trace with rows at 0, -38 and -76, where OtherMatchListMaxPos is -76. After 38
			// frames the rows sit at 38, 0 and -38. The top row jumps to -76, dragindex moves to
			// the next row, and setting dragtime to 0.1 starts a pause of about 2.9 seconds before
			// scrolling resumes.
			if( fr.localPosition.y >= 38f )
			{
				fr.localPosition = new Vector3(fr.localPosition.x, OtherMatchListMaxPos, fr.localPosition.z);
				dragindex++;
				if( dragindex > m_OtherMatchGrid.transform.childCount-1 )
				{
					dragindex = 0;
				}

				dragtime = 0.1f;
			}
		}
	}

	void OnOtherMatchGridCenter(GameObject go)
	{
	}

	public void GoMove()
	{
		// Centers on the row that the ticker will wrap next, whose index Update keeps within
		// range.
		m_OtherMatchGrid.CenterOn(m_OtherMatchGrid.transform.GetChild(dragindex));
	}

	private float OtherMatchListMaxPos;
	/// <summary>
	/// Picks a hint string ID for a lost game and returns the first rule that matches: own score of
	/// at most 1 gives 7000604; the opponent ahead over the first 8 innings gives 7000603; the
	/// opponent scoring 3 or more in the first 3 innings gives 7000602; 6 or more equipped cards
	/// with condition below 1 gives 7000600; 3 or more with league stamina at or below 20 gives
	/// 7000601; otherwise it returns 0.
	/// </summary>
	uint getShopString()
	{
		uint strID = 0;
		// Any player UID that does not match the home team's UID counts as the away side.
		TEAM_TYPE mymatchType = TEAM_TYPE.eTM_MAX;
		if ( GlobalData.g_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID == GlobalData.g_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[(int)TEAM_TYPE.eTM_HOME].m_UID )
		{
			mymatchType = TEAM_TYPE.eTM_HOME;
		}
		else
			mymatchType = TEAM_TYPE.eTM_AWAY;

		if ( GlobalData.g_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[(int)mymatchType].m_Score <= 1 )
		{
			strID = 7000604;
			return strID;
		}

		int zerocount = 0;
		int zzerocount = 0;
		// zerocount sums home runs and zzerocount sums away runs over innings 0 to 7. An away
		// inning is added only when the home list also has that index; a missing inning is logged
		// and skipped.
		for( int i = 0; i < 8; ++i )
		{
			if( GlobalData.g_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[(int)TEAM_TYPE.eTM_HOME].m_InningScore.Count > i )
			{
				zerocount += GlobalData.g_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[(int)TEAM_TYPE.eTM_HOME].m_InningScore[i];
				if( GlobalData.g_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_InningScore.Count > i )
					zzerocount += GlobalData.g_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_InningScore[i];
				else
					Debug.LogError(" ㅡㅡ eTM_AWAY : " + GlobalData.g_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_InningScore.Count.ToString());
			}
			else
				Debug.LogError(" ㅡㅡ  eTM_HOME: " + GlobalData.g_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[(int)TEAM_TYPE.eTM_HOME].m_InningScore.Count.ToString());
		}

		if( mymatchType == TEAM_TYPE.eTM_HOME )
		{
			if( zzerocount > zerocount )
			{
				strID = 7000603;
				return strID;
			}
		}
		else
		{
			if( zerocount > zzerocount )
			{
				strID = 7000603;
				return strID;
			}
		}
	
		zerocount = 0;
		zzerocount = 0;
		// Only innings that both teams have are counted, so a short list lowers both sums rather
		// than failing.
		for ( int i = 0; i < 3; ++i )
		{
			if (GlobalData.g_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[(int)TEAM_TYPE.eTM_HOME].m_InningScore.Count > i
				&& GlobalData.g_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_InningScore.Count > i )
				{
					zerocount += GlobalData.g_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[(int)TEAM_TYPE.eTM_HOME].m_InningScore[i];
					zzerocount += GlobalData.g_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_InningScore[i];
				}
		}

		if (mymatchType == TEAM_TYPE.eTM_HOME)
		{
			if (zzerocount >= 3)
			{
				strID = 7000602;
				return strID;
			}
		}
		else
		{
			if (zerocount >= 3)
			{
				strID = 7000602;
				return strID;
			}
		}

		PlayerCard[] card = null;
		int tiredcardCount = 0;
		int tiredcard20Count = 0;
		GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPlayerList(out card);		
		// Empty equipment slots are skipped, and one card can count toward both tallies.
		for( int i = 0; i < card.Length; ++i )
		{
			if (card[i] != null)
			{
				if ( card[i].GetCondition() < 1 )
					tiredcardCount++;
				if ( card[i].GetCurrentLeagueStamina() <= 20 )
					tiredcard20Count++;
			}
		}

		if( tiredcardCount >= 6 )
		{
			strID = 7000600;
			return strID;
		}

		if( tiredcard20Count >= 3 )
		{
			strID = 7000601;
			return strID;
		}
		return strID;
	}
}

public class MyMatchItem
{
	UILabel TeamScore;
	UISprite Logo;

	public MyMatchItem()
	{

	}
	public void Awake(Transform tr)
	{
		// Uses the child transforms named Score and Logo under the home or away info object passed
		// in from Awake.
		TeamScore = tr.Find("Score").GetComponent<UILabel>();
		Logo = tr.Find("Logo").GetComponent<UISprite>();
	}

	public void SetData(AISimulationTeam team)
	{
		TeamScore.text = team.m_Score.ToString();

		// In All-Star games the logo shows the league (AL or NL) rather than the team, and bALHome
		// decides which league is at home.
		if (LeagueManager.LeagueInfo.IsAllStarGame())
		{
			if (team.m_teamType == TEAM_TYPE.eTM_HOME)
			{
				if (Singlton<AllStarManager>.I.bALHome == true)
				{
					Logo.spriteName = "AL_64x64";
				}
				else
				{
					Logo.spriteName = "NL_64x64";
				}
			}
			else
			{
				if (Singlton<AllStarManager>.I.bALHome == true)
				{
					Logo.spriteName = "NL_64x64";
				}
				else
				{
					Logo.spriteName = "AL_64x64";
				}				
			}
		}
		else
		{
			TeamID teamID = TeamIDTBL.GetDataByID(team.m_UID);
			// If no table entry exists, the logo keeps whatever sprite it had before.
			if (teamID != null)
				Logo.spriteName = TeamIDTBL.GetIcon(teamID.m_UID, TEAM_ICON.SIZE_64x64);
		}
	}
}
