/*
 * Drives the lucky-pull panel. Five LuckyPullEffectItem slots show the offered cards, and the
 * player pays with a ticket item or with stars. The cards are then hidden and shuffled, the player
 * picks one, and the result card is revealed in the picked slot. A single state field moves NONE,
 * START, SHUFFLE, SHUFFLE_PLAY, SELECT_START, SELECT_END, SELECT_SHOW_CARD, END and back to NONE,
 * and most handlers return early unless it holds their expected value. Requests go through the
 * ShopSceneManager from GlobalData.GetGameManager(), and Update closes the panel when the offer's
 * remaining time runs out.
 */
using UnityEngine;
using System;

public class LuckyPullEffect : Mono_UI
{
	/// <summary>
	/// Offer data for the current pull; null until Control_PlayEffect runs, and Update does nothing
	/// while it is null.
	/// </summary>
	private LuckyPullData m_LuckyPullData;
	/// <summary>
	/// Schedule row looked up by the offer's UID; it supplies the ticket, star and refresh-gold
	/// prices.
	/// </summary>
	private BLuckSelectkSchedule m_TableData;
	/// <summary>
	/// Ticket item stack reloaded by UpdateControl_Info; null when the player holds none, which
	/// sends SendBuy down the star path.
	/// </summary>
	private InvenData m_InvenData;
	/// <summary>
	/// Slot i is created in Awake under m_LuckyPullEffectItemParent[i], so both arrays must keep
	/// the same length, and the card-ordering code in LuckyPullEffectRefresh also assumes five
	/// slots.
	/// </summary>
	private LuckyPullEffectItem[] m_LuckyPullEffectItem = new LuckyPullEffectItem[5];
	public GameObject[] m_LuckyPullEffectItemParent = new GameObject[5];
	
	public UISprite m_TeamLogo;
	public UILabel m_TeamName;
	public UILabel m_Star;
	public UILabel m_Gold;
	public UILabel m_Coupon;
	public UILabel m_RemainTime;
	public UILabel TicketBuyPrice;

	public UISprite PossibleChangeImagebottom;
	public UISprite PossibleChangeImagetop;

	/// <summary>
	/// Last countdown value shown; only its Seconds part is compared, so the label is rewritten
	/// when the second changes rather than every frame.
	/// </summary>
	private TimeSpan m_BeforeRemainTime;

	public Animation m_StartEffect;
	public Animation m_ShuffleEffect;
	public Animation m_LuckyMix_a;
	public GameObject m_Info;
	public GameObject m_closeBtn;
	public GameObject m_BuyBtn;
	public GameObject m_OkBtn;
	public GameObject m_MixEffect;
	public GameObject ChangeCardGroup;
	public GameObject RefreshBtn;

	public bool bBuy =false;
	private LuckyPull_ChangePopup changepopup;
	/// <summary>
	/// 0 means the purchase is paid with tickets and 1 with stars; set in SendBuy and read by
	/// SelectCard when it builds the buy request.
	/// </summary>
	int sendType = 0;
	/// <summary>
	/// Slot the player tapped; set by SelectCard and used by LuckyPullEffectRefresh to place the
	/// result card there.
	/// </summary>
	int selectCardIndex = 0;

	bool bClick = false;

	public GameObject back;
	public LUCKYPULLSTATE state;
	
	void Awake()
	{
		// The end of the start animation reveals the info panel and buttons through
		// Control_StarEffectEnd.
		m_StartEffect.GetComponent<animationMessage>().m_callback = Control_StarEffectEnd;
		
		for (int i = 0; i < m_LuckyPullEffectItem.Length; ++i) {
			m_LuckyPullEffectItem[i] = ICreate.Create<LuckyPullEffectItem>(m_LuckyPullEffectItemParent[i], "UI/Shop/LuckyPullItem");
			m_LuckyPullEffectItem[i].parent = this;
		}
		
		m_Info.SetActive(false);
		m_closeBtn.SetActive(false);
		m_BuyBtn.SetActive(false);
		RefreshBtn.SetActive(false);
		m_OkBtn.SetActive(false);
		back.SetActive(false);
	}
	
