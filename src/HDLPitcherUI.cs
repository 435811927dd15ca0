/*
 * Drives the pitcher-side UI through the phases of one pitch. Initialize finds every widget by
 * name. After that, the Show* methods switch groups on and off in this order: pitch selection
 * while the pitcher gets ready, the release timing gauge, the release result, the ball in flight,
 * and the speed and strike/ball readout. Most methods reach the scene through the HDLSceneManager
 * returned by GlobalData.GetGameManager. The selected pitch type passes from OnPitchButton to
 * SetPitcherThrowTiming through that manager's m_PrecdictNo. AdjustPitcherGauge computes the gauge
 * size that UpdatePitchGauge and GetGaugeSize later read, so it has to run before them.
 */
using System;
using UnityEngine;

public class HDLPitcherUI
{
    /// <summary>
    /// Toggle for winning-shot mode. ShowPitcherThrowTimingUI shows it only when the pitcher
    /// reports IsEnableWinningShot, and OnPerfectButton reads its checked state.
    /// </summary>
    public GameObject			m_PerfectButton;
    GameObject					m_PitcherGroup;
    GameObject					m_PitchGroup;

    GameObject					m_PitchGauge;
    GameObject					m_PitchGaugeZone_Perfect;
    GameObject					m_PitchGaugeZone_Good;
    GameObject					m_PitchGaugeZone_Normal;
    GameObject					m_PitchPoint;

    GameObject					m_PitchDirGroup;
    /// <summary>
    /// Five direction arrows. Index 0..4 holds PitchDir_1..PitchDir_5, and SetPitchTurnAndCount
    /// shows the first Count of them.
    /// </summary>
    GameObject[]				m_PitchDir;

    float m_pitchGaugeOrigWidth;//픽셀단위
    float m_pitchGaugeOrigHeight;
    float m_pitchZoneOrigWidth;//픽셀단위
    float m_pitchZoneOrigHeight;
    /// <summary>
    /// Gauge half-size in the 800x480-scaled units that AdjustPitcherGauge computes. It stays zero
    /// until that method runs, and UpdatePitchGauge and GetGaugeSize read it.
    /// </summary>
    float m_PitchGaugeWidth;//픽셀단위
    float m_PitchGaugeHeight;

    GameObject					m_PitcherThrowTimingGroup;
    GameObject					m_PitcherThrowGroup;
    GameObject					m_PitcherThrowEndGroup;


    UILabel						m_UIPictherBallSpeed;
    UILabel						m_UIPictherBallType;
    UILabel						m_UIThrowResult;
    UISprite					m_PitchRelease_Bad = null;
    UILabel						m_Release_Bad_Label = null;

    [HideInInspector]
    public GameObject						m_PredictGroup;

    /// <summary>
    /// These eight-slot arrays are indexed by the pitch slot, (int)BPLAYER_PITCH. Slot order is
    /// fixed by the button order set in Initialize.
    /// </summary>
    UILabel[]					m_ControlObject_Title = new UILabel[8];
    UILabel[]					m_PredictGrade = new UILabel[8];
    GameObject[]                m_PredictHiddenStat = new GameObject[8];
    GameObject[]                m_ControlObject;
    public GameObject						m_PitcherZone;

    GameObject					m_PerfectEffect;

    [HideInInspector]
    public E_PITCHERUI_PITCH    m_eCurrentPitch = E_PITCHERUI_PITCH.ePP_NONE;

