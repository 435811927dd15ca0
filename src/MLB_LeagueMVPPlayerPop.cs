/*
 * Drives the season history screen. SeasonHistory wraps one season slot, looked up by group name,
 * and switches between an enabled button with its labels and a trophy. LeagueHistoryUI builds five
 * slots named SH_Group1 to SH_Group5, starts them all inactive, and tags each button with its
 * one-based season number. SetSesonInfo enables a slot for season data numbered 1 to 5. A click on
 * an enabled slot is forwarded to the history scene manager when that manager is the active one.
 */
using UnityEngine;

public class SeasonHistory {
    public UIButton m_SeasonBtn;
    public UILabel m_Type;
    public UILabel m_Level;
    public UILabel m_Rank;
    public UISprite m_SeriesIcon;
    public GameObject m_Trophy;

    public void AttachUI(string name) {
        GameObject group = GameObject.Find(name);

        m_SeasonBtn = group.transform.FindChild("Board").GetComponent<UIButton>();
        m_Type = group.transform.FindChild("Type").GetComponent<UILabel>();
        m_Level = group.transform.FindChild("Level").GetComponent<UILabel>();
        m_Rank = group.transform.FindChild("Rank").GetComponent<UILabel>();
        m_SeriesIcon = group.transform.FindChild("SeriesIcon").GetComponent<UISprite>();
        m_Trophy = group.transform.FindChild("trophy").gameObject;
    }

    /// <summary>
    /// Active and inactive are mirror images: the trophy shows only when the button and its labels
    /// are hidden.
    /// </summary>
    public void SetActive(bool bActive) {
        m_SeasonBtn.isEnabled = bActive;
        m_Type.gameObject.SetActive(bActive);
        m_Level.gameObject.SetActive(bActive);
        m_Rank.gameObject.SetActive(bActive);
        m_SeriesIcon.gameObject.SetActive(bActive);
        m_Trophy.SetActive(!bActive);
    }
}

public class LeagueHistoryUI {
    BCommonStringTBL m_CommonStringTBL;

    GameObject m_LeagueHistoryGroup;
    UILabel m_Title;

    SeasonHistory[] m_SeasonHistory;

    public void AttachUI() {
        m_CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        m_LeagueHistoryGroup = GameObject.Find("SeasonHistoryMain");

        m_Title = m_LeagueHistoryGroup.transform.FindChild("Title").GetComponent<UILabel>();

        m_SeasonHistory = new SeasonHistory[5];
        for (int i = 0; i < 5; i++) {
            m_SeasonHistory[i] = new SeasonHistory();
            string name = string.Format("SH_Group{0}", i + 1);
            m_SeasonHistory[i].AttachUI(name);
            // The parameter is the one-based season number, which OnSelectButton gets back as its
            // boxed data.
            m_SeasonHistory[i].m_SeasonBtn.onCommonClickEvent = OnSelectButton;
            m_SeasonHistory[i].m_SeasonBtn.parameter = i + 1;
            m_SeasonHistory[i].SetActive(false);
        }
    }

    public void SetShowGroup(bool show) {
        m_LeagueHistoryGroup.SetActive(show);
    }

    public void SetTitle(string text) {
        m_Title.text = text;
    }

    public void SetSesonInfo(SeasonHistoryData sSeasonData) {
        // Seasons outside 1 to 5 are ignored, and season 3 maps to slot index 2. Only the type
        // label is filled.
        if (sSeasonData.m_Season < 1 || sSeasonData.m_Season > 5) {
            return;
        }


        int nIndex = sSeasonData.m_Season - 1;

        m_SeasonHistory[nIndex].SetActive(true);
        m_SeasonHistory[nIndex].m_Type.text = Utility.GetLeagueTypeString(sSeasonData.m_SeasonType);
    }

    public void OnSelectButton(object data) {
        if (data == null) {
            return;
        }

        // The data is unboxed as the int parameter set in AttachUI, and a slot not yet activated
        // by season data is disabled and ignored.
        int nSeasonIndex = (int)data;
        if (m_SeasonHistory[nSeasonIndex - 1].m_SeasonBtn.isEnabled == false) {
            return;
        }

        MonoBehaviourExtend gameManager = GlobalData.GetGameManager();
        // The class type is checked before the cast, so the click does nothing unless the league
        // history manager is the active game manager.
        if (gameManager.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_HISTORY) {
            LeagueHistorySceneManager manager = gameManager as LeagueHistorySceneManager;
            manager.OnSelectSeason(nSeasonIndex);
        }
    }
}
