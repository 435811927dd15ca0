/*
 * Runs an inventory screen that switches between a player-card view and a coach-card view. It
 * keeps at most one selected card per view and passes removal, lock and extension requests to the
 * team-management scene manager. The nInvenType field decides which view is live. The tab handlers
 * change that field, clear the selection, reset the widgets with SettingState and reload the list
 * with RefreshInven. Card clicks come back through delegates that are registered again on every
 * refresh. Result callbacks such as ReceiveLock, DeleteCardResult and InvenExtendResult go back
 * through RefreshInven, so the list and the count label match the current data.
 */
using System.Collections.Generic;

internal class TeamManagement_InvenAllUI : UnityEngine.MonoBehaviour
{
    public UILabel m_InventoryCount;
    public UIButton m_OutButton;
    public UILabel m_Info;
    public BottomBtn[] m_BottomButton;
    public UnityEngine.GameObject m_PlayerInvenGroup;
    public CardInven m_PlayerCardInven;
    public UIButton m_MoreInvenButton;
    public UIButton m_DetailButton;
    public UnityEngine.GameObject m_CoachInvenGorup;
    public CoachInven m_CoachInven;
    public UnityEngine.GameObject m_HiddenStatGroup;
    public UILabel m_HiddenStatInfomation;
    /// <summary>
    /// Currently selected player card; null means no player card is selected.
    /// </summary>
    private PlayerCard m_SelectPlayerCard;
    /// <summary>
    /// Currently selected coach item; null means no coach card is selected.
    /// </summary>
    private InvenData m_SelectCoachCard;
    /// <summary>
    /// Starts as NONE, so the first OnclickPlayerInvenButton call from OnEnter takes the switching
    /// branch and runs the full setup.
    /// </summary>
    private ALLINVEN_TYPE nInvenType = ALLINVEN_TYPE.NONE;