    /// <summary>
    /// GameObject.Find returns only active objects, and the end of this method deactivates most of
    /// what it finds. It therefore has to run once, while the whole pitcher hierarchy is still
    /// active.
    /// </summary>
    public void Initialize()
    {
		m_PerfectButton						= GameObject.Find("PerfectButton");
	    m_PerfectButton.GetComponent<UIButton>().ClickDelegate = OnPerfectButton;
	    // The default click sound is turned off because OnPerfectButton plays its own click sound.
	    m_PerfectButton.GetComponent<UIToggle>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;

		m_PitcherGroup						= GameObject.Find("PitcherGroup");
		m_PitchGroup						= GameObject.Find("PitchGroup");
        m_PitchGaugeZone_Perfect            = GameObject.Find("PitchGaugeZone_P");
        m_PitchGaugeZone_Good               = GameObject.Find("PitchGaugeZone_G");
        m_PitchGaugeZone_Normal             = GameObject.Find("PitchGaugeZone_N");
		m_PitchPoint						= GameObject.Find("PitchPoint");
        // The untouched sprite sizes are captured here, before any scaling. Later scale
        // calculations divide a wanted pixel size by these to get a localScale.
        m_pitchZoneOrigWidth = m_PitchGaugeZone_Normal.GetComponent<UISprite>().width;
        m_pitchZoneOrigHeight = m_PitchGaugeZone_Normal.GetComponent<UISprite>().height;
        m_PitchGauge = GameObject.Find("PitchGauge");
        m_pitchGaugeOrigWidth = m_PitchGauge.GetComponent<UISprite>().width;
        m_pitchGaugeOrigHeight = m_PitchGauge.GetComponent<UISprite>().height;

		m_PitchDirGroup						= GameObject.Find("PitchDirGroup");
		m_PitchDir							= new GameObject[5];
		// Names are 1-based but the array is 0-based, so PitchDir_1 lands at index 0.
		for(int i = 1 ; i <= 5 ; ++i)
		{
			m_PitchDir[i - 1] = GameObject.Find("PitchDir_" + i);
		}

		m_PitcherThrowTimingGroup			= GameObject.Find("PitcherThrowTimingGroup");
		m_PitcherThrowGroup					= GameObject.Find("PitcherThrowGroup");

        m_PitchRelease_Bad                  = GameObject.Find("Release_Bad").GetComponent<UISprite>();
        m_Release_Bad_Label                 = m_PitchRelease_Bad.transform.FindChild("Release_Bad_Label").GetComponent<UILabel>();
		m_PitcherThrowEndGroup				= GameObject.Find("PitcherThrowEndGroup");

		m_UIPictherBallSpeed				= m_PitcherThrowEndGroup.transform.FindChild("PictherBallSpeed").GetComponent<UILabel>();
		m_UIPictherBallType					= m_PitcherThrowEndGroup.transform.FindChild("PictherBallType").GetComponent<UILabel>();    
		m_UIThrowResult						= m_PitcherThrowEndGroup.transform.FindChild("ThrowResult").GetComponent<UILabel>();
        m_PitcherZone                       = GameObject.Find("PictherSZone");
        m_PerfectEffect                     = GameObject.Find("Release_Perfect_Effect");

        m_PerfectEffect.SetActive(false);
        m_PredictGroup						= GameObject.Find("PredictGroup");
        m_ControlObject                     = new GameObject[8];

        // The array position of each button is its pitch slot. OnPitchButton casts Array.IndexOf
        // on this array to BPLAYER_PITCH, so this order must match that enum.
        m_ControlObject[0]					= m_PredictGroup.transform.FindChild("4FBButton").gameObject;
        m_ControlObject[1]                  = m_PredictGroup.transform.FindChild("CHGButton").gameObject;
        m_ControlObject[2]                  = m_PredictGroup.transform.FindChild("SLDButton").gameObject;
        m_ControlObject[3]                  = m_PredictGroup.transform.FindChild("CRVButton").gameObject;
        m_ControlObject[4]                  = m_PredictGroup.transform.FindChild("FRKButton").gameObject;
        m_ControlObject[5]                  = m_PredictGroup.transform.FindChild("SNKButton").gameObject;
        m_ControlObject[6]					= m_PredictGroup.transform.FindChild("KNUButton").gameObject;
        m_ControlObject[7]                  = m_PredictGroup.transform.FindChild("2FBButton").gameObject;

        for (int i = 0; i < 8; ++i)
        {
            m_ControlObject_Title[i] = m_ControlObject[i].transform.FindChild("Label").GetComponent<UILabel>();
            m_PredictGrade[i] = m_ControlObject[i].transform.FindChild("Grade").GetComponent<UILabel>();
            m_PredictHiddenStat[i] = m_ControlObject[i].transform.FindChild("PredictHiddenStat").gameObject;
            // onClickEx passes the clicked GameObject, which OnPitchButton uses to recover the
            // slot index.
            m_ControlObject[i].GetComponent<UIButton>().onClickEx = OnPitchButton;
        }

        // Only the top-level groups are hidden here. The gauge, its zones, the point and the
        // direction group keep whatever state they were in until a Show* method sets them.
        m_PredictGroup.SetActive(false);
		m_PitcherGroup.SetActive(false);
        m_PitcherZone.SetActive(false);
		m_PitcherThrowTimingGroup.SetActive(false);
		m_PitcherThrowGroup.SetActive(false);
        
        m_PitcherThrowEndGroup.SetActive(false);
        m_PerfectButton.SetActive(false);

    }

