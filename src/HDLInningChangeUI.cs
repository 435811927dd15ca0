/*
 * Builds and shows the between-innings summary panel. Initialize looks up every label, sprite and
 * card by scene object name and then hides the panel, so it must run once before OnEnter. OnEnter
 * with INNINGCHANGE shows the panel and fills it through SetInningChange. SetInningChange reads
 * the scene manager's team managers, score and inning, and lists the next three batters of the
 * side due to bat. Either OnExit overload hides the panel again, and nothing is cached between
 * showings, so every entry reads fresh game state.
 */
using UnityEngine;

public class HDLInningChangeUI
{
    //======================================================================
    GameObject m_InningChangeGroup;

    /// <summary>
    /// Cards for the next three batters in order: index 0 is the batter due up next, and 1 and 2
    /// follow. BatterAVG and BatterLineUp use the same indices.
    /// </summary>
    PlayerCardDisPlay_s[] NextPlayerCard = new PlayerCardDisPlay_s[3];
    UILabel[] BatterAVG = new UILabel[3];
    UILabel[] BatterLineUp = new UILabel[3];


    /// <summary>
    /// Per-team labels, filled by SetInningChange: 0 is the team name, 1 the runs, 2 the hits and 3
    /// the value from the team's GetBall.
    /// </summary>
    UILabel[] HomeTeamInfo = new UILabel[4];
    UILabel[] AwayTeamInfo = new UILabel[4];
    UISprite HomeActive;
    UISprite HomeTeamColor;
    UISprite AwayActive;
    UISprite AwayTeamColor;

    /// <summary>
    /// Markers shown on the side the local player owns, chosen by GlobalData.IsMyHomeGround each
    /// time the panel is filled.
    /// </summary>
    GameObject HomeTeamIsPlayer;
    GameObject AwayTeamIsPlayer;

    UILabel m_Inning;
    //======================================================================

    public void Initialize()
    {
        // GameObject.Find only returns active objects, so every lookup here runs while the group
        // is still active, and the group is hidden only at the end. If the group started inactive,
        // these finds would return null and GetComponent would throw.
        m_InningChangeGroup = GameObject.Find("InningChange");

        for (int i = 0; i < 3; i++)
        {
            // Scene objects use 1-based suffixes, so index 0 looks up NextPlayerCard1.
            NextPlayerCard[i] = GameObject.Find("NextPlayerCard" + (i + 1).ToString()).GetComponent<PlayerCardDisPlay_s>();
            NextPlayerCard[i].Initialize();
            NextPlayerCard[i].gameObject.SetActive(true);
        }

        for (int i = 0; i < 3; i++)
        {
            BatterAVG[i] = GameObject.Find("InningChange_AVG" + (i + 1).ToString()).GetComponent<UILabel>();
            BatterLineUp[i] = GameObject.Find("InningChange_LineUP" + (i + 1).ToString()).GetComponent<UILabel>();
        }

        HomeTeamInfo[0] = GameObject.Find("InningChange_Team1_Text").GetComponent<UILabel>();
        HomeTeamInfo[1] = GameObject.Find("InningChange_Team1_R_Text").GetComponent<UILabel>();
        HomeTeamInfo[2] = GameObject.Find("InningChange_Team1_H_Text").GetComponent<UILabel>();
        HomeTeamInfo[3] = GameObject.Find("InningChange_Team1_B_Text").GetComponent<UILabel>();

        HomeActive = GameObject.Find("HomeActive").GetComponent<UISprite>();
        HomeTeamColor = GameObject.Find("HomeTeamColor").GetComponent<UISprite>();

        AwayTeamInfo[0] = GameObject.Find("InningChange_Team2_Text").GetComponent<UILabel>();
        AwayTeamInfo[1] = GameObject.Find("InningChange_Team2_R_Text").GetComponent<UILabel>();
        AwayTeamInfo[2] = GameObject.Find("InningChange_Team2_H_Text").GetComponent<UILabel>();
        AwayTeamInfo[3] = GameObject.Find("InningChange_Team2_B_Text").GetComponent<UILabel>();

        AwayActive = GameObject.Find("AwayActive").GetComponent<UISprite>();
        AwayTeamColor = GameObject.Find("AwayTeamColor").GetComponent<UISprite>();

        m_Inning = GameObject.Find("InningChange_Inning_Text").GetComponent<UILabel>();

        HomeTeamIsPlayer = GameObject.Find("HomeTeam_IsPlayer");
        AwayTeamIsPlayer = GameObject.Find("AwayTeam_IsPlayer");

        m_InningChangeGroup.SetActive(false);
    }

