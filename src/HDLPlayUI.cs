/*
 * Drives the in-game play screen: it finds the scene's UI objects, hands sub-panels (batter,
 * stick, pitcher, base buttons, main board) their setup, and switches them on and off as the play
 * moves from ready, to pitch, to the throw result, to the hit camera and to turn end. The game
 * flow calls Initialize once, then OnEnter, then a ShowUI_* method for each stage, and Update
 * every frame. Match-day points travel UpdateMatchDayPoint → ShowMatchDayPoint → Update, through
 * the matchdayupdate state (0 idle, 1 pending, 2 shown). Pitch markers pile up in
 * m_PitchZoneBallList until ClearPitchZoneBall destroys them.
 */
using UnityEngine;
using System.Collections.Generic;

public class HDLPlayUI
{
	private GameObject m_Top = null;
	
	/// <summary>
	/// Parent of both side-info panels. Initialize hides it, and ShowFixPosition shows it again.
	/// </summary>
	private GameObject m_PlayerInfoGroup = null;
	private UIButton m_RightButton = null;
	private UIButton m_LeftButton = null;
	
	/// <summary>
	/// Sub-panels are created with the object, but they are unusable until Initialize calls their
	/// own Initialize.
	/// </summary>
	[HideInInspector]public HDLBatterUI		m_BatterUI 		= new HDLBatterUI();
	private HDLStickUI		m_StickUI 		= new HDLStickUI();
	[HideInInspector]public HDLPitcherUI		m_PitcherUI 	= new HDLPitcherUI();
	[HideInInspector]public HDLBaseButtonUI	m_BaseButtonUI 	= new HDLBaseButtonUI();
	public HDLMainBoardUI	m_MainBoardUI 	= new HDLMainBoardUI();
	
	PlayerCardDisPlay_s m_PlayerBatterCard = null;
	PlayerCardDisPlay_s m_PlayerPitcherCard = null;
	
	private UILabel m_BatterLineUp = null;
	/// <summary>
	/// Indexed 0 contact, 1 power, 2 running, 3 condition, following the order in which Initialize
	/// fills it. The three-slot Ex array holds the hidden-bonus text for slots 0–2.
	/// </summary>
	private UILabel[] m_BatterInfo = new UILabel[4];
	private UILabel[] m_BatterInfoEx = new UILabel[3];
	/// <summary>
	/// Indexed 0 control, 1 speed, 2 spirit, 3 condition. The Ex array mirrors slots 0–2.
	/// </summary>
	private UILabel[] m_PitcherInfo = new UILabel[4];
	private UILabel[] m_PitcherInfoEx = new UILabel[3];
	UISprite m_BatterCondition = null;
	UISprite m_PitcherCondition = null;
	GameObject MatchDayUI = null;
	UILabel MatchDaytotalPoint = null;
	UILabel MatchDayCurrentPoint = null;
	UILabel MatchDayCurrentString = null;
	UILabel MatchDayCurrentPoint2 = null;
	UILabel MatchDayCurrentString2 = null;
	/// <summary>
	/// Running sum of SCORE-type match-day points. It grows with each SCORE update and is zeroed
	/// when the second label times out, and on OnEnter.
	/// </summary>
	int MatchDayScorePoint = 0;
	/// <summary>
	/// Seconds each match-day label has been shown. Update hides a label once its timer reaches 3.
	/// </summary>
	float MatchDayTimer = 0.0f;
	float MatchDayTimer2 = 0.0f;
	/// <summary>
	/// 0 means nothing to show, 1 means UpdateMatchDayPoint has stored a result, and 2 means
	/// ShowMatchDayPoint has displayed it and Update is timing it out.
	/// </summary>
	int matchdayupdate = 0;
	string MaxtchDayScoreString;
	string MaxtchDayScoreString2;
	int MatchDayPoint;
	int MatchDayPoint2;
	/// <summary>
	/// MAX marks "no pending or visible entry" for the non-SCORE label. The second field does the
	/// same for the SCORE label.
	/// </summary>
	MATCHDAYRECORD UpdateMatchdaypoint = MATCHDAYRECORD.MAX;
	MATCHDAYRECORD UpdateMatchdaypoint2 = MATCHDAYRECORD.MAX;
	
	
	//ヒットカーソル	
	GameObject m_AutoContactButton = null;
	GameObject m_LeadButton = null;

	//投球結果表示
	private List<GameObject>	m_PitchZoneBallList = null;
	
	//UI
	private bool _miniActive = false;
	/// <summary>
	/// Set when ShowFixPosition plays the Auto animation. While it is set, the stage methods skip
	/// ShowFixPosition, so that animation plays only once until ShowUI_ThrowMotion or OnExit clears
	/// it.
	/// </summary>
	private bool _Auto = false;
	private GameObject R_Ani = null;
	private GameObject L_Ani = null;
	
	//隠し特殊
	private GameObject BatterHiddenStat = null;
	private GameObject PitcherHiddenStat = null;
	
	//Witness用ToggleBtn
	private UIToggle WitnessToggle;
	private GameObject WitnessCameraChangeBtn;
	