    /// <summary>
    /// Shows the strike zone and pitch buttons, resets the selection through SetPredict, and fits
    /// the zone to the pitch camera. At league level eLL_EXTREME or above, the zone and ball
    /// markers are hidden again, and the gauge and point are switched back on in case an earlier
    /// throw hid them.
    /// </summary>
    public void ShowPitcherReadyUI()
    {
        m_PitcherZone.SetActive(true);

        m_PredictGroup.SetActive(true);

        m_PerfectButton.SetActive(false);

        SetPredict();

        AdjustStrikeZone();

        HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
        SceneMgr.m_MainUI.ActiveAllBall(true);

        if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
        {
            if (LeagueManager.LeagueInfo.GetLeagueLevel() >= LEAGUE_LEVEL.eLL_EXTREME)
            {
                m_PitcherZone.SetActive(false);
                SceneMgr.m_MainUI.ActiveAllBall(false);
                
                m_PitchGauge.SetActive(true);
                m_PitchPoint.SetActive(true);
            } 
        }
    }

    /// <summary>
    /// Passes the strike zone object and the pitch camera object to GameUI.AdjustStrikeZoneUI,
    /// which places the zone.
    /// </summary>
    public void AdjustStrikeZone()
    {
        HDLSceneManager         SceneMgr        = (HDLSceneManager)GlobalData.GetGameManager();
        HDLHitScene             HitScene        = SceneMgr.m_HDLHitScene;
        GameUI.AdjustStrikeZoneUI(m_PitcherZone, HitScene.m_CameraManager.GetPitchCameraObj());
    }

    /// <summary>
    /// Hides every pitcher group. The strike zone stays visible only when ShowPitcherZone is true,
    /// neither the strike nor the looking strike-out marker is active, and the ball count is 3 or
    /// less.
    /// </summary>
    public void OnExit(bool ShowPitcherZone = false)
    {
		m_PredictGroup.SetActive(false);
		m_PitcherGroup.SetActive(false);
		m_PitcherThrowTimingGroup.SetActive(false);
		m_PitcherThrowGroup.SetActive(false);
        m_PitcherThrowEndGroup.SetActive(false);
        m_PerfectButton.SetActive(false);

        if (ShowPitcherZone)
        {
            HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
            if (SceneMgr.m_HDLHitScene.m_SceneUI.m_Strike.activeSelf || SceneMgr.m_HDLHitScene.m_SceneUI.m_StrikeOutLooking.activeSelf)
            {
                m_PitcherZone.SetActive(false);  
            }
            else if (SceneMgr.GetBallCount() <= 3)
            {
                m_PitcherZone.SetActive(true);
            }
        }
        else
        {
            m_PitcherZone.SetActive(false);
        }
    }

    /// <summary>
    /// Switches from pitch selection to the timing gauge. SetPitcherThrowTiming turns the gauge
    /// zones on, so the extreme-league check after it must stay last to hide them again.
    /// </summary>
    public void ShowPitcherThrowTimingUI()
    {
		m_PredictGroup.SetActive(false);
 
        m_PitcherGroup.SetActive(true);
        m_PitcherThrowTimingGroup.SetActive(true);
        m_PitchGroup.SetActive(true);

        HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
        HDLHitScene HitScene = SceneMgr.m_HDLHitScene;

        bool bIsEnableWinningShot = HitScene.m_PlayerPitcher.IsEnableWinningShot();
        m_PerfectButton.SetActive(bIsEnableWinningShot);

        SetPitcherThrowTiming();

        if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
        {
            if (LeagueManager.LeagueInfo.GetLeagueLevel() >= LEAGUE_LEVEL.eLL_EXTREME)
            {
                m_PitchGaugeZone_Perfect.SetActive(false);
                m_PitchGaugeZone_Good.SetActive(false);
                m_PitchGaugeZone_Normal.SetActive(false);
            } 
        }
    }

    /// <summary>
    /// Shows the release grade of the current throw. At extreme league level it also hides the
    /// gauge and point, which ShowPitcherReadyUI re-enables for the next pitch.
    /// </summary>
    public void ShowPitcherThrowUI()
    {
        m_PerfectButton.SetActive(false);
        m_PitcherThrowGroup.SetActive(true);
        SetPitcherThrow();

        if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
        {
            if (LeagueManager.LeagueInfo.GetLeagueLevel() >= LEAGUE_LEVEL.eLL_EXTREME)
            {
                m_PitchGauge.SetActive(false);
                m_PitchPoint.SetActive(false);
            } 
        }

        HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
        if (SceneMgr != null)
        {
            SceneMgr.S_ZoneInvoke();
        }
    }