    public void OnExit()
    {
        m_InningChangeGroup.SetActive(false);
    }


    //!! ==========================================================
    public void OnEnter(HDLSCENE_UI_STATE eType)
    {
        switch (eType)
        {
            case HDLSCENE_UI_STATE.INNINGCHANGE:

				// The group is activated before SetInningChange writes into its widgets; any other
				// state value leaves the panel unchanged.
				m_InningChangeGroup.SetActive(true);
				SetInningChange();

                break;
        }
    }

	public void OnExit(HDLSCENE_UI_STATE eType)
	{
		switch (eType)
		{
		case HDLSCENE_UI_STATE.INNINGCHANGE:
			
			m_InningChangeGroup.SetActive(false);
			break;
		}
	}
    //!! ==========================================================

    void SetInningChange()
    {
        // The cast requires the active game manager to be an HDLSceneManager. Index 1 of the team
        // array is treated as home and index 0 as away throughout this method.
        HDLSceneManager Manager = (HDLSceneManager)GlobalData.GetGameManager();

        TeamManager homeTeam = Manager.GetAIPlayerManager().m_TeamManager[1];
        TeamManager awayTeam = Manager.GetAIPlayerManager().m_TeamManager[0];

        AIPlayer batter1;
        AIPlayer batter2;
        AIPlayer batter3;
        BATTER_LINEUP nextLineUP = BATTER_LINEUP.eBL_NUM_1;

        // In the top half the away team bats, so the next three batters come from it; otherwise
        // they come from home. The three are consecutive lineup values starting at the team's next
        // lineup slot.
        if (Manager.m_InningType == INNING_TYPE.eIT_TOP)
        {
            nextLineUP = awayTeam.GetBatterNextLineUP();
            batter1 = awayTeam.GetBatter(nextLineUP); // 다음 타자
            batter2 = awayTeam.GetBatter(nextLineUP + 1);
            batter3 = awayTeam.GetBatter(nextLineUP + 2);
        }
        else
        {
            nextLineUP = homeTeam.GetBatterNextLineUP();
            batter1 = homeTeam.GetBatter(nextLineUP); // 다음 타자
            batter2 = homeTeam.GetBatter(nextLineUP + 1);
            batter3 = homeTeam.GetBatter(nextLineUP + 2);
        }

        NextPlayerCard[0].DisplayPlayerCard(batter1.m_AIPlayerData.GetPlayerCardInfo(), true, true, true);
        NextPlayerCard[1].DisplayPlayerCard(batter2.m_AIPlayerData.GetPlayerCardInfo(), true, true, true);
        NextPlayerCard[2].DisplayPlayerCard(batter3.m_AIPlayerData.GetPlayerCardInfo(), true, true, true);

		// The average combines career and today's records as (total hits + today hits) / (total AB
		// + today AB), for example (30 + 2) / (100 + 4) = 32/104, about 0.308. With no at-bats the
		// division is 0/0, which gives NaN and is shown as 0.
		float AVG = ((float)batter1.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecord().GetHits() + batter1.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecord().GetHits())
			/ ((float)batter1.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecord().GetAB() + batter1.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecord().GetAB());
		if(float.IsNaN(AVG))
		{
			AVG = 0;
		}
		BatterAVG[0].text = Utility.ConvertRecordValue(AVG);

		AVG = ((float)batter2.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecord().GetHits() + batter2.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecord().GetHits())
			/ ((float)batter2.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecord().GetAB() + batter2.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecord().GetAB());
		if(float.IsNaN(AVG))
		{
			AVG = 0;
		}
		BatterAVG[1].text = Utility.ConvertRecordValue(AVG);

		AVG = ((float)batter3.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecord().GetHits() + batter3.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecord().GetHits())
			/ ((float)batter3.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecord().GetAB() + batter3.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecord().GetAB());
		if(float.IsNaN(AVG))
		{
			AVG = 0;
		}
		BatterAVG[2].text = Utility.ConvertRecordValue(AVG);


        // Lineup numbers wrap into 1–9. If the next slot value is 8, the labels read 8 % 9 + 1 =
        // 9, then 9 % 9 + 1 = 1, then 10 % 9 + 1 = 2.
        BatterLineUp[0].text = (((int)nextLineUP % 9) +1).ToString();
        BatterLineUp[1].text = (((int)(nextLineUP + 1) % 9) +1).ToString();
        BatterLineUp[2].text = (((int)(nextLineUP + 2) % 9) +1).ToString();

		// In league-mode all-star games both sides get fixed string-table names and red or blue
		// colors, swapped according to AllStarManager.bALHome. Otherwise the real team names are
		// used, with colors looked up from each team ID.
		if (LeagueManager.LeagueInfo.IsAllStarGame() && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
		{
			if (Singlton<AllStarManager>.I.bALHome)
			{
				//Teamcolor
				HomeTeamInfo[0].text = BCommonStringTBL.GetStringG(1008010);
				AwayTeamInfo[0].text = BCommonStringTBL.GetStringG(1008011);
				HomeTeamColor.color = Color.red;
				AwayTeamColor.color = Color.blue;
			}
			else
			{
				HomeTeamInfo[0].text = BCommonStringTBL.GetStringG(1008011);
				AwayTeamInfo[0].text = BCommonStringTBL.GetStringG(1008010);
				HomeTeamColor.color = Color.blue;
				AwayTeamColor.color = Color.red;
			}
		}
		else
		{
			HomeTeamInfo[0].text = homeTeam.GetTeamName();
			AwayTeamInfo[0].text = awayTeam.GetTeamName();
			HomeTeamColor.color = Utility.GetTeamColor((byte)homeTeam.GetTeamID());
			AwayTeamColor.color = Utility.GetTeamColor((byte)awayTeam.GetTeamID());
		}
        // Runs come from the scene manager's score fields, while hits and the GetBall count come
        // from each team manager.
        HomeTeamInfo[1].text = Manager.m_HomeTeamPoint.ToString();
        HomeTeamInfo[2].text = homeTeam.GetHit().ToString();
        HomeTeamInfo[3].text = homeTeam.GetBall().ToString();

        AwayTeamInfo[1].text = Manager.m_AwayTeamPoint.ToString();
        AwayTeamInfo[2].text = awayTeam.GetHit().ToString();
        AwayTeamInfo[3].text = awayTeam.GetBall().ToString();

        m_Inning.text = Manager.GetInning().ToString();

        HomeTeamIsPlayer.SetActive(GlobalData.IsMyHomeGround());
        AwayTeamIsPlayer.SetActive(!GlobalData.IsMyHomeGround());

        // The active marker sits on the batting side: away during the top of the inning and home
        // during the bottom, matching the batter choice above.
        if (Manager.m_InningType == INNING_TYPE.eIT_TOP)
        {
            HomeActive.gameObject.SetActive(false);
            AwayActive.gameObject.SetActive(true);
        }
        else
        {
            HomeActive.gameObject.SetActive(true);
            AwayActive.gameObject.SetActive(false);
        }
    }
}
