/*
 * Drives a player-card training screen: the user picks a target card from the shared inventory
 * panel, opens a material sub-screen, chooses up to ten material cards and optional experience
 * boosters, and sends them to the game manager to add experience. OnInvenClick chooses the target
 * while the state is ENCHATUI_MAIN; OnStartButton calls EnterSubScene, which switches the state to
 * ENCHATUI_ENCHANT and routes inventory clicks to OnMatInvenClick, from which SetMatCard adds or
 * removes materials. Both CheckMatExp overloads project the resulting experience ratio from
 * m_EnchantCard, m_MatCardList and the m_ExpBoosterItem use counts, refuse an addition once the
 * earlier picks already reach the maximum, and redraw the gauge and buttons. ExpResult and
 * EnchantResult accept an updated card and, outside the master-card exit, reset the material
 * selection around it. Initialize has to run before OnEnter, because OnEnter and the click
 * handlers use the inventory panel it copies from the parent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DRABETRO;

/// <summary>
/// A Unity component; its scene objects are looked up by name in Awake, and the inventory panel is
/// only available after Initialize.
/// </summary>
public class TeamManagement_EnchantUI : MonoBehaviour
{
    private TweenPosition m_EnchantSelectGroup;
    private GameObject m_MatSelectGroup;
    private GameObject m_ExpGauge;
    private UISlider m_ExpCurGauge;
    private GameObject m_ExpMax;
    private UIButton matSelect_Btn;
    private UIButton Enchant_Btn;
    /// <summary>
    /// Cards picked as training material, in pick order; SetMatCard caps it at ten entries and
    /// removeMatCard shows the last remaining entry on the material display.
    /// </summary>
    private List<PlayerCard> m_MatCardList = new List<PlayerCard>();
    private PlayerCardDisplay m_EnchantCardL;
    private PlayerCardDisplay m_matCardL;
    /// <summary>
    /// Card being trained; null means no target is chosen. AddExp, both CheckMatExp overloads,
    /// CheckEnchatBtn and the booster code dereference it without a check, so they need a target
    /// first.
    /// </summary>
    private PlayerCard m_EnchantCard;
    /// <summary>
    /// Pending material card; matCardNormal2Select sets it and clears it again right after adding
    /// the card, and CheckEnchatCard and removeMatCard also reset it to null.
    /// </summary>
    private PlayerCard m_CurMatCard;
    private UILabel m_Training;
    private UILabel m_CurrentExp;
    /// <summary>
    /// ENCHATUI_ENCHANT while the material sub-screen is open, ENCHATUI_MAIN otherwise; it decides
    /// the inventory filter in CheckRefreshInve and how tab switches and results are handled.
    /// </summary>
    private TEAMMGR_ENCHANTUI m_eState;
    public TeamManagement_EnchantPopUp m_PopUp;
    private TeamManagementSceneUI m_Parent;
    public UISprite _bg1;
    public UISprite _bg2;
    public GameObject EnchantCardPos;
    public GameObject MatCardPos;
    public GameObject EnchantStartGroup;
    public UIButton EnchantStartButton;
    public GameObject EnchantStartGuageGroup;
    public UIProgressBar EnchantStartGuage;
    /// <summary>
    /// Set once the start button is pressed; while true, tab switches and lock replies re-mark
    /// every material card as selected in the inventory panel.
    /// </summary>
    public bool _EnchantStart;
    public GameObject StatPointGroup;
    public UILabel m_NowTranningInfoLabel;
    public UILabel m_TranningPotintLabel;
    [HideInInspector]
    public TeamMgr_InvenPanel m_InvenPanel;
    public UIButton m_TranningPotintInitButton;
    public bool IsInitTraningPoint;
    public UIButton m_HiddenStatButton;
    public GameObject m_ExpBoosterGroup;
    private GameObject m_ExpBooster;
    private TweenPosition m_ExpBoosterTweenPostion;
    private TweenRotation m_ExpBoosterTweenRotation;
    private bool m_ExpBoosterView;
    /// <summary>
    /// Three booster slots, each tied to a fixed item id; m_UseCount is how many of that item are
    /// queued and m_Percent is the item's effect value, added to the experience projection once per
    /// use.
    /// </summary>
    private BoosterItem[] m_ExpBoosterItem = new BoosterItem[3];
    /// <summary>
    /// Index of the focused booster slot, or -1 when none is focused or the focused slot holds no
    /// owned item.
    /// </summary>
    private int m_ExpBoosterSlotSelect = -1;
    private UITexture[] m_ExpBoosterSlotTexture = new UITexture[3];
    private GameObject[] m_ExpBoosterSlotFocus = new GameObject[3];
    private UILabel[] m_ExpBoosterSlotCount = new UILabel[3];
    private GameObject m_ExpBoosterBtnPlusActive;
    private GameObject m_ExpBoosterBtnPlusInert;
    private GameObject m_ExpBoosterBtnMinusActive;
    private GameObject m_ExpBoosterBtnMinusInert;
    /// <summary>
    /// Slot that received the most recent plus press; when that press was the latest addition, one
    /// use of this slot's percent is left out of the "before" projection.
    /// </summary>
    private int m_ExpBoosterLastIndex = -1;
    /// <summary>
    /// True when the latest addition was a booster use, false when it was a material card; it
    /// selects which addition the CheckMatExp "before" sums leave out.
    /// </summary>
    private bool m_LastSelectBooster;
    /// <summary>
    /// Copy of m_LastSelectBooster taken before each addition, restored when CheckMatExp rejects
    /// that addition.
    /// </summary>
    private bool m_BeforeLastSelectBooster;
    [HideInInspector]
    public HiddenStatTranningPage m_HiddenStatPage;

    /// <summary>
    /// Locked card awaiting the confirmation popup; LockOk and ReceiveLock both act on it.
    /// </summary>
    private PlayerCard m_CurLockCard;

    /// <summary>
    /// GameObject.Find only returns active objects, so every named object must be active in the
    /// scene when this runs, or the chained GetComponent calls throw.
    /// </summary>
    public void Awake()
    {
        m_EnchantSelectGroup = GameObject.Find("EnchantSelectGroup").GetComponent<TweenPosition>();
        m_MatSelectGroup = GameObject.Find("EnchantMatGroup");
        m_Training = GameObject.Find("TrainningLabel").GetComponent<UILabel>();
        m_ExpGauge = GameObject.Find("ExpGauge");
        m_ExpCurGauge = GameObject.Find("ExpCurGauge").GetComponent<UISlider>();
        matSelect_Btn = GameObject.Find("matSelect_Btn").GetComponent<UIButton>();
        Enchant_Btn = GameObject.Find("Enchant_Btn").GetComponent<UIButton>();
        m_CurrentExp = GameObject.Find("ExpCurrent").GetComponent<UILabel>();
        m_ExpMax = GameObject.Find("ExpMax");

        matSelect_Btn.DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;

        // Two large card displays are instantiated from the same prefab, one for the target and
        // one for the latest material, and reparented under their anchors with unit scale and zero
        // offset.
        m_EnchantCardL = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/TeamManagement/PlayerCard_L"))).GetComponent<PlayerCardDisplay>();
        m_matCardL = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/TeamManagement/PlayerCard_L"))).GetComponent<PlayerCardDisplay>();
        m_matCardL.m_RootObj.transform.parent = MatCardPos.transform;
        m_matCardL.m_RootObj.transform.localScale = new Vector3(1, 1, 1);
        m_matCardL.m_RootObj.transform.localPosition = Vector3.zero;

        m_EnchantCardL.m_RootObj.transform.parent = EnchantCardPos.transform;
        m_EnchantCardL.m_RootObj.transform.localScale = new Vector3(1, 1, 1);
        m_EnchantCardL.m_RootObj.transform.localPosition = Vector3.zero;
        // Every action button starts disabled; they are enabled only once a target card is chosen.
        matSelect_Btn.isEnabled = false;
        m_CurrentExp.text = string.Empty;

        EnchantStartButton.isEnabled = false;
        m_TranningPotintInitButton.isEnabled = false;
        m_HiddenStatButton.isEnabled = false;

        m_ExpBooster = m_ExpBoosterGroup.transform.Find("ExpBooster").gameObject;
        m_ExpBoosterTweenPostion = m_ExpBoosterGroup.transform.Find("ExpBooster").GetComponent<TweenPosition>();
        m_ExpBoosterTweenRotation = m_ExpBoosterGroup.transform.Find("ExpBooster").transform.Find("OpenBtn").transform.Find("Background").GetComponent<TweenRotation>();
        m_ExpBoosterView = false;

        // Slot order maps index 0, 1 and 2 to the three fixed item ids below;
        // Control_InitExpBooster repeats the same mapping and must stay in step with it. Each slot
        // expects children named Booster_<i> with Texture, Focus and Label.
        uint ItemUid = 0;
        for (int i = 0; i < m_ExpBoosterItem.Length; ++i)
        {
            m_ExpBoosterItem[i] = new BoosterItem();
            m_ExpBoosterSlotTexture[i] = m_ExpBoosterGroup.transform.Find("ExpBooster").transform.Find("Booster_" + i.ToString()).transform.Find("Texture").GetComponent<UITexture>();
            if (i == 0)
            {
                ItemUid = 9000006;
            }
            else if (i == 1)
            {
                ItemUid = 9000005;
            }
            else
            {
                ItemUid = 9000004;
            }
            m_ExpBoosterSlotTexture[i].mainTexture = BItemTBL.GetItemIconTexture(ItemUid);
            m_ExpBoosterSlotFocus[i] = m_ExpBoosterGroup.transform.Find("ExpBooster").transform.Find("Booster_" + i.ToString()).transform.Find("Focus").gameObject;
            m_ExpBoosterSlotCount[i] = m_ExpBoosterGroup.transform.Find("ExpBooster").transform.Find("Booster_" + i.ToString()).transform.Find("Label").GetComponent<UILabel>();
        }

        m_ExpBoosterBtnPlusActive = m_ExpBoosterGroup.transform.Find("ExpBooster").transform.Find("PlusBtn").transform.Find("Active").gameObject;
        m_ExpBoosterBtnPlusInert = m_ExpBoosterGroup.transform.Find("ExpBooster").transform.Find("PlusBtn").transform.Find("Inert").gameObject;
        m_ExpBoosterBtnMinusActive = m_ExpBoosterGroup.transform.Find("ExpBooster").transform.Find("MinusBtn").transform.Find("Active").gameObject;
        m_ExpBoosterBtnMinusInert = m_ExpBoosterGroup.transform.Find("ExpBooster").transform.Find("MinusBtn").transform.Find("Inert").gameObject;

        m_ExpBoosterSlotSelect = -1;
        m_ExpBoosterLastIndex = -1;
        m_LastSelectBooster = false;
        m_BeforeLastSelectBooster = false;

        // The booster panel stays hidden until Control_ExpBoosterActive shows it for a target
        // without stat points.
        m_ExpBoosterGroup.SetActive(false);
    }

    /// <summary>
    /// Must be called before OnEnter, since m_InvenPanel is copied from the parent here.
    /// </summary>
    public void Initialize(TeamManagementSceneUI parent)
    {
        m_Parent = parent;
        m_InvenPanel = m_Parent.m_InvenPanel;
    }

    /// <summary>
    /// Returns true when it consumed the back action by hiding the open popup, false when the
    /// caller should handle back itself.
    /// </summary>
    public bool OnBack()
    {
        if (m_PopUp != null && m_PopUp.gameObject.activeSelf)
        {
            m_PopUp.gameObject.SetActive(false);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Texture cleanup runs before the object is deactivated, and the state returns to
    /// ENCHATUI_MAIN so the next entry starts on the target-selection view.
    /// </summary>
    public void OnExit()
    {
        cleanCloneMemory();
        this.gameObject.SetActive(false);
        m_eState = TEAMMGR_ENCHANTUI.ENCHATUI_MAIN;
    }
    
    /// <summary>
    /// Scans every loaded Texture2D, copies the non-null ones into a list, destroys and unloads
    /// those whose name contains "(Clone)", then unloads unused assets and forces a managed garbage
    /// collection.
    /// </summary>
    private void cleanCloneMemory()
    {
        Texture2D[] TempListObject = Resources.FindObjectsOfTypeAll(typeof(Texture2D)) as Texture2D[];

        if (TempListObject != null)
        {
            System.Collections.Generic.List<Texture2D> listObjectClone = new System.Collections.Generic.List<Texture2D>();

            foreach (Texture2D tex in TempListObject)
            {
                if (tex != null)
                    listObjectClone.Add(tex);
            }

            for (int i = 0; i < listObjectClone.Count; ++i)
            {
                if (listObjectClone[i] == null)
                    continue;

                // Only runtime copies are matched by the "(Clone)" suffix; DestroyImmediate is
                // passed true, which lets Unity destroy asset objects as well.
                if (listObjectClone[i].name.Contains("(Clone)"))
                {
                    UnityEngine.Object.DestroyImmediate(listObjectClone[i], true);
                    Resources.UnloadAsset(listObjectClone[i]);
                }
            }
        }

        // Runs even when the scan finds nothing, so unused assets are released on every exit.
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    /// <summary>
    /// Resets everything to the target-selection view: SetDefault clears the target and materials,
    /// inventory clicks go to OnInvenClick, the panel shows the lineup, and all booster tracking
    /// returns to -1 or false.
    /// </summary>
    public void OnEnter()
    {
        this.gameObject.SetActive(true);
        SetDefault();
        m_InvenPanel.InvenClickDelegate(OnInvenClick);
        m_InvenPanel._isLineUp = true;
        m_EnchantSelectGroup.Reset();
        m_MatSelectGroup.SetActive(false);
        SetTraining(false);
        m_ExpMax.SetActive(false);
        _EnchantStart = false;
        // The panel type is set before CheckRefreshInve so the refresh fills the lineup layout.
        m_InvenPanel.SetType(INVEN_PANEL.TYPE_WITHLINEUP, INVENPANEL_POSITION_TYPE.TYPE_LEFT);
        CheckRefreshInve();

        if (EnchantStartGroup.gameObject.activeSelf == false)
            EnchantStartGroup.gameObject.SetActive(true);

        EnchantStartButton.isEnabled = false;
        m_HiddenStatButton.isEnabled = false;
        m_TranningPotintInitButton.isEnabled = false;

        // Booster counts themselves are not cleared here; Control_InitExpBooster zeroes them when
        // the sub-screen is next entered.
        m_ExpBoosterView = false;

        m_ExpBoosterSlotSelect = -1;
        m_ExpBoosterLastIndex = -1;
        m_LastSelectBooster = false;
        m_BeforeLastSelectBooster = false;
        m_ExpBoosterGroup.SetActive(false);
    }

    /// <summary>
    /// Shows the material and enchant buttons when bOn is true; when false they stay visible only
    /// if some booster slot has a use count above zero, and the bottom hint text is reset.
    /// </summary>
    private void EnchantOn(bool bOn)
    {
        bool bUseBooster = false;
        if (bOn)
        {
            this.matSelect_Btn.gameObject.SetActive(true);
            this.Enchant_Btn.gameObject.SetActive(true);
        }
        else
        {
            for (int i = 0; i < m_ExpBoosterItem.Length; i++)
            {
                if (m_ExpBoosterItem[i].m_UseCount > 0)
                {
                    bUseBooster = true;
                    // Setting i to the array length ends the loop at the first used booster.
                    i = m_ExpBoosterItem.Length;
                }
            }

            if (bUseBooster)
            {
                this.matSelect_Btn.gameObject.SetActive(true);
                this.Enchant_Btn.gameObject.SetActive(true);
            }
            else
            {
                this.matSelect_Btn.gameObject.SetActive(false);
                this.Enchant_Btn.gameObject.SetActive(false);
            }

            ((TeamManagementSceneManager)GlobalData.GetGameManager()).m_SceneUI.SetBottomString(BCommonStringTBL.GetStringG(1017046));

        }
    }

    /// <summary>
    /// Also drives button visibility through EnchantOn; the labels switch between a highlight color
    /// while training and an even gray when idle.
    /// </summary>
    private void SetTraining(bool bTraining, bool nBooster = false)
    {
        EnchantOn(bTraining);
        if (bTraining)
        {
            m_Training.color = new Color(1.00f, 0.78f, 0.15f, 1.0f);
            m_CurrentExp.color = new Color(1.00f, 0.78f, 0.15f, 1.0f);
        }
        else
        {
            m_Training.color = new Color(0.6875f, 0.6875f, 0.6875f, 1.0f);
            m_CurrentExp.color = new Color(0.6875f, 0.6875f, 0.6875f, 1.0f);
        }
    }

    /// <summary>
    /// Picks the inventory list from the parent's pitcher/batter button and the current state.
    /// Example: batter tab, state ENCHATUI_MAIN, lineup on gives INVENTYPE_LINEUP_BATTER with the
    /// ENCHANT check.
    /// </summary>
    public void CheckRefreshInve()
    {
        if (m_Parent.IsPitcherBtn())
        {
            // In the sub-screen no enchant check is applied; the lineup list is used only while
            // the panel is in lineup mode and no target is set, otherwise the full pitcher list.
            if (m_eState == TEAMMGR_ENCHANTUI.ENCHATUI_ENCHANT)
            {
                if (m_InvenPanel._isLineUp && m_EnchantCard == null)
                    m_InvenPanel.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_PITCHER, TEAMMGR_INVEN_CHECK.NONE);
                else
                    m_InvenPanel.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_PITCHER, TEAMMGR_INVEN_CHECK.NONE);
            }
            else
            {
                // On the main view the ENCHANT check is passed, and the lineup flag alone chooses
                // between the lineup and full lists.
                if (m_InvenPanel._isLineUp)
                    m_InvenPanel.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_PITCHER, TEAMMGR_INVEN_CHECK.ENCHANT);
                else
                    m_InvenPanel.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_PITCHER, TEAMMGR_INVEN_CHECK.ENCHANT);
            }
        }
        else if (m_eState == TEAMMGR_ENCHANTUI.ENCHATUI_ENCHANT)
        {
            if (m_InvenPanel._isLineUp && m_EnchantCard == null)
                m_InvenPanel.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_BATTER, TEAMMGR_INVEN_CHECK.NONE);
            else
                m_InvenPanel.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_BATTER, TEAMMGR_INVEN_CHECK.NONE);
        }
        else
        {
            if (m_InvenPanel._isLineUp)
                m_InvenPanel.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_BATTER, TEAMMGR_INVEN_CHECK.ENCHANT);
            else
                m_InvenPanel.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_BATTER, TEAMMGR_INVEN_CHECK.ENCHANT);
        }
    }

    /// <summary>
    /// After the list refresh, the sub-screen keeps its target highlighted through CheckEnchatCard,
    /// while the main view drops the selection entirely.
    /// </summary>
    public void OnBatterBtn()
    {
        CheckRefreshInve();
        if (m_eState == TEAMMGR_ENCHANTUI.ENCHATUI_ENCHANT)
            CheckEnchatCard();
        else
            CanCelEnchantCard();

        // The refresh rebuilds card states, so already chosen materials are marked SELECT again.
        if (_EnchantStart)
        {
            CheckingMat();
        }
    }

    public void OnPitcherBtn()
    {
        CheckRefreshInve();
        if (m_eState == TEAMMGR_ENCHANTUI.ENCHATUI_ENCHANT)
            CheckEnchatCard();
        else
            CanCelEnchantCard();

        if (_EnchantStart)
        {
            CheckingMat();
        }
    }

    public void OnREFBtn()
    {
        CanCelEnchantCard();
    }

    /// <summary>
    /// Marks every card in m_MatCardList as SELECT in the inventory panel, passing true as the
    /// third argument.
    /// </summary>
    public void CheckingMat()
    {
        for (int i = 0; i < m_MatCardList.Count; ++i)
        {
            m_InvenPanel.SetState(m_MatCardList[i], INVENCARDSTATE.SELECT, true);
        }
    }

    public void OnMatSelect()
    {
        AddExp();
    }

    /// <summary>
    /// Master targets and targets whose experience already reaches the maximum get a popup instead
    /// of a request; otherwise the material list, the target's type and id, and the booster array
    /// with its use counts are sent.
    /// </summary>
    private void AddExp()
    {
        if (m_EnchantCard.IsMasterCard())
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220244), false));//마스터 카드는 강화카드를 재료로 합성할 수 없습니다.
            return;
        }
        if (m_EnchantCard.GetCurrentExp() >= m_EnchantCard.GetMaxExp())
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220247), false));//강화완료
            return;
        }

        ((TeamManagementSceneManager)GlobalData.GetGameManager()).REQ_TEAMCARD_UPDATEEXP_GABAGECARD(m_MatCardList, (byte)m_EnchantCard.GetCardType(), (int)m_EnchantCard.GetUniqueID(), m_ExpBoosterItem);
    }

    #region 합성
    /// <summary>
    /// Plays the selection tween once from its start, shows the material group, moves to
    /// ENCHATUI_ENCHANT, routes inventory clicks to OnMatInvenClick and redraws the target and
    /// buttons; it returns true on every path.
    /// </summary>
    private bool EnterSubScene()
    {

        m_EnchantSelectGroup.style = UITweener.Style.Once;
        m_EnchantSelectGroup.ResetToBeginning();

        m_MatSelectGroup.SetActive(true);
        matSelect_Btn.isEnabled = false;
        m_eState = TEAMMGR_ENCHANTUI.ENCHATUI_ENCHANT;

        // From here on inventory clicks pick materials instead of replacing the target.
        m_InvenPanel.InvenClickDelegate(OnMatInvenClick);
        m_InvenPanel.SetType(INVEN_PANEL.TYPE_WITHOUTLINEUP, INVENPANEL_POSITION_TYPE.TYPE_LEFT);
        CheckRefreshInve();

        CheckEnchatCard();

        ((TeamManagementSceneManager)GlobalData.GetGameManager()).m_SceneUI.OnEnterSubScene(TEAMMGR_SUBSCENE.TRAINING_MAT);
        CheckEnchatBtn();


        return true;
    }

    /// <summary>
    /// OnEnter runs while the state is still ENCHATUI_ENCHANT, so the state is set to MAIN
    /// afterwards and the list refreshed again to apply the main-view filter.
    /// </summary>
    public void ExitSubScene()
    {
        m_EnchantSelectGroup.Reset();
        m_MatSelectGroup.SetActive(false);
        m_InvenPanel.SetType(INVEN_PANEL.TYPE_WITHLINEUP, INVENPANEL_POSITION_TYPE.TYPE_LEFT);
        m_InvenPanel.InvenClickDelegate(OnInvenClick);
        OnEnter();
        // Without this second refresh the panel would keep the sub-screen's unfiltered list.
        m_eState = TEAMMGR_ENCHANTUI.ENCHATUI_MAIN;
        CheckRefreshInve();

        CanCelEnchantCard();
        EnchantCardPos.GetComponent<UIPosition>().SetChangePosition(0);
        _bg1.gameObject.SetActive(true);
        _bg2.gameObject.SetActive(true);
        EnchantStartGroup.gameObject.SetActive(true);
    }
    #endregion

    /// <summary>
    /// For a BLACKEDITION card with fewer than 4 stat points it sends a hidden-stat request built
    /// from the open hidden-stat count, logging an error when that count is above 3; every other
    /// card opens the enchant popup.
    /// </summary>
    public void OnEnchant()
    {
        bool bGotoNull = false;
        if (m_EnchantCardL.m_PlayerCard.GetKind() == PLAYERCARD_KIND.BLACKEDITION)
        {
            if (m_EnchantCard.GetCurrentStatPoint() < 4)
            {
                bGotoNull = true;
            }
        }

        // The kind is read from the displayed card, while stat points and the hidden-stat count
        // come from m_EnchantCard.
        if (bGotoNull)
        {
            int iOpenCard = m_EnchantCard.GetOpenHiddenStatCount();
            if (iOpenCard > 3)
            {
                Debug.LogError("ERROR !!!!");
            }
            else
            {
                ((TeamManagementSceneManager)GlobalData.GetGameManager()).R_TEAM_PLAYERCARD_HIDDENSTAT(
                    (byte)m_EnchantCard.GetCardType(),
                    (int)m_EnchantCard.GetUniqueID(),
                    0,
                    (byte)iOpenCard,
                    1);
            }
        }
        else
        {
            // The popup is created on first use and reused afterwards.
            if (m_PopUp == null)
            {
                m_PopUp = ICreate.Create<TeamManagement_EnchantPopUp>("PopUpPanel", "UI/MLB/TeamManagement/EnchantPopUp");
            }
            m_PopUp.OnEnter(m_EnchantCardL.m_PlayerCard);
        }
    }

    /// <summary>
    /// Closes the popup if shown. In the sub-screen a master card leaves the sub-screen entirely,
    /// while any other card restarts material selection around the returned card and reloads
    /// boosters; on the main view the card returns to NORMAL and the selection is cleared.
    /// </summary>
    public void EnchantResult(PlayerCard card)
    {
        if (m_PopUp != null && m_PopUp.gameObject.activeSelf)
        {
            m_PopUp.OnExit();
        }
        if (m_eState == TEAMMGR_ENCHANTUI.ENCHATUI_ENCHANT)
        {
            // A master target exits both the scene's sub-scene and this one, since AddExp and
            // OnMatInvenClick refuse master cards.
            if (m_EnchantCard.IsMasterCard())
            {
                ((TeamManagementSceneManager)GlobalData.GetGameManager()).m_SceneUI.OnExitSubScene();
                ExitSubScene();
            }
            else
            {
                InitMatSelect(card);

                CheckEnchatBtn();
                m_EnchantCardL.DisplayPlayerCard(m_EnchantCard, PLAYERCARD_L_BACKTYPE.POSITION);

                Control_ExpBoosterActive();
            }
        }
        else
        {
            // A null card only logs an error; the selection is cleared either way.
            if (card != null)
                m_InvenPanel.SetState(card, INVENCARDSTATE.NORMAL);
            else
                Debug.LogError("card NULL");
            CanCelEnchantCard();
        }
        CheckEnchatCard();
    }

    /// <summary>
    /// A non-null card replaces the target; with no argument the current target is kept. Materials,
    /// the pending card and the material gauge are cleared, and the current gauge is set from the
    /// target's experience rate.
    /// </summary>
    public void InitMatSelect(PlayerCard card = null)
    {
        // Clearing first lets the null check below install the new card.
        if (card != null)
            m_EnchantCard = null;

        CheckRefreshInve();
        if (m_EnchantCard == null)
        {
            m_EnchantCard = card;
            m_EnchantCardL.DisplayPlayerCard(card, PLAYERCARD_L_BACKTYPE.POSITION);
        }
        m_CurMatCard = null;
        m_MatCardList.Clear();
        m_matCardL.m_RootObj.SetActive(false);
        SetTraining(false);
        if (m_ExpGauge != null)
        {
            m_ExpGauge.GetComponent<UISlider>().value = 0;
        }
        if (m_EnchantCard != null)
        {
            m_ExpCurGauge.value = m_EnchantCard.GetCurrentExpRate();
        }

        CheckEnchatCard();
    }

    /// <summary>
    /// Displays the returned card, reloads the booster slots from the inventory, then clears
    /// materials while keeping this card as the target before recomputing the buttons.
    /// </summary>
    public void ExpResult(PlayerCard card)
    {
        m_EnchantCard = card;
        m_EnchantCardL.DisplayPlayerCard(card, PLAYERCARD_L_BACKTYPE.POSITION);

        // Boosters are reloaded before InitMatSelect, so used items are reflected in the slot
        // counts.
        Control_ExpBoosterActive();
        InitMatSelect();
        CheckEnchatBtn();
    }

    /// <summary>
    /// With stat points it shows the stat panel and a message chosen by
    /// HaveRealStatPoint4BlackEdition; without them it shows the experience gauge, clamped to 1.
    /// </summary>
    private void StartExpCheck()
    {
        if (m_EnchantCard.GetCurrentStatPoint() > 0)
        {
            EnchantStartGuageGroup.gameObject.SetActive(false);
            StatPointGroup.gameObject.SetActive(true);
            m_TranningPotintLabel.text = m_EnchantCard.GetCurrentStatPoint().ToString();
            if (m_EnchantCard.GetKind() == PLAYERCARD_KIND.BLACKEDITION &&
                HaveRealStatPoint4BlackEdition())
            {
                m_NowTranningInfoLabel.text = BCommonStringTBL.GetStringG(7000906);
            }
            else
            {
                m_NowTranningInfoLabel.text = BCommonStringTBL.GetStringG(7000206);
            }
        }
        else
        {
            StatPointGroup.gameObject.SetActive(false);
            EnchantStartGuageGroup.gameObject.SetActive(true);

            float fCurExp = m_EnchantCard.GetCurrentExp();
            // Example: 45 experience of a 60 maximum gives 0.75, shown as "75.00 % ".
            float getExp = fCurExp / m_EnchantCard.GetMaxExp();
            UILabel start_curExp = EnchantStartGuageGroup.transform.FindChild("StartExpCurrent").GetComponent<UILabel>();
            if (getExp >= 1)
            {
                getExp = 1;
            }
            start_curExp.text = string.Format("{0:F2} % ", getExp * 100);
            EnchantStartGuage.value = getExp;
        }
    }

    /// <summary>
    /// Returns the start panel to the empty gauge at "0.00 % ".
    /// </summary>
    private void resetStartExpCheck()
    {
        StatPointGroup.gameObject.SetActive(false);
        EnchantStartGuageGroup.gameObject.SetActive(true);

        UILabel start_curExp = EnchantStartGuageGroup.transform.FindChild("StartExpCurrent").GetComponent<UILabel>();
        start_curExp.text = "0.00 % ";
        EnchantStartGuage.value = 0;
    }

    /// <summary>
    /// Returns early with no target. When the target is still in the panel's list it is re-marked
    /// SELECT and the start panel and the three buttons are recomputed; the material display is
    /// hidden when no materials remain.
    /// </summary>
    public void CheckEnchatCard()
    {
        if (m_EnchantCard == null)
            return;
        // A target filtered out of the current list, for example after a tab switch, keeps its old
        // button states.
        int nEnchantListIdx = m_InvenPanel.FindInvenCard(m_EnchantCard);
        if (nEnchantListIdx != -1)
        {
            m_InvenPanel.SetState(m_EnchantCard, INVENCARDSTATE.SELECT);
            StartExpCheck();
            if (m_EnchantCard.IsMasterCard() == false)
                EnchantStartButton.isEnabled = true;
            else
                EnchantStartButton.isEnabled = false;

            // Point reset needs an enchant level above zero and no unspent stat points; the
            // hidden-stat button needs BLACKEDITION with at least one open hidden stat.
            if (m_EnchantCard.GetCurrentEnchant() > 0 && m_EnchantCard.GetCurrentStatPoint() == 0)
            {
                m_TranningPotintInitButton.isEnabled = true;
            }
            else
            {
                m_TranningPotintInitButton.isEnabled = false;
            }

            if (m_EnchantCard.GetOpenHiddenStatCount() > 0 &&
                m_EnchantCard.GetKind() == PLAYERCARD_KIND.BLACKEDITION)
            {
                m_HiddenStatButton.isEnabled = true;
            }
            else
            {
                m_HiddenStatButton.isEnabled = false;
            }
        }
        if (m_MatCardList.Count == 0)
        {
            m_matCardL.m_RootObj.SetActive(false);
        }

        m_CurMatCard = null;
    }

    /// <summary>
    /// Zeroes the current gauge and then clears the whole selection.
    /// </summary>
    public void SetDefault()
    {
        m_ExpCurGauge.value = 0;
        CanCelEnchantCard();
    }

    /// <summary>
    /// Clears target, materials, buttons, gauges and displays. Inventory card states and booster
    /// use counts are left untouched, so callers set cards back to NORMAL themselves.
    /// </summary>
    private void CanCelEnchantCard()
    {
        resetStartExpCheck();

        m_EnchantCard = null;
        m_CurMatCard = null;
        m_MatCardList.Clear();

        EnchantStartButton.isEnabled = false;
        m_TranningPotintInitButton.isEnabled = false;
        m_HiddenStatButton.isEnabled = false;


        m_EnchantCardL.m_RootObj.SetActive(false);
        m_matCardL.m_RootObj.SetActive(false);
        SetTraining(false);

        matSelect_Btn.isEnabled = false;
        Enchant_Btn.isEnabled = false;
        m_ExpMax.SetActive(false);

        m_ExpGauge.GetComponent<UISlider>().value = 0;
        m_ExpCurGauge.GetComponent<UISlider>().value = 0;
        m_CurrentExp.text = string.Empty;
        _EnchantStart = false;

        ((TeamManagementSceneManager)GlobalData.GetGameManager()).m_SceneUI.SetBottomString(BCommonStringTBL.GetStringG(1017046));

    }

    /// <summary>
    /// Pre-check before an addition. The threshold test uses the target's own experience plus the
    /// booster total; material experience summed into Exp only feeds the gauge redrawn when the
    /// check fails. Example: 60 of 200 with slot percent 20 used twice and the latest addition a
    /// booster gives 0.3 + (40 - 20) / 200 = 0.4, so it returns true.
    /// </summary>
    public bool CheckMatExp()
    {
        float Exp = m_EnchantCard.GetCurrentExp();
        float rExp = Exp / m_EnchantCard.GetMaxExp();
        float rSubExp = 0;

        int iLoopMaxCnt = 0;
        bool bUseItem = false;
        float getExp = 0;
        // When the latest addition was a card, the last list entry is skipped.
        if (m_LastSelectBooster == true)
        {
            iLoopMaxCnt = m_MatCardList.Count;
        }
        else
        {
            iLoopMaxCnt = m_MatCardList.Count - 1;
        }

        BGameCommonTBL kBGameCommonTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
        BPlayerCardBaseInfo pcardInfo = new BPlayerCardBaseInfo();
        for (int i = 0; i < iLoopMaxCnt; i++)
        {
            pcardInfo.initialize(this.m_MatCardList[i].GetCardID());

            if (pcardInfo.IsSeCard())
            {
                // Material experience comes from the common table at the grade-1 entry plus the
                // card kind's integer value minus one; a kind whose value is 3 reads the entry two
                // after the base. SE cards use the parallel SE block.
                Exp = Exp + (float)kBGameCommonTBL.GetGameCommonData((GAMECOMMON_DATA)(GAMECOMMON_DATA.eGCOM_ENCHANT_SE_PLAYERGRADE1_CHANGEEXP + ((int)(pcardInfo.GetKind()) - 1)));
            }
            else
            {
                Exp = Exp + (float)kBGameCommonTBL.GetGameCommonData((GAMECOMMON_DATA)(GAMECOMMON_DATA.eGCOM_ENCHANT_PLAYERGRADE1_CHANGEEXP + ((int)(pcardInfo.GetKind()) - 1)));
            }
        }

        // Booster experience is use count times percent per slot, added as an experience amount
        // and divided by the maximum like material experience.
        for (int i = 0; i < m_ExpBoosterItem.Length; ++i)
        {
            iLoopMaxCnt = m_ExpBoosterItem[i].m_UseCount * m_ExpBoosterItem[i].m_Percent;
            rSubExp = rSubExp + iLoopMaxCnt;

            if (bUseItem == false && iLoopMaxCnt != 0)
                bUseItem = true;
        }

        // The latest booster use is left out so the test measures the state before it.
        if (m_LastSelectBooster == true)
        {
            if (m_ExpBoosterLastIndex != -1)
            {
                rSubExp = rSubExp - (1 * m_ExpBoosterItem[m_ExpBoosterLastIndex].m_Percent);
            }
        }

        getExp = rSubExp / m_EnchantCard.GetMaxExp();
        rExp = rExp + getExp;

        // At or above the maximum a popup opens, the gauge is redrawn with material experience
        // included, the addition flag is restored and false is returned so the caller does not
        // add.
        if (rExp >= 1)
        {
            rExp = 1;
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220247), false));//강화완료

            m_CurrentExp.text = string.Format("{0:F2} % ", 100);
            if (!Enchant_Btn.isEnabled)
                matSelect_Btn.isEnabled = true;


            rExp = Exp / m_EnchantCard.GetMaxExp();
            getExp = rSubExp / m_EnchantCard.GetMaxExp();
            rExp = rExp + getExp;
            
            m_ExpGauge.GetComponent<UISlider>().value = rExp ;
            m_CurrentExp.text = string.Format("{0:F2} % ", rExp * 100);

            m_LastSelectBooster = m_BeforeLastSelectBooster;

            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Projects experience after and before the latest addition. Exp includes every material,
    /// SaveExp omits the last one when the latest addition was a card. Example: 90 of 100,
    /// materials worth 5 and 10, latest a card: before is 0.95, so it passes and the gauge shows
    /// "105.00 % ".
    /// </summary>
    public bool CheckMatExp(bool bCheckExpMax, bool nBooster = false)
    {
        float Exp = m_EnchantCard.GetCurrentExp();
        float SaveExp = Exp;
        float rSubExp = 0;
        float rLastSubExp = 0;

        int iLoopMaxCnt = 0;
        bool bUseItem = false;
        if (m_LastSelectBooster == true)
        {
            iLoopMaxCnt = m_MatCardList.Count;
        }
        else
        {
            iLoopMaxCnt = m_MatCardList.Count - 1;
        }

        BGameCommonTBL kBGameCommonTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
        BPlayerCardBaseInfo pcardInfo = new BPlayerCardBaseInfo();
        // Every material is added to Exp; only the first iLoopMaxCnt are also added to SaveExp.
        for (int i = 0; i < m_MatCardList.Count; ++i)
        {
            pcardInfo.initialize(this.m_MatCardList[i].GetCardID());

            // During the tutorial fixed amounts from getTutoExp replace the table values.
            if (Singlton<TutoManager>.I.GetActive() == true)
            {
                Exp = Exp + getTutoExp(pcardInfo.GetKind());

                if (i < iLoopMaxCnt)
                {
                    SaveExp = SaveExp + getTutoExp(pcardInfo.GetKind());
                }
            }
            else if (pcardInfo.IsSeCard())
            {
                Exp = Exp + (float)kBGameCommonTBL.GetGameCommonData((GAMECOMMON_DATA)(GAMECOMMON_DATA.eGCOM_ENCHANT_SE_PLAYERGRADE1_CHANGEEXP + ((int)(pcardInfo.GetKind()) - 1)));

                if (i < iLoopMaxCnt)
                {
                    SaveExp = SaveExp + (float)kBGameCommonTBL.GetGameCommonData((GAMECOMMON_DATA)(GAMECOMMON_DATA.eGCOM_ENCHANT_SE_PLAYERGRADE1_CHANGEEXP + ((int)(pcardInfo.GetKind()) - 1)));
                }
            }
            else
            {
                Exp = Exp + (float)kBGameCommonTBL.GetGameCommonData((GAMECOMMON_DATA)(GAMECOMMON_DATA.eGCOM_ENCHANT_PLAYERGRADE1_CHANGEEXP + ((int)(pcardInfo.GetKind()) - 1)));

                if (i < iLoopMaxCnt)
                {
                    SaveExp = SaveExp + (float)kBGameCommonTBL.GetGameCommonData((GAMECOMMON_DATA)(GAMECOMMON_DATA.eGCOM_ENCHANT_PLAYERGRADE1_CHANGEEXP + ((int)(pcardInfo.GetKind()) - 1)));
                }
            }


        }


        // rLastSubExp keeps every booster use for the gauge; rSubExp loses one use of the latest
        // slot below.
        for (int i = 0; i < m_ExpBoosterItem.Length; ++i)
        {
            iLoopMaxCnt = m_ExpBoosterItem[i].m_UseCount * m_ExpBoosterItem[i].m_Percent;
            rLastSubExp = rLastSubExp + iLoopMaxCnt;
            rSubExp = rSubExp + iLoopMaxCnt;

            // 부스터 사용 여부를 체크한다. 
            if (bUseItem == false && iLoopMaxCnt != 0)
                bUseItem = true;
        }

        if (m_LastSelectBooster == true)
        {
            if (m_ExpBoosterLastIndex != -1)
            {
                rSubExp = rSubExp - (1 * m_ExpBoosterItem[m_ExpBoosterLastIndex].m_Percent);
            }
        }


        // The first getExp is overwritten further down before it is used.
        float getExp = Exp / m_EnchantCard.GetMaxExp();
        float getSaveExp = SaveExp / m_EnchantCard.GetMaxExp();
        float getSubExp = rLastSubExp / m_EnchantCard.GetMaxExp();
        float getSubExp2 = rSubExp / m_EnchantCard.GetMaxExp();
        getExp = getExp + getSubExp;
        getSaveExp = getSaveExp + getSubExp2;

        // Rejection needs bCheckExpMax or nBooster; with both false it only redraws. Continuing
        // the example, adding a third card makes the before sum 1.05, so the popup opens and false
        // is returned.
        if (getSaveExp >= 1)
        {
            //강화 재료의 퍼센티지가 100%가 넘어가면 팝업 처리.
            if (bCheckExpMax || nBooster)
            {
                getExp = 1;
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220247), false));//강화완료
                m_CurrentExp.text = string.Format("{0:F2} % ", 100);
                m_LastSelectBooster = m_BeforeLastSelectBooster;
                return false;
            }
        }

        // With no materials and no pending card the material button is enabled only when boosters
        // are queued; otherwise it follows the enchant button being off.
        if (m_MatCardList.Count == 0 && m_CurMatCard == null)
        {
            matSelect_Btn.isEnabled = false;
            if (bUseItem)
            {
                matSelect_Btn.isEnabled = true;
            }
        }
        else
        {
            if (!Enchant_Btn.isEnabled)
                matSelect_Btn.isEnabled = true;
        }


        // The pending card, when set, is counted only in the displayed gauge.
        if (bCheckExpMax && m_CurMatCard != null)
        {
            pcardInfo.initialize(this.m_CurMatCard.GetCardID());

            if (pcardInfo.IsSeCard())
            {
                Exp = Exp + (float)kBGameCommonTBL.GetGameCommonData((GAMECOMMON_DATA)(GAMECOMMON_DATA.eGCOM_ENCHANT_SE_PLAYERGRADE1_CHANGEEXP + ((int)(pcardInfo.GetKind()) - 1)));
            }
            else
            {
                Exp = Exp + (float)kBGameCommonTBL.GetGameCommonData((GAMECOMMON_DATA)(GAMECOMMON_DATA.eGCOM_ENCHANT_PLAYERGRADE1_CHANGEEXP + ((int)(pcardInfo.GetKind()) - 1)));
            }
        }

        // The gauge shows the full projection, which may exceed 100%.
        getExp = Exp / m_EnchantCard.GetMaxExp();
        getSubExp2 = rLastSubExp / m_EnchantCard.GetMaxExp();
        getExp = getExp + getSubExp2;
        UISlider expGauge = m_ExpGauge.GetComponent<UISlider>();
        expGauge.value = getExp;
        m_CurrentExp.text = string.Format("{0:F2} % ", getExp * 100);

        if (m_MatCardList.Count != 0)
        {
            matSelect_Btn.isEnabled = true;
        }

        return true;
    }

    /// <summary>
    /// With stat points the screen goes to stat mode with enchant enabled; otherwise experience at
    /// or above the maximum enables enchant and shows the max marker, and below it enchant is off
    /// and material submission follows the list.
    /// </summary>
    public void CheckEnchatBtn()//경험치 체크해서 버튼 체크
    {
        if (m_EnchantCard.GetCurrentStatPoint() > 0)
        {
            this.matSelect_Btn.gameObject.SetActive(true);
            this.Enchant_Btn.gameObject.SetActive(true);

            Enchant_Btn.isEnabled = true;
            matSelect_Btn.isEnabled = false;
            GameObject trainGroup = m_MatSelectGroup.transform.FindChild("TrainningGroup").gameObject;
            trainGroup.SetActive(false);
            StatPointGroup.gameObject.SetActive(true);
            m_TranningPotintLabel.text = m_EnchantCard.GetCurrentStatPoint().ToString();
            if (m_EnchantCard.GetKind() == PLAYERCARD_KIND.BLACKEDITION &&
                HaveRealStatPoint4BlackEdition())
            {
                m_NowTranningInfoLabel.text = BCommonStringTBL.GetStringG(7000906);
            }
            else
            {
                m_NowTranningInfoLabel.text = BCommonStringTBL.GetStringG(7000206);
            }

            return;
        }
        else
        {
            GameObject trainGroup = m_MatSelectGroup.transform.FindChild("TrainningGroup").gameObject;
            trainGroup.SetActive(true);
            StatPointGroup.gameObject.SetActive(false);

            float Exp = m_EnchantCard.GetCurrentExp();
            float rExp = Exp / m_EnchantCard.GetMaxExp();
            // Experience is clamped to 1, so a full card reads "100.00 % ".
            if (rExp >= 1)
            {
                rExp = 1;
                m_CurrentExp.text = string.Format("{0:F2} % ", rExp * 100);
                Enchant_Btn.isEnabled = true;
                m_ExpMax.SetActive(true);
                matSelect_Btn.isEnabled = false;
                EnchantOn(true);
                ((TeamManagementSceneManager)GlobalData.GetGameManager()).m_SceneUI.SetBottomString(BCommonStringTBL.GetStringG(1017047));
            }
            else
            {
                m_CurrentExp.text = string.Format("{0:F2} % ", rExp * 100);
                Enchant_Btn.isEnabled = false;
                m_ExpMax.SetActive(false);
                if (m_MatCardList.Count != 0)
                {
                    matSelect_Btn.isEnabled = true;
                }

                // Buttons may be hidden here if no booster is queued.
                EnchantOn(false);
                ((TeamManagementSceneManager)GlobalData.GetGameManager()).m_SceneUI.SetBottomString(BCommonStringTBL.GetStringG(1017046));
            }
        }
    }

    /// <summary>
    /// Adds a NORMAL card when nothing is pending. The pre-check runs first; after adding, a
    /// failing second check returns false so SetMatCard removes the card again.
    /// </summary>
    private bool matCardNormal2Select(PlayerCard card)
    {
        if (m_CurMatCard == null
            && m_InvenPanel.IsState(card, INVENCARDSTATE.NORMAL))
        {
            // A card is about to be added, so the card-based "before" sums apply.
            m_BeforeLastSelectBooster = m_LastSelectBooster;
            m_LastSelectBooster = false;

            if (CheckMatExp())//경험치가 100을 넘어가면 넣지 않음;
            {
                m_CurMatCard = card;
                m_InvenPanel.SetState(card, INVENCARDSTATE.SELECT, true);
                m_matCardL.DisplayPlayerCard(card, PLAYERCARD_L_BACKTYPE.POSITION);
                m_matCardL.m_RootObj.SetActive(true);
                m_MatCardList.Add(card);
                // The pending slot is cleared right after the add, so the next click starts fresh.
                m_CurMatCard = null;
                SetTraining(true);

                if (!CheckMatExp(true, false))//경험치가 100%가 넘어가면 팝업 처리.
                {
                    return false;
                }
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Only a SELECT card is removed; the gauge is redrawn before removal and again inside
    /// removeMatCard.
    /// </summary>
    private bool matCardSelect2Normal(PlayerCard card)
    {
        if (m_InvenPanel.IsState(card, INVENCARDSTATE.SELECT))
        {
            m_InvenPanel.SetState(card, INVENCARDSTATE.NORMAL);
            CheckMatExp(false, false);
            removeMatCard(card);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Re-marks the card NORMAL, drops it from the list, restores the gauges from the target's rate
    /// and shows the last remaining material, or stops training and hides the display when the list
    /// is empty.
    /// </summary>
    private void removeMatCard(PlayerCard card)
    {
        m_InvenPanel.SetState(card, INVENCARDSTATE.NORMAL);
        m_CurMatCard = null;
        m_MatCardList.Remove(card);
        SetTraining(true);
        m_ExpGauge.GetComponent<UISlider>().value = 0;
        m_ExpCurGauge.value = m_EnchantCard.GetCurrentExpRate();
        CheckEnchatCard();
        CheckMatExp(false, false);
        // Index of the newest remaining material; -1 when the list became empty, which the count
        // check guards.
        int i = m_MatCardList.Count - 1;
        if (m_MatCardList.Count >= 1)
        {
            PlayerCard Matcard = m_MatCardList[i];
            m_matCardL.DisplayPlayerCard(Matcard, PLAYERCARD_L_BACKTYPE.POSITION);
        }
        else
        {
            SetTraining(false);
        }

        if (m_MatCardList.Count == 0)
        {
            SetTraining(false);
            if (m_CurMatCard != null)
            {
                m_matCardL.DisplayPlayerCard(m_CurMatCard, PLAYERCARD_L_BACKTYPE.POSITION);
            }
            else
            {
                m_matCardL.m_RootObj.SetActive(false);
            }
        }

    }

    /// <summary>
    /// OK callback of the locked-card popup: sends the card's id and current lock value, then
    /// continues selecting it as a material.
    /// </summary>
    public void LockOk(GameObject go)
    {

        ((TeamManagementSceneManager)GlobalData.GetGameManager()).R_TEAM_PLAYERCARD_LOCK(
            (int)m_CurLockCard.GetUniqueID(),
            m_CurLockCard.GetPlayerCardLock());

        SetMatCard(m_CurLockCard);
    }

    /// <summary>
    /// Applies the returned lock value to m_CurLockCard, refreshes the list and restores the
    /// selection state for the current view.
    /// </summary>
    public void ReceiveLock(int CardUID, byte btIsLock)
    {
        m_CurLockCard.SetPlayerCardLock(btIsLock);
        CheckRefreshInve();

        if (m_eState == TEAMMGR_ENCHANTUI.ENCHATUI_ENCHANT)
        {
            CheckEnchatCard();
        }
        else
        {
            CanCelEnchantCard();
        }

        if (_EnchantStart)
        {
            CheckingMat();
        }
    }

    /// <summary>
    /// At ten materials only a card already in the list can be toggled off; any new card is
    /// ignored. Below that, the card's inventory state decides between adding and removing.
    /// </summary>
    public void SetMatCard(PlayerCard card)
    {
        // The cap is checked by unique id, so an already chosen card stays removable when the list
        // is full.
        if (m_MatCardList.Count >= 10)
        {
            for (int i = 0; i < m_MatCardList.Count; i++)
            {
                if (m_MatCardList[i].GetUniqueID() == card.GetUniqueID())
                {
                    INVENCARDSTATE state = m_InvenPanel.getState(card);
                    if (state == INVENCARDSTATE.SELECT)
                    {
                        matCardSelect2Normal(card);
                    }
                    else
                    {
                        Debug.LogError("ERROR STATE");
                    }
                    return;
                }
            }
            if (m_MatCardList.Count >= 10)
            {
                return;
            }
        }
        // The found index is not used by the switch.
        int iRet = m_InvenPanel.FindInvenCard(card);
        INVENCARDSTATE curState = m_InvenPanel.getState(card);
        switch (curState)
        {
            case INVENCARDSTATE.NORMAL:
                {
                    // A failed add leaves the card SELECT only when the post-check rejected it;
                    // matCardSelect2Normal then undoes it, and otherwise does nothing because the
                    // card is still NORMAL.
                    if (false == matCardNormal2Select(card))
                    {
                        matCardSelect2Normal(card);
                    }
                }
                break;
            case INVENCARDSTATE.SELECT:
                matCardSelect2Normal(card);
                break;
            default:
                Debug.LogError("Error!!!!!!!!!");
                break;
        }
    }

    /// <summary>
    /// Ignores clicks on the target, clicks while the target has stat points, and all clicks for a
    /// master target. Locked cards (lock value 1) go through a confirmation popup first.
    /// </summary>
    public void OnMatInvenClick(PlayerCard card)
    {
        //강화재료창에서 강화 카드는 선택할 수 없다.
        if (card == m_EnchantCard ||
            m_EnchantCard.GetCurrentStatPoint() > 0)
        {
            return;
        }
        if (m_EnchantCard.IsMasterCard())
        {
            return;
        }

        m_CurLockCard = null;
        // m_CurLockCard is set after the popup opens; LockOk and ReceiveLock read it later.
        if (card.GetPlayerCardLock() == 1)
        {
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(1015104), BCommonStringTBL.GetStringG((uint)(7001339)), false, new UIEventListener.VoidDelegate(LockOk)));
            m_CurLockCard = card;
        }
        else
        {
            SetMatCard(card);
        }
    }
    

    /// <summary>
    /// True when the target's unique id appears in the equipped player list; needs a non-null
    /// target.
    /// </summary>
    private bool isLineUp()
    {
        PlayerCard[] cardList;
        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPlayerList(out cardList);
        if (cardList != null)
        {
            for (int i = 0; i < cardList.Length; i++)
            {
                if (cardList[i].GetUniqueID() == m_EnchantCard.GetUniqueID())
                {
                    return true;
                }
            }

        }
        return false;
    }

    /// <summary>
    /// Enters the sub-screen only when the target is still marked SELECT in the panel; otherwise it
    /// resets through OnEnter, which also clears _EnchantStart again.
    /// </summary>
    public void OnStartButton()
    {
        _EnchantStart = true;
        int iEnchantListIdx = m_InvenPanel.FindInvenCard(m_EnchantCard);
        // The card display moves to position index 1 and both backgrounds hide while the
        // sub-screen is open; ExitSubScene restores index 0.
        if (m_InvenPanel.IsState(m_EnchantCard,INVENCARDSTATE.SELECT))
        {
            m_ExpCurGauge.value = m_EnchantCard.GetCurrentExpRate();
            EnchantCardPos.GetComponent<UIPosition>().SetChangePosition(1);
            _bg1.gameObject.SetActive(false);
            _bg2.gameObject.SetActive(false);
            if (EnterSubScene())
            {
                EnchantStartGroup.gameObject.SetActive(false);
                Control_ExpBoosterActive();
            }
        }
        else
        {
            // A target filtered out of the list or deselected leads back to the plain main view.
            OnEnter();
        }
    }

    /// <summary>
    /// Main-view click handler. DISABLE cards are ignored, a NORMAL card becomes the target, and
    /// clicking the SELECT target deselects it and clears everything.
    /// </summary>
    public void OnInvenClick(PlayerCard card)
    {
        int iRet = m_InvenPanel.FindInvenCard(card);
        INVENCARDSTATE cState = m_InvenPanel.getState(card);
        switch (cState)
        {
            case INVENCARDSTATE.DISABLE:
                return;
            case INVENCARDSTATE.NORMAL:
                {
                    // The button rules here match CheckEnchatCard's, and both branches must be
                    // changed together.
                    if (m_EnchantCard == null)
                    {
                        m_EnchantCard = card;
                        m_InvenPanel.SetState(card, INVENCARDSTATE.SELECT);
                        m_EnchantCardL.DisplayPlayerCard(card, PLAYERCARD_L_BACKTYPE.POSITION);
                        m_EnchantCardL.m_RootObj.SetActive(true);
                        m_ExpCurGauge.value = m_EnchantCard.GetCurrentExpRate();
                        if (m_EnchantCard.IsMasterCard() == false)
                            EnchantStartButton.isEnabled = true;
                        else
                            EnchantStartButton.isEnabled = false;

                        if (m_EnchantCard.GetCurrentEnchant() > 0 && m_EnchantCard.GetCurrentStatPoint() == 0)
                        {
                            m_TranningPotintInitButton.isEnabled = true;
                        }
                        else
                        {
                            m_TranningPotintInitButton.isEnabled = false;
                        }

                        if (m_EnchantCard.GetOpenHiddenStatCount() > 0 &&
                            m_EnchantCard.GetKind() == PLAYERCARD_KIND.BLACKEDITION)
                        {
                            m_HiddenStatButton.isEnabled = true;
                        }
                        else
                        {
                            m_HiddenStatButton.isEnabled = false;
                        }
                        StartExpCheck();
                    }
                    else
                    {
                        // The old target goes back to NORMAL before the new card is marked, so
                        // only one card is selected.
                        int nEnchantListIdx = m_InvenPanel.FindAllInvenCard(m_EnchantCard);

                        m_InvenPanel.SetState(m_EnchantCard, INVENCARDSTATE.NORMAL);
                        m_EnchantCard = card;
                        m_InvenPanel.SetState(card, INVENCARDSTATE.SELECT);

                        m_EnchantCardL.DisplayPlayerCard(card, PLAYERCARD_L_BACKTYPE.POSITION);
                        m_EnchantCardL.m_RootObj.SetActive(true);
                        m_ExpCurGauge.value = m_EnchantCard.GetCurrentExpRate();
                        if (m_EnchantCard.IsMasterCard() == false)
                            EnchantStartButton.isEnabled = true;
                        else
                            EnchantStartButton.isEnabled = false;

                        if (m_EnchantCard.GetCurrentEnchant() > 0 && m_EnchantCard.GetCurrentStatPoint() == 0)
                        {
                            m_TranningPotintInitButton.isEnabled = true;
                        }
                        else
                        {
                            m_TranningPotintInitButton.isEnabled = false;
                        }

                        if (m_EnchantCard.GetOpenHiddenStatCount() > 0 &&
                            m_EnchantCard.GetKind() == PLAYERCARD_KIND.BLACKEDITION)
                        {
                            m_HiddenStatButton.isEnabled = true;
                        }
                        else
                        {
                            m_HiddenStatButton.isEnabled = false;
                        }
                        StartExpCheck();
                    }
                }
                break;
            // The card is set NORMAL first because CanCelEnchantCard does not touch inventory
            // states.
            case INVENCARDSTATE.SELECT:
                m_InvenPanel.SetState(card, INVENCARDSTATE.NORMAL);
                CanCelEnchantCard();
                break;
        }
    }

    /// <summary>
    /// Counts owned reset items; with none the popup shows a message suited to buying, otherwise a
    /// confirmation. Use goes to OnTryTraningPoint and buy goes to OnUseItem_BuyButton.
    /// </summary>
    public void InitTraningPoint()
    {
        uint initCardUID = 0;
        int count = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_INITTRANINGPOINT, out initCardUID);

        BItemTBL kItemTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        uint effectItemUID = kItemTbl.GetItemUIDbyEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_INITTRANINGPOINT);

        if (count == 0)
        {
            GamePopupUI.OpenPopup_UseItem(new CPopupInfo_UseItem(BCommonStringTBL.GetStringG(1019211),effectItemUID, (uint)count, OnTryTraningPoint, null, OnUseItem_BuyButton));
        }
        else
        {
            //정말로 초기화 하시겠습니까?
            GamePopupUI.OpenPopup_UseItem(new CPopupInfo_UseItem(BCommonStringTBL.GetStringG(7000385), effectItemUID, (uint)count, OnTryTraningPoint, null, OnUseItem_BuyButton));
        }
    }

    /// <summary>
    /// Logs at error level, then requests use of the item id returned by the count lookup on the
    /// displayed card.
    /// </summary>
    public void OnTryTraningPoint(GameObject go)
    {
        Debug.LogError("스텟 초기화 시도");
        PlayerCard Card = this.m_EnchantCardL.m_PlayerCard;
        uint initCardUID = 0;
        int count = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_INITTRANINGPOINT, out initCardUID);
        TeamManagementSceneManager tm = ((TeamManagementSceneManager)GlobalData.GetGameManager());
        tm.REQ_TEAMITEM_USECARD((byte)Card.GetCardType(), (int)Card.GetUniqueID(), (int)initCardUID);
    }

    /// <summary>
    /// Opens the shop on its item category as a pushed scene.
    /// </summary>
    private void OnUseItem_BuyButton(GameObject go)
    {
        GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.ITEM;
        GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, false);

    }

    /// <summary>
    /// Clears booster tracking, shows the panel only for targets without stat points, reloads slot
    /// data and snaps the panel back to its collapsed position.
    /// </summary>
    private void Control_ExpBoosterActive()
    {
        m_ExpBoosterLastIndex = -1;
        m_LastSelectBooster = false;
        m_BeforeLastSelectBooster = false;

        // Stat-point targets go through training-point use instead of experience, so boosters are
        // hidden.
        if (m_EnchantCard.GetCurrentStatPoint() <= 0)
        {
            m_ExpBoosterGroup.SetActive(true);
        }
        else
        {
            m_ExpBoosterGroup.SetActive(false);
        }

        Control_InitExpBooster();

        Control_InitExpBoosterTweenGroup();
        Control_ExpBoosterTweenGroup(false);
    }

    /// <summary>
    /// Zeroes each slot, reloads the owned stack, takes the percent from the item's effect value,
    /// and dims unowned slots to alpha 0.3 with "X0". Focus is then cleared.
    /// </summary>
    private void Control_InitExpBooster()
    {
        int i = 0;

        uint ItemUid = 0;
        for (i = 0; i < m_ExpBoosterItem.Length; i++)
        {
            m_ExpBoosterItem[i].m_InvenData = null;
            m_ExpBoosterItem[i].m_UseCount = 0;
            m_ExpBoosterItem[i].m_Percent = 0;

            if (i == 0)
            {
                ItemUid = 9000006;
            }
            else if (i == 1)
            {
                ItemUid = 9000005;
            }
            else
            {
                ItemUid = 9000004;
            }
            m_ExpBoosterItem[i].m_InvenData = GlobalData.GetLevelManager().m_MyItemManager.GetInvenData(ItemUid);
            m_ExpBoosterSlotTexture[i].mainTexture = BItemTBL.GetItemIconTexture(ItemUid);
            // Owned slots show the remaining stack; right after reset that is the full stack
            // count.
            if (m_ExpBoosterItem[i].m_InvenData != null)
            {
                m_ExpBoosterItem[i].m_Percent = (int)BItemTBL.GetItem(m_ExpBoosterItem[i].m_InvenData.ItemUID).EffectValue;
                m_ExpBoosterSlotTexture[i].GetComponent<UIWidget>().alpha = 1.0f;
                m_ExpBoosterSlotCount[i].text = "X" + (m_ExpBoosterItem[i].m_InvenData.StackCount- m_ExpBoosterItem[i].m_UseCount).ToString();
            }
            else
            {
                m_ExpBoosterSlotTexture[i].GetComponent<UIWidget>().alpha = 0.3f;
                m_ExpBoosterSlotCount[i].text = "X0";
            }
        }

        Control_ExpBoosterSlotBtn(-1);
    }

    /// <summary>
    /// Adds or removes one use of the focused slot. A plus first marks the addition as a booster,
    /// then both directions are tested by the CheckMatExp overloads; a rejected change is undone
    /// and the gauge redrawn.
    /// </summary>
    private void Control_ExpBoosterSlotCount(bool nPlus)
    {
        int iCount = 1;
        bool bCheck = false;
        int iLastIndex = -1;
        // Nothing happens without a focused slot.
        if (m_ExpBoosterSlotSelect != -1)
        {
            if (nPlus)
            {
                m_BeforeLastSelectBooster = m_LastSelectBooster;
                m_LastSelectBooster = true;
            }

            // This pre-check runs before the use count and last index change.
            if (CheckMatExp())
            {
                if (nPlus)
                {
                    iCount = 1;

                    // A plus needs the stack to cover one more use; with stack 3 and 3 used it is
                    // refused.
                    if (m_ExpBoosterItem[m_ExpBoosterSlotSelect].m_InvenData.StackCount >= (m_ExpBoosterItem[m_ExpBoosterSlotSelect].m_UseCount + iCount))
                    {
                        bCheck = true;
                    }
                }
                else
                {
                    iCount = -1;

                    // A minus cannot take the count below zero.
                    if ((m_ExpBoosterItem[m_ExpBoosterSlotSelect].m_UseCount + iCount) >= 0)
                    {
                        bCheck = true;
                    }
                }

                if (bCheck == true)
                {
                    // The previous last index is kept so a rejected plus can restore it.
                    if (nPlus)
                    {
                        iLastIndex = m_ExpBoosterLastIndex;
                        m_ExpBoosterLastIndex = m_ExpBoosterSlotSelect;
                    }

                    m_ExpBoosterItem[m_ExpBoosterSlotSelect].m_UseCount = m_ExpBoosterItem[m_ExpBoosterSlotSelect].m_UseCount + iCount;

                    if (nPlus)
                    {
                        SetTraining(true, true);
                    }
                    else
                    {
                        bool bTraing = false;

                        // Training stays on while any material or booster use remains.
                        for (int i = 0; i < m_ExpBoosterItem.Length; i++)
                        {
                            if (m_ExpBoosterItem[i].m_UseCount > 0)
                            {
                                bTraing = true;
                                i = m_ExpBoosterItem.Length;
                            }
                        }

                        if (m_MatCardList.Count > 0 || bTraing)
                            SetTraining(true, true);
                        else
                            SetTraining(false, true);
                    }

                    // nBooster forces the overflow test; on failure the count change is reversed
                    // and the gauge redrawn without it.
                    if (CheckMatExp(false, true) == false)
                    {
                        if (nPlus)
                        {
                            m_ExpBoosterLastIndex = iLastIndex;
                        }

                        m_ExpBoosterItem[m_ExpBoosterSlotSelect].m_UseCount = m_ExpBoosterItem[m_ExpBoosterSlotSelect].m_UseCount + (iCount * -1);
                        CheckMatExp(false, false);
                    }

                    // The label shows stack minus queued uses, for example "X2" for a stack of 5
                    // with 3 used.
                    m_ExpBoosterSlotCount[m_ExpBoosterSlotSelect].text = "X" + (m_ExpBoosterItem[m_ExpBoosterSlotSelect].m_InvenData.StackCount - m_ExpBoosterItem[m_ExpBoosterSlotSelect].m_UseCount).ToString();
                }
            }
        }
    }

    /// <summary>
    /// Focuses one slot, falling back to -1 when it holds no owned item; plus is active while stack
    /// exceeds uses and minus while uses are above zero, both inert with no focus.
    /// </summary>
    private void Control_ExpBoosterSlotBtn(int nFocus)
    {
        int i = 0;

        m_ExpBoosterSlotSelect = nFocus;
        // An unowned slot cannot be focused, so the plus and minus handlers never touch null
        // inventory data.
        if (m_ExpBoosterSlotSelect != -1 && m_ExpBoosterItem[m_ExpBoosterSlotSelect].m_InvenData == null)
            m_ExpBoosterSlotSelect = -1;

        for (i = 0; i < m_ExpBoosterItem.Length; i++)
        {
            if (i == m_ExpBoosterSlotSelect)
            {
                m_ExpBoosterSlotFocus[i].SetActive(true);
            }
            else
            {
                m_ExpBoosterSlotFocus[i].SetActive(false);
            }
        }

        if (m_ExpBoosterSlotSelect != -1)
        {
            if (m_ExpBoosterItem[m_ExpBoosterSlotSelect].m_InvenData != null)
            {
                if (m_ExpBoosterItem[m_ExpBoosterSlotSelect].m_InvenData.StackCount > m_ExpBoosterItem[m_ExpBoosterSlotSelect].m_UseCount)
                {
                    m_ExpBoosterBtnPlusActive.SetActive(true);
                    m_ExpBoosterBtnPlusInert.SetActive(false);
                }
                else
                {
                    m_ExpBoosterBtnPlusActive.SetActive(false);
                    m_ExpBoosterBtnPlusInert.SetActive(true);
                }


                if (m_ExpBoosterItem[m_ExpBoosterSlotSelect].m_UseCount > 0)
                {
                    m_ExpBoosterBtnMinusActive.SetActive(true);
                    m_ExpBoosterBtnMinusInert.SetActive(false);
                }
                else
                {
                    m_ExpBoosterBtnMinusActive.SetActive(false);
                    m_ExpBoosterBtnMinusInert.SetActive(true);
                }
            }
        }
        else
        {
            m_ExpBoosterBtnPlusActive.SetActive(false);
            m_ExpBoosterBtnPlusInert.SetActive(true);

            m_ExpBoosterBtnMinusActive.SetActive(false);
            m_ExpBoosterBtnMinusInert.SetActive(true);
        }
    }

    /// <summary>
    /// Resets the slide tween and the panel position so the next play starts from zero.
    /// </summary>
    private void Control_InitExpBoosterTweenGroup()
    {
        m_ExpBoosterTweenPostion.tweenFactor = 0;
        m_ExpBooster.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Opening plays the tweens in reverse and closing plays them forward.
    /// </summary>
    private void Control_ExpBoosterTweenGroup(bool nActive)
    {
        m_ExpBoosterView = nActive;
        if (m_ExpBoosterView)
        {
            m_ExpBoosterTweenPostion.PlayReverse();
            m_ExpBoosterTweenRotation.PlayReverse();
        }
        else
        {
            m_ExpBoosterTweenPostion.PlayForward();
            m_ExpBoosterTweenRotation.PlayForward();
        }
    }

    /// <summary>
    /// Toggles the booster panel between open and closed.
    /// </summary>
    public void OnBtn_ExpBoosterOpen()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
        if (m_ExpBoosterView)
        {
            Control_ExpBoosterTweenGroup(false);
        }
        else
        {
            Control_ExpBoosterTweenGroup(true);
        }
    }

    /// <summary>
    /// Each slot button focuses its own index and refreshes the plus and minus states.
    /// </summary>
    public void OnBtn_Booster_0()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
        Control_ExpBoosterSlotBtn(0);
    }

    public void OnBtn_Booster_1()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
        Control_ExpBoosterSlotBtn(1);
    }

    public void OnBtn_Booster_2()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
        Control_ExpBoosterSlotBtn(2);
    }

    /// <summary>
    /// Only the active plus object allows the change; the slot buttons are then refreshed for the
    /// new count.
    /// </summary>
    public void OnBtn_Plus()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);

        if (m_ExpBoosterBtnPlusActive.activeSelf == true)
        {
            Control_ExpBoosterSlotCount(true);
            Control_ExpBoosterSlotBtn(m_ExpBoosterSlotSelect);
        }
    }

    public void OnBtn_Minus()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);

        if (m_ExpBoosterBtnMinusActive.activeSelf == true)
        {
            Control_ExpBoosterSlotCount(false);
            Control_ExpBoosterSlotBtn(m_ExpBoosterSlotSelect);
        }
    }

    #region 은폐스텟
    /// <summary>
    /// Opens the parent's hidden-stat page for the target with -1, then hides this screen and the
    /// inventory.
    /// </summary>
    public void OnclickHiddenStatButton()
    {
        this.m_Parent.ShowHiddenStatTranning(this.m_EnchantCard, -1);
        CheckHiddneStatUI();
    }

    public void CheckHiddneStatUI()
    {
        this.gameObject.SetActive(false);
        m_InvenPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns from the hidden-stat page: rebuilds the main view, restores the top panel and team
    /// point display, re-shows the inventory, exits the page and clears the start gauge.
    /// </summary>
    public void HiddenStatExit()
    {
        this.OnEnter();
        this.m_Parent.SetTopPanel(TOP_PANEL.TYPE2, false);
        this.m_Parent.SettingTeamPoint(TEAMPOINTTYPE.NONE);
        m_InvenPanel.gameObject.SetActive(true);

        // The pitcher handler is called here; CheckRefreshInve inside it still reads the parent's
        // button state to pick the list.
        OnPitcherBtn();
        if (this.m_HiddenStatPage != null)
        {
            this.m_HiddenStatPage.EXIT();
        }
        resetStartExpCheck();
    }

    /// <summary>
    /// Needs m_HiddenStatPage to be set.
    /// </summary>
    public void HiddenStatReflash()
    {
        this.m_HiddenStatPage.Refresh();
    }

    /// <summary>
    /// Compares stat points with the table maximum for the card's kind and SE flag; fewer than one
    /// point returns false.
    /// </summary>
    private bool HaveRealStatPoint4BlackEdition()
    {
        if (m_EnchantCard.GetCurrentStatPoint() < 1)
        {
            return false;
        }

        BGameCommonTBL kBGameCommonTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
        int currentStatPoint = m_EnchantCard.GetCurrentStatPoint();
        int realStat = kBGameCommonTBL.GetMaxInchant(m_EnchantCard.GetKind(), m_EnchantCard.IsSECard());
        if (m_EnchantCard.GetKind() == PLAYERCARD_KIND.BLACKEDITION)
        {
            // Example with a maximum of 5: 20 points leave 5, giving true; 18 leave 3, giving
            // false; 10 points exceed 5, giving false.
            if (currentStatPoint >= 15)
            {
                currentStatPoint -= 15;
                if (currentStatPoint > 0 &&
                    currentStatPoint >= realStat)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Below 15 points, the check passes when points do not exceed the maximum.
                if (currentStatPoint <= realStat)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        else
        {
            if (currentStatPoint <= realStat)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
    #endregion
    
    /// <summary>
    /// Fixed experience per material kind used during the tutorial instead of the table; any other
    /// kind counts as 2.
    /// </summary>
    private int getTutoExp(PLAYERCARD_KIND inputKind)
    {
        switch (inputKind)
        {
            case PLAYERCARD_KIND.BRONZE:
                return 2;
            case PLAYERCARD_KIND.SILVER:
                return 4;
            case PLAYERCARD_KIND.GOLDEN:
                return 8;
            case PLAYERCARD_KIND.PLATINUM:
                return 15; 
            case PLAYERCARD_KIND.SIGNATURE:
                return 40;
            case PLAYERCARD_KIND.BLACKEDITION:
                return 70;

        }

        return 2;
    }
}
