/*
 * Fills the inning-by-inning scoreboard. InningScoreItem binds one row's Title, Home and Away
 * labels; InningScoreUI binds the team name, run, hit and ball rows plus three pitcher labels by
 * scene object name. AttachUI must run before any setter, since every field starts null.
 * Per-inning cells are created from a prefab under a grid, then RepositionList lays them out and
 * shifts the clipped panel once there are more than nine. Pitcher labels show the name with a
 * win-loss or save record.
 */
using UnityEngine;

public class InningScoreItem
{
	public UILabel m_Title;
	public UILabel m_Home;
	public UILabel m_Away;


	/// <summary>
	/// Looks up the three labels among the children of parent by name, so every row, including
	/// prefab cells, needs Title, Home and Away children.
	/// </summary>
	public void Attach(GameObject parent)
	{
		m_Title = parent.transform.FindChild("Title").gameObject.GetComponent<UILabel>();
		m_Home = parent.transform.FindChild("Home").gameObject.GetComponent<UILabel>();
		m_Away = parent.transform.FindChild("Away").gameObject.GetComponent<UILabel>();
	}
}

// 이닝별 스코어 표시
public class InningScoreUI 
{
	// parent
	GameObject m_Group;
	GameObject m_ScrollPanel;
	GameObject m_ScrollGrid;

	// Title
	InningScoreItem m_TeamName;
	InningScoreItem m_Run;
	InningScoreItem m_Hit;
	InningScoreItem m_Ball;

    UILabel m_WinningPitcherName;
    UILabel m_LosingPitcherName;
    UILabel m_SavePitcherName;

	
	/// <summary>
	/// Captured in AttachUI before any shift, so RepositionList always offsets from this base
	/// instead of stacking shifts on earlier ones.
	/// </summary>
	Vector3 m_ScrollPanelOriPos = Vector3.zero;
	bool bInningGridFirst  =false; // 안쓰는 영역의 표시되어 가변을 위해.

	
	public void AttachUI()
	{
		// Str Find
		m_Group = GameObject.Find("InningScoreGroup");
		
		m_ScrollPanel =  GameObject.Find("InningScorePanel");
		m_ScrollPanelOriPos = m_ScrollPanel.transform.localPosition;
		
		m_ScrollGrid = m_ScrollPanel.transform.FindChild("Grid").gameObject;
		
		// GameObject.Find searches the whole scene and finds only active objects, so these names
		// must be unique and active when AttachUI runs.
		GameObject child = GameObject.Find("Name");
		m_TeamName = new InningScoreItem();
		m_TeamName.Attach(child);
		
		child = GameObject.Find("Run");
		m_Run = new InningScoreItem();
		m_Run.Attach(child);
		
		child = GameObject.Find("Hit");
		m_Hit = new InningScoreItem();
		m_Hit.Attach(child);
		
		child = GameObject.Find("Ball");
		m_Ball = new InningScoreItem();
		m_Ball.Attach(child);

        m_WinningPitcherName = GameObject.Find("WinningPitcherName").GetComponent<UILabel>();
        m_LosingPitcherName = GameObject.Find("LosingPitcherName").GetComponent<UILabel>();
        m_SavePitcherName = GameObject.Find("SavePitcherName").GetComponent<UILabel>();
    }

	public void ShowUI(bool show)
	{
		m_Group.SetActive(show);
	}

	public void SetTeamName(string home, string away)
	{
		m_TeamName.m_Home.text = home;
		m_TeamName.m_Away.text = away;
	}
	
	public void SetRun(int home, int away)
	{
		m_Run.m_Home.text = ""+home;
		m_Run.m_Away.text = ""+away;
	}
	public void SetHit(int home, int away)
	{
		m_Hit.m_Home.text = ""+home;
		m_Hit.m_Away.text = ""+away;
	}
	public void SetBall(int home, int away)
	{
		m_Ball.m_Home.text = ""+home;
		m_Ball.m_Away.text = ""+away;
	}
	
	public void AddInningScore(int inning , string home, string away)
	{	
		// Each call adds a new cell; nothing removes earlier ones except ClearLIst.
		GameObject cell = (GameObject)GameObject.Instantiate(Resources.Load("UI/MLB/InningScoreItem"));
		// The inning number is appended to the clone's name, e.g. inning 3 gives
		// InningScoreItem(Clone)3.
		cell.name = cell.name + inning;
		cell.transform.parent = m_ScrollGrid.transform;
		// Assigning parent keeps the world scale, which would change the local scale, so the scale
		// is reset to one under the grid.
		cell.transform.localScale = Vector3.one;
		
		// socre
		cell.transform.FindChild("Title").GetComponent<UILabel>().text = "" + inning;
		cell.transform.FindChild("Home").GetComponent<UILabel>().text = home;
		cell.transform.FindChild("Away").GetComponent<UILabel>().text = away;
	}
	
