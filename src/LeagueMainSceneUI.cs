/*
 * Switches the league main screen between a play-day view and a break-day view, and passes ticket,
 * team-management and refresh calls from LeagueMainSceneManager to the play-day group. Init,
 * called by the manager, creates the team point group once, sets which test and simulation buttons
 * show, sets the VS label, and picks PLAYDAY or BREAKDAY from whether the player's team plays this
 * round. Button handlers push other scenes, or for simulation check the simulation item stock and
 * call back into the manager through GlobalData.GetGameManager().
 */
using UnityEngine;

public class LeagueMainSceneUI : MonoBehaviour 
{
	private GameObject m_HomeBtn;
	/// <summary>
	/// Found by name in every Init call.
	/// </summary>
	private LeagueMain_BreakDayGroup m_BreakDayGroup;

	public LeagueMain_PlayDayGroup m_PlayDayGroup;

	/// <summary>
	/// Created on first use by SetMonthMVPInfo and reused afterwards.
	/// </summary>
	private LeagueMVPPlayerPopupUI m_MVPPopup;

	public UILabel VsLabel;

	private GameObject m_TeamPointGroup;
	/// <summary>
	/// Last state set by SetState; OnBackBtn reads it to decide whether the play-day group sees the
	/// back press first.
	/// </summary>
	private LEAGUEMAIN_STATE eState;
	
	private void Awake()
	{

	}

	public void Init()
	{
		// Creating the group only once lets Init run again without duplicating it; it is parented
		// under Anchor with scale reset to one when Anchor exists.
		if(m_TeamPointGroup == null)
		{
			m_TeamPointGroup = Instantiate (Resources.Load ("UI/MLB/GlobalUI/TeamPointGroup")) as GameObject;
		
			GameObject goAnchor = GameObject.Find ("Anchor");
			if (goAnchor != null) 
			{
				m_TeamPointGroup.transform.parent = goAnchor.transform;
				m_TeamPointGroup.transform.localScale = Vector3.one;
			}
		}
		m_BreakDayGroup = GameObject.Find("BreakDayGroup").GetComponent<LeagueMain_BreakDayGroup>();
		
		AttachUI();
		
		// While a match is in progress, the stored in-game data is read back as well.
		if (LeagueManager.LeagueInfo.IsLeagueMatchPlaying())
		{
			VsLabel.text = BCommonStringTBL.GetStringG(220486);
			GlobalData.GetLevelManager().m_GameDataStorage.m_OnLeagueGameDataDB.ReadData();
		}
		else
			VsLabel.text = BCommonStringTBL.GetStringG(220864);

		if(LeagueManager.LeagueInfo.IsLeaguePostseason())
		{
			POST_SEASON_MATCH _eMatch = LeagueUtility.ConvertPostseasonMatch (LeagueManager.LeagueInfo.GetLeagueState (), LeagueManager.LeagueInfo.GetLeagueDivision ());

			TeamRoundInfo[] seriesMatchArray;
			seriesMatchArray = LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeriesMatchList(_eMatch);
			
			// In the postseason, if the series has fewer matches than the play round, Init returns
			// without changing the state.
			if(seriesMatchArray.Length < LeagueManager.LeagueInfo.GetLeaguePlayRound())
				return;
		}
		
		if(LeagueManager.LeagueInfo.IsMyTeamMatchRound())
		{
			{
				SetState(LEAGUEMAIN_STATE.PLAYDAY);
			}
		}
		else	
		{
			{
	        	SetState(LEAGUEMAIN_STATE.BREAKDAY);
			}
		}
	}
	
	public void SetTeammanagemnetData()
	{
		GameUI.ActiveLoadingUI (false, string.Empty);
		m_PlayDayGroup.SetTeammanagemnetData();
	}
	
	public void UpdateTicketTime(int min, int sec)
	{
		m_PlayDayGroup.UpdateTicketTime(min, sec);
	}
	
	public void UpdateTicketCount()
	{
		m_PlayDayGroup.UpdateTicketCount();
	}
	
	void AttachUI()
	{
		// Non-cheat builds hide the test button; cheat builds in the postseason hide the month,
		// season and pass buttons instead. GameObject.Find only finds active objects.
		if(HiveManager.IsCheetVersion() == false)	GameObject.Find("TestButton").SetActive(false);		
		else if(LeagueManager.LeagueInfo.IsLeaguePostseason())
		{
			GameObject.Find("MonthSimulButton").SetActive(false);
			GameObject.Find("SeasonSimulButton").SetActive(false);
			GameObject.Find("passlButton").SetActive(false);
		}

		m_HomeBtn	= GameObject.Find("HomeBtn");

		m_TeamPointGroup.SetActive (true);
		m_TeamPointGroup.GetComponent<TeamPointGroup>().SettingType (TEAMPOINTTYPE.LEAGUESTART);
	}
	
