/*
 * Lets the player pick a league match type and start the match. Awake finds the toggles and labels
 * by name and shows the reward display only during the pennant race. OnEnter reads the stored
 * match type, ticks the matching toggles and fills the inning labels once. The toggle handlers
 * write each new type to the league match info and refresh the reward text. OnPlayBallButton
 * checks tickets in broadcast mode and then sends one game-start request for the current eType.
 */
using UnityEngine;

public class LeagueMain_PlaySetting : MonoBehaviour
{
	/// <summary>
	/// Slot 0 shows the current points, slot 1 shows zero and slot 2 shows the target points for
	/// the level; SetReward fills these.
	/// </summary>
	public UILabel[] RewardPoint = new UILabel[5];

	LEAGUE_MATCH_TYPE eType;

	GameObject PlayBtnGroup;

	GameObject AIPlayBtnGroup;

	UIToggle PlayToggle;

	UIToggle m_3InningToggle;

	UIToggle m_6InningToggle;

	UIToggle m_9InningToggle;

	public UIToggle AIToggle;

	UIToggle m_AIToggle;

	UIToggle m_AI_ChanceToggle;

	UIToggle m_AI_AttackToggle;

	UILabel m_RewardPoint;

	Mono_UI RewardPopup;

	public GameObject RewardGroup;

	bool m_bInit = false;

	public UIProgressBar Rewardprogress;
	public GameObject RewardMyPoint;

	float[] Rewardprogressvalue = { 0.14f, 0.35f, 0.57f, 0.79f, 1.00f};

	/// <summary>
	/// Set by the first CheckLeagueMainType call after OnExit, so only later type changes credit
	/// the play-mode mission.
	/// </summary>
	bool m_InCheck = false;

	bool bStart = false;

	void Awake()
	{
		PlayBtnGroup = GameObject.Find("PlayBtnGroup");
		AIPlayBtnGroup = GameObject.Find("AIPlayBtnGroup");

		m_3InningToggle = GameObject.Find("3InningToggle").GetComponent<UIToggle>();
		m_6InningToggle = GameObject.Find("6InningToggle").GetComponent<UIToggle>();
		m_9InningToggle = GameObject.Find("9InningToggle").GetComponent<UIToggle>();

		m_AIToggle = GameObject.Find("DefaultToggle").GetComponent<UIToggle>();
		m_AI_ChanceToggle = GameObject.Find("ChanceToggle").GetComponent<UIToggle>();
		m_AI_AttackToggle = GameObject.Find("AttackToggle").GetComponent<UIToggle>();

		PlayToggle = GameObject.Find("PlayToggle").GetComponent<UIToggle>();

		m_RewardPoint = GameObject.Find("RewardPoint").GetComponent<UILabel>();

		// The reward point label and the reward group are shown only in the pennant race state.
		// RewardGroup is a public field, so it must already be set before Awake runs.
		if(LeagueManager.LeagueInfo.GetLeagueState() == LEAGUE_STATE.eLS_PENNANTRACE)
		{
			m_RewardPoint.gameObject.SetActive(true);
			RewardGroup.gameObject.SetActive(true);
		}
		else
		{
			m_RewardPoint.gameObject.SetActive(false);
			RewardGroup.gameObject.SetActive(false);
		}
	}

