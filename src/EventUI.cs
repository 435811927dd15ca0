/*
 * Shows or hides a New tag, an Event tag and an event label according to a row of the event UI
 * table, chosen by eType. Set first remaps eType for the current game mode or the mix panel's
 * effect type, then looks up the row and applies its show flags and formatted string. Awake calls
 * Set once with the inspector value. Update re-runs Set on every frame for types numbered 56 or
 * above. An active tutorial hides everything at the end of Set.
 */
using UnityEngine;

public class EventUI : MonoBehaviour {

	public EVENTUI_TYPE eType;
	public UISprite m_NewTag;
	public UISprite m_EvnetTag;
	public UILabel m_text;
	

	// Use this for initialization
	void Awake () {
		// Setup is skipped only when all three references are missing; if any one is assigned, Set
		// runs.
		if(m_NewTag == null && m_EvnetTag == null && m_text == null)
		{
			Debug.LogError("NULL ERROR : " + eType.ToString());
			return;
		}
	

		this.Set(eType);



	}

	public void Set(EVENTUI_TYPE Type)
	{
		// 종합전, 미션, 듀얼미션, 대회전 - 통합으로 관리됨.
		if(Type == EVENTUI_TYPE.LEAGUE_INGAME || 
		   Type == EVENTUI_TYPE.LEAGUE_FAST || 
		   Type == EVENTUI_TYPE.LEAGUE_REMATCH ||
		   Type == EVENTUI_TYPE.LEAGUE_REMATCH_POPUP)
		{
			// The switches read the field eType rather than the Type argument; both callers pass
			// eType itself, so they agree. In battle mode only the ingame and fast types are
			// remapped, so the two rematch types keep their league values.
			if(GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE) // mission
			{
				switch(eType)
				{
				case EVENTUI_TYPE.LEAGUE_INGAME:
					eType = EVENTUI_TYPE.BATTLEMODE_INGAME;
					break;
				case EVENTUI_TYPE.LEAGUE_FAST:
					eType = EVENTUI_TYPE.BATTLEMODE_FAST;
					break;
				}
			}

			if(GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY) // single
			{
				switch(eType)
				{
				case EVENTUI_TYPE.LEAGUE_INGAME:
					eType = EVENTUI_TYPE.MATCHDAY_INGAME;
					break;
				case EVENTUI_TYPE.LEAGUE_FAST:
					eType = EVENTUI_TYPE.MATCHDAY_FAST;
					break;
				case EVENTUI_TYPE.LEAGUE_REMATCH:
					eType = EVENTUI_TYPE.MATCHDAY_REMATCH;
					break;
				case EVENTUI_TYPE.LEAGUE_REMATCH_POPUP:
					eType = EVENTUI_TYPE.MATCHDAY_REMATCH_POPUP;
					break;
				}
			}

			if(GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_TUTORIAL)  
			{
				DontShowAll();
			}
		}

        // In league mode the battle and matchday variants map back to their league counterparts,
        // e.g. MATCHDAY_FAST becomes LEAGUE_FAST.
        if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE) // league
		{
			// front 는 Matchday, Mission으로 교체
			switch(Type)
			{ 
			case EVENTUI_TYPE.BATTLEMODE_INGAME:
			case EVENTUI_TYPE.MATCHDAY_INGAME:
				eType = EVENTUI_TYPE.LEAGUE_INGAME;
				break;
			case EVENTUI_TYPE.BATTLEMODE_FAST:
			case EVENTUI_TYPE.MATCHDAY_FAST:
				eType = EVENTUI_TYPE.LEAGUE_FAST;
				break;
			case EVENTUI_TYPE.MATCHDAY_REMATCH:
				eType = EVENTUI_TYPE.LEAGUE_REMATCH;
				break;
			case EVENTUI_TYPE.MATCHDAY_REMATCH_POPUP:
			case EVENTUI_TYPE.LEAGUE_REMATCH_POPUP:
				eType = EVENTUI_TYPE.LEAGUE_REMATCH_POPUP;
				break;
			}
		}

