using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds all derby state for one run: both leagues' entrants, every round's records, the finalists
/// and the champion. Nothing here is static, so one instance owns one derby.
/// </summary>
public class HomeRunDerbyManager
{
    #region vars
    /// <summary>
    /// Scene object that every step uses to show popups and in-game stages; set through
    /// SetSceneManager and dereferenced without a null check.
    /// </summary>
    HomeRunDerbySceneManager sceneManager;

    /// <summary>
    /// Step restored from saved data; SetHomeRunDerby_Step_DataLoad copies it into m_Step and
    /// replays that step's UI. ClearAllData sets it back to eHS_NONE.
    /// </summary>
    public HOMERUNDERBY_STEP m_DataLoadStep;

    #region NETWORK RELATED vars
    //플레이어가 새로이 재선택할 플레이어의 후보들
    public List<PlayerCard> AL_HomeRunDerby_Nominee;
    //전체 팀의 Derby_Nominee에서 Select에서 선별된 TOP 5 또는 이하
    public List<PlayerCard> AL_HomeRunDerby_Participant = new List<PlayerCard>();

    //플레이어가 새로이 재선택할 플레이어의 후보들
    public List<PlayerCard> NL_HomeRunDerby_Nominee;
    //전체 팀의 Derby_Nominee에서 Select에서 선별된 TOP 5 또는 이하
    public List<PlayerCard> NL_HomeRunDerby_Participant = new List<PlayerCard>();

    //1,2,3라운드 공통으로 사용하게됨 Participant와 같이 매칭됨
    public bool m_LeaderIsMyTeamPlayer;
    /// <summary>
    /// Index of the user's batter in their own league's Participant list, and the key of that
    /// batter in the league's round dictionaries. It stays -1 until SelectHomerunDerby_Nominee
    /// picks it. Every lookup of the user's record and every AI skip compares against this value.
    /// </summary>
    public int m_MyParticipantIndex = -1;
    #endregion

    // __ Derby Step
    private HOMERUNDERBY_STEP m_Step;

    #region AL & NL Record
    /// <summary>
    /// Round records are keyed by index into AL_HomeRunDerby_Participant. Round 1 gets one entry
    /// per participant from Setup_1Round. Round 2 gets the round 1 runners-up from Setup_2Round.
    /// Round 3 gets the round 1 leader from Setup_2Round and the round 2 leader from Setup_3Round.
    /// </summary>
    public Dictionary<int, HomeRunDerbyRecord> AL_1stRound_Record = new Dictionary<int, HomeRunDerbyRecord>();
    public Dictionary<int, HomeRunDerbyRecord> AL_2ndRound_Record = new Dictionary<int, HomeRunDerbyRecord>();
    public Dictionary<int, HomeRunDerbyRecord> AL_3rdRound_Record = new Dictionary<int, HomeRunDerbyRecord>();

    /// <summary>
    /// Same layout as the AL dictionaries above, keyed by index into NL_HomeRunDerby_Participant.
    /// </summary>
    public Dictionary<int, HomeRunDerbyRecord> NL_1stRound_Record = new Dictionary<int, HomeRunDerbyRecord>();
    public Dictionary<int, HomeRunDerbyRecord> NL_2ndRound_Record = new Dictionary<int, HomeRunDerbyRecord>();
    public Dictionary<int, HomeRunDerbyRecord> NL_3rdRound_Record = new Dictionary<int, HomeRunDerbyRecord>();
    #endregion

    // __ 최종 라운드 시초 AILeague Player
    public int ALFinalRoundPlayerIndex = -1;    //참여 컨테스트에 대한 AL_HomeRunDerby_Participant Index
    /// <summary>
    /// Both finalist indices are -1 until SetUp_FinalRound fills them. CalculateChampion and
    /// GetFinalAIPlayerCard index the Participant lists with them directly.
    /// </summary>
    public int NLFinalRoundPlayerIndex = -1;    //참여 컨테스트에 대한 NL_HomeRunDerby_Participant Index
    /// <summary>
    /// The final records are single objects created with the instance and reset with Clear rather
    /// than replaced. A reference taken to one of them therefore stays valid across resets.
    /// </summary>
    public HomeRunDerbyRecord ALFinalRoundRecord = new HomeRunDerbyRecord();
    public HomeRunDerbyRecord NLFinalRoundRecord = new HomeRunDerbyRecord();

    // __ 결승전 진출한 리그
    public bool m_bMyPlayerOut = false;
    /// <summary>
    /// Written only by CalculateChampion; true only when the user's batter is the champion.
    /// </summary>
    public bool m_bMyPlayerWin = false;
    public TEAM_LEAGUE m_MyLeague;
    public TEAM_LEAGUE m_ChampionLeague;
    /// <summary>
    /// Holds ALFinalRoundPlayerIndex or NLFinalRoundPlayerIndex, whichever CalculateChampion
    /// picked; read against m_ChampionLeague to know which Participant list it indexes.
    /// </summary>
    public int m_ChampionIndex = -1;     //Champion Index TEAM_LEAGUE에 따라 Nominee or Participant Index
    public PlayerCard Champion;    //Champion에 대한 PlayerCard

    #region AI Simulation
    /// <summary>
    /// Simulation table, loaded lazily on the first SimulateHit call and kept afterwards.
    /// </summary>
    private BHomerunDerbyAISimulTBL hdsTBL = null;
    
    /// <summary>
    /// Counters the final-round replay advances one hit at a time through AddAIFinalHRCount and
    /// AddAIFinalOutCount; they are reset to 0 when the eHS_FINALROUND_AI step starts.
    /// </summary>
    private int AIFinalHRCount_Temp = 0;    //AI가 Final Round 때 응답하는 롤링 Kyeword HR Count
    private int AIFinalOutCount_Temp = 0;    //AI가 Final Round 때 응답하는 롤링 Kyeword Out Count
    #endregion
    #endregion

    #region SceneManager Des/Connect
    /// <summary>
    /// 데이터 초기화 단계
    /// </summary>
    public void ClearAllData()
    {
        //NetWork Cache Data
        m_DataLoadStep = HOMERUNDERBY_STEP.eHS_NONE;    //데이터 로드 단계

        // The internal step is reset along with the load step, so GetHomeRunDerbyStep reads
        // eHS_NONE after this call.
        m_Step = HOMERUNDERBY_STEP.eHS_NONE;    //홈런더비 내부 스텝

        // Nominee lists are dropped to null rather than only emptied, because HomeRunDerbyComparer
        // hands back new lists through out parameters. The Participant lists are created with the
        // object and are only cleared, so references returned earlier by GetALParticipant and
        // GetNLParticipant see the empty list.
        if (AL_HomeRunDerby_Nominee != null)
        {
            AL_HomeRunDerby_Nominee.Clear();
            AL_HomeRunDerby_Nominee = null;
        }
        AL_HomeRunDerby_Participant.Clear();

        //NL 전체 팀의 Derby_Nominee에서 Select에서 선별된 TOP 5 또는 이하
        if (NL_HomeRunDerby_Nominee != null)
        {
            NL_HomeRunDerby_Nominee.Clear();
            NL_HomeRunDerby_Nominee = null;
        }
        NL_HomeRunDerby_Participant.Clear();

        // Resetting m_MyParticipantIndex to -1 here is what lets SelectHomerunDerby_Nominee's loop
        // pick the first matching card, since that loop only assigns while the index is still -1.
        m_LeaderIsMyTeamPlayer = false;
        
        m_bMyPlayerOut = false;
        m_bMyPlayerWin = false;
        m_MyParticipantIndex = -1;  //1,2,3라운드 공통으로 사용하게됨 Participant와 같이 매칭됨
        
        //onlyData
        AL_1stRound_Record.Clear();
        AL_2ndRound_Record.Clear();
        AL_3rdRound_Record.Clear();

        NL_1stRound_Record.Clear();
        NL_2ndRound_Record.Clear();
        NL_3rdRound_Record.Clear();
      
        ALFinalRoundPlayerIndex = -1;
        NLFinalRoundPlayerIndex = -1;
        // Final records are cleared in place, which keeps the same objects that GetAIFinalRecord
        // and the in-game UI read.
        ALFinalRoundRecord.Clear();
        NLFinalRoundRecord.Clear();

        m_ChampionIndex = -1;
        Champion = null;

        AIFinalHRCount_Temp = 0;
        AIFinalOutCount_Temp = 0;
    }

    /// <summary>
    /// Must run before any step method, since the step methods use sceneManager without checking it
    /// for null.
    /// </summary>
    public void SetSceneManager(HomeRunDerbySceneManager manager)
    {
        sceneManager = manager;
    }
    #endregion

    #region Home Run All Step
    /// <summary>
    /// Home Run derby Step 반환
    /// </summary>
    /// <returns></returns>
    public HOMERUNDERBY_STEP GetHomeRunDerbyStep()
    {
        return m_Step;
    }

    /// <summary>
    /// Replays the saved m_DataLoadStep after a load. For most steps it only restores popups and
    /// labels from records already loaded, and it does not rerun Setup_1Round or CalculateChampion.
    /// It does not call WriteData itself; only the cases that call SetHomeRunDerby_Step or
    /// StartPreGame persist.
    /// </summary>
    public void SetHomeRunDerby_Step_DataLoad()
    {
        m_Step = m_DataLoadStep;
        // Every replay starts from the UI sequence stage; the GAME and AI cases below then move
        // the in-game stage on from there.
        sceneManager.SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_UI_SEQ);

