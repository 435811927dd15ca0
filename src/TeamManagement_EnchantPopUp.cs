/*
 * Runs the popup where a player card's spare stat points are spread over five stat rows and then
 * sent to the server. Awake caches the five row widgets and wires each row's plus and minus
 * button. OnEnter fills the rows for one card, picking batter or pitcher stats by its slot type.
 * Each click goes through calStat into eState and through UpdateStat or updateStat into the row
 * counters and labels. OnOkBtn sends the request only once every point is allocated, and OnExit
 * resets the shared counters, which OnEnter itself does not reset, so each OnEnter relies on an
 * OnExit before it.
 */
using UnityEngine ;
using System.Collections.Generic ;
using DRABETRO ;

public class TeamManagement_EnchantPopUp : MonoBehaviour {
	/// <summary>
	/// Card display created in Awake; the stat methods read its base info and card to rebuild each
	/// row's starting value.
	/// </summary>
	PlayerCardDisplay			m_EnchantCardL				= null ;					// 인챈트 할 선수 카드
	/// <summary>
	/// Point budget for the open card, taken from card.GetCurrentStatPoint in OnEnter; OnOkBtn
	/// requires every one of these points to be allocated.
	/// </summary>
	int							m_EnchatPoint				= 0 ;						// 총 인챈트 할 수 있는 포인트
	/// <summary>
	/// Points allocated so far: UpdateStat adds one, updateStat removes one, OnExit sets it back to
	/// 0, and the remaining count shown is m_EnchatPoint minus this.
	/// </summary>
	int							tryEnchatPoint				= 0 ;						// 총 인챈트 시도한 포인트 증감시 받음

	/// <summary>
	/// The row arrays are indexed 0 to 4, matching the scene objects BtnGroup1 to BtnGroup5 that
	/// Awake looks up.
	/// </summary>
	UILabel [ ] 				m_abilityinfo				= new UILabel [ 5 ] ;
	UILabel [ ]					m_abilityText				= new UILabel [ 5 ] ;
	[HideInInspector]
	public UIButton [ ]			m_abilityBtn				= new UIButton [ 5 ] ;
	/// <summary>
	/// Minus buttons, enabled only while their row has at least one pending point, so a row's
	/// counter cannot go below zero through the UI.
	/// </summary>
	UIButton [ ]				m_cancleAbilityBtn			= new UIButton [ 5 ] ;
	UILabel [ ]					m_addValue                  = new UILabel [ 5 ] ;
	/// <summary>
	/// Awake replaces this with the label on the EnchatPoint object.
	/// </summary>
	UILabel						m_EnchatPointLabel          = new UILabel ( ) ;

    /// <summary>
    /// Pending points per row, kept in step with eState, which holds the same points keyed by stat
    /// instead of row.
    /// </summary>
    int[]                       intAddValue                 = new int[5];

	/// <summary>
	/// A value of 0 or ePCT_INVEN_BATTER selects the batter rows everywhere in this class; any
	/// other value selects the pitcher rows.
	/// </summary>
	PLAYERCARD_SLOT_TYPE 		eSlotType					= PLAYERCARD_SLOT_TYPE.ePCT_NONE ;
	/// <summary>
	/// Pending points per stat, as sent by OnOkBtn; an entry that drops back to 0 stays in the
	/// dictionary, so OnOkBtn filters for positive counts.
	/// </summary>
	SortedDictionary<PLAYERCARD_ADD_STAT, int>	eState		= new SortedDictionary<PLAYERCARD_ADD_STAT, int> ( ) ;

