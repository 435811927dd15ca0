/*
 * Drives the team-pick step of team creation. Awake caches the 15 list items and preloads one
 * uniform texture per team. OnEnter clears the name and fills the list for a league. If a stored
 * team name exists, it locks name entry and enables Next; otherwise it asks for a name. Choosing a
 * grid item calls OnTeamSelectChange, which refreshes stadium, labels, logo and uniform.
 * OnDuplicationBtn checks the name locally and then asks the scene manager to check it. Any
 * keystroke hides Next until the name is checked again.
 */
using System.Collections.Generic;
using UnityEngine;

public class TeamCreate_TeamSelectGroup : MonoBehaviour {

    public TeamCreatePopUp m_PopUp;
    public UISprite Stadium;
    public UILabel[] GroundInfo = new UILabel[5];
    public UITexture Complete_Uniform;
    public int m_SelectTeamID;
    public UIInput m_TeamName;
    public UILabel GroundName;
    public UILabel Nick_Explain;
    public UILabel m_CurTeamName;
    public UIButton DuplicationBtn;

    public UIGrid_3D m_TeamList;
    /// <summary>
    /// Filled in Awake by object name. SetTeamList writes into these slots in order from slot 0.
    /// </summary>
    private UIDragScrollView[] m_TeamListItem = new UIDragScrollView[15];
    public GameObject m_NextBtn;
    private string m_CurrentLogo = string.Empty;
    /// <summary>
    /// Indexed by team UID minus one, so UID 1 is stored in slot 0.
    /// </summary>
    private UnityEngine.Texture[] UniformTexture = new UnityEngine.Texture[30];

    /// <summary>
    /// Last name sent through OnDuplicationBtn. A repeat press on the same text is ignored. Typing
    /// or OnEnter clears it.
    /// </summary>
    private string m_strTeamNickName = string.Empty;

    private void Awake()
    {
        // onValidate fires for every typed character, so any edit invalidates an earlier check.
        m_TeamName.onValidate = onChangedInputText;

        m_TeamList = GameObject.Find("TeamList_Grid").GetComponent<UIGrid_3D>();
        for (int i = 0; i < 15; i++)
        {
            // Object names are 1-based: i = 0 finds "HomeList_Item1".
            m_TeamListItem[i] = GameObject.Find("HomeList_Item" + (i + 1).ToString()).GetComponent<UIDragScrollView>(); ;
        }

        // Grid selection changes now refresh the detail panel. SetTeamList also calls the handler
        // directly.
        m_TeamList.onSelectChange = OnTeamSelectChange;
        m_TeamList.repositionNow = true;
        TeamIDTBL pTBL = (TeamIDTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL);
        foreach (System.Collections.Generic.KeyValuePair<byte, TeamID> item in pTBL.GetTBL())
        {
            uint uniformID = BTeamTBL.GetUniformID(item.Value.m_UID);
            // Uniforms are loaded once here. OnTeamSelectChange only reads them back.
            UniformTexture[item.Value.m_UID - 1] = Singlton<AssetBundleManager>.I.LoadData_Object(BplayerTeamUniformTBL.GetUniformPhoto(uniformID)) as Texture;
        }
    }

    public string GetName()
    {
        return m_TeamName.value;
    }

    public void OnEnter(bool bAL)
    {
        m_TeamName.value = string.Empty;
        m_strTeamNickName = string.Empty;

        gameObject.SetActive(true);

        if (bAL)
            SetTeamList(TEAM_LEAGUE.AL);
        else
            SetTeamList(TEAM_LEAGUE.NL);


        // 닉네임
        string sName = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName;
        // A null name leaves the input cleared. An empty name also reaches the entry branch below.
        if(sName != null)
        {
            m_TeamName.value = sName;
            UILabel lb = m_TeamName.transform.Find("Label").GetComponent<UILabel>();
            FontChangeManger.Instance.FontChange(lb, true);
        }


        if (sName == null || sName.Length < 1)
        {
            m_TeamName.gameObject.SetActive(true);
            DuplicationBtn.gameObject.SetActive(true);
            SetNextBtn(false);
            SetNickNameExplain(BCommonStringTBL.GetStringG(1000007u), Color.white);
            GlobalData.g_bTeamCreate = false;
        }
        else
        {
            // A team name is already stored, so it cannot be edited and Next is enabled at once.
            m_TeamName.gameObject.SetActive(false);
            DuplicationBtn.gameObject.SetActive(false);
            SetNextBtn(true);
            SetNickNameExplain(BCommonStringTBL.GetStringG(1093005u), Color.red);
            GlobalData.g_bTeamCreate = true;
        }

    }
    public void OnExit()
    {
        gameObject.SetActive(false);
    }
    public void SetTeamList(TEAM_LEAGUE eLeague)
    {
        m_TeamList.transform.gameObject.SetActive(true);

        TeamIDTBL pTBL = (TeamIDTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL);
        int iIndex = 0;

        foreach (System.Collections.Generic.KeyValuePair<byte, TeamID> item in pTBL.GetTBL())
        {
            // Teams of the other league are skipped, and iIndex counts only the teams kept.
            if (eLeague != Utility.GetLeague(item.Value.m_UID)) continue;
           
            string strLogo = item.Value.m_Icon[(int)TEAM_ICON.SIZE_256x256_PRIMART];
            Texture texLogo = (Texture)Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/" + strLogo);
            (m_TeamListItem[iIndex].transform.Find("Logo")).GetComponent<UITexture>().mainTexture = texLogo;
            // m_Index carries the team UID, which OnTeamSelectChange reads back.
            m_TeamListItem[iIndex].m_Index = item.Value.m_UID;
            iIndex++;
        }

        // Refreshes the details for the current item, since new list contents raise no selection
        // event.
        OnTeamSelectChange(m_TeamList.GetCurrentItem());
    }