	public void OnBackBtn()
	{
		
		// In play-day state the play-day group can consume the back press; otherwise the single
		// play menu opens.
		if (eState == LEAGUEMAIN_STATE.PLAYDAY)
			if (m_PlayDayGroup.OnBackBtn ())
				return;
		
		GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, true);
	}
	
	public void OnVSButton()
	{
		// A match already in play either opens the result scene, if the AI simulation says it
		// ended, or reloads the match scene; otherwise the play-day group moves to READY.
		if(LeagueManager.LeagueInfo.GetMatchInfo().GetLeagueMatchState() == LEAGUE_MATCH_STATE.eLMS_PLAY)
		{
			AISimulationManager _ai =GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;

			if (_ai.IsGameEndCheck())
			{
				GlobalData.GetLevelManager().PushScene(GameScene.LeagueMatchResultScene);
			}
			else
			{
				GlobalData.GetLevelManager().SetLoadSceneName("HitDefenceLocalScene");
				GlobalData.GetLevelManager().PushScene(GameScene.LoadingScene);
			}
		}
		else
		{
			Utility.ChangeHomeBtn (m_HomeBtn, false);


			m_PlayDayGroup.SetState( LEAGUEMAIN_TYPE.READY);
			
		}
	}	
	
	/// <summary>
	/// Refuses while a match is playing, offers the shop when no simulation item is owned, and
	/// otherwise starts single-day simulation with the owned item's UID.
	/// </summary>
	public void OnGameSimulButtonEx()
	{
		if(LeagueManager.LeagueInfo.IsLeagueMatchPlaying())
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7001560), false));
			return ;
		}		
		uint simulationItemUID = 0;
		int nCount = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_MATCH_SIMULATION, out simulationItemUID);
		if( nCount <= 0 )
		{
			BItemTBL _tbl = (BItemTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL);
			uint nShopSimulationItemUID = _tbl.GetItemUIDbyEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_MATCH_SIMULATION);
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1019211), false, 
				new UIEventListener.VoidDelegate(OnUseItem_BuyButton), null, null, null, null));
			return ;
		}
		Singlton<LeagueManager>.I.PLAYMODE = LEAGUE_PLAYMODE.SIMUL_DAY;
		((LeagueMainSceneManager)GlobalData.GetGameManager()).UpdateSimul((int)simulationItemUID);
	}
	
	private void OnUseItem_BuyButton( GameObject go )
	{
		GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.ITEM;
		GlobalData.GetLevelManager().PushScene( GameScene.ShopScene );
	}

	public void BreakDayResult()
	{
		m_BreakDayGroup.BreakDayResult();	
	}
	
	/// <summary>
	/// PLAYDAY plays the season sound, shows the play group and team points and destroys any
	/// leftover LeagueSettingLoad clone; BREAKDAY shows the break group and hides team points.
	/// </summary>
	public void SetState( LEAGUEMAIN_STATE _eState)
	{
		eState = _eState;
		
		if(eState == LEAGUEMAIN_STATE.PLAYDAY)
		{
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SEASON_START);
			m_BreakDayGroup.OnExit();

			m_PlayDayGroup.OnEnter();
			m_TeamPointGroup.SetActive(true);

			GameObject loadUi = GameObject.Find("LeagueSettingLoad(Clone)");
			if(loadUi != null)
			{
				GameObject.Destroy(loadUi);
			}
		}
		else if(eState == LEAGUEMAIN_STATE.BREAKDAY)
		{
			m_BreakDayGroup.OnEnter();
			m_PlayDayGroup.OnExit();
			m_TeamPointGroup.SetActive(false);
		}
	}
	
	public void OnSchedule()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
		GlobalData.GetLevelManager().PushScene(GameScene.LeagueScheduleScene);
	}
	
	public void OnRecord()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
		GlobalData.GetLevelManager().PushScene(GameScene.LeagueRankScene);
	}
	
	/// <summary>
	/// A new popup is hidden straight after creation, then given the player.
	/// </summary>
	public void SetMonthMVPInfo(MonthlyMvpPlayer card)
	{
		if(m_MVPPopup == null)
		{
			m_MVPPopup = ICreate.Create<LeagueMVPPlayerPopupUI>("Anchor", "UI/MLB/MVPPlayerPopup");
			m_MVPPopup.OnExit();
		}
		
		m_MVPPopup.SetMonthPlayer(card);
	}
	
	public void OnClick_WeekRecord()
	{
		CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_CLICK );
		GlobalData.GetLevelManager().PushScene( GameScene.LeagueWeekRecordRank );
	}
	
	public void Refrash()
	{
		m_PlayDayGroup.Refrash();
	}
	
	public LeagueMain_PlayDayGroup GetPlayDayGroup()
	{
		return m_PlayDayGroup;
	}
}