	public void Awake() {

		GameObject	tempGameObj ;

		for ( int i = 0 ; i < 5 ; ++i ) {
			// GameObject.Find returns only active objects, so these lookups have to run before the
			// popup deactivates itself at the end of Awake; if a group is missing, Find returns
			// null and the next line throws.
			tempGameObj = GameObject.Find ( "BtnGroup" + ( i+1 ).ToString ( ) ) ;

			m_abilityinfo [ i ]			= tempGameObj.transform.Find ( "ability_Value"		).GetComponent<UILabel>();
			m_abilityText [ i ]			= tempGameObj.transform.Find ( "ability_Text"		).GetComponent<UILabel>();
			m_abilityBtn [ i ] 			= tempGameObj.transform.Find ( "ability_Btn"		).GetComponent<UIButton>();
			m_cancleAbilityBtn [ i ]	= tempGameObj.transform.Find ( "cancleAbility_Btn"	).GetComponent<UIButton>();
            m_addValue[i]               = tempGameObj.transform.Find("addValue"             ).GetComponent<UILabel>();

		    intAddValue[i]              = 0;
        }

		m_EnchatPointLabel				= GameObject.Find ( "EnchatPoint"			).GetComponent<UILabel>();


		m_EnchantCardL					= ICreate.Create<PlayerCardDisplay>	( "Enchant_PopUp_Card", 	"UI/MLB/TeamManagement/PlayerCard_L" ) ;

		GameObject erObj = GameObject.Find ( "Enchant_PopUp_OkBtn" ) ;
		// The OK button plays no default click sound, while the cancel button plays the
		// popup-cancel sound.
		erObj.GetComponent<UIButton>().DefaultClickSound =		E_COMMON_SOUND_EFFECT.e_CSE_NONE ;
		
		erObj = GameObject.Find ( "Enchant_PopUp_CancelBtn" ) ;
		erObj.GetComponent<UIButton>().DefaultClickSound =		E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL ;


		// Plus 버튼 델리게이트 등록
		m_abilityBtn [ 0 ].ClickDelegate =			new ClickDelegate ( Onstat1Btn ) ;
		m_abilityBtn [ 1 ].ClickDelegate =			new ClickDelegate ( Onstat2Btn ) ;
		m_abilityBtn [ 2 ].ClickDelegate =			new ClickDelegate ( Onstat3Btn ) ;
		m_abilityBtn [ 3 ].ClickDelegate =			new ClickDelegate ( Onstat4Btn ) ;
        m_abilityBtn[4].ClickDelegate =             new ClickDelegate(Onstat5Btn);
		
		// Each minus button gets the lowercase-named handler for the same row as the plus button
		// above it.
		m_cancleAbilityBtn [ 0 ].ClickDelegate =	new ClickDelegate ( onstat1Btn ) ;
		m_cancleAbilityBtn [ 1 ].ClickDelegate =	new ClickDelegate ( onstat2Btn ) ;
		m_cancleAbilityBtn [ 2 ].ClickDelegate =	new ClickDelegate ( onstat3Btn ) ;
        m_cancleAbilityBtn[3].ClickDelegate =       new ClickDelegate(onstat4Btn);
        m_cancleAbilityBtn[4].ClickDelegate =       new ClickDelegate(onstat5Btn);

        // Both the card and the popup stay hidden until OnEnter shows them.
        m_EnchantCardL.SetActive ( false ) ;
		this.gameObject.SetActive ( false ) ;

        for (int i = 0; i < m_cancleAbilityBtn.Length; ++i)
        {
            // Nothing is pending yet, so no minus button may be pressed.
            m_cancleAbilityBtn[i].isEnabled = false;
        }
    }

	/// <summary>
	/// Throws away all pending allocations and hides the popup; OnOkBtn and OkCancle both end here,
	/// and the next OnEnter depends on this reset of tryEnchatPoint and intAddValue.
	/// </summary>
	public void OnExit ( ) {
        for (int i = 0; i < m_abilityBtn.Length; ++i)
        {
            // Plus buttons are re-enabled even for stats at 100; OnEnter's CheckStat disables
            // those again on the next open.
            m_abilityBtn[i].isEnabled = true;
        }

        
        for (int i = 0; i < m_cancleAbilityBtn.Length; ++i)
        {
            m_cancleAbilityBtn[i].normalSprite = "com_btnbox05_non";
            m_cancleAbilityBtn[i].hoverSprite = "com_btnbox05_non";
            m_cancleAbilityBtn[i].pressedSprite = "com_btnbox05_over";
            m_cancleAbilityBtn[i].isEnabled = false;

            m_abilityinfo[i].color = Color.white;

            intAddValue[i] = 0;
            // OnEnter writes "(+0)" over this text when the popup is opened again.
            m_addValue[i].text = "+0";
        }


        tryEnchatPoint = 0;

        eState.Clear();

        this.gameObject.SetActive(false);
	}