        switch (m_Step)
        {
            case HOMERUNDERBY_STEP.eHS_LIENUP: //로비
                GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.TYPE2);
                sceneManager.m_IntroPopup.SetActive(true);
                break;
            case HOMERUNDERBY_STEP.eHS_PLAYER_SELECT:
                // Goes straight on to round 1 when the leader is not a card of the user's team, or
                // when both leagues already hold five entrants. Otherwise the step stays at player
                // select until StartMatchList is pressed. The forward call runs Setup_1Round and
                // so rebuilds the round 1 records.
                if (m_LeaderIsMyTeamPlayer == false
                 || (AL_HomeRunDerby_Participant.Count == 5 && NL_HomeRunDerby_Participant.Count == 5))
                {
                    SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_1ROUND_MATCH_LIST);
                }
                break;

            //1라운드 시작
            case HOMERUNDERBY_STEP.eHS_1ROUND_MATCH_LIST:
                // Unlike the forward path, this case does not call Setup_1Round, so the loaded
                // round 1 records are kept.
                sceneManager.m_MatchTreePopup.SetActive(true);
                sceneManager.m_InGameIntroPopup.SetActvie(false);
                sceneManager.m_AIResultPopup.SetActvie(false);

                sceneManager.m_MatchTreePopup.SetActiveTree(false);
                sceneManager.m_MatchTreePopup.SetActiveChampion(false);
                sceneManager.m_MatchTreePopup.SetEnableRematchBtn(false);
                sceneManager.m_MatchTreePopup.ClearOutPlayer();
                m_bMyPlayerOut = false;
                break;

            case HOMERUNDERBY_STEP.eHS_1ROUND_PREGAME:
                // StartPreGame accepts the PREGAME label as well as MATCH_LIST, so a reload at
                // this step reopens the intro popup and persists the same step again.
                StartPreGame();
                break;

            case HOMERUNDERBY_STEP.eHS_1ROUND_GAME:

                // The in-game stage moves from admission to standby, the same order the forward
                // path uses, with the round label set between the two.
                sceneManager.SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_ADMISSION);
                sceneManager.SetRoundString(1);
                sceneManager.SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_STANDBY);
                // Picks the user's saved round 1 record to refill the HR, distance and out labels.
                // If the key is missing, or m_MyLeague is neither AL nor NL, record stays null and
                // the labels keep their previous text.
                HomeRunDerbyRecord record = null;
                switch (m_MyLeague)
                {
                    case TEAM_LEAGUE.AL:
                        AL_1stRound_Record.TryGetValue(m_MyParticipantIndex, out record);
                        break;
                    case TEAM_LEAGUE.NL:
                        NL_1stRound_Record.TryGetValue(m_MyParticipantIndex, out record);
                        break;
                }

                if (record != null)
                {
                    sceneManager.m_MainUI_HR.text = record.m_HomeRunCount.ToString();

                    // The best distance is multiplied by 3.28084 and truncated to an int before FT
                    // is appended. For example, 130.5 gives 428.15, which shows as 428FT.
                    sceneManager.m_MainUI_Distance.text = ((int)(record.m_fBestDist * 3.28084f)).ToString() + "FT";
                    sceneManager.m_MainUI_Out.text = record.m_OutCount.ToString() + BCommonStringTBL.GetStringG(1090001);
                }
                break;

            case HOMERUNDERBY_STEP.eHS_1ROUND_AI:
                sceneManager.SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_UI_SEQ);
                // Only records still under 7 outs are simulated, because SimulateRound loops while
                // m_OutCount < 7. Batters already finished in the saved data keep their results,
                // and unfinished ones are played out.
                SimulateRound(HOMERUNDERBY_STEP.eHS_1ROUND_AI);                
                break;

            case HOMERUNDERBY_STEP.eHS_1ROUND_SWINGOFF:
                break;
            case HOMERUNDERBY_STEP.eHS_1ROUND_RESULT:
                sceneManager.m_AIResultPopup.SetActvie(true);
                sceneManager.m_AIResultPopup.SetUpResult(1, AL_1stRound_Record, NL_1stRound_Record);
              
                // On reload, the round 1 result step rebuilds the round 2 and round 3 dictionaries
                // with fresh empty records from the round 1 standings. The round 2 and round 3
                // result cases below do not rerun their setup methods.
                Setup_2Round();
                break;
                
            //2라운드 시작
            case HOMERUNDERBY_STEP.eHS_2ROUND_MATCH_LIST:
                sceneManager.m_MatchTreePopup.SetActive(true);
                sceneManager.m_InGameIntroPopup.SetActvie(false);
                sceneManager.m_AIResultPopup.SetActvie(false);

                sceneManager.m_MatchTreePopup.SetActiveTree(true);
                sceneManager.m_MatchTreePopup.SetActiveChampion(false);
                // m_bMyPlayerOut is taken from the loaded state here, not recomputed from the
                // round dictionaries as on the forward path.
                sceneManager.m_MatchTreePopup.SetEnableRematchBtn(m_bMyPlayerOut);   //True이면 Out에 Rematch 버튼 활성화
                if (m_bMyPlayerOut == true)
                {
                    // When the user's batter is out, the stage argument passed is 4, the same
                    // value used once the tournament has been played out, and the champion card is
                    // shown next to it.
                    sceneManager.m_MatchTreePopup.SetUpOutPlayer(4, AL_2ndRound_Record, AL_3rdRound_Record, NL_2ndRound_Record, NL_3rdRound_Record, ALFinalRoundPlayerIndex, NLFinalRoundPlayerIndex);
                    sceneManager.m_MatchTreePopup.SetActiveChampion(true);
                    sceneManager.m_MatchTreePopup.SetUpChampionCard(Champion);
                }
                else
                {
                    sceneManager.m_MatchTreePopup.SetActiveChampion(false);
                    // When the user's batter is still in, the stage argument is 2 and the champion
                    // panel stays hidden.
                    sceneManager.m_MatchTreePopup.SetUpOutPlayer(2, AL_2ndRound_Record, AL_3rdRound_Record, NL_2ndRound_Record, NL_3rdRound_Record, ALFinalRoundPlayerIndex, NLFinalRoundPlayerIndex);
                }
                sceneManager.m_MatchTreePopup.SetUpTreeName(AL_2ndRound_Record, AL_3rdRound_Record, NL_2ndRound_Record, NL_3rdRound_Record);
                break;

            case HOMERUNDERBY_STEP.eHS_2ROUND_PREGAME:
                StartPreGame();
                break;

            case HOMERUNDERBY_STEP.eHS_2ROUND_GAME:

                sceneManager.SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_ADMISSION);
                sceneManager.SetRoundString(2);
                sceneManager.SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_STANDBY);

                HomeRunDerbyRecord record2 = null;
                switch (m_MyLeague)
                {
                    case TEAM_LEAGUE.AL:
                        AL_2ndRound_Record.TryGetValue(m_MyParticipantIndex, out record2);
                        break;
                    case TEAM_LEAGUE.NL:
                        NL_2ndRound_Record.TryGetValue(m_MyParticipantIndex, out record2);
                        break;
                }

                if (record2 != null)
                {
                    sceneManager.m_MainUI_HR.text = record2.m_HomeRunCount.ToString();

                    sceneManager.m_MainUI_Distance.text = ((int)(record2.m_fBestDist * 3.28084f)).ToString() + "FT";
                    sceneManager.m_MainUI_Out.text = record2.m_OutCount.ToString() + BCommonStringTBL.GetStringG(1090001);
                }
                break;

            case HOMERUNDERBY_STEP.eHS_2ROUND_AI:
                sceneManager.SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_UI_SEQ);
                SimulateRound(HOMERUNDERBY_STEP.eHS_2ROUND_AI);                
                break;

            case HOMERUNDERBY_STEP.eHS_2ROUND_SWINGOFF:
                break;
            case HOMERUNDERBY_STEP.eHS_2ROUND_RESULT:
                sceneManager.m_AIResultPopup.SetActvie(true);
                sceneManager.m_AIResultPopup.SetUpResult(2, AL_2ndRound_Record, NL_2ndRound_Record);
                break;

            //3라운드 시작
            case HOMERUNDERBY_STEP.eHS_3ROUND_MATCH_LIST:
                sceneManager.m_MatchTreePopup.SetActive(true);
                sceneManager.m_InGameIntroPopup.SetActvie(false);
                sceneManager.m_AIResultPopup.SetActvie(false);

                sceneManager.m_MatchTreePopup.SetActiveTree(true);
                sceneManager.m_MatchTreePopup.SetActiveChampion(false);
                sceneManager.m_MatchTreePopup.SetEnableRematchBtn(m_bMyPlayerOut);   //True이면 Out에 Rematch 버튼 활성화
                if (m_bMyPlayerOut == true)
                {
                    sceneManager.m_MatchTreePopup.SetUpOutPlayer(4, AL_2ndRound_Record, AL_3rdRound_Record, NL_2ndRound_Record, NL_3rdRound_Record, ALFinalRoundPlayerIndex, NLFinalRoundPlayerIndex);
                    sceneManager.m_MatchTreePopup.SetActiveChampion(true);
                    sceneManager.m_MatchTreePopup.SetUpChampionCard(Champion);
                }
                else
                {
                    sceneManager.m_MatchTreePopup.SetActiveChampion(false);
                    // When the user's batter is still in, the stage argument is 3 for round 3.
                    sceneManager.m_MatchTreePopup.SetUpOutPlayer(3, AL_2ndRound_Record, AL_3rdRound_Record, NL_2ndRound_Record, NL_3rdRound_Record, ALFinalRoundPlayerIndex, NLFinalRoundPlayerIndex);
                }
                sceneManager.m_MatchTreePopup.SetUpTreeName(AL_2ndRound_Record, AL_3rdRound_Record, NL_2ndRound_Record, NL_3rdRound_Record);
                break;

            case HOMERUNDERBY_STEP.eHS_3ROUND_PREGAME:
                StartPreGame();
                break;

            case HOMERUNDERBY_STEP.eHS_3ROUND_GAME:

                sceneManager.SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_ADMISSION);
                sceneManager.SetRoundString(3);
                sceneManager.SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_STANDBY);

                HomeRunDerbyRecord record3 = null;
                switch (m_MyLeague)
                {
                    case TEAM_LEAGUE.AL:
                        AL_3rdRound_Record.TryGetValue(m_MyParticipantIndex, out record3);
                        break;
                    case TEAM_LEAGUE.NL:
                        NL_3rdRound_Record.TryGetValue(m_MyParticipantIndex, out record3);
                        break;
                }

                if (record3 != null)
                {                    
                    sceneManager.m_MainUI_HR.text = record3.m_HomeRunCount.ToString();
                    sceneManager.m_MainUI_Distance.text = ((int)(record3.m_fBestDist * 3.28084f)).ToString() + "FT";
                    sceneManager.m_MainUI_Out.text = record3.m_OutCount.ToString() + BCommonStringTBL.GetStringG(1090001);                    
                }
                break;

            case HOMERUNDERBY_STEP.eHS_3ROUND_AI:
                sceneManager.SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_UI_SEQ);
                SimulateRound(HOMERUNDERBY_STEP.eHS_3ROUND_AI);                
                break;

            case HOMERUNDERBY_STEP.eHS_3ROUND_SWINGOFF:
                break;
            case HOMERUNDERBY_STEP.eHS_3ROUND_RESULT:
                sceneManager.m_AIResultPopup.SetActvie(true);
                sceneManager.m_AIResultPopup.SetUpResult(3, AL_3rdRound_Record, NL_3rdRound_Record);
                break;

            //결승전 시작
            case HOMERUNDERBY_STEP.eHS_FINALROUND_MATCH_LIST:
                sceneManager.m_MatchTreePopup.SetActive(true);
                sceneManager.m_InGameIntroPopup.SetActvie(false);
                sceneManager.m_AIResultPopup.SetActvie(false);

                sceneManager.m_MatchTreePopup.SetEnableRematchBtn(m_bMyPlayerOut);   //True이면 Out에 Rematch 버튼 활성화
                if (m_bMyPlayerOut == true)
                {
                    sceneManager.m_MatchTreePopup.SetUpOutPlayer(4, AL_2ndRound_Record, AL_3rdRound_Record, NL_2ndRound_Record, NL_3rdRound_Record, ALFinalRoundPlayerIndex, NLFinalRoundPlayerIndex);
                    sceneManager.m_MatchTreePopup.SetActiveChampion(true);
                    sceneManager.m_MatchTreePopup.SetUpChampionCard(Champion);
                }
                else
                {
                    sceneManager.m_MatchTreePopup.SetActiveChampion(false);
                    // Both branches pass 4 at the final; they differ only in whether the champion
                    // card is shown.
                    sceneManager.m_MatchTreePopup.SetUpOutPlayer(4, AL_2ndRound_Record, AL_3rdRound_Record, NL_2ndRound_Record, NL_3rdRound_Record, ALFinalRoundPlayerIndex, NLFinalRoundPlayerIndex);
                }
                sceneManager.m_MatchTreePopup.SetUpTreeName(AL_2ndRound_Record, AL_3rdRound_Record, NL_2ndRound_Record, NL_3rdRound_Record);
                break;

            case HOMERUNDERBY_STEP.eHS_FINALROUND_PREGAME:
                StartPreGame();
                break;

            case HOMERUNDERBY_STEP.eHS_FINALROUND_AI:
                // On reload the AI final is not simulated again: only the AI result stage and the
                // round 4 label are restored, and the saved final records are used as they are.
                sceneManager.SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_AI_RESULT);
                sceneManager.SetRoundString(4);
                break;

            case HOMERUNDERBY_STEP.eHS_FINALROUND_GAME:
                sceneManager.SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_ADMISSION);
                sceneManager.SetRoundString(4);
                sceneManager.SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_STANDBY);

                HomeRunDerbyRecord record4 = null;
                switch (m_MyLeague)
                {
                    case TEAM_LEAGUE.AL:
                        // The final records are instance fields rather than dictionary entries, so
                        // record4 is null only when m_MyLeague is neither AL nor NL.
                        record4 = ALFinalRoundRecord;
                        break;
                    case TEAM_LEAGUE.NL:
                        record4 = NLFinalRoundRecord;
                        break;
                }

                if (record4 != null)
                {
                    sceneManager.m_MainUI_HR.text = record4.m_HomeRunCount.ToString();

                    sceneManager.m_MainUI_Distance.text = ((int)(record4.m_fBestDist * 3.28084f)).ToString() + "FT";
                    sceneManager.m_MainUI_Out.text = record4.m_OutCount.ToString() + BCommonStringTBL.GetStringG(1090001);
                }
                break;

            case HOMERUNDERBY_STEP.eHS_FINALROUND_SHOWDOWN:
                break;

            //Final Result
            case HOMERUNDERBY_STEP.eHS_FINAL_RESULT:
                // Champion is not recalculated on reload; the popup and the tree use the loaded
                // Champion.
                sceneManager.m_FinalResultPopup.SetActive(true);
                
                sceneManager.m_FinalResultPopup.SetUpPlayerCard();

                sceneManager.m_MatchTreePopup.SetUpTreeName(AL_2ndRound_Record, AL_3rdRound_Record, NL_2ndRound_Record, NL_3rdRound_Record);

                sceneManager.m_MatchTreePopup.SetActive(true);
                sceneManager.m_MatchTreePopup.SetActiveTree(true);
                sceneManager.m_MatchTreePopup.SetActiveChampion(true);
                sceneManager.m_MatchTreePopup.SetUpChampionCard(Champion);
                sceneManager.m_MatchTreePopup.SetEnableRematchBtn(m_bMyPlayerOut, true);
                break;
        }
    }

    /// <summary>
    /// Home Run derby Step 설정
    /// </summary>
    /// <param name="Step"></param>
    public void SetHomeRunDerby_Step(HOMERUNDERBY_STEP Step)
    {
        // m_Step is set before the switch, so methods called from a case, such as StartPreGame or
        // a nested SetHomeRunDerby_Step, see the new step. Every call ends with WriteData. A
        // nested call therefore persists twice: once inside the nested call and once when the
        // outer call finishes.
        m_Step = Step;

        switch (m_Step)
        {
            case HOMERUNDERBY_STEP.eHS_LIENUP: //로비
                // Entering the lobby rebuilds the entrants through SelectHomerunDerby_Nominee.
                // That method calls ClearAllData, which also resets m_Step, so after this case
                // m_Step holds eHS_NONE rather than eHS_LIENUP.
                SelectHomerunDerby_Nominee();  //AI Home Run Derby 선수 TOP5
                sceneManager.m_IntroPopup.SetActive(true);
                GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.TYPE2);
                break;
            case HOMERUNDERBY_STEP.eHS_PLAYER_SELECT:
                GlobalUIManager.Instance.ShowTopbar(false, GLOBALUI_TYPE.TYPE1);
                // Same shortcut as on reload: it skips straight to the round 1 match list when the
                // leader is not a card of the user's team, or when both leagues already have five
                // entrants.
                if (m_LeaderIsMyTeamPlayer == false
                 || (AL_HomeRunDerby_Participant.Count == 5 && NL_HomeRunDerby_Participant.Count == 5))
                {
                    SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_1ROUND_MATCH_LIST);
                }
                break;

            //1라운드 시작
            case HOMERUNDERBY_STEP.eHS_1ROUND_MATCH_LIST:
                // Round 1 records must exist before any swing is counted, because AddHRCount and
                // AddOutCount look the user's record up in these dictionaries.
                Setup_1Round();

                sceneManager.m_MatchTreePopup.SetActive(true);
                sceneManager.m_InGameIntroPopup.SetActvie(false);
                sceneManager.m_AIResultPopup.SetActvie(false);

                sceneManager.m_MatchTreePopup.SetActiveTree(false);
                sceneManager.m_MatchTreePopup.SetActiveChampion(false);
                sceneManager.m_MatchTreePopup.SetEnableRematchBtn(false);
                sceneManager.m_MatchTreePopup.ClearOutPlayer();
                // A new derby always starts with the user's batter in.
                m_bMyPlayerOut = false;
                break;

            case HOMERUNDERBY_STEP.eHS_1ROUND_PREGAME:

                break;

            case HOMERUNDERBY_STEP.eHS_1ROUND_GAME:
                // Admission comes before standby, with the round label set in between.
                sceneManager.SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_ADMISSION);
                sceneManager.SetRoundString(1);
                sceneManager.SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_STANDBY);
                break;

            case HOMERUNDERBY_STEP.eHS_1ROUND_AI:
                sceneManager.SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_UI_SEQ);
                // Runs every round 1 AI batter to 7 outs, skipping the user's own key in their
                // league.
                SimulateRound(HOMERUNDERBY_STEP.eHS_1ROUND_AI);
                break;

            case HOMERUNDERBY_STEP.eHS_1ROUND_SWINGOFF:
                break;
            case HOMERUNDERBY_STEP.eHS_1ROUND_RESULT:
                // Round 1 standings decide who advances, so this must run after round 1 simulation
                // and before the round 2 match list reads the round 2 and round 3 dictionaries.
                Setup_2Round();
                break;

            //2라운드 시작
            case HOMERUNDERBY_STEP.eHS_2ROUND_MATCH_LIST:
                sceneManager.m_MatchTreePopup.SetActive(true);
                sceneManager.m_InGameIntroPopup.SetActvie(false);
                sceneManager.m_AIResultPopup.SetActvie(false);

                sceneManager.m_MatchTreePopup.SetActiveTree(true);
                sceneManager.m_MatchTreePopup.SetActiveChampion(false);
                // The user's batter is out after round 1 only if it appears in neither round 2 nor
                // round 3. Round 3 must be checked too, because the round 1 leader skips round 2.
                // For example, an AL user at index 2 who led round 1 has key 2 only in
                // AL_3rdRound_Record, so the result is false.
                if(m_MyLeague == TEAM_LEAGUE.AL)
                    m_bMyPlayerOut = (AL_2ndRound_Record.ContainsKey(m_MyParticipantIndex) == false && AL_3rdRound_Record.ContainsKey(m_MyParticipantIndex) == false);
                else
                    m_bMyPlayerOut = (NL_2ndRound_Record.ContainsKey(m_MyParticipantIndex) == false && NL_3rdRound_Record.ContainsKey(m_MyParticipantIndex) == false);

                sceneManager.m_MatchTreePopup.SetEnableRematchBtn(m_bMyPlayerOut);   //True이면 Out에 Rematch 버튼 활성화

                if (m_bMyPlayerOut == true)
                {
                    // Once the user's batter is out, the rest of the derby is played out at once.
                    // The order matters, because each setup reads the records the simulation just
                    // before it finished: round 2 AI, Setup_3Round, round 3 AI, SetUp_FinalRound,
                    // final AI, then the champion.
                    SimulateRound(HOMERUNDERBY_STEP.eHS_2ROUND_AI);
                    Setup_3Round();
                    SimulateRound(HOMERUNDERBY_STEP.eHS_3ROUND_AI);
                    SetUp_FinalRound();
                    SimulateRound(HOMERUNDERBY_STEP.eHS_FINALROUND_AI);

                    CalculateChampion();
                    // SetUpTreeName below is called in both branches, after the out-player and
                    // champion panels.
                    sceneManager.m_MatchTreePopup.SetUpOutPlayer(4, AL_2ndRound_Record, AL_3rdRound_Record, NL_2ndRound_Record, NL_3rdRound_Record, ALFinalRoundPlayerIndex, NLFinalRoundPlayerIndex);
                    sceneManager.m_MatchTreePopup.SetActiveChampion(true);
                    sceneManager.m_MatchTreePopup.SetUpChampionCard(Champion);
                }
                else
                {
                    sceneManager.m_MatchTreePopup.SetActiveChampion(false);
                    sceneManager.m_MatchTreePopup.SetUpOutPlayer(2, AL_2ndRound_Record, AL_3rdRound_Record, NL_2ndRound_Record, NL_3rdRound_Record, ALFinalRoundPlayerIndex, NLFinalRoundPlayerIndex);
                }
                sceneManager.m_MatchTreePopup.SetUpTreeName(AL_2ndRound_Record, AL_3rdRound_Record, NL_2ndRound_Record, NL_3rdRound_Record);
                break;

            case HOMERUNDERBY_STEP.eHS_2ROUND_PREGAME:

                break;

            case HOMERUNDERBY_STEP.eHS_2ROUND_GAME:
                sceneManager.SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_ADMISSION);
                sceneManager.SetRoundString(2);
                sceneManager.SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_STANDBY);
                break;

            case HOMERUNDERBY_STEP.eHS_2ROUND_AI:
                sceneManager.SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_UI_SEQ);
                SimulateRound(HOMERUNDERBY_STEP.eHS_2ROUND_AI);
                break;

            case HOMERUNDERBY_STEP.eHS_2ROUND_SWINGOFF:
                break;
            case HOMERUNDERBY_STEP.eHS_2ROUND_RESULT:
                // Adds the round 2 leader to round 3 next to the round 1 leader; it must run once
                // per round 2 result, since Dictionary.Add throws on a key that is already
                // present.
                Setup_3Round();
                break;

            //3라운드 시작
            case HOMERUNDERBY_STEP.eHS_3ROUND_MATCH_LIST:
                sceneManager.m_MatchTreePopup.SetActive(true);
                sceneManager.m_InGameIntroPopup.SetActvie(false);
                sceneManager.m_AIResultPopup.SetActvie(false);

                sceneManager.m_MatchTreePopup.SetActiveTree(true);
                sceneManager.m_MatchTreePopup.SetActiveChampion(false);

                // After round 2, the user's batter is still in only if it has a round 3 key,
                // either as the round 1 leader or as the round 2 winner.
                if (m_MyLeague == TEAM_LEAGUE.AL)
                    m_bMyPlayerOut = (AL_3rdRound_Record.ContainsKey(m_MyParticipantIndex) == false);
                else
                    m_bMyPlayerOut = (NL_3rdRound_Record.ContainsKey(m_MyParticipantIndex) == false);

                sceneManager.m_MatchTreePopup.SetEnableRematchBtn(m_bMyPlayerOut);   //True이면 Out에 Rematch 버튼 활성화
                if (m_bMyPlayerOut == true)
                {
                    // Plays out round 3 AI, picks the finalists, plays the final and crowns the
                    // champion, in that order.
                    SimulateRound(HOMERUNDERBY_STEP.eHS_3ROUND_AI);
                    SetUp_FinalRound();
                    SimulateRound(HOMERUNDERBY_STEP.eHS_FINALROUND_AI);

                    CalculateChampion();
                    sceneManager.m_MatchTreePopup.SetUpOutPlayer(4, AL_2ndRound_Record, AL_3rdRound_Record, NL_2ndRound_Record, NL_3rdRound_Record, ALFinalRoundPlayerIndex, NLFinalRoundPlayerIndex);
                    sceneManager.m_MatchTreePopup.SetActiveChampion(true);
                    sceneManager.m_MatchTreePopup.SetUpChampionCard(Champion);
                }
                else
                {
                    sceneManager.m_MatchTreePopup.SetActiveChampion(false);
                    sceneManager.m_MatchTreePopup.SetUpOutPlayer(3, AL_2ndRound_Record, AL_3rdRound_Record, NL_2ndRound_Record, NL_3rdRound_Record, ALFinalRoundPlayerIndex, NLFinalRoundPlayerIndex);
                }
                sceneManager.m_MatchTreePopup.SetUpTreeName(AL_2ndRound_Record, AL_3rdRound_Record, NL_2ndRound_Record, NL_3rdRound_Record);
                break;

            case HOMERUNDERBY_STEP.eHS_3ROUND_PREGAME:

                break;

            case HOMERUNDERBY_STEP.eHS_3ROUND_GAME:
                sceneManager.SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_ADMISSION);
                sceneManager.SetRoundString(3);
                sceneManager.SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_STANDBY);
                break;

            case HOMERUNDERBY_STEP.eHS_3ROUND_AI:
                sceneManager.SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_UI_SEQ);
                SimulateRound(HOMERUNDERBY_STEP.eHS_3ROUND_AI);
                break;

            case HOMERUNDERBY_STEP.eHS_3ROUND_SWINGOFF:
                break;
            case HOMERUNDERBY_STEP.eHS_3ROUND_RESULT:
                // Picks each league's finalist from the finished round 3 records; this must come
                // before the final match list, which compares m_MyParticipantIndex with these
                // indices.
                SetUp_FinalRound();
                break;

            //결승전 시작
            case HOMERUNDERBY_STEP.eHS_FINALROUND_MATCH_LIST:
                sceneManager.m_MatchTreePopup.SetActive(true);
                sceneManager.m_InGameIntroPopup.SetActvie(false);
                sceneManager.m_AIResultPopup.SetActvie(false);

                // At the final, the user's batter is out unless it is its own league's finalist.
                if (m_MyLeague == TEAM_LEAGUE.AL)
                    m_bMyPlayerOut = (ALFinalRoundPlayerIndex != m_MyParticipantIndex);
                else
                    m_bMyPlayerOut = (NLFinalRoundPlayerIndex != m_MyParticipantIndex);

                sceneManager.m_MatchTreePopup.SetEnableRematchBtn(m_bMyPlayerOut);   //True이면 Out에 Rematch 버튼 활성화
                if (m_bMyPlayerOut == true)
                {
                    // Both finalists are AI here, because the user's batter is not its league's
                    // finalist, so SimulateRound plays both sides before the champion is
                    // calculated.
                    SimulateRound(HOMERUNDERBY_STEP.eHS_FINALROUND_AI);

                    CalculateChampion();
                    sceneManager.m_MatchTreePopup.SetUpOutPlayer(4, AL_2ndRound_Record, AL_3rdRound_Record, NL_2ndRound_Record, NL_3rdRound_Record, ALFinalRoundPlayerIndex, NLFinalRoundPlayerIndex);
                    sceneManager.m_MatchTreePopup.SetActiveChampion(true);
                    sceneManager.m_MatchTreePopup.SetUpChampionCard(Champion);
                }
                else
                {
                    sceneManager.m_MatchTreePopup.SetActiveChampion(false);
                    sceneManager.m_MatchTreePopup.SetUpOutPlayer(4, AL_2ndRound_Record, AL_3rdRound_Record, NL_2ndRound_Record, NL_3rdRound_Record, ALFinalRoundPlayerIndex, NLFinalRoundPlayerIndex);
                }
                sceneManager.m_MatchTreePopup.SetUpTreeName(AL_2ndRound_Record, AL_3rdRound_Record, NL_2ndRound_Record, NL_3rdRound_Record);
                break;

            case HOMERUNDERBY_STEP.eHS_FINALROUND_PREGAME:

                break;

            // The AI opponent in the final is simulated before the user bats. Its full hit list is
            // stored in m_RecordList, so the UI can replay it one hit at a time through
            // GetAIFinalRecord, with these counters tracking how far the replay has gone.
            case HOMERUNDERBY_STEP.eHS_FINALROUND_AI:
                //본선 챔피언 선정을 클라이언트에서 진행함 로컬 랜덤 시뮬레이션.
                AIFinalHRCount_Temp = 0;
                AIFinalOutCount_Temp = 0;
                // The user's finalist is skipped inside SimulateRound, so only the other league's
                // finalist is played.
                SimulateRound(HOMERUNDERBY_STEP.eHS_FINALROUND_AI);
                sceneManager.SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_AI_RESULT);
                sceneManager.SetRoundString(4);
                break;

            case HOMERUNDERBY_STEP.eHS_FINALROUND_GAME:
                sceneManager.SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_ADMISSION);
                sceneManager.SetRoundString(4);
                sceneManager.SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_STANDBY);
                break;

            case HOMERUNDERBY_STEP.eHS_FINALROUND_SHOWDOWN:
                break;

            //Final Result
            case HOMERUNDERBY_STEP.eHS_FINAL_RESULT:
                // The champion comes from the two final records, so the user's final HR count must
                // already be written through AddHRCount before this step.
                CalculateChampion();

                sceneManager.m_FinalResultPopup.SetActive(true);
                
                sceneManager.m_FinalResultPopup.SetUpPlayerCard();

                sceneManager.m_MatchTreePopup.SetUpTreeName(AL_2ndRound_Record, AL_3rdRound_Record, NL_2ndRound_Record, NL_3rdRound_Record);

                sceneManager.m_MatchTreePopup.SetActive(true);
                sceneManager.m_MatchTreePopup.SetActiveTree(true);
                sceneManager.m_MatchTreePopup.SetActiveChampion(true);
                sceneManager.m_MatchTreePopup.SetUpChampionCard(Champion);
                // The second argument is passed only at the final result; the rematch button state
                // still follows m_bMyPlayerOut, which CalculateChampion has just set.
                sceneManager.m_MatchTreePopup.SetEnableRematchBtn(m_bMyPlayerOut, true);
                break;
        }

        //Write Out Put
        GlobalData.GetLevelManager().m_GameDataStorage.m_OnHomerunDerbyGameDataDB.WriteData();
    }
    #endregion

    #region AI Select & Setup
    /// <summary>
    /// Builds the five entrants of each league. The other league takes its first five nominees as
    /// they are. The user's league also takes its first five, and the first of those with a nonzero
    /// GetUniqueID becomes the user's batter. If none of the five has one, the first such card
    /// further down the nominee list replaces the fifth entrant. Each nominee list must hold at
    /// least five cards.
    /// </summary>
    public void SelectHomerunDerby_Nominee() //전체 팀의 Derby_Nominee에서 Select에서 선별된 TOP 5 또는 이하
    {
        // ClearAllData resets m_MyParticipantIndex to -1, which the selection loops below depend
        // on.
        ClearAllData();

        NL_HomeRunDerby_Participant.Clear();
        AL_HomeRunDerby_Participant.Clear();

        // The rank list is refreshed before HomeRunDerbyComparer hands back the nominee lists, so
        // the entrants reflect current standings.
        LeagueManager.LeagueInfo.GetLeagueRank().UpdatePlayerRankList();

        LeagueManager.LeagueInfo.GetLeagueRank().HomeRunDerbyComparer(out AL_HomeRunDerby_Nominee, out NL_HomeRunDerby_Nominee);

        // The user's league is looked up from their team UID. Any value other than AL takes the
        // default branch, which treats the user as NL.
        m_MyLeague = Utility.GetLeague(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
        #region For Nominee
        switch (m_MyLeague)
        {
            case TEAM_LEAGUE.AL:
                for (int NumPlayer = 0; NumPlayer < 5; NumPlayer++)
                {
                    NL_HomeRunDerby_Participant.Add(NL_HomeRunDerby_Nominee[NumPlayer]);
                }

                {
                    bool m_bFindMyCard = false;
                    for (int NumPlayer = 0; NumPlayer < 5; NumPlayer++)
                    {
                        // Only the first card in the top five with a nonzero unique ID is taken,
                        // because the index is assigned only while it is still -1.
                        if (m_MyParticipantIndex == -1 && AL_HomeRunDerby_Nominee[NumPlayer].GetUniqueID() != 0)
                        {
                            m_MyParticipantIndex = NumPlayer;
                            m_bFindMyCard = true;
                        }

                        AL_HomeRunDerby_Participant.Add(AL_HomeRunDerby_Nominee[NumPlayer]);
                    }
                    if (m_bFindMyCard == false)
                    {
                        // TopCount stays 0 if no card in the whole nominee list has a nonzero
                        // unique ID.
                        int TopCount = 0;

                        for (int NumPlayer = 0; NumPlayer < AL_HomeRunDerby_Nominee.Count; NumPlayer++)
                        {
                            //TopUnque를 가지고있는 카드가 없을 수 있으니 몇번째 카드를 떨궈낼 것인지 확인
                            if (AL_HomeRunDerby_Nominee[NumPlayer].GetUniqueID() != 0)
                            {
                                TopCount = NumPlayer;
                                break;
                            }
                        }

                        // The card is inserted at index 4, and then the old fifth entrant, now
                        // shifted to index 5, is removed, keeping exactly five entrants. For
                        // example, if only nominee 7 qualifies, the entrants become nominees 0, 1,
                        // 2, 3 and 7, and the user's index is 4.
                        AL_HomeRunDerby_Participant.Insert(4, AL_HomeRunDerby_Nominee[TopCount]);
                        AL_HomeRunDerby_Participant.RemoveRange(5, 1);
                        m_MyParticipantIndex = 4;
                    }
                }
                break;
            default:
                for (int NumPlayer = 0; NumPlayer < 5; NumPlayer++)
                {
                    AL_HomeRunDerby_Participant.Add(AL_HomeRunDerby_Nominee[NumPlayer]);
                }

                {
                    bool m_bFindMyCard = false;
                    for (int NumPlayer = 0; NumPlayer < 5; NumPlayer++)
                    {
                        // Mirrors the AL branch for an NL user: the first card in the top five
                        // with a nonzero unique ID becomes the user's batter.
                        if (m_MyParticipantIndex == -1 && NL_HomeRunDerby_Nominee[NumPlayer].GetUniqueID() != 0)
                        {
                            m_MyParticipantIndex = NumPlayer;
                            m_bFindMyCard = true;
                        }

                        NL_HomeRunDerby_Participant.Add(NL_HomeRunDerby_Nominee[NumPlayer]);
                    }

                    if (m_bFindMyCard == false)
                    {
                        int TopCount = 0;

                        for (int NumPlayer = 0; NumPlayer < NL_HomeRunDerby_Nominee.Count; NumPlayer++)
                        {
                            //TopUnque를 가지고있는 카드가 없을 수 있으니 몇번째 카드를 떨궈낼 것인지 확인
                            if (NL_HomeRunDerby_Nominee[NumPlayer].GetUniqueID() != 0)
                            {
                                TopCount = NumPlayer;
                                break;
                            }
                        }

                        // Same replacement as the AL branch: the found card goes to index 4 and
                        // the previous fifth entrant is dropped.
                        NL_HomeRunDerby_Participant.Insert(4, NL_HomeRunDerby_Nominee[TopCount]);
                        NL_HomeRunDerby_Participant.RemoveRange(5, 1);
                        m_MyParticipantIndex = 4;
                    }
                }
                break;
        }
        #endregion
    }

    /// <summary>
    /// Keys 0 to Count-1 match positions in the Participant lists, so a record's key indexes the
    /// card that SimulateRound and the popups use. Empty participant lists give empty round 1
    /// dictionaries.
    /// </summary>
    private void Setup_1Round()
    {
        AL_1stRound_Record.Clear();
        for (int i = 0; i < AL_HomeRunDerby_Participant.Count; ++i)
        {
            HomeRunDerbyRecord record = new HomeRunDerbyRecord();
            AL_1stRound_Record.Add(i, record);
        }

        NL_1stRound_Record.Clear();
        for (int i = 0; i < NL_HomeRunDerby_Participant.Count; ++i)
        {
            HomeRunDerbyRecord record = new HomeRunDerbyRecord();
            NL_1stRound_Record.Add(i, record);
        }
    }

    /// <summary>
    /// Ranks each league's round 1 records and seeds the later rounds with new empty records under
    /// the same keys. First place goes straight into round 3, and second and third go into round 2.
    /// Both later dictionaries are cleared first, so calling this again reseeds them. It relies on
    /// at least three round 1 records per league.
    /// </summary>
    private void Setup_2Round()
    {
        AL_2ndRound_Record.Clear();
        AL_3rdRound_Record.Clear();

        List<HomeRunDerbyRecord> recordList;
        recordList = new List<HomeRunDerbyRecord>();

        foreach (var record in AL_1stRound_Record.Keys)
        {
            HomeRunDerbyRecord recordData;
            if (AL_1stRound_Record.TryGetValue(record, out recordData))
            {
                recordList.Add(recordData);
            }
        }

        // List.Sort is not stable, so the distance sort does not survive the second sort. The
        // final order is decided by HRDerbyComparer alone: home runs descending, then best
        // distance descending.
        recordList.Sort(new HRDerbyComparer_Distance());
        recordList.Sort(new HRDerbyComparer());

        foreach (var record in AL_1stRound_Record.Keys)
        {
            HomeRunDerbyRecord recordData;
            if (AL_1stRound_Record.TryGetValue(record, out recordData))
            {
                HomeRunDerbyRecord newRecord = new HomeRunDerbyRecord();
                // Sorted positions are mapped back to keys by reference identity (==), because the
                // list holds the same record objects as the dictionary. For example, with HRs
                // {0:5, 1:8 at 150, 2:8 at 140, 3:2, 4:6}, the order is 1, 2, 4, 0, 3, so key 1
                // goes to round 3 and keys 2 and 4 go to round 2.
                if (recordData == recordList[0])
                {
                    AL_3rdRound_Record.Add(record, newRecord);
                }
                else if (recordData == recordList[1])
                {
                    AL_2ndRound_Record.Add(record, newRecord);
                }
                else if (recordData == recordList[2])
                {
                    AL_2ndRound_Record.Add(record, newRecord);
                }
            }
        }

        NL_2ndRound_Record.Clear();
        NL_3rdRound_Record.Clear();
      
        recordList.Clear();
        foreach (var record in NL_1stRound_Record.Keys)
        {
            HomeRunDerbyRecord recordData;
            if (NL_1stRound_Record.TryGetValue(record, out recordData))
            {
                recordList.Add(recordData);
            }
        }

        recordList.Sort(new HRDerbyComparer_Distance());
        recordList.Sort(new HRDerbyComparer());

        foreach (var record in NL_1stRound_Record.Keys)
        {
            HomeRunDerbyRecord recordData;
            if (NL_1stRound_Record.TryGetValue(record, out recordData))
            {
                HomeRunDerbyRecord newRecord = new HomeRunDerbyRecord();
                if (recordData == recordList[0])
                {
                    NL_3rdRound_Record.Add(record, newRecord);
                }
                else if (recordData == recordList[1])
                {
                    NL_2ndRound_Record.Add(record, newRecord);
                }
                else if (recordData == recordList[2])
                {
                    NL_2ndRound_Record.Add(record, newRecord);
                }
            }
        }
    }

    /// <summary>
    /// Moves the round 2 leader of each league into that league's round 3, next to the round 1
    /// leader Setup_2Round placed there. Round 3 is not cleared here, and each league needs at
    /// least one round 2 record for recordList[0].
    /// </summary>
    private void Setup_3Round()
    {
        List<HomeRunDerbyRecord> recordList;

        recordList = new List<HomeRunDerbyRecord>();
        foreach (var record in AL_2ndRound_Record.Keys)
        {
            HomeRunDerbyRecord recordData;
            if (AL_2ndRound_Record.TryGetValue(record, out recordData))
            {
                recordList.Add(recordData);
            }
        }

        recordList.Sort(new HRDerbyComparer_Distance());
        recordList.Sort(new HRDerbyComparer());

        foreach (var record in AL_2ndRound_Record.Keys)
        {
            HomeRunDerbyRecord recordData;
            if (AL_2ndRound_Record.TryGetValue(record, out recordData))
            {
                HomeRunDerbyRecord newRecord = new HomeRunDerbyRecord();
                // Only the top-ranked round 2 record advances; the other round 2 entrant gets no
                // later entry.
                if (recordData == recordList[0])
                {
                    AL_3rdRound_Record.Add(record, newRecord);
                }
            }
        }

        recordList.Clear();
        foreach (var record in NL_2ndRound_Record.Keys)
        {
            HomeRunDerbyRecord recordData;
            if (NL_2ndRound_Record.TryGetValue(record, out recordData))
            {
                recordList.Add(recordData);
            }
        }

        recordList.Sort(new HRDerbyComparer_Distance());
        recordList.Sort(new HRDerbyComparer());

        foreach (var record in NL_2ndRound_Record.Keys)
        {
            HomeRunDerbyRecord recordData;
            if (NL_2ndRound_Record.TryGetValue(record, out recordData))
            {
                HomeRunDerbyRecord newRecord = new HomeRunDerbyRecord();
                if (recordData == recordList[0])
                {
                    NL_3rdRound_Record.Add(record, newRecord);
                }
            }
        }
    }

    /// <summary>
    /// Picks one finalist per league: the round 3 record ranked first by HRDerbyComparer. Its key
    /// becomes the finalist index. The final records are cleared first, so the final always starts
    /// from zero HR and zero outs.
    /// </summary>
    public void SetUp_FinalRound()
    {
        ALFinalRoundPlayerIndex = -1;
        NLFinalRoundPlayerIndex = -1;
        ALFinalRoundRecord.Clear();
        NLFinalRoundRecord.Clear();

        List<HomeRunDerbyRecord> recordList;
        recordList = new List<HomeRunDerbyRecord>();
        foreach (var record in AL_3rdRound_Record.Keys)
        {
            HomeRunDerbyRecord recordData;
            if (AL_3rdRound_Record.TryGetValue(record, out recordData))
            {
                recordList.Add(recordData);
            }
        }

        recordList.Sort(new HRDerbyComparer_Distance());
        recordList.Sort(new HRDerbyComparer());

        foreach (var record in AL_3rdRound_Record.Keys)
        {
            HomeRunDerbyRecord recordData;
            if (AL_3rdRound_Record.TryGetValue(record, out recordData))
            {
                HomeRunDerbyRecord newRecord = new HomeRunDerbyRecord();
                if (recordData == recordList[0])
                {
                    ALFinalRoundPlayerIndex = record;
                }
            }
        }

        recordList.Clear();
        foreach (var record in NL_3rdRound_Record.Keys)
        {
            HomeRunDerbyRecord recordData;
            if (NL_3rdRound_Record.TryGetValue(record, out recordData))
            {
                recordList.Add(recordData);
            }
        }

        // The NL list is sorted with HRDerbyComparer alone; the ranking it gives matches the AL
        // side, since the AL distance sort is overridden by the second sort anyway.
        recordList.Sort(new HRDerbyComparer());

        foreach (var record in NL_3rdRound_Record.Keys)
        {
            HomeRunDerbyRecord recordData;
            if (NL_3rdRound_Record.TryGetValue(record, out recordData))
            {
                HomeRunDerbyRecord newRecord = new HomeRunDerbyRecord();
                if (recordData == recordList[0])
                {
                    NLFinalRoundPlayerIndex = record;
                }
            }
        }
    }
    #endregion
    #region Get Derby Participant
    //Get Derby Participant
    public List<PlayerCard> GetALParticipant()
    {
        // Returns the live list, not a copy, so later Clear or Add calls in this class show
        // through to the caller.
        return AL_HomeRunDerby_Participant;
    }

    public List<PlayerCard> GetNLParticipant()
    {
        return NL_HomeRunDerby_Participant;
    }
    #endregion

    #region Start Nrxt Step
    /// <summary>
    /// MatchList Popup 에서 Play버튼
    /// </summary>
    public void StartMatchList()
    {
        switch (m_Step)
        {
            case HOMERUNDERBY_STEP.eHS_PLAYER_SELECT:
                SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_1ROUND_MATCH_LIST);
                break;
            case HOMERUNDERBY_STEP.eHS_1ROUND_RESULT:
                SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_2ROUND_MATCH_LIST);
                break;
            case HOMERUNDERBY_STEP.eHS_2ROUND_RESULT:
                SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_3ROUND_MATCH_LIST);
                break;
            case HOMERUNDERBY_STEP.eHS_3ROUND_RESULT:
                SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_FINALROUND_MATCH_LIST);
                break;
        }
    }

    /// <summary>
    /// Pre-Game 팝업 에서 Play버튼
    /// </summary>
    public void StartPreGame()
    {
        sceneManager.m_MatchTreePopup.SetActive(false);
        sceneManager.m_InGameIntroPopup.SetActvie(true);

        switch (m_Step)
        {
            case HOMERUNDERBY_STEP.eHS_1ROUND_MATCH_LIST:
            case HOMERUNDERBY_STEP.eHS_1ROUND_PREGAME:
                // The first argument is the stage number, 1 to 4, matching the round whose intro
                // is shown.
                sceneManager.m_InGameIntroPopup.SetUpOutPlayer(1, AL_2ndRound_Record, AL_3rdRound_Record, NL_2ndRound_Record, NL_3rdRound_Record, ALFinalRoundPlayerIndex, NLFinalRoundPlayerIndex);
                SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_1ROUND_PREGAME);
                break;
            case HOMERUNDERBY_STEP.eHS_2ROUND_MATCH_LIST:
            case HOMERUNDERBY_STEP.eHS_2ROUND_PREGAME:
                sceneManager.m_InGameIntroPopup.SetUpOutPlayer(2, AL_2ndRound_Record, AL_3rdRound_Record, NL_2ndRound_Record, NL_3rdRound_Record, ALFinalRoundPlayerIndex, NLFinalRoundPlayerIndex);
                SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_2ROUND_PREGAME);
                break;
            case HOMERUNDERBY_STEP.eHS_3ROUND_MATCH_LIST:
            case HOMERUNDERBY_STEP.eHS_3ROUND_PREGAME:
                sceneManager.m_InGameIntroPopup.SetUpOutPlayer(3, AL_2ndRound_Record, AL_3rdRound_Record, NL_2ndRound_Record, NL_3rdRound_Record, ALFinalRoundPlayerIndex, NLFinalRoundPlayerIndex);
                SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_3ROUND_PREGAME);
                break;
            case HOMERUNDERBY_STEP.eHS_FINALROUND_MATCH_LIST:
            case HOMERUNDERBY_STEP.eHS_FINALROUND_PREGAME:
                sceneManager.m_InGameIntroPopup.SetUpOutPlayer(4, AL_2ndRound_Record, AL_3rdRound_Record, NL_2ndRound_Record, NL_3rdRound_Record, ALFinalRoundPlayerIndex, NLFinalRoundPlayerIndex);
                SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_FINALROUND_PREGAME);
                break;

            case HOMERUNDERBY_STEP.eHS_FINAL_RESULT:
                break;
        }
    }

    /// <summary>
    /// Pre-Game 팝업 에서 Start버튼
    /// </summary>
    public void StartRound()
    {
        sceneManager.m_InGameIntroPopup.SetActvie(false);

        switch (m_Step)
        {
            case HOMERUNDERBY_STEP.eHS_1ROUND_PREGAME:
                SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_1ROUND_GAME);
                break;
            case HOMERUNDERBY_STEP.eHS_2ROUND_PREGAME:
                SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_2ROUND_GAME);
                // If the user's batter led round 1 it is already in round 3 and has no round 2
                // turn, so round 2 is ended at once: the AI entrants are simulated and the result
                // step is reached without any user swings.
                if ((m_MyLeague == TEAM_LEAGUE.AL && AL_3rdRound_Record.ContainsKey(m_MyParticipantIndex))
                    || (m_MyLeague == TEAM_LEAGUE.NL && NL_3rdRound_Record.ContainsKey(m_MyParticipantIndex)))
                {
                    EndRound();
                }
                break;
            case HOMERUNDERBY_STEP.eHS_3ROUND_PREGAME:
                SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_3ROUND_GAME);
                break;

            case HOMERUNDERBY_STEP.eHS_FINALROUND_PREGAME:
                SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_FINALROUND_AI);
                break;

            case HOMERUNDERBY_STEP.eHS_FINALROUND_AI:
                SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_FINALROUND_GAME);
                break;
        }
    }
    #endregion

    #region Each Round End
    /// <summary>
    /// Game 에서 End 버튼
    /// </summary>
    public void EndRound()
    {
        // End button of a game. Each round goes GAME, then AI simulation, then the result popup
        // filled from the just-simulated records, then RESULT, which seeds the next round. The
        // popup reads the records before RESULT runs the next setup. The final game goes straight
        // to the final result, where the champion is calculated.
        switch (m_Step)
        {
            case HOMERUNDERBY_STEP.eHS_1ROUND_GAME:
                SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_1ROUND_AI);

                sceneManager.m_AIResultPopup.SetActvie(true);
                sceneManager.m_AIResultPopup.SetUpResult(1, AL_1stRound_Record, NL_1stRound_Record);
                SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_1ROUND_RESULT);
                break;

            case HOMERUNDERBY_STEP.eHS_2ROUND_GAME:
                SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_2ROUND_AI);

                sceneManager.m_AIResultPopup.SetActvie(true);
                sceneManager.m_AIResultPopup.SetUpResult(2, AL_2ndRound_Record, NL_2ndRound_Record);

                SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_2ROUND_RESULT);
                break;

            case HOMERUNDERBY_STEP.eHS_3ROUND_GAME:
                SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_3ROUND_AI);

                sceneManager.m_AIResultPopup.SetActvie(true);
                sceneManager.m_AIResultPopup.SetUpResult(3, AL_3rdRound_Record, NL_3rdRound_Record);

                SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_3ROUND_RESULT);
                break;

            case HOMERUNDERBY_STEP.eHS_FINALROUND_GAME:
                SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_FINAL_RESULT);
                break;
        }
    }
    #endregion

    #region AI Data Read & Simulation
    /// <summary>
    /// Produces one simulated hit distance for a card. The averaged contact stat picks a short, mid
    /// or long band and a random roll chooses among them. The power stat then adds a decrease,
    /// no-change or increase amount chosen by a second roll. All percentages and ranges come from
    /// the simulation table, which must be registered under eTN_HOMERUNDERBY_AI_SIMUL_TBL.
    /// </summary>
    public HomeRunDerbyRecord_Elem SimulateHit(PlayerCard Card)
    {
        if (hdsTBL == null)
        {
            hdsTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_HOMERUNDERBY_AI_SIMUL_TBL) as BHomerunDerbyAISimulTBL;
        }

        BPlayerCardBaseInfo BaseInfo = new BPlayerCardBaseInfo();
        BaseInfo.initialize(Card.GetCardID());

        // Contact is the mean of the left and right contact stats. Both are computed with the
        // condition argument set to eBPCS_MAX, so the current condition of the card does not vary
        // the result.
        float ConTact = GameRule.CalcStat(BaseInfo.GetBatterContactL(), Card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT), 0, 0, (int)BPLAYER_CONDITION_STATE.eBPCS_MAX);
        ConTact += GameRule.CalcStat(BaseInfo.GetBatterContactR(), Card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT), 0, 0, (int)BPLAYER_CONDITION_STATE.eBPCS_MAX);
        ConTact /= 2.0f;

        float Power = GameRule.CalcStat(BaseInfo.GetBatterPower(), Card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER), 0, 0, (int)BPLAYER_CONDITION_STATE.eBPCS_MAX);

        float Percent_Short = 0.0f;
        float Percent_Mid = 0.0f;
        float Percent_Long = 0.0f;

        // Brackets are upper-inclusive, and the lowest one also takes any value at or below 50,
        // including values under 40.
        if (ConTact <= 50.0f)
        {
            Percent_Short = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_CONTACT_4050_SHORT_PERCENT);
            Percent_Mid = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_CONTACT_4050_MID_PERCENT);
            Percent_Long = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_CONTACT_4050_LONG_PERCENT);
        }
        else if (ConTact <= 60.0f)
        {
            Percent_Short = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_CONTACT_5160_SHORT_PERCENT);
            Percent_Mid = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_CONTACT_5160_MID_PERCENT);
            Percent_Long = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_CONTACT_5160_LONG_PERCENT);
        }
        else if (ConTact <= 70.0f)
        {
            Percent_Short = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_CONTACT_6170_SHORT_PERCENT);
            Percent_Mid = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_CONTACT_6170_MID_PERCENT);
            Percent_Long = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_CONTACT_6170_LONG_PERCENT);
        }
        else if (ConTact <= 80.0f)
        {
            Percent_Short = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_CONTACT_7180_SHORT_PERCENT);
            Percent_Mid = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_CONTACT_7180_MID_PERCENT);
            Percent_Long = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_CONTACT_7180_LONG_PERCENT);
        }
        else if (ConTact <= 90.0f)
        {
            Percent_Short = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_CONTACT_8190_SHORT_PERCENT);
            Percent_Mid = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_CONTACT_8190_MID_PERCENT);
            Percent_Long = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_CONTACT_8190_LONG_PERCENT);
        }
        else
        {
            Percent_Short = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_CONTACT_91100_SHORT_PERCENT);
            Percent_Mid = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_CONTACT_91100_MID_PERCENT);
            Percent_Long = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_CONTACT_91100_LONG_PERCENT);
        }

        // Unity's float Random.Range returns a value in [0, 100] here. The bands are cumulative:
        // if the table gave short 20 and mid 50, a roll of 63 fails 63 < 20 but passes 63 < 70, so
        // it lands in the mid band. The long band takes whatever is left, so Percent_Long is read
        // but never compared.
        float Range_Roll = Random.Range(0.0f, 100.0f);
        float fResult = 0.0f;

        if (Range_Roll < Percent_Short)
        {
            fResult = Random.Range(hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_SHORT_RANGE_MIN)
                , hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_SHORT_RANGE_MAX));
        }
        else if (Range_Roll < Percent_Short + Percent_Mid)
        {
            fResult = Random.Range(hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_MID_RANGE_MIN)
                , hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_MID_RANGE_MAX));
        }
        else
        {
            fResult = Random.Range(hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_LONG_RANGE_MIN)
                , hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_LONG_RANGE_MAX));
        }

        // The same three variables are reused for the power stage: here they hold the decrease,
        // no-change and increase percentages.
        if (Power <= 50.0f)
        {
            Percent_Short = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_POWER_4050_DEC_PERCENT);
            Percent_Mid = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_POWER_4050_NONE_PERCENT);
            Percent_Long = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_POWER_4050_INC_PERCENT);
        }
        else if (Power <= 60.0f)
        {
            Percent_Short = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_POWER_5160_DEC_PERCENT);
            Percent_Mid = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_POWER_5160_NONE_PERCENT);
            Percent_Long = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_POWER_5160_INC_PERCENT);
        }
        else if (Power <= 70.0f)
        {
            Percent_Short = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_POWER_6170_DEC_PERCENT);
            Percent_Mid = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_POWER_6170_NONE_PERCENT);
            Percent_Long = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_POWER_6170_INC_PERCENT);
        }
        else if (Power <= 80.0f)
        {
            Percent_Short = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_POWER_7180_DEC_PERCENT);
            Percent_Mid = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_POWER_7180_NONE_PERCENT);
            Percent_Long = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_POWER_7180_INC_PERCENT);
        }
        else if (Power <= 90.0f)
        {
            Percent_Short = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_POWER_8190_DEC_PERCENT);
            Percent_Mid = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_POWER_8190_NONE_PERCENT);
            Percent_Long = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_POWER_8190_INC_PERCENT);
        }
        else
        {
            Percent_Short = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_POWER_91100_DEC_PERCENT);
            Percent_Mid = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_POWER_91100_NONE_PERCENT);
            Percent_Long = hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_POWER_91100_INC_PERCENT);
        }

        // A fresh roll picks the adjustment band the same cumulative way, and the chosen amount is
        // added to the base distance rather than replacing it.
        Range_Roll = Random.Range(0.0f, 100.0f);
        if (Range_Roll < Percent_Short)
        {
            fResult += Random.Range(hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_DEC_RANGE_MIN)
                , hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_DEC_RANGE_MAX));
        }
        else if (Range_Roll < Percent_Short + Percent_Mid)
        {
            fResult += Random.Range(hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_NONE_RANGE_MIN)
                , hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_NONE_RANGE_MAX));
        }
        else
        {
            fResult += Random.Range(hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_INC_RANGE_MIN)
                , hdsTBL.GetData(HOMERUNDERBY_SIMUL_DATA.eHSD_INC_RANGE_MAX));
        }

        HomeRunDerbyRecord_Elem Elem = new HomeRunDerbyRecord_Elem();
        Elem.fDist = fResult;
        return Elem;
    }

    /// <summary>
    /// Plays every AI entrant of the given round until it has 7 outs. The user's own key is skipped
    /// only in the user's league. A hit of 120 or more counts as a home run, and anything shorter
    /// is an out. Records already at 7 outs are left alone, so calling this again for the same
    /// round does not add hits.
    /// </summary>
    public void SimulateRound(HOMERUNDERBY_STEP Round)
    {

        switch (Round)
        {
            case HOMERUNDERBY_STEP.eHS_1ROUND_AI:
                foreach (var record in AL_1stRound_Record.Keys)
                {
                    if (m_MyLeague == TEAM_LEAGUE.AL && m_MyParticipantIndex == record)
                        continue;

                    HomeRunDerbyRecord recordData;
                    AL_1stRound_Record.TryGetValue(record, out recordData);

                    while (recordData.m_OutCount < 7)
                    {
                        // The dictionary key doubles as the index into the Participant list; this
                        // holds because every round key comes from Setup_1Round's 0 to Count-1
                        // numbering.
                        HomeRunDerbyRecord_Elem Elem = SimulateHit(AL_HomeRunDerby_Participant[record]);
                        // Best distance is updated from every hit, outs included, and only home
                        // runs are stored in m_RecordList in rounds 1 to 3.
                        if (recordData.m_fBestDist < Elem.fDist)
                        {
                            recordData.m_fBestDist = Elem.fDist;
                        }
                        if (Elem != null && Elem.fDist >= 120.0f)
                        {
                            recordData.m_HomeRunCount++;
                            recordData.m_RecordList.Add(Elem);
                        }
                        else
                        {
                            recordData.m_OutCount++;
                        }
                    }                   
                }

                foreach (var record in NL_1stRound_Record.Keys)
                {
                    if (m_MyLeague == TEAM_LEAGUE.NL && m_MyParticipantIndex == record)
                        continue;

                    HomeRunDerbyRecord recordData;
                    NL_1stRound_Record.TryGetValue(record, out recordData);

                    while (recordData.m_OutCount < 7)
                    {
                        HomeRunDerbyRecord_Elem Elem = SimulateHit(NL_HomeRunDerby_Participant[record]);
                        if (recordData.m_fBestDist < Elem.fDist)
                        {
                            recordData.m_fBestDist = Elem.fDist;
                        }
                        if (Elem != null && Elem.fDist >= 120.0f)
                        {
                            recordData.m_HomeRunCount++;
                            recordData.m_RecordList.Add(Elem);
                        }
                        else
                        {
                            recordData.m_OutCount++;
                        }
                    }
                }
                break;

            case HOMERUNDERBY_STEP.eHS_2ROUND_AI:
                foreach (var record in AL_2ndRound_Record.Keys)
                {
                    if (m_MyLeague == TEAM_LEAGUE.AL && m_MyParticipantIndex == record)
                        continue;

                    HomeRunDerbyRecord recordData;
                    AL_2ndRound_Record.TryGetValue(record, out recordData);

                    while (recordData.m_OutCount < 7)
                    {
                        HomeRunDerbyRecord_Elem Elem = SimulateHit(AL_HomeRunDerby_Participant[record]);
                        if (recordData.m_fBestDist < Elem.fDist)
                        {
                            recordData.m_fBestDist = Elem.fDist;
                        }
                        if (Elem != null && Elem.fDist >= 120.0f)
                        {
                            recordData.m_HomeRunCount++;
                            recordData.m_RecordList.Add(Elem);
                        }
                        else
                        {
                            recordData.m_OutCount++;
                        }
                    }
                }

                foreach (var record in NL_2ndRound_Record.Keys)
                {
                    if (m_MyLeague == TEAM_LEAGUE.NL && m_MyParticipantIndex == record)
                        continue;

                    HomeRunDerbyRecord recordData;
                    NL_2ndRound_Record.TryGetValue(record, out recordData);

                    while (recordData.m_OutCount < 7)
                    {
                        HomeRunDerbyRecord_Elem Elem = SimulateHit(NL_HomeRunDerby_Participant[record]);
                        if (recordData.m_fBestDist < Elem.fDist)
                        {
                            recordData.m_fBestDist = Elem.fDist;
                        }
                        if (Elem != null && Elem.fDist >= 120.0f)
                        {
                            recordData.m_HomeRunCount++;
                            recordData.m_RecordList.Add(Elem);
                        }
                        else
                        {
                            recordData.m_OutCount++;
                        }
                    }
                }
                break;

            case HOMERUNDERBY_STEP.eHS_3ROUND_AI:
                foreach (var record in AL_3rdRound_Record.Keys)
                {
                    if (m_MyLeague == TEAM_LEAGUE.AL && m_MyParticipantIndex == record)
                        continue;

                    HomeRunDerbyRecord recordData;
                    AL_3rdRound_Record.TryGetValue(record, out recordData);

                    while (recordData.m_OutCount < 7)
                    {
                        HomeRunDerbyRecord_Elem Elem = SimulateHit(AL_HomeRunDerby_Participant[record]);
                        if (recordData.m_fBestDist < Elem.fDist)
                        {
                            recordData.m_fBestDist = Elem.fDist;
                        }
                        if (Elem != null && Elem.fDist >= 120.0f)
                        {
                            recordData.m_HomeRunCount++;
                            recordData.m_RecordList.Add(Elem);
                        }
                        else
                        {
                            recordData.m_OutCount++;
                        }
                    }
                }

                foreach (var record in NL_3rdRound_Record.Keys)
                {
                    if (m_MyLeague == TEAM_LEAGUE.NL && m_MyParticipantIndex == record)
                        continue;

                    HomeRunDerbyRecord recordData;
                    NL_3rdRound_Record.TryGetValue(record, out recordData);

                    while (recordData.m_OutCount < 7)
                    {
                        HomeRunDerbyRecord_Elem Elem = SimulateHit(NL_HomeRunDerby_Participant[record]);
                        if (recordData.m_fBestDist < Elem.fDist)
                        {
                            recordData.m_fBestDist = Elem.fDist;
                        }
                        if (Elem != null && Elem.fDist >= 120.0f)
                        {
                            recordData.m_HomeRunCount++;
                            recordData.m_RecordList.Add(Elem);
                        }
                        else
                        {
                            recordData.m_OutCount++;
                        }
                    }
                }
                break;

            case HOMERUNDERBY_STEP.eHS_FINALROUND_AI:
                // The empty statement after the condition makes the user's own finalist a no-op,
                // and every other finalist goes to the else branch and is simulated.
                if (m_MyLeague == TEAM_LEAGUE.AL && m_MyParticipantIndex == ALFinalRoundPlayerIndex);
                else
                {
                    // In the final, every hit is appended to m_RecordList, outs included. That
                    // gives the full ordered sequence GetAIFinalRecord replays. Best distance is
                    // not updated here; SetAIFinalBestDistance sets it from outside.
                    while (ALFinalRoundRecord.m_OutCount < 7)
                    {
                        HomeRunDerbyRecord_Elem Elem = SimulateHit(AL_HomeRunDerby_Participant[ALFinalRoundPlayerIndex]);
                        if (Elem != null && Elem.fDist >= 120.0f)
                        {
                            ALFinalRoundRecord.m_HomeRunCount++;
                        }
                        else
                        {
                            ALFinalRoundRecord.m_OutCount++;
                        }
                        ALFinalRoundRecord.m_RecordList.Add(Elem);
                    }
                }

                if (m_MyLeague == TEAM_LEAGUE.NL && m_MyParticipantIndex == NLFinalRoundPlayerIndex);
                else
                {
                    while (NLFinalRoundRecord.m_OutCount < 7)
                    {
                        HomeRunDerbyRecord_Elem Elem = SimulateHit(NL_HomeRunDerby_Participant[NLFinalRoundPlayerIndex]);
                        if (Elem != null && Elem.fDist >= 120.0f)
                        {
                            NLFinalRoundRecord.m_HomeRunCount++;
                        }
                        else
                        {
                            NLFinalRoundRecord.m_OutCount++;
                        }
                        NLFinalRoundRecord.m_RecordList.Add(Elem);
                    }
                }
                break;
        }
    }
    #endregion

    #region Set/Read Record
    /// <summary>
    /// Advances the final-replay home run counter and returns the new count; reset only by the
    /// FINALROUND_AI step and ClearAllData.
    /// </summary>
    public int AddAIFinalHRCount()
    {
        AIFinalHRCount_Temp++;
        return AIFinalHRCount_Temp;
    }

    public int AddAIFinalOutCount()
    {
        AIFinalOutCount_Temp++;
        return AIFinalOutCount_Temp;
    }

    public int GetAIFinalOutCount()
    {
        return AIFinalOutCount_Temp;
    }

    /// <summary>
    /// The AI opponent is the other league's finalist: an AL user reads the NL final record, and
    /// any other league reads AL. idx is a position in that record's full hit list and must be
    /// below its count.
    /// </summary>
    public HomeRunDerbyRecord_Elem GetAIFinalRecord(int idx)
    {
        HomeRunDerbyRecord recordData;
        switch (m_MyLeague)
        {

            case TEAM_LEAGUE.AL:
                //NL AI
                recordData = NLFinalRoundRecord;
                break;
            default:
                //AL AI
                recordData = ALFinalRoundRecord;
                break;
        }
        return recordData.m_RecordList[idx];
    }

    /// <summary>
    /// Overwrites the opponent's best distance outright rather than keeping the larger value,
    /// unlike CheckMyBestDist.
    /// </summary>
    public void SetAIFinalBestDistance(float fDist)
    {
        HomeRunDerbyRecord recordData;
        switch (m_MyLeague)
        {

            case TEAM_LEAGUE.AL:
                //NL AI
                recordData = NLFinalRoundRecord;
                break;
            default:
                //AL AI
                recordData = ALFinalRoundRecord;
                break;
        }

        recordData.m_fBestDist = fDist;
    }

    /// <summary>
    /// Adds one out to the user's record for the current round and persists it. The record is
    /// chosen by league and by a GAME step. If the key is missing, TryGetValue leaves null and the
    /// method logs and returns -1. Outside a GAME step the initial new record is not replaced, so
    /// the count goes to a record that belongs to no round and 1 is returned.
    /// </summary>
    public int AddOutCount()
    {
        // __ 나의 결과에 대한 카운드를 증감
        HomeRunDerbyRecord recordData = new HomeRunDerbyRecord();
        switch (m_MyLeague)
        {
            case TEAM_LEAGUE.AL:
                switch (m_Step)
                {
                    case HOMERUNDERBY_STEP.eHS_1ROUND_GAME:
                        AL_1stRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_2ROUND_GAME:
                        AL_2ndRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_3ROUND_GAME:
                        AL_3rdRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_FINALROUND_GAME:
                        recordData = ALFinalRoundRecord;
                        break;
                }
                break;
            default:
                switch (m_Step)
                {
                    // 계속해서 갱신(라운드당 OUT/HR갱신은 1회씩만,라운드가 끝났을때 최종HR/OUT을 선별해 스텝넘어가기버튼에 데이터를 담아줌)
                    // 게임데이터는 각각의 라운드에서 최종적인 OUT/HR카운트(숫자)만 필요
                    case HOMERUNDERBY_STEP.eHS_1ROUND_GAME:
                        NL_1stRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_2ROUND_GAME:
                        NL_2ndRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_3ROUND_GAME:
                        NL_3rdRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_FINALROUND_GAME:
                        recordData = NLFinalRoundRecord;
                        break;
                }
                break;
        }
        

        if (recordData == null)
        {
            Debug.LogError("실패!");
            return -1;
        }

        // Each out is saved as soon as it is counted, so a reload resumes the round with the same
        // count.
        recordData.m_OutCount++;

        GlobalData.GetLevelManager().m_GameDataStorage.m_OnHomerunDerbyGameDataDB.WriteData();

        return recordData.m_OutCount;
    }
    /// <summary>
    /// Looks the record up the same way as AddOutCount and returns its out count, or -1 when the
    /// current round has no entry for the user's key.
    /// </summary>
    public int GetOutCount()
    {
        HomeRunDerbyRecord recordData = new HomeRunDerbyRecord();
        switch (m_MyLeague)
        {
            case TEAM_LEAGUE.AL:
                switch (m_Step)
                {
                    case HOMERUNDERBY_STEP.eHS_1ROUND_GAME:
                        AL_1stRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_2ROUND_GAME:
                        AL_2ndRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_3ROUND_GAME:
                        AL_3rdRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;
                    case HOMERUNDERBY_STEP.eHS_FINALROUND_GAME:
                        recordData = ALFinalRoundRecord;
                        break;
                }
                break;
            default:
                switch (m_Step)
                {
                    case HOMERUNDERBY_STEP.eHS_1ROUND_GAME:
                        NL_1stRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_2ROUND_GAME:
                        NL_2ndRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_3ROUND_GAME:
                        NL_3rdRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;
                    case HOMERUNDERBY_STEP.eHS_FINALROUND_GAME:
                        recordData = NLFinalRoundRecord;
                        break;
                }
                break;
        }

        if (recordData == null)
        {
            Debug.LogError("실패!");
            return -1;
        }

        return recordData.m_OutCount;
    }

    /// <summary>
    /// Returns the user's best distance in the current round, or 0 when the round has no entry for
    /// the user; outside a GAME step it returns the fresh record's default value.
    /// </summary>
    public float GetMyBestDist()
    {
        HomeRunDerbyRecord recordData = new HomeRunDerbyRecord();
        switch (m_MyLeague)
        {
            case TEAM_LEAGUE.AL:
                switch (m_Step)
                {
                    case HOMERUNDERBY_STEP.eHS_1ROUND_GAME:
                        AL_1stRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_2ROUND_GAME:
                        AL_2ndRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_3ROUND_GAME:
                        AL_3rdRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_FINALROUND_GAME:
                        recordData = ALFinalRoundRecord;
                        break;
                }
                break;
            default:
                switch (m_Step)
                {
                    case HOMERUNDERBY_STEP.eHS_1ROUND_GAME:
                        NL_1stRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_2ROUND_GAME:
                        NL_2ndRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_3ROUND_GAME:
                        NL_3rdRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_FINALROUND_GAME:
                        recordData = NLFinalRoundRecord;
                        break;
                }
                break;
        }

        if (recordData == null)
        {
            return 0.0f;
        }

        return recordData.m_fBestDist;
    }

    /// <summary>
    /// Keeps the larger of the stored best distance and fDist, so calling it with every hit leaves
    /// the round maximum. It does not persist on its own; the next AddHRCount or AddOutCount call
    /// writes it.
    /// </summary>
    public void CheckMyBestDist(float fDist)
    {
        HomeRunDerbyRecord recordData = new HomeRunDerbyRecord();
        switch (m_MyLeague)
        {
            case TEAM_LEAGUE.AL:
                switch (m_Step)
                {
                    case HOMERUNDERBY_STEP.eHS_1ROUND_GAME:
                        AL_1stRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_2ROUND_GAME:
                        AL_2ndRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_3ROUND_GAME:
                        AL_3rdRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_FINALROUND_GAME:
                        recordData = ALFinalRoundRecord;
                        break;
                }
                break;
            default:
                switch (m_Step)
                {
                    case HOMERUNDERBY_STEP.eHS_1ROUND_GAME:
                        NL_1stRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_2ROUND_GAME:
                        NL_2ndRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_3ROUND_GAME:
                        NL_3rdRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_FINALROUND_GAME:
                        recordData = NLFinalRoundRecord;
                        break;
                }
                break;
        }

        if (recordData == null)
        {
            return;
        }

        if (recordData.m_fBestDist < fDist)
        {
            recordData.m_fBestDist = fDist;
        }
    }

    /// <summary>
    /// Adds one home run to the user's record for the current round and persists it, resolving the
    /// record exactly like AddOutCount and returning -1 when the user has no entry in that round.
    /// </summary>
    public int AddHRCount()
    {
        HomeRunDerbyRecord recordData = new HomeRunDerbyRecord();
        switch (m_MyLeague)
        {
            case TEAM_LEAGUE.AL:
                switch (m_Step)
                {
                    case HOMERUNDERBY_STEP.eHS_1ROUND_GAME:
                        AL_1stRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_2ROUND_GAME:
                        AL_2ndRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_3ROUND_GAME:
                        AL_3rdRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_FINALROUND_GAME:
                        recordData = ALFinalRoundRecord;
                        break;
                }
                break;
            default:
                switch (m_Step)
                {
                    case HOMERUNDERBY_STEP.eHS_1ROUND_GAME:
                        NL_1stRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_2ROUND_GAME:
                        NL_2ndRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_3ROUND_GAME:
                        NL_3rdRound_Record.TryGetValue(m_MyParticipantIndex, out recordData);
                        break;

                    case HOMERUNDERBY_STEP.eHS_FINALROUND_GAME:
                        recordData = NLFinalRoundRecord;
                        break;
                }
                break;
        }

        if (recordData == null)
        {
            Debug.LogError("실패!");
            return -1;
        }

        recordData.m_HomeRunCount++;
        GlobalData.GetLevelManager().m_GameDataStorage.m_OnHomerunDerbyGameDataDB.WriteData();
        return recordData.m_HomeRunCount;
    }

    /// <summary>
    /// m_MyParticipantIndex must already be set by SelectHomerunDerby_Nominee; at -1 the list
    /// indexer throws.
    /// </summary>
    public PlayerCard GetMyPlayerCard()
    {
        switch (m_MyLeague)
        {
            case TEAM_LEAGUE.AL:
                return AL_HomeRunDerby_Participant[m_MyParticipantIndex];
            default:
                return NL_HomeRunDerby_Participant[m_MyParticipantIndex];
        }
    }

    /// <summary>
    /// Returns the opponent finalist card from the other league; it is valid only after
    /// SetUp_FinalRound has set that index.
    /// </summary>
    public PlayerCard GetFinalAIPlayerCard()
    {
        switch (m_MyLeague)
        {
            case TEAM_LEAGUE.AL:
                return NL_HomeRunDerby_Participant[NLFinalRoundPlayerIndex];
            default:
                return AL_HomeRunDerby_Participant[ALFinalRoundPlayerIndex];
        }
    }

    public bool IsMyPlayerOut()
    {
        return m_bMyPlayerOut;
    }

    public bool IsMyPlayerWin()
    {
        return m_bMyPlayerWin;
    }

    #endregion

    #region Get Results
    /// <summary>
    /// Resets every round record, the finalists and the champion index, but keeps the entrants, the
    /// user's index, m_MyLeague, Champion and m_bMyPlayerWin.
    /// </summary>
    public void ClearAllRecord()
    {
        m_bMyPlayerOut = false;
        AL_1stRound_Record.Clear();
        AL_2ndRound_Record.Clear();
        AL_3rdRound_Record.Clear();

        NL_1stRound_Record.Clear();
        NL_2ndRound_Record.Clear();
        NL_3rdRound_Record.Clear();

        ALFinalRoundPlayerIndex = -1;
        NLFinalRoundPlayerIndex = -1;
        ALFinalRoundRecord.Clear();
        NLFinalRoundRecord.Clear();

        m_ChampionIndex = -1;
    }

    /// <summary>
    /// Compares only home run counts in the two final records. AL wins only with strictly more home
    /// runs, so a tie goes to NL: AL 6 against NL 6 makes the NL finalist champion. It also sets
    /// m_bMyPlayerOut true unless the user's batter is the champion.
    /// </summary>
    private void CalculateChampion()
    {
        if (ALFinalRoundRecord.m_HomeRunCount > NLFinalRoundRecord.m_HomeRunCount)
        {
            m_ChampionLeague = TEAM_LEAGUE.AL;
            m_ChampionIndex = ALFinalRoundPlayerIndex;
            m_bMyPlayerOut = !(m_MyLeague == TEAM_LEAGUE.AL && ALFinalRoundPlayerIndex == m_MyParticipantIndex);
            m_bMyPlayerWin = (m_MyLeague == TEAM_LEAGUE.AL && ALFinalRoundPlayerIndex == m_MyParticipantIndex) ? true : false;
            // The champion index is read against the winning league's Participant list, so both
            // finalist indices must be set before this runs.
            Champion = AL_HomeRunDerby_Participant[m_ChampionIndex];
        }
        else
        {
            m_ChampionLeague = TEAM_LEAGUE.NL;
            m_ChampionIndex = NLFinalRoundPlayerIndex;
            m_bMyPlayerOut = !(m_MyLeague == TEAM_LEAGUE.NL && NLFinalRoundPlayerIndex == m_MyParticipantIndex);
            m_bMyPlayerWin = (m_MyLeague == TEAM_LEAGUE.NL && NLFinalRoundPlayerIndex == m_MyParticipantIndex) ? true : false;
            Champion = NL_HomeRunDerby_Participant[m_ChampionIndex];
        }
    }

    /// <summary>
    /// Compares leagues only, so it is true when any entrant from the user's league wins, not just
    /// the user's batter.
    /// </summary>
    public bool IsMyLeagueWin()
    {
        return m_ChampionLeague == m_MyLeague;
    }
    #endregion

    #region Sorting Scripts
    /// <summary>
    /// Orders records by best distance, longest first, by swapping a and b in CompareTo.
    /// </summary>
    public class HRDerbyComparer_Distance : IComparer<HomeRunDerbyRecord>
    {
        public int Compare(HomeRunDerbyRecord a, HomeRunDerbyRecord b)
        {
            return b.m_fBestDist.CompareTo(a.m_fBestDist);
        }
    }

    /// <summary>
    /// Orders records by home run count, highest first, and breaks ties by best distance, longest
    /// first. For example, a with 5 HR at 130 and b with 5 HR at 140 tie on HR, b is farther, so
    /// the result is 1 and b sorts ahead of a. Equal HR and equal distance give 0.
    /// </summary>
    public class HRDerbyComparer : IComparer<HomeRunDerbyRecord>
    {
        public int Compare(HomeRunDerbyRecord a, HomeRunDerbyRecord b)
        {
            int result = b.m_HomeRunCount.CompareTo(a.m_HomeRunCount);

            if (result == 0)
            {
                // The three ifs are checked in turn and at most one matches, so the result is 0,
                // -1 or 1.
                if (b.m_fBestDist == a.m_fBestDist)
                    result = 0;
                if (b.m_fBestDist < a.m_fBestDist)
                    result = -1;
                if (b.m_fBestDist > a.m_fBestDist)
                    result = 1;
            }
            return result;
        }
    }
    #endregion
}
