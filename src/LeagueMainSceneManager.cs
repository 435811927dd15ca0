/*
 * Runs the league main scene: Awake registers this object as the game manager and network
 * interface, tells the server which scene is open, asks for a ticket refill, and then either
 * requests league info (first visit) or runs Init to build the UI and resume any simulation play
 * mode. Simulation goes through UpdateSimul, which asks the server to start a match on rounds the
 * player's team plays and otherwise skips the day with GoBreakDaySkip. The public callbacks
 * ReceiveLeagueRestResult and OnResponseGameEnd call UpdateSimul again, so the loop keeps going
 * until CheckNextDay sets PLAYMODE back to NONE. Update counts down the ticket refill timer that
 * OnReceiveTicketRefill starts. Item use is sent by REQ_USEITEM, and OnReceiveServerMessage
 * applies the reply.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LeagueMainSceneManager : MonoBehaviourExtend, INetwork
{
	public LeagueMainSceneUI m_SceneUI; 
	/// <summary>
	/// Filled by Initialize from the scene object named LevelManager.
	/// </summary>
	private s_LevelManager LEVEL_MANAGER;
	/// <summary>
	/// Replaced in Initialize by the NetManager scene object's component whenever that object is
	/// found.
	/// </summary>
	public s_NetManager NETMANAGER;

	public TeamRoundInfo	m_NextMatchInfo;

	/// <summary>
	/// Reference point for the refill countdown, reset each time a refill time arrives.
	/// </summary>
	private System.DateTime m_TicketStartTime;
	/// <summary>
	/// Seconds until the next refill, measured from m_TicketStartTime; -1 means none received yet
	/// and 0 means the countdown ended, so Update does nothing in either case.
	/// </summary>
	private int m_nNextTicketRefillTime = -1;
	
	private void Awake()
	{
		// Popups are closed before Initialize so that none left over from the previous scene stays
		// open.
		SceneChangeSetting();
		GameLoadingUI.CreateGameLoadingUI (GameScene.None);
		// Any exception during setup resets the league and shows an error popup, and Awake returns
		// before the ticket start time is set.
		try {
			Initialize ();
			GameUI.ReAdjustLeagueSettingLoadUI ();
		}catch(Exception) {
			Singlton<LeagueManager>.I.ReagueReset(this.NETMANAGER);
			GamePopupUI.GameErrorPopup();		
			return;
		}
		m_TicketStartTime = System.DateTime.Now;
	}

	private void Update()
	{
		// Runs only while a positive refill time is pending.
		if( m_nNextTicketRefillTime > 0)
		{
			System.TimeSpan tspan = System.DateTime.Now - m_TicketStartTime;

			if( tspan.TotalSeconds >= (double)m_nNextTicketRefillTime )
			{
				// Zeroing the time stops the countdown, so the refill is requested once until
				// OnReceiveTicketRefill supplies a new time.
				m_nNextTicketRefillTime = 0;
				m_SceneUI.UpdateTicketTime(0 , 0);
				Singlton<LeagueManager>.I.m_NetMessage.R_TICKET_REFILL();
			}
			else
			{
				// Example: with 125 seconds to refill and 30 elapsed, remainSec is 95, shown as 1
				// minute 35 seconds.
				int remainSec 	= m_nNextTicketRefillTime - (int)tspan.TotalSeconds;
				int nMin		= remainSec / 60;
				int nSec		= remainSec % 60;
				
				m_SceneUI.UpdateTicketTime(nMin , nSec);			
			}
		}
	}
	
	private void Start()
	{
		// Cached player data and stacked bundles are released first, so UnloadUnusedAssets and
		// GC.Collect can reclaim what they held.
		GlobalData.GetPlayerCacheManager().ClearAll();
		Singlton<AssetBundleManager>.I.UnLoad_Stacked_Bundle();

		Resources.UnloadUnusedAssets();
		GC.Collect();
	}

	private void _REQ_LEAGUE_CANCEL()
	{
		// The loading UI stays up until the reply is handled; the cancel request has no payload.
		GameUI.ActiveLoadingUI( true, string.Empty );

		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_LEAGUE_END_CANCEL );
		NETMANAGER.Write.SerializeEnd();
	}	
	
	/// <summary>
	/// The GameObject parameter is ignored; the signature fits a UI button callback.
	/// </summary>
	private void LeagueDataErrorOK(GameObject go)
	{
		this._REQ_LEAGUE_CANCEL();
	}

	public override void Destroy ()
	{
		// Clears the global manager reference that Initialize set.
		GlobalData.SetGameManager(null);	
	}

	/// <summary>
	/// Needs scene objects named LevelManager and MainPanel; without either, the later dereferences
	/// throw and Awake's catch resets the league.
	/// </summary>
	private void Initialize()
	{
		GlobalData.g_eGameMode = (int)GAMEMODE.GAMEMODE_LEAGUE;

		GameObject oLevelMgrObj = GameObject.Find( "LevelManager" );
		if( oLevelMgrObj )
		{
			LEVEL_MANAGER = oLevelMgrObj.GetComponent<s_LevelManager>();
			LEVEL_MANAGER.SetCurrentScene(GameScene.LeagueMainScene);
		}

		GameObject oNETMGRObj = GameObject.Find( "NetManager" );
		if( oNETMGRObj) 
		{
			NETMANAGER = oNETMGRObj.GetComponent<s_NetManager>();
			NETMANAGER.SetInterface( this );
		}

		GlobalData.SetLevelManager( LEVEL_MANAGER );
		GlobalData.SetGameManager( this );

		// Sent only after NETMANAGER is assigned, because it writes through it.
		_NOTIFY_GAME_SCENE();

		m_SceneUI = GameObject.Find("MainPanel").GetComponent<LeagueMainSceneUI>();
		GlobalUIManager.Instance.SceneChangeSetting();

		GlobalData.BGM_NextTrackPlay();

		Singlton<LeagueManager>.I.m_NetMessage.R_TICKET_REFILL();
		
		// On the first league entry Init is not called here; league info is requested instead and
		// the flag is cleared. Later entries run Init directly.
		if (LEVEL_MANAGER.m_bFirstLeague)
		{
			Singlton<LeagueManager>.I.m_NetMessage.R_LEAGUE_INFO ();
			LEVEL_MANAGER.m_bFirstLeague = false;
		}
		else
			Init ();
	}
	
	/// <summary>
	/// Handles a finished postseason series, sets the simulation type, resumes or clears the play
	/// mode, initialises the scene UI, and finally checks for a match reset.
	/// </summary>
	public void Init()
	{


		if (LeagueManager.LeagueInfo.IsLeaguePostseason ())
		{
			POST_SEASON_MATCH _eMatch = LeagueUtility.ConvertPostseasonMatch (LeagueManager.LeagueInfo.GetLeagueState (), LeagueManager.LeagueInfo.GetLeagueDivision ());
			PostseasonScheduleInfo _info = LeagueManager.LeagueInfo.GetPostseasonSchedule ().GetSeries (_eMatch);

			// A nonzero winner UID means the current series is already decided, so the league
			// advances from round total minus one.
			if(_info.m_WinnerTeamUID != 0)
			{
				Debug.LogError("포스트시즌에러");

				LEAGUE_STATE _postState = Singlton<LeagueManager>.I.UpdateNextRound (Convert.ToByte(LeagueManager.LeagueInfo.GetLeagueTotalRound() - 1));
				// NONE from UpdateNextRound means no further postseason round, so the postseason
				// end is requested; any other state records the team data for that state and asks
				// for the player result.
				if (_postState == LEAGUE_STATE.eLS_NONE)
				{
					Singlton<LeagueManager>.I.LeagueEndState = _postState;
					Singlton<LeagueManager>.I.m_NetMessage._REQ_LEAGUE_POSTSEASON_END ();
				}
				else if(_info.m_WinnerTeamUID != 0)
				{
					Singlton<LeagueHandsPlayDataManager>.I.SetTeamData(_postState);  
					Singlton<LeagueManager>.I.LeagueEndState = _postState;
					Singlton<LeagueManager>.I.m_NetMessage.REQ_LEAGUE_POSTSEASON_PLAYER_RESULT ();
				}
			}
		}
		
		// With no match in progress, the simulation type becomes ALL unless it is already AUTO.
		if(LeagueManager.LeagueInfo.IsLeagueMatchPlaying() == false && GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Type != eGAME_PLAY_TYPE.eGPT_AUTO)
			GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Type = eGAME_PLAY_TYPE.eGPT_ALL;

		//시즌버프
		SeasonBuffTBL.CalcSeasonBuffValue_G ();

		//UI SET
		SetNextMatchInfo();

		if (LeagueManager.LeagueInfo.IsLeagueMatchPlaying() == false )
		{
			// A play mode survives scene entry only when autoplay is on, and then simulation
			// resumes at once; otherwise the mode is cleared.
			if(Singlton<LeagueManager>.I.PLAYMODE != LEAGUE_PLAYMODE.NONE && LeagueManager.bAutoPlay)
			{
				UpdateSimul();
			}
			else
			{
				Singlton<LeagueManager>.I.PLAYMODE = LEAGUE_PLAYMODE.NONE;
			}

			// Cheat builds label the autoplay button with the current autoplay state.
			if( HiveManager.IsCheetVersion())
			{			
				GameObject AutoPlayButton = GameObject.Find("AutoPlayButton");

				if(LeagueManager.bAutoPlay)
				{
					AutoPlayButton.GetComponent<UIButton>().Text = "Auto";
				}
				else
				{
					AutoPlayButton.GetComponent<UIButton>().Text = "Simul";
				}
			}
		}
		
		GameLoadingUI.DestoryGameLoadingUI ();
		m_SceneUI.Init();

		// A match flagged for reset triggers the same league reset and error popup as a failed
		// Awake, after the UI has been built.
		if (LeagueManager.LeagueInfo.GetMatchInfo ().IsLeagueMatchReset ()) {
			Singlton<LeagueManager>.I.ReagueReset (this.NETMANAGER);
			GamePopupUI.GameErrorPopup ();
		}
		LeagueManager.LeagueInfo.GetLeagueRank().UpdateTeamRank();
		m_SceneUI.Refrash();
	}
	
	/// <summary>
	/// Resets the league and leaves for the single play menu; the GameObject parameter is not used.
	/// </summary>
	public void LeagueMatchReset(GameObject go)
	{
		Singlton<LeagueManager>.I.ReagueReset(NETMANAGER);
		GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene);
	}
	
	private void SetNextMatchInfo ()
	{
		Singlton<LeagueManager>.I.SetMyMatch ();
		GlobalUIManager.Instance.SetPageTitle( Utility.GetLeagueString(0) );
	}
	
	/// <summary>
	/// Finishes a round in which the player's team does not play: it computes the day result, shows
	/// a monthly MVP if one exists, and moves on to the All-Star scene, the home run derby intro,
	/// or a rest-result request to the server.
	/// </summary>
	public void GoBreakDaySkip()
	{
		byte byRound = LeagueManager.LeagueInfo.GetLeagueTotalRound();

		try
		{

			// Exceptions from the day calculation are swallowed, so the skip still moves on to the
			// schedule and scene checks.
			Singlton<LeagueManager>.I.CalcDayResult(byRound);
		}
		catch(Exception)
		{
		}
		DailyScheduleInfo daily = LeagueManager.LeagueInfo.GetPennantraceSchedule().GetDailySchedule(byRound);

		byte MVP = 0;
		// On the last round of a month the monthly MVP is computed, and the popup is shown only
		// when the league holds an MVP for that month.
		if(daily.IsMonthlyLastRound())
		{			
			MVP = Singlton<LeagueManager>.I.CalcMonthMVPEx();

			MonthlyMvpPlayer player = LeagueManager.LeagueInfo.GetLeagueMvp().GetMonthlyMvp(daily.m_Month);
			if (player != null)
				m_SceneUI.SetMonthMVPInfo(player);
		}
		
		if(LeagueManager.LeagueInfo.IsAllStarGame())
		{
			GlobalData.GetLevelManager().PushScene(GameScene.AllStarScene);
			GameUI.ActiveLoadingUI (false, string.Empty);
		}

		else if(LeagueManager.LeagueInfo.IsHRDerbyGame())
		{
			LEVEL_MANAGER.SetLoadSceneName("HRDerby_Intro");
			GlobalData.GetLevelManager().PushScene(GameScene.LoadingScene, true);
		}
		else
			Singlton<LeagueManager>.I.m_NetMessage.R_LEAGUE_REST_PLAYER_RESULT();
	}

	/// <summary>
	/// CheckNextDay may clear the play mode first, so the branch below sees the mode after this
	/// round's limit check.
	/// </summary>
	public void ReceiveLeagueRestResult()
	{
		byte byRound = LeagueManager.LeagueInfo.GetLeagueTotalRound();

		CheckNextDay();

		DailyScheduleInfo todayinfo 		= LeagueManager.LeagueInfo.GetPennantraceSchedule().GetDailySchedule(byRound);
		// The cast wraps, so with byRound 0 the previous-day lookup uses round 255.
		DailyScheduleInfo currentdayinfo	= LeagueManager.LeagueInfo.GetPennantraceSchedule().GetDailySchedule( (byte) (byRound - 1) );

		if(Singlton<LeagueManager>.I.PLAYMODE == LEAGUE_PLAYMODE.NONE)
		{

			// && binds tighter than ||, so this stops when the current round has a match for the
			// player's team, or when the previous round was the league's last.
			if(  todayinfo != null && todayinfo.m_MyMatch > 0 || currentdayinfo.IsLeagueLastRound() == true )
			{
				GameUI.ActiveLoadingUI (false, string.Empty);
				m_SceneUI.BreakDayResult();
				SetNextMatchInfo ();
				return;
			}
			else
			{
				// Otherwise another break day is skipped, which leads to another rest-result
				// request.
				GoBreakDaySkip();
			}
		}
		else
		{
			UpdateSimul();
		}

		// Match data and the schedule DB are saved only on paths that reach here, not after the
		// early return above.
		Singlton<LeagueManager>.I.SaveTodayMatchData ();
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueScheduleDataDB.WriteData ();
	}

	/// <summary>
	/// Returns true whenever a play mode is set, whichever branch runs, and false when the mode is
	/// NONE; itemuniqueID is passed to the game start request.
	/// </summary>
	public bool UpdateSimul( int itemuniqueID = 0 )
	{
		byte byRound = LeagueManager.LeagueInfo.GetLeagueTotalRound();
		if( Singlton<LeagueManager>.I.PLAYMODE != LEAGUE_PLAYMODE.NONE)
		{
			GameUI.ActiveLoadingUI(true, " Simul");
			// In the postseason every round starts a match; in the regular season only rounds
			// where the player's team plays do, and the others are skipped.
			if(LeagueManager.LeagueInfo.IsLeaguePostseason())
			{	
				Singlton<LeagueManager>.I.m_NetMessage.REQ_GAME_START (LEAGUE_MATCH_TYPE.eLMT_HANDPLAY3, itemuniqueID);
				return true;
			}
			else
			{			
				if( LeagueManager.LeagueInfo.GetPennantraceSchedule().IsMyTeamMatchRound(byRound) == true )
				{
					Singlton<LeagueManager>.I.m_NetMessage.REQ_GAME_START (LEAGUE_MATCH_TYPE.eLMT_HANDPLAY3, itemuniqueID);				
					return true;
				}
				GoBreakDaySkip();
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// plusround lets a caller check a later day; the sum is cast to byte and wraps past 255.
	/// </summary>
	void CheckNextDay(byte plusround = 0)
	{	
		byte byRound = LeagueManager.LeagueInfo.GetLeagueTotalRound();
		DailyScheduleInfo todayinfo = LeagueManager.LeagueInfo.GetPennantraceSchedule().GetDailySchedule((byte)(byRound +plusround));

		// SIMUL_FULL stops at the league's last round, SIMUL_MONTH at the league's or the month's
		// last round, and SIMUL_DAY stops after one step.
		if(Singlton<LeagueManager>.I.PLAYMODE == LEAGUE_PLAYMODE.SIMUL_FULL)
		{
				if(todayinfo.IsLeagueLastRound())
				{
				Singlton<LeagueManager>.I.PLAYMODE = LEAGUE_PLAYMODE.NONE;
				}
		}
		else if(Singlton<LeagueManager>.I.PLAYMODE == LEAGUE_PLAYMODE.SIMUL_MONTH)
		{
			if(todayinfo.IsLeagueLastRound())
			{
				Singlton<LeagueManager>.I.PLAYMODE = LEAGUE_PLAYMODE.NONE;
			}

			if(todayinfo.IsMonthlyLastRound())
			{
				Singlton<LeagueManager>.I.PLAYMODE = LEAGUE_PLAYMODE.NONE;
			}
		} else if( Singlton<LeagueManager>.I.PLAYMODE == LEAGUE_PLAYMODE.SIMUL_DAY)
		{
			Singlton<LeagueManager>.I.PLAYMODE = LEAGUE_PLAYMODE.NONE;
		}
	}
	
	private void _NOTIFY_GAME_SCENE()
	{
		// The payload is the scene ID as a single byte.
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_GAME_SCENE );
		NETMANAGER.Write.Serialize((byte) GameScene.LeagueMainScene);
		NETMANAGER.Write.SerializeEnd();	
	}

	/// <summary>
	/// Local play data is reset before either path: a running simulation (autoplay off) or a played
	/// match.
	/// </summary>
	public void OnStartGame()
	{
		Singlton<LeagueHandsPlayDataManager>.I.InitLocalData();

		if(Singlton<LeagueManager>.I.PLAYMODE != LEAGUE_PLAYMODE.NONE && LeagueManager.bAutoPlay == false)
		{
			byte byRound = LeagueManager.LeagueInfo.GetLeagueTotalRound();
			// Checks the next day, because the current round's game is about to be resolved.
			CheckNextDay(1);

			// The mode is read again because CheckNextDay may have just cleared it; if it is still
			// set, the result is computed locally and sent, and otherwise the AI type becomes AUTO
			// and the result scene opens.
			if(Singlton<LeagueManager>.I.m_PlayMode != LEAGUE_PLAYMODE.NONE)
			{
				Singlton<LeagueManager>.I.CalcDayResult(byRound);
				Singlton<LeagueManager>.I.m_NetMessage._REQ_LEAGUE_GAME_RESULT();
			}
			else
			{
				LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Type = eGAME_PLAY_TYPE.eGPT_AUTO;
				LEVEL_MANAGER.PushScene(GameScene.LeagueMatchResultScene);
			}		
		}
		else
		{
			// Random.Range with ints excludes the upper bound, so nRan is 0 to 9: alternate
			// uniforms 1 and 2 each have a 1 in 10 chance, and uniform 0 has 8 in 10.
			int nRan = UnityEngine.Random.Range(0, 10);

			if(nRan == 1)
			{
				GlobalData.nAltUniform = 1;
			}
			else if(nRan == 2)
			{
				GlobalData.nAltUniform = 2;
			}
			else
			{
				GlobalData.nAltUniform = 0;
			}

			Singlton<LeagueManager>.I.StartGame();

			// The match scene is loaded through the loading scene.
			LEVEL_MANAGER.SetLoadSceneName("HitDefenceLocalScene");
			LEVEL_MANAGER.PushScene(GameScene.LoadingScene);
		}			
	}
	
	public void OnReceiveServerMessage( PROTOCAL_TYPE pType )
	{
		// LeagueManager handles every message first; this scene reacts only to the player
		// management reply.
		LeagueManager.OnReceiveServerMessage(pType);

		switch(pType)
		{
		case PROTOCAL_TYPE.A_LEAGUE_GAME_PLAYER_MANAGEMENT:
			{
				// Layout is a result byte, then on success item UID, item count, effect category
				// and player count, followed by slot, card UID and value for each player, read in
				// this order.
				byte byRTN = NETMANAGER.Read.ReadByte();
				if(byRTN == (byte)A3TO9_RESULT.SUCCESS)
				{
					int nItemUID = NETMANAGER.Read.ReadInt32();
					byte ItemCount = NETMANAGER.Read.ReadByte();
					byte EffectCategory = NETMANAGER.Read.ReadByte();
					byte PlayerCount = NETMANAGER.Read.ReadByte();

					bool bDelete = false;
					// Item stock drops by the count the server reports, before any player is
					// updated.
					GlobalData.GetLevelManager().m_MyItemManager.DecreaseItemData((uint)nItemUID, ItemCount, out bDelete);

					for(int i = 0; i < PlayerCount; i++)
					{
						byte bySlotType 	= NETMANAGER.Read.ReadByte();
						int nPlayerCardUID 	= NETMANAGER.Read.ReadInt32();
						byte byValue 		= NETMANAGER.Read.ReadByte();

						int nIndex = -1;
						LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)bySlotType, (uint)nPlayerCardUID, out nIndex);

						// Only condition-up and fill-health categories change cards and progress
						// missions; other categories are still read but apply nothing.
						switch((ItemInfo.E_EFFECT_CATEGORY)EffectCategory)
						{
						case ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP:
							{
								LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateCondition((PLAYERCARD_SLOT_TYPE)bySlotType, nIndex, byValue);
								GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_USED_CONDITION, 1);
							}break;
							
						case ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH:
							{
								LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateStamina((PLAYERCARD_SLOT_TYPE)bySlotType, nIndex, byValue);
								GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_USED_STAMINA, 1);
							}break;
						}
					}
				}
				else if(byRTN == (byte)A3TO9_RESULT.ERROR_LEAGUE_GAME_PLAYER_MANAGEMENT_NOT_ENOUGH_COUNT)
				{
					
				}
				else if(byRTN == (byte)A3TO9_RESULT.ERROR_LEAGUE_GAME_PLAYER_MANAGEMENT_INVALID_ITEM_UID)
				{
					
				}
				else if(byRTN == (byte)A3TO9_RESULT.ERROR_LEAGUE_GAME_PLAYER_MANAGEMENT_INVALID_ITEM_AMOUNT)
				{
					
				}			
				else if(byRTN == (byte)A3TO9_RESULT.ERROR_LEAGUE_GAME_PLAYER_MANAGEMENT_INVALID_PLAYER_INFO)
				{
					
				}
				
				else
				{
					Debug.LogError("Network : A_TEAMITEM_USECARD Error : " + byRTN);
				}

				// Runs for every result code and hides the loading UI that REQ_USEITEM turned on.
				m_SceneUI.SetTeammanagemnetData();
			}
			break;
		}
	}

	private void OnGUI()
	{
		Utility.OnGUI();
	}

	/// <summary>
	/// Finds the last daily entry of the last enumerated month, then walks back from its round
	/// minus one, counting rounds where the player's team plays until the count reaches nRound (162
	/// - 89 = 73). It then sends the league level, state, points, 89 and the found round to the
	/// server and applies the same values locally.
	/// </summary>
	public void OnTestCheatBtn()
	{
		MonthlyScheduleInfo monthSchedule = null;
		foreach(KeyValuePair<byte, MonthlyScheduleInfo> pair in LeagueManager.LeagueInfo.GetPennantraceSchedule().GetScheduleList())
		{
			monthSchedule	= pair.Value;
		}

		DailyScheduleInfo dailySchedule = null;
		
		foreach(KeyValuePair<byte, DailyScheduleInfo> pair in monthSchedule.m_DailyScheduleInfo)
		{
			dailySchedule	= pair.Value;
		}

		int nRamain			= 89;
		int nRound			= 162 - nRamain;
		int nCount 			= 0;
		int nHomeRemain		= nRamain / 2;
		int nRoadRemain		= nRamain - nHomeRemain;

		int nLastRound	= dailySchedule.m_Round-1;

		while(true)
		{
			foreach(KeyValuePair<byte, MonthlyScheduleInfo> pair in LeagueManager.LeagueInfo.GetPennantraceSchedule().GetScheduleList())
			{
				monthSchedule	= pair.Value;

				// TryGetValue sets dailySchedule to null on a miss, so the search goes on through
				// the other months until one holds that round.
				monthSchedule.m_DailyScheduleInfo.TryGetValue((byte)nLastRound, out dailySchedule);
				if(dailySchedule != null)
					break;
			}
			nLastRound--;

			if(dailySchedule != null && dailySchedule.IsMyTeamMatchRound())
				nCount++;

			if(nRound == nCount)
				break;
		}
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_LEAGUE_CHEET );
		NETMANAGER.Write.Serialize((byte)LeagueManager.LeagueInfo.GetLeagueLevel());
		NETMANAGER.Write.Serialize((byte)LeagueManager.LeagueInfo.GetLeagueState());
		NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeaguePoint());
		NETMANAGER.Write.Serialize((byte)nRamain);
		NETMANAGER.Write.Serialize(dailySchedule.m_Round);
		NETMANAGER.Write.Serialize((byte)1);
		NETMANAGER.Write.SerializeEnd();


		LeagueManager.LeagueInfo.SetLeaguePlayRound((byte)nRamain);
		LeagueManager.LeagueInfo.SetLeagueTotalRound(dailySchedule.m_Round);
		SetNextMatchInfo();
	}	
	
	/// <summary>
	/// Opens the shop on its item category.
	/// </summary>
	private void OnUseItem_BuyButton( GameObject go )
	{
		GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.ITEM;
		GlobalData.GetLevelManager().PushScene( GameScene.ShopScene );
	}
	
	/// <summary>
	/// Sets single-day mode and starts it with item UID 0.
	/// </summary>
	public void OnGameSimulButton()
	{
		Singlton<LeagueManager>.I.PLAYMODE = LEAGUE_PLAYMODE.SIMUL_DAY;
		UpdateSimul();		
	}
	
	/// <summary>
	/// Toggles autoplay; on cheat builds the button label shows the new value.
	/// </summary>
	public void OnGameSimulAutoplayButton()
	{
		LeagueManager.bAutoPlay = !LeagueManager.bAutoPlay;

		if( HiveManager.IsCheetVersion())
		{			
			GameObject AutoPlayButton = GameObject.Find("AutoPlayButton");
			
			if(LeagueManager.bAutoPlay)
			{
				AutoPlayButton.GetComponent<UIButton>().Text = "Auto";
			}
			else
			{
				AutoPlayButton.GetComponent<UIButton>().Text = "Simul";
			}
		}
	}	
	
	/// <summary>
	/// Sends item UID, player count as a byte, and card type byte plus unique ID for each player;
	/// the reply is handled in OnReceiveServerMessage.
	/// </summary>
	public void REQ_USEITEM(List< LineUpPlayerBtn > PlayerList, int nItemUID)
	{
		GameUI.ActiveLoadingUI( true, string.Empty );
		
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_LEAGUE_GAME_PLAYER_MANAGEMENT );
		NETMANAGER.Write.Serialize((int)nItemUID);
		NETMANAGER.Write.Serialize((byte)PlayerList.Count);
		
		for( int i = 0; i < PlayerList.Count; i++ )
		{
			NETMANAGER.Write.Serialize((byte)PlayerList[i].m_card.m_PlayerCard.GetCardType());
			NETMANAGER.Write.Serialize((int)PlayerList[i].m_card.m_PlayerCard.GetUniqueID());
		}
		
		NETMANAGER.Write.SerializeEnd();
	}
	/// <summary>
	/// Runs only in the regular season, and only when the current round is neither the league's nor
	/// the month's last round.
	/// </summary>
	public void OnSeasonSimulButton()
	{
		if( LeagueManager.LeagueInfo.IsLeaguePostseason() == false)
		{
			byte byRound = LeagueManager.LeagueInfo.GetLeagueTotalRound();
			DailyScheduleInfo todayinfo = LeagueManager.LeagueInfo.GetPennantraceSchedule().GetDailySchedule(byRound);
			
			if(todayinfo.IsLeagueLastRound() == false && todayinfo.IsMonthlyLastRound() == false)
			{
				Singlton<LeagueManager>.I.PLAYMODE = LEAGUE_PLAYMODE.SIMUL_FULL;
				UpdateSimul();
			}
		}
	}
	
	/// <summary>
	/// Same guard as the season button, but the mode stops at the month's end.
	/// </summary>
	public void OnMonthSimulButton()
	{
		if( LeagueManager.LeagueInfo.IsLeaguePostseason() == false)
		{
			byte byRound = LeagueManager.LeagueInfo.GetLeagueTotalRound();
			DailyScheduleInfo todayinfo = LeagueManager.LeagueInfo.GetPennantraceSchedule().GetDailySchedule(byRound);
			
			if(todayinfo.IsLeagueLastRound() == false && todayinfo.IsMonthlyLastRound() == false)
			{
				Singlton<LeagueManager>.I.PLAYMODE = LEAGUE_PLAYMODE.SIMUL_MONTH;
				UpdateSimul();
			}
		}
	}
	
	/// <summary>
	/// Example: 125 seconds shows as 2:05; a value of zero or less leaves Update's countdown idle.
	/// </summary>
	public void OnReceiveTicketRefill(int tickettime)
	{
		m_TicketStartTime = System.DateTime.Now;
		m_nNextTicketRefillTime = tickettime;
		
		m_SceneUI.UpdateTicketTime( m_nNextTicketRefillTime / 60, m_nNextTicketRefillTime % 60 );
		m_SceneUI.UpdateTicketCount();
	}
	
	/// <summary>
	/// Saves the day's match data, and when simulating continues the loop, writing the schedule DB
	/// only in the regular season.
	/// </summary>
	public void OnResponseGameEnd()
	{
		Singlton<LeagueManager>.I.SaveTodayMatchData();

		if(Singlton<LeagueManager>.I.m_PlayMode != LEAGUE_PLAYMODE.NONE)
		{
			if(LeagueManager.LeagueInfo.IsLeaguePostseason() == false)
				LEVEL_MANAGER.m_GameDataStorage.m_LeagueScheduleDataDB.WriteData ();

			UpdateSimul();
		}
	}
	
	/// <summary>
	/// Back handling goes to the scene UI.
	/// </summary>
	public override bool OnBackButton()
	{
		m_SceneUI.OnBackBtn();
		return false;
	}
	
	public override int GetClassType() { return (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_MAIN; }
	
	public override void RJoystickOnPress( RJoyStick stick ){}
	
	public override void RJoyStickOnRelease( RJoyStick stick ){}
	
	public override void RJoyStickOnChange( RJoyStick stick ){}
	
	public override void OnUIEvent( GameObject go, POINTER_INFO pInfo ){}
	
	public override void OnReport( OBJECT_REPORT_TYPE reportType, GameObject go ){}
	
	public override void OnMotionComplete( GameObject go, PLAYER_MOTION2 motion ){}
	
	public override void OnMotionComplete( GameObject go, PLAYER_MOTION_TYPE motion ){}
	
	public void OnConnectServer(){}
	
	public void OnDisconnectServer(){}
	
	public override bool OnExitButton()	{ return false;}
	
	public override bool OnProgressButton() {return false;}
	
	/// <summary>
	/// Closes open popups; Awake calls it before Initialize.
	/// </summary>
	public override void SceneChangeSetting ()
	{
		GamePopupUI.ClosePopup (true, false);
	}
}