		// TAG는 지정된 화면에서만 Select값으로 체크
		if(Type == EVENTUI_TYPE.PLAYER_TRADE_SELECT_TAG ||
		  Type == EVENTUI_TYPE.COACH_TRADE_SELECT_TAG)
		{
			// class:TeamManagement_MixUI find game objefct
			GameObject mixobj = GameObject.Find("MixPanel(Clone)");
			TeamManagement_MixUI mixui= mixobj != null ? mixobj.GetComponent<TeamManagement_MixUI>() : null;
			if(mixui == null)
			{
				DontShowAll();
				Debug.LogError("TBL ERROR : " + eType.ToString());
				return;
			}

			// This GetType is the mix UI's own method returning EFFECT_TYPE. PLAYER picks the
			// player tag, COACH picks the coach tag, and any other value keeps eType unchanged.
			EFFECT_TYPE type = mixui.GetType();
			if(type == EFFECT_TYPE.PLAYER)
				eType = EVENTUI_TYPE.PLAYER_TRADE_SELECT_TAG;
			if(type == EFFECT_TYPE.COACH)
				eType = EVENTUI_TYPE.COACH_TRADE_SELECT_TAG;
		}

		
		// tbl 에서 가져옴
		BEventUITBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_EVENTUI_TBL) as BEventUITBL;
		
		// EVENTUI TAG		
		EventUIInfo info = tbl.GetEventUIInfo((int)eType);
		// A missing table row hides all three elements before returning, so nothing from an
		// earlier call stays visible.
		if( info == null)
		{
			DontShowAll();
			Debug.LogError("TBL ERROR : " + eType.ToString());
			return;
		}
		
		
		// Each element follows the row's flags. Afterwards, for MISSION, the New tag is reset from
		// the mission manager's flag instead of the table.
		if(m_NewTag != null)		
			m_NewTag.gameObject.SetActive(info.showNew);

		if(m_EvnetTag != null)
		    m_EvnetTag.gameObject.SetActive(info.showEvent);

		if(m_text != null)
		{
			m_text.gameObject.SetActive(info.showEvent);
            // The row's string id is resolved through the common string table, and its first
            // placeholder is filled with stringValue.
            m_text.text = string.Format(BCommonStringTBL.GetStringG(info.evnetString), info.stringValue.ToString());
		}
		
		// missiondlg 에 있는 event를 공유한다.
		if(eType == EVENTUI_TYPE.MISSION)
		{
			// 최초진입
			if(GlobalData.GetLevelManager().m_MissionManager.m_MainmenuNewTag)
				m_NewTag.gameObject.SetActive(true);
			else
				m_NewTag.gameObject.SetActive(false);
	
		}


		if(Singlton<TutoManager>.I.GetActive())
		{
			DontShowAll();
		}
	}
	
	void Start()
	{
	}
	private void DontShowAll()
	{
		if(m_NewTag != null)		
			m_NewTag.gameObject.SetActive(false);
		
		if(m_EvnetTag != null)
			m_EvnetTag.gameObject.SetActive(false);

		if(m_text != null)
			m_text.gameObject.SetActive(false);
	}

	void Update () 
	{
		// 항상 check trade
		// 대상 아이들이 2개라서 별도 처리.
		if((int)eType >= 56) 
		{
			// class:TeamManagement_MixUI find game objefct
			GameObject mixobj = GameObject.Find("MixPanel(Clone)");
			TeamManagement_MixUI mixui= mixobj != null ? mixobj.GetComponent<TeamManagement_MixUI>() : null;
			if(mixui == null)
			{
				// Without the mix panel, the element is hidden and an error is logged on every
				// frame until the panel exists.
				DontShowAll();
				Debug.LogError("TBL ERROR : " + eType.ToString());
				return;
			}
			
			EFFECT_TYPE type = mixui.GetType();
			
			// Each pair switches only between its own player and coach members; a type in none of
			// the three pairs reaches Set unchanged.
			if(eType == EVENTUI_TYPE.TRADE_TAG_PLAYER ||
			   eType == EVENTUI_TYPE.TRADE_TAG_COACH)
			{
				if(type == EFFECT_TYPE.PLAYER)
					eType = EVENTUI_TYPE.TRADE_TAG_PLAYER;
				if(type == EFFECT_TYPE.COACH)
					eType = EVENTUI_TYPE.TRADE_TAG_COACH;
			}
			else if(eType == EVENTUI_TYPE.TRADE_SELECT_EVENT_PLAYER ||
			        eType == EVENTUI_TYPE.TRADE_SELECT_EVENT_COACH)
			{
				if(type == EFFECT_TYPE.PLAYER)
					eType = EVENTUI_TYPE.TRADE_SELECT_EVENT_PLAYER;
				if(type == EFFECT_TYPE.COACH)
					eType = EVENTUI_TYPE.TRADE_SELECT_EVENT_COACH;
			}
			else if(eType == EVENTUI_TYPE.TRADE_RETRY_EVENT_PLAYER ||
			        eType == EVENTUI_TYPE.TRADE_RETRY_EVENT_COACH)
			{
				if(type == EFFECT_TYPE.PLAYER)
					eType = EVENTUI_TYPE.TRADE_RETRY_EVENT_PLAYER;
				if(type == EFFECT_TYPE.COACH)
					eType = EVENTUI_TYPE.TRADE_RETRY_EVENT_COACH;
			}
			
			this.Set(eType);
		}
	}
}