	void Start () 
	{		
	}
	
	public override void Init()
	{
	}
	
	void Update () 
	{
		if(m_LuckyPullData != null)
		{
			// Remaining time is in seconds; for example, 3725 becomes 0 days, 1 h, 2 min and 5 s
			// and is shown with the hours format.
			if( (m_LuckyPullData.m_RemainTime) > 0)
			{
				TimeSpan tempTimeSpan = TimeSpan.FromSeconds( m_LuckyPullData.m_RemainTime );
				
				if(m_BeforeRemainTime.Seconds != tempTimeSpan.Seconds)
				{
					Control_RemainTime(tempTimeSpan.Days, tempTimeSpan.Hours, tempTimeSpan.Minutes, tempTimeSpan.Seconds );					
					m_BeforeRemainTime = tempTimeSpan;
				}
			}		
			else
			{
				// On expiry the state returns to NONE so a new Control_PlayEffect is accepted, the
				// list is requested again and the panel closes with a notice.
				Control_RemainTime (0, 0, 0, 0);
			
				ShopSceneManager SSM = (ShopSceneManager)GlobalData.GetGameManager();
				
				SetState (LUCKYPULLSTATE.NONE);

				SSM._REQ_LUCKYPULL_LIST(true);
				
				gameObject.SetActive(false);
								        
        		GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000722), false, null, null, "" ) );
			}		
		}
	}
	
	private void Control_StarEffectEnd()
	{
		m_OkBtn.SetActive(false);
		
		m_Info.SetActive(true);
		m_closeBtn.SetActive(true);
		m_BuyBtn.SetActive(true);
		RefreshBtn.SetActive(true);

		Debug.LogError("Control_StarEffectEnd");
	}
	
	//운빨 오픈
	public bool Control_PlayEffect(LuckyPullData nLuckyPullData, bool nIsRefresh)
	{
		// Rejects the call while a pull is in progress; SendRefresh and OnBtn_Ok reset the state
		// to NONE so that it can be entered again.
		if(state != LUCKYPULLSTATE.NONE)
			return false;

		SetState (LUCKYPULLSTATE.START);

		gameObject.SetActive (true);
		m_RemainTime.gameObject.SetActive(true);

		// A refresh keeps the buttons already showing; a first open hides them until the start
		// animation ends.
		if (!nIsRefresh) {
						m_Info.SetActive (false);
						m_closeBtn.SetActive (false);
						m_BuyBtn.SetActive (false);
						m_OkBtn.SetActive (false);
						RefreshBtn.SetActive (false);
				}

		m_LuckyPullData = nLuckyPullData;
		m_TableData = BLuckSelectkScheduleTBL.GetBLuckSelectkSchedule( m_LuckyPullData.m_UID );

		// Without a schedule row there are no prices, so the panel closes and the caller gets
		// false.
		if(m_TableData == null)
		{
			gameObject.SetActive(false);
			return false;
		}
		
		for (int i = 0; i <  m_LuckyPullEffectItem.Length; ++i)
		{
			// On a refresh only slots from index m_FixCount upward get new cards; with m_FixCount
			// 2, slots 2 to 4 are redrawn and slots 0 and 1 keep theirs.
			if(nIsRefresh)
			{
				if (m_LuckyPullData.m_FixCount <= i) {
								m_LuckyPullEffectItem [i].Control_PlayerCard (m_LuckyPullData.m_PlayerCardUID [i], SelectCard, nIsRefresh, m_LuckyPullEffectItemParent[i]);
						}
			}
			else
			{
				m_LuckyPullEffectItem[i].Control_PlayerCard(m_LuckyPullData.m_PlayerCardUID[i], SelectCard, nIsRefresh, m_LuckyPullEffectItemParent[i] );
			}
		
		}
		// The change band narrows by about 142 pixels per fixed card, from 710 with none fixed to
		// 142 with four, and is hidden when all five are fixed; other counts leave it unchanged.
		if (nLuckyPullData.m_FixCount == 0) {
			ChangeCardGroup.SetActive (true);
			PossibleChangeImagebottom.width = 710;
			PossibleChangeImagetop.width = 710;
				} else if (nLuckyPullData.m_FixCount == 1) {
			ChangeCardGroup.SetActive (true);
			PossibleChangeImagebottom.width = 567;
			PossibleChangeImagetop.width= 567;
				} else if (nLuckyPullData.m_FixCount == 2) {
			ChangeCardGroup.SetActive (true);
			PossibleChangeImagebottom.width = 425;
			PossibleChangeImagetop.width= 425;
				} else if (nLuckyPullData.m_FixCount == 3) {
			ChangeCardGroup.SetActive (true);
			PossibleChangeImagebottom.width = 284;
			PossibleChangeImagetop.width= 284;
				} else if (nLuckyPullData.m_FixCount == 4) {
			ChangeCardGroup.SetActive (true);
			PossibleChangeImagebottom.width = 142;
			PossibleChangeImagetop.width= 142;
				} else if (nLuckyPullData.m_FixCount == 5) {
			ChangeCardGroup.SetActive (false);
				}

		// Must run after m_TableData is set, because it reads the ticket price from it and loads
		// the m_InvenData that SendBuy needs.
		UpdateControl_Info ();
		return true;
	}

	void SetState(LUCKYPULLSTATE _state ) { state = _state; }

	public void OnBtn_Buy()
	{
		if(state != LUCKYPULLSTATE.START) {return;}

		if(m_LuckyPullData != null)
		{
						if (GlobalData.GetLevelManager ().GetCurrentScene () == GameScene.ShopScene) {

								GamePopupUI.OpenPopup_OkCancel (new CPopupInfo_OkCancel (BCommonStringTBL.GetStringG (220567), BCommonStringTBL.GetStringG (7000700), false, SendBuy, CancelBuy, null, null, null, false, false, "", false, null));
						}
				}
		// Buy and refresh are hidden here whether or not the confirm popup opens; CancelBuy shows
		// them again.
		m_BuyBtn.SetActive (false);
		RefreshBtn.SetActive (false);
	}

	public void CancelBuy (GameObject go)
	{
		// Returns to START so the buy and refresh handlers accept input again; SendBuy also calls
		// it when an inventory is full.
		SetState (LUCKYPULLSTATE.START);
		m_BuyBtn.SetActive (true);
		RefreshBtn.SetActive (true);
		}

	public void SendBuy (GameObject go)
	{
		// Moves to SHUFFLE before any check runs. The insufficient-cash branch then hides the
		// panel and resets the state to NONE.
		if(state != LUCKYPULLSTATE.START) {return;}
		SetState (LUCKYPULLSTATE.SHUFFLE);
		ShopSceneManager Manager = (ShopSceneManager)GlobalData.GetGameManager();
				//내꺼 인벤 가득찼을때 체크.
				if(Manager != null)
								{
										// An inventory counts as full when its capacity is no
										// greater than its last used slot index; each full
										// inventory stops the purchase with its own message.
										if(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btBatterInvenCount <= GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenBatterLastSlotIndex())
										{
				                		GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1181389), true, null, null, "" ));
										CancelBuy(null);
										return;
										}

										if(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btPitcherInvenCount <= GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenPitcherLastSlotIndex() )
										{
				                		GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1181388), true, null, null, "" ));
										CancelBuy(null);
										return;
										}
				
					
									
										// A ticket purchase starts the shuffle at once, without a
										// second confirmation.
										if(m_InvenData != null && (m_InvenData.StackCount >= m_TableData.m_PayTicket) )
											{
												Shuffle(null);
												sendType = 0;
											}
										else
											{

												// If the player lacks the stars the panel closes,
												// and the star shop is offered only when the in-app
												// charge setting is 1.
												if(m_TableData.m_PayStar > GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nCash )
												{
													if( BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_INAPP_CHARGE) == 1 )
													{
														GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220510), false, Manager.m_SceneUI.OnGo_StarShop ) );
														gameObject.SetActive(false);
														
													}
													else
													{
														GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1006012), false, null, null, "" ) );
														gameObject.SetActive(false);
													}
													
													SetState (LUCKYPULLSTATE.NONE);
													return;
												}
												
												// With enough stars the shuffle waits for the price
												// confirmation, and cancelling returns to START
												// through CancelBuy.
												GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel( BCommonStringTBL.GetStringG(220567), string.Format(BCommonStringTBL.GetStringG(7000702), m_TableData.m_PayStar.ToString()), false, Shuffle, CancelBuy ));
												sendType = 1;					
											}
				
								}
	}
	
	void Shuffle(GameObject go)
	{
		// Runs only from SHUFFLE, so a confirmation that arrives after a cancel or an expiry does
		// nothing.
		if(state != LUCKYPULLSTATE.SHUFFLE) {return;}

		for (int i = 0; i < m_LuckyPullEffectItem.Length; ++i)
		{
			m_LuckyPullEffectItem[i].Shuffle();			
		}
		
		SetState (LUCKYPULLSTATE.SHUFFLE_PLAY);

		PlayShuffle ();
	}

	void PlayShuffle()
	{
		m_LuckyMix_a.Play ();
		m_ShuffleEffect.Play();
		m_closeBtn.SetActive(false);
		m_BuyBtn.SetActive(false);
		RefreshBtn.SetActive(false);
		ChangeCardGroup.SetActive(false);
		m_RemainTime.gameObject.SetActive(false);
		// Taps are ignored until SetClick moves the state to SELECT_START 2.5 seconds later, while
		// the shuffle animation plays.
		Invoke ("SetClick", 2.5f);
	}

	public void SetClick ()
	{
		SetState (LUCKYPULLSTATE.SELECT_START);
	}

	public void SelectCard(uint nCardUID)
	{
		if(state != LUCKYPULLSTATE.SELECT_START) {return;}
		// Moving to SELECT_END at once makes any further tap on another slot ignored.
		SetState (LUCKYPULLSTATE.SELECT_END);
		int i = 0;

		// Maps the tapped UID to its slot; if two slots hold the same UID the later one wins, and
		// with no match the previous index stays.
		for(i = 0; i <  m_LuckyPullEffectItem.Length; ++i)
		{
			if(nCardUID == m_LuckyPullData.m_PlayerCardUID[i] )
			{
				selectCardIndex = i;
			}
		}
		
		ShopSceneManager SSM;
		SSM = (ShopSceneManager)GlobalData.GetGameManager();

		// Ticket payment sends the ticket item's ID and count with zero stars; star payment sends
		// zeros for the item and the star price.
		if(sendType == 0)
		{
			SSM._REQ_LUCKYPULL_BUY( 
				(int)m_LuckyPullData.m_UID, 
		                      (int)m_InvenData.ItemUniqueID, 
		                      m_TableData.m_PayTicket, 
		                      0);
		}
		else
		{
			SSM._REQ_LUCKYPULL_BUY( 
		                      (int)m_LuckyPullData.m_UID,
		                      0, 0, 
		                      m_TableData.m_PayStar);
		}
	}
	
	//아이템 구매후 카드 재배치.
	public void LuckyPullEffectRefresh()
	{
		// Runs only after SelectCard has sent the buy request and left the state at SELECT_END.
		if(state != LUCKYPULLSTATE.SELECT_END) {return;}

		SetState (LUCKYPULLSTATE.SELECT_SHOW_CARD);
		back.SetActive (true);
		UpdateControl_Info();

		int[] random = new int[5]{ -1 , -1 ,-1 ,-1 ,-1};
		int randomValue = 0;
		int i = 0;
		bool check = true;
		
		// Keeps drawing until each of the five entries holds a value not already in the array,
		// which gives a random ordering of the card indices.
		while(true)
		{
			randomValue = NGUITools.RandomRange(0, 4);
			check = true;
			if( random[i] == -1)
			{
				for(int j = 0; j < 5; ++j )
				{
					if(random[j] == randomValue ) {check = false;}
				}
			}
			
			if(check == true)
			{
				random[i] = randomValue;
				i++;
			}
			
			if(i>4) {break;}
		}
		int index = 0;

		// Finds the offered slot whose card matches SelectCardUID; index stays 0 if none matches.
		for (int j2 = 0; j2 < 5; ++j2) {
			if(m_LuckyPullData.m_PlayerCardUID[j2] == m_LuckyPullData.SelectCardUID)
			{
				index = j2;
			}
		}

		// Swaps values so the picked slot holds that index and the array stays an ordering; for
		// example, random {2,0,4,1,3} with selectCardIndex 1 and index 4 becomes {2,4,0,1,3}.
		for (int j = 0; j < 5; ++j) {
			if(random[j] == index)
			{
				random[j] = random[selectCardIndex];
				break;
			}
		}
		random [selectCardIndex] = index;

		// The picked slot shows the result card with the choice effect, and each other slot shows
		// the offered card the ordering assigns to it.
		for (int i2 = 0; i2 <  m_LuckyPullEffectItem.Length; ++i2)
		{
			if(selectCardIndex == i2)
			{
				m_LuckyPullEffectItem[i2].Control_PlayerCard(m_LuckyPullData.SelectCardUID, SelectCard, false,m_LuckyPullEffectItemParent[i2]);
				m_LuckyPullEffectItem[i2].ShowResult(true);
			}
			else
			{
				m_LuckyPullEffectItem[i2].Control_PlayerCard(m_LuckyPullData.m_PlayerCardUID[random[i2]], SelectCard, false ,m_LuckyPullEffectItemParent[i2]);
				m_LuckyPullEffectItem[i2].ShowResult(false);
			}
		}		

		// ShowOkBtn moves SELECT_SHOW_CARD to END after 1.5 seconds and shows OK.
		Invoke ("ShowOkBtn", 1.5f);
	}

	public void ShowOkBtn()
	{
		if(state != LUCKYPULLSTATE.SELECT_SHOW_CARD) {return;}
		SetState (LUCKYPULLSTATE.END);	
		m_OkBtn.SetActive (true);
		back.SetActive (false);
	}
	
	// ------------------------------
	// Control
	// ------------------------------
	void Control_RemainTime(int nDay, int nHour, int nMinnte, int nSeccond)
	{	
		// All zeros show the expired text; with one day or more the seconds are dropped, and days,
		// hours and minutes are shown.
		if( (nDay <= 0) && (nHour <= 0) && (nMinnte <= 0) && nSeccond <=0 )
		{
			m_RemainTime.text = BCommonStringTBL.GetStringG( 7000694 );
		}
		else
		{			
			if(nDay <= 0)
			{
				m_RemainTime.text = string.Format(BCommonStringTBL.GetStringG( 220822 ), nHour, nMinnte, nSeccond);
			}
			else
			{
				m_RemainTime.text = string.Format(BCommonStringTBL.GetStringG( 220821 ), nDay, nHour, nMinnte);
			}
		}
	}	

	// ------------------------------
	// Update
	// ------------------------------
	void UpdateControl_Info()
	{
		// Refreshes the team, the star and gold balances with thousands separators, and the ticket
		// stack and ticket price.
		m_TeamLogo.spriteName = TeamIDTBL.GetIcon( GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, TEAM_ICON.SIZE_32x32 );
		
		m_TeamName.text = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName;
		
		m_Star.text = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nCash.ToString("N0");
		m_Gold.text = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint.ToString("N0");

		m_InvenData = GlobalData.GetLevelManager().m_MyItemManager.GetInvenData((uint)3000020);
		TicketBuyPrice.text = m_TableData.m_PayTicket.ToString();
		if ( m_InvenData != null )
		{
			m_Coupon.text = m_InvenData.StackCount.ToString("N0");		
		}
		else
		{
			m_Coupon.text = "0";
		}	
	}
	
	public void OnBtn_Refresh()
	{
		if(state != LUCKYPULLSTATE.START) {return;}

		//잔여 시간 확인.
		if(m_LuckyPullData != null)
		{
			// A refresh is offered only while the remaining time exceeds the refresh threshold
			// from the common data table; otherwise a notice is shown.
			if ((m_LuckyPullData.m_RemainTime) >  BGameCommonTBL.GetGameCommonDataG( GAMECOMMON_DATA.eGCOM_LUCKYPULL_REFRESH))

			{
				if(GlobalData.GetLevelManager().GetCurrentScene() == GameScene.ShopScene)
				{
					// The change popup is created on first use, and later calls reuse the same
					// instance.
					if(changepopup == null)
					{
						changepopup = ICreate.Create<LuckyPull_ChangePopup>("Anchor","UI/Shop/LuckyPull_ChangePopup");
					}
					changepopup.Show(m_TableData.m_PayRefreshGold, SendRefresh);
				}
			}
			else
			{
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000721), false, null, null, "" ) );
			}
		}
	}	
	
	public void SendRefresh()
	{
		if(state != LUCKYPULLSTATE.START) {return;}
		// Dropping to NONE lets Control_PlayEffect's guard accept the refreshed offer.
		SetState (LUCKYPULLSTATE.NONE);

		// Hides the change marker on the slots that a refresh redraws.
		for (int i = 0; i <  m_LuckyPullEffectItem.Length; ++i)
				{
						if (m_LuckyPullData.m_FixCount <= i) {
					m_LuckyPullEffectItem [i].m_AniChange.SetActive (false);
						}
						}
				
		
		ShopSceneManager SSM;
		SSM = (ShopSceneManager)GlobalData.GetGameManager();
		if(SSM != null)
		{
			// The request is sent only when CheckData accepts the gold price; otherwise the panel
			// just closes.
			if(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.CheckData(eShopTBL_BuyMethod.GOLD,  m_TableData.m_PayRefreshGold, false) == true )
			{
				SSM._REQ_LUCKYPULL_REFRESH( (int)m_LuckyPullData.m_UID, m_TableData.m_PayRefreshGold);
			}
			else
			{
				gameObject.SetActive(false);
			}
		}
	}
	
	public void OnBtn_Close()
	{
		if(changepopup != null)
		{
			// Finds the popup by its clone name under the Anchor object and destroys it.
			Transform _textTransform = GameObject.Find("Anchor").transform;
			GameObject changepopupObject = _textTransform.Find ("LuckyPull_ChangePopup(Clone)").gameObject;
			
			if (changepopupObject != null) 
			{
				GameObject.Destroy (changepopupObject);		
			}
		}

		OnExit();
	}
	
	public void OnBtn_Ok()
	{
		// OK responds only at END; in the shop scene it requests the pull list again, and
		// elsewhere it closes the panel.
		if( state != LUCKYPULLSTATE.END ) {return;}
		SetState (LUCKYPULLSTATE.NONE);

		if(GlobalData.GetLevelManager().GetCurrentScene() == GameScene.ShopScene)
		{
			ShopSceneManager SSM =  (ShopSceneManager)GlobalData.GetGameManager();
			if(SSM != null)
			{
				SSM._REQ_LUCKYPULL_LIST(true);
				return;
			}
		}

		OnBtn_Close();
	}
}
