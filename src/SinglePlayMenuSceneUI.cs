/*
 * Drives the single-player main menu screen. It finds its widgets by name once, then keeps them in
 * step with game state and counts down several timers every frame. Initialize calls AttachUI,
 * which caches every widget reference and fills the fixed labels, so the other methods assume it
 * has already run. Other code pushes remaining seconds in through the Set...RemainTime methods,
 * and Update lowers them by real elapsed time and rewrites a label only when a shown time unit
 * changes. The free-agent countdown also writes the live and stance flags of the FAManager
 * singleton, which FAPhotoDisplay and SetFAModeEndTime read back. Update also scrolls three banner
 * textures in a loop and rotates the free-agent player photos.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

//-----------------------------------------------
// the ui class on SinglePlayMenu Scene
//-----------------------------------------------
public class SinglePlayMenuSceneUI : SceneUI
{
    /// <summary>
    /// Seconds subtracted from the free-agent remaining time before it is shown; with 300, a
    /// remaining time of 3900 s displays as 1:00:00.
    /// </summary>
    private const double minus23h55m = 300d;
    /// <summary>
    /// Upper bound in seconds for the free-agent remaining time; at or above 86100 the countdown is
    /// hidden instead of shown (see SetFAModeLimitTime).
    /// </summary>
    private const double dayPerTime = 86100d;

    private GameObject m_MainMenu;
    private GameObject m_SocialBtn;
    private UISprite m_SocialBtnSprite;
    private UILabel m_RosterLabel;
    private GameObject m_PlayBallBtn;
    /// <summary>
    /// Raw free-agent seconds left, set by SetFAModeRemainTime and lowered each frame by real delta
    /// time; clamped to 0 once it runs out.
    /// </summary>
    public double m_FAModeRemainTime;
    /// <summary>
    /// Seconds actually shown for free agents, computed as m_FAModeRemainTime minus minus23h55m and
    /// forced to 0 whenever the countdown is hidden.
    /// </summary>
    public double m_FAModeDisplayRemainTime;
    /// <summary>
    /// Last span written to the free-agent label; only its Seconds part is compared, so the text is
    /// rebuilt about once per second rather than every frame.
    /// </summary>
    private TimeSpan m_FAModeDisplayBeforeSpan;
    private GameObject m_FaPostingBtn;
    private UILabel m_FATimeInfo;
    private UILabel m_FATime;
    private GameObject m_CollectionBtn;
    private GameObject m_MyTeamBtn;
    private GameObject m_ShopBtn;
    private UISprite m_ShopBtnSprite;
    private GameObject m_BannerPanel;
    /// <summary>
    /// Index of the banner texture that leads the scroll; when it passes the top it is sent to the
    /// bottom slot and this index advances, wrapping from 2 to 0.
    /// </summary>
    private int m_BannerIdx;
    /// <summary>
    /// Pause timer for the banner scroll: 0 means scrolling, and any positive value means paused
    /// and counting up by frame time until it reaches m_BannerRestTimeMax.
    /// </summary>
    private float m_BannerRestTime;
    private GameObject m_MissionBtn;
    private UILabel m_AlramShop;
    private GameObject m_MailBtn;
    private GameObject m_InventoryBtn;
    private GameObject m_OptionBtn;
    private GameObject m_ModeMenu;
    private GameObject m_LeagueBtn;
    private UILabel m_LeagueWeekRecordTime;
    /// <summary>
    /// Per-second change check for the league week record label, used like the other BeforeSpan
    /// fields.
    /// </summary>
    private TimeSpan m_LeagueWeekRecordBeforeSpan;
    private GameObject m_Head2HeadBtn;
    private double m_BattleRemainTime;
    /// <summary>
    /// Last weekly battle span shown; compared by Minutes, so that label is rewritten only when the
    /// minute changes.
    /// </summary>
    private TimeSpan m_BattleBeforeSpan;
    private double m_BattleDailyRemainTime;
    /// <summary>
    /// Last daily battle span shown; compared by Seconds.
    /// </summary>
    private TimeSpan m_BattleDailyBeforeSpan;
    private UILabel m_Head2HeadTime;
    private UILabel m_Head2HeadRank;
    private UILabel m_Head2HeadDailyTime;
    private GameObject m_MatchDayBtn;
    private UITexture m_MatchDayLogo;
    private UILabel m_MatchDayTime;
    private double m_MatchDayRemainTime;
    /// <summary>
    /// Last match day span shown; compared by Seconds.
    /// </summary>
    private TimeSpan m_MatchDayBeforeSpan;
    private GameObject m_HomerunDerbyBtn;
    private GameObject AttendanceNotice;
    private GameObject AttendanceCheck;
    private GameObject m_FixPurchaseInertCheck;
    private GameObject m_HiveFriendsButton;
    private GameObject m_TutoReward;
    public GameObject m_TutoBack;
    public bool m_TutorialCheck;
    public GameObject m_TutorialPopUp;
    /// <summary>
    /// AttachUI fills this with six named children, so the TutoManager reward array must have at
    /// least six entries or those assignments throw IndexOutOfRangeException.
    /// </summary>
    private GameObject[] m_TutorialBtn;
    /// <summary>
    /// Reward slot objects, indexed like m_TutorialBtn and with the same length requirement.
    /// </summary>
    private GameObject[] m_TutorialRward;
    public GameObject m_TutorialCheckBox;
    public GameObject m_TutorialCheckMark;
    public FixPurchase m_FixPurchase;
    public GameObject m_StarPackage;
    public PlayerCardDisPlay_s m_LuckyCard1;
    public PlayerCardDisPlay_s m_LuckyCard2;
    public GameObject m_PlayBallEvent;
    private UILabel m_PlayBallEventLabel;
    /// <summary>
    /// Photo and team logo widgets for the three free-agent slots, filled by FAInit.
    /// </summary>
    private UITexture[] m_FAPhoto = new UITexture[3];
    private UITexture[] m_FALogo = new UITexture[3];
    private UITexture[] m_BannerTexture = new UITexture[3];
    /// <summary>
    /// Starting local y of the three banners, 100 units apart; the last value is also where a
    /// banner is sent once it scrolls off the top.
    /// </summary>
    private float[] m_BannerPosInit = new float[] { 16f, -84f, -184f };
    /// <summary>
    /// Units added to each banner's y on every scrolling frame, so the scroll speed follows the
    /// frame rate rather than elapsed time.
    /// </summary>
    private float m_BannerMovePos = 1f;
    /// <summary>
    /// Seconds of frame time the banner scroll waits after a banner wraps around.
    /// </summary>
    private float m_BannerRestTimeMax = 3f;

    ///////////////////////////////////////////////////////////
    //System Function
    ///////////////////////////////////////////////////////////
    #region System Function
    public SinglePlayMenuSceneUI()
    {
    }

    /// <summary>
    /// Reports this UI as the single menu scene type by returning that GAMEMANAGER_TYPE value as an
    /// int.
    /// </summary>
    public override int GetClassType()
    {
        return (int)GAMEMANAGER_TYPE.eGMT_SINGLE_MENU;
    }

    void Start()
    {
        // Creates the monthly gift popup under the "Anchor" parent as soon as the component
        // starts; ShowMonthlyGiftPopup creates it again if this reference is later null.
        m_FixPurchase = ICreate.Create<FixPurchase>("Anchor", "UI/FixPurchase/FixPurchase");
    }

    #endregion //end of system function

    /// <summary>
    /// Caches every widget the menu uses by GameObject.Find name and sets the first texts; later
    /// methods read these fields, so this must run first. A renamed or inactive object in the scene
    /// makes its Find return null and the next call on it throw.
    /// </summary>
    void AttachUI()
    {
        m_MainMenu = GameObject.Find("MainMenuPanel");

        // Event UI table entry for the play ball badge; a null entry hides the badge.
        BEventUITBL _BEventUITBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_EVENTUI_TBL) as BEventUITBL;
        EventUIInfo _EventUIInfo = _BEventUITBL.GetEventUIInfo((int)EVENTUI_TYPE.PLAYBALL);         

        //play ball event icon
        m_PlayBallEvent = GameObject.Find("PlayBallEvent");
        m_PlayBallEventLabel = GameObject.Find("PlayBall_EventLabel").GetComponent<UILabel>();
        if(_EventUIInfo != null)
        {
            // Badge visibility follows the table's showEvent flag, and its label is filled only
            // when the badge is shown.
            m_PlayBallEvent.SetActive(_EventUIInfo.showEvent);
            if(_EventUIInfo.showEvent == true)
            {
                m_PlayBallEventLabel.text = BCommonStringTBL.GetStringG(_EventUIInfo.evnetString);
            }
        }
        else
        {
            m_PlayBallEvent.SetActive(false);
        }

        //player & team menu
        m_SocialBtn = GameObject.Find("SocialBtn");
        m_SocialBtnSprite = m_SocialBtn.transform.Find("Background").GetComponent<UISprite>();
        m_RosterLabel = GameObject.Find("Roster").GetComponent<UILabel>();
        m_RosterLabel.text = BCommonStringTBL.GetStringG(220261);
        // The roster label gets its text but starts hidden.
        m_RosterLabel.gameObject.SetActive(false);

        //play menu
        m_PlayBallBtn = GameObject.Find("PlayBallBtn");
        // The info line joins two localized strings with " / " and puts a third on a new line.
        m_PlayBallBtn.transform.Find("Info").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1001009) + " / " + BCommonStringTBL.GetStringG(1181184) + "\n" + BCommonStringTBL.GetStringG(1181186);

        m_FaPostingBtn = GameObject.Find("FaPostingBtn");
        // FAInit reads m_FaPostingBtn, so it has to follow the Find above.
        FAInit();

        m_CollectionBtn = GameObject.Find("CollectionBtn");
        m_MyTeamBtn = GameObject.Find("MyTeamBtn");
        m_ShopBtn = GameObject.Find("ShopBtn");
        m_ShopBtnSprite = m_ShopBtn.transform.Find("OverImage").GetComponent<UISprite>();

        //banner
        m_BannerPanel = GameObject.Find("BannerPanel");

        // Texture names of the main banners; the loop reads indexes 0 to 2, so the list must hold
        // at least three names.
        List<string> _BannerList = bBannerTBL.GetBannerTextureList(BANNER_KIND.MAIN);
        for (int i=0; i<m_BannerTexture.Length; ++i)
        {
            m_BannerTexture[i] = m_BannerPanel.transform.Find("Banner_"+i).GetComponent<UITexture>();
            // Each texture is loaded by the name at the same index and placed at its starting y
            // from m_BannerPosInit, which sets up the cycle that BannerAutoMove continues.
            m_BannerTexture[i].mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Banner/" + _BannerList[i], false) as Texture;
            m_BannerTexture[i].transform.localPosition = new Vector3(m_BannerTexture[i].transform.localPosition.x, m_BannerPosInit[i], m_BannerTexture[i].transform.localPosition.z);
        }   

        //event menu
        m_MissionBtn  = GameObject.Find("MissionBtn");

        //alarm shop
        m_AlramShop = m_MainMenu.transform.Find("Alram").transform.Find("Label").GetComponent<UILabel>();
        // Empty text marks the shop alarm as idle until SetAlarmShop gives it a message.
        m_AlramShop.text = string.Empty;
        
        //config menu
        m_MailBtn = GameObject.Find("MailBtn");
        m_InventoryBtn = GameObject.Find("InventoryBtn");
        m_OptionBtn = GameObject.Find("OptionBtn");

        m_ModeMenu = GameObject.Find("ModeMenuPanel");

        //league
        m_LeagueBtn = GameObject.Find("SeaSonBtn");
        // The completed round text is built for round 0 whether or not the league is open.
        m_LeagueBtn.transform.Find("CompleteRound").GetComponent<UILabel>().text = Utility.GetLeagueString_CompleteRound(0);

        // While the league is closed, level, name and round all show "-" in place of league data.
        if (LeagueManager.LeagueInfo.IsLeagueOpen())
        {
            m_LeagueBtn.transform.Find("leaguelevel").GetComponent<UILabel>().text = Utility.GetLevelString(LeagueManager.LeagueInfo.GetLeagueLevel());
            m_LeagueBtn.transform.Find("SeasonName").GetComponent<UILabel>().text = Utility.GetLeagueString_Name();
            m_LeagueBtn.transform.Find("SeasonRound").GetComponent<UILabel>().text = Utility.GetLeagueString_Round(0);
        }
        else
        {
            m_LeagueBtn.transform.Find("leaguelevel").GetComponent<UILabel>().text = "-";
            m_LeagueBtn.transform.Find("SeasonName").GetComponent<UILabel>().text = "-";
            m_LeagueBtn.transform.Find("SeasonRound").GetComponent<UILabel>().text = "-";
        }               
        m_LeagueWeekRecordTime = m_LeagueBtn.transform.Find("Time").GetComponent<UILabel>();

        //battle mode 
        m_Head2HeadBtn = GameObject.Find("Head2HeadBtn");
        m_Head2HeadTime = m_Head2HeadBtn.transform.Find("WeekTime").GetComponent<UILabel>();
        m_Head2HeadRank = m_Head2HeadBtn.transform.Find("Rank").GetComponent<UILabel>();
        m_Head2HeadDailyTime = m_Head2HeadBtn.transform.Find("DailyTime").GetComponent<UILabel>();

        //match day
        m_MatchDayBtn   = GameObject.Find("MatchDayBtn");
        m_MatchDayLogo = m_MatchDayBtn.transform.Find("Logo").GetComponent<UITexture>();
        // InitMatchDayLogo also caches m_MatchDayTime, which the match day countdown writes to.
        InitMatchDayLogo();

        //Attendance check
        GameObject attBtn = GameObject.Find("AttandanceBtn");
        AttendanceNotice = attBtn.transform.Find("icon").gameObject;
        AttendanceCheck = attBtn.transform.Find("check").gameObject;
        // The check mark starts hidden; CheckAttendance later decides which of icon and check is
        // shown.
        AttendanceCheck.SetActive(false);

        //FixPurchase check
        GameObject fixBtn = GameObject.Find("FixPurchaseBtn");
        m_FixPurchaseInertCheck = fixBtn.transform.Find("InertCheck").gameObject;
        // Starts at CHECK_NONE, which hides the inert marker until RefreshMonthlyGiftPopup
        // supplies the real state.
        UpdateMonthlyGiftIcon(eFixPurchase.CHECK_NONE);

        //하이브 친구관련
        m_HiveFriendsButton = GameObject.Find("HiveFriendBtn").gameObject;
        SetHiveFriendState();

        // Opens on the main page, which also refreshes the social, mission, mail and inventory
        // badges; every field those calls use is assigned above, so this call has to stay after
        // them.
        CheckMainmenu(eSinglePlayMenu.PAGE_MAIN);

        // Rewad show
        m_TutoReward = GameObject.Find("RewardInfoPopUp");
        // These popups are found while still active and hidden right after, because
        // GameObject.Find does not return inactive objects; OnBack and TutorialPopUp rely on the
        // cached references later.
        m_TutoReward.SetActive(false);

        m_TutoBack = GameObject.Find("RewardBackPopUp");
        m_TutoBack.SetActive(false);

        // Tuto Popup
        m_TutorialPopUp = GameObject.Find("TutorialPopUp");
        m_TutorialPopUp.SetActive(false);

        // Tuto Button
        m_TutorialBtn = new GameObject[Singlton<TutoManager>.I.m_Reward.Length];

        // The six tutorial entries map to fixed indexes, and TutorialPopUp uses the same index
        // order against TutoManager.m_Reward and BTutorialTBL.
        m_TutorialBtn[0] = m_TutorialPopUp.transform.Find("TutorialGroup").transform.Find("Tutorial_Attak").gameObject;
        m_TutorialBtn[1] = m_TutorialPopUp.transform.Find("TutorialGroup").transform.Find("Tutorial_Defence").gameObject;
        m_TutorialBtn[2] = m_TutorialPopUp.transform.Find("TutorialGroup").transform.Find("Tutorial_LineUp").gameObject;
        m_TutorialBtn[3] = m_TutorialPopUp.transform.Find("TutorialGroup").transform.Find("Tutorial_Trade").gameObject;
        m_TutorialBtn[4] = m_TutorialPopUp.transform.Find("TutorialGroup").transform.Find("Tutorial_Train").gameObject;
        m_TutorialBtn[5] = m_TutorialPopUp.transform.Find("TutorialGroup").transform.Find("Tutorial_Recruit").gameObject;

        // Tuto Reward
        m_TutorialRward = new GameObject[Singlton<TutoManager>.I.m_Reward.Length];

        // Reward slot i is named "i_Reward" and pairs with tutorial entry i.
        m_TutorialRward[0] = m_TutorialPopUp.transform.Find("RewardGroup").transform.Find("0_Reward").gameObject;
        m_TutorialRward[1] = m_TutorialPopUp.transform.Find("RewardGroup").transform.Find("1_Reward").gameObject;
        m_TutorialRward[2] = m_TutorialPopUp.transform.Find("RewardGroup").transform.Find("2_Reward").gameObject;
        m_TutorialRward[3] = m_TutorialPopUp.transform.Find("RewardGroup").transform.Find("3_Reward").gameObject;
        m_TutorialRward[4] = m_TutorialPopUp.transform.Find("RewardGroup").transform.Find("4_Reward").gameObject;
        m_TutorialRward[5] = m_TutorialPopUp.transform.Find("RewardGroup").transform.Find("5_Reward").gameObject;

        //Tuto Check
        m_TutorialCheckBox = m_TutorialPopUp.transform.Find("CheckBox").gameObject;
        m_TutorialCheckMark = m_TutorialCheckBox.transform.FindChild("Check").gameObject;

        // check inapp
        if (BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_INAPP_CHARGE) == 0)
        {
            // When the in-app charge setting is 0, the star package button is hidden and the
            // monthly gift button takes its place.
            GameObject _StarPackageBtn = m_MainMenu.transform.FindChild("StarPackageBtn").gameObject;
            GameObject _FixPurchaseBtn = m_MainMenu.transform.FindChild("FixPurchaseBtn").gameObject;

            Transform DelPos = _StarPackageBtn.transform;
            // Both buttons are direct children of the main menu, so copying localPosition puts the
            // gift button exactly where the star package was.
            _FixPurchaseBtn.transform.localPosition = DelPos.localPosition;

            _StarPackageBtn.SetActive(false);
        }
    }

    #region Attanance Check UI

    /// <summary>
    /// Shows the check mark once the attendance flag in personal data is set and the notice icon
    /// otherwise; the two are always shown in opposite states.
    /// </summary>
    public void CheckAttendance()
    {
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.bAttendance)
        {
            AttendanceNotice.SetActive(false);
            AttendanceCheck.SetActive(true);
        }
        else
        {
            AttendanceNotice.SetActive(true);
            AttendanceCheck.SetActive(false);
        }
    }

    #endregion

    #region Monthly Gift UI

    public void UpdateMonthlyGiftIcon(eFixPurchase nFixState)
    {
        // Only CHECK_INERT shows the inert marker; active and none both hide it, and any other
        // value leaves it unchanged.
        switch (nFixState)
        {
            case eFixPurchase.CHECK_ACTIVE:
                m_FixPurchaseInertCheck.SetActive(false);
                break;

            case eFixPurchase.CHECK_INERT:
                m_FixPurchaseInertCheck.SetActive(true);
                break;

            case eFixPurchase.CHECK_NONE:
                m_FixPurchaseInertCheck.SetActive(false);
                break;
        }
    }

    #endregion

    #region Hive Friend UI
    public void SetHiveFriendState()
    {
        // The default and notice children are toggled as a pair from the friend request state;
        // states other than NORMAL and NOTICE leave both as they were.
        GameObject _Default = m_HiveFriendsButton.transform.FindChild("Def").gameObject;
        GameObject _Notice = m_HiveFriendsButton.transform.FindChild("Check").gameObject;
        HIVEFRIENDSTATE _State = Singlton<HiveFriendsSingleton>.I.m_FriendRequestState;

        switch (_State)
        {
            case HIVEFRIENDSTATE.NORMAL:
                _Default.SetActive(true);
                _Notice.SetActive(false);
                break;

            case HIVEFRIENDSTATE.NOTICE:
                _Default.SetActive(false);
                _Notice.SetActive(true);
                break;
        }
    }
    #endregion

    public void CheckSocialBtn()
    {
        // Both the sprite and the button's normalSprite are set, because an NGUI button goes back
        // to its normal sprite after hover or press; MarkAsChanged then makes the sprite redraw.
        if (SocialManager.IsLogging())
        {
            m_SocialBtnSprite.spriteName = "main_icon19_over";
            m_SocialBtn.GetComponent<UIButton>().normalSprite = "main_icon19_over";
        }
        else
        {
            m_SocialBtnSprite.spriteName = "main_icon19_non";
            m_SocialBtn.GetComponent<UIButton>().normalSprite = "main_icon19_non";
        }

        m_SocialBtnSprite.MarkAsChanged();
    }

    public void ShowMonthlyGiftPopup()
    {
        // Start normally creates this, but the popup is built again here if the reference is null.
        if (m_FixPurchase == null)
        {
            m_FixPurchase = ICreate.Create<FixPurchase>("Anchor", "UI/FixPurchase/FixPurchase");
        }

        m_FixPurchase.OnEnter();
    }

    public void RefreshMonthlyGiftPopup()
    {
        // The icon state comes from FixPurchaseSingleton; the popup is refreshed only if it
        // exists, so calling this before the popup is created just updates the icon.
        UpdateMonthlyGiftIcon(Singlton<FixPurchaseSingleton>.I.CheckMainMenuIcon());

        if (m_FixPurchase != null)
        {
            m_FixPurchase.Refresh();
        }
    }

    public bool OnBack()
    {
        // Handles the back key by closing the topmost layer in a fixed order: tutorial popup, star
        // package, mission alarm popup, then mode page back to main. It returns false when one of
        // these took the press and true only when none was open.
        SinglePlayMenuSceneManager _Manager = GlobalData.GetGameManager() as SinglePlayMenuSceneManager;

        if(m_TutorialPopUp.activeSelf == true)
        {
            _Manager.OnClick_TutorialCloseBtn();
            return false;
        }

        if (m_StarPackage != null && m_StarPackage.activeSelf == true)
        {
            m_StarPackage.GetComponent<StarPackage>().OnBtn_Close();
            return false;
        }

        if (_Manager.m_MissionAlramPopup != null && _Manager.m_MissionAlramPopup.Control_GetActivePopup() == true)
        {
            _Manager.m_MissionAlramPopup.Control_SetActivePopup(false);
            return false;
        }

        if (m_ModeMenu.activeSelf == true)
        {
            CheckMainmenu(eSinglePlayMenu.PAGE_MAIN);
            return false;
        }

        return true;
    }

    public void CheckMainmenu(eSinglePlayMenu nVal)
    {
        // Only the main page refreshes the social and mission badges, only the mode page plays the
        // enter sound, and both refresh the mail and inventory badges; any other value refreshes
        // just mail and inventory.
        if ( nVal == eSinglePlayMenu.PAGE_MAIN )
        {
            m_MainMenu.SetActive(true);
            m_ModeMenu.SetActive(false);
            CheckSocialBtn();
            CheckMissionTag();
        }
        else if ( nVal == eSinglePlayMenu.PAGE_MODE )
        {
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_MENU_ENTER);
            m_MainMenu.SetActive(false);
            m_ModeMenu.SetActive(true);
        }

        CheckMailInventory();
    }

    private void CheckMissionTag()
    {
        // The "new" tag under EventGroup follows the mission manager's main menu flag.
        if (GlobalData.GetLevelManager().m_MissionManager.m_MainmenuNewTag)
        {
            GameObject missionTag = m_MissionBtn.transform.FindChild("EventGroup").gameObject;
            missionTag.transform.FindChild("new").gameObject.SetActive(true);
        }
        else
        {
            GameObject missionTag = m_MissionBtn.transform.FindChild("EventGroup").gameObject;
            missionTag.transform.FindChild("new").gameObject.SetActive(false);
        }
    }

    public void CheckMailInventory()
    {
        // Mail and inventory each show a "New" badge with the letter N when their counts are above
        // zero; the count itself is not shown.
        if(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_NewMailCount > 0)
        {
            m_MailBtn.transform.Find("New").gameObject.SetActive(true);
            m_MailBtn.transform.Find("New").transform.Find("Label").GetComponent<UILabel>().text = "N";
        }
        else
        {
            m_MailBtn.transform.Find("New").gameObject.SetActive(false);
        }
        
        if(GlobalData.GetLevelManager().m_MyItemManager.m_NewInvenItemCount > 0)
        {
            m_InventoryBtn.transform.Find("New").gameObject.SetActive(true);
            m_InventoryBtn.transform.Find("New").transform.Find("Label").GetComponent<UILabel>().text = "N";
        }
        else
        {
            m_InventoryBtn.transform.Find("New").gameObject.SetActive(false);
        }

    }

    //////////////////////////////////////////////////////////////////////////////////////////////
    //BattleMode Rank, Match Day
    //////////////////////////////////////////////////////////////////////////////////////////////

    public void InitMatchDayLogo()
    {
        // The match day time label is cached here, so the countdown writes nothing until this has
        // run. An AITeam of 0 or below shows the random logo; otherwise the id is cast to byte to
        // look up the team icon name.
        m_MatchDayTime = m_MatchDayBtn.transform.Find("Info").GetComponent<UILabel>();
        if(Singlton<MatchDayManager>.I.AITeam <= 0)
        {
            m_MatchDayLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/random", false) as Texture;
            return;
        }

        string strIconName = TeamIDTBL.GetIconL((byte)Singlton<MatchDayManager>.I.AITeam);
        m_MatchDayLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/" + strIconName, false) as Texture;
	}

    public void SetBattleModeRankInfo(int nRank)
    {
        // A rank of 0 or below shows "-" inside the localized format; otherwise the N0 format is
        // used, so 1234 prints as "1,234" under an English culture.
        if (nRank <= 0)
        {
            m_Head2HeadRank.text = string.Format(BCommonStringTBL.GetStringG(7000868), "-");
        }
        else
        {
            m_Head2HeadRank.text = string.Format(BCommonStringTBL.GetStringG(7000868), nRank.ToString("N0"));
        }
    }

    ////////////////////

    public override bool Initialize(MonoBehaviourExtend manager, ClassObject obj)
    {
        // The widgets are cached here and Update reads them every frame, so this must complete
        // before the first Update; it always returns true.
        AttachUI();
        return true;
    }

    public override void Destroy()
    {
    }

    public override bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2)
    {
        // Ignores its arguments and reports success.
        return true;
    }

    public override void Update()
    {
        // FA Change Photo
        FAChangePhoto();

        UpdateFAModeInfo();
        UpdateMatchDayInfo();

        BannerAutoMove();

        UpdateBattleModeInfo();
        UpdateBattleModeDailyInfo();
        
        UpdateLeagueWeekRecordInfo();

        UpdateAlarmShop();
    }

    // Banner Automove Func
    void BannerAutoMove()
    {      
        // Paused phase: the timer grows by frame time, and scrolling resumes once it reaches the
        // maximum and is reset to 0. A wrap sets it to 0.1, so each pause lasts about 2.9 seconds.
        if (m_BannerRestTime > 0)
        {
            m_BannerRestTime += Time.deltaTime;
            if (m_BannerRestTime >= m_BannerRestTimeMax)
            {
                m_BannerRestTime = 0;
            }
        }
        else
        {
            // Scrolling phase: all three banners move up together by m_BannerMovePos each frame.
            for (int i = 0; i < m_BannerTexture.Length; ++i)
            {
                m_BannerTexture[i].transform.localPosition = new Vector3(m_BannerTexture[i].transform.localPosition.x, m_BannerTexture[i].transform.localPosition.y + m_BannerMovePos, m_BannerTexture[i].transform.localPosition.z);
            }
            // Starting from 16, -84 and -184, banner 0 reaches 116 after 100 frames. It then drops
            // to -184, the slot banner 2 just left, the index moves to banner 1 (now at 16) and
            // the pause starts.
            if (m_BannerTexture[m_BannerIdx].transform.localPosition.y >= 116f)
            {
                m_BannerTexture[m_BannerIdx].transform.localPosition = new Vector3(m_BannerTexture[m_BannerIdx].transform.localPosition.x, m_BannerPosInit[m_BannerTexture.Length - 1], m_BannerTexture[m_BannerIdx].transform.localPosition.z);
                ++m_BannerIdx;

                if (m_BannerIdx > m_BannerTexture.Length - 1)
                {
                    m_BannerIdx = 0;
                }
                m_BannerRestTime = 0.1f;
            }
        }
    }

    // FA Mode
    public void FAInit()
    {
        // Caches the info and time labels and the photo and logo of each PlayerPhoto_ child, then
        // draws the first set of photos.
        m_FATimeInfo = m_FaPostingBtn.transform.Find("Info").GetComponent<UILabel>();
        m_FATime = m_FaPostingBtn.transform.Find("Time").GetComponent<UILabel>();
        for (int i = 0; i < 3; ++i)
        {
            m_FAPhoto[i] = m_FaPostingBtn.transform.Find("PlayerPhoto_" + i).transform.Find("Photo").GetComponent<UITexture>();
            m_FALogo[i] = m_FaPostingBtn.transform.Find("PlayerPhoto_" + i).transform.Find("Logo").GetComponent<UITexture>();
        }
        FAPhotoDisplay();
    }

    public void FAPhotoDisplay()
    {
        // Fills the three free-agent slots from FAManager's player id list, starting at
        // m_MainPhotoStartIdx and moving one id per found card; nothing is drawn while the single
        // free-agent mode is not live.
        bool result = false;

        if (Singlton<FAManager>.I.m_SingleLive == false)
        {
            return;
        }

        int j;
        int nPhotoIdx;

        // BCard Info
        BPlayerCardTBL _PlayerCardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
        BPlayerCard _PlayerCardInfo = null;
        
        // BPlayer Info
        BPlayerTBL _PlayerTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
        BPlayer _PlayerInfo = null;
        
        // playerCardBaseInfo
        BPlayerCardBaseInfo _cardBaseInfo = new BPlayerCardBaseInfo();
        ////////////////////////////////////////////////////////////////////////////////////////////////

        nPhotoIdx = Singlton<FAManager>.I.m_MainPhotoStartIdx;

        // With a start index of 6, the slots read ids 6, 7 and 0 because the index wraps at 8, so
        // the id list must hold at least 8 entries.
        for (j = 0; j < 3; ++j)
        {
            _PlayerCardInfo = null;
            result = _PlayerCardTBL.FindFromTBL((uint)Singlton<FAManager>.I.m_SINGLE_PlayerID[nPhotoIdx], out _PlayerCardInfo);


            if (_PlayerCardTBL.FindFromTBL((uint)Singlton<FAManager>.I.m_SINGLE_PlayerID[nPhotoIdx], out _PlayerCardInfo))
            {
                _cardBaseInfo.initialize(_PlayerCardInfo.m_UID);
                //Player Photo
                if (_PlayerCardInfo.m_PhotoFileName == null || _PlayerCardInfo.m_PhotoFileName == string.Empty)
                {
                    m_FAPhoto[j].mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("Texture/PlayerPhoto_Normal/card_normal_batter", false) as Texture;
                }
                else
                {
                    if(_cardBaseInfo == null)
                    {
                        Debug.LogError(" playerbaseinfo : " + _PlayerCardInfo.m_UID.ToString());
                    }
                    else
                    {
                        m_FAPhoto[j].mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object(_cardBaseInfo.GetPhotoFileName(), false) as Texture;
                    }
                    // When the card photo yields no texture, the basic photo name from the same
                    // card info is tried next.
                    if (m_FAPhoto[j].mainTexture == null)
                    {
                        // UID가 사진 키값이 아니거나 사진이 없을때
                        string strPhotoFile = _cardBaseInfo.GetBasicPhotoFileName();
                        m_FAPhoto[j].mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object(strPhotoFile, false) as Texture;
                    }
                }

                // player logo + overall
                _PlayerInfo = null;
                // The team logo comes from the player's team number. The overall label shows the
                // card's overall divided by 5, with GetOveroll called with false for pitchers and
                // true for everyone else; an overall of 425 shows as 85.
                result = _PlayerTBL.FindFromTBL(_PlayerCardInfo.m_PlayerUID, out _PlayerInfo);
                string tempstr = TeamIDTBL.GetIconL((byte)_PlayerInfo.m_TeamNo);
                m_FALogo[j].mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/" + TeamIDTBL.GetIconL((byte)_PlayerInfo.m_TeamNo), false) as Texture;
                m_FaPostingBtn.transform.Find("PlayerPhoto_" + j).transform.Find("Overoll").GetComponent<UILabel>().text = (_PlayerCardInfo.GetOveroll(_PlayerInfo.m_MainPosition == BPLAYER_DEF_POSITION.eBPDP_PITCHER ? false : true) / 5).ToString();
                ++nPhotoIdx;
                if (nPhotoIdx >= 8)
                {
                    nPhotoIdx = 0;
                }
            }
            else
            {
                // An unfound id gets the placeholder photo, the random logo and "?" as overall;
                // the index is not advanced, so the next slot looks up the same id.
                m_FAPhoto[j].mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("Texture/PlayerPhoto_Normal/card_normal_batter", false) as Texture;
                m_FALogo[j].mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/random", false) as Texture;
                m_FaPostingBtn.transform.Find("PlayerPhoto_" + j).transform.Find("Overoll").GetComponent<UILabel>().text = "?";
            }
        }
    }

    public void FAChangePhoto()
    {
        // ChangeMainPhotoTime decides when the photos rotate, and the redraw happens only when it
        // returns true.
        if (Singlton<FAManager>.I.ChangeMainPhotoTime())
        {
            FAPhotoDisplay();
        }
    }

    public void SetBattleRemainTime(double dtBattleRemainTime)
    {
        // Stores the weekly battle seconds; a zero or negative value writes 0 days, 0 hours and 0
        // minutes at once, and UpdateBattleModeInfo counts down from the stored value.
        m_BattleRemainTime = dtBattleRemainTime;
        if (dtBattleRemainTime <= 0)
        {
            dtBattleRemainTime = 0;
            SetBattleModeRankingClearTime(0, 0, 0);
        }
    }

    public void SetBattleDailyRemainTime(double dtBattleDailyRemainTime)
    {
        // Same as SetBattleRemainTime, for the daily battle countdown.
        m_BattleDailyRemainTime = dtBattleDailyRemainTime;
        if (dtBattleDailyRemainTime <= 0)
        {
            dtBattleDailyRemainTime = 0;
            SetBattleModeDailyRankingClearTime(0, 0, 0);
        }
    }

    public void SetBattleModeRankingClearTime(int RemainDay, int RemainHour, int RemainMin)
    {
        // Writes days, hours and minutes into localized format 1060250; does nothing before
        // AttachUI has cached the label.
        if (m_Head2HeadTime != null)
        {
            string strResult = string.Format(BCommonStringTBL.GetStringG(1060250), RemainDay, RemainHour, RemainMin);
            m_Head2HeadTime.text = strResult;
        }
    }

    public void SetBattleModeDailyRankingClearTime(int RemainHour, int RemainMin, int RemainSecond)
    {
        if (m_Head2HeadDailyTime != null)
        {
            // The format string receives hours and minutes only.
            string strResult = string.Format(BCommonStringTBL.GetStringG(1170011), RemainHour, RemainMin);
            m_Head2HeadDailyTime.text = strResult;
        }
    }

    void UpdateBattleModeInfo()
    {
        // While time remains, the label is rewritten only when the minute part changes; 90061 s
        // shows 1 day, 1 hour, 1 minute.
        if (0 < m_BattleRemainTime)
        {
            TimeSpan span = TimeSpan.FromSeconds(m_BattleRemainTime);
            if (m_BattleBeforeSpan.Minutes != span.Minutes)
            {
                SetBattleModeRankingClearTime(span.Days, span.Hours, span.Minutes);
                m_BattleBeforeSpan = span;
            }
            m_BattleRemainTime -= RealTime.deltaTime;
        }
        else
        {
            m_BattleRemainTime = 0;
            SetBattleModeRankingClearTime(0, 0, 0);
        }
    }
    
    void UpdateBattleModeDailyInfo()
    {
        // Same countdown for the daily ranking, but the change check runs on the seconds part.
        if (0 < m_BattleDailyRemainTime)
        {
            TimeSpan span = TimeSpan.FromSeconds(m_BattleDailyRemainTime);
            if (m_BattleDailyBeforeSpan.Seconds != span.Seconds)
            {
                SetBattleModeDailyRankingClearTime(span.Hours, span.Minutes, span.Seconds);
                m_BattleDailyBeforeSpan = span;
            }
            m_BattleDailyRemainTime -= RealTime.deltaTime;
        }
        else
        {
            m_BattleDailyRemainTime = 0;
            SetBattleModeDailyRankingClearTime(0, 0, 0);
        }
    }

    public void SetFAModeRemainTime(double dtFAModeRemainTime)
    {
        // Sets the raw free-agent seconds and the live flag that FAPhotoDisplay checks: zero or
        // less marks the mode not live and clamps to 0, a positive value marks it live, and the
        // label is refreshed at once.
        m_FAModeRemainTime = dtFAModeRemainTime;
        if (m_FAModeRemainTime <= 0)
        {
            Singlton<FAManager>.I.m_SingleLive = false;
            m_FAModeRemainTime = 0;
            
        }
        else
        {
            Singlton<FAManager>.I.m_SingleLive = true;
        }
        SetFAModeLimitTime();
    }
    
    void UpdateFAModeInfo()
    {
        // Lowered every frame with no bound here; SetFAModeLimitTime clamps it to 0 and clears
        // both FAManager flags once it is used up.
        m_FAModeRemainTime -= RealTime.deltaTime;
        SetFAModeLimitTime();
    }

    public void SetFAModeEndTime(int RemainHour, int RemainMin, int RemainSec)
    {
        if (m_FATime != null)
        {
            // The text depends on FAManager.m_FAStance, which SetFAModeLimitTime sets just before
            // calling this: stance on shows string 7000141 plus hours, minutes and seconds, stance
            // off shows 7000005 and an empty time.
            if (Singlton<FAManager>.I.m_FAStance)
            {
                m_FATimeInfo.text = BCommonStringTBL.GetStringG(7000141);
                string strResult = string.Format(BCommonStringTBL.GetStringG(1170250), RemainHour, RemainMin, RemainSec);
                m_FATime.text = strResult;
            }
            else
            {
                m_FATimeInfo.text = BCommonStringTBL.GetStringG(7000005);
                m_FATime.text = string.Empty;
            }
        }
    }
    
    void SetFAModeLimitTime()
    {
        // 3900 s remaining gives 3600 s shown (1:00:00) with stance on; 250 s gives -50, so stance
        // is off and zeros show; 86100 s or more also turns stance off while the mode stays live.
        if (0 < m_FAModeRemainTime)
        {
            m_FAModeDisplayRemainTime = m_FAModeRemainTime - minus23h55m;
            if (m_FAModeDisplayRemainTime <= 0 || (m_FAModeDisplayRemainTime + minus23h55m) >= dayPerTime)
            {
                Singlton<FAManager>.I.m_FAStance = false;
                m_FAModeDisplayRemainTime = 0;
                SetFAModeEndTime(0, 0, 0);
            }
            else
            {
                Singlton<FAManager>.I.m_FAStance = true;
                TimeSpan span = TimeSpan.FromSeconds(m_FAModeDisplayRemainTime);
                // The label is rewritten only when the seconds part changes, not on every frame.
                if (m_FAModeDisplayBeforeSpan.Seconds != span.Seconds)
                {
                    SetFAModeEndTime(span.Hours, span.Minutes, span.Seconds);
                    m_FAModeDisplayBeforeSpan = span;
                }
            }
        }
        else
        {
            // Out of time: both flags are cleared, so FAPhotoDisplay stops drawing and the label
            // switches to the stance-off text.
            Singlton<FAManager>.I.m_FAStance = false;
            Singlton<FAManager>.I.m_SingleLive = false;
            m_FAModeRemainTime = 0;
            SetFAModeEndTime(0, 0, 0);
        }
    }

    public void SetMatchDayRemainTime(double dtMatchDayRemainTime)
    {
        m_MatchDayRemainTime = dtMatchDayRemainTime;
        // Only a negative value is clamped right away; exactly 0 is stored and handled on the next
        // UpdateMatchDayInfo.
        if (m_MatchDayRemainTime < 0)
        {
            m_MatchDayRemainTime = 0;
            SetMatchDayEndTime(0, 0, 0);
        }
    }

    void UpdateMatchDayInfo()
    {
        // Counts down like the other timers and refreshes once per second; 3725 s shows 1 hour, 2
        // minutes, 5 seconds.
        if (0 < m_MatchDayRemainTime)
        {
            TimeSpan span = TimeSpan.FromSeconds(m_MatchDayRemainTime);
            if (m_MatchDayBeforeSpan.Seconds != span.Seconds)
            {
                SetMatchDayEndTime(span.Hours, span.Minutes, span.Seconds);
                m_MatchDayBeforeSpan = span;
            }
            m_MatchDayRemainTime -= RealTime.deltaTime;
        }
        else
        {
            m_MatchDayRemainTime = 0;
            SetMatchDayEndTime(0, 0, 0);
        }
    }

    public void SetMatchDayEndTime(int RemainHour, int RemainMin, int RemainSec)
    {
        if (m_MatchDayTime != null)
        {
            // Reuses format 1170011, the one the daily battle label uses, passing hours, minutes
            // and seconds.
            string strResult = string.Format(BCommonStringTBL.GetStringG(1170011), RemainHour, RemainMin, RemainSec);
            m_MatchDayTime.text = strResult;
        }
    }
    
    public void SetLeagueWeekRecordRemainTime( double dtAchievementRemainTime )
    {
        // The league remaining time lives in GameDataStorage rather than in this class, so this
        // countdown shares it with anything else that reads that storage.
        GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueWeekRecorRankRemainTime = dtAchievementRemainTime;
        if(GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueWeekRecorRankRemainTime < 0)
        {
            GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueWeekRecorRankRemainTime = 0;
            SetLeagueWeekRecordEndTime(0, 0, 0);
        }
    }

    void UpdateLeagueWeekRecordInfo()
    {
        if(0 < GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueWeekRecorRankRemainTime)
        {
            TimeSpan span = TimeSpan.FromSeconds(GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueWeekRecorRankRemainTime);
            // The check runs on the seconds part but only days, hours and minutes are written, so
            // the visible text changes once a minute.
            if (m_LeagueWeekRecordBeforeSpan.Seconds != span.Seconds)
            {
                SetLeagueWeekRecordEndTime(span.Days, span.Hours, span.Minutes);
                m_LeagueWeekRecordBeforeSpan = span;
            }
            GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueWeekRecorRankRemainTime -= RealTime.deltaTime;
        }
        else
        {
            GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueWeekRecorRankRemainTime = 0;
            SetLeagueWeekRecordEndTime(0, 0, 0);
        }
    }
    public void SetLeagueWeekRecordEndTime(int nDay, int nHour, int nMin)
    {
        if (m_LeagueWeekRecordTime != null)
        {
            string strResult = string.Format(BCommonStringTBL.GetStringG(1181108), nDay, nHour, nMin);
            m_LeagueWeekRecordTime.text = strResult;
        }
    }

    public void TutorialPopUp()
    {
        // Opens only when TutoManager says the popup should show and fewer rewards are counted
        // than exist. It then marks each tutorial complete or not, lights the reward bars for the
        // first m_RewardCount slots, and fills each reward's icon and text from the tutorial and
        // item tables.
        m_TutorialCheck = Singlton<TutoManager>.I.TutorialPopUpCheck();
        if (Singlton<TutoManager>.I.m_RewardCount < Singlton<TutoManager>.I.m_Reward.Length 
            && m_TutorialCheck == true)
        {
            m_TutorialPopUp.SetActive(true);

            BTutorialReward _Reward = null;
            ItemInfo _ItemTable = null;

            for (int i = 0; i < Singlton<TutoManager>.I.m_Reward.Length; ++i)
            {
                //튜토리얼 조각별 체크
                if (Singlton<TutoManager>.I.m_Reward[i] == true)
                {
                    m_TutorialBtn[i].transform.Find("Button").transform.Find("Background").GetComponent<UISprite>().spriteName = "tutorial_01_on";
                    m_TutorialBtn[i].transform.Find("Result").transform.Find("CompleteLabel").gameObject.SetActive(true);
                    m_TutorialBtn[i].transform.Find("Result").transform.Find("InCompleteLabel").gameObject.SetActive(false);
                }
                else
                {
                    m_TutorialBtn[i].transform.Find("Button").transform.Find("Background").GetComponent<UISprite>().spriteName = "tutorial_01_non";
                    m_TutorialBtn[i].transform.Find("Result").transform.Find("CompleteLabel").gameObject.SetActive(false);
                    m_TutorialBtn[i].transform.Find("Result").transform.Find("InCompleteLabel").gameObject.SetActive(true);
                }

                // Reward Click Check
                if(Singlton<TutoManager>.I.m_RewardCount > i)
                {
                    m_TutorialRward[i].transform.Find("ActiveBar").gameObject.SetActive(true);
                    m_TutorialRward[i].transform.Find("InertBar").gameObject.SetActive(false);
                }
                else
                {
                    m_TutorialRward[i].transform.Find("ActiveBar").gameObject.SetActive(false);
                    m_TutorialRward[i].transform.Find("InertBar").gameObject.SetActive(true);
                }

                //튜토리얼 리워드 테이블 셋팅
                _Reward = BTutorialTBL.GetBTutorialReward(i);
                _ItemTable = BItemTBL.GetItem(_Reward.m_ItemID);
                m_TutorialRward[i].transform.Find("Item").GetComponent<UITexture>().mainTexture = BItemTBL.GetItemIconTexture(_ItemTable);

                // Player and team coins print as the amount followed by a localized unit, such as
                // "1,000" plus that unit; other items print their name, " X ", the amount and a
                // trailing localized string.
                if (_ItemTable.UID == (uint)RESERVE_ITEM.PLAYERCOIN)
                {
                    m_TutorialRward[i].transform.Find("Item").transform.Find("Label").GetComponent<UILabel>().text = _Reward.m_Count.ToString("N0") + " " + BCommonStringTBL.GetStringG(220744);
                }
                else if (_ItemTable.UID == (uint)RESERVE_ITEM.TEAMCOIN)
                {
                    m_TutorialRward[i].transform.Find("Item").transform.Find("Label").GetComponent<UILabel>().text = _Reward.m_Count.ToString("N0") + " " + BCommonStringTBL.GetStringG(220745);
                }
                else
                {
                    m_TutorialRward[i].transform.Find("Item").transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(_ItemTable.ItemNameIndex) + " X " + _Reward.m_Count.ToString("N0") + BCommonStringTBL.GetStringG(220746);
                }
            }
            // The check mark starts cleared each time the popup opens.
            m_TutorialCheckMark.SetActive(false);
        }
    }

    public void SetAlarmShop(string nAlarmString)
    {
        // Shows a new shop alarm at full opacity and restarts the alpha animation state kept in
        // AlarmShopData.
        m_AlramShop.text = nAlarmString;
        Singlton<AlarmShopData>.I.m_AlphaState = eAlarmShopData.ALPHASTATE_START;
        Singlton<AlarmShopData>.I.m_AlphaTime = 0;
        m_AlramShop.GetComponent<UIWidget>().alpha = 1.0f;
    }

    private void UpdateAlarmShop()
    {
        if(m_AlramShop.text == string.Empty)
        {
            return;
        }
    }

    public void SettingShopSubInfo()
    {
    }

    public void SetLuckyCard(int uid1, int uid2)
    {
        // Creates the two small player cards on first use as children of the first banner texture,
        // at x 0 and 68, so they scroll along with that banner. Each is shown only when the lucky
        // pull setting is 1 or more and its uid is positive, and hidden otherwise.
        if (m_LuckyCard1 == null)
        {
            m_LuckyCard1 = ICreate.Create<PlayerCardDisPlay_s>(m_BannerTexture[0].gameObject, "UI/MLB/TeamManagement/PlayerCard_s");
            m_LuckyCard1.Initialize();
            m_LuckyCard1.transform.localPosition = new Vector3(0, -15, 0);
        }

        if (m_LuckyCard2 == null)
        {
            m_LuckyCard2 = ICreate.Create<PlayerCardDisPlay_s>(m_BannerTexture[0].gameObject, "UI/MLB/TeamManagement/PlayerCard_s");
            m_LuckyCard2.Initialize();
            m_LuckyCard2.transform.localPosition = new Vector3(68, -15, 0);
        }

        if (BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_LUCKYPULL) >= 1)
        {
            if (uid1 > 0)
            {
                BPlayerCardBaseInfo card1 = new BPlayerCardBaseInfo();
                // The uid is cast to uint to build the card base info that DisplayPlayerCard
                // draws.
                card1.initialize((uint)uid1);
                m_LuckyCard1.DisplayPlayerCard(card1, false);
                m_LuckyCard1.gameObject.SetActive(true);
            }
            else
            {
                m_LuckyCard1.gameObject.SetActive(false);
            }

            if (uid2 > 0)
            {
                BPlayerCardBaseInfo card2 = new BPlayerCardBaseInfo();
                card2.initialize((uint)uid2);
                m_LuckyCard2.DisplayPlayerCard(card2, false);
                m_LuckyCard2.gameObject.SetActive(true);
            }
            else
            {
                m_LuckyCard2.gameObject.SetActive(false);
            }
        }
        else
        {
            m_LuckyCard1.gameObject.SetActive(false);
            m_LuckyCard2.gameObject.SetActive(false);
        }
    }
}