    public void Awake()
    {
        // Unloads unused assets and forces a collection before the screen is used.
        UnityEngine.Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    public void OnExit()
    {
        // The selection is cleared first so the selected card goes back to its normal state before
        // the textures are cleaned up and the object is deactivated.
        this.CancelSelectCard();
        this.cleanCloneMemory();
        base.gameObject.SetActive(false);
    }

    private void cleanCloneMemory()
    {
        // Gathers every loaded Texture2D and copies the non-null ones into a list before any are
        // destroyed.
        UnityEngine.Texture2D[] textures = UnityEngine.Resources.FindObjectsOfTypeAll(typeof(UnityEngine.Texture2D)) as UnityEngine.Texture2D[];
        if (textures != null)
        {
            List<UnityEngine.Texture2D> list = new List<UnityEngine.Texture2D>();
            for (int index = 0; index < textures.Length; index++)
            {
                if (textures[index] != null)
                {
                    list.Add(textures[index]);
                }
            }
            for (int index = 0; index < list.Count; index++)
            {
                if (list[index] == null)
                {
                    continue;
                }
                // Only textures whose name contains "(Clone)" are destroyed; passing true to
                // DestroyImmediate allows asset objects to be destroyed.
                if (list[index].name.Contains("(Clone)"))
                {
                    UnityEngine.Object.DestroyImmediate(list[index], true);
                    UnityEngine.Resources.UnloadAsset(list[index]);
                }
            }
        }
        // After the clone textures are removed, the remaining unused assets are unloaded and a
        // collection is run.
        UnityEngine.Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    public void OnEnter()
    {
        // The object is activated before the sub-scene notice. The player tab handler then opens
        // the player-card view on entry.
        base.gameObject.SetActive(true);
        ((TeamManagementSceneManager)(object)GlobalData.GetGameManager()).m_SceneUI.OnEnterSubScene(TEAMMGR_SUBSCENE.INVENTORY_ALL);
        this.OnclickPlayerInvenButton();
    }

    private void SettingState()
    {
        // One flag drives every toggle: player widgets show when it is true. Any other type,
        // including NONE, shows the coach and hidden-stat widgets.
        bool isPlayerInven = false;
        if (ALLINVEN_TYPE.PLAYERCARD_INVEN == this.nInvenType)
        {
            isPlayerInven = true;
        }
        this.m_DetailButton.gameObject.SetActive(isPlayerInven);
        this.m_MoreInvenButton.gameObject.SetActive(isPlayerInven);
        this.m_PlayerInvenGroup.SetActive(isPlayerInven);
        this.m_PlayerCardInven.gameObject.SetActive(isPlayerInven);
        this.m_CoachInvenGorup.SetActive(!isPlayerInven);
        this.m_CoachInven.gameObject.SetActive(!isPlayerInven);
        this.m_HiddenStatGroup.SetActive(!isPlayerInven);
        // Both tab handlers call CancelSelectCard just before this, so both selections are null
        // here and the out button ends up disabled.
        if (this.m_SelectPlayerCard == null || this.m_SelectCoachCard == null)
        {
            this.m_OutButton.isEnabled = false;
        }
        if (ALLINVEN_TYPE.PLAYERCARD_INVEN == this.nInvenType)
        {
            this.m_OutButton.Text = BCommonStringTBL.GetStringG(1015118u);
            this.m_Info.text = BCommonStringTBL.GetStringG(1015111u);
        }
        else
        {
            this.m_OutButton.Text = BCommonStringTBL.GetStringG(7000915u);
            this.m_Info.text = BCommonStringTBL.GetStringG(7000908u);
        }
        // The detail button always starts disabled; only OnInvenClick enables it again when a
        // player card is selected.
        this.m_DetailButton.isEnabled = false;
    }

    public void RefreshInven()
    {
        // Reactivates the current view's objects if needed, reloads its list, updates the count
        // label and registers the click delegate again. A NONE type matches no case and does
        // nothing.
        switch (this.nInvenType)
        {
            case ALLINVEN_TYPE.PLAYERCARD_INVEN:
                if (!this.m_PlayerInvenGroup.activeSelf)
                {
                    this.m_PlayerInvenGroup.SetActive(true);
                }
                if (!this.m_PlayerCardInven.gameObject.activeSelf)
                {
                    this.m_PlayerCardInven.gameObject.SetActive(true);
                }
                // The scene UI's pitcher button picks the list. UpdateInvenCount(false) then shows
                // pitcher counts and true shows batter counts.
                if (((TeamManagementSceneManager)(object)GlobalData.GetGameManager()).m_SceneUI.IsPitcherBtn())
                {
                    this.m_PlayerCardInven.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_PITCHER, TEAMMGR_INVEN_CHECK.NONE, INVEN_SORT.DEFAULT, INVEN_SORT_POSITION.DEFAULT, false, PLAYERCARD_KIND.NONE);
                    this.UpdateInvenCount(false);
                }
                else
                {
                    this.m_PlayerCardInven.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_BATTER, TEAMMGR_INVEN_CHECK.NONE, INVEN_SORT.DEFAULT, INVEN_SORT_POSITION.DEFAULT, false, PLAYERCARD_KIND.NONE);
                    this.UpdateInvenCount(true);
                }
                this.m_PlayerCardInven.InvenClickDelegate(new System.Action<PlayerCard>(this.OnInvenClick));
                break;
            case ALLINVEN_TYPE.COACHCARD_INVEN:
                if (!this.m_CoachInvenGorup.activeSelf)
                {
                    this.m_CoachInvenGorup.SetActive(true);
                }
                if (!this.m_CoachInven.gameObject.activeSelf)
                {
                    this.m_CoachInven.gameObject.SetActive(true);
                }
                this.m_CoachInven.RefreshInven(COACHPOSITON.NONE);
                this.m_CoachInven.InvenClickDelegate(new System.Action<InvenData>(this.OnclickItem));
                // In the coach view the flag passed here is ignored by UpdateInvenCount.
                this.UpdateInvenCount(true);
                break;
        }
    }