	public void ClearLIst()
	{
		for(int i = 0 ; i < m_ScrollGrid.transform.childCount; i++)
		{
			// Destroy is deferred to the end of the frame, so childCount stays steady while
			// looping. DetachChildren then empties the grid at once, so a Reposition or new cells
			// in the same frame do not count the dying ones.
			GameObject.Destroy(m_ScrollGrid.transform.GetChild(i).gameObject);
		}
		
		m_ScrollGrid.transform.DetachChildren();
	}
	
	public void RepositionList()
	{
		// postion 변경
		m_ScrollGrid.GetComponent<UIGrid>().Reposition();
		
		if(!bInningGridFirst)
		{
			bInningGridFirst = true;
		}
		
		// panelScroll 늘어나면 가변 처리 
		if(m_ScrollGrid.transform.childCount >9)
		{
			int num = m_ScrollGrid.transform.childCount - 9;
			float sizeX = num *m_ScrollGrid.GetComponent<UIGrid>().cellWidth;
			
			Vector3 v = m_ScrollPanelOriPos;
			v.x -= sizeX;
			m_ScrollPanel.transform.localPosition = v; 
			
			Vector4 range = m_ScrollPanel.GetComponent<UIPanel>().clipRange;
			range.x = sizeX;
			m_ScrollPanel.GetComponent<UIPanel>().clipRange = range;
		}
		
	}
    
    public void SetWinningPitcher(AISimulationPlayer player)
    {
        // A null pitcher clears the label rather than leaving an earlier name in place.
        if (player == null)
        {
            m_WinningPitcherName.text = string.Empty;
            return;
        }

        int nWin = 0;
        int nLose = 0;

        // In the postseason the record is the month's record plus today's; otherwise it is the
        // total plus today's. E.g. 10 total wins, 1 today, 3 total losses and 1 today give "Name
        // [11-4]".
        if(LeagueManager.LeagueInfo.IsLeaguePostseason())
        {
            nWin = player.GetPlayerCardInfo().GetMonthRecordValue(PLAYERCARD_RECORD.WIN) + player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.WIN);
            nLose = player.GetPlayerCardInfo().GetMonthRecordValue(PLAYERCARD_RECORD.LOSE) + player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.LOSE);
        }

        else
        {
            nWin = player.GetPlayerCardInfo().GetTotalRecordValue(PLAYERCARD_RECORD.WIN) + player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.WIN);
            nLose = player.GetPlayerCardInfo().GetTotalRecordValue(PLAYERCARD_RECORD.LOSE) + player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.LOSE);
        }

        string strName = string.Format("{0} [{1}-{2}]", player.GetPlayerCardBaseInfo().GetName(), nWin, nLose);

        m_WinningPitcherName.text = strName;
    }

    public void SetLosingPitcher(AISimulationPlayer player)
    {
        // Same null handling and record sources as the winning pitcher.
        if (player == null)
        {
            m_LosingPitcherName.text = string.Empty;
            return;
        }

        int nWin = 0;
        int nLose = 0;

        if (LeagueManager.LeagueInfo.IsLeaguePostseason())
        {
            nWin = player.GetPlayerCardInfo().GetMonthRecordValue(PLAYERCARD_RECORD.WIN) + player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.WIN);
            nLose = player.GetPlayerCardInfo().GetMonthRecordValue(PLAYERCARD_RECORD.LOSE) + player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.LOSE);
        }

        else
        {
            nWin = player.GetPlayerCardInfo().GetTotalRecordValue(PLAYERCARD_RECORD.WIN) + player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.WIN);
            nLose = player.GetPlayerCardInfo().GetTotalRecordValue(PLAYERCARD_RECORD.LOSE) + player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.LOSE);
        }

        string strName = string.Format("{0} [{1}-{2}]", player.GetPlayerCardBaseInfo().GetName(), nWin, nLose);

        m_LosingPitcherName.text = strName;        
    }

    /// <summary>
    /// Uses the same record sources as the win-loss labels, but shows only the save count, as "Name
    /// [n]".
    /// </summary>
    public void SetSavePitcher(AISimulationPlayer player)
    {
        if(player == null)
        {
            m_SavePitcherName.text = string.Empty;
            return;
        }
            
        int nSave = 0;

        if (LeagueManager.LeagueInfo.IsLeaguePostseason())
        {
            nSave = player.GetPlayerCardInfo().GetMonthRecordValue(PLAYERCARD_RECORD.SAVE) + player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.SAVE);
        }

        else
        {
            nSave = player.GetPlayerCardInfo().GetTotalRecordValue(PLAYERCARD_RECORD.SAVE) + player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.SAVE);
        }

        string strName = string.Format("{0} [{1}]", player.GetPlayerCardBaseInfo().GetName(), nSave);

        m_SavePitcherName.text = strName;
    }
}