	public void SetReward()
	{
		//랭크 포인트
        float currentpoint = LeagueManager.LeagueInfo.GetLeaguePoint();

		BLeagueSeasonPoint data = BLeagueSeasonPointTBL.GetData(LeagueManager.LeagueInfo.GetLeagueLevel(), LEAGUE_MATCH_TYPE.eLMT_HANDPLAY3);
		LEAGUE_LEVEL Level = LeagueManager.LeagueInfo.GetLeagueLevel();

		RewardPoint[0].text = currentpoint.ToString() + " P";

		RewardPoint[1].text = "0 P";

		int LevelTitle= ((int)Level);
		// Season-result IDs come in blocks of five per level, starting at level*5+1 (see
		// LeagueMain_RewardInfoPopup). So 5 + level*5 is the fifth row of the block; for level 2
		// that is ID 15.
		BLeagueSeasonResult Rewardpoint = BLeagueSeasonResultTBL.GetDataByID(5 + LevelTitle * 5);
		
		RewardPoint[2].text = Rewardpoint.m_LeaguePoint.ToString() + " P";

		// For example, 30 current points against a 120-point target gives 0.25.
		Rewardprogress.value = currentpoint / (float)Rewardpoint.m_LeaguePoint;

		// The marker moves right by up to 150 units in proportion to progress, for example 37.5 at
		// 0.25. The offset is added to the marker's current x, not to a fixed origin.
		RewardMyPoint.transform.localPosition = new Vector3(RewardMyPoint.transform.localPosition.x + 150 * Rewardprogress.value
                                              				  , RewardMyPoint.transform.localPosition.y
                                               				  , RewardMyPoint.transform.localPosition.z);
	}
	
	public void OnEnter()
	{
		gameObject.SetActive(true);
		// This clears the repeat-tap guard, so each opening of the screen allows one new start
		// request.
		bStart = false;
		eType = LeagueManager.LeagueInfo.GetMatchInfo().GetLeagueMatchType();

		InitMatchType(eType);

		// The inning labels and the reward percentages for the 3, 6 and 9 inning types are built
		// only on the first OnEnter.
		if (m_bInit == false)
		{
			m_bInit = true;
			
			BLeagueSeasonPoint data = BLeagueSeasonPointTBL.GetData(LeagueManager.LeagueInfo.GetLeagueLevel(), LEAGUE_MATCH_TYPE.eLMT_HANDPLAY3);
			LEAGUE_LEVEL Level = LeagueManager.LeagueInfo.GetLeagueLevel();
			
			m_3InningToggle.transform.Find("Label").GetComponent<UILabel>().text = "3 " + BCommonStringTBL.GetStringG(220699);
			m_3InningToggle.transform.Find("Label2").GetComponent<UILabel>().text = data.TypeRewardPercent.ToString() + "%";
			
			data = BLeagueSeasonPointTBL.GetData(LeagueManager.LeagueInfo.GetLeagueLevel(), LEAGUE_MATCH_TYPE.eLMT_HANDPLAY6);
			
			m_6InningToggle.transform.Find("Label").GetComponent<UILabel>().text = "6 " + BCommonStringTBL.GetStringG(220699);
			m_6InningToggle.transform.Find("Label2").GetComponent<UILabel>().text = data.TypeRewardPercent.ToString() + "%";
			
			data = BLeagueSeasonPointTBL.GetData(LeagueManager.LeagueInfo.GetLeagueLevel(), LEAGUE_MATCH_TYPE.eLMT_HANDPLAY9);
			
			m_9InningToggle.transform.Find("Label").GetComponent<UILabel>().text = "9 " + BCommonStringTBL.GetStringG(220699);
			m_9InningToggle.transform.Find("Label2").GetComponent<UILabel>().text = data.TypeRewardPercent.ToString() + "%";
		}
	}

	public void OnExit()
	{
		m_InCheck = false;
		gameObject.SetActive(false);
	}
	
