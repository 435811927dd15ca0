/*
 * Shows a scrollable list of recommended friends and a team-name search box. Awake creates six
 * pooled row objects under the grid and hooks up the input validator and the wrap-content
 * callback. Initialize copies the recommended friends from HiveFriendsSingleton into m_ItemInfo
 * once, then a coroutine downloads each profile picture in turn before settingList binds rows and
 * sets up scrolling. As the list scrolls, OnUpdateList rebinds the pooled rows to other data
 * entries. The search button checks the typed name's length by language and sends the search
 * through HiveFriendsManager, clearing the input after every attempt.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RecommedFriendUI : MonoBehaviour
{
    public GameObject m_List;
    public GameObject m_Grid;

    public UIInput m_Input;
    public UILabel InputSubLabel;

    public UILabel m_StateLabel;

    string m_SearchTeamName = string.Empty;
    
    /// <summary>
    /// Six reusable rows, while m_ItemInfo holds every recommended friend and can be longer, so
    /// rows are recycled across the data.
    /// </summary>
    List<RecommedFriendListItem> m_Item = new List<RecommedFriendListItem>();

    List<BasicFriendInfomation> m_ItemInfo = new List<BasicFriendInfomation>();

    void Awake()
    {
        // Any typed character hides the placeholder sub-label and is accepted unchanged.
        m_Input.onValidate = onChangedInputText;

        for (int iCount = 0; iCount < 6; ++iCount)
        {
            m_Item.Add(ICreate.Create<RecommedFriendListItem>(m_Grid, "UI/HiveFriend/RecommedFriendListItem"));
        }

        for (int iCount = 0; iCount < 6; ++iCount)
        {
            m_Item[iCount].gameObject.SetActive(false);
        }

        // Wrap content calls OnUpdateList with the pooled row index and the data index when it
        // recycles a row.
        m_Grid.GetComponent<UIWrapContent>().onInitializeItem = OnUpdateList;
		
    }

    public void Initialize()
    {
        m_List.gameObject.SetActive(true);
        // SettingInfo returns early once m_ItemInfo is filled, so calling Initialize again does
        // not reload or re-download.
        SettingInfo();  
        InitSearchInfo();
    }

    public void ReceiveFriendRequest(int nGameIndex)
    {
        for (int i = 0; i < m_ItemInfo.Count; ++i)
        {
            if (m_ItemInfo[i].GameIndex == nGameIndex)
            {
                // Every entry with a matching game index is flagged, then all rows refresh to show
                // the new state.
                m_ItemInfo[i].bEnable = false;
            }
        }

        for (int i = 0; i < m_Item.Count; ++i)
        {
            m_Item[i].GetComponent<RecommedFriendListItem>().Refresh();
        }
    }

    void settingList()
    {
        for (int i = 0; i < m_Item.Count; ++i)
        {
            // Rows are unparented and hidden first so that only the rows reattached below are laid
            // out by the grid.
            m_Item[i].transform.parent = null;
            m_Item[i].gameObject.SetActive(false);
           
        }

        m_Grid.transform.DetachChildren();

        int count = m_ItemInfo.Count;

        // With 10 entries count becomes 6 and rows 0 to 5 show entries 0 to 5; with 3 entries only
        // three rows are shown.
        if (count > 6)
        {
            count = m_Item.Count;
        }

        for (int i = 0; i < count; ++i)
        {
            m_Item[i].transform.parent = m_Grid.transform;
            m_Item[i].gameObject.SetActive(true);
            m_Item[i].Set(m_ItemInfo[i]);

        }				
		
        // Dragging is turned on only when more than five rows are shown; otherwise the scroll view
        // may lock when the content fits.
        if(count > 5)
        {
            m_List.GetComponent<UIScrollView>().disableDragIfFits = false;   
        }
        else
        {
            m_List.GetComponent<UIScrollView>().disableDragIfFits = true;
        }

		m_Grid.GetComponent<UIGrid>().Reposition();
		m_List.GetComponent<UIScrollView>().ResetPosition();
        m_Grid.GetComponent<UIWrapContent>().SortBasedOnScrollMovement();
        m_Grid.GetComponent<UIWrapContent>().minIndex = 0;
        // The index range spans all data, so with 10 entries it is 0 to 9 and six rows cycle
        // across ten items.
        m_Grid.GetComponent<UIWrapContent>().maxIndex = m_ItemInfo.Count - 1;

        GameUI.ActiveLoadingUI(false);
    }

	/// <summary>
	/// wrap content 를 위한 메소드
	/// </summary>
	public void OnUpdateList(GameObject go, int wrapIndex, int realIndex)
	{
        // Fewer than six entries all fit in fixed rows, so no rebinding is needed.
        if(m_ItemInfo.Count < 6)
        {
            return;
        }

        if (realIndex < 0 || wrapIndex >= m_Item.Count)
		{
			return;
		}
		m_Item[wrapIndex].GetComponent<RecommedFriendListItem>().Set(m_ItemInfo[realIndex]);
	}

    public void OnSubmit()
    {
        UILabel label = m_Input.transform.Find("Label").GetComponent<UILabel>();
        FontChangeManger.Instance.FontChange(label, true);
    }

    public char onChangedInputText(string strPrevText, int charIdx, char newChar)
    {
              InputSubLabel.gameObject.SetActive(false);
              return newChar;
    }

    public void OnClickSearchButton()
    {
        // An empty search clears the box and shows the same popup as the other rejected inputs.
        if (m_Input.value.Length == 0)
        {
            InitSearchInfo();

            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000475)));
			return;
        }

        if (m_SearchTeamName == m_Input.value)
        {
            InitSearchInfo();
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000475)));
			return;
        }

        LANGUAGE language;
        if (Utility.CheckTeamName(m_Input.value, out language) == false)
        {
            m_SearchTeamName = m_Input.value;
            InitSearchInfo();

            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000475)));
			return;
        }

        // Default length is 2 to 8 characters, and 4 to 16 for KOR or ESP; for example, a
        // two-letter KOR name fails because 2 is less than 4.
        int min = 2;
        int max = 8;
        if (language == LANGUAGE.KOR || language == LANGUAGE.ESP)
        {
            min = 4;
            max = 16;
        }

        if( m_Input.value.Length < min  || max < m_Input.value.Length)
        {
            m_SearchTeamName = m_Input.value;
            InitSearchInfo();
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000475)));
			return;
        }

        m_SearchTeamName = m_Input.value;

        // Searching for your own team name gets its own message instead of a server request.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName == m_SearchTeamName)
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000476)));
            InitSearchInfo();
            return;
        }

        Debug.LogError("서버에 검색 보내기");

        // The game manager is cast to HiveFriendsManager to send the search request.
        HiveFriendsManager gm = (HiveFriendsManager)GlobalData.GetGameManager();
        gm._R_FRIEND_SEARCH(m_SearchTeamName);      

        InitSearchInfo();
    }

    void InitSearchInfo()
    {
        m_Input.text = string.Empty;
        // Both the input value and its visible label are emptied, and the placeholder comes back.
        UILabel label = m_Input.transform.Find("Label").GetComponent<UILabel>();
        label.text = string.Empty;
		InputSubLabel.gameObject.SetActive(true);

        m_SearchTeamName = string.Empty;
    }


    void SettingInfo()
    {
        if (m_ItemInfo.Count > 0)
        {
            return;
        }

        // With no recommended friends, no loading overlay is shown and the list is not rebuilt.
        if (HiveFriendsSingleton.GetCount(FriendGroupType.Recommend) == 0)
        {
            return;
        }

        // The overlay stays on until settingList turns it off after all downloads.
        GameUI.ActiveLoadingUI(true);

        for (int count = 0; count < HiveFriendsSingleton.GetCount(FriendGroupType.Recommend); ++count)
        {
            BasicFriendInfomation info = HiveFriendsSingleton.GetData(FriendGroupType.Recommend, count);
            m_ItemInfo.Add(info);
            
        }
        StartCoroutine(getTx());
    }

    IEnumerator getTx()
    {
        for (int x = 0; x < HiveFriendsSingleton.GetCount(FriendGroupType.Recommend); ++x)
        {
            BasicFriendInfomation info = HiveFriendsSingleton.GetData(FriendGroupType.Recommend, x);

            WWW www = new WWW(info.ProfileURL);
            // Each download finishes before the next one starts, so the list appears only after
            // every picture has been fetched.
            yield return www;

            if (www.isDone)
            {
                m_ItemInfo[x].ProfileTexture = www.texture;
                
            }           
        }  
		settingList();  
    }
}
