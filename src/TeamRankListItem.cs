/*
 * Fills one row of a scrollable standings list. SetTeamRankTitle turns the row into a header:
 * division name, column titles from the string table, hidden logo and orange text. SetTeamRankData
 * fills a team row. It uses a striped board by index, or a highlighted board for the player's own
 * team. It also sets rank, name with a division or wild-card prefix, logo, record columns, streak,
 * home and away splits, and white text. Both set every label's color, so one row can switch
 * between header and data use.
 */
using UnityEngine;

public class TeamRankListItem : UIDragScrollView
{
    public GameObject m_Group;
    public UISprite m_Board;
    
    public UILabel m_Rank;
    public UILabel m_TeamName;
	public GameObject m_Logo;

    public UILabel m_Record1;
    public UILabel m_Record2;
    public UILabel m_Record3;
    public UILabel m_Record4;
    public UILabel m_Record5;
    public UILabel m_Record6;
    public UILabel m_Record7;
    public UILabel m_Record8;

    public UISprite m_MyBoard;

    /// <summary>
    /// Stripes alternate by index: 0 and 2 use com_list01, while 1 and 3 use com_list02. The
    /// own-rank board ignores the index.
    /// </summary>
    public void SetBackGround(int index, bool _myRank = false)
    {
        if (_myRank)
        {
            m_Board.gameObject.SetActive(false);
            m_MyBoard.gameObject.SetActive(true);
        }
        else
        {
            m_Board.gameObject.SetActive(true);
            m_MyBoard.gameObject.SetActive(false);

            if (index % 2 == 0)
            {
                m_Board.spriteName = "com_list01";
            }
            else
            {
                m_Board.spriteName = "com_list02";
            }
        }
    }
    public void SetTeamRankTitle(LEAGUE_DIVISION division)
    {
        m_Group.SetActive(true);
        if (!m_Board.gameObject.activeSelf)
        {
            m_Board.gameObject.SetActive(true);
        }

        m_Board.GetComponent<UISprite>().spriteName = "com_list_label01";

        m_Logo.gameObject.SetActive(false);
        m_Rank.text = string.Format("{0}", BCommonStringTBL.GetStringG(1007004));
        m_TeamName.text = string.Format("{0}", Utility.GetDivisionText(division));

        m_Record1.text = BCommonStringTBL.GetStringG(1010016);
        m_Record2.text = BCommonStringTBL.GetStringG(1010017);
        m_Record3.text = BCommonStringTBL.GetStringG(1010018);
        m_Record4.text = BCommonStringTBL.GetStringG(1010019);
        m_Record5.text = BCommonStringTBL.GetStringG(1010020);
        m_Record6.text = BCommonStringTBL.GetStringG(1010021);
        m_Record7.text = BCommonStringTBL.GetStringG(1181227);
        m_Record8.text = BCommonStringTBL.GetStringG(1181228);

        // The channels are divided by 255 into Unity's 0 to 1 range, giving (1, about 0.72, 0) for
        // every header label.
        m_Rank.color = new Color(255.0f / 255.0f, 184.0f / 255.0f, 0.0f / 255.0f);
        m_TeamName.color = new Color(255.0f / 255.0f, 184.0f / 255.0f, 0.0f / 255.0f);
        m_Record1.color = new Color(255.0f / 255.0f, 184.0f / 255.0f, 0.0f / 255.0f);
        m_Record2.color = new Color(255.0f / 255.0f, 184.0f / 255.0f, 0.0f / 255.0f);
        m_Record3.color = new Color(255.0f / 255.0f, 184.0f / 255.0f, 0.0f / 255.0f);
        m_Record4.color = new Color(255.0f / 255.0f, 184.0f / 255.0f, 0.0f / 255.0f);
        m_Record5.color = new Color(255.0f / 255.0f, 184.0f / 255.0f, 0.0f / 255.0f);
        m_Record6.color = new Color(255.0f / 255.0f, 184.0f / 255.0f, 0.0f / 255.0f);
        m_Record7.color = new Color(255.0f / 255.0f, 184.0f / 255.0f, 0.0f / 255.0f);
        m_Record8.color = new Color(255.0f / 255.0f, 184.0f / 255.0f, 0.0f / 255.0f);
    }

