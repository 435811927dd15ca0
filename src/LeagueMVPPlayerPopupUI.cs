/*
 * Shows an MVP popup for a player card, either the match MVP or a monthly MVP. AttachUI finds the
 * title labels and a card anchor, then instantiates a large player card under it. SetTodayMVPInfo
 * and SetMonthPlayer each close the popup unless the player belongs to the local team. Otherwise
 * they fill the labels and call SetPlayerInfo, which draws the card and writes the point value. If
 * a monthly MVP arrives while the popup is already showing, it is kept in m_MonthPlayer and
 * monthpoint and shown when the current popup is closed.
 */
using UnityEngine;
 
public class LeagueMVPPlayerPopupUI : Mono_UI
{
    UILabel m_TitleText;
    UILabel m_SubTitleText;
    GameObject m_CardPos;
    public UILabel MVPPoint;

    PlayerCardDisplay m_PlayerCard;

    /// <summary>
    /// These two fields hold a monthly MVP that is waiting to be shown, and m_MonthPlayer being
    /// null means nothing is waiting.
    /// </summary>
    PlayerCard m_MonthPlayer = null;
    int monthpoint;

    void Awake()
    {
        AttachUI();
    }

    void AttachUI()
    {
        Transform trans = transform.FindChild( "MVPPlayerPopup_G" );

        m_TitleText = trans.FindChild( "Title" ).GetComponent< UILabel >();
        m_SubTitleText = trans.FindChild( "SubTitle" ).GetComponent< UILabel >();
        m_CardPos = trans.FindChild( "CardPos" ).gameObject;

        m_PlayerCard = ( Instantiate( Resources.Load( "UI/MLB/TeamManagement/PlayerCard_L" ) ) as GameObject ).GetComponent< PlayerCardDisplay >();
        m_PlayerCard.SetActive( true );

        // The card is reparented and then given a local scale of one and a zero position, so it
        // sits exactly on the CardPos anchor.
        m_PlayerCard.transform.parent = m_CardPos.transform;
        m_PlayerCard.transform.localScale = Vector3.one;
        m_PlayerCard.transform.localPosition = Vector3.zero;
	}

	public void OnCloseButton()
	{
        // Closing with a monthly MVP waiting shows that card in the same popup and clears the
        // field, so the next close exits.
        if(m_MonthPlayer != null)
        {
            ShowMonthPlayer(m_MonthPlayer.GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, m_MonthPlayer, monthpoint);
            m_MonthPlayer = null;
        }
        else
        {
			OnExit();
        }
	}

    public void SetTodayMVPInfo()
    {
        PlayerCard m_card = LeagueManager.LeagueInfo.GetLeagueMvp().GetMatchMvp();
        // A card ID of zero or less means no match MVP was recorded, so the popup closes without
        // drawing anything.
        if(m_card.GetCardID() <= 0)
        {
            OnExit();
            return;
        }

        // Only an MVP from the local team is shown, and any other team closes the popup.
        if(m_card.GetTeamID() != GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
        {
            OnExit();
            return;
        }
        OnEnter();
 
        m_TitleText.text = BCommonStringTBL.GetStringG(1009075);

        if(m_card.GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
        {
            m_SubTitleText.text = BCommonStringTBL.GetStringG(1009077);
        }
        else
        {
            m_SubTitleText.text = BCommonStringTBL.GetStringG(1009080);
        }

        // Passing true makes SetPlayerInfo read the card's own today GONG_POINT record instead of
        // a supplied point.
        SetPlayerInfo( m_card , true );
    }

    public override void Init()
    {
        
    }

    public void SetMonthPlayer(MonthlyMvpPlayer card)
    {
        PlayerCard SelectCard = null;

        // A monthly MVP from another team closes the popup before the reward sound plays.
        if(card.GetTeamUID() != GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
        {
            OnExit();
            return;
        }

        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POPUP_REWARD_OPEN);

        if(card.GetTeamUID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
        {
            SelectCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardtoCardID(card.GetPlayerCardUID());
        }
        else
        {
            SelectCard = Singlton<LeagueManager>.I.GetPlayerCard(card.GetTeamUID(), card.GetPlayerCardUID());
        }

        if(SelectCard == null)
        {
            Debug.LogError("month mvp error");
            OnExit();
            return;
        }

        // While the popup is visible the card and its GP are queued for OnCloseButton, and when it
        // is hidden the card is shown at once.
        if(gameObject.activeSelf)
        {
            m_MonthPlayer = SelectCard;
            monthpoint = card.GetGP();
        }
        else
        {
            ShowMonthPlayer(SelectCard.GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, SelectCard, card.GetGP());
        }
    }

    void ShowMonthPlayer(bool bMyteam, PlayerCard card, int point)
    {
         OnEnter();
 
        m_TitleText.text = BCommonStringTBL.GetStringG(1009081);

        if(bMyteam)
        {
            m_SubTitleText.text = BCommonStringTBL.GetStringG(1009082);
        }
        else
        {
            m_SubTitleText.text = BCommonStringTBL.GetStringG(1009083);
        }

        SetPlayerInfo( card , false, point );
    }

    public void SetPlayerInfo( PlayerCard card , bool bToday , int point = 0 )
    {
        m_PlayerCard.DisplayPlayerCard( card, PLAYERCARD_L_BACKTYPE.POSITION);

        TeamIDTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
        TeamID teamID = TeamIDTBL.GetDataByID( card.GetTeamID() );

        BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
        info.initialize(card.GetCardID());

		// With no team entry the method logs and returns after the card is drawn, so the point
		// label keeps its earlier text.
		if( teamID == null )
		{
			Debug.LogError("TeamIDTBL ID not Exist!! ID : "+card.GetTeamID());
			return;
		}


        if(bToday)
        {
            MVPPoint.GetComponent<UILabel>().text = card.GetTodayRecordValue( PLAYERCARD_RECORD.GONG_POINT ).ToString();
        }
        else
        {
            MVPPoint.GetComponent<UILabel>().text = point.ToString();
        }
	}

    void Update()
	{
	}
}