	/// <summary>
	/// Shows the popup for one card: it sets the budget, shows each row's current value and enables
	/// each plus button only for values under 100.
	/// </summary>
	public void OnEnter(PlayerCard card) {

		this.gameObject.SetActive ( true ) ;

        //내 카드가 어떤 부분을 강화하고 싶은지를 적은 수치를 넣었습니다. 100이상의 스탯 1이 나올 수 없기 때문에
        //기존 스탯 더하기 추가 스탯 더하기 1,즉 인챈트 여구를 추가했을 때의 스탯 합계가 100이거나 넘는다면 추가스탯 1추가하기 버튼은 출력하지 않도록 합니다.

        // Base Card 정보 세팅
        m_EnchatPoint			= card.GetCurrentStatPoint() ;
		// Nothing is allocated yet, so the label shows the full budget.
		m_EnchatPointLabel.text = m_EnchatPoint.ToString ( ) ;
		m_EnchantCardL.DisplayPlayerCard ( card, PLAYERCARD_L_BACKTYPE.POSITION ) ;
		m_EnchantCardL.m_RootObj.SetActive ( true ) ;

		// The slot type read here decides, for the whole session, which five stats the rows stand
		// for and which stat each button changes.
		eSlotType				= ( PLAYERCARD_SLOT_TYPE ) card.GetCardType ( ) ;

		// 최초 진입시 카드 정보에 대한 스테이터스 등록
		if ( ( int ) eSlotType == 0 ||
		     eSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER ) {

			// Each value is base stat plus already-applied extra stat; for example base 97 plus
			// extra 2 shows 99 and keeps plus enabled, while 98 plus 2 shows 100 and disables it.
			CheckStat ( 0	,	m_EnchantCardL.m_PlayerCard_BaseInfo.GetBatterContactL() 	+		card.GetAddStatus ( PLAYERCARD_ADD_STAT.B_LCONTACT	)	) ;
			CheckStat ( 1	,	m_EnchantCardL.m_PlayerCard_BaseInfo.GetBatterContactR()	+		card.GetAddStatus ( PLAYERCARD_ADD_STAT.B_RCONTACT	) 	) ;
			CheckStat ( 2	,	m_EnchantCardL.m_PlayerCard_BaseInfo.GetBatterPower()		+		card.GetAddStatus ( PLAYERCARD_ADD_STAT.B_POWER		) 	) ;
			CheckStat ( 3	,	m_EnchantCardL.m_PlayerCard_BaseInfo.GetCommonSpeed()		+		card.GetAddStatus ( PLAYERCARD_ADD_STAT.C_SPEED		) 	) ;
			CheckStat ( 4	,	m_EnchantCardL.m_PlayerCard_BaseInfo.GetCommonThrow()		+		card.GetAddStatus ( PLAYERCARD_ADD_STAT.C_THROW		) 	) ;
			
			// 타격
			m_abilityText [ 0 ].text =	BCommonStringTBL.GetStringG (	220003U	) ;
			m_abilityText [ 1 ].text =	BCommonStringTBL.GetStringG (	220004U	) ;
			m_abilityText [ 2 ].text =	BCommonStringTBL.GetStringG (	220005U	) ;
			m_abilityText [ 3 ].text =	BCommonStringTBL.GetStringG (	220006U	) ;
			m_abilityText [ 4 ].text =	BCommonStringTBL.GetStringG (	220007U	) ;
		}
		else {
			// Pitcher rows in order: control, pitch speed, stamina, recovery, spirits; the plus
			// and minus handlers use the same order.
			CheckStat ( 0	,	( int ) m_EnchantCardL.m_PlayerCard_BaseInfo.GetPitcherControl()			+ m_EnchantCardL.m_PlayerCard.GetAddStatus ( PLAYERCARD_ADD_STAT.P_CONTROL	)	) ;
			CheckStat ( 1	,   (int) m_EnchantCardL.m_PlayerCard_BaseInfo.GetPitcherSpeed()            	+ m_EnchantCardL.m_PlayerCard.GetAddStatus ( PLAYERCARD_ADD_STAT.P_SPEED	)	) ;
			CheckStat ( 2	,	m_EnchantCardL.m_PlayerCard_BaseInfo.GetCommonStrength()					+ m_EnchantCardL.m_PlayerCard.GetAddStatus ( PLAYERCARD_ADD_STAT.C_STAMINA	)	) ;
			CheckStat ( 3	,	m_EnchantCardL.m_PlayerCard_BaseInfo.GetCommonRecovery()					+ m_EnchantCardL.m_PlayerCard.GetAddStatus ( PLAYERCARD_ADD_STAT.C_RECOVERY	)	) ;
			CheckStat ( 4	,	m_EnchantCardL.m_PlayerCard_BaseInfo.GetCommonSpirits()					+ m_EnchantCardL.m_PlayerCard.GetAddStatus ( PLAYERCARD_ADD_STAT.C_SPIRITS	)	) ;
			
			// 투구
			m_abilityText [ 0 ].text	= BCommonStringTBL.GetStringG (	220008U	) ;
			m_abilityText [ 1 ].text	= BCommonStringTBL.GetStringG (	220009U	) ;
			m_abilityText [ 2 ].text	= BCommonStringTBL.GetStringG (	220010U	) ;
			m_abilityText [ 3 ].text	= BCommonStringTBL.GetStringG (	220011U	) ;
			m_abilityText [ 4 ].text	= BCommonStringTBL.GetStringG (	220012U	) ;
		}

		// 메뉴얼 스테이터스 초기화
		eState.Clear ( ) ;

        for (int i = 0; i < m_addValue.Length; ++i)
        {
            // eState was cleared just above, so labels and stored state both start from zero
            // pending points.
            m_addValue[i].text = "(+0)";
        }
	}