	public void OnPlayBallButton()
	{
		// Broadcast mode needs a ticket. The refill item is tried first and the sub item second;
		// either one is enough if its stack count reaches the table's UseCount.
		if ( LeagueManager.LeagueInfo.GetMatchInfo().IsBroadcastMode(eType) )
		{
			TicketData infoData = BTicketTBL.GetData(1);
			if ( infoData == null ) { Debug.LogError("LeagueMain_PlaySetting::OnPlayBallButton() not find Ticket Info"); return; }
			
			bool bEnoughUseItem = false;
			
			InvenData myItem = GlobalData.GetLevelManager().m_MyItemManager.GetInvenData(infoData.RefillItemUID);
			
			if ( myItem != null )
			{
				if ( infoData.UseCount <= myItem.StackCount ) { bEnoughUseItem = true; }
			}
			
			if ( bEnoughUseItem != true )
			{
				myItem = null;
				myItem = GlobalData.GetLevelManager().m_MyItemManager.GetInvenData(infoData.SubItemUID);
				
				if ( myItem != null )
				{
					if ( infoData.UseCount <= myItem.StackCount ) { bEnoughUseItem = true; }
				}
			}
			
			if ( bEnoughUseItem != true )
			{
				// With too few tickets, an OK/Cancel popup opens whose OK sends the player to the
				// item shop, and no start request is sent.
				GamePopupUI.OpenPopup_OkCancel( new CPopupInfo_OkCancel(string.Empty, BCommonStringTBL.GetStringG(1181332), false, onGoShop ));
				return;
			}
		}
		
		// Blocks repeat start requests from repeated taps; OnEnter clears the flag again.
		if(bStart)
			return;
		
		bStart = true;
		
		// The request uses eType, which always holds the type most recently chosen by OnEnter or
		// by a toggle handler.
		Singlton<LeagueManager>.I.m_NetMessage.REQ_GAME_START(eType, 0);
	}

	public void onGoShop( GameObject go )
	{
		// The shop category is set before the scene is pushed, so the shop opens on the item tab.
		GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.ITEM;
		
		GlobalData.GetLevelManager().PushScene(GameScene.ShopScene,false);
	}
	
	/// <summary>
	/// Sets eType and the reward text, then ticks the inning or AI sub-toggle for the type together
	/// with its parent mode toggle. An unlisted type changes no toggles.
	/// </summary>
	void InitMatchType(LEAGUE_MATCH_TYPE _eType)
	{
		eType = _eType;

		SetMatchTypeReward();

		switch(_eType)
		{
		case LEAGUE_MATCH_TYPE.eLMT_HANDPLAY3:
			m_3InningToggle.value = true;
			PlayToggle.value = true;
			break;
		case LEAGUE_MATCH_TYPE.eLMT_HANDPLAY6:
			m_6InningToggle.value = true;
			PlayToggle.value = true;
			break;
		case LEAGUE_MATCH_TYPE.eLMT_HANDPLAY9:
			m_9InningToggle.value = true;
			PlayToggle.value = true;
			break;
		case LEAGUE_MATCH_TYPE.eLMT_AI_NORMAL:
			AIToggle.value = true;
			m_AIToggle.value = true;
			break;
		case LEAGUE_MATCH_TYPE.eLMT_AI_CHANCE:
			AIToggle.value = true;
			m_AI_ChanceToggle.value = true;
			break;
		case LEAGUE_MATCH_TYPE.eLMT_AI_ATTACK:
			AIToggle.value = true;
			m_AI_AttackToggle.value = true;
			break;
		}
	}

	public void OnReward()
	{
		if(RewardPopup == null)
		{
			// The reward popup is created once under PlayDayGroup and reused on later calls.
			RewardPopup = ICreate.Create<LeagueMain_RewardInfoPopup>("PlayDayGroup", "UI/League/LeagueMain/LeagueMain_RewardInfoPopup");
		}

		RewardPopup.OnEnter();
	}

		void SetMatchTypeReward()
		{
			BLeagueSeasonPoint data = BLeagueSeasonPointTBL.GetData(LeagueManager.LeagueInfo.GetLeagueLevel(), eType);
			
			// The shown reward is the sum of default, level and win points; for example 10 + 5 +
			// 20 is formatted as 35.
			m_RewardPoint.text = string.Format(BCommonStringTBL.GetStringG(1190021), (data.DefaultPoint + data.LevelPoint + data.winPoint).ToString());
		}