    /// <summary>
    /// Hides the gauge group (gauge, zones and point) once the ball is in flight.
    /// </summary>
    public void ShowPitcherThrowBallUI()
    {
        m_PitchGroup.SetActive(false);
    }

    /// <summary>
    /// The end group is reparented under the strike zone in SetPitcherThrowEnd, so the zone is
    /// forced visible here; a hidden parent would hide the readout too.
    /// </summary>
    public void ShowPitcherThrowEndUI(bool _Strike, Vector3 _Position)
    {
        m_PitcherThrowEndGroup.SetActive(true);
        SetPitcherThrowEnd(_Strike, _Position);
        if (!m_PitcherZone.activeSelf)
        {
            m_PitcherZone.SetActive(true);
        }
    }


    /// <summary>
    /// Rebuilds all eight pitch buttons. A slot whose pitch type is -1 has no pitch, so its button
    /// and grade are hidden. Other slots get the normal sprite, the pitch name from the card base
    /// info, and a grade that IconConverter builds from the AI player's card value. Clears the
    /// current selection at the end.
    /// </summary>
    public void SetPredict() 
    {
        HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
        BPlayerCardBaseInfo PitcherBaseInfo = SceneMgr.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo();

        // The loop casts the enum straight to array indexes, so the slot values it visits must
        // stay within 0..7.
        for (BPLAYER_PITCH pitch = BPLAYER_PITCH.eBP_PITCH1; (int)pitch < 8; ++pitch)
        {
            if (PitcherBaseInfo.GetPitcherPitchType(pitch) == -1)
            {
                m_ControlObject[(int)pitch].SetActive(false);
                m_PredictGrade[(int)pitch].gameObject.SetActive(false);
            }
            else
            {
                m_ControlObject[(int)pitch].SetActive(true);
                UISprite spriteSelfBtnImg = (UISprite)m_ControlObject[(int)pitch].transform.FindChild("ColorSprite").GetComponent<UISprite>();
                spriteSelfBtnImg.spriteName = "board_Pitching_normal";

                m_ControlObject_Title[(int)pitch].text = PitcherBaseInfo.GetPitcherPitchName(pitch);

                m_PredictGrade[(int)pitch].gameObject.SetActive(true);

                PlayerCard playercardInfo = SceneMgr.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo();

                m_PredictGrade[(int)pitch].text = IconConverter.GetPitchValue(playercardInfo.GetPitcherPitchValue(pitch));
            }
        }

        m_eCurrentPitch = E_PITCHERUI_PITCH.ePP_NONE;
    }