	/// <summary>
	/// Checks the allocation, builds the request lists from eState, sends them and closes the
	/// popup.
	/// </summary>
	public void OnOkBtn     ( ) {

		// While the tutorial is active the check is skipped and the popup closes without sending
		// anything.
		if ( Singlton<TutoManager>.I.GetActive ( )	) {
		}
		else if ( eState.Count == 0 || m_EnchatPoint != tryEnchatPoint) {

			// The return below leaves the popup open with the allocations intact so the user can
			// keep assigning points.
			GamePopupUI.OpenPopup_Ok ( 
				new CPopupInfo_Ok ( 
					BCommonStringTBL.GetStringG ( 220567U ),
					BCommonStringTBL.GetStringG ( 220664U),
					false, null, null, "" ) ) ;

			return ;
		}

		List<PLAYERCARD_ADD_STAT>	stataus  	= new List<PLAYERCARD_ADD_STAT> ( ) ;
		List<int>				    pointValue	= new List<int> ( ) ;

		// Checks stat values 0 to 9 in ascending order, so the two lists come out parallel and
		// ordered by stat; for example B_POWER 2 and a row pressed plus then minus gives one entry
		// of 2, since the 0 entry is dropped.
		for ( int i = 0 ; i < 10 ; ++i ) {

			int		tempPoint	= 0 ;

			if ( eState.TryGetValue ( ( PLAYERCARD_ADD_STAT ) i, out tempPoint ) ) {
				
				if ( tempPoint > 0 ) {
					stataus.Add ( ( PLAYERCARD_ADD_STAT ) i ) ;
					pointValue.Add ( tempPoint ) ;
				}
			}
		}

		if ( Singlton<TutoManager>.I.GetActive ( )	) {
		}
		// 베팅 포인트가 현재 인챈트 포인트와 맞을 경우에만 서버로 요청을 진행한다
		else if ( m_EnchatPoint == tryEnchatPoint ) {

			( ( TeamManagementSceneManager ) GlobalData.GetGameManager ( ) ).REQ_TEAMCARD_ENCHANT ( ( byte ) eSlotType , ( int ) m_EnchantCardL.m_PlayerCard.GetUniqueID ( ) ,stataus , pointValue ) ;	
		}

		// Reached both after sending and in tutorial mode, so the popup always closes once past
		// the check.
		OnExit ( ) ;
	}

	/// <summary>
	/// Asks for confirmation first; only OkCancle discards the allocations.
	/// </summary>
	public void OnCancelBtn ( ) {

        GamePopupUI.OpenPopup_OkCancel(
            new CPopupInfo_OkCancel(	
                BCommonStringTBL.GetStringG(220567U),
                BCommonStringTBL.GetStringG(7000207U),
                false,
                new UIEventListener.VoidDelegate(OkCancle),
                new UIEventListener.VoidDelegate(CancleCancle)));
	}

    /// <summary>
    /// Confirmed cancel: refreshes the enchant inventory when the training screen is current, then
    /// resets and hides the popup.
    /// </summary>
    public void OkCancle(GameObject btn)
    {
		if(GlobalData.GetLevelManager().GetCurrentScene() == GameScene.TeamManagementScene)
		{
            // A direct cast throws if the game manager is of another type; the null check only
            // covers a null manager.
            TeamManagementSceneManager sceneManager = (TeamManagementSceneManager)GlobalData.GetGameManager();
            if (sceneManager != null && sceneManager.m_SceneUI.GetCurrentScene() == TEAMMGR_SCENE.TEAMMGR_TRAINING)
            {
                sceneManager.m_SceneUI.m_EnchantUI.CheckRefreshInve();
            }

            OnExit();
		} else {
			// Outside the team management scene nothing is reset and the popup stays open.
			Debug.LogError("TRANNING ERROR");
		}
    }

