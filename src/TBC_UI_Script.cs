/*
 * Fills and animates the current pitcher and batter panels and a digit-sprite scoreboard from the
 * simulation's team and player data. TextBroadCast_CurPlayerUI caches widgets found by name in
 * Initialize, which must run before any other call. BatterAppear picks the batting team, fills the
 * batter panel through SetBatterInfo and starts its tweens, whose finish callbacks count
 * m_BatterAnicount down until the scene UI is asked to hide the batter. TextBroadCast_CurrentBoard
 * takes its manager and sets team logos in OnEnter, so OnEnter must precede SetCurScoreboard,
 * which writes each score as two or three digit sprites.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Plain class rather than a component: widgets are reached only through references cached in
/// Initialize, so the other methods hit null references if called before it.
/// </summary>
public class TextBroadCast_CurPlayerUI
{
	TextBroadCastSceneManager m_Manager;

	PlayerCardDisPlay_s m_PitcherCard;

	UILabel m_PitcherControl;
	UILabel m_PitcherSpeed;
	UILabel m_PitcherSprit;
    UILabel m_PitcherCondition;
    UISprite m_PitcherConditionState;
	GameObject m_CurPitcher;

	PlayerCardDisPlay_s m_BatterCard;

	GameObject m_CurBatter;

	UILabel m_BatterContact;
	UILabel m_BatterPower;
	UILabel m_BatterRunning;
	UILabel m_BatterCondition;
    UISprite m_BatterConditionState;
	UILabel m_BatterOrder;
	UILabel m_BatterAVG;

	UILabel m_TodayRecord;
    UILabel m_TodayRecord2;
    GameObject m_TodayRecordTween;
    GameObject m_TodayRecordTweenImage;

	/// <summary>
	/// Counts pending finish callbacks for the batter tweens; Initialize, BatterAppear and
	/// SetBatterHide reset it to 2, and the hide request fires only when it reaches exactly 0.
	/// </summary>
	public int m_BatterAnicount;

	public void Initialize( TextBroadCastSceneManager manager )
	{
		m_Manager = manager;

		// Cards are created from a prefab path and activated at once, while the labels below must
		// already exist in the scene.
		m_PitcherCard = ICreate.Create<PlayerCardDisPlay_s>("CurrentPitcherCard","UI/MLB/TeamManagement/PlayerCard_s");
		m_PitcherCard.Initialize();
		m_PitcherCard.gameObject.SetActive(true);
		
		// GameObject.Find returns only active objects, so these named widgets must be active when
		// Initialize runs or GetComponent is called on null.
		m_PitcherControl = GameObject.Find("PitcherControl").GetComponent<UILabel>();
		m_PitcherSpeed = GameObject.Find("PitcherSpeed").GetComponent<UILabel>();
		m_PitcherSprit = GameObject.Find("PitcherSprit").GetComponent<UILabel>();
        m_PitcherCondition = GameObject.Find("Pitcher_Condition").GetComponent<UILabel>();
        m_PitcherConditionState = GameObject.Find("Pitcher_ConditionState").GetComponent<UISprite>();
		m_CurPitcher = GameObject.Find("CurrentPitcher");

		m_BatterCard = ICreate.Create<PlayerCardDisPlay_s>("CurrentBatterCard", "UI/MLB/TeamManagement/PlayerCard_s");
		m_BatterCard.Initialize();
		m_BatterCard.gameObject.SetActive(true);

		m_CurBatter = GameObject.Find("CurrentBatter");

		m_BatterContact = GameObject.Find("BatterContact").GetComponent<UILabel>();
		m_BatterPower = GameObject.Find("BatterPower").GetComponent<UILabel>();
		m_BatterRunning = GameObject.Find("BatterRunning").GetComponent<UILabel>();
		// BatterOrder is looked up under the CurrentBatter object rather than globally, so only
		// that panel's child is taken.
		m_BatterOrder = m_CurBatter.transform.Find("BatterOrder").GetComponent<UILabel>();
		m_BatterAVG = GameObject.Find("BatterAVG").GetComponent<UILabel>();
        m_BatterCondition = GameObject.Find("Batter_Condition").GetComponent<UILabel>();
        m_BatterConditionState = GameObject.Find("Batter_ConditionState").GetComponent<UISprite>();

		m_TodayRecord = GameObject.Find("CurrentBatter_TodayRecord_Data").GetComponent<UILabel>();
        m_TodayRecord2 = GameObject.Find("CurrentBatter_TodayRecord_T").GetComponent<UILabel>();
        m_TodayRecordTween = GameObject.Find("CurrentBatter_TodayRecord");
        m_TodayRecordTweenImage = GameObject.Find("CurrentBatter_TodayRecordimg");

		m_BatterAnicount = 2;
	}

	/// <summary>
	/// The pitcher panel shows at once; the batter panel stays hidden until BatterAppear replays
	/// it.
	/// </summary>
	public void OnEnter()
	{
		m_CurBatter.SetActive(false);
		m_CurPitcher.SetActive(true);
	}

	public void InningStart()
	{
		m_CurBatter.SetActive(false);
	}

	public void BatterAppear()
	{
		// Reset before the tweens start, so two OnBatterAniFinish calls are needed before
		// BatterHide.
		m_BatterAnicount = 2;

		m_Manager.m_TweenManager.ResetPlayAll(m_CurBatter, TextBroadCastSceneManager.INTERVARSPEED, -1, OnBatterAniFinish);
		
		// In the top inning the away team bats, otherwise home; m_CurrBatterLineUp is a zero-based
		// slot that SetBatterInfo shows plus one.
		if( m_Manager.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP )
		{
			SetBatterInfo(
				m_Manager.m_SimulationManager.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_CurrBatterLineUp,
				m_Manager.m_SimulationManager.m_Team[(int)TEAM_TYPE.eTM_AWAY].GetCurrBatter() );
		}
		else
		{
			SetBatterInfo(
				m_Manager.m_SimulationManager.m_Team[(int)TEAM_TYPE.eTM_HOME].m_CurrBatterLineUp,
				m_Manager.m_SimulationManager.m_Team[(int)TEAM_TYPE.eTM_HOME].GetCurrBatter() );
		}
	}

	public void OnBatterAniFinish()
	{
		// The second call since the last reset reaches 0 and hides the batter; later calls push
		// the count below zero and do nothing until a reset.
		m_BatterAnicount--;
		if( m_BatterAnicount == 0 )
		{
			m_Manager.m_SceneUI.BatterHide();
		}
	}

	public void SetBatterHide()
	{
		m_BatterAnicount = 2;
		m_CurBatter.SetActive(false);
	}

	public void ChangeBatter()
	{
		m_Manager.m_TweenManager.ResetPlayAll(m_CurBatter, TextBroadCastSceneManager.INTERVARSPEED, 6);
	}

	public void ChangePitcher()
	{
		// The panel is deactivated before its tweens are replayed from the start.
		m_CurPitcher.SetActive(false);
		m_Manager.m_TweenManager.ResetPlayAll(m_CurPitcher, TextBroadCastSceneManager.INTERVARSPEED, 6);
	}

	public void SetPitcherInfo( AISimulationPlayer pitcher )
	{
		// Third argument is true only when the home team's league is AL; the batter card uses the
		// same home-side check, whatever team the player is on.
		m_PitcherCard.DisplayPlayerCard( pitcher.GetPlayerCardInfo(), true, m_Manager.m_SimulationManager.m_Team[(int)TEAM_TYPE.eTM_HOME].m_eLeague == TEAM_LEAGUE.AL ? true : false );
		// Ratings are cast to int, which truncates: 78.9 shows as 78.
		m_PitcherControl.text = ((int)pitcher.PitcherControl()).ToString();
		m_PitcherSpeed.text   = ((int)pitcher.PitcherSpeed()).ToString();
		m_PitcherSprit.text   = ((int)pitcher.PitcherSpirits()).ToString();
        // Condition above 1 turns the label white, 0 grey (179,179,180) and 1 blue (29,190,233);
        // the sprite name adds one, so condition 0 uses "condition_1".
        if (pitcher.GetPlayerCardInfo().GetGameCondition() > 1)
        {
            m_PitcherCondition.color = Color.white;
        }

        m_PitcherCondition.text = PlayerCardDisPlay_s.GetConditionPer(pitcher.GetPlayerCardInfo().GetGameCondition());
        if (pitcher.GetPlayerCardInfo().GetGameCondition() == 0)
            m_PitcherCondition.color = new Color(179 / 255f, 179 / 255f, 180 / 255f);

        if (pitcher.GetPlayerCardInfo().GetGameCondition() == 1)
            m_PitcherCondition.color = new Color(29 / 255f, 190 / 255f, 233 / 255f);

        m_PitcherConditionState.spriteName = "condition_" + (pitcher.GetPlayerCardInfo().GetGameCondition() + 1).ToString();
	}

	public void SetBatterInfo( int lineUp, AISimulationPlayer Batter )
	{
		m_BatterCard.DisplayPlayerCard( Batter.GetPlayerCardInfo(), true, m_Manager.m_SimulationManager.m_Team[(int)TEAM_TYPE.eTM_HOME].m_eLeague == TEAM_LEAGUE.AL ? true : false );
		
		int Contact = 0;
		// The hand is read from the global scene manager's hit-scene pitcher, not from the
		// simulation's current pitcher.
		HDLSceneManager Mgr = (HDLSceneManager)(GlobalData.GetGameManager());
		BPLAYER_HAND m_HDLPitcherHand = Mgr.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo().GetHand();

		// These three hand values pick the left-hand contact rating; any other value uses the
		// right-hand one.
		if( m_HDLPitcherHand == BPLAYER_HAND.eBPH_LTLH || m_HDLPitcherHand == BPLAYER_HAND.eBPH_LTRH || m_HDLPitcherHand == BPLAYER_HAND.eBPH_LTBH )
		{
			Contact = (int)Batter.BatterContactL();
		}
		else
		{
			Contact = (int)Batter.BatterContactR();
		}


		int Power = (int)Batter.BatterPower();

        int Running = (int)Batter.CommonSpeed(AIPLAYER_ROLE.eAPR_HITTER);
        // Same colour and sprite rule as the pitcher panel.
        if (Batter.GetPlayerCardInfo().GetGameCondition() > 1)
        {
            m_BatterCondition.color = Color.white;
        }

        m_BatterCondition.text = PlayerCardDisPlay_s.GetConditionPer(Batter.GetPlayerCardInfo().GetGameCondition());
        if (Batter.GetPlayerCardInfo().GetGameCondition() == 0)
            m_BatterCondition.color = new Color(179 / 255f, 179 / 255f, 180 / 255f);

        if (Batter.GetPlayerCardInfo().GetGameCondition() == 1)
            m_BatterCondition.color = new Color(29 / 255f, 190 / 255f, 233 / 255f);

        m_BatterConditionState.spriteName = "condition_" + (Batter.GetPlayerCardInfo().GetGameCondition() + 1).ToString();
		
		m_BatterContact.text = Contact.ToString();
		m_BatterPower.text   = Power.ToString();
		m_BatterRunning.text = Running.ToString();
		// lineUp is zero-based: slot 0 shows "1".
		m_BatterOrder.text   = (lineUp+1).ToString();

        // Career and today's totals are combined: 30 career hits plus 2 today over 100 plus 4
        // at-bats gives 32/104, about 0.308. With no at-bats at all, 0/0 yields NaN, which becomes
        // 0.
        float AVG = ((float)Batter.GetPlayerCardInfo().GetTotalRecord().GetHits() + (float)Batter.GetPlayerCardInfo().GetTodayRecord().GetHits()) / ((float)Batter.GetPlayerCardInfo().GetTotalRecord().GetAB() + (float)Batter.GetPlayerCardInfo().GetTodayRecord().GetAB());
        if( float.IsNaN( AVG ) )
        {
            AVG = 0;
        }

		m_BatterAVG.text = Utility.ConvertRecordValue(AVG);

		int Hits = Batter.GetPlayerCardInfo().GetTodayRecord().GetHits();
		int Bat = Batter.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.BATS);
		// Result text is built only after the batter has batted today; otherwise the label is
		// cleared.
		if( Bat > 0 )
		{
			string HitString = IconConverter.GetLastHitResult(Batter.GetPlayerCardInfo().GetLastHitterRecord());
			string BatString = IconConverter.GetBat(Bat);

            List<uint> stringList;

            // League mode reads one result list and every other mode the EX list; both hold
            // string-table IDs.
            if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
            {
                stringList = Batter.GetPlayerCardInfo().GetLastHitterRecordString();
            }
            else
            {
                stringList = Batter.GetPlayerCardInfo().GetLastHitterRecordStringEX();
            }

            string replacestring = string.Empty;
		    if( stringList != null )
            {
                // Each ID is looked up, upper-cased and joined with "^&", so two IDs give
                // "FIRST^&SECOND" before GetLinePeedText; a null list leaves the text empty.
                for( int i = 0; i < stringList.Count; i++ )
                {
                    if( i == 0 )
                    {
				        replacestring = BCommonStringTBL.GetStringG( stringList[i] ).ToUpper();
                    }
                    else
                    {
				        replacestring = replacestring + "^&" + BCommonStringTBL.GetStringG( stringList[i] ).ToUpper();
                    }
                }
            }

			m_TodayRecord.text = Utility.GetLinePeedText( replacestring );
		}
		else
		{
			m_TodayRecord.text = string.Empty;
		}

		// Always written, even with zero at-bats, by filling the table's format string with
		// today's hits and at-bat count.
		m_TodayRecord2.text = string.Format( BCommonStringTBL.GetStringG( 1019031u ), Hits.ToString(), Bat.ToString() );
	}
}

public class TextBroadCast_CurrentBoard : MonoBehaviour
{
	public UISprite m_HomeLogo;
	public UISprite m_AwayLogo;

	/// <summary>
	/// Digit sprites per side: slots 0 and 1 are always used, slot 2 only for scores of 100 or
	/// more.
	/// </summary>
	public UISprite[] m_HomeScore = new UISprite[3];
	public UISprite[] m_AwayScore = new UISprite[3];

	TextBroadCastSceneManager m_Manager;
	
	public void OnEnter()
	{
		HDLSceneManager Mgr = (HDLSceneManager)(GlobalData.GetGameManager());
		// m_Manager is set only here, which is why SetCurScoreboard needs OnEnter to have run.
		m_Manager = Mgr.m_TBCManager;

		// In league all-star games the logos follow bALHome; otherwise each team's own 64x64 icon
		// is used.
		if( LeagueManager.LeagueInfo.IsAllStarGame() && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE  )
		{
			if( Singlton<AllStarManager>.I.bALHome == true )
			{
				m_HomeLogo.spriteName		= "AL_64x64";
				m_AwayLogo.spriteName		= "NL_64x64";
			}
			else
			{
				m_HomeLogo.spriteName		= "NL_64x64";
				m_AwayLogo.spriteName		= "AL_64x64";
			}
		}
		else
		{
			m_HomeLogo.spriteName			= TeamIDTBL.GetIcon( Mgr.m_homeTeamUID, TEAM_ICON.SIZE_64x64 );
			m_AwayLogo.spriteName			= TeamIDTBL.GetIcon( Mgr.m_awayTeamUID, TEAM_ICON.SIZE_64x64 );
		}

		// The board starts hidden with the third digits off; slot 2 is switched on only by
		// SetCurScoreboard.
		gameObject.SetActive(false);
		m_HomeScore[2].gameObject.SetActive(false);
		m_AwayScore[2].gameObject.SetActive(false);
	}

	public void SetCurScoreboard( int Homescore, int Awayscore)
	{
		m_Manager.m_TweenManager.ResetPlayAll(gameObject, TextBroadCastSceneManager.INTERVARSPEED, 2);

		// Below 100, slot 0 holds the ones and slot 1 the tens: 7 gives "num_7" and "num_0". At
		// 100 or more, home 123 puts "num_1" in slot 1, "num_3" in slot 2 and "num_2" in slot 0.
		if( Homescore >= 100 )
		{
			m_HomeScore[2].gameObject.SetActive(true);
			m_HomeScore[1].spriteName = "num_" + (Homescore/100).ToString();
			int temp = Homescore % 100;
			m_HomeScore[2].spriteName = "num_" + (temp%10).ToString();
			m_HomeScore[0].spriteName = "num_" + (temp/10).ToString();
		}
		else
		{
			m_HomeScore[0].spriteName = "num_" + (Homescore%10).ToString();
			m_HomeScore[1].spriteName = "num_" + (Homescore/10).ToString();
		}


		// Away 123 puts "num_1" in slot 2, "num_3" in slot 0 and "num_2" in slot 1; once on, slot
		// 2 stays on until OnEnter runs again.
		if( Awayscore >= 100 )
		{
			m_AwayScore[2].gameObject.SetActive(true);
			m_AwayScore[2].spriteName = "num_" + (Awayscore/100).ToString();
			int temp = Awayscore % 100;
			m_AwayScore[0].spriteName = "num_" + (temp%10).ToString();
			m_AwayScore[1].spriteName = "num_" + (temp/10).ToString();
		}
		else
		{
			m_AwayScore[0].spriteName = "num_" + (Awayscore%10).ToString();
			m_AwayScore[1].spriteName = "num_" + (Awayscore/10).ToString();
		}
	}
}
