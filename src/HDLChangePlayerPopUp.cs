/*
 * Runs an in-game substitution popup that swaps the current pitcher, a fielder, or a runner/hitter
 * for a bench player whose GAMES record for today is zero. OnEnter picks a view from the scene's
 * play type (and, when only watching, from which side the user's team is on), and SetPitcher,
 * SetFielder or SetBatter fill the card slots and set m_eType. Three click handlers keep one
 * locked card per row and mirror the picks into two large card displays; the bench and defensive
 * handlers enable the change button once both displays are active. ChangeOkBtn reads the locked
 * cards and dispatches on m_eType to ChangePitcher, ChangeFielder or ChangeBatter, which find the
 * matching AIPlayer objects and pass them to the scene manager.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// 투수, 야수 교대
/// </summary>
class HDLChangePlayerPopUp : MonoBehaviour
{
    /// <summary>
    /// Parent objects for the pitcher/fielder side and the batter side; OnEnter activates one and
    /// hides the other depending on the side the user controls.
    /// </summary>
    GameObject m_DefenceGroup;
    GameObject m_AttackGroup;
    /// <summary>
    /// Small card for the pitcher returned by GetPitcher(); SetPitcher refills it each time that
    /// view is built.
    /// </summary>
    PlayerCardDisPlay_s m_PitcherCard;

    /// <summary>
    /// Eight defensive slots: SetFielder puts roles with values 2–8 in indexes 0–6 and the catcher
    /// in index 7.
    /// </summary>
    PlayerCardBtn_s[] m_DefenceBatterCard;
    /// <summary>
    /// Four runner/hitter slots whose indexes match the base runner manager's slots 0–3, which
    /// ChangeBatter relies on to derive the role.
    /// </summary>
    PlayerCardBtn_s[] m_BatterCard;
    GameObject m_DefenceBatterGroup;
    GameObject m_DefencePitcherGroup;
    /// <summary>
    /// Lays out m_ChangeCard; setting repositionNow after cards are shown or hidden closes the gaps
    /// left by hidden slots.
    /// </summary>
    UIGrid m_SubCardGrid;

    /// <summary>
    /// Card1 shows the player to be replaced (or the current pitcher), Card2 the chosen bench
    /// player; the change button is enabled only when a handler finds both active.
    /// </summary>
    PlayerCardDisplay m_CurrentSelectCard1;
    PlayerCardDisplay m_CurrentSelectCard2;
    GameObject m_PositionWarning;

    /// <summary>
    /// Selects which branch ChangeOkBtn runs; set only by SetBatter, SetFielder and SetPitcher.
    /// </summary>
    CHANGEPLAYERTYPE m_eType;
    
    UIToggle m_PitcherToggle;
    UIToggle m_FielderToggle;
    UILabel Title;

    UIButton m_CloseBtn;

    /// <summary>
    /// Set by SetForcedChange and cleared by OnEnter; while set, OnClose and CloseBtn refuse to
    /// close until the defending team's PitcherChangeCheck returns true.
    /// </summary>
    bool m_bForcedChange; // You must need change to continue.

    /// <summary>
    /// Highlight children named "Sprite"; each array lines up index for index with m_BatterCard,
    /// m_ChangeCard and m_DefenceBatterCard.
    /// </summary>
    UISprite[] m_BatterSlectSprite = new UISprite[4];
    /// <summary>
    /// Caption under each bench slot; SetPitcher writes one by bullpen slot, the batter and fielder
    /// views a single shared caption.
    /// </summary>
    UILabel[] m_Position = new UILabel[6];
    /// <summary>
    /// Six bench slots filled densely from index 0 with eligible substitutes; the Lock state marks
    /// the one chosen.
    /// </summary>
    PlayerCardBtn_s[] m_ChangeCard = new PlayerCardBtn_s[6];
    UISprite[] m_SelectSprite = new UISprite[6];
    UIButton m_ChangeButton;
    UISprite[] m_DefenceBatterCardSelectSprite = new UISprite[8];

    public HDLChangePlayerPopUp()
    {

    }

    /// <summary>
    /// Caches every widget by scene name and wires the card and toggle callbacks. GameObject.Find
    /// returns only active objects, so this must run while the popup hierarchy is active, which is
    /// why the popup deactivates itself only as the last step.
    /// </summary>
    public void Awake()
    {
        m_DefenceBatterGroup = GameObject.Find("DefenceBatterCard");
        m_DefencePitcherGroup = GameObject.Find("PitcherCurrentCardGroup");
        Title = GameObject.Find("ChangePlayerTitle").GetComponent<UILabel>();

        for (int i = 0; i < m_ChangeCard.Length; ++i)
        {
            // Scene names are 1-based ("ChangeSubCard1" for index 0) while the arrays are 0-based;
            // the same holds for the two loops below.
            m_ChangeCard[i] = GameObject.Find("ChangeSubCard" + (i + 1)).GetComponent<PlayerCardBtn_s>();
            m_ChangeCard[i].onClick = OnCardClick;
            m_SelectSprite[i] = m_ChangeCard[i].transform.FindChild("Sprite").GetComponent<UISprite>();
            m_SelectSprite[i].gameObject.SetActive(false);
            m_Position[i] = m_ChangeCard[i].transform.FindChild("CardText").GetComponent<UILabel>();
            // Default caption; each view overwrites it when it fills the slot.
            m_Position[i].text = BCommonStringTBL.GetStringG(220024u);
        }
        m_SubCardGrid = GameObject.Find("ChangePlayer_Grid").GetComponent<UIGrid>();
        
        m_DefenceBatterCard = new PlayerCardBtn_s[8];
        for (int i = 0; i < m_DefenceBatterCard.Length; ++i)
        {
            m_DefenceBatterCard[i] = GameObject.Find("DefenceBatterCard" + (i + 1)).GetComponent<PlayerCardBtn_s>();
            m_DefenceBatterCard[i].onClick = OnDefenceCardClick;
            m_DefenceBatterCardSelectSprite[i] = m_DefenceBatterCard[i].transform.FindChild("Sprite").GetComponent<UISprite>();
            m_DefenceBatterCardSelectSprite[i].gameObject.SetActive(false);
        }

        m_BatterCard = new PlayerCardBtn_s[4];
        for (int i = 0; i < m_BatterCard.Length; ++i)
        {
            m_BatterCard[i] = GameObject.Find("BatterCard" + (i + 1)).GetComponent<PlayerCardBtn_s>();
            m_BatterCard[i].onClick = OnBatterCardClick;
            m_BatterSlectSprite[i] = m_BatterCard[i].transform.FindChild("Sprite").GetComponent<UISprite>();
            m_BatterSlectSprite[i].gameObject.SetActive(false);
        }

        m_ChangeButton = GameObject.Find("ChangePlayerButton").GetComponent<UIButton>();

        m_CloseBtn = GameObject.Find("ChangePlayerCloseButton").GetComponent<UIButton>();

        GameObject.Find("fielderToggle").GetComponent<UIButton>().ClickDelegate = new ClickDelegate( OnFielder );
        GameObject.Find("PitcherToggle").GetComponent<UIButton>().ClickDelegate = new ClickDelegate( OnPitcher );
        m_PitcherToggle = GameObject.Find("PitcherToggle").GetComponent<UIToggle>();
        m_FielderToggle = GameObject.Find("fielderToggle").GetComponent<UIToggle>();

        m_PositionWarning = GameObject.Find("ChangePlayerButton").transform.Find("warning").gameObject;
        m_PositionWarning.SetActive( false );

        m_DefenceGroup = GameObject.Find("ChangeCard_PitcherGroup");
        m_AttackGroup = GameObject.Find("ChangeCard_BatterGroup");

        // The two large displays and the small pitcher card are created once here and reused by
        // every view.
        m_CurrentSelectCard1 = ICreate.Create<PlayerCardDisplay>("PlayerLCard1", "UI/MLB/TeamManagement/PlayerCard_L");
        m_CurrentSelectCard2 = ICreate.Create<PlayerCardDisplay>("PlayerLCard2", "UI/MLB/TeamManagement/PlayerCard_L");
        m_PitcherCard = ICreate.Create<PlayerCardDisPlay_s>("PitcherCurrentCard", "UI/MLB/TeamManagement/PlayerCard_s");
        m_PitcherCard.Initialize();

        // The change button starts disabled; only OnDefenceCardClick and OnCardClick turn it on.
        changeButton();
        
        gameObject.SetActive( false );
    }

    /// <summary>
    /// Stops the user from closing the popup or switching to the fielder view until the pitcher is
    /// changed. OnEnter resets all three settings, so this has to be called after OnEnter, not
    /// before, to take effect.
    /// </summary>
    public void SetForcedChange()
    {
        m_bForcedChange = true;
        m_CloseBtn.isEnabled = false;
        m_FielderToggle.isEnabled = false;
    }

    /// <summary>
    /// Shows the popup and builds the view for the side the user controls: the defending side gets
    /// SetPitcher, the attacking side SetBatter.
    /// </summary>
    public void OnEnter()
    {
        this.gameObject.SetActive(true);
        CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_BGM_CHANGE );


        HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();


        // The pitcher toggle is forced on so it matches the pitcher list built by SetPitcher.
        if (gameManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
        {
             m_PitcherToggle.value = true;
             m_DefenceGroup.SetActive(true);
             m_AttackGroup.SetActive(false);
             SetPitcher();
             Title.text = BCommonStringTBL.GetStringG(1019077);
        }
        if (gameManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            m_DefenceGroup.SetActive(false);
            m_AttackGroup.SetActive(true);
            SetBatter();
            Title.text = BCommonStringTBL.GetStringG(1019076);
        }
        // When only watching, the side is chosen by comparing the user's team ID with the
        // attacking and defending team IDs.
        if (gameManager.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS)
        {
            int userID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
            HDLSceneManager gm = (HDLSceneManager)GlobalData.GetGameManager();

            if (userID == gm.GetAIPlayerManager().m_AttackTeam.GetTeamID())
            {
                m_DefenceGroup.SetActive(false);
                m_AttackGroup.SetActive(true);
                SetBatter();
                Title.text = BCommonStringTBL.GetStringG(1019076);
            }
            else if (userID == gm.GetAIPlayerManager().m_DefenseTeam.GetTeamID())
            {
                m_PitcherToggle.value = true;
                m_DefenceGroup.SetActive(true);
                m_AttackGroup.SetActive(false);
                SetPitcher();
                Title.text = BCommonStringTBL.GetStringG(1019077);
            }
            else
            {
                // All-star case in game mode 1, e.g. the AL is home (bALHome) and the user's team
                // is NL, so teamTypeByAllStarRelay becomes eTM_AWAY; if the attacking team is
                // m_TeamManager[eTM_AWAY] the batter view is built, otherwise the pitcher view.
                if (LeagueManager.LeagueInfo.IsAllStarGame() && GlobalData.g_eGameMode == 1)
                {
                    // 올스타게임에서 오늘 릴레이한 팀의 공수 임시 처리.
                    TEAM_TYPE teamTypeByAllStarRelay = TEAM_TYPE.eTM_HOME;

                    if (Singlton<AllStarManager>.I.bALHome)
                    {
                        if (Utility.GetLeague(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID) == TEAM_LEAGUE.NL)
                            teamTypeByAllStarRelay = TEAM_TYPE.eTM_AWAY;
                    }
                    else
                    {
                        if (Utility.GetLeague(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID) == TEAM_LEAGUE.AL)
                            teamTypeByAllStarRelay = TEAM_TYPE.eTM_AWAY;
                    }

                    if(gm.GetAIPlayerManager().m_AttackTeam == gm.GetAIPlayerManager().m_TeamManager[(int)teamTypeByAllStarRelay])
                    {
                        m_DefenceGroup.SetActive(false);
                        m_AttackGroup.SetActive(true);
                        SetBatter();
                        Title.text = BCommonStringTBL.GetStringG(1019076);
                    }
                    else
                    {
                        m_PitcherToggle.value = true;
                        m_DefenceGroup.SetActive(true);
                        m_AttackGroup.SetActive(false);
                        SetPitcher();
                        Title.text = BCommonStringTBL.GetStringG(1019077);
                    }
                }


                Debug.LogError("ERROR");
            }
        }
        // Runs on every entry, undoing any earlier SetForcedChange.
        m_CloseBtn.isEnabled = true;
        m_FielderToggle.isEnabled = true;
        m_bForcedChange = false;
        // SetPitcher and SetFielder clear these bench highlights themselves but SetBatter does
        // not, so this loop covers the batter view.
        for(int i=0;i < m_SelectSprite.Length;i++)
        {
            m_SelectSprite[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Clears only the runner highlights before hiding; card states are reset by SetBatter and the
    /// Hide helpers the next time a view is built.
    /// </summary>
    public void OnExit()
    {
        for(int i=0;i<m_BatterSlectSprite.Length;++i)
        {
            m_BatterSlectSprite[i].gameObject.SetActive(false);
        }
        this.gameObject.SetActive(false);
    }


    /// <summary>
    /// Toggle callbacks wired in Awake; each rebuilds the whole view for that side.
    /// </summary>
    void OnFielder()
    {
        SetFielder();
    }

    void OnPitcher()
    {
        SetPitcher();
    }

    /// <summary>
    /// Finds the bench card in Lock state and, for fielder and batter, the locked card in the
    /// matching row, calls the change method and returns. With no locked bench card, or no locked
    /// row card, nothing happens. The click handlers leave at most one card locked per row, so the
    /// first match is the selection.
    /// </summary>
    public void ChangeOkBtn()
    {
        HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();

        if (m_eType == CHANGEPLAYERTYPE.PITCHER)
        {
            for (int i = 0; i < m_ChangeCard.Length; ++i)
            {
                if (m_ChangeCard[i].IsState(CardBtn_State.Lock))
                {
                    ChangePitcher(m_ChangeCard[i].m_card.m_PlayerCard);
                    // Mission progress is counted only in game mode 1, as in the other change
                    // paths.
                    if (GlobalData.g_eGameMode == 1)
                        GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_CHANGED_PITCHER, 1);

                    CommonSoundManager.StopBGM();
                    GlobalData.GetLevelManager().ReportLogFile("HDLChangePlayerPopUp ChangeOkBtn() PITCHER : MYTEAM");

                    // Set log
                    gameManager.GetAIPlayerManager().Log_ChangePitcher();

                    return;
                }
            }            
        }
        else if (m_eType == CHANGEPLAYERTYPE.FIELDER)
        {
            for (int i = 0; i < m_ChangeCard.Length; ++i)
            {
                if (m_ChangeCard[i].IsState(CardBtn_State.Lock))
                {
                    for (int j = 0; j < m_DefenceBatterCard.Length; ++j)
                    {
                        if (m_DefenceBatterCard[j].IsState(CardBtn_State.Lock))
                        {
                            ChangeFielder(m_DefenceBatterCard[j].m_card.m_PlayerCard, m_ChangeCard[i].m_card.m_PlayerCard);

                            CommonSoundManager.StopBGM();
                            GlobalData.GetLevelManager().ReportLogFile("HDLChangePlayerPopUp ChangeOkBtn() FIELDER : MYTEAM");

                            // Set log
                            gameManager.GetAIPlayerManager().Log_ChangePitcher();

                            return;
                        }
                    }
                }
            }
        }
        else if (m_eType == CHANGEPLAYERTYPE.BATTER)
        {
            for (int i = 0; i < m_ChangeCard.Length; ++i)
            {
                if (m_ChangeCard[i].IsState(CardBtn_State.Lock))
                {
                    for (int j = 0; j < m_BatterCard.Length; ++j)
                    {
                        if (m_BatterCard[j].IsState(CardBtn_State.Lock))
                        {
                            ChangeBatter(m_BatterCard[j].m_card.m_PlayerCard, m_ChangeCard[i].m_card.m_PlayerCard);

                            CommonSoundManager.StopBGM();
                            GlobalData.GetLevelManager().ReportLogFile("HDLChangePlayerPopUp ChangeOkBtn() BATTER : MYTEAM");

                            // Set log
                            gameManager.GetAIPlayerManager().Log_ChangeBatter();

                            return;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Puts bench batter card2 in place of the runner or hitter holding card. The pause is lifted
    /// and the popup closed first, so the early return below leaves play running with the popup
    /// closed. The runner manager slot where card is found sets the role: slot i gives
    /// eAAPR_1ST_RUNNER + i, e.g. slot 2 gives eAAPR_1ST_RUNNER + 2; with no match the role stays
    /// eAAPR_1ST_RUNNER.
    /// </summary>
    private void ChangeBatter( PlayerCard card, PlayerCard card2 )
    {
        HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();

        gameManager.m_pause = false;
        OnExit();

        AIPlayer player = null;
        AIATK_PLAYER_ROLE role = AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER;
        for( int i = 0; i < 4; ++i )
        {
            player = gameManager.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer( i );

            if( player == null )
                continue;

            if (player.m_AIPlayerData.GetPlayerCardInfo() == card )
            {
                role = (AIATK_PLAYER_ROLE)( (int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER + i );

                // 투수가 대주자되는 경우 경고창 생성
                if (player.m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition() == 1)
                {
                    // Looks through the attacking team's six bullpen slots for a pitcher with zero
                    // games today; if there is none, the substitution is refused with a message.
                    bool existSubPitcher = false;
                    for (int k = 0; k < 6; k++)
                    {
                        // player is reused in this inner loop; the outer loop breaks right after,
                        // and player is reset before the bench search.
                        player = gameManager.GetAIPlayerManager().m_AttackTeam.GetSubPitcher(k);
                        if(player != null && player.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0)
                        {
                            existSubPitcher = true;
                            break;
                        }
                    }
                    if (!existSubPitcher)
                    {
                        GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), 
                            BCommonStringTBL.GetStringG(1019125u), false));
                        return;
                    }
                }
                break;
            }
        }

        // Cleared so the bench search below starts fresh when looking for card2.
        player = null;
        // The bench holds 5 batters for an AL team and 6 otherwise. Here, as in SetBatter, the
        // size is read from the defending team being NL.
        int maxSubBatters = 5;
        if (gameManager.GetAIPlayerManager().m_DefenseTeam.GetSimulationTeamData().m_eLeague == TEAM_LEAGUE.NL)
            maxSubBatters = 6;

        for (int i = 0; i < maxSubBatters; ++i)
        {
            player = gameManager.GetAIPlayerManager().m_AttackTeam.GetSubBatter(i);

            if( player == null )
                continue;

            if (player.m_AIPlayerData.GetPlayerCardInfo() == card2)
                break;
        }

        OnExit();

        // Progress counts only when the scene manager accepts the change and card has a positive
        // unique ID; the hitter role counts as a batter change, every other role as a runner
        // change.
        if (gameManager.OnAttackPlayerChange(role, player) == true && card.GetUniqueID() > 0)
        {
            if (role == AIATK_PLAYER_ROLE.eAAPR_HITTER) 
            {
                if ( GlobalData.g_eGameMode == 1 )
                    GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_CHANGED_BATTER, 1);
            }
            else if ( GlobalData.g_eGameMode == 1 )
                GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_CHANGED_RUNNER, 1);
        }
    }

    /// <summary>
    /// Swaps the defender holding card for the defending team's bench player card2. On success only
    /// a confirmation is shown, and the pause and popup are left as they are; on failure an error
    /// is shown, the pause lifted and the popup closed.
    /// </summary>
    private void ChangeFielder( PlayerCard card, PlayerCard card2 )
    {
        HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();

        AIPlayer player = null;
        // Walks role values from eADPR_CATCHER up to 8, skipping the pitcher, until the defender
        // holding card is found.
        for (AIDEF_PLAYER_ROLE2 role = AIDEF_PLAYER_ROLE2.eADPR_CATCHER; (int)role < 9; ++role )
        {
            if( role == AIDEF_PLAYER_ROLE2.eADPR_PITCHER)
                continue;

            player = gameManager.GetAIPlayerManager().m_DefenseTeam.GetDefensePlayer( role );

            if( player == null )
                continue;

            if (player.m_AIPlayerData.GetPlayerCardInfo() == card )
                break;
        }

        AIPlayer subPlayer = null;
        int maxSubBatters = 5;
        if (gameManager.GetAIPlayerManager().m_DefenseTeam.GetSimulationTeamData().m_eLeague == TEAM_LEAGUE.NL)
            maxSubBatters = 6;

        for (int i = 0; i < maxSubBatters; ++i)
        {
            subPlayer = gameManager.GetAIPlayerManager().m_DefenseTeam.GetSubBatter(i);

            if (subPlayer == null)
                continue;

            if (subPlayer.m_AIPlayerData.GetPlayerCardInfo() == card2)
                break;
        }


        // A result of 1 means success; any other byte takes the error branch.
        byte result = gameManager.OnDefenceChangeComplateButton( player, subPlayer );
        if ( result == 1) // 성공
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), 
                BCommonStringTBL.GetStringG(220409u), false));
        }
        else // 에러
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), 
                BCommonStringTBL.GetStringG(1019232u), false));

            gameManager.m_pause = false;
            OnExit();
        }
    }

    /// <summary>
    /// Lifts the pause and closes the popup, then finds which of the defending team's six bullpen
    /// slots holds card and hands that player to OnPitcherChangeComplateButton. SetPitcher then
    /// rebuilds the pitcher view from the updated team. If no slot matches, no change is requested.
    /// </summary>
    private void ChangePitcher( PlayerCard card )
    {
        HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();

        gameManager.m_pause = false;
        OnExit();

        AIPlayer player = null;
        for( int i = 0; i < 6; ++i )
        {
            player = gameManager.GetAIPlayerManager().m_DefenseTeam.GetSubPitcher( i );

            if( player == null )
                continue;

            if (player.m_AIPlayerData.GetPlayerCardInfo() == card)
            {
                gameManager.OnPitcherChangeComplateButton( player );
                SetPitcher();
                break;
            }
        }
    }

    /// <summary>
    /// Builds the batter view: clears all bench slots and both large displays, fills runner slots
    /// from the base runner manager, lists eligible bench batters, then preselects runner slot 3.
    /// </summary>
    private void SetBatter()
    {
        m_eType = CHANGEPLAYERTYPE.BATTER;

        AIPlayer player = null;

        for( int i = 0; i < m_ChangeCard.Length; ++i )
        {
            m_ChangeCard[i].SetState( CardBtn_State.NORMAL );
            m_ChangeCard[i].SetActive(false);
        }
        m_CurrentSelectCard1.SetActive(false);
        m_CurrentSelectCard2.SetActive(false);
        for (int i = 0; i < 4; ++i )
            m_BatterCard[i].SetActive( false );

        HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();

        // Runner cards keep the runner manager's slot index (slot i goes to m_BatterCard[i]) so
        // ChangeBatter's index-to-role mapping matches; empty slots stay hidden.
        for( int i = 0; i < 4; ++i )
        {
           player = gameManager.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer( i );

           if( player == null )
               continue;

           // The third DisplayPlayerCard argument is true when the attacking team is in the AL.
           m_BatterCard[i].m_card.DisplayPlayerCard( player.m_AIPlayerData.GetPlayerCardInfo(), true, gameManager.GetAIPlayerManager().m_AttackTeam.GetSimulationTeamData().m_eLeague == TEAM_LEAGUE.AL ? true : false, true );
           m_BatterCard[i].SetActive( true );
           m_BatterCard[i].SetState( CardBtn_State.NORMAL );
        }

        int cardCount = 0;

        int maxSubBatters = 5;
        if( gameManager.GetAIPlayerManager().m_DefenseTeam.GetSimulationTeamData().m_eLeague == TEAM_LEAGUE.NL )
            maxSubBatters = 6;

        for( int i = 0; i < maxSubBatters; ++i )
        {
            player = gameManager.GetAIPlayerManager().m_AttackTeam.GetSubBatter( i );

            if( player == null )
                continue;

            // Only bench players with zero games today are listed, packed from slot 0 by
            // cardCount; e.g. if bench slots 1 and 3 qualify they land in m_ChangeCard[0] and
            // m_ChangeCard[1].
            if (player.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0)
            {
                m_ChangeCard[cardCount].m_card.DisplayPlayerCard(player.m_AIPlayerData.GetPlayerCardInfo(), true, gameManager.GetAIPlayerManager().m_AttackTeam.GetSimulationTeamData().m_eLeague == TEAM_LEAGUE.AL ? true : false, true);
                m_ChangeCard[cardCount].SetActive(true);
                m_Position[cardCount].text = BCommonStringTBL.GetStringG(220024u);
                cardCount++;
            }
        }

        m_SubCardGrid.repositionNow = true;
        // Preselects runner slot 3 through the user's click handler; the change button stays off
        // until a bench card is clicked.
        OnBatterCardClick(m_BatterCard[3]);
    }
    public void OnClose()
    {
        HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();

        // In forced mode, closing is refused with a message until the defending team's
        // PitcherChangeCheck returns true; otherwise the main popup is shown and this one closed.
        if( m_bForcedChange == true && gameManager.GetAIPlayerManager().m_DefenseTeam.PitcherChangeCheck() == false )
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), 
                BCommonStringTBL.GetStringG(1000022u), false));
            return;
        }
        gameManager.m_MainUI.ShowPopUp( HDL_POPUP.MAIN );
        OnExit();
    }

    /// <summary>
    /// Same checks and result as OnClose.
    /// </summary>
    public void CloseBtn()
    {
        HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();

        if( m_bForcedChange == true && gameManager.GetAIPlayerManager().m_DefenseTeam.PitcherChangeCheck() == false )
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), 
                BCommonStringTBL.GetStringG(1000022u), false));
            return;
        }
        gameManager.m_MainUI.ShowPopUp( HDL_POPUP.MAIN );
        OnExit();
    }

    #region 투수선택

    /// <summary>
    /// Builds the fielder view: hides the pitcher side, fills the defensive slots, lists eligible
    /// bench players from the defending team and preselects the first defender.
    /// </summary>
    private void SetFielder()
    {
        HIdePitcher();
        m_DefenceBatterGroup.SetActive(true);
        for (int i = 0; i < m_DefenceBatterCardSelectSprite.Length; ++i)
        {
            m_DefenceBatterCardSelectSprite[i].gameObject.SetActive(false);
        }

        // 포지션 변경
        m_eType = CHANGEPLAYERTYPE.FIELDER;

       AIPlayer player = null;
        HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();

        // Roles with values 2 to 8 fill slots 0 to 6 (role = 2 + i); the catcher is placed
        // separately in slot 7.
        for (int i = 0; i < 7; ++i )
        {
            player = gameManager.GetAIPlayerManager().m_DefenseTeam.GetDefensePlayer((AIDEF_PLAYER_ROLE2)( 2 + i )); 

            if( player == null )
                continue;

            m_DefenceBatterCard[i].m_card.DisplayPlayerCard( player.m_AIPlayerData.GetPlayerCardInfo(), true, gameManager.GetAIPlayerManager().m_AttackTeam.GetSimulationTeamData().m_eLeague == TEAM_LEAGUE.AL ? true : false, true );
            m_DefenceBatterCard[i].SetActive( true );
            m_DefenceBatterCard[i].SetState( CardBtn_State.NORMAL );
        }

        player = gameManager.GetAIPlayerManager().m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
        if (player != null)
        {
            m_DefenceBatterCard[7].m_card.DisplayPlayerCard(player.m_AIPlayerData.GetPlayerCardInfo(), true, gameManager.GetAIPlayerManager().m_AttackTeam.GetSimulationTeamData().m_eLeague == TEAM_LEAGUE.AL ? true : false, true);
            m_DefenceBatterCard[7].SetActive(true);
            m_DefenceBatterCard[7].SetState(CardBtn_State.NORMAL);
        }

        int cardCount = 0;

        // Bench size follows the same NL rule as in SetBatter, but here it is the defending team's
        // bench that is listed.
        int maxSubBatters = 5;
        if (gameManager.GetAIPlayerManager().m_DefenseTeam.GetSimulationTeamData().m_eLeague == TEAM_LEAGUE.NL)
            maxSubBatters = 6;

        for( int i = 0; i < maxSubBatters; ++i )
        {
            player = gameManager.GetAIPlayerManager().m_DefenseTeam.GetSubBatter( i );

            if( player == null )
                continue;

            if (player.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0)
            {
                m_ChangeCard[cardCount].m_card.DisplayPlayerCard(player.m_AIPlayerData.GetPlayerCardInfo(), true, gameManager.GetAIPlayerManager().m_AttackTeam.GetSimulationTeamData().m_eLeague == TEAM_LEAGUE.AL ? true : false, true);
                m_ChangeCard[cardCount].SetActive(true);
                m_Position[cardCount].text = BCommonStringTBL.GetStringG(220024u);
                cardCount++;
            }
        }

        m_SubCardGrid.repositionNow = true;
        // Preselecting the first defender fills Card1; changeButton below keeps the button off
        // until a bench card is clicked.
        OnDefenceCardClick( m_DefenceBatterCard[0] );
        for ( int i = 0; i < m_SelectSprite.Length; ++i )
        {
            m_SelectSprite[i].gameObject.SetActive(false);
        }

        changeButton();
    }

    /// <summary>
    /// Hides the defensive slots and Card2 and resets the bench slots. Card1 is left alone because
    /// SetPitcher, which calls this, refills it with the current pitcher.
    /// </summary>
    private void HideFielder()
    {
        for( int i = 0; i < m_DefenceBatterCard.Length; ++i )
            m_DefenceBatterCard[i].gameObject.SetActive( false );

        for (int i = 0; i < m_ChangeCard.Length; ++i)
        {
            m_ChangeCard[i].SetState(CardBtn_State.NORMAL);
            m_ChangeCard[i].SetActive(false);
        }
        m_CurrentSelectCard2.SetActive( false);
        m_DefenceBatterGroup.SetActive( false );
    }

    /// <summary>
    /// Counterpart used when leaving for the fielder view; hides both large displays, and
    /// SetFielder's preselection then refills Card1.
    /// </summary>
    private void HIdePitcher()
    {
        m_DefencePitcherGroup.SetActive( false );
        m_PitcherCard.gameObject.SetActive( false );
        for (int i = 0; i < m_ChangeCard.Length; ++i)
        {
            m_ChangeCard[i].SetState(CardBtn_State.NORMAL);
            m_ChangeCard[i].SetActive(false);
        }
        m_CurrentSelectCard1.SetActive(false);
        m_CurrentSelectCard2.SetActive(false);
    }

    /// <summary>
    /// Builds the pitcher view: hides the fielder side, shows the current pitcher on the small card
    /// and in Card1, and lists bullpen pitchers with zero games today.
    /// </summary>
    private void SetPitcher()
    {
        HideFielder();
        m_DefencePitcherGroup.SetActive(true);
        m_eType = CHANGEPLAYERTYPE.PITCHER;

        HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();
        AIPlayer player = gameManager.GetAIPlayerManager().GetPitcher();


        m_PitcherCard.DisplayPlayerCard(player.m_AIPlayerData.GetPlayerCardInfo(), true, gameManager.GetAIPlayerManager().m_AttackTeam.GetSimulationTeamData().m_eLeague == TEAM_LEAGUE.AL ? true : false, true);
        m_PitcherCard.gameObject.SetActive(true);

        int cardCount = 0;
        AIPlayer subPlayer = null;
        // Captions come from the bullpen slot index i, not from cardCount: slots 0–2 share one
        // caption and slots 3, 4 and 5 each get their own, so a packed card keeps the caption of
        // the slot it came from.
        for( int i = 0; i < 6; ++i )
        {
            subPlayer = gameManager.GetAIPlayerManager().m_DefenseTeam.GetSubPitcher( i );

            if( subPlayer == null )
                continue;
            if (subPlayer.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0)
            {
                // Bullpen cards pass true for the third argument whatever the attacking team's
                // league.
                m_ChangeCard[cardCount].m_card.DisplayPlayerCard(subPlayer.m_AIPlayerData.GetPlayerCardInfo(), true, true, true);
                m_ChangeCard[cardCount].SetActive(true);
                if (i < 3)
                {
                    m_Position[cardCount].text = BCommonStringTBL.GetStringG(220023u);
                }
                else if (i == 3)
                {
                    m_Position[cardCount].text = BCommonStringTBL.GetStringG(1015101u);
                }
                else if (i == 4)
                {
                    m_Position[cardCount].text = BCommonStringTBL.GetStringG(1015102u);
                }
                else if (i == 5)
                {
                    m_Position[cardCount].text = BCommonStringTBL.GetStringG(1015103u);
                }
                cardCount++;
            }
        }


        // Card1 shows the current pitcher with the PITCH back, so picking one bench pitcher is
        // enough for OnCardClick to enable the change button.
        m_CurrentSelectCard1.SetActive(true);
        m_CurrentSelectCard1.DisplayPlayerCard(player.m_AIPlayerData.GetPlayerCardInfo(), PLAYERCARD_L_BACKTYPE.PITCH);
        m_CurrentSelectCard1.ToggleTrun();
        m_CurrentSelectCard1.SetTurnLock(false);
        m_SubCardGrid.repositionNow = true;

        for( int i = 0; i < m_SelectSprite.Length; ++i )
        {
            m_SelectSprite[i].gameObject.SetActive( false );
        }

        changeButton();
    }

    #endregion

    /// <summary>
    /// Single-select for the runner row: any locked card is unlocked and the button disabled, and
    /// clicking the card already selected only deselects it and hides Card1. Otherwise a NORMAL
    /// card is locked, highlighted and shown in Card1 with the POSITION back. This handler never
    /// enables the button, so in batter mode it turns on when a bench card is clicked after a
    /// runner is selected.
    /// </summary>
    private void OnBatterCardClick(PlayerCardBtn_s go)
    {
        for (int i = 0; i < m_BatterCard.Length; ++i)
        {
            if (m_BatterCard[i].IsState(CardBtn_State.Lock))
            {
                m_BatterCard[i].SetState(CardBtn_State.NORMAL);
                m_BatterSlectSprite[i].gameObject.SetActive(false);
                changeButton();
                if (m_BatterCard[i] == go)  // 중복클릭하면 리턴
                {
                    m_CurrentSelectCard1.SetActive(false);
                    return;
                }
            }
        }

        if (go.IsState(CardBtn_State.NORMAL))
        {
            go.SetState(CardBtn_State.Lock);
            UISprite sprite = go.transform.FindChild("Sprite").GetComponent<UISprite>();
            sprite.gameObject.SetActive(true);
            m_CurrentSelectCard1.SetActive(true);
            m_CurrentSelectCard1.DisplayPlayerCard(go.m_card.m_PlayerCard, PLAYERCARD_L_BACKTYPE.POSITION);
            m_CurrentSelectCard1.ToggleTrun();
            m_CurrentSelectCard1.SetTurnLock(false);
        }
    }

    /// <summary>
    /// Same select and deselect pattern for the defensive row, mirrored into Card1; it enables the
    /// change button when Card2 already shows a bench player.
    /// </summary>
    private void OnDefenceCardClick(PlayerCardBtn_s go)
    {
        for (int i = 0; i < m_DefenceBatterCard.Length; ++i)
        {
            if (m_DefenceBatterCard[i].IsState(CardBtn_State.Lock))
            {
                m_DefenceBatterCard[i].SetState(CardBtn_State.NORMAL);
                m_DefenceBatterCardSelectSprite[i].gameObject.SetActive(false);
                changeButton();
                if (m_DefenceBatterCard[i] == go)  // 중복클릭하면 리턴
                {
                    m_CurrentSelectCard1.SetActive(false);
                    return;
                }
            }
        }

        if (go.IsState(CardBtn_State.NORMAL))
        {
            go.SetState(CardBtn_State.Lock);
            go.transform.FindChild("Sprite").gameObject.SetActive(true);
            m_CurrentSelectCard1.SetActive(true);
            m_CurrentSelectCard1.DisplayPlayerCard(go.m_card.m_PlayerCard, PLAYERCARD_L_BACKTYPE.POSITION);
            m_CurrentSelectCard1.ToggleTrun();
            m_CurrentSelectCard1.SetTurnLock(false);
        }

        if (m_CurrentSelectCard1.active == true &&
            m_CurrentSelectCard2.active == true)
        {
            changeButton(true);
        }
    }

    /// <summary>
    /// Same select and deselect pattern for the bench slots, mirrored into Card2. Card types 1 and
    /// 3 get the PITCH back with the turn unlocked; every other type gets the POSITION back.
    /// </summary>
    private void OnCardClick(PlayerCardBtn_s go)
    {
        for (int i = 0; i < m_ChangeCard.Length; ++i)
        {
            if (m_ChangeCard[i].IsState(CardBtn_State.Lock))
            {
                m_ChangeCard[i].SetState(CardBtn_State.NORMAL);
                m_SelectSprite[i].gameObject.SetActive(false);
                changeButton();
                if (m_ChangeCard[i] == go)  // 중복클릭하면 리턴
                {
                    m_CurrentSelectCard2.SetActive(false);
                    return;
                }
            }
        }
       
        if (go.IsState(CardBtn_State.NORMAL))
        {
            go.SetState(CardBtn_State.Lock);
            go.transform.FindChild("Sprite").gameObject.SetActive(true);
            m_CurrentSelectCard2.SetActive(true);

            if (go.m_card.m_PlayerCard.GetCardType() == 1 ||
                go.m_card.m_PlayerCard.GetCardType() == 3)
            {
                m_CurrentSelectCard2.DisplayPlayerCard(go.m_card.m_PlayerCard, PLAYERCARD_L_BACKTYPE.PITCH);
                m_CurrentSelectCard2.SetTurnLock(false);
            }
            else
            {
                m_CurrentSelectCard2.DisplayPlayerCard(go.m_card.m_PlayerCard, PLAYERCARD_L_BACKTYPE.POSITION);
            }

            m_CurrentSelectCard2.ToggleTrun();
        }

        // Both displays active means a player to replace and a substitute have both been chosen.
        if (m_CurrentSelectCard1.active == true &&
            m_CurrentSelectCard2.active == true)
        {
            changeButton(true);
        }
    }

    /// <summary>
    /// _show defaults to false, so a bare call disables the button.
    /// </summary>
    private void changeButton(bool _show = false)
    {
        if (_show)
            m_ChangeButton.isEnabled = true;
        else
            m_ChangeButton.isEnabled = false;
    }
}