    public void CancleCancle(GameObject btn)
    {
        // Hides the confirm dialog, found by its clone name, and leaves the enchant popup and its
        // allocations unchanged.
        GameObject.Find("CommonDlg_OkCancel(Clone)").SetActive(false);
    }

    /// <summary>
    /// Adds a delta to one stat's pending count: +1 from plus handlers, -1 from minus handlers.
    /// </summary>
    void calStat(PLAYERCARD_ADD_STAT _stat, int inputvalue)
    {
        int		temp = 0;

        // Remove then Add replaces the stored count; for example B_POWER at 2 with -1 becomes 1,
        // and a count reaching 0 keeps its key.
        if (eState.TryGetValue(_stat, out temp))
        {
            temp += inputvalue;
            eState.Remove(_stat);
            eState.Add(_stat, temp);
        }
        else
        {
            eState.Add(_stat, inputvalue);
        }
    }

    /// <summary>
    /// Plus handler for row 0: left contact for batters, control for pitchers.
    /// </summary>
    public void Onstat1Btn ( ) {

		// MAX is only a starting value; both branches below overwrite it.
		PLAYERCARD_ADD_STAT _stat = PLAYERCARD_ADD_STAT.MAX;

        if ((int)eSlotType == 0 || eSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER)
        {
            _stat = PLAYERCARD_ADD_STAT.B_LCONTACT;
        }
        else
        {
            _stat = PLAYERCARD_ADD_STAT.P_CONTROL;
        }

        // calStat must run with UpdateStat so eState, which is sent, and intAddValue, which is
        // shown, stay equal.
        calStat(_stat, 1);

        UpdateStat ( 0 ) ;
    }

	/// <summary>
	/// Plus handler for row 1: right contact for batters, pitch speed for pitchers.
	/// </summary>
	void Onstat2Btn ( ) {

		PLAYERCARD_ADD_STAT _stat = PLAYERCARD_ADD_STAT.MAX;

        if ((int)eSlotType == 0 || eSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER )
        {
            _stat = PLAYERCARD_ADD_STAT.B_RCONTACT;
        }
        else
        {
            _stat = PLAYERCARD_ADD_STAT.P_SPEED;
        }
        calStat(_stat, 1);

        UpdateStat(1);
    }

	/// <summary>
	/// Plus handler for row 2: power for batters, stamina for pitchers.
	/// </summary>
	void Onstat3Btn ( ) {

		PLAYERCARD_ADD_STAT _stat = PLAYERCARD_ADD_STAT.MAX;

        if ((int)eSlotType == 0 || eSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER )
        {
            _stat = PLAYERCARD_ADD_STAT.B_POWER;
        }
        else
        {
            _stat = PLAYERCARD_ADD_STAT.C_STAMINA;
        }

        calStat(_stat, 1);

        UpdateStat ( 2 ) ;
    }

	/// <summary>
	/// Plus handler for row 3: speed for batters, recovery for pitchers.
	/// </summary>
	void Onstat4Btn ( ) {
		PLAYERCARD_ADD_STAT _stat = PLAYERCARD_ADD_STAT.MAX;

		if ( ( int ) eSlotType == 0 || eSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER ) {
			_stat = PLAYERCARD_ADD_STAT.C_SPEED;
        }
		else {
			_stat = PLAYERCARD_ADD_STAT.C_RECOVERY;
		}

        calStat(_stat, 1);
		UpdateStat ( 3 ) ;
	}

	/// <summary>
	/// Plus handler for row 4: throw for batters, spirits for pitchers.
	/// </summary>
	void Onstat5Btn ( ) {

		PLAYERCARD_ADD_STAT _stat = PLAYERCARD_ADD_STAT.MAX;

        if ((int)eSlotType == 0 || eSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER )
        {
            _stat = PLAYERCARD_ADD_STAT.C_THROW;
        }
        else
        {
            _stat = PLAYERCARD_ADD_STAT.C_SPIRITS;
        }

        calStat(_stat, 1);

        UpdateStat ( 4 ) ;
    }

