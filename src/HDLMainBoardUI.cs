/*
 * Drives the in-game scoreboard: it looks up NGUI objects by name once, then writes counts, team
 * names, colours, scores and turn markers into them. Initialize must run first, because every
 * other method uses the fields it fills and calls LockDelegate without a null check. onExit,
 * ShowReady and ShowBatterSwing each switch the menu button, the tutorial pause, the lock callback
 * and the logo together. The lock callback gets true when the board is hidden and false when it is
 * ready. ShowLogo ends by hiding the logo whenever the menu button is active.
 */
using UnityEngine;

public class HDLMainBoardUI
{
	// <NGUI>
	private GameObject m_MainGroup;

	//공수도루시
	private UILabel m_OutCount;


	// 팀UI 
	private GameObject m_InningText;
	
	// A팀
	private GameObject m_ATeamText;
	/// <summary>
	/// The A fields serve the side chosen when Team equals INNING_TYPE.eIT_TOP; the B fields take
	/// every other Team value.
	/// </summary>
	private GameObject m_ATeamPoint;
	private GameObject m_ATeamActive;
	private GameObject m_ATeamPlayer;
	
	private UISprite m_ATeamColor;

	// B팀
	private GameObject m_BTeamText;
	private GameObject m_BTeamPoint;
	private GameObject m_BTeamActive;
	private GameObject m_BTeamPlayer;
	private UISprite m_BTeamColor;

	//투구수
	private UILabel m_PitchCount;

	//B,S,R박스
	private UILabel m_BallCount;
	private UILabel m_StrikeCount;

	private GameObject m_MenuButton;

	private UISprite	m_LogoSprite;
	
	/// <summary>
	/// Called with true when play input should be locked and with false when the board is ready; it
	/// must be non-null before any show or exit method runs.
	/// </summary>
	public boolDelegate LockDelegate;


	public HDLMainBoardUI()
	{

	}

	public void Initialize(boolDelegate del)
	{
		LockDelegate = del;
		// GameObject.Find only returns active objects, so UIMain and the named objects must be
		// active here; the group is deactivated only at the end of this method.
		m_MainGroup		=	GameObject.Find("UIMain");
		
		// These three are searched under UIMain's transform, while the other lookups search the
		// whole scene by name.
		m_BallCount		=	(UILabel)	m_MainGroup.transform.FindChild("Ball_text").GetComponent("UILabel");
		m_StrikeCount	=	(UILabel)	m_MainGroup.transform.FindChild("Strike_text").GetComponent("UILabel");
		m_OutCount		=	(UILabel)	m_MainGroup.transform.FindChild("OutCount").GetComponent("UILabel");
		
		m_InningText	=	GameObject.Find("InningText");
		
		m_ATeamText		=	GameObject.Find("ATeamText");
		m_ATeamPoint	=	GameObject.Find("APoint");
		m_ATeamActive	=	GameObject.Find("AActive");
		m_ATeamPlayer	=	GameObject.Find("AIconPlayer");
		m_ATeamColor	=	GameObject.Find("AteamColor").GetComponent<UISprite>();
		
		m_BTeamText		=	GameObject.Find("BTeamText");
		m_BTeamPoint	=	GameObject.Find("BPoint");
		m_BTeamActive	=	GameObject.Find("BActive");
		m_BTeamPlayer	=	GameObject.Find("BIconPlayer");
		m_BTeamColor	=	GameObject.Find("BteamColor").GetComponent<UISprite>();
		
		m_PitchCount	=	GameObject.Find("Pitchs_Count").GetComponent<UILabel>();
		// Starts the pitch label at zero until SetPitchCount is called.
		m_PitchCount.text = "0";
		
		m_MenuButton	=	GameObject.Find("UIMenuButton");
		// Assigning onClickEx replaces any handler the button already had, so OnMenu becomes its
		// only click callback.
		GameObject.Find("UIMenuButton").GetComponent<UIButton>().onClickEx = this.OnMenu;
		m_LogoSprite	=	GameObject.Find("LogoSprite").GetComponent<UISprite>();
		
		// Hiding comes last because later scene-wide Find calls could not reach objects under an
		// inactive group.
		m_MenuButton.gameObject.SetActive(false);
		m_MainGroup.SetActive(false);
	}

	public void InitData()
	{
		HDLSceneManager sceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
	}
	
	public void onExit()
	{
		m_MainGroup.SetActive (false);
		m_MenuButton.SetActive(false);
		// The tutorial pause is toggled only while the tutorial manager reports itself active.
		if(Singlton<TutoManager>.I.GetActive())
		{
			Singlton<TutoManager>.I.ActiveInGamePause(false);
		}
		LockDelegate(true);
		// The menu button is already hidden at this point, so ShowLogo(true) really shows the
		// logo.
		ShowLogo(true);
	}
	
