/*
 * Draws one series in the postseason bracket: two team slots, each with a back sprite, a cover
 * sprite and a team icon, plus an optional connecting line. Awake finds the child parts and gives
 * the covers a default look with the icons hidden. SetData then shows both icons, moves the shared
 * my-team mark onto the player's slot and covers the losing slot.
 */
using UnityEngine;

public class PostSeasonMatchListItem : MonoBehaviour
{
    private UISprite     m_Line;
    private UISprite     Team1_back;
    private UISprite     Team1_cover;
    private UISprite     m_Team1;

    private UISprite Team2_back;
    private UISprite Team2_cover;
    private UISprite m_Team2;


    #region AWAKE/START

    void Awake()
    {
        // The Line child is optional; the six team children must exist, since a failed Find
        // returns null and the GetComponent call on it throws.
        Transform lineTr = transform.Find("Line");
        if (lineTr != null)
            m_Line = lineTr.GetComponent<UISprite>();

        Team1_back = transform.Find("Team1_back").GetComponent<UISprite>();
        Team1_cover = transform.Find("Team1_Cover").GetComponent<UISprite>();
        m_Team1 = transform.Find("Team1").GetComponent<UISprite>();

        Team2_back = transform.Find("Team2_back").GetComponent<UISprite>();
        Team2_cover = transform.Find("Team2_Cover").GetComponent<UISprite>();
        m_Team2 = transform.Find("Team2").GetComponent<UISprite>();

        // Default cover for a series that never gets data: half width, 0.6 height, raised 7.1
        // units above its back sprite. SetData hides it again.
        Team1_cover.spriteName = "post_04";
        Team1_cover.gameObject.transform.localScale = new Vector3(0.5f, 0.6f);
        Vector3 posT1 = Team1_back.gameObject.transform.localPosition;
        posT1.y += 7.1f;
        Team1_cover.gameObject.transform.localPosition = posT1;

        Team2_cover.spriteName = "post_04";
        Team2_cover.gameObject.transform.localScale = new Vector3(0.5f, 0.6f);
        Vector3 posT2 = Team2_back.gameObject.transform.localPosition;
        posT2.y += 7.1f;
        Team2_cover.gameObject.transform.localPosition = posT2;

        m_Team1.gameObject.SetActive(false);
        m_Team2.gameObject.SetActive(false);
    }
    #endregion

    void SetMyTeamMarkPos(Transform root, GameObject MyteamMark)
    {
        if (!MyteamMark.activeSelf)
            MyteamMark.SetActive(true);

        // Reparenting moves the one shared mark object, so only the slot that received it last
        // keeps it.
        MyteamMark.transform.parent = root;
        MyteamMark.transform.localScale = Vector3.one;
        Vector3 vPos = Vector3.zero;
        vPos.y += 4;
        MyteamMark.transform.localPosition = vPos;
    }

    public void SetData(byte homeid, byte awayid, int myteam, GameObject MyteamMark, byte WinID,string line1,string line2) 
	{
        m_Team1.gameObject.SetActive(true);
        m_Team2.gameObject.SetActive(true);

        m_Team1.spriteName = TeamIDTBL.GetIcon(homeid, TEAM_ICON.SIZE_64x64);
        m_Team2.spriteName = TeamIDTBL.GetIcon(awayid, TEAM_ICON.SIZE_64x64);

        // If myteam matches neither ID, the mark is left wherever it was.
        if (myteam == homeid)
        {
            SetMyTeamMarkPos(Team1_back.transform, MyteamMark);
        }
        else if (myteam == awayid)
        {
            SetMyTeamMarkPos(Team2_back.transform, MyteamMark);
        }

        // Both covers are reset before the winner check, so with no winner yet (WinID matching
        // neither team) both slots stay uncovered and the line sprite is unchanged.
        Team1_cover.gameObject.SetActive(false);
        Team2_cover.gameObject.SetActive(false);

        if (WinID == homeid)
        {
            if (m_Line != null)
                m_Line.spriteName = line1;

            // The loser's cover is shown at full scale, placed exactly over its back sprite.
            Team2_cover.gameObject.SetActive(true);
            Team2_cover.spriteName = "post_03";
            Team2_cover.gameObject.transform.localScale = new Vector3(1f, 1f);
            Team2_cover.gameObject.transform.localPosition = Team2_back.gameObject.transform.localPosition;
        }
        else if (WinID == awayid)
        {	
            // line1 is used when Team1 wins and line2 when Team2 wins.
            if (m_Line != null)
                m_Line.spriteName = line2;

            Team1_cover.gameObject.SetActive(true);
            Team1_cover.spriteName = "post_03";
            Team1_cover.gameObject.transform.localScale = new Vector3(1f, 1f);
            Team1_cover.gameObject.transform.localPosition = Team1_back.gameObject.transform.localPosition;
        }
    }
}
