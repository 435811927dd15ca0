/*
 * Friends scene controller that switches among four tab groups and a detail group according to
 * m_State. Tab handlers change m_State only when it differs and then call settingStateUI.
 * settingStateUI activates and initializes the matching group and hides the others, but the
 * invitation tab first requires a Hive login. Init must run first to apply the starting state and
 * fill the friendship-point label, friend count and notice icon. The Receive and Recv methods take
 * results from elsewhere and forward them to the relevant group, recounting friends where the list
 * changes.
 */
using UnityEngine;

public class HiveFriendSceneUI : MonoBehaviour
{
    public GameObject m_HomeButton;
    public GameObject m_DefGroup;
    public GameFriendUI m_GameFriendGroup;
    public HiveFriendUI m_HiveFriendGroup;
    public ReceiveInvitationUI m_ReceiveInvitationGroup;
    public RecommedFriendUI m_SearchFriendGroup;
    public FriendDetailGroup m_DetailGroup;

    public GameObject m_PopupPanel;
    public GameObject m_InfomationPopup;
    public GameObject m_FriendshipPointGorup;

    public UILabel m_FPLabel;
    public UILabel m_FCount;
    public GameObject m_Notice;
    /// <summary>
    /// m_State holds the enum's default value until a tab is clicked, and Init shows whichever tab
    /// that is.
    /// </summary>
    private HIVEFRIENDSSCENESTATE m_State;


    public void Init()
    {
        settingStateUI();
        m_InfomationPopup.SetActive(false);
        RefreshFP();
        RefreshFCount();
        SettingNotice();
    }

    public void RefreshFP()
    {        
        // "N0" gives group separators and no decimals, for example 12345 becomes "12,345" under an
        // en-US culture.
        m_FPLabel.text = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_FriendPoint.ToString("N0");
        m_GameFriendGroup.RefreshFP();
    }

    public void RefreshHFList(bool IsSend)
    {
        m_FPLabel.text = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_FriendPoint.ToString("N0");
        // IsSend chooses between the singleton's bulk-send and bulk-receive bookkeeping. The point
        // label is refreshed from stored data first.
        if (IsSend)
        {
            Singlton<HiveFriendsSingleton>.I.SettingAllSend();
        }
        else
        {
            Singlton<HiveFriendsSingleton>.I.SettingAllRecive();
        }
        m_GameFriendGroup.RefreshFP();
        
    }

    public void RefreshFCount()
    {
        int nCurCount= 0;
        string szCount = string.Empty;
        

        szCount = ("0" + " / " + BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_FRIENDSHIP_MAX_NUM_TOTAL_GAMEFRIEND).ToString());


        // Only the first friend group's list is counted, and only entries whose OurSteate is 2.
        var list = Singlton<HiveFriendsSingleton>.I.m_FriendGroup[0].list;

        for(int i =0; i < list.Count; i++)
        {
            if(list[i].OurSteate == 2)
            {
                nCurCount++;
            }
        }