	/// <summary>
	/// Minus handler for row 0, with the same stat mapping as Onstat1Btn; it runs only while that
	/// row's minus button is enabled.
	/// </summary>
	void onstat1Btn ( ) {

		PLAYERCARD_ADD_STAT _stat = PLAYERCARD_ADD_STAT.MAX;

        if ((int)eSlotType == 0 || eSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER )
        {
            _stat = PLAYERCARD_ADD_STAT.B_LCONTACT;
        }
        else
        {
            _stat = PLAYERCARD_ADD_STAT.P_CONTROL;
        }

        calStat(_stat, -1);

        updateStat ( 0 ) ;
    }

	/// <summary>
	/// Minus handler for row 1, mapped as in Onstat2Btn.
	/// </summary>
	void onstat2Btn ( ) {

		PLAYERCARD_ADD_STAT _stat = PLAYERCARD_ADD_STAT.MAX;

        if ((int)eSlotType == 0 || eSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER )
        {
            _stat = PLAYERCARD_ADD_STAT.B_RCONTACT;
        }
        else
        {
            _stat = PLAYERCARD_ADD_STAT.P_SPEED;
        }

        calStat(_stat, -1);

        updateStat ( 1 ) ;
    }

	/// <summary>
	/// Minus handler for row 2, mapped as in Onstat3Btn.
	/// </summary>
	void onstat3Btn ( ) {

		PLAYERCARD_ADD_STAT _stat = PLAYERCARD_ADD_STAT.MAX;

        if ((int)eSlotType == 0 || eSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER )
        {
            _stat = PLAYERCARD_ADD_STAT.B_POWER;
        }
        else
        {
            _stat = PLAYERCARD_ADD_STAT.C_STAMINA;
        }

        calStat(_stat, -1);

        updateStat ( 2 ) ;
    }
	
	/// <summary>
	/// Minus handler for row 3, mapped as in Onstat4Btn.
	/// </summary>
	void onstat4Btn ( ) {

		PLAYERCARD_ADD_STAT _stat = PLAYERCARD_ADD_STAT.MAX;

		if ( ( int ) eSlotType == 0 || eSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER ) {
			_stat = PLAYERCARD_ADD_STAT.C_SPEED;
        }
		else {
			_stat = PLAYERCARD_ADD_STAT.C_RECOVERY;
		}

        calStat(_stat, -1);

        updateStat ( 3 ) ;
	}

	/// <summary>
	/// Minus handler for row 4, mapped as in Onstat5Btn.
	/// </summary>
	void onstat5Btn ( ) {

		PLAYERCARD_ADD_STAT _stat = PLAYERCARD_ADD_STAT.MAX;

        if ((int)eSlotType == 0 || eSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER )
        {
            _stat = PLAYERCARD_ADD_STAT.C_THROW;
        }
        else
        {
            _stat = PLAYERCARD_ADD_STAT.C_SPIRITS;
        }

        calStat(_stat, -1);

        updateStat ( 4 ) ;
	}

