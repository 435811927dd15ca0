/*
 * Drives the match-end reward panel: round label, today's MVP and, outside the postseason, a
 * monthly MVP popup, gold and point texts copied from the detail popup, and the points left to the
 * next season-result threshold. SetRandomReward hands item data to the select group and stores the
 * hand-play count that OnEnter passes to the detail popup, so it should run first. OnBackBtn
 * routes to the next scene once a reward is selected.
 */
using UnityEngine;

public class LeagueMatchResultScene_RewardGroup : MonoBehaviour 
{
	public UILabel round;
	public UILabel gold;
	public UILabel point;
    public UILabel reaminPoint;
	public LeagueRewardSelectGroup RewardSelectGroup;
	public LeagueMatchResult_RewardDetailPopup detailPopup;
	
	LeagueMVPPlayerPopupUI m_MVPPopup;
	
	
	//teampointgroup
	GameObject m_TeamPointGroup;
	
	int handplaycount = 0;

	
	void Awake()
	{
		// Keeps the detail popup hidden until RewardDetailBtn opens it.
		detailPopup.OnExit();
	}
	
	public void SetRandomReward( int itemUID, int ItemCount, int itemUID2, int ItemCount2, byte Group, byte Group2, byte Winlose, int _handplaycount )
	{
		RewardSelectGroup.SetData( itemUID, ItemCount, itemUID2, ItemCount2, Group, Group2, Winlose );
		
		handplaycount = _handplaycount;
	}
	
	public void ReceiveReward()
	{
		RewardSelectGroup.OneMoreReward();
	}
	
	public void OnEnter()
	{
		//teampoint
		if( m_TeamPointGroup == null )
		{
			// Created once and reused on later entries; it is parented under "Anchor" only if that
			// object exists.
			m_TeamPointGroup = Instantiate( Resources.Load( "UI/MLB/GlobalUI/TeamPointGroup" ) ) as GameObject;
			GameObject anchor = GameObject.Find( "Anchor" );
			if( anchor != null )
			{
				m_TeamPointGroup.transform.parent = anchor.transform;
				m_TeamPointGroup.transform.localScale = Vector3.one;
			}
		}
		
		m_TeamPointGroup.SetActive( true );
		m_TeamPointGroup.GetComponent<TeamPointGroup>().SettingType( TEAMPOINTTYPE.LEAGUEEND );
		
		gameObject.SetActive( true );
		round.text = Utility.GetLeagueString( -1 );
		SetTodayMVPInfo();
		
		if( !LeagueManager.LeagueInfo.IsLeaguePostseason() )
			SetMonthMVPInfo();

		// Must come before the two texts below, which copy labels the popup fills here.
		detailPopup.SetData( handplaycount );
		
		gold.text = detailPopup.RewardGold[6].text;
		point.text = detailPopup.RewardPoint[6].text;
		
		if( Singlton<LeagueManager>.I.PLAYMODE != LEAGUE_PLAYMODE.NONE &&
			LeagueManager.bAutoPlay == true )
		{
			// In auto play, OnBackBtn fires by name after three seconds; it still returns early
			// while no reward is selected.
			Invoke( "OnBackBtn", 3.0f );
		}

        //남은 포인트
        int currPoint = LeagueManager.LeagueInfo.GetLeaguePoint();
        // Remaining points are the threshold of the season-result row found for the current point
        // and league level, minus the current point, floored at 0. Example: threshold 120 and
        // current 100 show 20; current 130 shows 0.
        BLeagueSeasonResult leagueInfo = BLeagueSeasonResultTBL.GetDataHighByPoint(currPoint, (int)LeagueManager.LeagueInfo.GetLeagueLevel());
        int remainPoint = leagueInfo.m_LeaguePoint - currPoint;
        if (remainPoint < 0)
            remainPoint = 0;
        reaminPoint.text = remainPoint.ToString();
	}
	
	public void OnExit()
	{
		gameObject.SetActive( false );
	}
	
	void SetTodayMVPInfo()
	{
		if( m_MVPPopup == null )
		{
			m_MVPPopup = ICreate.Create<LeagueMVPPlayerPopupUI>( "Anchor", "UI/MLB/MVPPlayerPopup" );
		}

		m_MVPPopup.SetTodayMVPInfo();
	}
	
	/// <summary>
	/// A monthly MVP popup is set only when the schedule entry at totalRound - 1 is the last round
	/// of its month and an MVP exists for that month.
	/// </summary>
	void SetMonthMVPInfo()
	{
		byte totalRound = LeagueManager.LeagueInfo.GetLeagueTotalRound();
		DailyScheduleInfo cheduleinfo = LeagueManager.LeagueInfo.GetPennantraceSchedule().GetDailySchedule( (byte)(totalRound-1) );
		
		if( cheduleinfo.IsMonthlyLastRound() == true )
		{
			MonthlyMvpPlayer monthlyMVP = LeagueManager.LeagueInfo.GetLeagueMvp().GetMonthlyMvp( cheduleinfo.m_Month );
			
			if( monthlyMVP != null )
			{
				if( m_MVPPopup == null )
				{
					m_MVPPopup = ICreate.Create<LeagueMVPPlayerPopupUI>( "Anchor", "UI/MLB/MVPPlayerPopup" );
				}
				m_MVPPopup.SetMonthPlayer( monthlyMVP );
			}
		}
	}
	
	public void OnBackBtn()
	{
		// Time scale is restored before the early returns, so it is reset even when navigation
		// does not happen.
		Time.timeScale = 1;
		
		if( RewardSelectGroup.selectindex == -1 )
			return;

		// The select group can still veto leaving; only a true result continues to the scene push.
		if( RewardSelectGroup.OnBackBtn() == false )
			return;
		
		LeagueMatchResultSceneManager resultMgr = GlobalData.GetGameManager() as LeagueMatchResultSceneManager;
		// League end goes to the result scene, an all-star match state goes to the all-star scene,
		// and anything else goes back to the league main scene.
		if( resultMgr.bLeagueEnd )
		{
			GlobalData.GetLevelManager().PushScene ( GameScene.LeagueResultScene, false );
		}
		else if( LeagueManager.LeagueInfo.GetLeagueState() == LEAGUE_STATE.eLS_ALLSTAR_MATCH )
		{
			GlobalData.GetLevelManager().PushScene ( GameScene.AllStarScene, false );
		}
		else
		{
			GlobalData.GetLevelManager().PushScene ( GameScene.LeagueMainScene, false );
		}
	}
	
	
	public void RewardDetailBtn()
	{
		detailPopup.OnEnter();
	}
	
	public void OnShopButton()
	{
		// The shop opens only after a reward has been selected, and it opens on the league shop
		// category.
		if( RewardSelectGroup.selectindex == -1 )
			return;
		
		GlobalData.GetLevelManager().m_ShopMenu = Singlton<ShopButtonInfo>.I.GetLeagueCategory(); 		
		GlobalData.GetLevelManager().PushScene( GameScene.ShopScene, true );		
	}
}