	public void OnMatchTypeToggle()
	{
		// The hand-play and AI button groups are shown exclusively, following the main play
		// toggle.
		PlayBtnGroup.SetActive(PlayToggle.value);
		AIPlayBtnGroup.SetActive(!PlayToggle.value);

		if(PlayToggle.value)
		{
			if(m_3InningToggle.value)
				OnMatchType3Inning();
			else if(m_6InningToggle.value)
				OnMatchType6Inning();
			else
			{
				// When no inning sub-toggle is on, the 9-inning type is chosen and its toggle is
				// ticked to match.
				OnMatchType9Inning();
				m_9InningToggle.value = true;
			}
		}
		else if(AIToggle.value)
		{
			if(m_AI_AttackToggle.value)
				OnMatchTypeAIAttack();
			else if(m_AI_ChanceToggle.value)
				OnMatchTypeAIChance();
			else
			{
				OnMatchTypeAI();
				// When no AI sub-toggle is on, the default AI type is chosen. The toggle's value
				// is forced and its onChange delegates are run by hand.
				m_AIToggle.Set(true, true);
				EventDelegate.Execute(m_AIToggle.onChange);
			}
		}
	}

	public void OnMatchType3Inning()
	{
		eType = LEAGUE_MATCH_TYPE.eLMT_HANDPLAY3;
		LeagueManager.LeagueInfo.GetMatchInfo().SetLeagueMatchType(LEAGUE_MATCH_TYPE.eLMT_HANDPLAY3);

		SetMatchTypeReward();

		CheckLeagueMainType();
	}
	
	public void OnMatchType6Inning()
	{
		LeagueManager.LeagueInfo.GetMatchInfo().SetLeagueMatchType(LEAGUE_MATCH_TYPE.eLMT_HANDPLAY6);
		eType = LEAGUE_MATCH_TYPE.eLMT_HANDPLAY6;

		SetMatchTypeReward();

		CheckLeagueMainType();
	}
	
	public void OnMatchType9Inning()
	{
		eType = LEAGUE_MATCH_TYPE.eLMT_HANDPLAY9;
		LeagueManager.LeagueInfo.GetMatchInfo().SetLeagueMatchType(LEAGUE_MATCH_TYPE.eLMT_HANDPLAY9);
		
		SetMatchTypeReward();

		CheckLeagueMainType();
	}

	public void OnMatchTypeAI()
	{
		eType = LEAGUE_MATCH_TYPE.eLMT_AI_NORMAL;
		LeagueManager.LeagueInfo.GetMatchInfo().SetLeagueMatchType(LEAGUE_MATCH_TYPE.eLMT_AI_NORMAL);
		
		SetMatchTypeReward();
		
		CheckLeagueMainType();
	}
	
	public void OnMatchTypeAIChance()
	{
		eType = LEAGUE_MATCH_TYPE.eLMT_AI_CHANCE;
		LeagueManager.LeagueInfo.GetMatchInfo().SetLeagueMatchType(LEAGUE_MATCH_TYPE.eLMT_AI_CHANCE);
		
		SetMatchTypeReward();
		
		CheckLeagueMainType();
	}
	
	public void OnMatchTypeAIAttack()
	{
		eType = LEAGUE_MATCH_TYPE.eLMT_AI_ATTACK;
		LeagueManager.LeagueInfo.GetMatchInfo().SetLeagueMatchType(LEAGUE_MATCH_TYPE.eLMT_AI_ATTACK);
		
		SetMatchTypeReward();
		
		CheckLeagueMainType();
	}

	void CheckLeagueMainType()
	{
		// The first call after OnExit only arms the flag and returns. This keeps the type set on
		// entering the screen from counting as a player choice.
		if(m_InCheck == false)
		{
			m_InCheck = true;
			return;
		}

		GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission( eMissionValue.IS_CHECK_PLAYMODE, 1 );
	}
}
