/*
 * Drives two pre-play panels. One is a defensive alignment that places each fielder's card in the
 * slot of his current defensive position; the other is a batting order list for the side now at
 * bat. Initialize caches all widgets by name and hides both groups. OnEnter then shows one group
 * and fills it from the scene manager's defense or attack team, labelling it with the real team or
 * all-star league chosen by the inning half. SetAttackLineUp also marks the batting team's lineup
 * as shown in the current mode's simulation manager and resets m_LineUp, a cursor that
 * SetFocusLineUp advances one row per call to show each player's large card in turn.
 */
using UnityEngine;

public class HDLLineUpUI
{
    //======================================================================
    GameObject m_DefencePositionGroup;
    UITexture m_DefencePositionTeamLogo;

    GameObject m_DefencePositionTeamName;
    /// <summary>
    /// Defensive cards indexed by BPLAYER_DEF_POSITION value; SetDefecnceLineUp writes each fielder
    /// into the slot equal to his current game position.
    /// </summary>
    PlayerCardDisPlay_s[] m_PlayerCard;


    GameObject m_LineUpGroup;
    UILabel m_AttackLineUpTeamName;
    UITexture m_AttackLogo;
    /// <summary>
    /// Rows of the batting order panel: indices 0–8 are the nine batters and index 9 is the
    /// pitcher, so eBPDP_BEST_MAX must be at least 10.
    /// </summary>
    GameObject[] AttackLineUpList = new GameObject[((int)BPLAYER_DEF_POSITION.eBPDP_BEST_MAX)];
    /// <summary>
    /// Large card of the focused player, hidden until SetCurLineUpCard first shows it.
    /// </summary>
    PlayerCardDisplay m_CurPlayerCard;



    /// <summary>
    /// Cursor for SetFocusLineUp, holding the row the next call will focus; SetAttackLineUp resets
    /// it to 0.
    /// </summary>
    public int m_LineUp;

    //======================================================================
    public void Initialize()
    {
        // GameObject.Find sees only active objects, so each group is hidden only after all of its
        // children have been found.
        m_DefencePositionGroup = GameObject.Find("DefencePositionGroup");
        m_DefencePositionTeamLogo = GameObject.Find("DefenceTeamLogo").GetComponent<UITexture>();
        m_DefencePositionTeamName = GameObject.Find("DefenceTeamName");

        string cardname = string.Empty;
        m_PlayerCard = new PlayerCardDisPlay_s[(int)BPLAYER_DEF_POSITION.eBPDP_BEST_MAX];
        // Ten slots of an array sized eBPDP_BEST_MAX are filled.
        // Utility.GetCardPositionCompactNameEx maps each index to the name part inside the scene
        // object name Position{name}Card.
        for (int i = 0; i < 10; i++)
        {
            cardname = Utility.GetCardPositionCompactNameEx(i);
            m_PlayerCard[i] = GameObject.Find(string.Format("Position{0}Card", cardname)).GetComponent<PlayerCardDisPlay_s>();
            m_PlayerCard[i].Initialize();
            m_PlayerCard[i].gameObject.SetActive(true);
        }

        m_DefencePositionGroup.SetActive(false);

        //=====
        m_LineUpGroup = GameObject.Find("LineUpGroup");

        m_AttackLogo = GameObject.Find("AttackLogo").GetComponent<UITexture>();

        for (int i = 0; i < (int)BPLAYER_DEF_POSITION.eBPDP_BEST_MAX; i++)
        {
            // Row objects use 1-based names, so AttackLineUpList[0] is AttackLineUp1.
            AttackLineUpList[i] = GameObject.Find("AttackLineUp" + (i + 1).ToString());
        }

        m_AttackLineUpTeamName = GameObject.Find("AttackLineUp_TeamName").GetComponent<UILabel>();
        m_CurPlayerCard = GameObject.Find("AttackCard").GetComponent<PlayerCardDisplay>();
        // SetTurnLock(true) is set once here and is not changed anywhere else in this class.
        m_CurPlayerCard.SetTurnLock(true);
        m_CurPlayerCard.gameObject.SetActive(false);
        m_LineUpGroup.SetActive(false);
    }

    public void OnExit()
    {
        m_LineUpGroup.SetActive(false);
        m_DefencePositionGroup.SetActive(false);
    }