	public void ShowReady()
	{
		m_MainGroup.SetActive (true);
		m_MenuButton.SetActive(true);
		if(Singlton<TutoManager>.I.GetActive())
		{
			Singlton<TutoManager>.I.ActiveInGamePause(true);
		}
		LockDelegate(false);
		// The menu button was just activated, so ShowLogo would hide the logo here even if it were
		// passed true.
		ShowLogo(false);
	}
	
	public void ShowBatterSwing()
	{
		m_MenuButton.SetActive(false);
		if(Singlton<TutoManager>.I.GetActive())
		{
			Singlton<TutoManager>.I.ActiveInGamePause(false);
		}
		LockDelegate(true);
		ShowLogo(true);
	}

	/// <summary>
	/// Exactly one player icon stays visible: true shows the B icon, false shows the A icon.
	/// </summary>
	public void SetPlayerIcon(bool isHomeTeam)
	{
		if(isHomeTeam)
		{
			m_ATeamPlayer.SetActive(false);
			m_BTeamPlayer.SetActive(true);
		}
		else
		{
			m_ATeamPlayer.SetActive(true);
			m_BTeamPlayer.SetActive(false);
		}
	}

	public void SetStrikeCount(int Count)
	{
		// No range check is made, so any integer is shown as typed, such as 4 showing "4".
		m_StrikeCount.text = Count.ToString();
	}
	
	public void SetOutCount(int Count)
	{
		// Only 0, 1 and 2 have their own text. Any other value, for example 3 or -1, shows "0 OUT"
		// and logs an error.
		switch ( Count )
		{
		case 0:
			m_OutCount.text = "0 OUT";		break;
		case 1:
			m_OutCount.text = "1 OUT";		break;
		case 2:
			m_OutCount.text = "2 OUT";		break;
		default:
			m_OutCount.text = "0 OUT";
			Debug.LogError("m_OutCount RROR");
			break;
		}
	}

	public void SetBallCount(int Count)
	{
		m_BallCount.text = Count.ToString();
	}

	/// <summary>
	/// The label shows nInning as a plain number, so 7 becomes "7".
	/// </summary>
	public void SetInningText(int nInning, int start)
	{
		string tempText = null;
		BCommonStringTBL pStr = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		tempText = nInning.ToString();
		m_InningText.GetComponent<UILabel>().text = tempText;
	}
	
	public void SetTeamText(int Team, string TeamName)
	{
		GameObject game = null;
		// The enum is compared as an int, so any value other than eIT_TOP, including an
		// out-of-range one, updates the B team.
		if (Team == (int)INNING_TYPE.eIT_TOP)
			game = m_ATeamText;
		else
			game = m_BTeamText;
		game.GetComponent<UILabel>().text = TeamName;
	}

	public void SetTeamColor(int Team,Color _team)
	{
		if (Team == (int)INNING_TYPE.eIT_TOP)
			m_ATeamColor.color = _team;
		else
			m_BTeamColor.color = _team;
	}

	public void SetTeamPoint(int Team, int point)
	{
		GameObject game = null;
		if (Team == (int)INNING_TYPE.eIT_TOP)
			game = m_ATeamPoint;
		else
			game = m_BTeamPoint;
		
		game.GetComponent<UILabel>().text = point.ToString();
	}
	
	/// <summary>
	/// Leaves exactly one side's active marker visible.
	/// </summary>
	public void SetTeamActive(int Team)
	{
		if (Team == (int)INNING_TYPE.eIT_TOP)
		{
			m_ATeamActive.SetActive( true );
			m_BTeamActive.SetActive( false );
		}
		else
		{
			m_ATeamActive.SetActive( false );
			m_BTeamActive.SetActive( true );
		}
	}
	
	public void SetPitchCount ( int count )
	{
		m_PitchCount.text = count.ToString();
	}

	/// <summary>
	/// Click handler wired in Initialize: it asks the scene manager's main UI for the MAIN popup
	/// and plays the time sound.
	/// </summary>
	private void OnMenu (GameObject go)
	{
		HDLSceneManager sceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
		sceneMgr.m_MainUI.ShowPopUp(HDL_POPUP.MAIN);
		CommonSoundManager.PlaySound (E_COMMON_SOUND_EFFECT.e_CSE_TIME);
	}
	
	/// <summary>
	/// First matches the logo to _show, then hides it if the menu button is active. For example,
	/// ShowLogo(true) while the menu is shown turns the logo on and then off again.
	/// </summary>
	public void ShowLogo(bool _show)
	{
		if(m_LogoSprite.gameObject.activeSelf != _show)
		{
			m_LogoSprite.gameObject.SetActive(_show);
		}
		if(m_MenuButton.gameObject.activeSelf)
		{
			m_LogoSprite.gameObject.SetActive(false);
		}
	}

}