    /// <summary>
    /// For each HiddenAddPitch entry, a nonzero value turns that slot's grade orange and shows its
    /// hidden-stat marker, and zero sets it back to white. Index i goes straight into the
    /// eight-slot arrays, so the card should carry at most eight entries.
    /// </summary>
    public void UpdateHiddenStat(PlayerCard card)
    {
        for (int i = 0; i < card.HiddenAddPitch.Length; ++i)
        {
            if (card.HiddenAddPitch[i] != 0)
            {
                m_PredictGrade[i].color = new Color(255f / 255f, 116f / 255f, 0f / 255f);
                m_PredictHiddenStat[i].SetActive(true);
            }
            else
            {
                m_PredictGrade[i].color = Color.white;
                m_PredictHiddenStat[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// A pitch type button while the pitcher gets ready: that pitch is chosen (its button lit) and
    /// the release timing gauge starts; the throw then goes on the right stick.
    /// </summary>
    void OnPitchButton(GameObject go)
    {
        HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
        // Clicks are ignored unless the scene is in the prepare state, so a button pressed during
        // the throw does nothing.
        if (SceneMgr.m_HDLHitScene.m_SceneState.GetSceneState() != (int)PITCHER_SCENESTATE.ePS_PREPARE)
            return;

        int index = Array.IndexOf(m_ControlObject, go);
        // SetPredict sets every button back to the normal sprite and clears m_eCurrentPitch, so
        // SetCurrentPredict then highlights only the clicked one and sees it as a new selection.
        SetPredict();
        SetCurrentPredict(index, true);
        // Stores the pitch type id rather than the slot index. SetPitcherThrowTiming uses it to
        // look up turn, count and ball data.
        SceneMgr.m_PrecdictNo = SceneMgr.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo().GetPitcherPitchType((BPLAYER_PITCH)index);
        SceneMgr.m_HDLHitScene.SetActiveThrowTiming();
    }

    /// <summary>
    /// With bActive false, the slot's sprite is only set back to normal. With true, it gets the
    /// select sprite, and the pitch sound plays only if the slot differs from m_eCurrentPitch.
    /// </summary>
    public void SetCurrentPredict(int index, bool bActive)
    {
        HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
        BPlayerCardBaseInfo PitcherBaseInfo = SceneMgr.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo();
         
        if (bActive == false)
        {
            UISprite spriteSelfBtnImg = (UISprite)m_ControlObject[index].transform.FindChild("ColorSprite").GetComponent<UISprite>();
            spriteSelfBtnImg.spriteName = "board_Pitching_normal";
        }
        else
        {
            UISprite spriteSelfBtnImg = (UISprite)m_ControlObject[index].transform.FindChild("ColorSprite").GetComponent<UISprite>();
            spriteSelfBtnImg.spriteName = "board_Pitching_select";

            if (m_eCurrentPitch != (E_PITCHERUI_PITCH)index)
            {
                m_eCurrentPitch = (E_PITCHERUI_PITCH)index;
                CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_PITCH);
            }
        }
    }

    /// <summary>
    /// Prepares the gauge for a new throw. The winning-shot toggle is unchecked first, so each
    /// pitch starts in normal mode with the gauge visible.
    /// </summary>
    void SetPitcherThrowTiming()
    {
        m_PerfectButton.GetComponent<UIToggle>().value = false;
        SetActivePitchGauge(true);

        byte Turn;
        byte Count;
		
        HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
        GameRule.GetPitcherPitchTurnAndCount(SceneMgr.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData, SceneMgr.m_PrecdictNo, out Turn, out Count);

        SetPitchTurnAndCount(Turn, Count);
        AdjustPitcherGauge();

        int CheckBall = SceneMgr.m_PrecdictNo;
        BALLDATA pBallData = GlobalData.GetLevelManager().m_BallDataManager.GetBallData(CheckBall);
        // If no ball data exists for the chosen type, an error is logged and the label falls back
        // to the name for id 0.
        if (pBallData == null)
        {
            Debug.LogError("ballData == NULL");
            m_UIPictherBallType.text = BPlayerStatePitcherPitchTBL.GetEngName(0);
        }
        else
        {
            m_UIPictherBallType.text = BPlayerStatePitcherPitchTBL.GetEngName((uint)pBallData.ID);
        }
    }

    /// <summary>
    /// Shows the release grade that the hit scene recorded for the current throw.
    /// </summary>
    public void SetPitcherThrow()
    {
        HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
        OnPitchBallRelease(SceneMgr.m_HDLHitScene.GetCurPitchRelease());
    }
    
	/// <summary>
	/// Places the speed and result readout at _Position, in the strike zone's local space. Speed
	/// shows as BallSpeed / 1.6, truncated: 150 gives 93.75 and shows "93 MPH".
	/// </summary>
	public void SetPitcherThrowEnd(bool _Strike, Vector3 _Position)
    {
        m_PitcherThrowEndGroup.transform.parent = m_PitcherZone.transform;
        m_PitcherThrowEndGroup.transform.localPosition = _Position;

		int BallSpeed = 0;
        HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();   
        HDLHitScene HitScene = SceneMgr.m_HDLHitScene; 
        BALLDATA BallData = GlobalData.GetLevelManager().m_BallDataManager.GetBallData(HitScene.GetCurrBallTypeID());
        GetBallSpeed(BallData, out BallSpeed);

        m_UIPictherBallSpeed.text = String.Format("{0} MPH", (int)(BallSpeed / 1.6));
      
        if (_Strike)
        {
            m_UIThrowResult.text = "S";
        }
        else
        {
            m_UIThrowResult.text = "B";
        }
    }

    /// <summary>
    /// Resizes the gauge from a 0..1-style scale value as w + w*max*value. For example, w=40,
    /// max=0.5 and value=1 give 60, so localScale.x = 60*2/origWidth. The group is then moved to
    /// the pitch indicator by projecting it to screen through the game camera and back through the
    /// object named "Camera", with z flattened to 0.
    /// </summary>
    public void UpdatePitchGauge(float fPitchGaugeScaleValue)
    {

        float _ReleaseSizeMax = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_SIZE_MAX);
        float scaleX = m_PitchGaugeWidth + m_PitchGaugeWidth * _ReleaseSizeMax * fPitchGaugeScaleValue;
        float scaleY = m_PitchGaugeWidth + m_PitchGaugeWidth * _ReleaseSizeMax * fPitchGaugeScaleValue; 

        HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
        HDLHitScene HitScene = SceneMgr.m_HDLHitScene;

        Camera cam = HitScene.m_CameraManager.GetCamera().camera;
        Vector3 awayScoreIndicatorPos = cam.WorldToScreenPoint(SceneMgr.m_HDLHitScene.m_SceneUI.m_PitchIndicatorPos);

        GameObject cameraObj = GameObject.Find("Camera");
        Vector3 posIndicator = cameraObj.GetComponent<Camera>().ScreenToWorldPoint(awayScoreIndicatorPos);
        m_PitchGroup.transform.position = new Vector3(posIndicator.x,posIndicator.y,0f);

        m_PitchGauge.transform.localScale = new Vector3(scaleX * 2f / m_pitchGaugeOrigWidth, scaleY * 2f / m_pitchGaugeOrigHeight, 0f);
        // The scene UI gets the group's local position so the release result appears where the
        // gauge is.
        HitScene.m_SceneUI.SetPitchReleaseResultPosition(m_PitchGroup.transform.localPosition);
    }

    /// <summary>
    /// Sizes and places the gauge from the pitcher's control stat. GameRule turns the stat into
    /// controlValue, and the gauge centre sits at x = controlValue/2 and y = (SZONE_YWIDTH +
    /// SZONE_YHEIGHT)/2 - controlValue/2. The gauge size is the on-screen distance between that
    /// point and the point shifted by (-controlValue, +controlValue).
    /// </summary>
    public void AdjustPitcherGauge()
    {
        HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();

        float _pitcherControl = SceneMgr.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.PitcherControl(true);
        float PitcherPosY = (GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH) + GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT)) * 0.5f;
        float controlValue = GameRule.GetPitcherControlValue((ushort)_pitcherControl);
		
        Vector3 TargetPos = new Vector3(0f + controlValue * 0.5f,PitcherPosY - controlValue * 0.5f,0f);
      
        HDLHitScene HitScene = SceneMgr.m_HDLHitScene;

        Camera cam = HitScene.m_CameraManager.GetCamera().camera;
        Vector3 awayScoreIndicatorPos = cam.WorldToScreenPoint(TargetPos);

        GameObject cameraObj = GameObject.Find("Camera");
        Vector3 posIndicator = cameraObj.GetComponent<Camera>().ScreenToWorldPoint(awayScoreIndicatorPos);
        // Depth is zeroed so the gauge sits on the UI plane, whatever depth ScreenToWorldPoint
        // returned.
        posIndicator.z = 0f;
        m_PitchGroup.transform.position = posIndicator;

        Vector3 v2Center = cam.WorldToScreenPoint(TargetPos); ;
        TargetPos.x -= controlValue;
        TargetPos.y += controlValue;
        Vector3 v2Dest = cam.WorldToScreenPoint(TargetPos);

        float _DeltaX = v2Dest.x - v2Center.x;
        float _DeltaY = v2Dest.y - v2Center.y;
        // Screen deltas are rescaled to 800x480 units. On a 1600x960 screen, a delta of 100 by 80
        // pixels becomes 50 by 40.
        _DeltaX *= (800.0f / (float)Screen.width);
        _DeltaY *= (480.0f/  (float)Screen.height);

        float ScaleX = _DeltaX / m_pitchGaugeOrigWidth;
        float ScaleY = _DeltaY / m_pitchGaugeOrigHeight;

        // Unlike the zones below and UpdatePitchGauge, this scale has no factor of 2.
        m_PitchGauge.transform.localScale = new Vector3(ScaleX, ScaleY, 1f);

        m_PitchGaugeWidth = _DeltaX;
        m_PitchGaugeHeight = _DeltaY;

        // Each zone uses the same w + w*max*rate formula as UpdatePitchGauge with its own rate
        // from the scene UI. A zone's outline is therefore the size the gauge has when its scale
        // value equals that rate.
        float _ReleaseSizeMax = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_SIZE_MAX);
        float scaleX = m_PitchGaugeWidth + m_PitchGaugeWidth * _ReleaseSizeMax * SceneMgr.m_HDLHitScene.m_SceneUI.m_PitchGaugeZone_NormalRate;
        float scaleY = m_PitchGaugeWidth + m_PitchGaugeWidth * _ReleaseSizeMax * SceneMgr.m_HDLHitScene.m_SceneUI.m_PitchGaugeZone_NormalRate;
        m_PitchGaugeZone_Normal.transform.localScale = new Vector3(scaleX * 2f / m_pitchZoneOrigWidth, scaleY * 2f / m_pitchZoneOrigHeight, 0f);