	public void SetTeamRankData(int index, 
        int rank, 
        byte teamUID, 
        int game,
        int win,
        int draw,
        int lose,
        float avg,
        float gameBehind,
        int Successive,
        bool wildCard,
        bool leader,
        int homeWin,
        int homeLose)
	{
		TeamIDTBL _IDTBL = (TeamIDTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL);
		TeamID pIDTBL;

		// If the team is missing, the row keeps whatever it showed before.
		if( !_IDTBL.FindFromTBL( teamUID, out pIDTBL ) )
		{
			Debug.LogError("TeamIDTBL ID not Exist!! ID : " + teamUID);
			return;
		}

        // The own team gets the highlighted board instead of a stripe, whatever its index.
        if (teamUID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
        {
            m_Board.gameObject.SetActive(false);
            m_MyBoard.gameObject.SetActive(true);
        }
        else
        {
            m_Board.gameObject.SetActive(true);
            m_MyBoard.gameObject.SetActive(false);

            if (index % 2 == 0)
            {
                m_Board.GetComponent<UISprite>().spriteName = "com_list01";
            }
            else
            {
                m_Board.GetComponent<UISprite>().spriteName = "com_list02";
            }
        }

        m_Group.SetActive(true);
        m_Logo.gameObject.SetActive(true);

        string SetText = null;
        // The prefix letter comes from the division, and each of the six divisions maps to one of
        // three letters. [FFFFFF] is NGUI color markup for white.
        switch( pIDTBL.m_Division )
        {
            case (byte)LEAGUE_DIVISION.eLD_AL_EAST:
            case (byte)LEAGUE_DIVISION.eLD_NL_EAST:
                SetText = "[FFFFFF]E - {0}";
                break;

            case (byte)LEAGUE_DIVISION.eLD_AL_CENTRAL:
            case (byte)LEAGUE_DIVISION.eLD_NL_CENTRAL:
                SetText = "[FFFFFF]C - {0}";
                break;

            case (byte)LEAGUE_DIVISION.eLD_AL_WEST:
            case (byte)LEAGUE_DIVISION.eLD_NL_WEST:
                SetText = "[FFFFFF]W - {0}";
                break;
        }

        // A wild-card leader gets its division prefix and "-" as rank. Other wild-card rows in the
        // first two positions get a "w - " prefix, and later rows get a plain name. Outside
        // wild-card mode, only the name and rank are shown.
        if (wildCard)
        {
            if (leader)
            {
                m_TeamName.text = string.Format(SetText, pIDTBL.m_NickName);
                m_Rank.text = "-";
            }
            else
            {
                if (index < 2)
                {
                    m_TeamName.text = string.Format("[FFFFFF]w - {0}", pIDTBL.m_NickName);
                }
                else
                {
                    m_TeamName.text = string.Format("[FFFFFF]{0}", pIDTBL.m_NickName);
                }
                m_Rank.text = rank.ToString();
            }
        }
        else
        {
            m_TeamName.text = pIDTBL.m_NickName;
            m_Rank.text = rank.ToString();
        }

		m_Logo.GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon( teamUID, TEAM_ICON.SIZE_64x64);

        m_Record1.text = game.ToString();
        m_Record2.text = win.ToString();
        m_Record3.text = lose.ToString();
		m_Record4.text = string.Format( "{0:F3}", avg );
        m_Record5.text = string.Format("{0:F1}", gameBehind);

        // Positive streaks show wins and negative ones show losses: 4 gives "W4", -3 gives "L3"
        // and 0 gives "-".
        if (Successive > 0)
        {
            m_Record6.text = string.Format("W{0}", Successive);
        }
        else if (Successive < 0)
        {
            m_Record6.text = string.Format("L{0}", Mathf.Abs(Successive));
        }
        else
        {
            m_Record6.text = "-";
        }

        int _myHomeGame = homeWin + homeLose;
        m_Record7.text = homeWin.ToString() + "-" + homeLose.ToString();
        // Away figures are totals minus home figures. Example: win 50, lose 40, homeWin 28 and
        // homeLose 17 give "28-17" at home and "22-23" away.
        int _myAwayGame = (win + lose) - _myHomeGame;
        int _myAwayWin = win - homeWin;
        int _myAwayLose = lose - homeLose;
        m_Record8.text = _myAwayWin.ToString() + "-" + _myAwayLose.ToString();

        // Resetting to white undoes the orange header colors if this row was used as a title
        // before.
        m_Rank.color = Color.white;
        m_TeamName.color = Color.white;
        m_Record1.color = Color.white;
        m_Record2.color = Color.white;
        m_Record3.color = Color.white;
        m_Record4.color = Color.white;
        m_Record5.color = Color.white;
        m_Record6.color = Color.white;
        m_Record7.color = Color.white;
        m_Record8.color = Color.white;
	}
}