    //!! ==========================================================
    public void OnEnter(HDLSCENE_UI_STATE eType)
    {
        // Only the two line-up states are handled; any other state leaves both groups untouched.
        if (eType == HDLSCENE_UI_STATE.LINEUPUI_DEFENCEPOSITION)
        {
            m_DefencePositionGroup.SetActive(true);
            SetDefecnceLineUp();
        }
        else if (eType == HDLSCENE_UI_STATE.LINEUPUI_LINEUPGROUP)
        {
            m_LineUpGroup.SetActive(true);
            SetAttackLineUp();
        }
    }

    public void OnExit(HDLSCENE_UI_STATE eType)
    {
        // Leaving a state hides its group and then refills it. For the batting order this also
        // resets m_LineUp, sets the lineup flag again and runs SetFocusLineUp once more, which
        // reactivates the large card.
        if (eType == HDLSCENE_UI_STATE.LINEUPUI_DEFENCEPOSITION)
        {
            m_DefencePositionGroup.SetActive(false);
            SetDefecnceLineUp();
        }
        else if (eType == HDLSCENE_UI_STATE.LINEUPUI_LINEUPGROUP)
        {
            m_LineUpGroup.SetActive(false);
            SetAttackLineUp();
        }
    }
    //!! ==========================================================
    // 수비인
    public void SetDefecnceLineUp()
    {
        // Fills the defensive panel for the fielding side: the home team fields in the top half
        // and the away team in the bottom. In league-mode all-star games the name comes from the
        // string table and the AL or NL logo is loaded, chosen by which league is home. Otherwise
        // the team's full name and its 256x256 icon come from the team tables.
        AIPlayer Player = null;
        HDLSceneManager Manager = (HDLSceneManager)GlobalData.GetGameManager();

        switch (Manager.m_InningType)
        {
            case INNING_TYPE.eIT_TOP:

				if (LeagueManager.LeagueInfo.IsAllStarGame() && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
				{
					if (Singlton<AllStarManager>.I.bALHome)
					{
						m_DefencePositionTeamName.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1008010);
						m_DefencePositionTeamLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_AL", false) as Texture;
					}
					else
					{
						m_DefencePositionTeamName.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1008011);
						m_DefencePositionTeamLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_NL", false) as Texture;
					}
				}
				else
				{
					m_DefencePositionTeamName.GetComponent<UILabel>().text = TeamIDTBL.GetFullName(Manager.m_homeTeamUID);
					string szImgPath = TeamIDTBL.GetIcon(Manager.m_homeTeamUID, TEAM_ICON.SIZE_256x256);
					m_DefencePositionTeamLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/" + szImgPath, false) as Texture;

				}
                break;
            case INNING_TYPE.eIT_BOTTOM:

				if (LeagueManager.LeagueInfo.IsAllStarGame() && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
				{
					if (Singlton<AllStarManager>.I.bALHome)
					{
						m_DefencePositionTeamName.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1008011);
						m_DefencePositionTeamLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_NL", false) as Texture;
					}
					else
					{
						m_DefencePositionTeamName.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1008010);
						m_DefencePositionTeamLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_AL", false) as Texture;
					}
				}
				else
				{
					m_DefencePositionTeamName.GetComponent<UILabel>().text = TeamIDTBL.GetFullName(Manager.m_awayTeamUID);
					string szImgPath = TeamIDTBL.GetIcon(Manager.m_awayTeamUID, TEAM_ICON.SIZE_256x256);
					m_DefencePositionTeamLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/" + szImgPath, false) as Texture;
				}
                break;
        }

        // The simulation manager is picked by game mode: league, battle, or the match-day manager
        // for every other mode. Only its league value is read here.
        AISimulationManager manager;

        if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
        {
            manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
        }
        else if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE)
        {
            manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager;
        }
        else
        {
            manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager;
        }
		// Slot 0 is hidden during the tutorial or when that manager's league is NL, and shown
		// otherwise. The state is set on every call because the card objects are reused between
		// showings.
		if (Singlton<TutoManager>.I.GetActive())
		{
			m_PlayerCard[0].gameObject.SetActive(false);
		}
		else if (manager.m_eLeague == TEAM_LEAGUE.NL)
		{
			m_PlayerCard[0].gameObject.SetActive(false);
		}
		else
		{
			m_PlayerCard[0].gameObject.SetActive(true);
		}
		// Each of the nine batters goes into the slot numbered by his current game defensive
		// position, which must be a valid index below eBPDP_BEST_MAX. If two batters share a
		// position, the later one is left in that slot.
		for (BATTER_LINEUP i = BATTER_LINEUP.eBL_NUM_1; (int)i < 9; i++)
        {
            Player = Manager.GetAIPlayerManager().m_DefenseTeam.GetBatter(i);
            int iPos = Player.m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition();
            m_PlayerCard[iPos].DisplayPlayerCard(Player.m_AIPlayerData.GetPlayerCardInfo(), true, true, true);
        }

        // The pitcher is written to slot 1 last, so he replaces any batter whose position value is
        // 1.
        Player = Manager.GetAIPlayerManager().m_DefenseTeam.GetPitcher();
        m_PlayerCard[1].DisplayPlayerCard(Player.m_AIPlayerData.GetPlayerCardInfo(), true, true, true);
    }
    //!! ==========================================================
    // 타순
    public void SetAttackLineUp()
    {
        // Fills the batting order panel for the side at bat: the away team in the top half and
        // home in the bottom, the reverse of the defensive panel.
        AIPlayer Player = null;
        HDLSceneManager Manager = (HDLSceneManager)GlobalData.GetGameManager();
        // Resetting the cursor makes the SetFocusLineUp call at the end start again from the first
        // row.
        m_LineUp = 0;
        int RotNum = 0;
        switch (Manager.m_InningType)
        {
            case INNING_TYPE.eIT_TOP:

				if (LeagueManager.LeagueInfo.IsAllStarGame() && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
				{
					if (Singlton<AllStarManager>.I.bALHome)
					{
						m_AttackLineUpTeamName.text = BCommonStringTBL.GetStringG(1008011);
						m_AttackLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_NL", false) as Texture;
					}
					else
					{
						m_AttackLineUpTeamName.text = BCommonStringTBL.GetStringG(1008010);
						m_AttackLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_AL", false) as Texture;
					}
				}
				else
				{
					m_AttackLineUpTeamName.text = TeamIDTBL.GetFullName(Manager.m_awayTeamUID);
					string szImgPath = TeamIDTBL.GetIcon(Manager.m_awayTeamUID, TEAM_ICON.SIZE_256x256);
					m_AttackLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/" + szImgPath, false) as Texture;
				}

                // Marks the away team's lineup as shown on the simulation manager for the current
                // mode: league, battle or match day.
                if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
                {
                    GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_awayTeamLineUp = true;
                }
                else if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE)
                {
                    GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_awayTeamLineUp = true;
                }
                else
                {
                    GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager.m_awayTeamLineUp = true;
                }

                // The pitcher row shows the stored rotation value 1-based, so an m_awayPitcherRot
                // of 0 appears as 1.
                RotNum = Manager.m_awayPitcherRot + 1;
                break;
            case INNING_TYPE.eIT_BOTTOM:

				if (LeagueManager.LeagueInfo.IsAllStarGame() && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
				{
					if (Singlton<AllStarManager>.I.bALHome)
					{
						m_AttackLineUpTeamName.text = BCommonStringTBL.GetStringG(1008010);
						m_AttackLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_AL", false) as Texture;
					}
					else
					{
						m_AttackLineUpTeamName.text = BCommonStringTBL.GetStringG(1008011);
						m_AttackLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_NL", false) as Texture;
					}
				}
				else
				{
					m_AttackLineUpTeamName.text = TeamIDTBL.GetFullName(Manager.m_homeTeamUID);
					string szImgPath = TeamIDTBL.GetIcon(Manager.m_homeTeamUID, TEAM_ICON.SIZE_256x256);
					m_AttackLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/" + szImgPath, false) as Texture;
				}

                if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
                {
                    GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_homeTeamLineUp = true;
                }
                else if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE)
                {
                    GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_homeTeamLineUp = true;
                }
                else
                {
                    GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager.m_homeTeamLineUp = true;
                }

                RotNum = Manager.m_homePitcherRot + 1;
                break;
        }

        // Row i shows order number i + 1, then name, position text, grade sprite and a record
        // line. Each row needs children named Index, Name, Position, Grade and Record; otherwise
        // Find returns null and the access throws.
        for (BATTER_LINEUP i = BATTER_LINEUP.eBL_NUM_1; (int)i < 9; i++)
        {
            Player = Manager.GetAIPlayerManager().m_AttackTeam.GetBatter(i);
            AttackLineUpList[(int)i].transform.Find("Index").GetComponent<UILabel>().text = ((int)i + 1).ToString();
            AttackLineUpList[(int)i].transform.Find("Name").GetComponent<UILabel>().text = Player.GetCardBaseInfo().GetName();
            AttackLineUpList[(int)i].transform.Find("Position").GetComponent<UILabel>().text = Utility.GetDefPositionString((BPLAYER_DEF_POSITION)Player.m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition());
            AttackLineUpList[(int)i].transform.Find("Grade").GetComponent<UISprite>().spriteName = IconConverter.GetKindImage(Player.GetCardBaseInfo().GetKind(), Player.GetCardBaseInfo().IsSeCard());
            // A pitcher in the batting order shows a fixed average, because {0:F3} formats the
            // integer 0 as 0.000. Other batters use GetRecordAVG(true).
            if (Player.GetCardBaseInfo().IsPitcher())
            {
                AttackLineUpList[(int)i].transform.Find("Record").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1012060) + " " + string.Format("{0:F3}", 0);
            }
            else
            {
                AttackLineUpList[(int)i].transform.Find("Record").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1012060) + " " + Player.m_AIPlayerData.GetRecordAVG(true);
            }
        }

        // Row 9 always holds the attacking team's current pitcher. It shows the rotation number in
        // place of an order number, a different string-table caption and GetRecordAVG(false) as
        // its record.
        Player = Manager.GetAIPlayerManager().m_AttackTeam.GetPitcher();
        AttackLineUpList[9].transform.Find("Index").GetComponent<UILabel>().text = RotNum.ToString();
        AttackLineUpList[9].transform.Find("Name").GetComponent<UILabel>().text = Player.GetCardBaseInfo().GetName();
        AttackLineUpList[9].transform.Find("Position").GetComponent<UILabel>().text = Utility.GetDefPositionString((BPLAYER_DEF_POSITION)Player.m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition());
        AttackLineUpList[9].transform.Find("Grade").GetComponent<UISprite>().spriteName = IconConverter.GetKindImage(Player.GetCardBaseInfo().GetKind(), Player.GetCardBaseInfo().IsSeCard());
        AttackLineUpList[9].transform.Find("Record").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1015036) + " " + Player.m_AIPlayerData.GetRecordAVG(false);

        // Focuses the first row at once, which shows the large card and advances m_LineUp.
        SetFocusLineUp();
    }
    /// <summary>
    /// Shows the large card for a player and moves the point marker to row idx. All markers are
    /// cleared first so only one stays visible, and idx must be below eBPDP_BEST_MAX.
    /// </summary>
    public void SetCurLineUpCard(int idx, PlayerCard card)
    {
        m_CurPlayerCard.gameObject.SetActive(true);
        m_CurPlayerCard.DisplayPlayerCard(card, PLAYERCARD_L_BACKTYPE.POSITION);
        for (int i = 0; i < ((int)BPLAYER_DEF_POSITION.eBPDP_BEST_MAX); i++)
        {
            AttackLineUpList[i].transform.Find("point").gameObject.SetActive(false);
        }

        AttackLineUpList[idx].transform.Find("point").gameObject.SetActive(true);
    }


    /// <summary>
    /// Focuses the player at m_LineUp, then increments the cursor and returns its new value. With
    /// eBPDP_BEST_MAX as 10, cursor values from eBL_NUM_1 through 8 pick batters in the loop and 9
    /// picks the pitcher. At 10 nothing matches, so no card changes and the cursor becomes 11,
    /// after which every call returns 11 unchanged.
    /// </summary>
    public int SetFocusLineUp()
    {
        // Once the cursor reaches eBPDP_BEST_MAX + 1 it stays there, so callers can compare the
        // return value with it to detect the end.
        if (m_LineUp == ((int)BPLAYER_DEF_POSITION.eBPDP_BEST_MAX + 1))
        {
            return m_LineUp;
        }

        AIPlayer Player = null;
        HDLSceneManager Manager = (HDLSceneManager)GlobalData.GetGameManager();
        // The last row index, eBPDP_BEST_MAX - 1, is the pitcher, matching the row SetAttackLineUp
        // fills at index 9.
        if (m_LineUp == ((int)BPLAYER_DEF_POSITION.eBPDP_BEST_MAX - 1))
        {
            Player = Manager.GetAIPlayerManager().m_AttackTeam.GetPitcher();
        }

        for (int j = (int)BATTER_LINEUP.eBL_NUM_1; j < ((int)BPLAYER_DEF_POSITION.eBPDP_BEST_MAX - 1); j++)
        {
            if (m_LineUp == j)
            {
                Player = Manager.GetAIPlayerManager().m_AttackTeam.GetBatter((BATTER_LINEUP)j);
                break;
            }
        }

        // Player stays null when the cursor is past the pitcher row, so that call only advances
        // the cursor.
        if (Player != null)
        {
            SetCurLineUpCard(m_LineUp, Player.m_AIPlayerData.GetPlayerCardInfo());
        }

        m_LineUp++;
        return m_LineUp;
    }



    //!! ==========================================================
}