    // 버튼 중 최초 Plus 버튼을 눌렀을 때 갱신 될 스텟 정보(적 변경)
	void UpdateStat ( int Idx ) {

		// Starting values are rebuilt from the card on every click rather than cached, so each
		// label is base plus applied extra plus pending.
		int[]		defaultValue	= new int [ 5 ] ;

		if ( ( int ) eSlotType == 0 || eSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER ) {

			defaultValue [ 0 ]		= m_EnchantCardL.m_PlayerCard_BaseInfo.GetBatterContactL() 	+		m_EnchantCardL.m_PlayerCard.GetAddStatus ( PLAYERCARD_ADD_STAT.B_LCONTACT	)	;
			defaultValue [ 1 ]		= m_EnchantCardL.m_PlayerCard_BaseInfo.GetBatterContactR()	+		m_EnchantCardL.m_PlayerCard.GetAddStatus ( PLAYERCARD_ADD_STAT.B_RCONTACT	) 	;
			defaultValue [ 2 ]		= m_EnchantCardL.m_PlayerCard_BaseInfo.GetBatterPower()		+		m_EnchantCardL.m_PlayerCard.GetAddStatus ( PLAYERCARD_ADD_STAT.B_POWER		) 	;
			defaultValue [ 3 ]		= m_EnchantCardL.m_PlayerCard_BaseInfo.GetCommonSpeed()		+		m_EnchantCardL.m_PlayerCard.GetAddStatus ( PLAYERCARD_ADD_STAT.C_SPEED		) 	;
			defaultValue [ 4 ]		= m_EnchantCardL.m_PlayerCard_BaseInfo.GetCommonThrow()		+		m_EnchantCardL.m_PlayerCard.GetAddStatus ( PLAYERCARD_ADD_STAT.C_THROW		) 	;
		}
		else {
			defaultValue [ 0 ]		= ( int ) m_EnchantCardL.m_PlayerCard_BaseInfo.GetPitcherControl()			+ m_EnchantCardL.m_PlayerCard.GetAddStatus ( PLAYERCARD_ADD_STAT.P_CONTROL	)	;
			defaultValue [ 1 ]		= (int) m_EnchantCardL.m_PlayerCard_BaseInfo.GetPitcherSpeed()            	+ m_EnchantCardL.m_PlayerCard.GetAddStatus ( PLAYERCARD_ADD_STAT.P_SPEED	)	;
			defaultValue [ 2 ]		= m_EnchantCardL.m_PlayerCard_BaseInfo.GetCommonStrength()					+ m_EnchantCardL.m_PlayerCard.GetAddStatus ( PLAYERCARD_ADD_STAT.C_STAMINA	)	;
			defaultValue [ 3 ]		= m_EnchantCardL.m_PlayerCard_BaseInfo.GetCommonRecovery()					+ m_EnchantCardL.m_PlayerCard.GetAddStatus ( PLAYERCARD_ADD_STAT.C_RECOVERY	)	;
			defaultValue [ 4 ]		= m_EnchantCardL.m_PlayerCard_BaseInfo.GetCommonSpirits()					+ m_EnchantCardL.m_PlayerCard.GetAddStatus ( PLAYERCARD_ADD_STAT.C_SPIRITS	)	;
		}

        ++intAddValue[Idx];

		// All five labels are rewritten, not just the clicked row.
		for ( int i = 0 ; i < m_abilityinfo.Length ; ++i ) {
			m_abilityinfo [ i ].text	= ( defaultValue[i] + intAddValue[i] ).ToString() ;
		}

		m_addValue [ Idx ].text		= "(+" + intAddValue [ Idx ].ToString ( ) + ")" ;

        if (intAddValue[Idx] > 0)
        {
            m_cancleAbilityBtn[Idx].normalSprite = "com_btnbox05_blue";
            m_cancleAbilityBtn[Idx].hoverSprite = "com_btnbox05_blue";
            m_cancleAbilityBtn[Idx].pressedSprite = "com_btnbox05_over";
            m_cancleAbilityBtn[Idx].isEnabled = true;
			// Rows with pending points show their value in orange, with red 1, green 171/255 and
			// blue 0; rows without go back to white.
			m_abilityinfo[Idx].color = new Color(1, 171.0f/255, 0);
        }
        else
        {
            m_cancleAbilityBtn[Idx].normalSprite = "com_btnbox05_non";
            m_cancleAbilityBtn[Idx].hoverSprite = "com_btnbox05_non";
            m_cancleAbilityBtn[Idx].pressedSprite = "com_btnbox05_over";
            m_cancleAbilityBtn[Idx].isEnabled = false;

			m_abilityinfo[Idx].color = Color.white;
        }



		// With a budget of 3, the first click leaves 2 remaining on the label.
		tryEnchatPoint++ ;

        int tempEnchantPoint = ( m_EnchatPoint - tryEnchatPoint );
        m_EnchatPointLabel.text = tempEnchantPoint.ToString();

        if (tryEnchatPoint < m_EnchatPoint)
        {
            for (int i = 0; i < m_cancleAbilityBtn.Length; ++i)
            {
                // A plus button stays enabled only while its total is under 100; for example at
                // 98, two clicks reach 100 and disable that row even if points remain.
                if ((defaultValue[i] + intAddValue[i]) >= 100)
                {
                    m_abilityBtn[i].isEnabled = false;
                }
                else
                {
                    m_abilityBtn[i].isEnabled = true;
                }
            }
        }

        // Once the budget is used up, every plus button is disabled, whatever its total.
        if (tryEnchatPoint == m_EnchatPoint)
        {
            for (int i = 0; i < m_cancleAbilityBtn.Length; ++i)
            {
                m_abilityBtn[i].isEnabled = false;
            }
        }

        
    }