	/// <summary>
	/// GameObject.Find only returns active objects, so every lookup here must run before the same
	/// method hides those objects. Calling Initialize a second time would fail to find the groups
	/// it deactivated.
	/// </summary>
	public void Initialize( boolDelegate del )
	{
//----------------------------------------------------------------------		
		//ゲームプレイ画面親
		m_PitchZoneBallList = new List<GameObject>();
		m_Top = GameObject.Find("UILayerGamePlay");
		
//----------------------------------------------------------------------		

		//選手情報
		m_PlayerInfoGroup = GameObject.Find("UIPlayerInfo");
		//Anchor-right_1.
		R_Ani = m_PlayerInfoGroup.transform.FindChild("Anchor-right").transform.FindChild("Anchor-right_1").gameObject;
		m_RightButton = R_Ani.transform.FindChild("RightButton").GetComponent<UIButton>();
		// Both side buttons share one handler, so clicking either one toggles both panels
		// together.
		m_RightButton.onClickEx = this.ShowSideInfoButton;
		
		//Anchor-left_1.
		L_Ani = m_PlayerInfoGroup.transform.FindChild("Anchor-left").transform.FindChild("Anchor-left_1").gameObject;
		m_LeftButton = L_Ani.transform.FindChild("LeftButton").GetComponent<UIButton>();
		m_LeftButton.onClickEx = this.ShowSideInfoButton;
//----------------------------------------------------------------------		
		m_PlayerBatterCard = GameObject.Find("BatterInfo_Card").GetComponent<PlayerCardDisPlay_s>();
		m_PlayerBatterCard.Initialize();
		m_PlayerBatterCard.gameObject.SetActive(true);
		
		m_PlayerPitcherCard = GameObject.Find("PitcherInfo_Card").GetComponent<PlayerCardDisPlay_s>();
		m_PlayerPitcherCard.Initialize();
		m_PlayerPitcherCard.gameObject.SetActive(true);
//----------------------------------------------------------------------		
		
		m_BatterInfo[0] = GameObject.Find("BatterInfo_Contact").GetComponent<UILabel>();
		m_BatterInfo[1] = GameObject.Find("BatterInfo_Power").GetComponent<UILabel>();
		m_BatterInfo[2] = GameObject.Find("BatterInfo_Running").GetComponent<UILabel>();
		m_BatterInfo[3] = GameObject.Find("BatterInfo_Condition").GetComponent<UILabel>();
		
		m_BatterInfoEx[0] = GameObject.Find("BatterInfo_ContactEx").GetComponent<UILabel>();
		m_BatterInfoEx[1] = GameObject.Find("BatterInfo_PowerEx").GetComponent<UILabel>();
		m_BatterInfoEx[2] = GameObject.Find("BatterInfo_RunningEx").GetComponent<UILabel>();
		
		m_BatterCondition = GameObject.Find("BatterInfo_ConditionState").GetComponent<UISprite>();
		
		m_PitcherInfo[0] = GameObject.Find("PitcherInfo_Controll").GetComponent<UILabel>();
		m_PitcherInfo[1] = GameObject.Find("PitcherInfo_Speed").GetComponent<UILabel>();
		m_PitcherInfo[2] = GameObject.Find("PitcherInfo_Sprit").GetComponent<UILabel>();
		m_PitcherInfo[3] = GameObject.Find("PitcherInfo_Condition").GetComponent<UILabel>();
		
		m_PitcherInfoEx[0] = GameObject.Find("PitcherInfo_ControllEx").GetComponent<UILabel>();
		m_PitcherInfoEx[1] = GameObject.Find("PitcherInfo_SpeedEx").GetComponent<UILabel>();
		m_PitcherInfoEx[2] = GameObject.Find("PitcherInfo_SpritEx").GetComponent<UILabel>();
		
		m_PitcherCondition = GameObject.Find("PitcherInfo_ConditionState").GetComponent<UISprite>();
		
		m_BatterLineUp = GameObject.Find("Batterarrow_text").GetComponent<UILabel>();
		
		
		BatterHiddenStat = GameObject.Find("BatterHiddenStat");
		PitcherHiddenStat = GameObject.Find("PitcherHiddenStat");
		
		// Hidden only after all of its child labels have been found, because Find cannot reach
		// children of an inactive group.
		m_PlayerInfoGroup.SetActive(false) ;
		
		//<GUI-Object>  
		WitnessToggle = GameObject.Find("AutoPlayToggle").GetComponent<UIToggle>();
		SetActiveWitnessToggle(false);

		//<GUI-Object>  
		WitnessCameraChangeBtn = GameObject.Find("AutoPlayCameraChangeBtn");
		WitnessCameraChangeBtn.SetActive(false);
//----------------------------------------------------------------------
		//AUTOCONTACT
		m_AutoContactButton = GameObject.Find("GuessButton");
		// Clicking the toggle runs OnPlayAutoContactButton, which stores the new value and
		// switches the hitter mode.
		m_AutoContactButton.GetComponent<UIButton>().ClickDelegate = OnPlayAutoContactButton;
		m_AutoContactButton.SetActive(false);
		
		m_LeadButton = GameObject.Find("LeadButton");
		m_LeadButton.GetComponent<UIButton>().ClickDelegate = OnPlayLeadButton;
		m_LeadButton.SetActive(false);
//----------------------------------------------------------------------
		m_BatterUI.Initialize();
		m_StickUI.Initialize(false);
		m_PitcherUI.Initialize();
		m_BaseButtonUI.Initialize();
		
		m_MainBoardUI.Initialize( del );
//----------------------------------------------------------------------
		SetAutnContactBtn();
		
		MatchDayUI 		= GameObject.Find("PlayMatchDayPoint");
		MatchDaytotalPoint 		= GameObject.Find("TotalPoint").GetComponent<UILabel>();
		MatchDayCurrentPoint 	= GameObject.Find("CurrentPoint").GetComponent<UILabel>();
		MatchDayCurrentString 	= GameObject.Find("CurrentType").GetComponent<UILabel>();
		MatchDayCurrentPoint2 	= GameObject.Find("CurrentPoint2").GetComponent<UILabel>();
		MatchDayCurrentString2 	= GameObject.Find("CurrentType2").GetComponent<UILabel>();
		
		// Only the first current-point label and the total are cleared here. The second label
		// keeps its scene text until a SCORE result is shown.
		MatchDayCurrentPoint.text = "0";
		MatchDayCurrentString.text = string.Empty;
		MatchDaytotalPoint.text = "0";
		
		MatchDayUI.SetActive(false);
	}
	
	public void InitData()
	{
		m_MainBoardUI.InitData();
	}
	
	/// <summary>
	/// SCORE results go to the second label slot and also add to MatchDayScorePoint. Every other
	/// record type replaces the first slot's text and points. Both slots get their text and value
	/// from MatchDayManager.CaculateCurrentGamePoint.
	/// </summary>
	public void UpdateMatchDayPoint(MATCHDAYRECORD eType)
	{
		if(eType != MATCHDAYRECORD.SCORE)
		{
			UpdateMatchdaypoint = eType;
			MatchDayManager.CaculateCurrentGamePoint( UpdateMatchdaypoint, out MaxtchDayScoreString, out MatchDayPoint );
		}
		else
		{
			UpdateMatchdaypoint2 = eType;
			MatchDayManager.CaculateCurrentGamePoint( UpdateMatchdaypoint2, out MaxtchDayScoreString2, out MatchDayPoint2 );
			// Accumulates, so two SCORE updates of 2 and 3 before the timeout display "+5".
			MatchDayScorePoint += MatchDayPoint2;
		}
		
		// Nothing appears until a stage method calls ShowMatchDayPoint.
		matchdayupdate = 1;
	}
	
	/// <summary>
	/// Always makes the panel visible and refreshes the total. The point labels are filled only
	/// when state is 1, and then the state moves to 2 so Update starts timing them out.
	/// </summary>
	public void ShowMatchDayPoint()
	{
		MatchDayUI.SetActive(true);
		
		if(matchdayupdate == 1)
		{
			matchdayupdate = 2;
			
			if(UpdateMatchdaypoint != MATCHDAYRECORD.MAX)
			{
				MatchDayCurrentString.text = MaxtchDayScoreString;
				// Positive points play one sound and get the "+" prefix. Zero and negative points
				// play the other sound and use the other color, so 0 shows as "0".
				if(MatchDayPoint > 0)
				{
					CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_TRAINING_EXP);
					MatchDayCurrentPoint.color = new Color(0.44f, 0.71f, 0.97f);
					MatchDayCurrentPoint.text = "+"+MatchDayPoint.ToString();
				}
				else
				{
					CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_DANGER);
					MatchDayCurrentPoint.color = new Color(0.78f, 0.0f, 0.0f);
					MatchDayCurrentPoint.text = MatchDayPoint.ToString();
				}
				
				MatchDayCurrentPoint.gameObject.SetActive(true);
			}
			