        scaleX = m_PitchGaugeWidth + m_PitchGaugeWidth * _ReleaseSizeMax * SceneMgr.m_HDLHitScene.m_SceneUI.m_PitchGaugeZone_GoodRate;
        scaleY = m_PitchGaugeWidth + m_PitchGaugeWidth * _ReleaseSizeMax * SceneMgr.m_HDLHitScene.m_SceneUI.m_PitchGaugeZone_GoodRate;
        m_PitchGaugeZone_Good.transform.localScale = new Vector3(scaleX * 2f / m_pitchZoneOrigWidth, scaleY * 2f / m_pitchZoneOrigHeight, 0f);

        scaleX = m_PitchGaugeWidth + m_PitchGaugeWidth * _ReleaseSizeMax * SceneMgr.m_HDLHitScene.m_SceneUI.m_PitchGaugeZone_PerfectRate;
        scaleY = m_PitchGaugeWidth + m_PitchGaugeWidth * _ReleaseSizeMax * SceneMgr.m_HDLHitScene.m_SceneUI.m_PitchGaugeZone_PerfectRate;
        m_PitchGaugeZone_Perfect.transform.localScale = new Vector3(scaleX * 2f / m_pitchZoneOrigWidth, scaleY * 2f / m_pitchZoneOrigHeight, 0f);
    }
    
    /// <summary>
    /// Turn picks the arrow direction and Count the number of arrows. The group is enabled first,
    /// so a Turn of 0 from an earlier pitch does not keep it hidden.
    /// </summary>
    public void SetPitchTurnAndCount(byte Turn, byte Count)
    {
        m_PitchDirGroup.SetActive(true);
		
		// Turns 1..8 step clockwise by 45 degrees: 1 is 0°, 2 is 315°, down to 8 at 45°. Any other
		// nonzero value keeps the previous rotation with the group shown.
		switch(Turn)
		{
			case 0 : m_PitchDirGroup.SetActive(false); 															break;		
			case 1 : m_PitchDirGroup.transform.localRotation = Quaternion.Euler(0f, 0f, 0f); 		 				break;					
			case 2 : m_PitchDirGroup.transform.localRotation = Quaternion.Euler(0f, 0f, 315f);		 				break;
			case 3 : m_PitchDirGroup.transform.localRotation = Quaternion.Euler(0f, 0f, 270f);		 				break;			
			case 4 : m_PitchDirGroup.transform.localRotation = Quaternion.Euler(0f, 0f, 225f);		 				break;
			case 5 : m_PitchDirGroup.transform.localRotation = Quaternion.Euler(0f, 0f, 180f); 		 				break;				
			case 6 : m_PitchDirGroup.transform.localRotation = Quaternion.Euler(0f, 0f, 135f); 		 				break;
			case 7 : m_PitchDirGroup.transform.localRotation = Quaternion.Euler(0f, 0f, 90f);  		 				break;			
			case 8 : m_PitchDirGroup.transform.localRotation = Quaternion.Euler(0f, 0f, 45f); 		 				break;	
		}

		// Arrow i is shown when Count > i, so Count 3 shows PitchDir_1..3, and any Count of 5 or
		// more shows all five.
		for(int i = 0 ; i < 5 ; ++i)
		{
			if(Count > i)
				m_PitchDir[i].SetActive(true);
			else
				m_PitchDir[i].SetActive(false);
		}
    }

    /// <summary>
    /// Derives the integer speed shown in SetPitcherThrowEnd. It multiplies the configured throw
    /// distance by 3600, divides by HitScene.m_fSecPrtMeter, multiplies by a view ratio from the
    /// ball data, then casts to int and divides by 1000. For example, distance 18, m_fSecPrtMeter
    /// 0.5 and ratio 1.2 give 155520, then 155. ballData is read without a check, so it must not be
    /// null.
    /// </summary>
    void GetBallSpeed(BALLDATA ballData, out int _outBallSpeed)
    {
        HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
        HDLHitScene HitScene = SceneMgr.m_HDLHitScene;

        float fTempMoveRate = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE);
        
		float changemovaDis = fTempMoveRate * 3600f / HitScene.m_fSecPrtMeter;
        MonoBehaviourExtend eClassType = GlobalData.GetGameManager();
        
        // The throw-view ratio is used only under the play manager when the play type is not
        // batter. Every other case uses the hit-view ratio.
        if (eClassType.GetClassType() == (uint)GAMEMANAGER_TYPE.eGMT_PLAY_MANAGER)
        {
            HDLSceneManager gm_SceneManager = (object)eClassType as HDLSceneManager;
            if (gm_SceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
            {
                _outBallSpeed = (int)(changemovaDis * ballData.fHitViewThrowRatio) / 1000;
            }
            else
            {
                _outBallSpeed = (int)(changemovaDis * ballData.fThrowViewThrowRatio) / 1000;
            }
        }
        else
        {
            _outBallSpeed = (int)(changemovaDis * ballData.fHitViewThrowRatio) / 1000;
        }
    }

    /// <summary>
    /// Checked puts the scene in winning-shot mode and hides the timing gauge. Unchecked returns to
    /// normal mode and shows the gauge again.
    /// </summary>
    public void OnPerfectButton()
    {
        bool bToggle = m_PerfectButton.GetComponent<UIToggle>().isChecked;
        HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
        if (bToggle)
        {
            SceneMgr.m_HDLHitScene.m_SceneState.SetPitcherMode(HDLS_PITCHER_MODE.eHDLS_PM_WINNINGSHOT);
            SetActivePitchGauge(false);
        }
        else
        {
            SceneMgr.m_HDLHitScene.m_SceneState.SetPitcherMode(HDLS_PITCHER_MODE.eHDLS_PM_NONE);
            SetActivePitchGauge(true);
        }

        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
    }

    /// <summary>
    /// Switches the gauge and its three zones together. m_PitchPoint is left unchanged.
    /// </summary>
    void SetActivePitchGauge(bool bActive)
    {
		m_PitchGauge.SetActive(bActive);
		m_PitchGaugeZone_Perfect.SetActive(bActive);
		m_PitchGaugeZone_Good.SetActive(bActive);
		m_PitchGaugeZone_Normal.SetActive(bActive);
    }
    
    /// <summary>
    /// Sets the release label's colour and localized text for each grade. Only a perfect release
    /// shows the effect, placed at the pitch indicator through the same camera round trip as
    /// UpdatePitchGauge. A value outside these four cases leaves the label and effect as they were.
    /// </summary>
    public void OnPitchBallRelease(BPLAYER_PITCH_RELEASE release)
    {
        switch (release)
        {
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:
                m_Release_Bad_Label.color = Color.red;
                m_Release_Bad_Label.text = BCommonStringTBL.GetStringG(7000134);
                m_PerfectEffect.SetActive(false);
                break;
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
                m_Release_Bad_Label.color = new Color(120f/255f, 120f/255f, 120f/255f);
                m_Release_Bad_Label.text = BCommonStringTBL.GetStringG(7000133);
                m_PerfectEffect.SetActive(false);
                break;
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
                m_Release_Bad_Label.color = new Color(0f/255f, 137f/255f, 255f/255f);
                m_Release_Bad_Label.text = BCommonStringTBL.GetStringG(7000132);
                m_PerfectEffect.SetActive(false);
                break;
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
                m_Release_Bad_Label.color = new Color(254f/255f, 113f/255f, 1f/255f);
                m_Release_Bad_Label.text = BCommonStringTBL.GetStringG(7000131);

                HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
                if (SceneMgr != null)
                {
                    m_PerfectEffect.SetActive(true);
                    HDLHitScene HitScene = SceneMgr.m_HDLHitScene;
                    Camera cam = HitScene.m_CameraManager.GetCamera().camera;
                    Vector3 awayScoreIndicatorPos = cam.WorldToScreenPoint(SceneMgr.m_HDLHitScene.m_SceneUI.m_PitchIndicatorPos);

                    GameObject cameraObj = GameObject.Find("Camera");
                    Vector3 posIndicator = cameraObj.GetComponent<Camera>().ScreenToWorldPoint(awayScoreIndicatorPos);
                    posIndicator.z = 0;
                    m_PerfectEffect.transform.position = posIndicator;
                }
                break;
        }
    }

    /// <summary>
    /// Returns the sprite's original pixel size and the last size AdjustPitcherGauge computed. The
    /// last two are zero until that method has run.
    /// </summary>
    public void GetGaugeSize(out float origWidth, out float origHeight, out float Width, out float Height)
    {
        origWidth = m_pitchGaugeOrigWidth;
        origHeight = m_pitchGaugeOrigHeight;
        Width = m_PitchGaugeWidth;
        Height = m_PitchGaugeHeight;
    }
}