    // 버튼 중 -Cancel 버튼을 눌렀을 때 갱신 될 스텟 정보(적 변경)
    void updateStat(int Idx)
    {
        // Undoes one pending point on a row, rebuilding values in the same way as UpdateStat.
        int[] defaultValue = new int[5];

        if ((int)eSlotType == 0 || eSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER)
        {
            defaultValue[0] = m_EnchantCardL.m_PlayerCard_BaseInfo.GetBatterContactL() + m_EnchantCardL.m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT);
            defaultValue[1] = m_EnchantCardL.m_PlayerCard_BaseInfo.GetBatterContactR() + m_EnchantCardL.m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT);
            defaultValue[2] = m_EnchantCardL.m_PlayerCard_BaseInfo.GetBatterPower() + m_EnchantCardL.m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.B_POWER);
            defaultValue[3] = m_EnchantCardL.m_PlayerCard_BaseInfo.GetCommonSpeed() + m_EnchantCardL.m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_SPEED);
            defaultValue[4] = m_EnchantCardL.m_PlayerCard_BaseInfo.GetCommonThrow() + m_EnchantCardL.m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_THROW);
        }
        else
        {
            defaultValue[0] = (int)m_EnchantCardL.m_PlayerCard_BaseInfo.GetPitcherControl() + m_EnchantCardL.m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL);
            defaultValue[1] = (int)m_EnchantCardL.m_PlayerCard_BaseInfo.GetPitcherSpeed() + m_EnchantCardL.m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.P_SPEED);
            defaultValue[2] = m_EnchantCardL.m_PlayerCard_BaseInfo.GetCommonStrength() + m_EnchantCardL.m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_STAMINA);
            defaultValue[3] = m_EnchantCardL.m_PlayerCard_BaseInfo.GetCommonRecovery() + m_EnchantCardL.m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_RECOVERY);
            defaultValue[4] = m_EnchantCardL.m_PlayerCard_BaseInfo.GetCommonSpirits() + m_EnchantCardL.m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_SPIRITS);
        }

        // The minus button is enabled only when this counter is above 0, so it stays at 0 or
        // above.
        --intAddValue[Idx];

        for (int i = 0; i < m_abilityinfo.Length; ++i)
        {
            m_abilityinfo[i].text = (defaultValue[i] + intAddValue[i]).ToString();
        }

        m_addValue[Idx].text = "(+" + intAddValue[Idx].ToString() + ")";

        if (intAddValue[Idx] > 0)
        {
            m_cancleAbilityBtn[Idx].normalSprite = "com_btnbox05_blue";
            m_cancleAbilityBtn[Idx].hoverSprite = "com_btnbox05_blue";
            m_cancleAbilityBtn[Idx].pressedSprite = "com_btnbox05_over";
            m_cancleAbilityBtn[Idx].isEnabled = true;
			m_abilityinfo[Idx].color = new Color(1, 171.0f / 255, 0);
        }
        else
        {
            m_cancleAbilityBtn[Idx].normalSprite = "com_btnbox05_non";
            m_cancleAbilityBtn[Idx].hoverSprite = "com_btnbox05_non";
            m_cancleAbilityBtn[Idx].pressedSprite = "com_btnbox05_over";
            m_cancleAbilityBtn[Idx].isEnabled = false;
			m_abilityinfo[Idx].color = Color.white;
        }

        // After a decrement tryEnchatPoint is below the budget, so plus buttons are re-enabled
        // below unless their total is 100 or more.
        tryEnchatPoint--;

        int tempEnchantPoint = (m_EnchatPoint - tryEnchatPoint);
        m_EnchatPointLabel.text = tempEnchantPoint.ToString();

        if (tryEnchatPoint < m_EnchatPoint)
        {
            for (int i = 0; i < m_cancleAbilityBtn.Length; ++i)
            {
                if ((defaultValue[i] + intAddValue[i]) >= 100)
                {
                    m_abilityBtn[i].isEnabled = false;
                }
                else
                {
                    m_abilityBtn[i].isEnabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Shows a row's starting value and enables its plus button only under 100; for example 99
    /// allows one click before UpdateStat disables it.
    /// </summary>
    void CheckStat(int Idx, int stat)
    {
        m_abilityinfo[Idx].text = stat.ToString();

        if (stat >= 100)
        {
            m_abilityBtn[Idx].isEnabled = false;
        }
        else
        {
            m_abilityBtn[Idx].isEnabled = true;
        }
    }
}
