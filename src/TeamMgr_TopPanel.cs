/*
 * Drives a pair of pitcher and batter toggles, plus a designated hitter choice that appears under
 * the batter toggle. Init must run first: it stores the caller's callbacks and routes each button
 * to a handler that calls them. SetType then picks the panel mode. In TYPE1 and TYPE3, choosing
 * batter opens the DH pair preset from the team's league, and choosing pitcher hides it. Label
 * colors are swapped by hand in each handler, white for the chosen button and gray for the other.
 */
using UnityEngine;

public class TeamMgr_TopPanel : MonoBehaviour
{
	private void Start()
	{
	}

	/// <summary>
	/// Labels start with pitcher and DH white and batter and DH-out gray; button texts come from
	/// the common string table.
	/// </summary>
	public void Init(ClickDelegate batter, ClickDelegate pitcher, ClickDelegate dh, ClickDelegate dhout)
	{
		this.BatterDelegate = batter;
		this.PitcherDelegate = pitcher;
		this.DHDelegate = dh;
		this.DHOutDelegate = dhout;
		this.m_BatterBtn.GetComponent<UIButton>().ClickDelegate = new ClickDelegate(this.OnBatterBtn);
		this.m_PitcherBtn.GetComponent<UIButton>().ClickDelegate = new ClickDelegate(this.OnPitcherBtn);
		this.m_DH_Btn.GetComponent<UIButton>().ClickDelegate = new ClickDelegate(this.OnDHBtn);
		this.m_DHOut_Btn.GetComponent<UIButton>().ClickDelegate = new ClickDelegate(this.OnDHOutBtn);
		this.m_PitcherBtn.transform.Find("Label").GetComponent<UILabel>().color = Color.white;
		this.m_BatterBtn.transform.Find("Label").GetComponent<UILabel>().color = Color.gray;
		this.m_DH_Btn.transform.Find("Label").GetComponent<UILabel>().color = Color.white;
		this.m_DHOut_Btn.transform.Find("Label").GetComponent<UILabel>().color = Color.gray;
		this.m_BatterBtn.GetComponent<UIButton>().Text = BCommonStringTBL.GetStringG(1017002u);
		this.m_PitcherBtn.GetComponent<UIButton>().Text = BCommonStringTBL.GetStringG(1017001u);
		this.m_DH_Btn.GetComponent<UIButton>().Text = BCommonStringTBL.GetStringG(7000161u);
		this.m_DHOut_Btn.GetComponent<UIButton>().Text = BCommonStringTBL.GetStringG(7000162u);
	}

	/// <summary>
	/// TYPE1, TYPE2 and TYPE3 all start with the pitcher toggle on and the DH pair hidden;
	/// TYPE_NONE hides the whole panel. The toggles are refreshed before their values are set.
	/// </summary>
	public void SetType(TOP_PANEL eType)
	{
		this.m_Top.SetActive(true);
		this.m_PitcherBtn.Refresh();
		this.m_BatterBtn.Refresh();
		this.m_Type = eType;
		switch (eType)
		{
		case TOP_PANEL.TYPE1:
			this.m_PitcherBtn.value = true;
			this.SetDHGroup(false);
			break;
		case TOP_PANEL.TYPE2:
			this.m_PitcherBtn.value = true;
			this.SetDHGroup(false);
			break;
		case TOP_PANEL.TYPE3:
			this.m_PitcherBtn.value = true;
			this.SetDHGroup(false);
			break;
		case TOP_PANEL.TYPE_NONE:
			this.m_Top.SetActive(false);
			break;
		}
	}

	public void SetDHGroup(bool bShow)
	{
		this.m_DH_Btn.gameObject.SetActive(bShow);
		this.m_DHOut_Btn.gameObject.SetActive(bShow);
		if (bShow)
		{
			this.m_DH_Btn.value = true;
			this.m_DHOut_Btn.transform.Find("Label").GetComponent<UILabel>().color = Color.gray;
			this.m_DH_Btn.transform.Find("Label").GetComponent<UILabel>().color = Color.white;
		}
	}

	/// <summary>
	/// The batter callback runs first, and the DH pair is then set up in TYPE1 and TYPE3 only. If
	/// the team id is not in TeamIDTBL, the error is logged and the DH pair stays as it was.
	/// </summary>
	public void OnBatterBtn()
	{
		if (this.BatterDelegate != null)
		{
			this.BatterDelegate();
		}
		if (this.m_Type == TOP_PANEL.TYPE1 || this.m_Type == TOP_PANEL.TYPE3)
		{
			TeamID teamID = null;
			TeamIDTBL teamIDTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
			if (!teamIDTBL.FindFromTBL(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, out teamID))
			{
				Debug.LogError("TeamIDTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
				return;
			}
			this.SetDHGroup(true);
			this.m_DH_Btn.Refresh();
			this.m_DHOut_Btn.Refresh();
			TEAM_LEAGUE league = TEAM_LEAGUE.MAX;
			// During the tutorial the league is forced to AL. An NL team starts on DH-out and any
			// other league on DH; calling the handler also fires its callback.
			if (Singlton<TutoManager>.I.GetActive())
			{
				league = TEAM_LEAGUE.AL;
			}
			else
			{
				league = (TEAM_LEAGUE)teamID.m_League;
			}
			if (league == TEAM_LEAGUE.NL)
			{
				this.m_DHOut_Btn.value = true;
				this.OnDHOutBtn();
			}
			else
			{
				this.m_DH_Btn.value = true;
				this.OnDHBtn();
			}
		}
	}

	/// <summary>
	/// Hides the DH pair before the pitcher callback runs, so the callback already sees it hidden.
	/// </summary>
	public void OnPitcherBtn()
	{
		if (this.m_Type == TOP_PANEL.TYPE1 || this.m_Type == TOP_PANEL.TYPE3)
		{
			this.SetDHGroup(false);
		}
		if (this.PitcherDelegate != null)
		{
			this.PitcherDelegate();
		}
	}

	public void OnDHBtn()
	{
		if (this.DHDelegate != null)
		{
			this.DHDelegate();
		}
		this.m_DHOut_Btn.transform.Find("Label").GetComponent<UILabel>().color = Color.gray;
		this.m_DH_Btn.transform.Find("Label").GetComponent<UILabel>().color = Color.white;
	}

	/// <summary>
	/// Mission progress for the DH button is recorded only when a callback is set and no tutorial
	/// is active.
	/// </summary>
	public void OnDHOutBtn()
	{
		if (this.DHOutDelegate != null)
		{
			this.DHOutDelegate();
			if (!Singlton<TutoManager>.I.GetActive())
			{
				GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_CHECK_DHBUTTON, 1);
			}
		}
		this.m_DH_Btn.transform.Find("Label").GetComponent<UILabel>().color = Color.gray;
		this.m_DHOut_Btn.transform.Find("Label").GetComponent<UILabel>().color = Color.white;
	}

	public GameObject m_Top;

	public UIToggle m_PitcherBtn;

	public UIToggle m_BatterBtn;

	public UIToggle m_DH_Btn;

	public UIToggle m_DHOut_Btn;

	public ClickDelegate PitcherDelegate;

	public ClickDelegate BatterDelegate;

	public ClickDelegate DHDelegate;

	public ClickDelegate DHOutDelegate;

	private TOP_PANEL m_Type;
}
