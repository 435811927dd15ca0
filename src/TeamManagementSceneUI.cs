/*
 * Drives the team-management screen's UI. It holds the top and bottom panels, creates one
 * sub-panel per mode (lineup, roster, training, rank-up, trade) on first use, and sends button
 * presses and server results to whichever mode m_eScene names. Mode changes go through
 * ChangeScene: it calls OnExit for the current mode, stores the new one, sets up the top panel and
 * team-point group, then creates the mode's panel if needed and calls its OnEnter. A separate
 * sub-scene value tracks nested pages; together with open popups and effects it decides what
 * OnHomeBtn closes before the scene manager leaves the scene. Initialize must run before the
 * panel-dependent methods.
 */
using System;
using UnityEngine;

/// <summary>
/// Inventory card that carries one InvenData entry in mCard; it adds no behaviour of its own to
/// InvenCard.
/// </summary>
public class CoachInvenCard : InvenCard
{
    public InvenData mCard;

    public CoachInvenCard()
    {
    }
}

public class TeamManagementSceneUI
{
    /// <summary>
    /// Assigned through SetSceneManager. OnHomeBtn calls its ExitScene when no sub-scene is open,
    /// so it must be set before the back button can leave the scene.
    /// </summary>
    private TeamManagementSceneManager m_SceneManager;

    [HideInInspector]
    public TeamManagement_EntryUI m_EntryUI;

    [HideInInspector]
    public TeamManagement_EnchantUI m_EnchantUI;

    [HideInInspector]
    public TeamManagement_UpgradeUI m_UpgradeUI;

    [HideInInspector]
    public TeamManagement_MixUI m_MixUI;

    /// <summary>
    /// Nested page inside the current mode. NONE means no page is open, and only in that state can
    /// OnHomeBtn exit the whole scene.
    /// </summary>
    private TEAMMGR_SUBSCENE m_SubScene;

    [HideInInspector]
    public TeamMgr_TopPanel m_topPanel;

    [HideInInspector]
    public TeamMgr_BottomPanel m_BottomPanel;

    [HideInInspector]
    public CardEffect m_CardenchantEffect;

    [HideInInspector]
    public EnchantHiddenStatEffect m_EnchantHiddenStat;

    [HideInInspector]
    public CardChangetEffect_Staff m_CardenchantEffect_Staff;

    [HideInInspector]
    public CardLevelUpEffect m_CardLevelUpEffect;

    [HideInInspector]
    public CardMixEffect m_CardMixEffect;

    /// <summary>
    /// Created under "Anchor" the first time SettingTeamPoint receives POSITION or RANKUP. After
    /// that it is only shown, hidden or given a new type.
    /// </summary>
    [HideInInspector]
    public TeamPointGroup m_TeamPointGroup;
    private PlayerDetailPopup m_DetailPopUp;
    private TeamManagement_EnchantPopUp m_EnchatPopUP;
    /// <summary>
    /// Card reset effect used by ShowInitPointEffect, despite the field name.
    /// </summary>
    private CardResetEffect m_EnchantEffect;
    /// <summary>
    /// One popup instance shared by the player, coach-item, commander and coach-dismissal delete
    /// requests.
    /// </summary>
    private CardDeletePopup m_DeletePopup;
    private HiddenStatTranningPage m_HiddenStatPage;
    public TeamMgr_InvenPanel m_InvenPanel;
    public GameObject m_TutoReward;
    public GameObject m_TutoBack;
    /// <summary>
    /// Current top-level mode. It starts at TEAMMGR_MAIN and changes only in ChangeScene.
    /// </summary>
    private TEAMMGR_SCENE m_eScene;

    [HideInInspector]
    public TeamManagementLineUpUI m_LineUpUI;

    public TeamManagementSceneUI()
    {
        m_eScene = TEAMMGR_SCENE.TEAMMGR_MAIN;
        m_LineUpUI = new TeamManagementLineUpUI();
    }

    ~TeamManagementSceneUI()
    {
    }

    public void SetSceneManager(TeamManagementSceneManager mgr)
    {
        m_SceneManager = mgr;
    }

