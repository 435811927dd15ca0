/*
 * Builds and fills one row of the battle-mode lobby ranking list from a BattleUserInfo record. A
 * row is set up once through Initialize, which picks the row's background and the player
 * highlight, then writes rank, flag, team logo, record and score into its labels. The profile
 * photo starts as a bundled fallback texture; Control_PhotoRefresh can later download the image at
 * the record's URL and store it back on the same record. The row's button hands that record to
 * whoever subscribed to dg_LineUpBtn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plain data record for one ranked player, shared by reference between the list and its rows, so a
/// photo downloaded by a row is stored on the caller's object too.
/// </summary>
public class BattleUserInfo
{
    public int m_Rank;
    public Texture2D m_Photo;

    public E_COUNTRY_CODE m_Country = E_COUNTRY_CODE.eCC_NORTH_AMERICA;

    public int m_Score;
    public int m_WinCount;
    public int m_LoseCount;
    public int m_WinStreak;
    public int m_Grade;
    public int m_GetWinScore;
    public int m_GetLoseScore;
    public bool m_Match;
    public bool m_MatchResult;
    public int m_MatchScore1;
    public int m_MatchScore2;
    public int m_GameID;
    public int m_TeamID;
    public int m_TeamRate;
    public string m_TeamName = string.Empty;
    public int m_HiveType;
    public string m_HiveVID = string.Empty;
    public string m_HiveProfileImageUrl = "http://avatars.example/hubweb/avatar_img/public/noimage.png";
    public int m_WeekRewardID;
    public int m_WeekRewardCount;
    public int[] m_WeekRewardState = new int[6];
    public int m_MatchID;
    public int m_MatchGetScore;
    public int m_MatchEnemyGameID;
    public int m_MatchEnemyScore;

    public int m_TeamDeck;
    public int m_Uniform;
    public int m_UniformItem;

    public int m_SupervisionID;
    public int[] m_SupervisionAddState = new int[10];
}

public class BattleModeLobbyTopSlotUI : MonoBehaviour
{
    /// <summary>
    /// Invoked with the record of the row whose line-up button was pressed.
    /// </summary>
    public delegate void dgClick(BattleUserInfo nUserInfo);
    public dgClick dg_LineUpBtn;

    UISprite m_RankBackGround;

    UILabel m_Rank;
    UITexture m_Photo;

    UISprite m_Country;
    UISprite m_TeamLogo;

    UILabel m_TeamRate;
    UILabel m_Name;

    UILabel m_GameCount;
    UILabel m_WinCount;
    UILabel m_LoseCount;
    UILabel m_Pct;

    UILabel m_WinStreak;
    UILabel m_Score;

    UISprite m_RankSprite;

    BattleUserInfo m_UserInfo;
    int m_Index;
    int m_GameID;


    /// <summary>
    /// Caches the child widgets by name; Unity's Find returns null for a missing child, so each
    /// name must exist in the row prefab or the GetComponent call throws. The empty record keeps
    /// m_UserInfo non-null before Initialize runs.
    /// </summary>
    void Awake()
    {
        m_RankBackGround = transform.Find("RankBackGround").GetComponent<UISprite>();

        m_Rank = transform.Find("Rank").GetComponent<UILabel>();
        m_Photo = transform.Find("Photo").GetComponent<UITexture>();

        m_Country = transform.Find("Flag").GetComponent<UISprite>();
        m_TeamLogo = transform.Find("Logo").GetComponent<UISprite>();

        m_TeamRate = transform.Find("Rate").GetComponent<UILabel>();
        m_Name = transform.Find("Name").GetComponent<UILabel>();

        m_GameCount = transform.Find("Game").GetComponent<UILabel>();
        m_WinCount = transform.Find("Win").GetComponent<UILabel>();
        m_LoseCount = transform.Find("Lose").GetComponent<UILabel>();
        m_Pct = transform.Find("Pct").GetComponent<UILabel>();

        m_WinStreak = transform.Find("WinStreak").GetComponent<UILabel>();
        m_Score = transform.Find("Score").GetComponent<UILabel>();

        m_RankSprite = transform.Find("RankSprite").GetComponent<UISprite>();

        m_UserInfo = new BattleUserInfo();
    }

    /// <summary>
    /// The index only sets the stripe colour, and the game ID marks the viewing player's row; all
    /// three steps read the stored fields, so they must be assigned first.
    /// </summary>
    public void Initialize(BattleUserInfo nUserInfo, int nIndex, int nGameID)
    {
        m_UserInfo = nUserInfo;
        m_Index = nIndex;
        m_GameID = nGameID;


        Control_BackGroundSprite();
        Control_RankSprite();


        Control_Info();
    }

    void Control_BackGroundSprite()
    {
        // Ranks 1 to 3 share one background, and other rows alternate by index parity: index 4
        // gets com_list01 and index 5 gets com_list02.
        if (m_UserInfo.m_Rank == 1)
            GetComponent<UISprite>().spriteName = "com_list05";
        else if (m_UserInfo.m_Rank == 2)
            GetComponent<UISprite>().spriteName = "com_list05";
        else if (m_UserInfo.m_Rank == 3)
            GetComponent<UISprite>().spriteName = "com_list05";
        else if (m_Index % 2 == 0)
            GetComponent<UISprite>().spriteName = "com_list01";
        else
            GetComponent<UISprite>().spriteName = "com_list02";
    }

    void Control_RankSprite()
    {
        // Only the row whose game ID matches the viewer's own keeps its rank background and gets
        // the highlight sprite.
        if (m_UserInfo.m_GameID == m_GameID)
            m_RankBackGround.spriteName = "com_list03my";
        else
            m_RankBackGround.gameObject.SetActive(false);
    }


    void Control_Info()
    {
        // The win rate stays 0 when both counts are zero, which avoids dividing by zero; 7 wins
        // and 3 losses give 0.7, shown by F3 as "0.700".
        int gamecount = m_UserInfo.m_WinCount + m_UserInfo.m_LoseCount;
        float pct = 0.0f;

        if (m_UserInfo.m_WinCount > 0 || m_UserInfo.m_LoseCount > 0)
            pct = (float)m_UserInfo.m_WinCount / (float)(m_UserInfo.m_WinCount + m_UserInfo.m_LoseCount);

        // Ranks of 0 or below show "-", ranks 1 to 3 swap the number label for a medal sprite, and
        // higher ranks show the number with group separators, so 1234 becomes "1,234" in an
        // English culture.
        if (m_UserInfo.m_Rank <= 0)
        {
            m_RankSprite.gameObject.SetActive(false);

            m_Rank.text = "-";
        }
        else if (m_UserInfo.m_Rank <= 3)
        {
            m_Rank.gameObject.SetActive(false);

            if (m_UserInfo.m_Rank == 1)
                m_RankSprite.spriteName = "h2h_num01";
            else if (m_UserInfo.m_Rank == 2)
                m_RankSprite.spriteName = "h2h_num02";
            else
                m_RankSprite.spriteName = "h2h_num03";
        }
        else
        {
            m_RankSprite.gameObject.SetActive(false);
            m_Rank.text = m_UserInfo.m_Rank.ToString("N0");
        }

        Control_Photo();

        m_Country.spriteName = Utility.GetCountrySpriteName(m_UserInfo.m_Country, true);

        // The cast keeps only the low 8 bits of the team ID, so 256 would look up icon 0.
        m_TeamLogo.spriteName = TeamIDTBL.GetIcon((byte)m_UserInfo.m_TeamID, TEAM_ICON.SIZE_32x32);

        // The bracketed hex value is an NGUI colour tag that tints the rate after the localized
        // caption.
        m_TeamRate.text = BCommonStringTBL.GetStringG(1170405) + " [e76c00]" + m_UserInfo.m_TeamRate.ToString();
        m_Name.text = m_UserInfo.m_TeamName.ToString();

        m_GameCount.text = gamecount.ToString("N0");
        m_WinCount.text = m_UserInfo.m_WinCount.ToString("N0");
        m_LoseCount.text = m_UserInfo.m_LoseCount.ToString("N0");
        m_Pct.text = pct.ToString("F3");
        m_WinStreak.text = m_UserInfo.m_WinStreak.ToString("N0");

        m_Score.text = m_UserInfo.m_Score.ToString("N0");
    }

    public void Control_PhotoRefresh()
    {
        // A download starts only while no photo is stored, so calling this again after a
        // successful fetch does nothing.
        if (m_UserInfo.m_Photo == null)
            StartCoroutine(GetHiveProfile());
    }

    void Control_Photo()
    {
        // Without a downloaded texture the row falls back to a profile texture loaded from the
        // asset bundle manager.
        if (m_UserInfo.m_Photo == null)
            m_Photo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/board_FriendProfile", false) as Texture;
        else
            m_Photo.mainTexture = m_UserInfo.m_Photo;

        m_Photo.gameObject.SetActive(false);
    }

    IEnumerator GetHiveProfile()
    {
        WWW www = new WWW(m_UserInfo.m_HiveProfileImageUrl);

        // The coroutine resumes only once the request has finished, and the result is then written
        // to the shared record before the photo is applied again.
        yield return www;

        if (www.isDone)
        {
            m_UserInfo.m_Photo = www.texture;
            Control_Photo();
        }
    }

    public void Key_LineUpButton()
    {
        // Does nothing when no listener is attached.
        if (dg_LineUpBtn != null)
            dg_LineUpBtn(m_UserInfo);
    }
}