    public void OnSubmit()
    {
        UILabel lb = m_TeamName.transform.Find("Label").GetComponent<UILabel>();
        FontChangeManger.Instance.FontChange(lb, true);
    }

    public void SetNickNameExplain(string strExplain, Color TextColor)
    {
        Nick_Explain.text = strExplain;
        Nick_Explain.color = TextColor;
    }

    public void OnTeamSelectChange(UIDragScrollView item)
    {
        m_SelectTeamID = item.m_Index;
        m_CurTeamName.text = TeamIDTBL.GetFullName((byte)m_SelectTeamID);
        GroundName.text = BCommonGroundTBL.GetGroundName(BTeamTBL.GetGroundIdx((uint)m_SelectTeamID));

        for (int i = 0; i < GroundInfo.Length; ++i)
        {
            // i is the info row index, 0 to 4 with the default array.
            GroundInfo[i].text = BCommonGroundTBL.GetGroundInfo(BTeamTBL.GetGroundIdx((uint)m_SelectTeamID),i);
        }

        m_CurrentLogo = TeamIDTBL.GetIcon((byte)m_SelectTeamID, TEAM_ICON.SIZE_256x256_PRIMART);
        string background = BCommonGroundTBL.GetTeamCreateGround(BTeamTBL.GetGroundIdx((uint)m_SelectTeamID));
        Stadium.spriteName = background;
        // Example: team UID 3 shows UniformTexture[2].
        Complete_Uniform.mainTexture = UniformTexture[m_SelectTeamID - 1];
        
    }

    public void OnDuplicationBtn()
    {
        if (m_TeamName.value.Length == 0)
        {
            SetNickNameExplain(BCommonStringTBL.GetStringG(1000006u), Color.red);
            SetNextBtn(false);
            return;
        }

        // The same text was already checked, so no new request is sent.
        if (m_strTeamNickName == m_TeamName.value)
            return;

        LANGUAGE language;
        if (!Utility.CheckTeamName(m_TeamName.value, out language))
        {
            // Recording the rejected name makes a repeat press a no-op until the text changes.
            m_strTeamNickName = m_TeamName.value;
            SetNickNameExplain(BCommonStringTBL.GetStringG(1000023u), Color.red);
            SetNextBtn(false);
            return;
        }

        int Min = 2;
        int Max = 8;
        // Example: a 3-character name passes the 2–8 range. If the check reports KOR or ESP, it
        // fails the 4–16 range.
        if (language == LANGUAGE.KOR || language == LANGUAGE.ESP)
        {
            Min = 4;
            Max = 16;
        }

        if (m_TeamName.value.Length < Min || Max < m_TeamName.value.Length)
        {
            m_strTeamNickName = m_TeamName.value;
            SetNickNameExplain(BCommonStringTBL.GetStringG(1000007u), Color.red);
            SetNextBtn(false);
            return;
        }

        m_strTeamNickName = m_TeamName.value;

        // The request is sent only when the active game manager is the team-create scene. The
        // reply is not handled in this class.
        if (GlobalData.GetGameManager().GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_TEAM_CREATE)
        {
            TeamCreateSceneManager pGameManager = (TeamCreateSceneManager)GlobalData.GetGameManager();
            pGameManager.REQ_GAMEACCOUNT_VALIDTEAMNAME(m_strTeamNickName);
        }
    }

    public char onChangedInputText(string strPrevText, int charIdx, char newChar)
    {
        // Acts only after a passed check has shown Next while the input is visible. A locked
        // stored name has a hidden input and is unaffected.
        if (m_NextBtn.activeSelf && m_TeamName.gameObject.activeSelf)
        {
            SetNextBtn(false);
            SetNickNameExplain(BCommonStringTBL.GetStringG(1000007u), Color.white);
            m_strTeamNickName = string.Empty;
        }
        // The character is always returned unchanged, so typing is never blocked.
        return newChar;
    }

    public void OnNextBtn(int ncountry)
    {
        // The popup receives the typed name, the logo of the selected team and the caller's
        // country value.
        m_PopUp.ShowPopUp(m_TeamName.value, m_CurrentLogo, ncountry);
    }

    public void SetNextBtn(bool bEnable)
    {
        m_NextBtn.SetActive(bEnable);
    }
}