    public bool Initialize()
    {
        // The objects below are found by name with GameObject.Find. Each must be present and
        // active in the loaded scene, otherwise GetComponent or SetActive is called on null.
        GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.TYPE2);
        // The top panel is built first so its four buttons are bound to this object's handlers
        // before any mode is entered.
        CreateTopPanel();
        m_BottomPanel = GameObject.Find("BottomPanel").GetComponent<TeamMgr_BottomPanel>();
        m_BottomPanel.Init(this);
        m_InvenPanel = GameObject.Find("CardInvenPanel").GetComponent<TeamMgr_InvenPanel>();
        // The inventory panel starts hidden. Entering position or roster mode hides it again.
        m_InvenPanel.gameObject.SetActive(false);
        // The lineup UI gets this object so it can call back into it.
        m_LineUpUI.Initialize(this);
        // The tutorial popups are found while still active and then hidden. They are kept in
        // fields because GameObject.Find does not return inactive objects.
        m_TutoReward = GameObject.Find("RewardInfoPopUp");
        m_TutoReward.SetActive(false);
        m_TutoBack = GameObject.Find("RewardBackPopUp");
        m_TutoBack.SetActive(false);
        return true;
    }

    public TEAMMGR_SCENE GetCurrentScene()
    {
        return m_eScene;
    }

    public TEAMMGR_SUBSCENE GetSubScene()
    {
        return m_SubScene;
    }

    public void ShowDetailPopUp(PlayerCard card)
    {
        if (m_DetailPopUp == null)
        {
            // The detail popup is created under "PopUpPanel" once and then reused for each card.
            m_DetailPopUp = ICreate.Create<PlayerDetailPopup>("PopUpPanel", "UI/TeamManagement/PlayerDetailPopup");
        }

        // Looks up the player's table row only to read the main position. The popup opens in
        // pitcher mode only when that position is eBPDP_PITCHER.
        BPlayer tplayer = new BPlayer();
        BPlayerTBL tableplayer = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
        tableplayer.FindFromTBL(card.GetPlayerID(), out tplayer);
        bool IsPitcher = false;

        if (tplayer.m_MainPosition == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
        {
            IsPitcher = true;
        }

        // Both the player ID and the card itself are passed, so the popup shows this card in
        // TEAM_MANAGEMENT mode.
        m_DetailPopUp.OnEnter(card.GetPlayerID(), IsPitcher, DETAILMODE.TEAM_MANAGEMENT, card);
        m_DetailPopUp.gameObject.SetActive(true);
    }

    public void SetBottomString(string str)
    {
        m_BottomPanel.SetString(str);
    }

    public void OnEnterSubScene(TEAMMGR_SUBSCENE eScene)
    {
        // Only records the page and switches the bottom panel; the caller opens the page itself.
        // OnExitSubScene passes NONE with true instead.
        m_SubScene = eScene;
        m_BottomPanel.SetType(eScene, false);
    }

    public void OnExitSubScene()
    {
        m_SubScene = TEAMMGR_SUBSCENE.NONE;
        m_BottomPanel.SetType(TEAMMGR_SUBSCENE.NONE, true);
    }

    public void PlayCardEnchantEffect(PlayerCard Card)
    {
        // If an effect was made earlier, its instantiated scene object is found by Unity's
        // "(Clone)" name and destroyed before the effect plays again.
        if (m_CardenchantEffect != null)
        {
            GameObject DestroyObject = GameObject.Find("CardEnchantEffect(Clone)");
            UnityEngine.Object.Destroy(DestroyObject);
        }

        if (m_CardenchantEffect == null)
        {
            m_CardenchantEffect = CardEffect.CreateThis("UI/Effect/CardEnchantEffect");
        }

        m_CardenchantEffect.PlayEffect(Card);
    }

    public void PlayEnchantHiddenStatEffect(PlayerCard nInputCard, int nString)
    {
        if (m_EnchantHiddenStat != null)
        {
            GameObject DestroyObject = GameObject.Find("EnchantHiddenStatEffect(Clone)");
            UnityEngine.Object.Destroy(DestroyObject);
        }

        if (m_EnchantHiddenStat == null)
        {
            m_EnchantHiddenStat = EnchantHiddenStatEffect.CreateThis("UI/Effect/EnchantHiddenStatEffect");
        }

        // nString is a hidden-stat ID. Its table row supplies a name string ID, which is turned
        // into text for the effect.
        BHiddenStat nHiddenStat = BHidden_StatTBL.GetHiddenStat(nString);
        m_EnchantHiddenStat.PlayEffect(nInputCard, BCommonStringTBL.GetStringG(nHiddenStat.HiddenStatNameString));
    }

    public void CommanderCardEnchantEffect(StaffCard Card, int[] BeforeAddStat)
    {
        if (m_CardenchantEffect_Staff != null)
        {
            GameObject DestroyObject = GameObject.Find("CardChangetEffect_Staff(Clone)");
            UnityEngine.Object.Destroy(DestroyObject);
        }

        if (m_CardenchantEffect_Staff == null)
        {
            m_CardenchantEffect_Staff = CardChangetEffect_Staff.CreateThis("UI/Effect/CardChangetEffect_Staff");
        }

        // The staff effect receives the card together with the stat values passed as
        // BeforeAddStat.
        m_CardenchantEffect_Staff.SetCard(Card, BeforeAddStat);
    }

    public void PlayCardLevelUpEffect(int UID, PlayerCard matCard1, bool bSuccess = false)
    {
        // The level-up effect is created once and never destroyed here, so repeated results reuse
        // the same instance.
        if (m_CardLevelUpEffect == null)
        {
            m_CardLevelUpEffect = CardLevelUpEffect.CreateThis("UI/Effect/CardLevelUpEffect");
        }

        m_CardLevelUpEffect.PlayEffect(UID, matCard1, bSuccess);
    }

    public void CreateTopPanel()
    {
        // Loads the top panel prefab from Resources and puts it under "Anchor(Top)".
        GameObject Obj = UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/TeamManagement/TopPanel")) as GameObject;
        m_topPanel = Obj.GetComponent<TeamMgr_TopPanel>();
        GameObject Anchor = GameObject.Find("Anchor(Top)");
        // Changing transform.parent keeps the world transform, so the local scale is reset to one
        // and the local position set to (1,1,1) right after.
        m_topPanel.transform.parent = Anchor.transform;
        m_topPanel.transform.localScale = UnityEngine.Vector3.one;
        m_topPanel.transform.localPosition = UnityEngine.Vector3.one;
        // The handlers are passed in the order batter, pitcher, DH, DH out.
        m_topPanel.Init(OnBatterBtn, OnPitcherBtn, OnDHBtn, OnDHOutBtn);
    }

    public void OnBatterBtn()
    {
        // Both toggles are refreshed first. The batter toggle is then forced on only in the five
        // listed modes; in TEAMMGR_MAIN nothing is switched on.
        m_topPanel.m_PitcherBtn.Refresh();
        m_topPanel.m_BatterBtn.Refresh();

        switch (m_eScene)
        {
            case TEAMMGR_SCENE.TEAMMGR_POSITION:
                m_topPanel.m_BatterBtn.value = true;
                m_LineUpUI.OnBatterBtn();
                break;
            case TEAMMGR_SCENE.TEAMMGR_ROSTER:
                m_topPanel.m_BatterBtn.value = true;
                m_EntryUI.OnBatterBtn();
                break;
            case TEAMMGR_SCENE.TEAMMGR_TRAINING:
                m_topPanel.m_BatterBtn.value = true;
                m_EnchantUI.OnBatterBtn();
                break;
            case TEAMMGR_SCENE.TEAMMGR_RANKUP:

                m_topPanel.m_BatterBtn.value = true;
                m_UpgradeUI.OnBatterBtn();
                break;
            case TEAMMGR_SCENE.TEAMMGR_TRADE:
                m_topPanel.m_BatterBtn.value = true;
                // In trade mode the mix panel refreshes its inventory instead of running a
                // batter-specific handler.
                m_MixUI.CheckRefreshInven();
                break;
        }
    }

    public bool IsDHBtn()
    {
        // Reads the DH toggle on the top panel, which must already have been built by Initialize.
        return m_topPanel.m_DH_Btn.value;
    }

    public bool IsPitcherBtn()
    {
        return m_topPanel.m_PitcherBtn.value;
    }

    public void OnPitcherBtn()
    {
        // Mirrors OnBatterBtn: refresh both toggles, then force the pitcher toggle on and tell the
        // current mode's panel.
        m_topPanel.m_PitcherBtn.Refresh();
        m_topPanel.m_BatterBtn.Refresh();

        switch (m_eScene)
        {
            case TEAMMGR_SCENE.TEAMMGR_POSITION:
                m_topPanel.m_PitcherBtn.value = true;
                m_LineUpUI.OnPitcherBtn();
                break;
            case TEAMMGR_SCENE.TEAMMGR_ROSTER:
                m_topPanel.m_PitcherBtn.value = true;
                m_EntryUI.OnPitcherBtn();
                break;
            case TEAMMGR_SCENE.TEAMMGR_TRAINING:
                m_topPanel.m_PitcherBtn.value = true;
                m_EnchantUI.OnPitcherBtn();
                break;
            case TEAMMGR_SCENE.TEAMMGR_RANKUP:
                m_topPanel.m_PitcherBtn.value = true;
                m_UpgradeUI.OnPitcherBtn();
                break;
            case TEAMMGR_SCENE.TEAMMGR_TRADE:

                m_topPanel.m_PitcherBtn.value = true;
                m_MixUI.CheckRefreshInven();
                break;
        }
    }

    public void OnDHBtn()
    {
        // DH changes apply only in position and roster modes; the other modes ignore the press.
        switch (m_eScene)
        {
            case TEAMMGR_SCENE.TEAMMGR_POSITION:
                m_LineUpUI.OnDHBtn();
                break;
            case TEAMMGR_SCENE.TEAMMGR_ROSTER:
                m_EntryUI.OnDHBtn();
                break;
        }
    }

    /// <summary>
    /// Like OnDHBtn, only position and roster modes react.
    /// </summary>
    public void OnDHOutBtn()
    {
        switch (m_eScene)
        {
            case TEAMMGR_SCENE.TEAMMGR_POSITION:
                m_LineUpUI.OnDHOutBtn();
                break;
            case TEAMMGR_SCENE.TEAMMGR_ROSTER:
                m_EntryUI.OnDHOutBtn();
                break;
        }
    }

    public void SetTopPanel(TOP_PANEL eType, bool RosterStateShow = false)
    {
        // Sets the panel layout first, then picks a UIPosition index. Roster mode uses index 2
        // unless RosterStateShow is true, main mode always uses 2, and every other mode uses 0.
        // For example, ChangeScene into roster calls this with the default false, giving index 2.
        m_topPanel.SetType(eType);

        if (m_eScene == TEAMMGR_SCENE.TEAMMGR_ROSTER)
        {
            if (!RosterStateShow)
            {
                m_topPanel.GetComponent<UIPosition>().SetChangePosition(2);
            }
            else
            {
                m_topPanel.GetComponent<UIPosition>().SetChangePosition(0);
            }
        }
        else if (m_eScene == TEAMMGR_SCENE.TEAMMGR_MAIN)
        {
            m_topPanel.GetComponent<UIPosition>().SetChangePosition(2);
        }
        else
        {
            m_topPanel.GetComponent<UIPosition>().SetChangePosition(0);
        }

        // The global top bar is shown again on every call.
        GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.TYPE2);
    }

    public void SettingTeamPoint(TEAMPOINTTYPE nInputType)
    {
        // POSITION and RANKUP show the group, creating it once if needed, and set its type. Any
        // other type only hides an existing group and never creates one.
        switch (nInputType)
        {
            case TEAMPOINTTYPE.POSITION:
            case TEAMPOINTTYPE.RANKUP:
                if (m_TeamPointGroup != null)
                {
                    if (!m_TeamPointGroup.gameObject.activeSelf)
                    {
                        m_TeamPointGroup.gameObject.SetActive(true);
                    }
                    m_TeamPointGroup.GetComponent<TeamPointGroup>().SettingType(nInputType);
                }
                else
                {
                    m_TeamPointGroup = ICreate.Create<TeamPointGroup>("Anchor", "UI/MLB/GlobalUI/TeamPointGroup");
                    m_TeamPointGroup.gameObject.SetActive(true);
                    m_TeamPointGroup.GetComponent<TeamPointGroup>().SettingType(nInputType);
                }
                break;
            default:
                if (m_TeamPointGroup != null)
                {
                    m_TeamPointGroup.gameObject.SetActive(false);
                }
                break;
        }

    }

    public void ChangeScene(TEAMMGR_SCENE eScene, bool bMove = false)
    {
        // OnExit runs before m_eScene is overwritten because it dispatches on that field, so the
        // panel being left gets its exit call. Passing the current mode, as EndHiddenStatTranning
        // does, exits and then re-enters the same panel.
        OnExit(m_eScene);
        m_eScene = eScene;

        // A mode with no case here, such as TEAMMGR_MAIN, is still stored after the old mode
        // exits, but no panel is entered.
        switch (eScene)
        {
            case TEAMMGR_SCENE.TEAMMGR_POSITION:
                {
                    SetTopPanel(TOP_PANEL.TYPE3);
                    SettingTeamPoint(TEAMPOINTTYPE.POSITION);
                    m_LineUpUI.OnEnter();

                    // Only position and roster modes hide the inventory panel; training, rank-up
                    // and trade leave it as it is.
                    if (m_InvenPanel.gameObject.activeSelf)
                    {
                        m_InvenPanel.gameObject.SetActive(false);
                    }
                }
                break;
            case TEAMMGR_SCENE.TEAMMGR_ROSTER:
                {
                    SetTopPanel(TOP_PANEL.TYPE1);
                    SettingTeamPoint(TEAMPOINTTYPE.NONE);

                    // Each mode panel is created under "Anchor" on first entry and initialized
                    // with this object before OnEnter, so OnEnter never runs on an uninitialized
                    // panel.
                    if (m_EntryUI == null)
                    {
                        m_EntryUI = ICreate.Create<TeamManagement_EntryUI>("Anchor", "UI/TeamManagement/EntryPanel");
                        m_EntryUI.Initialize(this);
                    }

                    if (m_InvenPanel.gameObject.activeSelf)
                    {
                        m_InvenPanel.gameObject.SetActive(false);
                    }

                    m_EntryUI.OnEnter();
                }
                break;
            case TEAMMGR_SCENE.TEAMMGR_TRAINING:
                {
                    SetTopPanel(TOP_PANEL.TYPE2);
                    SettingTeamPoint(TEAMPOINTTYPE.NONE);

                    if (m_EnchantUI == null)
                    {
                        m_EnchantUI = ICreate.Create<TeamManagement_EnchantUI>("Anchor", "UI/TeamManagement/EnchantPanel");
                        m_EnchantUI.Initialize(this);
                    }

                    m_EnchantUI.OnEnter();
                }
                break;
            case TEAMMGR_SCENE.TEAMMGR_RANKUP:
                {
                    SetTopPanel(TOP_PANEL.TYPE2);
                    SettingTeamPoint(TEAMPOINTTYPE.RANKUP);

                    if (m_UpgradeUI == null)
                    {
                        m_UpgradeUI = ICreate.Create<TeamManagement_UpgradeUI>("Anchor", "UI/TeamManagement/UpgradePanel");
                        m_UpgradeUI.Initialize(this);
                    }

                    m_UpgradeUI.OnEnter();
                }
                break;
            case TEAMMGR_SCENE.TEAMMGR_TRADE:
                {
                    SetTopPanel(TOP_PANEL.TYPE_NONE);
                    SettingTeamPoint(TEAMPOINTTYPE.NONE);

                    if (m_MixUI == null)
                    {
                        m_MixUI = ICreate.Create<TeamManagement_MixUI>("Anchor", "UI/TeamManagement/MixPanel");
                        m_MixUI.Initialize(this);
                    }

                    m_MixUI.OnEnter();
                }
                break;
        }
    }

    /// <summary>
    /// Dispatches on the field m_eScene, which every caller passes as the argument. TEAMMGR_MAIN
    /// has no panel to exit.
    /// </summary>
    private void OnExit(TEAMMGR_SCENE eScene)
    {
        switch (m_eScene)
        {
            case TEAMMGR_SCENE.TEAMMGR_POSITION:
                m_LineUpUI.OnExit();
                break;
            case TEAMMGR_SCENE.TEAMMGR_ROSTER:
                m_EntryUI.OnExit();
                break;
            case TEAMMGR_SCENE.TEAMMGR_TRAINING:
                m_EnchantUI.OnExit();
                break;
            case TEAMMGR_SCENE.TEAMMGR_RANKUP:
                m_UpgradeUI.OnExit();
                break;
            case TEAMMGR_SCENE.TEAMMGR_TRADE:
                m_MixUI.OnExit();
                break;
        }
    }

    private void Update()
    {
    }

    public void InvenExtendResult()
    {
        m_EntryUI.InvenExtendResult();
    }

    public void ShowCardDeletePopUp(PlayerCard card)
    {
        if (m_DeletePopup == null)
        {
            m_DeletePopup = ICreate.Create<CardDeletePopup>("PopUpPanel", "UI/MLB/TeamManagement/CardDeletePopUp");
        }

        // DeleteError is passed to the popup as a callback.
        m_DeletePopup.OnEnter(card, DeleteError);
    }

    public void ShowCoachCardDeletePopUp(InvenData nInputCoachItem)
    {
        if (m_DeletePopup == null)
        {
            m_DeletePopup = ICreate.Create<CardDeletePopup>("PopUpPanel", "UI/MLB/TeamManagement/CardDeletePopUp");
        }
        m_DeletePopup.OnEnter(nInputCoachItem, DeleteError);
    }

    public void ShowCommanderCardDeletePopup(StaffCard nInputCard)
    {
        if (m_DeletePopup == null)
        {
            m_DeletePopup = ICreate.Create<CardDeletePopup>("PopUpPanel", "UI/MLB/TeamManagement/CardDeletePopUp");
        }
        // The same popup takes staff cards too; the final flag is false here for commander
        // deletion and true for coach dismissal.
        m_DeletePopup.OnEnter(nInputCard, DeleteError, false);
    }

    public void ShowCoachCardDismisalPopup(StaffCard nInputCard)
    {
        if (m_DeletePopup == null)
        {
            m_DeletePopup = ICreate.Create<CardDeletePopup>("PopUpPanel", "UI/MLB/TeamManagement/CardDeletePopUp");
        }
        m_DeletePopup.OnEnter(nInputCard, DeleteError, true);
    }

    public void DeleteError()
    {
        // Shows an OK popup built from two common string IDs. Pressing OK goes to GoToMainMenu.
        GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG((uint)220567), BCommonStringTBL.GetStringG((uint)7000769), false, GoToMainMenu));
    }

    public void GoToMainMenu(GameObject go)
    {
        // Leaves team management by pushing the single-play menu scene.
        GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, true);
    }

    /// <summary>
    /// Hides the object if it is active. A true result means this press has been used up.
    /// </summary>
    public bool OnPopupBack(GameObject go)
    {
        if (go != null && go.activeSelf)
        {
            go.SetActive(false);
            return true;
        }
        return false;
    }

    public bool OnEffectBack()
    {
        // The level-up effect is asked first, then the mix effect; the first one that handles the
        // back press stops the check.
        if (m_CardLevelUpEffect != null)
        {
            if (m_CardLevelUpEffect.OnBack())
            {
                return true;
            }
        }

        if (m_CardMixEffect != null)
        {
            if (m_CardMixEffect.OnBack())
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Closes one layer per press and returns false whenever it closes something. Only at sub-scene
    /// NONE does it return the scene manager's ExitScene result. The order is detail popup, delete
    /// popup, effects, the enchant panel's own back handling, the hidden-stat page, then the
    /// current sub-scene.
    /// </summary>
    public bool OnHomeBtn()
    {
        if (m_DetailPopUp != null)
        {
            if (OnPopupBack(m_DetailPopUp.gameObject))
            {
                return false;
            }
        }

        if (m_DeletePopup != null)
        {
            if (OnPopupBack(m_DeletePopup.gameObject))
            {
                return false;
            }
        }

        if (OnEffectBack())
        {
            return false;
        }

        // Uses Unity's object-to-bool conversion, which is false for a missing or destroyed panel.
        if (m_EnchantUI)
        {
            if (m_EnchantUI.OnBack())
            {
                return false;
            }
        }

        if (m_HiddenStatPage != null)
        {
            if (m_HiddenStatPage.gameObject.activeSelf)
            {
                EndHiddenStatTranning();
                return false;
            }
        }

        if (m_SubScene == TEAMMGR_SUBSCENE.NONE)
        {
            return m_SceneManager.ExitScene();
        }
        else if (m_SubScene == TEAMMGR_SUBSCENE.INVENTORY_ALL)
        {
            OnExitSubScene();
            m_EntryUI.ExitInvenAll();
        }
        else if (m_SubScene == TEAMMGR_SUBSCENE.TEAM_DECK)
        {
            OnExitSubScene();
            m_LineUpUI.ExitTeamDeck();
        }
        else if (m_SubScene == TEAMMGR_SUBSCENE.MANAGER)
        {
            // During a commander mix-up the manager inventory is refreshed and the page stays
            // open. Otherwise the page closes.
            if (m_LineUpUI.IsCommanderMixup())
            {
                m_LineUpUI.ManagerPageRefreshInven(true);
            }
            else
            {
                OnExitSubScene();
                m_LineUpUI.ExitManagerpageBtn();
            }
        }
        else if (m_SubScene == TEAMMGR_SUBSCENE.COACH)
        {
            OnExitSubScene();
            m_EnchantUI.HiddenStatExit();
        }
        else if (m_SubScene == TEAMMGR_SUBSCENE.TRADE)
        {
            // The trade page closes only when checkingInfoPopup returns false.
            if (!m_MixUI.checkingInfoPopup())
            {
                OnExitSubScene();
                m_MixUI.ExitSubScene();
            }
        }
        else if (m_SubScene == TEAMMGR_SUBSCENE.TRAINING_MAT)
        {
            OnExitSubScene();
            m_EnchantUI.ExitSubScene();
        }
        else if (m_SubScene == TEAMMGR_SUBSCENE.RANKUP)
        {
            OnExitSubScene();
            m_UpgradeUI.ExitSubScene();
        }
        // Sub-scenes not listed above also end here with false, leaving the page open.
        return false;
    }

    private void OnHelpBtn(GameObject go)
    {
    }

    public void EnchantResult(PlayerCard card)
    {
        // If the enchant panel is visible it handles the result. Otherwise the result came while
        // the panel was hidden, and the enchant popup is closed instead.
        if (m_EnchantUI != null)
        {
            if (m_EnchantUI.gameObject.activeSelf)
            {
                m_EnchantUI.EnchantResult(card);
            }
            else
            {
                EndEnchantPopUp();
            }
        }
       

        // The enchant effect plays for any non-null card, even when the enchant panel was never
        // created.
        if (card != null)
        {
            PlayCardEnchantEffect(card);
        }
    }

    public void ExpResult(PlayerCard card)
    {
        m_EnchantUI.ExpResult(card);
    }

    public void PlayCardLeveUpEffect(byte btNewCardType, int UID, PlayerCard matCard1, bool bSuccess)
    {
        // Only the UID, card and success flag are forwarded; btNewCardType is not passed on.
        PlayCardLevelUpEffect(UID, matCard1, bSuccess);
    }

    public void ReceiveLock(int CardUID, byte btIsLock)
    {
        // The lock result goes to the current mode's panel. Every other mode, including main and
        // position, sends it to the roster panel.
        if (m_eScene == TEAMMGR_SCENE.TEAMMGR_TRADE)
        {
            m_MixUI.ReceiveLock(CardUID, btIsLock);
        }
        else if (m_eScene == TEAMMGR_SCENE.TEAMMGR_RANKUP)
        {
            m_UpgradeUI.ReceiveLock(CardUID, btIsLock);
        }
        else if (m_eScene == TEAMMGR_SCENE.TEAMMGR_TRAINING)
        {
            m_EnchantUI.ReceiveLock(CardUID, btIsLock);
        }
        else
        {
            m_EntryUI.ReceiveLock(CardUID, btIsLock);
        }
    }

    public void HiddenTranningResult(PlayerCard nInputTargetCard, int nOpenSlot, int nEnchantHiddenStatNumber)
    {
        // A slot index other than -1 together with stat number 0 means a slot was opened. The
        // training sub-scene is closed, the enchant panel reset, and the hidden-stat page reopened
        // on that slot; for example (card, 2, 0) reopens the page at slot 2.
        if (nOpenSlot != -1 && nEnchantHiddenStatNumber == 0)
        {
            global::Debug.LogError("if (IsOpen)");
            OnExitSubScene();
            m_EnchantUI.SetDefault();
            m_EnchantUI.HiddenStatExit();
            m_EnchantUI.ExitSubScene();
            ShowHiddenStatTranning(nInputTargetCard, nOpenSlot);
            return;
        }

        global::Debug.LogError("if (IsOpen) NONE");
        // Otherwise the number names the gained stat and its effect plays; for example (card, -1,
        // 15) plays the effect for stat 15.
        PlayEnchantHiddenStatEffect(nInputTargetCard, nEnchantHiddenStatNumber);

        if (m_HiddenStatPage != null)
        {
            if (m_HiddenStatPage.gameObject.activeSelf)
            {
                m_HiddenStatPage.Refresh();
            }
            else
            {
                global::Debug.LogError("m_HiddenStatPage.gameObject.activeSelf ERROR");
            }
        }
        else
        {
            // If the page was never created, the enchant panel refreshes its own hidden-stat view
            // instead.
            m_EnchantUI.HiddenStatReflash();
            global::Debug.LogError("m_HiddenStatPage.gameObject.activeSelf ERROR");
        }
    }

    public void UpgradeResult(byte btNewCardType, uint UID, PlayerCard matCard1, bool bSuccess)
    {
        // The rank-up team points are refreshed before the panel receives the result, with the
        // byte cast to PLAYERCARD_SLOT_TYPE.
        SettingTeamPoint(TEAMPOINTTYPE.RANKUP);
        m_UpgradeUI.UpgradeResult((PLAYERCARD_SLOT_TYPE)btNewCardType, matCard1, bSuccess);
    }

    /// <summary>
    /// Both overloads share one mix effect, created on first use.
    /// </summary>
    public void ShowTradeSelectPopup(int[] UID, int PAAcount, int SEcount, bool IsCoach = false)
    {
        if (m_CardMixEffect == null)
        {
            m_CardMixEffect = CardMixEffect.CreateThis("UI/Effect/CardMixEffect");
        }

        m_CardMixEffect.PlayEffect(UID, PAAcount, SEcount, IsCoach);
    }

    public void ShowTradeSelectPopup(EFFECT_TYPE nInputType)
    {
        if (m_CardMixEffect == null)
        {
            m_CardMixEffect = CardMixEffect.CreateThis("UI/Effect/CardMixEffect");
        }

        m_CardMixEffect.PlayEffect(nInputType);
    }

    public void MixResult()
    {
        // The trade panel handles the result first, then the mix effect shows it.
        m_MixUI.MixResult();

        if (m_CardMixEffect == null)
        {
            m_CardMixEffect = CardMixEffect.CreateThis("UI/Effect/CardMixEffect");
        }

        m_CardMixEffect.MixResult();
    }

    public void LineUpUseItemResult()
    {
        m_LineUpUI.UseItemResult();
    }

    public void DeleteCardResult()
    {
        m_EntryUI.DeleteCardResult();
    }

    public void EntryChangeResult()
    {
        // Only roster and position modes react to the change.
        if (m_eScene == TEAMMGR_SCENE.TEAMMGR_ROSTER)
        {
            m_EntryUI.EntryChangeResult();
        }
        else if (m_eScene == TEAMMGR_SCENE.TEAMMGR_POSITION)
        {
            m_LineUpUI.PositionChangeResult();
        }
        // The team's player-card data is written only when the tutorial is not active.
        if (!Singlton<TutoManager>.I.GetActive())
        {
            GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamPlayerCardDataDB.WriteData();
        }
    }

    public void BatterDefencePositionResult()
    {
        m_LineUpUI.PositionChangeResult();
    }

    public void OnEctendButton()
    {
        m_EntryUI.OnExtendBtn();
    }

    public void InitializeEnchant()
    {
        // Restarts the enchant panel only when no enchant has started. m_EnchantUI must already
        // exist.
        if (m_EnchantUI._EnchantStart == false)
        {
            m_EnchantUI.OnREFBtn();
        }
    }

    public void InitUpgrade()
    {
        // Unlike InitializeEnchant, this one checks for a missing panel and does nothing in that
        // case.
        if ((m_UpgradeUI != null) && (m_UpgradeUI.m_UPdateStart == false))
        {
            m_UpgradeUI.initUpgradeScene();
        }
    }

    public UIButton[] GetInven()
    {
        // Returns the roster panel's sort buttons, so the roster panel must already exist.
        return m_EntryUI._SortButton;
    }

    public void ShowInitPointEffect(PlayerCard _before, PlayerCard _after)
    {
        if (m_EnchantEffect == null)
        {
            m_EnchantEffect = CardResetEffect.CreateThis("UI/Effect/CardResetEffect");
        }

        // The reset effect receives the card before and after the reset.
        m_EnchantEffect.SetCard(_before, _after);
    }

    public void ShowEnchantPopUp(PlayerCard card)
    {
        if (m_EnchatPopUP == null)
        {
            m_EnchatPopUP = ICreate.Create<TeamManagement_EnchantPopUp>("PopUpPanel", "UI/MLB/TeamManagement/EnchantPopUp");
        }

        m_EnchatPopUP.OnEnter(card);
    }

    public void EndEnchantPopUp()
    {
        // Closes the popup only if it exists and is visible. The global UI is refreshed in every
        // case.
        if (m_EnchatPopUP != null && m_EnchatPopUP.gameObject.activeSelf)
        {
            m_EnchatPopUP.OnExit();
        }

        GlobalUIManager.Instance.RefreshAll();
    }

    public void ShowHiddenStatTranning(PlayerCard nInputCard, int nOpenSlotIndex = -1)
    {
        // The page is created once, and EXIT is called before any checks so the previous state is
        // cleared even when this call ends early.
        if (m_HiddenStatPage == null)
        {
            m_HiddenStatPage = ICreate.Create<HiddenStatTranningPage>("PopUpPanel", "UI/MLB/TeamManagement/HiddenStatTranningPage");
        }

        m_HiddenStatPage.EXIT();
        if (m_DetailPopUp != null)
        {
            if (m_DetailPopUp.gameObject.activeSelf)
            {
                m_DetailPopUp.OnExit();
            }
        }

        // A null card shows an OK popup and returns without opening the page.
        if (nInputCard == null)
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG((uint)220567), BCommonStringTBL.GetStringG((uint)220099), false, null));
            global::Debug.LogError("ERROR  nInputCard  NULL");
            return;
        }

        // Main and roster modes run OnExit and switch the panels to the coach layout. Training
        // mode lets the enchant panel adjust instead. Any other mode shows an error popup and
        // stops. m_eScene itself is not changed, so EndHiddenStatTranning can return to the same
        // mode.
        if (m_eScene == TEAMMGR_SCENE.TEAMMGR_MAIN)
        {
            OnExit(m_eScene);
            SettingTeamPoint(TEAMPOINTTYPE.NONE);
            m_topPanel.SetType(TOP_PANEL.TYPE_NONE);
            m_BottomPanel.SetType(TEAMMGR_SUBSCENE.COACH, false);
        }
        else if (m_eScene == TEAMMGR_SCENE.TEAMMGR_ROSTER)
        {
            OnExit(m_eScene);
            m_topPanel.SetType(TOP_PANEL.TYPE_NONE);
            m_BottomPanel.SetType(TEAMMGR_SUBSCENE.COACH, false);
            GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.TYPE2);
        }
        else if (m_eScene == TEAMMGR_SCENE.TEAMMGR_TRAINING)
        {
            SetTopPanel(TOP_PANEL.TYPE_NONE);
            SettingTeamPoint(TEAMPOINTTYPE.NONE);
            m_EnchantUI.CheckHiddneStatUI();
        }
        else
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG((uint)220567), BCommonStringTBL.GetStringG((uint)220099), false, null));
            global::Debug.LogError("ERROR  ShowHiddenStatTranning");
            return;
        }

        // The default of -1 means no slot. Otherwise the slot index is passed with null as the
        // second argument.
        if (nOpenSlotIndex == -1)
        {
            m_HiddenStatPage.Initialize(nInputCard);
        }
        else
        {
            m_HiddenStatPage.Initialize(nInputCard, null, nOpenSlotIndex);
        }
    }

    /// <summary>
    /// Closes the page, clears the sub-scene, and re-enters the current mode through ChangeScene,
    /// which rebuilds the top panel and team points.
    /// </summary>
    public void EndHiddenStatTranning()
    {
        m_HiddenStatPage.EXIT();
        OnExitSubScene();
        ChangeScene(m_eScene);
    }

    public void MixResult(StaffCard nCard)
    {
        return;
    }
}
