/*
 * Drives a text-broadcast view of a simulated baseball game, one simulation step per timer tick,
 * alongside a help-text holder, a camera-settings component and a sprite ball-trail effect.
 * Initialize picks the simulation manager for the game mode, OnEnter sets the tick interval and
 * enables Update, and Update then ticks tweens and, while m_On is set, waits out m_Interval. On
 * each tick it either shows a prompt, hands control to the play scene through TBCToPlay, or
 * advances the simulation. When the simulation reports the game over, scores are written back and,
 * after six seconds, GoGameEnd pushes the result scene for the current mode.
 */
using System;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;

public class HelpTextManager
{
    public const float cfDisplayTime = 3f;
    private float fDisplayTime = 0f;
    private bool[] bHelpDisplay;
    private bool[] bHelpDisplayFirst;
    private int[] arrHelpNumber;
    public GameObject[] UIHelpText;
    public s_LevelManager LEVEL_MANAGER;
    public HelpTextManager()
    {
    }
    public void Initialize(s_LevelManager g)
    {
    }
    public void DisableDisplayText(HELP_TEXT_TYPE eType, int nNumber)
    {
    }
    public void DisplayText(HELP_TEXT_TYPE[] eType, int nNumber)
    {
    }
    public void ClearDisplay()
    {
    }
    public void Update()
    {
    }
}
/// <summary>
/// Unity component whose public fields are camera tuning values set in the inspector; the shown
/// code only gives their defaults, with each Vector2 holding a pair such as 3 and 9.
/// </summary>
public class PlayCameraSetting : MonoBehaviour
{
    public bool StartTraceCamera;
    public float moveCameraZ = -20f;
    public float fovSpeed = 5f;
    public float AttackAddfovSpeed = 3f;
    public float AddfovSpeedFromCameradistance = 0.0001f;
    public Vector2 fovAttack = new Vector2(3f, 9f);
    public Vector2 fovDefense = new Vector2(3f, 9f);
    public Vector2 FoulfovAttack = new Vector2(12f, 12f);
    public Vector2 FoulfovDefense = new Vector2(12f, 12f);
    public float FoulDistance = 50f;
    public float moveCameraY = 10f;
    public float limitAngleX = 15f;
    public float moveCameraSpeed = 7f;
    public float hitDelayMaxTime = 0.7f;
    public float ThrowBallSpeed = 0.7f;
    public float CatcherTargetSpeed = 0.3f;
    public float defaultTargetY = 1.5f;
    public PlayCameraSetting()
    {
    }
}
public class TextBroadCastSceneManager
{
    /// <summary>
    /// Guards Initialize so that a second call leaves the existing setup untouched.
    /// </summary>
    private bool m_bInitialize = false;
    public HDLSceneManager m_SceneManager;
    public TextBroadCastSceneUI m_SceneUI;
    public bool m_Play;
    public bool m_On;
    public bool m_AlreadyPause;
    public bool m_CareerPlayCancel;
    public uint m_HomeTeam;
    public uint m_AwayTeam;
    public AISimulationManager m_SimulationManager;
    public float m_Time;
    public bool m_gameEnd;
    public float m_GameEndAutoTime;
    /// <summary>
    /// Both text arrays are sized to 10 in Initialize and are null until it runs.
    /// </summary>
    public string[] m_Text;
    public TEXT_COLOR_TYPE[] m_TextType;
    public bool m_InBatterBox;
    public float m_Interval;
    public bool m_ChancePlayInterventionCancel;
    public bool m_bMsgBox;
    public int m_beforeTime;
    public bool m_bNetworkdAlarm;
    public static float INTERVARSPEED_DEFAULT = 2f;
    public static float INTERVARSPEED_FAST = 4f;
    /// <summary>
    /// Initialize puts this static back to the default speed, so a fast speed chosen earlier does
    /// not carry into a new game.
    /// </summary>
    public static float INTERVARSPEED = INTERVARSPEED_DEFAULT;
    public static float INTERVARTIME = 0f;
    public static float INTERVARTIMEFAST = 0f;
    public PlayTweenManager m_TweenManager = new PlayTweenManager();
    /// <summary>
    /// Separate from m_gameEnd: this flag only makes GoGameEnd run once, while m_gameEnd switches
    /// Update into its end-of-game countdown.
    /// </summary>
    private bool bGameEnd;
    public TextBroadCastSceneManager()
    {
    }
    public void OnEnter()
    {
        // With INTERVARTIME at 0, Update acts on every frame where m_Time is above zero.
        this.m_Interval = TextBroadCastSceneManager.INTERVARTIME;
        this.m_SceneUI.OnEnter();
        this.m_TweenManager.OnEnter();
        // m_Play gates all of Update, including tweens, whereas m_On only gates the simulation.
        this.m_Play = true;
    }
    public void OnExit()
    {
        this.m_SceneUI.OnExit();
        this.m_Play = false;
    }
    public void Initialize(uint homeTeam, uint awayTeam, HDLSceneManager SceneManager)
    {
        if (true == this.m_bInitialize)
        {
            return;
        }
        // The tutorial shares the league simulation manager regardless of g_eGameMode, so this
        // check must come before the mode checks.
        if (Singlton<TutoManager>.I.GetActive())
        {
            this.m_SimulationManager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
        }
        else if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
        {
            this.m_SimulationManager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
        }
        else if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE)
        {
            this.m_SimulationManager = GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager;
        }
        else
        {
            this.m_SimulationManager = GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager;
        }
        // The UI is looked up by object name only when none was assigned, and it is bound to this
        // manager before anything else uses it.
        if (this.m_SceneUI == null)
        {
            this.m_SceneUI = GameObject.Find("TextBroadCastGroup").GetComponent<TextBroadCastSceneUI>();
            this.m_SceneUI.Init(this);
        }
        this.m_SceneManager = SceneManager;
        this.m_bInitialize = true;
        this.m_TweenManager.Init(this);
        // Both managers receive this instance, so they must be initialized after m_SceneManager is
        // set.
        this.m_SimulationManager.Initialize(this);
        this.m_Text = new string[10];
        this.m_TextType = new TEXT_COLOR_TYPE[10];
        this.m_HomeTeam = homeTeam;
        this.m_AwayTeam = awayTeam;
        this.m_InBatterBox = true;
        this.m_Time = 3.40282347E+38f;
        TextBroadCastSceneManager.INTERVARSPEED = TextBroadCastSceneManager.INTERVARSPEED_DEFAULT;
    }
    public bool OnBackButton()
    {
        if (this.m_SceneUI != null)
        {
            this.m_SceneUI.OnBackButton();
        }
        // Always reports the back press as unhandled after forwarding it to the UI.
        return false;
    }
    public void SetOff()
    {
        this.m_On = false;
    }
    public void SetOn()
    {
        // Does nothing while a tween is playing; otherwise it asks the UI to resume play.
        if (!this.m_TweenManager.IsPlay())
        {
            this.m_SceneUI.GoPlay(false);
        }
    }
    /// <summary>
    /// Reads the final score from the mode's stored simulation manager rather than
    /// m_SimulationManager. It writes the home score to team index 1 and the away score to team
    /// index 0, matching the home/away indexing used in Update.
    /// </summary>
    public void UpdateGameEnd()
    {
        int homeScore;
        int awayScore;
        if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
        {
            GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.GameResult(out homeScore, out awayScore);
            GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_Score = homeScore;
            GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_Score = awayScore;
            // IsMyHomeGround selects index 1 (home) or 0 (away) to find the player's team for the
            // pitcher record check.
            AISimulationTeam myTeam = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0];
            Singlton<LeagueManager>.I.LeagueMission.CheckCompletePitcherRecord(myTeam.m_Pitcher, true);
        }
        else if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE)
        {
            GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.GameResult(out homeScore, out awayScore);
            GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[1].m_Score = homeScore;
            GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[0].m_Score = awayScore;
        }
        else
        {
            GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager.GameResult(out homeScore, out awayScore);
            GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager.m_Team[1].m_Score = homeScore;
            GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager.m_Team[0].m_Score = awayScore;
        }
    }
    public void GoGameEnd()
    {
        if (this.bGameEnd == true)
        {
            return;
        }
        this.m_On = false;
        this.bGameEnd = true;
        // Player cache, unused assets and garbage are released before the result scene is pushed.
        GlobalData.GetPlayerCacheManager().ClearAll();
        Resources.UnloadUnusedAssets();
        GC.Collect();
        if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
        {
            GlobalData.GetLevelManager().PushScene(GameScene.LeagueMatchResultScene, false);
        }
        else if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE)
        {
            GlobalData.GetLevelManager().PushScene(GameScene.BattleMode_ResultScene, false);
        }
        else
        {
            GlobalData.GetLevelManager().PushScene(GameScene.MatchDay_ResultScene, false);
        }
    }
    public void Update()
    {
        if (!this.m_Play)
        {
            return;
        }
        this.m_TweenManager.Update();
        if (!this.m_On)
        {
            return;
        }
        // smoothDeltaTime is used for both timers, so a tick's length follows the smoothed frame
        // time.
        this.m_Time += Time.smoothDeltaTime;
        if (this.m_gameEnd)
        {
            this.m_GameEndAutoTime += Time.smoothDeltaTime;
            // After the simulation ends, Update waits just over 6 seconds of accumulated time
            // before moving to the result scene.
            if (this.m_GameEndAutoTime > 6f)
            {
                this.m_On = false;
                this.GoGameEnd();
            }
            return;
        }
        // Returning here leaves m_Time growing, so the tick fires on the first frame it passes
        // m_Interval.
        if (this.m_Time <= this.m_Interval)
        {
            return;
        }
        // The network inning alarm fires once per set flag: the flag is cleared before the popup,
        // and it needs both the config option and battle mode.
        if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE && GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_NetworkInningAlarm && true == this.m_bNetworkdAlarm)
        {
            this.m_bNetworkdAlarm = false;
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_vibe)
            {
                UnityToApp.Viration(1000);
            }
            this.m_SceneUI.ShowChancePlayPopUp(true);
            // Early returns here and below skip the m_Time reset at the end, so the next frame
            // re-checks straight away instead of waiting a full interval.
            return;
        }
        // A scoring chance either prompts the user, when the push option is on, or switches
        // straight to interactive play. It is skipped once m_ChancePlayInterventionCancel is set,
        // and that flag is cleared only after a normal simulation step.
        if (this.m_SimulationManager.IsScoringPosition() && !this.m_ChancePlayInterventionCancel)
        {
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_ChancePlayPush)
            {
                if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_vibe)
                {
                    UnityToApp.Viration(1000);
                }
                this.m_SceneUI.ShowChancePlayPopUp(true);
                return;
            }
            if (this.m_SceneManager != null)
            {
                this.m_SceneManager.TBCToPlay();
            }
        }
        else if (this.m_SimulationManager.IsAttackModeAttack())
        {
            if (this.m_SceneManager != null)
            {
                this.m_SceneManager.TBCToPlay();
            }
        }
        else
        {
            // For an NL home team (index 1), the fielding side is forced to change pitcher when
            // its ninth batting slot (index 8) does not hold a pitcher. That is team 1 in the top
            // inning when the player is at home, or team 0 in the bottom inning when away.
            if (this.m_SimulationManager.m_Team[1].m_eLeague == TEAM_LEAGUE.NL)
            {
                if (GlobalData.IsMyHomeGround())
                {
                    if (this.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP && !this.m_SimulationManager.m_Team[1].m_BatterLineup[8].GetPlayerCardBaseInfo().IsPitcher())
                    {
                        this.m_SimulationManager.ForceChangePitcher(1);
                    }
                }
                else if (this.m_SimulationManager.m_InningType == INNING_TYPE.eIT_BOTTOM && !this.m_SimulationManager.m_Team[0].m_BatterLineup[8].GetPlayerCardBaseInfo().IsPitcher())
                {
                    this.m_SimulationManager.ForceChangePitcher(0);
                }
            }
            // The career mission check runs only in non-all-star league games with career on and
            // not cancelled this step. It picks the player's own pitcher when their team fields,
            // or their base runners and current batter when it bats.
            if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE && Singlton<LeagueManager>.I.bCareerOn && !this.m_CareerPlayCancel && !LeagueManager.LeagueInfo.IsAllStarGame())
            {
                int lineupIndex = -1;
                HDLSceneManager sceneManager = (HDLSceneManager)GlobalData.GetGameManager();
                // While the career popup is open the simulation stays paused on every frame.
                if (sceneManager.m_MainUI.IsCareerPlayPopup())
                {
                    return;
                }
                AISimulationPlayer player;
                if (this.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP)
                {
                    if (GlobalData.IsMyHomeGround())
                    {
                        player = this.m_SimulationManager.m_Team[1].m_Pitcher;
                    }
                    else
                    {
                        // Only the first two base-runner slots are checked. The first runner with
                        // pending mission data opens the popup and ends this frame.
                        for (int i = 0; i < 2; i++)
                        {
                            if (this.m_SimulationManager.m_BaseRunner[i].m_Runner != null)
                            {
                                player = this.m_SimulationManager.m_BaseRunner[i].m_Runner;
                                Singlton<LeagueManager>.I.LeagueMission.CheckRecordEx(GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager, player, CareerMissionState.READY);
                                if (player.datalist.Count > 0)
                                {
                                    sceneManager.m_MainUI.ShowCareerPlayPopup(player);
                                    return;
                                }
                            }
                        }
                        // lineupIndex stays -1 when a pitcher is checked and is set to the batting
                        // slot only for batters.
                        lineupIndex = this.m_SimulationManager.m_Team[0].m_CurrBatterLineUp;
                        player = this.m_SimulationManager.m_Team[0].m_BatterLineup[lineupIndex];
                    }
                }
                else if (GlobalData.IsMyHomeGround())
                {
                    for (int j = 0; j < 2; j++)
                    {
                        if (this.m_SimulationManager.m_BaseRunner[j].m_Runner != null)
                        {
                            player = this.m_SimulationManager.m_BaseRunner[j].m_Runner;
                            Singlton<LeagueManager>.I.LeagueMission.CheckRecordEx(GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager, player, CareerMissionState.READY);
                            if (player.datalist.Count > 0)
                            {
                                sceneManager.m_MainUI.ShowCareerPlayPopup(player);
                                return;
                            }
                        }
                    }
                    lineupIndex = this.m_SimulationManager.m_Team[1].m_CurrBatterLineUp;
                    player = this.m_SimulationManager.m_Team[1].m_BatterLineup[lineupIndex];
                }
                else
                {
                    player = this.m_SimulationManager.m_Team[0].m_Pitcher;
                }
                Singlton<LeagueManager>.I.LeagueMission.CheckRecord(GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager, player, CareerMissionState.READY, lineupIndex);
                // A non-empty datalist means the mission check found something to offer. Its data
                // is cleared after the popup is shown, so the same result is not offered again.
                if (player.datalist.Count > 0)
                {
                    sceneManager.m_MainUI.ShowCareerPlayPopup(player);
                    player.datalist.Clear();
                    return;
                }
            }
            HiddenStat.Check();
            // Steps alternate: a batter first enters the box, and later ticks run BatterSimulation
            // until it sets m_turn, which brings the next batter in.
            if (this.m_InBatterBox)
            {
                this.m_SimulationManager.InBatterBox();
                this.m_InBatterBox = false;
            }
            else
            {
                // A false result from BatterSimulation marks the game as finished. The final
                // scores are stored at once, while the scene change waits for the end countdown.
                if (!this.m_SimulationManager.BatterSimulation())
                {
                    this.m_gameEnd = true;
                    this.UpdateGameEnd();
                }
                else if (this.m_SimulationManager.m_turn)
                {
                    this.m_InBatterBox = true;
                }
                // Game data is saved after every simulated step, including the step that ends the
                // game, to the store of the current mode.
                if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
                {
                    if (LeagueManager.LeagueInfo.IsAllStarGame())
                    {
                        GlobalData.GetLevelManager().m_GameDataStorage.m_OnAllStarGameDataDB.WriteData();
                    }
                    else
                    {
                        GlobalData.GetLevelManager().m_GameDataStorage.m_OnLeagueGameDataDB.WriteData();
                    }
                }
                else if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE)
                {
                    GlobalData.GetLevelManager().m_GameDataStorage.m_OnBattleModeGameDataDB.WriteData();
                }
                else if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
                {
                    GlobalData.GetLevelManager().m_GameDataStorage.m_OnMatchDayGameDataDB.WriteData();
                }
                if (this.m_SceneManager != null)
                {
                    this.m_SceneManager.SavePlayerData();
                }
                // Clearing both cancel flags lets the next step prompt again.
                this.m_ChancePlayInterventionCancel = false;
                this.m_CareerPlayCancel = false;
            }
        }
        // Restarts the interval only after a completed tick.
        this.m_Time = 0f;
    }
    /// <summary>
    /// The GameObject argument is not read; any caller simply switches to interactive play.
    /// </summary>
    public void GoCareerMission(GameObject go)
    {
        this.m_SceneManager.TBCToPlay();
    }
    public void SetPitcherInfo(AISimulationPlayer pitcher)
    {
        this.m_SceneUI.SetPitcherInfo(pitcher);
    }
}
public class AI_BallTrail_Effect : MonoBehaviour
{
    public UISpriteAnimation[] m_AniList;
    public float mFPS;
    public AI_BallTrail_Effect()
    {
    }
    /// <summary>
    /// Every animation starts paused and hidden, with its end callback set to hide it again.
    /// m_AniList needs at least one entry, because index 0 supplies the base rate.
    /// </summary>
    private void Awake()
    {
        for (int i = 0; i < this.m_AniList.Length; i++)
        {
            this.m_AniList[i].Pause();
            this.m_AniList[i].gameObject.SetActive(false);
            this.m_AniList[i].onAniEnd = new UISpriteAnimation.VoidDelegate(this.OnAniEnd);
        }
        // The base frame rate is cached once, so each Play scales from it and calls don't
        // compound.
        this.mFPS = this.m_AniList[0].framesPerSecond;
    }
    private void start()
    {
    }
    public void Play(int Idx, float speed)
    {
        this.m_AniList[Idx].gameObject.SetActive(true);
        // The rate is truncated to an int; for example a base of 30 at speed 0.7 gives 21, and a
        // speed below 1/30 gives 0.
        this.m_AniList[Idx].framesPerSecond = (int)(this.mFPS * speed);
        // Restarting from the first frame lets a still-running trail be replayed from the start.
        this.m_AniList[Idx].ResetToBeginning();
    }
    /// <summary>
    /// Hides the finished sprite's object so the next Play activates it afresh.
    /// </summary>
    public void OnAniEnd(UISprite go)
    {
        go.gameObject.SetActive(false);
    }
}