        // For example, 3 such entries and a table maximum of 50 give "3 / 50".
        szCount = (nCurCount.ToString() + " / " + BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_FRIENDSHIP_MAX_NUM_TOTAL_GAMEFRIEND).ToString());

        // In label markup a [rrggbb] prefix sets the colour, so the caption and the count are
        // drawn in different colours.
        m_FCount.text = string.Format("[8c8c8c]{0}", BCommonStringTBL.GetStringG(7000413)) + "   " + string.Format("[ffab00]{0}", szCount);
    }

    
    public void OnHome()
    {
        GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, true);
    }

    public void OnclickFriendList()
    {
        // Clicking the current tab returns here, so its group is not initialized again.
        if (m_State == HIVEFRIENDSSCENESTATE.FRIENDSLIST)
            return;
        m_State = HIVEFRIENDSSCENESTATE.FRIENDSLIST;
        settingStateUI();
    }
    public void OnclickFriendInvitation()
    {
        if (m_State == HIVEFRIENDSSCENESTATE.INVITATION)
            return;
        m_State = HIVEFRIENDSSCENESTATE.INVITATION;
        settingStateUI();
    }
    public void OnclickFriendRequest()
    {
        if (m_State == HIVEFRIENDSSCENESTATE.RECEIVEINVITATION)
            return;
        m_State = HIVEFRIENDSSCENESTATE.RECEIVEINVITATION;
        settingStateUI();
    }
    public void OnclickFriendAdd()
    {
        if (m_State == HIVEFRIENDSSCENESTATE.ADDITION)
            return;
        m_State = HIVEFRIENDSSCENESTATE.ADDITION;
        settingStateUI();
    }

    public void ShowInfoPopup()
    {
        if (!m_InfomationPopup.activeSelf)
        {
            m_InfomationPopup.SetActive(true);
        }
    }
    public void OnShopButton()
    {
        if (m_InfomationPopup.activeSelf)
        {
            m_InfomationPopup.SetActive(false);
        }
        // Opens the shop on its player category after closing the info popup.
        GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.PLAYER;
        GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, false);
    }
    public void OnExitPopup()
    {
        if (m_InfomationPopup.activeSelf)
        {
            m_InfomationPopup.SetActive(false);
        }
    }


    private void settingStateUI()
    {
        // Every call first sets the point group's position from the FRIENDSLIST enum value. Only
        // the friends-list case sets it again, to 1.
        m_FriendshipPointGorup.GetComponent<UIPosition>().SetChangePosition((int)HIVEFRIENDSSCENESTATE.FRIENDSLIST);
        switch (m_State)
        {
            case HIVEFRIENDSSCENESTATE.FRIENDSLIST:
                {
                    if(!m_DefGroup.activeSelf)
                        m_DefGroup.SetActive(true);
                    m_FriendshipPointGorup.GetComponent<UIPosition>().SetChangePosition(1);
                    m_GameFriendGroup.gameObject.SetActive(true);
                    m_GameFriendGroup.Initialize();
                    m_HiveFriendGroup.gameObject.SetActive(false);
                    m_ReceiveInvitationGroup.gameObject.SetActive(false);
                    m_SearchFriendGroup.gameObject.SetActive(false);
                    m_DetailGroup.gameObject.SetActive(false);                    
                }
                break;
            case HIVEFRIENDSSCENESTATE.INVITATION:
                {
                    // Without a Hive login a popup offers the options scene through PushOption,
                    // and the previous groups stay visible. m_State already holds INVITATION, so
                    // clicking this tab again returns early until another tab is chosen.
                    if(!HiveManager.IsLoginType(HIVELOGIN_TYPE.LOGIN))
                    {
                        GamePopupUI.OpenPopup_Ok(
                        new CPopupInfo_Ok(
                        BCommonStringTBL.GetStringG(1181368),
                        BCommonStringTBL.GetStringG(7000420),
                        false,
                        PushOption));
                        return;
                    }
                    // The invitation tab hides the default group, while the other three tabs show
                    // it.
                    if(m_DefGroup.activeSelf)
                        m_DefGroup.SetActive(false);
                    m_GameFriendGroup.gameObject.SetActive(false);
                    m_HiveFriendGroup.gameObject.SetActive(true);
                    m_HiveFriendGroup.Initialize(); 
                    m_ReceiveInvitationGroup.gameObject.SetActive(false);
                    m_SearchFriendGroup.gameObject.SetActive(false);
                    m_DetailGroup.gameObject.SetActive(false);
                }
                break;
            case HIVEFRIENDSSCENESTATE.RECEIVEINVITATION:
                {
                    if(!m_DefGroup.activeSelf)
                        m_DefGroup.SetActive(true);
                    m_GameFriendGroup.gameObject.SetActive(false);
                    m_HiveFriendGroup.gameObject.SetActive(false);
                    m_ReceiveInvitationGroup.gameObject.SetActive(true);
                    m_ReceiveInvitationGroup.Initialize();
                    m_SearchFriendGroup.gameObject.SetActive(false);
                    m_DetailGroup.gameObject.SetActive(false);                    
                }
                break;
            case HIVEFRIENDSSCENESTATE.ADDITION:
                {
                    if(!m_DefGroup.activeSelf)
                    
                    m_DefGroup.SetActive(true);
                    m_GameFriendGroup.gameObject.SetActive(false);
                    m_HiveFriendGroup.gameObject.SetActive(false);
                    m_ReceiveInvitationGroup.gameObject.SetActive(false);
                    m_SearchFriendGroup.gameObject.SetActive(true);
                    m_SearchFriendGroup.Initialize();
                    m_DetailGroup.gameObject.SetActive(false);
                }
                break;
        }
    }

    public void RecieveGameFrinedlist()
    {
        m_GameFriendGroup.SettingInfo();
    }

    public void ReceiveFriendRequest(int nGameIndex)
    {
        m_SearchFriendGroup.ReceiveFriendRequest(nGameIndex);
    }

    /// <summary>
    /// After a deletion the game-friend list updates, the count is recomputed and an open detail
    /// view is told the delete succeeded.
    /// </summary>
    public void ReceiveFriendDelete(int nGameIndex)
    {
        m_GameFriendGroup.ReceiveFriendDelete(nGameIndex);
        RefreshFCount();
        if (m_DetailGroup.gameObject.activeSelf)
        {
            m_DetailGroup.DeleteSuccese();
        }
    }

    /// <summary>
    /// An accepted request is added to the game-friend list and removed from received invitations
    /// by GameIndex before the count is recomputed.
    /// </summary>
    public void ReceiveFriendAdd(BasicFriendInfomation info)
    {
        m_GameFriendGroup.ReceiveFriendAdd(info);
        m_ReceiveInvitationGroup.ReceiveFriendDelete(info.GameIndex);
        RefreshFCount();
    }

    public void ReceiveInviteFrinedReject(int nGameIndex)
    {
        m_ReceiveInvitationGroup.ReceiveFriendDelete(nGameIndex);
    }

    public void RecvInvited(string vid, double dTime)
    {
        m_HiveFriendGroup.RecvInvited(vid, dTime);
    }

    /// <summary>
    /// Used as the OK callback of the login popup. It opens the options scene with m_OptionMenu set
    /// to 0.
    /// </summary>
    public void PushOption(GameObject _go)
    {
        GlobalData.GetLevelManager().m_OptionMenu = 0;
        GlobalData.GetLevelManager().PushScene(GameScene.OptionScene, false);
    }

    public void SetDetail()
    {
        m_DetailGroup.gameObject.SetActive(true);
        m_DetailGroup.Initialize();
    }

    public void EndDetail()
    {
        m_DetailGroup.gameObject.SetActive(false);
    }
    public void GoHive()
    {
        HiveManager.ShowQuestion("home");
    }

    public void SettingNotice()
    {
        if (Singlton<HiveFriendsSingleton>.I.m_FriendRequestState == HIVEFRIENDSTATE.NOTICE)
        {
            m_Notice.SetActive(true);
        }
        else
        {
            m_Notice.SetActive(false);
        }
    }

    /// <summary>
    /// Returns true when the back key was consumed. The info popup is closed first; otherwise an
    /// active Hive friend group decides; otherwise false lets the caller handle it.
    /// </summary>
    public bool OnBackKey()
    {
        if (m_InfomationPopup.activeSelf)
        {
            OnExitPopup();
            return true;
        }
        if (m_HiveFriendGroup.gameObject.activeSelf)
        {
            return m_HiveFriendGroup.onBackButton();
        }
        return false;
    }

    public void YeepSuccese()
    {
        // The result is passed on only while the detail view is visible, and dropped otherwise.
        if (m_DetailGroup.gameObject.activeSelf)
        {
            m_DetailGroup.YeepSuccese();
        }
    }
}