			if(UpdateMatchdaypoint2 != MATCHDAYRECORD.MAX)
			{
				// The color follows the sign of the latest SCORE point, while the text shows the
				// accumulated sum.
				if(MatchDayPoint2 > 0)
				{
					MatchDayCurrentPoint2.text = "+"+MatchDayScorePoint.ToString();
					MatchDayCurrentPoint2.color = new Color(0.44f, 0.71f, 0.97f);
				}
				else
				{
					MatchDayCurrentPoint2.text = MatchDayScorePoint.ToString();
					MatchDayCurrentPoint2.color = new Color(0.78f, 0.0f, 0.0f);
				}

				MatchDayCurrentString2.text = MaxtchDayScoreString2;
				
				MatchDayCurrentPoint2.gameObject.SetActive(true);
			}
		}
		
		// The total comes straight from MatchDayManager, so it stays correct even when no update
		// is pending.
		MatchDaytotalPoint.text = Singlton<MatchDayManager>.I.nCurrentGamePoint.ToString();
	}
	
	public void OnEnter()
	{
		// Entering a match-day game resets both timers, the SCORE sum and the state, and hides
		// both point labels. Any other mode hides the whole panel.
		if(GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
		{
			MatchDayUI.SetActive(true);
			MatchDayScorePoint = 0;
			MatchDayTimer = 0.0f;
			MatchDayTimer2 = 0.0f;
			MatchDayCurrentPoint.gameObject.SetActive(false);
			MatchDayCurrentPoint2.gameObject.SetActive(false);
			MatchDaytotalPoint.text = Singlton<MatchDayManager>.I.nCurrentGamePoint.ToString();
			
			matchdayupdate = 0;
		}else
		{
			MatchDayUI.SetActive(false);
		}
		
		
		// While the tutorial is active, the auto-contact value comes from TutoManager rather than
		// the saved game config, as it does in OnPlayAutoContactButton.
		if (Singlton<TutoManager>.I.GetActive() == true) {
			m_AutoContactButton.GetComponent<UIToggle>().value = Singlton<TutoManager>.I.GetAutoTracking ();
		} 
		else {
			m_AutoContactButton.GetComponent<UIToggle>().value = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_AutoTracking;
		}
	}
	
	/// <summary>
	/// Full teardown of the play screen. Compared with ShowUI_TurnEnd, it also hides the side info
	/// and the auto and lead buttons, resets the lead label to "X 1" and clears _Auto.
	/// </summary>
	public void OnExit()
	{
		HDLSceneManager	HDLSceneManager = (HDLSceneManager)(GlobalData.GetGameManager());
		
		m_BatterUI.OnExit();
		m_BaseButtonUI.OnExit();
		m_StickUI.OnExit();
		m_PitcherUI.OnExit(false);
		
		HDLSceneManager.ShowMinimapGroup( false );
		
		m_PlayerInfoGroup.SetActive(false) ;
		m_MainBoardUI.onExit();
		
		m_AutoContactButton.SetActive(false);
		m_LeadButton.transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7000158) + "X 1";
		m_LeadButton.SetActive(false);
		
		_Auto = false;
		
		MatchDayUI.SetActive(false);
		
		SetActiveWitnessCameraChangeBtn(false);
	}
	
	/// <summary>
	/// Marks hidden bonus stats on the side for the current play. It first blanks every Ex label
	/// and resets the colors of slots 0–2, then fills only the stats that have a nonzero bonus. For
	/// the batting side it reads the batter's card; otherwise it reads the defense team's pitcher's
	/// card and also passes that card to m_PitcherUI.
	/// </summary>
	void UpdateHiddenStat()
	{
		HDLSceneManager	HDLSceneManager = (HDLSceneManager)(GlobalData.GetGameManager());
	
		PlayerCard PlayerCardInfo = null;
		bool isBatterOrPitcher = true;
		
		BatterHiddenStat.SetActive( false );
		PitcherHiddenStat.SetActive( false );
		
		for(int i=0; i<m_BatterInfoEx.Length; ++i)
		{
			m_BatterInfoEx[i].text = string.Empty;
			m_PitcherInfoEx[i].text = string.Empty;
			
			m_BatterInfo[i].color = Color.white;
			m_PitcherInfo[i].color = Color.white;
		}

		// The batter view is chosen unless the inning is top with g_bMyHomeGround set, or bottom
		// with it clear.
		if(HDLSceneManager.m_InningType == INNING_TYPE.eIT_TOP)
		{
			if(GlobalData.g_bMyHomeGround)
				isBatterOrPitcher = false;
		}else
		{
			if(!GlobalData.g_bMyHomeGround)
				isBatterOrPitcher = false;
		}
		
		if(isBatterOrPitcher)
		{
			{
				AIPlayer Player = ((HDLSceneManager)(GlobalData.GetGameManager())).m_HDLHitScene.m_PlayerBatter;
				PlayerCardInfo = Player.m_AIPlayerData.GetPlayerCardInfo();
				
				for(int i=0; i<PlayerCardInfo.HiddenAddStatus.Length; ++i)
				{
					if(PlayerCardInfo.HiddenAddStatus[i] != 0)
					{
						// The checks compare the array index with enum values, so HiddenAddStatus
						// must be laid out in PLAYERCARD_ADD_STAT order.
						if(i == (int)PLAYERCARD_ADD_STAT.C_SPEED)
						{
							if(PlayerCardInfo.HiddenAddStatus[i] > 0)
							{
								// Positive values get a "+ " prefix with a space. Negative values
								// already print their own minus sign.
								m_BatterInfoEx[2].text = "+ "+PlayerCardInfo.HiddenAddStatus[i];
							}else
							{
								m_BatterInfoEx[2].text = PlayerCardInfo.HiddenAddStatus[i].ToString();
							}
							
							m_BatterInfo[2].color = new Color(255/255.0f, 171/255.0f, 0/255.0f);
						}
						else if(i == (int)PLAYERCARD_ADD_STAT.B_POWER)
						{
							if(PlayerCardInfo.HiddenAddStatus[i] > 0)
							{
								m_BatterInfoEx[1].text = "+ "+PlayerCardInfo.HiddenAddStatus[i];
							}else
							{
								m_BatterInfoEx[1].text = PlayerCardInfo.HiddenAddStatus[i].ToString();
							}

							m_BatterInfo[1].color = new Color(255/255.0f, 171/255.0f, 0/255.0f);
						}
						else if(i == (int)PLAYERCARD_ADD_STAT.B_LCONTACT || 
								i == (int)PLAYERCARD_ADD_STAT.B_RCONTACT)
						{
							// Left and right contact are averaged with integer division, which
							// truncates toward zero: L=3, R=0 gives 1, and L=-3, R=0 gives -1. The
							// branch runs for whichever of the two indices is nonzero, and both
							// runs write the same text.
							int iCount = (PlayerCardInfo.HiddenAddStatus[(int)PLAYERCARD_ADD_STAT.B_LCONTACT] + 
										  PlayerCardInfo.HiddenAddStatus[(int)PLAYERCARD_ADD_STAT.B_RCONTACT]) / 2;
							
							if(iCount > 0)
							{
								m_BatterInfoEx[0].text = "+ "+iCount;
							}else
							{
								m_BatterInfoEx[0].text = iCount.ToString();
							}
							
							m_BatterInfo[0].color = new Color(255/255.0f, 171/255.0f, 0/255.0f);
						}
						
						// The marker shows as soon as any index is nonzero, including indices none
						// of the branches above display.
						BatterHiddenStat.SetActive( true );
					}	
				}
			}
		}else
		{
			{
				AIPlayer Player = ((HDLSceneManager)(GlobalData.GetGameManager())).GetAIPlayerManager().m_DefenseTeam.GetPitcher();
				PlayerCardInfo = Player.m_AIPlayerData.GetPlayerCardInfo();
				
				for(int i=0; i<PlayerCardInfo.HiddenAddStatus.Length; ++i)
				{
					if(PlayerCardInfo.HiddenAddStatus[i] != 0)
					{
						if(i == (int)PLAYERCARD_ADD_STAT.P_CONTROL)
						{
							if(PlayerCardInfo.HiddenAddStatus[i] > 0)
							{
								m_PitcherInfoEx[0].text = "+ "+PlayerCardInfo.HiddenAddStatus[i];
							}else
							{
								m_PitcherInfoEx[0].text = PlayerCardInfo.HiddenAddStatus[i].ToString();
							}

							m_PitcherInfo[0].color = new Color(255/255.0f, 77/255.0f, 0/255.0f);
						}
						else if(i == (int)PLAYERCARD_ADD_STAT.P_SPEED)
						{
							if(PlayerCardInfo.HiddenAddStatus[i] > 0)
							{
								m_PitcherInfoEx[1].text = "+ "+PlayerCardInfo.HiddenAddStatus[i];
							}else
							{
								m_PitcherInfoEx[1].text = PlayerCardInfo.HiddenAddStatus[i].ToString();
							}

							m_PitcherInfo[1].color = new Color(255/255.0f, 77/255.0f, 0/255.0f);
						}
						else if(i == (int)PLAYERCARD_ADD_STAT.C_SPIRITS)
						{
							if(PlayerCardInfo.HiddenAddStatus[i] > 0)
							{
								m_PitcherInfoEx[2].text = "+ "+PlayerCardInfo.HiddenAddStatus[i];
							}else
							{
								m_PitcherInfoEx[2].text = PlayerCardInfo.HiddenAddStatus[i].ToString();
							}

							m_PitcherInfo[2].color = new Color(255/255.0f, 77/255.0f, 0/255.0f);
						}
						
						PitcherHiddenStat.SetActive( true );
					}	
				}
				
				// Only the pitcher branch forwards the card to the pitcher panel.
				m_PitcherUI.UpdateHiddenStat(PlayerCardInfo);
			}
		}
	}
	
	/// <summary>
	/// Runs the stick UI every frame. It times out the match-day labels only in state 2 and only in
	/// match-day mode.
	/// </summary>
	public void Update()
	{
		m_StickUI.Update();
		
		if(matchdayupdate == 2 && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
		{
			if(UpdateMatchdaypoint != MATCHDAYRECORD.MAX)
			{
				// The check comes before the increment, so a label stays up for the first frame
				// past 3 seconds before it is hidden. Setting the record back to MAX stops further
				// timing of that slot.
				if(MatchDayTimer >= 3.0f)
				{
					MatchDayCurrentPoint.gameObject.SetActive(false);
					
					UpdateMatchdaypoint = MATCHDAYRECORD.MAX;
					MatchDayTimer = 0.0f;
				}
				
				// Uses RealTime's delta rather than Time, so the 3-second display follows the
				// RealTime clock.
				MatchDayTimer += RealTime.deltaTime;
			}

			if(UpdateMatchdaypoint2 != MATCHDAYRECORD.MAX)
			{
				if(MatchDayTimer2 >= 3.0f)
				{
					MatchDayCurrentPoint2.gameObject.SetActive(false);
					
					UpdateMatchdaypoint2 = MATCHDAYRECORD.MAX;
					MatchDayTimer2 = 0.0f;
					// The SCORE sum resets only when its label times out. Later SCORE updates
					// inside the 3 seconds keep adding to the shown total.
					MatchDayScorePoint = 0;
				}
				
				MatchDayTimer2 += RealTime.deltaTime;
			}
			
			// Once both labels are hidden, the state returns to 0, so the next ShowMatchDayPoint
			// only refreshes the total.
			if(!MatchDayCurrentPoint.gameObject.activeSelf && !MatchDayCurrentPoint2.gameObject.activeSelf)
			{
				matchdayupdate = 0;
			}
		}
	}
	
	public void SetContactPosition( Vector3 Pos )
	{
		m_BatterUI.SetContactPosition(Pos);
	}
	
	/// <summary>
	/// Hides the per-play panels between turns but leaves the side info, the buttons and _Auto
	/// untouched, unlike OnExit.
	/// </summary>
	public void ShowUI_TurnEnd()
	{
		HDLSceneManager	HDLSceneManager = (HDLSceneManager)(GlobalData.GetGameManager());
		
		m_BatterUI.OnExit();
		m_BaseButtonUI.OnExit();
		m_StickUI.OnExit();
		m_PitcherUI.OnExit(false);
		HDLSceneManager.ShowMinimapGroup( false );

		m_MainBoardUI.onExit();

		if(GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
		{
			MatchDayUI.SetActive(false);
		}

		SetActiveWitnessCameraChangeBtn(false);
	}

	/// <summary>
	/// Batter-ready stage. It refreshes the hidden stats and match-day points, shows the
	/// auto-contact toggle, and shows the lead button only when there is at least one base runner.
	/// </summary>
	public void ShowUI_StealBase()
	{
		UpdateHiddenStat();
		
		if(GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
			ShowMatchDayPoint();
		
		HDLSceneManager HDLSceneManager = (HDLSceneManager)(GlobalData.GetGameManager());
		
		m_PitcherUI.OnExit( false);
		
		if (Singlton<TutoManager>.I.GetActive() == true) {
			m_AutoContactButton.SetActive (true);
		} 
		else {
			m_AutoContactButton.SetActive(true);
		}
		m_LeadButton.SetActive((HDLSceneManager.GetAIPlayerManager().GetBaseRunnerCount() > 0));
		
		// Skipped once ShowFixPosition has run its Auto animation in this pitch cycle.
		if(!_Auto)
			ShowFixPosition();

		m_StickUI.ShowBatterReadyUI();
		m_BaseButtonUI.ShowBatterReadyUI();
		m_BatterUI.OnEnter();
		
		HDLSceneManager.ShowMinimapGroup( true );
		m_MainBoardUI.ShowReady();
		
	}
	
	/// <summary>
	/// Pitch has started. This stage hides the side info and clears _Auto so the next ready stage
	/// plays the fix animation again. Play types other than pitcher and batter only get these
	/// shared steps.
	/// </summary>
	public void ShowUI_ThrowMotion()
	{
		HDLSceneManager HDLSceneManager = ((HDLSceneManager)(GlobalData.GetGameManager()));
		
		m_PlayerInfoGroup.SetActive(false) ;
		_Auto = false;
		
		m_MainBoardUI.ShowBatterSwing();
		
		if(GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
		{
			MatchDayUI.SetActive(true);
		}
		
		if(HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
		{	
			m_PitcherUI.ShowPitcherThrowUI();
			m_BaseButtonUI.ShowThrowUI();
		}
		else if(HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
		{
			m_StickUI.ShowSwingUI();
			m_BatterUI.ShowSwingUI();
			m_BaseButtonUI.OnExit();

			m_AutoContactButton.SetActive(false);
			m_LeadButton.SetActive(false);
		}
	}
	
	public void UpdateBatPos()
	{             
		m_BatterUI.UpdateBatPos();
	}
	
	public void ShowUI_Throw()
	{
		m_PitcherUI.ShowPitcherThrowBallUI();
		m_BaseButtonUI.ShowThrowUI();
	}
	
	public void ShowUI_ThrowTiming()
	{
		m_StickUI.ShowThrowTimingUI();
		m_PitcherUI.ShowPitcherThrowTimingUI();
		m_BaseButtonUI.ShowThrowTimingUI();
	}
	
	/// <summary>
	/// Pitcher play shows the end-of-throw result at the screen-space spot from calPosition. Batter
	/// play reuses the position of the newest marker that AddPitchZoneBall placed.
	/// </summary>
	public void ShowUI_ThrowEnd( bool strike )
	{
		HDLSceneManager HDLSceneManager = ((HDLSceneManager)(GlobalData.GetGameManager()));
		
		if(HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
		{
			// A non-strike with GetBallCount already at 3 or more skips the result display and
			// hides the panel and left stick.
			if(!strike && HDLSceneManager.GetBallCount() >= 3)
			{
				m_PitcherUI.OnExit(false );
				m_StickUI.LStickHide();
			}else
			{
				m_PitcherUI.ShowPitcherThrowEndUI( strike, calPosition() );
				m_BaseButtonUI.ShowThrowEndUI();
			}
		}
		else if(HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
		{	
			if(!strike && HDLSceneManager.GetBallCount() >= 3)
			{
				m_BatterUI.OnExit();
				m_StickUI.LStickHide();
			}else
			{
				// Without a prior AddPitchZoneBall, the list is empty and the batter gets no
				// strike display.
				if(m_PitchZoneBallList.Count > 0)
				{
					GameObject	go	= m_PitchZoneBallList[m_PitchZoneBallList.Count-1];
					
					m_BatterUI.ShowStrikeUI( strike, go.transform.localPosition );
				}
			}
		}
	}

	public void ShowUI_CalcPitching()
	{
		HDLSceneManager HDLSceneManager = ((HDLSceneManager)(GlobalData.GetGameManager()));
		
		if(HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
		{
			m_StickUI.ShowSkipUI();
			m_PitcherUI.OnExit(true);
			m_StickUI.LStickHide();
		}
		else if(HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
		{
			m_StickUI.ShowSkipUI();
			m_BatterUI.OnExit();
		}
	}
	
	public void ShowUI_HomeRunCamera()
	{
		HDLSceneManager HDLSceneManager = ((HDLSceneManager)(GlobalData.GetGameManager()));
		
		if(HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
		{	
			m_StickUI.OnExit();
			m_BaseButtonUI.OnExit();
			m_PitcherUI.OnExit(false);
		}
		else if(HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
		{
			m_BaseButtonUI.OnExit();
			m_BatterUI.ShowHitUI();
			m_StickUI.OnExit();
			
			m_AutoContactButton.SetActive(false);
			m_LeadButton.SetActive(false);
		}
		
		m_PlayerInfoGroup.SetActive(false) ;
		
		SetActiveWitnessCameraChangeBtn(false);
	}
	
	public void ShowUI_BroadCastCamera()
	{
		HDLSceneManager HDLSceneManager = ((HDLSceneManager)(GlobalData.GetGameManager()));
		
		if(HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
		{	
			m_StickUI.LStickHide();
			// The number is a string table ID used as the right-stick label. ShowUI_ControlWait
			// uses the same one.
			m_StickUI.SetRStickText( 1060514 );
			m_BaseButtonUI.ShowRelayUI();
			m_PitcherUI.OnExit(false);
		}
		else if(HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
		{
			m_BaseButtonUI.ShowBatterHitUI();
			m_BatterUI.ShowHitUI();
			m_StickUI.LStickHide();	
			m_AutoContactButton.SetActive(false);
			m_LeadButton.SetActive(false);
		}
		
		m_PlayerInfoGroup.SetActive(false) ;
		
		SetActiveWitnessCameraChangeBtn(false);
	}
	
	/// <summary>
	/// Pitcher-ready stage. The hidden stats are refreshed after the stick and pitcher ready UIs
	/// are shown, and the base buttons and batter panel are hidden.
	/// </summary>
	public void ShowUI_Prepare()
	{
		if(GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
			ShowMatchDayPoint();
		
		HDLSceneManager HDLSceneManager = (HDLSceneManager)(GlobalData.GetGameManager());
		
		m_StickUI.ShowPitcherReadyUI();
		m_PitcherUI.ShowPitcherReadyUI();
		
		UpdateHiddenStat();
		
		
		m_BaseButtonUI.OnExit();
		
		if(!_Auto)
			ShowFixPosition();
		
		HDLSceneManager.ShowMinimapGroup( true );
		
		m_BatterUI.OnExit();
		m_MainBoardUI.ShowReady();
	}

	/// <summary>
	/// Only switches the batter panel off, shows the board, and shows the witness camera button.
	/// The other panels are left as they were.
	/// </summary>
	public void ShowUI_WitnessMode()
	{
		m_BatterUI.OnExit();
		m_MainBoardUI.ShowReady();
		SetActiveWitnessCameraChangeBtn( true );
	}
	
	public void ShowUI_ControlWait()
	{
		if(GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
			MatchDayUI.SetActive(true);	
		
		m_StickUI.ShowControlWaitUI();
		HDLSceneManager HDLSceneManager = ((HDLSceneManager)(GlobalData.GetGameManager()));
		
		if(HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
		{	
			m_StickUI.LStickHide();
			m_StickUI.SetRStickText( 1060514 );
			m_BaseButtonUI.ShowRelayUI();
			m_PitcherUI.OnExit(false);
			m_MainBoardUI.ShowBatterSwing();
		}
		else if(HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
		{
			m_BatterUI.OnExit();
			m_BaseButtonUI.ShowBatterHitUI();
			m_StickUI.LStickHide();
			m_AutoContactButton.SetActive(false);
			m_LeadButton.SetActive(false);
		}
		
		m_PlayerInfoGroup.SetActive(false) ;
		
		SetActiveWitnessCameraChangeBtn(false);
		
	}
	public void ShowUI_DeadBall()
	{
		HDLSceneManager	HDLSceneManager = (HDLSceneManager)(GlobalData.GetGameManager());
		
		m_BatterUI.OnExit();
		m_PitcherUI.OnExit(false);
		m_StickUI.ShowSkipUI();
		
		HDLSceneManager.ShowMinimapGroup( false );
		m_MainBoardUI.onExit();
		
		if(GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
			MatchDayUI.SetActive(false);
		
		m_PlayerInfoGroup.SetActive(false) ;
		SetActiveWitnessCameraChangeBtn(false);
	}
	
	//現在の球種順で表示
	public void SetCurrentPredict( int index, bool bActive )
	{
		m_PitcherUI.SetCurrentPredict(index, bActive);
	}
	public void UpdatePitchGauge( float fPitchGaugeScaleValue )
	{
		m_PitcherUI.UpdatePitchGauge( fPitchGaugeScaleValue );
	}
	
	//--------------------------------------------------------------------------------
	private void SetAutnContactBtn()
	{
		if (Singlton<TutoManager>.I.GetActive () == true) {
			m_StickUI.SetAutnContact (Singlton<TutoManager>.I.GetAutoTracking ());
		} 
		else {
			m_StickUI.SetAutnContact (GlobalData.GetLevelManager ().m_GameDataStorage.m_GameConfigData.m_AutoTracking);
		}
	}
	
	/// <summary>
	/// Each click asks the scene manager for the new lead count and labels it one-based, so a
	/// returned 0 shows "X 1" and a returned 1 shows "X 2".
	/// </summary>
	private void OnPlayLeadButton() 
	{
		HDLSceneManager HDLSceneManager = ((HDLSceneManager)(GlobalData.GetGameManager()));
		
		if(HDLSceneManager != null)
		{
			int iCount = HDLSceneManager.OnLeadChangeBtn();
			
 			m_LeadButton.transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7000158) + "X "+(iCount+1);
		}
	}
	
	//튜토용.
	public int Tuto_OnPlayLeadButton()
	{
		HDLSceneManager HDLSceneManager = ((HDLSceneManager)(GlobalData.GetGameManager()));
		
		if(HDLSceneManager != null)
		{
			int iCount = HDLSceneManager.OnLeadChangeBtn();
			
 			m_LeadButton.transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7000158) + "X "+(iCount+1);
			return iCount;
		}
		
		return 0;
	}
	
	/// <summary>
	/// Writes the toggle's new value to the tutorial manager or the saved config, then sets the
	/// hitter mode to GUESS when it is on and NONE when it is off. It finally re-reads that same
	/// source into the stick UI, so the stick matches what was stored.
	/// </summary>
	public void OnPlayAutoContactButton()
	{
		if (Singlton<TutoManager>.I.GetActive () == true) {
			Singlton<TutoManager>.I.SetAutoTracking (m_AutoContactButton.GetComponent<UIToggle> ().value);
		} else {
			GlobalData.GetLevelManager ().m_GameDataStorage.m_GameConfigData.m_AutoTracking = m_AutoContactButton.GetComponent<UIToggle> ().value;
		}
		
		HDLSceneManager HDLSceneManager = ((HDLSceneManager)(GlobalData.GetGameManager()));
		if(!m_AutoContactButton.GetComponent<UIToggle>().value)
		{
			HDLSceneManager.m_HDLHitScene.m_SceneState.SetHitterMode( HDLS_HITTER_MODE.eHDLS_HM_NONE );
		}else
		{
			HDLSceneManager.m_HDLHitScene.m_SceneState.SetHitterMode( HDLS_HITTER_MODE.eHDLS_HM_GUESS );
			// ミッション 「オート（推定）を使って打つ」 に関して 
			if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE ){
				GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission( eMissionValue.IS_CHECK_AUTOCONTACT, 1 );
			}
		}
		
		if (Singlton<TutoManager>.I.GetActive () == true) {
			m_StickUI.SetAutnContact (Singlton<TutoManager>.I.GetAutoTracking ());
		} 
		else {
			m_StickUI.SetAutnContact (GlobalData.GetLevelManager ().m_GameDataStorage.m_GameConfigData.m_AutoTracking);
		}
	}
	
	public void CancelStick()
	{
		m_StickUI.CancelStick();
	}
	
	//選手情報
	public void SetPlayerInfo()
	{
		HDLSceneManager	HDLSceneManager = ((HDLSceneManager)(GlobalData.GetGameManager()));
		m_PlayerBatterCard.DisplayPlayerCard(HDLSceneManager.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo(),true,(int)HDLSceneManager.GetAIPlayerManager().m_AttackTeam.GetSimulationTeamData().m_eLeague == (int)TEAM_LEAGUE.AL ? true : false,true);
	
		int contactCount = 0;
		// When the pitcher's hand is one of these three values, the batter's left contact is
		// shown; otherwise the right contact is shown.
		if(HDLSceneManager.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTLH ||
		   HDLSceneManager.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTRH ||
		   HDLSceneManager.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTBH)
		   contactCount = (int)HDLSceneManager.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.BatterContactL(false);
		else
			contactCount = (int)HDLSceneManager.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.BatterContactR(false);
		
		int powerCount = (int)HDLSceneManager.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.BatterPower(false);
		int speedCount = (int)HDLSceneManager.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.CommonSpeed(AIPLAYER_ROLE.eAPR_HITTER,false);
		
		m_BatterInfo[0].text = contactCount.ToString();
		m_BatterInfo[1].text = powerCount.ToString();
		m_BatterInfo[2].text = speedCount.ToString();
		// Above BAD the label is white, WORST and BAD each get their own color, and any other
		// value keeps the label's previous color.
		if(HDLSceneManager.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo().GetGameCondition() > (int)BPLAYER_CONDITION_STATE.eBPCS_BAD)
		{
			 m_BatterInfo[3].color = Color.white;
		}
		m_BatterInfo[3].text = PlayerCardDisPlay_s.GetConditionPer(HDLSceneManager.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo().GetGameCondition());
		if(HDLSceneManager.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo().GetGameCondition() == (int)BPLAYER_CONDITION_STATE.eBPCS_WORST)
		{
			 m_BatterInfo[3].color = new Color(179/255.0f,179/255.0f,180/255.0f);
		}
		if(HDLSceneManager.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo().GetGameCondition() == (int)BPLAYER_CONDITION_STATE.eBPCS_BAD)
		{
			 m_BatterInfo[3].color = new Color(29/255.0f,190/255.0f,233/255.0f);
		}
		// Sprite names are one-based: condition 0 uses "condition_1".
		m_BatterCondition.spriteName = "condition_"+(HDLSceneManager.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo().GetGameCondition()+1);
		// The lineup index is shown one-based, so index 0 shows "1".
		m_BatterLineUp.text = (HDLSceneManager.GetAIPlayerManager().m_AttackTeam.GetBatterCurrLineUP(HDLSceneManager.m_HDLHitScene.m_PlayerBatter)+1).ToString();
		
		m_PlayerPitcherCard.DisplayPlayerCard(HDLSceneManager.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo(),true,(int)HDLSceneManager.GetAIPlayerManager().m_AttackTeam.GetSimulationTeamData().m_eLeague == (int)TEAM_LEAGUE.AL ? true : false,true);
		
		int speedCount2 = (int)HDLSceneManager.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.PitcherSpeed(false);
		int controlCount = (int)HDLSceneManager.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.PitcherControl(false);
		int spiritsCount = (int)HDLSceneManager.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.PitcherSpirits(false);
		
		m_PitcherInfo[0].text = controlCount.ToString();
		m_PitcherInfo[1].text = speedCount2.ToString();
		m_PitcherInfo[2].text = spiritsCount.ToString();
		if(HDLSceneManager.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetGameCondition() > (int)BPLAYER_CONDITION_STATE.eBPCS_BAD)
		{
			 m_PitcherInfo[3].color = Color.white;
		}
		m_PitcherInfo[3].text = PlayerCardDisPlay_s.GetConditionPer(HDLSceneManager.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetGameCondition());
		if(HDLSceneManager.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetGameCondition() == (int)BPLAYER_CONDITION_STATE.eBPCS_WORST)
		{
			 m_PitcherInfo[3].color = new Color(179/255.0f,179/255.0f,180/255.0f);
		}
		if(HDLSceneManager.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetGameCondition() == (int)BPLAYER_CONDITION_STATE.eBPCS_BAD)
		{
			 m_PitcherInfo[3].color = new Color(29/255.0f,190/255.0f,233/255.0f);
		}
		m_PitcherCondition.spriteName = "condition_"+(HDLSceneManager.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetGameCondition()+1);
		
		ShowSideInfo(true, true);
	}
	
	/// <summary>
	/// Adds a marker for the last pitch and dims the earlier ones. Batter play maps the pitch into
	/// the batter zone's frame; otherwise the marker goes into the pitcher zone. The new marker is
	/// appended last, which ShowUI_ThrowEnd relies on.
	/// </summary>
	public void AddPitchZoneBall( bool bBatter = false )
	{
		if(m_PitchZoneBallList.Count > 0)
		{
			for(int i=0;i<m_PitchZoneBallList.Count; ++i)
			{
				// The previous newest marker is switched on here, so each marker becomes active
				// when the next one is added.
				if(i == m_PitchZoneBallList.Count-1)
					m_PitchZoneBallList[i].SetActive( true );
				
				UITexture[] uit = m_PitchZoneBallList[i].GetComponentsInChildren<UITexture>();
				for(int j=0; j<uit.Length;++j)
				{
					// Older markers fade by 0.2 per step of age. With 3 existing markers, they get
					// alpha 0.4, 0.6 and 0.8, and anything that would reach 0 or below is set to
					// 0.1.
					float a = 1.0f - (m_PitchZoneBallList.Count - i) * 0.2f;
					if(a <= 0.0f)
						a = 0.1f;
					
					uit[j].color = new Color( uit[j].color.r, uit[j].color.g, uit[j].color.b, a );
				}
			}
		}
		
		HDLSceneManager HDLSceneManager = (HDLSceneManager)(GlobalData.GetGameManager());
		HDLHitScene HSScene = HDLSceneManager.m_HDLHitScene;
		Camera	cCamera = null;
		
		cCamera = HSScene.m_CameraManager.GetPitchCamera();
			
		GameObject go = (GameObject)(GameObject.Instantiate(Resources.Load("UI/PitchZone_BallGroup"))); 
		UITexture[] ui = go.GetComponentsInChildren<UITexture>();
		
		UITexture Red = null;
		UITexture White = null;
		
		// The prefab must contain both named textures. The strike check at the end disables one of
		// them.
		for(int i=0; i<ui.Length; ++i)
		{
			if(ui[i].name == "PitchZone_Ball")
			{
				White = ui[i];
			}else if(ui[i].name == "PitchZone_Ball_ball")
			{
				Red = ui[i];
			}
		}
		
		// The screen's height-to-width ratio compared with 480:800. At 1024x768 this is 1.6/1.28 =
		// 1.25, so offsets scale by 1.25. At 1920x1080 it is 0.9375, and every use below falls
		// back to a scale of 1.
		float fRate = (float)Screen.height / 480 /( (float)Screen.width / 800 );
		
		if(bBatter)
		{
			Vector3 FinalPitchPosition = HSScene.m_PitchFinalPos;
			// The batter view is mirrored, so x is flipped before projecting through the pitch
			// camera and back through the UI camera.
			FinalPitchPosition.x *= -1;
			Vector3 Pos = cCamera.WorldToScreenPoint( FinalPitchPosition );
			Vector3 changePos = HSScene.m_SceneUI.GetUICameraObj().GetComponent<Camera>().ScreenToWorldPoint( Pos );

			if(HSScene.m_PlayerBatter.IsLeftHitter())
			{
	  			changePos.x *= 235;
				changePos.y *= 235;
				
				if(fRate > 1.0f)
				{
					changePos.x *= fRate;
					changePos.y *= fRate;
				}
			}else
			{
	  			changePos.x *= 240;
				changePos.y *= 240;
				
				if(fRate > 1.0f)
				{
					changePos.x *= fRate;
					changePos.y *= fRate;
				}
			}
			
			// The batter zone origin is shifted to its bottom-left corner and the pitcher zone
			// origin to its bottom-right corner. Their difference is the offset between the two
			// zone frames.
			Vector3 BatterZonePos = m_BatterUI.m_BatterZone.transform.position;
			Vector3 PitcherZonePos = m_PitcherUI.m_PitcherZone.transform.position;
			
			float fXHalf = m_BatterUI.m_BatterZone.GetComponent<UISprite>().width * 0.5f;
			if(fXHalf < 0)
				fXHalf *= -1;
			float fYHalf = m_BatterUI.m_BatterZone.GetComponent<UISprite>().height * 0.5f;
			
			BatterZonePos.x-=(fXHalf);
			BatterZonePos.y-=(fYHalf);
			
			float PXHalf = m_PitcherUI.m_PitcherZone.GetComponent<UISprite>().width * 0.5f;
			float PYHalf = m_PitcherUI.m_PitcherZone.GetComponent<UISprite>().height * 0.5f;
			
			PitcherZonePos.x+=(PXHalf);
			PitcherZonePos.y-=(PYHalf);
			
			Vector3 OffSetPos = PitcherZonePos - BatterZonePos;
			
			// The ratio of the zone heights rescales a position measured against the pitcher zone
			// to the batter zone's size.
			float fRatio = fYHalf * 2 / (PYHalf * 2) ;
			
			changePos.x *= fRatio;
			changePos.y *= fRatio;
					
			changePos -= OffSetPos;
			
			go.transform.parent = m_BatterUI.m_BatterZone.transform;
			// Assigning parent keeps the world transform, so the local scale is reset to one after
			// reparenting.
			go.transform.localScale = Vector3.one;
			
			if(HSScene.m_PlayerBatter.IsLeftHitter())
			{
				changePos.x += (fRate > 1.0f ? fRate : 1.0f) * 33.0f;
				changePos.y += (fRate > 1.0f ? fRate : 1.0f) * 53.0f;
			}
			else
			{
				changePos.x += (fRate > 1.0f ? fRate : 1.0f) * 35.0f;
				changePos.y += (fRate > 1.0f ? fRate : 1.0f) * 53.0f;
			}
			
			changePos.z = 1.0f;
			go.transform.localPosition = changePos;
			
			
			m_PitchZoneBallList.Add( go );		
		}else{
			Vector3 Pos = cCamera.WorldToScreenPoint( HSScene.m_PitchFinalPos );
			Vector3 changePos = HSScene.m_SceneUI.GetUICameraObj().GetComponent<Camera>().ScreenToWorldPoint( Pos );
			
			
			changePos.x *= (fRate > 1.0f ? fRate : 1.0f) * 240;
			changePos.y *= (fRate > 1.0f ? fRate : 1.0f) * 240;
			changePos.x-=((fRate > 1.0f ? fRate : 1.0f) * 32);
			changePos.y+=((fRate > 1.0f ? fRate : 1.0f) * 18);
			changePos.z = 1.0f;
			
			go.transform.parent = m_PitcherUI.m_PitcherZone.transform;
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = changePos;
			
			m_PitchZoneBallList.Add( go );	
		}
		
		// Inside the strike zone the "PitchZone_Ball_ball" texture is hidden; outside it,
		// "PitchZone_Ball" is hidden.
		if(HSScene.IsBallInStrikeZone())
		{
			Red.enabled = false;
		}else
		{
			White.enabled = false;
		}		
	}

	public void ActiveAllBall( bool bActive )
	{
		for(int i=0;i<m_PitchZoneBallList.Count; ++i)
		{
			m_PitchZoneBallList[i].SetActive( bActive );
		}
	}
	
	/// <summary>
	/// Destroy takes effect at the end of the frame, but the list is cleared at once, so it never
	/// keeps references to destroyed markers.
	/// </summary>
	public void ClearPitchZoneBall()
	{
		for(int i=0;i<m_PitchZoneBallList.Count; ++i)
		{
			GameObject.Destroy( m_PitchZoneBallList[i] );
		}
		
		m_PitchZoneBallList.Clear();
	}
	
	public void AdjustPitcherStrikeZone()
	{
		m_PitcherUI.AdjustStrikeZone();
	}
	
	public HDLPitcherUI GetPitcherUI()
	{
		return m_PitcherUI;
	}
	
	/// <summary>
	/// Repeats the pitcher-view mapping of AddPitchZoneBall without creating a marker, returning
	/// the local position within the pitcher zone.
	/// </summary>
	private Vector3 calPosition()
	{
		HDLSceneManager HDLSceneManager = (HDLSceneManager)(GlobalData.GetGameManager());
		HDLHitScene HSScene = HDLSceneManager.m_HDLHitScene;
		Camera	cCamera = null;
		
		cCamera = HSScene.m_CameraManager.GetPitchCamera();
			
		float fRate = (float)Screen.height / 480 /( (float)Screen.width / 800 );
		
		Vector3 Pos = cCamera.WorldToScreenPoint( HSScene.m_PitchFinalPos );
		Vector3 changePos = HSScene.m_SceneUI.GetUICameraObj().GetComponent<Camera>().ScreenToWorldPoint( Pos );
		
		
		changePos.x *= (fRate > 1.0f ? fRate : 1.0f) * 240;
		changePos.y *= (fRate > 1.0f ? fRate : 1.0f) * 240;
		changePos.x-=((fRate > 1.0f ? fRate : 1.0f) * 32);
		changePos.y+=((fRate > 1.0f ? fRate : 1.0f) * 18);
		changePos.z = 1.0f;
		
		return changePos;
	}
	
	//サイドビジョン
	
	public void ShowSideInfoButton (GameObject _go) 
	{
		if (_miniActive)
		{
			ShowSideInfo(false);
		}else
		{
			ShowSideInfo(true);
		}
	}
	
	/// <summary>
	/// The _Auto parameter hides the field of the same name. When it is true, the open or close
	/// animation is followed at once by ShowFixPosition, which may set the field and leaves
	/// _miniActive false.
	/// </summary>
	public void ShowSideInfo (bool _Show, bool _Auto = false)
	{
		if ( _Show )
		{
			R_Ani.animation.Play("Eff_15_Anchor-right_Open");
			L_Ani.animation.Play("Eff_15_Anchor-left_Open");
			this._miniActive = true;
		}else
		{
			R_Ani.animation.Play("Eff_15_Anchor-right_Close");
			L_Ani.animation.Play("Eff_15_Anchor-left_Close");
			this._miniActive = false;
		}
		
		if ( _Auto )
		{
			ShowFixPosition();
			this._miniActive = false;
		}
	}
	
	/// <summary>
	/// Plays the Auto animation when the main UI's m_Change flag is set, then clears the flag and
	/// sets _Auto. Otherwise it plays the Fix animation. Either way _miniActive ends up false, so
	/// the next side-button click opens the panels.
	/// </summary>
	public void ShowFixPosition()
	{
		if ( !this.m_PlayerInfoGroup.activeSelf )
		{
			this.m_PlayerInfoGroup.SetActive(true);
		}
		
		HDLSceneManager	HDLSceneManager = (HDLSceneManager)(GlobalData.GetGameManager());
		
		if ( HDLSceneManager.m_MainUI.m_Change )
		{
			R_Ani.animation.Play("Eff_15_Anchor-right_Auto");
			L_Ani.animation.Play("Eff_15_Anchor-left_Auto");
		
			if ( HDLSceneManager.m_PlayType !=  PLAY_SCENE_TYPE.ePST_WITNESS )
			{
				HDLSceneManager.m_MainUI.m_Change = false;
			}else
			{
				HDLSceneManager.m_MainUI.m_Change = false;
			}
			
			this._Auto = true;
		}else
		{
			R_Ani.animation.Play("Eff_15_Anchor-right_Fix");
			L_Ani.animation.Play("Eff_15_Anchor-left_Fix");
		}
		
		this._miniActive = false;
	}
	
	public bool IsAutoPlayToggle()
	{
		return WitnessToggle.value;
	}
	/// <summary>
	/// Assigns through the value property, whereas SetWitnessToggleValue calls Set with false as
	/// its second argument.
	/// </summary>
	public void SetWitness(bool value)
	{
		WitnessToggle.value = value;
	}
	public void SetWitnessToggleValue(bool Value)
	{
		WitnessToggle.Set(Value, false);
	}
	public void SetAutoPlayToggleString(uint stringID)
	{
		WitnessToggle.Text = BCommonStringTBL.GetStringG( stringID );
	}
	
	public void SetActiveWitnessCameraChangeBtn(bool bActive)
	{
		WitnessCameraChangeBtn.SetActive(bActive);
	}
	public void SetWitnessCameraNumber(int num)
	{
		WitnessCameraChangeBtn.GetComponent<UIButton>().Text = num.ToString();
	}
	public void SetActiveWitnessToggle(bool bActive)
	{
		WitnessToggle.gameObject.SetActive(bActive);
	}
	
	public void HideRightStick()
	{
		m_StickUI.RStickHide();
	}
}