    public void OnPlayerOut()
    {
        // In the player view, a card whose lock value is 1 first gets a confirm popup whose OK
        // calls LockOk; other cards go straight to the delete popup. With no selection nothing
        // opens.
        if (ALLINVEN_TYPE.PLAYERCARD_INVEN == this.nInvenType)
        {
            if (this.m_SelectPlayerCard != null)
            {
                if (this.m_SelectPlayerCard.GetPlayerCardLock() == 1)
                {
                    GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(1015104u), BCommonStringTBL.GetStringG(7001339u), false, new UIEventListener.VoidDelegate(this.LockOk), null, null, null, null, false, false, string.Empty, false, null));
                }
                else
                {
                    ((TeamManagementSceneManager)(object)GlobalData.GetGameManager()).m_SceneUI.ShowCardDeletePopUp(this.m_SelectPlayerCard);
                }
            }
        }
        else if (this.m_SelectCoachCard != null)
        {
            ((TeamManagementSceneManager)(object)GlobalData.GetGameManager()).m_SceneUI.ShowCoachCardDeletePopUp(this.m_SelectCoachCard);
        }
    }

    /// <summary>
    /// Sends the selected card's unique ID, cast to int, together with its current lock value to
    /// the scene manager.
    /// </summary>
    public void LockOk(UnityEngine.GameObject go)
    {
        ((TeamManagementSceneManager)(object)GlobalData.GetGameManager()).R_TEAM_PLAYERCARD_LOCK((int)this.m_SelectPlayerCard.GetUniqueID(), this.m_SelectPlayerCard.GetPlayerCardLock());
    }

    public void ReceiveLock()
    {
        // The list is refreshed first. The selection field is kept, so the delete popup then opens
        // for the same card.
        this.RefreshInven();
        if (this.m_SelectPlayerCard != null)
        {
            ((TeamManagementSceneManager)(object)GlobalData.GetGameManager()).m_SceneUI.ShowCardDeletePopUp(this.m_SelectPlayerCard);
        }
    }

    public void UpdateInvenCount(bool bBatter)
    {
        // The count is the last slot index reported by the card manager, not a tally. For example,
        // a batter index of 25 and a limit of 30 gives "<label> ( 25  / 30 )".
        int count = 0;
        int maxCount = 0;
        if (ALLINVEN_TYPE.PLAYERCARD_INVEN == this.nInvenType)
        {
            if (bBatter)
            {
                count = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenBatterLastSlotIndex();
                maxCount = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btBatterInvenCount;
            }
            else
            {
                count = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenPitcherLastSlotIndex();
                maxCount = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btPitcherInvenCount;
            }
        }
        else
        {
            count = GlobalData.GetLevelManager().m_MyItemManager.GetCoachCount();
            // Coach capacity is a fixed 40 rather than a stored value.
            maxCount = 40;
        }
        this.m_InventoryCount.text = BCommonStringTBL.GetStringG(1015108u) + " ( " + count + "  / " + maxCount + " )";
    }

    public void InvenExtendResult()
    {
        this.RefreshInven();
    }

    public void DeleteCardResult()
    {
        // The selection is dropped before the refresh so the removed card is no longer held as
        // selected.
        this.CancelSelectCard();
        this.RefreshInven();
    }

    public void CancelSelectCard()
    {
        if (this.m_SelectPlayerCard != null)
        {
            // FindInvenCard is called before SetState, the same pairing that OnInvenClick uses
            // before changing a player card's state.
            this.m_PlayerCardInven.FindInvenCard(this.m_SelectPlayerCard);
            this.m_PlayerCardInven.SetState(this.m_SelectPlayerCard,  INVENCARDSTATE.NORMAL,false);
            this.m_SelectPlayerCard = null;
            this.m_DetailButton.isEnabled = false;
            this.m_OutButton.isEnabled = false;
        }
        if (this.m_SelectCoachCard != null)
        {
            // Clearing a coach selection also puts the hidden-stat label back to its default text.
            this.m_HiddenStatInfomation.text = BCommonStringTBL.GetStringG(7000905u);
            this.m_CoachInven.SetState(this.m_SelectCoachCard,  INVENCARDSTATE.NORMAL);
            this.m_SelectCoachCard = null;
            this.m_OutButton.isEnabled = false;
        }
        // Both labels are reset to the player-view texts whatever view is active.
        this.m_OutButton.Text = BCommonStringTBL.GetStringG(1015118u);
        this.m_Info.text = BCommonStringTBL.GetStringG(1015111u);
    }

    public void OnclickPlayerInvenButton()
    {
        // Index 0 is the player tab and index 1 is the coach tab; only the player handler updates
        // the highlight.
        if (!this.m_BottomButton[0].IsSelect())
        {
            this.m_BottomButton[0].SetSelect(true);
            this.m_BottomButton[1].SetSelect(false);
        }
        // Clicking the already active player tab only refreshes the list and keeps the selection.
        if (ALLINVEN_TYPE.PLAYERCARD_INVEN == this.nInvenType)
        {
            this.RefreshInven();
        }
        else
        {
            this.nInvenType = ALLINVEN_TYPE.PLAYERCARD_INVEN;
            ((TeamManagementSceneManager)(object)GlobalData.GetGameManager()).m_SceneUI.SetTopPanel(TOP_PANEL.TYPE2, true);
            this.CancelSelectCard();
            this.SettingState();
            this.RefreshInven();
        }
    }

    public void OnclickCoachInvenButton()
    {
        // Clicking the coach tab while it is already active does nothing, unlike the player tab.
        if (this.nInvenType != ALLINVEN_TYPE.COACHCARD_INVEN)
        {
            this.nInvenType = ALLINVEN_TYPE.COACHCARD_INVEN;
            ((TeamManagementSceneManager)(object)GlobalData.GetGameManager()).m_SceneUI.SetTopPanel(TOP_PANEL.TYPE_NONE, false);
            this.CancelSelectCard();
            this.SettingState();
            this.RefreshInven();
        }
    }

    public void OnPitcherBtn()
    {
        // Switching between the pitcher and batter lists clears the selection, because the
        // selected card belongs to the list that was showing.
        this.CancelSelectCard();
        this.RefreshInven();
    }

    public void OnBatterBtn()
    {
        this.CancelSelectCard();
        this.RefreshInven();
    }

    public void ShowDetailPopUp()
    {
        // In the coach view this hides the detail and extend buttons. The popup opens only when a
        // player card is selected.
        if (this.nInvenType == ALLINVEN_TYPE.COACHCARD_INVEN)
        {
            this.m_DetailButton.gameObject.SetActive(false);
            this.m_MoreInvenButton.gameObject.SetActive(false);
        }
        if (this.m_SelectPlayerCard != null)
        {
            ((TeamManagementSceneManager)(object)GlobalData.GetGameManager()).m_SceneUI.ShowDetailPopUp(this.m_SelectPlayerCard);
        }
    }

    public void MoreInven()
    {
        // Hides the same two buttons in the coach view, then forwards to the scene UI.
        // InvenExtendResult refreshes the list afterwards.
        if (this.nInvenType == ALLINVEN_TYPE.COACHCARD_INVEN)
        {
            this.m_DetailButton.gameObject.SetActive(false);
            this.m_MoreInvenButton.gameObject.SetActive(false);
        }
        ((TeamManagementSceneManager)(object)GlobalData.GetGameManager()).m_SceneUI.OnEctendButton();
    }

    public void OnInvenClick(PlayerCard card)
    {
        // There are three cases, compared by reference. With no selection, the card is selected.
        // Clicking the selected card deselects it. Clicking another card selects the new one and
        // resets the old one.
        this.m_PlayerCardInven.FindInvenCard(card);
        if (this.m_SelectPlayerCard == null)
        {
            this.m_SelectPlayerCard = card;
            this.m_PlayerCardInven.SetState(card,  INVENCARDSTATE.SELECT,false);
            this.m_DetailButton.isEnabled = true;
            this.m_OutButton.isEnabled = true;
        }
        else if ((object)this.m_SelectPlayerCard == (object)card)
        {
            this.m_PlayerCardInven.SetState(card,  INVENCARDSTATE.NORMAL,false);
            this.m_SelectPlayerCard = null;
            this.m_DetailButton.isEnabled = false;
            this.m_OutButton.isEnabled = false;
        }
        else
        {
            this.m_PlayerCardInven.SetState(card,  INVENCARDSTATE.SELECT,false);
            this.m_PlayerCardInven.FindInvenCard(this.m_SelectPlayerCard);
            this.m_PlayerCardInven.SetState(this.m_SelectPlayerCard,  INVENCARDSTATE.NORMAL,false);
            this.m_SelectPlayerCard = card;
            this.m_DetailButton.isEnabled = true;
            this.m_OutButton.isEnabled = true;
        }
    }

    public void OnclickItem(InvenData nData)
    {
        // The out button is disabled up front and enabled again only in the branches that leave a
        // coach card selected.
        this.m_OutButton.isEnabled = false;
        if (this.m_SelectCoachCard == null)
        {
            this.m_SelectCoachCard = nData;
            this.m_CoachInven.SetState(this.m_SelectCoachCard,  INVENCARDSTATE.SELECT);
            this.m_OutButton.isEnabled = true;
            this.settingCoachInfomation();
        }
        else if ((object)this.m_SelectCoachCard == (object)nData)
        {
            this.m_CoachInven.SetState(this.m_SelectCoachCard,  INVENCARDSTATE.NORMAL);
            this.m_SelectCoachCard = null;
            // Deselecting a coach card restores the default hidden-stat text.
            this.m_HiddenStatInfomation.text = BCommonStringTBL.GetStringG(7000905u);
        }
        else
        {
            this.m_CoachInven.SetState(this.m_SelectCoachCard,  INVENCARDSTATE.NORMAL);
            this.m_SelectCoachCard = nData;
            this.m_CoachInven.SetState(this.m_SelectCoachCard,  INVENCARDSTATE.SELECT);
            this.m_OutButton.isEnabled = true;
            this.settingCoachInfomation();
        }
    }

    private void settingCoachInfomation()
    {
        // The item is looked up by its ItemUID, and its EffectValue, cast to int, picks the hidden
        // stat. The label shows the stat's name and description joined by two spaces.
        ItemInfo item = BItemTBL.GetItem(this.m_SelectCoachCard.ItemUID);
        BHiddenStat hiddenStat = BHidden_StatTBL.GetHiddenStat((int)item.EffectValue);
        string hiddenStatName = BCommonStringTBL.GetStringG(hiddenStat.HiddenStatNameString);
        this.m_HiddenStatInfomation.text = hiddenStatName + "  " + BCommonStringTBL.GetStringG(hiddenStat.HIddenStatInfomationString);
    }

    public TeamManagement_InvenAllUI()
    {
    }
}
