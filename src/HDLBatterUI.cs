/*
 * Drives the batter-side hitting UI by turning the strike zone, contact box, bat, bunt button and
 * pitch-result label group on or off for each phase of an at-bat. Initialize looks up every object
 * by name and must run before any other method, because all fields stay null until then. OnEnter
 * and the Show methods set which parts are visible. ShowStealBaseUI sizes the contact box from the
 * batter's contact value and places it and the bat at the hit indicator, and UpdateBatPos or
 * SetContactPosition move them later. SetHitGroup fills in the pitch type, speed and strike/ball
 * labels.
 */
using UnityEngine; 

public class HDLBatterUI
{
    GameObject m_Top;
    GameObject m_HitGroup;
    UILabel m_UIBallType;
    UILabel m_UIBallSpeed;
    UILabel m_UIBallResult;
    GameObject m_UIBallBG;

    GameObject m_BuntButton;

    public GameObject m_BatterZone;
    GameObject ContactBox;

    [HideInInspector]
    public GameObject Bat;

    GameObject anchor;

    /// <summary>
    /// Each lookup is by object name, so if an object is missing the next access on it throws. The
    /// bunt handler is added with +=, so each extra call to Initialize adds it again.
    /// </summary>
    public void Initialize()
    {
        m_Top = GameObject.Find("UIHitGroup");
        m_HitGroup = GameObject.Find("HitGUIGroup");
        m_UIBallType = m_HitGroup.transform.FindChild("A_BallType").GetComponent<UILabel>();
        m_UIBallSpeed = m_HitGroup.transform.FindChild("A_BallSpeed").GetComponent<UILabel>();
        m_UIBallResult = m_HitGroup.transform.FindChild("A_BallResult").GetComponent<UILabel>();
        m_UIBallBG = GameObject.Find("BallBG");
        m_BatterZone = GameObject.Find("BatterSzone");
        anchor = GameObject.Find("Anchor");

        // GameObject.Find returns only active objects, so each object must be looked up before it
        // is hidden here or further down.
        m_HitGroup.SetActive(false);
        m_BatterZone.SetActive(false);

        ContactBox = GameObject.Find("ContactBox");
        Bat = GameObject.Find("Bat");

        m_BuntButton = GameObject.Find("BuntButton");
        m_BuntButton.GetComponent<UIEventListener>().onPress += OnPressBuntButton;
        m_BuntButton.GetComponent<UIButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;

        m_BuntButton.SetActive(false);
        ContactBox.SetActive(false);
        Bat.SetActive(false);
    }

    /// <summary>
    /// Needs Initialize and an active HDLSceneManager. It shows the strike zone, balls, contact box
    /// and bat, and hides the bunt button.
    /// </summary>
    public void ShowStealBaseUI()
    {
        HDLSceneManager scene = GlobalData.GetGameManager() as HDLSceneManager;

        m_BatterZone.SetActive(true);
        scene.m_MainUI.ActiveAllBall(true);
        scene.m_MainUI.AdjustPitcherStrikeZone();

        ContactBox.SetActive( true );
        Bat.SetActive(true);

        m_BuntButton.SetActive(false);

        GameUI.AdjustStrikeZoneUI(m_BatterZone, scene.m_HDLHitScene.m_CameraManager.GetCamera());

        // The three listed pitcher hand values pick the batter's left-side contact value. Any
        // other hand value picks the right-side one.
        float fContact = 0f;
        if (scene.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTLH ||
            scene.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTRH ||
            scene.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTBH)
        {
            fContact = scene.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.BatterContactL(true);
        }
        else
        {
            fContact = scene.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.BatterContactR(true);
        }

        // A left hitter's bat is turned 180 degrees about Y. Otherwise the rotation is reset to
        // zero, so a turn left over from an earlier batter does not carry over.
        if (scene.m_HDLHitScene.m_PlayerBatter.IsLeftHitter())
        {
            Vector3 euler = new Vector3(0, 180, 0);
            Bat.transform.localRotation = Quaternion.Euler(euler);
        }
        else
        {
            Vector3 euler = new Vector3(0, 00, 0);
            Bat.transform.localRotation = Quaternion.Euler(euler);
        }

        // The extent is doubled and used for X and Y, and Z is flattened to zero. For example, an
        // extent of 0.3 gives a 0.6 by 0.6 box.
        float fExtSize = GameRule.GetContactExtSize(fContact) * 2f;
        ContactBox.transform.localScale = new Vector3(fExtSize, fExtSize, 0);
        // The hit indicator's UI X and Y are converted with a fixed Z of 0.001. The bat is then
        // placed on the box.
        ContactBox.transform.position = Utility.GetUIToWorldPos(new Vector3(scene.m_HDLHitScene.m_SceneUI.m_HitIndicator.transform.position.x, scene.m_HDLHitScene.m_SceneUI.m_HitIndicator.transform.position.y, 0.001f));
        Bat.transform.position = ContactBox.transform.position; 
    }

    //조절컨텍
    public void UpdateBatPos()
    {
        HDLSceneManager scene = GlobalData.GetGameManager() as HDLSceneManager;

        Bat.transform.position = Utility.GetUIToWorldPos(new Vector3(scene.m_HDLHitScene.m_SceneUI.m_HitIndicator.transform.position.x, scene.m_HDLHitScene.m_SceneUI.m_HitIndicator.transform.position.y, 0.001f));
    }

    /// <summary>
    /// The same UI position is converted for both objects, so the box and bat stay together.
    /// </summary>
    public void SetContactPosition( Vector3 Pos )
    {
        ContactBox.transform.position = Utility.GetUIToWorldPos(Pos);
        Bat.transform.position = Utility.GetUIToWorldPos(Pos);   
    }

    /// <summary>
    /// Shows the zone, bat and pitch-result labels. It hides the bunt button but leaves the contact
    /// box as it is.
    /// </summary>
    public void ShowStrikeUI( bool _Strike, Vector3 _Position )
    {
        m_BatterZone.SetActive(true);
        m_BuntButton.SetActive(false);

        Bat.SetActive(true);

        m_HitGroup.SetActive(true);
        SetHitGroup(_Strike, _Position);

        // In league mode at level eLL_NORMAL or above, the zone and all balls are hidden again
        // right after being shown.
        if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE
            && (int)LeagueManager.LeagueInfo.GetLeagueLevel() >= (int)LEAGUE_LEVEL.eLL_NORMAL)
        {
            m_BatterZone.SetActive(false);

            HDLSceneManager cur_scene = GlobalData.GetGameManager() as HDLSceneManager;
            cur_scene.m_MainUI.ActiveAllBall(false);
        }
    }

    public void ShowSwingUI()
    {
        m_BuntButton.SetActive(true);
        m_BatterZone.SetActive( false );
        ContactBox.SetActive( false );

        Bat.SetActive(true);
    }

    public void ShowHitUI()
    {
        m_BatterZone.SetActive( false );
        m_BuntButton.SetActive(false);


        Bat.SetActive(false);
        m_HitGroup.SetActive( false );
    }

    public void ShowSkipUI()
    {
        m_BatterZone.SetActive(false);
        
        Bat.SetActive(false);

        m_HitGroup.SetActive(false);
    }

    public void ShowControlWaitUI()
    {
        m_BatterZone.SetActive(false);

        Bat.SetActive(false);

        m_HitGroup.SetActive(false);
    }

    /// <summary>
    /// If an active "CommonDlg_Ok(Clone)" dialog exists, the method returns at once and the UI is
    /// left unchanged.
    /// </summary>
    public void OnEnter()
    {

        GameObject go = GameObject.Find("CommonDlg_Ok(Clone)");
        if (go != null)
            if (go.activeSelf)
                return;
        m_Top.SetActive(true);

        ShowStealBaseUI();

        // ShowStealBaseUI does not touch the hit group, so this clears any label group that was
        // left visible.
        m_HitGroup.SetActive(false);  //조절중 강제로 active된 것을 바꾸어놓는다
        if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE
            && (int)LeagueManager.LeagueInfo.GetLeagueLevel() >= (int)LEAGUE_LEVEL.eLL_NORMAL)
        {
            m_BatterZone.SetActive(false);
            ContactBox.SetActive(false);
            HDLSceneManager cur_scene = GlobalData.GetGameManager() as HDLSceneManager;
            cur_scene.m_MainUI.ActiveAllBall(false);
        }
    }

    public void OnExit()
    {
        m_Top.SetActive(false);
        m_BuntButton.SetActive(false);
    }

    /// <summary>
    /// If no ball data exists for the current type, it returns early and the labels keep their
    /// previous text.
    /// </summary>
    public void SetHitGroup(bool _Strike, Vector3 _Position)
    {
        int nSpeed = 0;

        HDLSceneManager scene = GlobalData.GetGameManager() as HDLSceneManager;

        BALLDATA Data = GlobalData.GetLevelManager().m_BallDataManager.GetBallData(scene.m_HDLHitScene.GetCurrBallTypeID());
        if (Data == null) return;

        GetBallSpeed(Data, out nSpeed);

        // The speed is divided by 1.6 and truncated. For example, a speed of 160 shows as "100
        // MPH".
        m_UIBallSpeed.text   = string.Format("{0} MPH", (int)(nSpeed / 1.6));
    
        m_UIBallType.text    = BPlayerStatePitcherPitchTBL.GetEngName((uint)Data.ID);

        if (_Strike)
            m_UIBallResult.text = "S";
        else
        {
            m_UIBallResult.text = "B";  
        }

        // The offset is given relative to the strike zone, so the zone's local X and Y are added.
        // Z is kept as passed.
        _Position.x += m_BatterZone.transform.localPosition.x;
        _Position.y += m_BatterZone.transform.localPosition.y;

        m_HitGroup.transform.localPosition = _Position;
    }

    /// <summary>
    /// The throw distance times 3600 is divided by the scene's m_fSecPrtMeter value. That result is
    /// scaled by a per-ball ratio and divided by 1000.
    /// </summary>
    void GetBallSpeed( BALLDATA ballData, out int _outBallSpeed )
    {
        HDLSceneManager scene = GlobalData.GetGameManager() as HDLSceneManager;

        float fBallDistance = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE);
        float fConvertValue = (fBallDistance * 3600f) / scene.m_HDLHitScene.m_fSecPrtMeter;

        MonoBehaviourExtend cur_scene = GlobalData.GetGameManager();

        if (cur_scene.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_PLAY_MANAGER)
        {
            HDLSceneManager pHDLScene = cur_scene as HDLSceneManager;
            if (pHDLScene.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )
            {
                // The product is truncated to an int before the division, so the division is
                // integer. For example, 123456.7 becomes 123456 and then 123.
                _outBallSpeed = (int)(fConvertValue * ballData.fHitViewThrowRatio) / 1000;
            }
            else
            {
                _outBallSpeed = (int)(fConvertValue * ballData.fThrowViewThrowRatio) / 1000;
            }
        }
        else
        {
            _outBallSpeed = (int)(fConvertValue * ballData.fHitViewThrowRatio) / 1000;
        }

    }

    //버트모션
    void OnPressBuntButton(GameObject go, bool press)
    {
        // Pressing starts the bunt AI on the hit scene, and releasing stops it.
        HDLSceneManager scene = GlobalData.GetGameManager() as HDLSceneManager;
        if(press)
            scene.m_HDLHitScene.OnStartBuntAI();
        else
            scene.m_HDLHitScene.OffBuntAI();
    }
}
