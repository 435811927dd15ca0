/*
 * Displays a single award winner. LeagueAwardOnePlayerUI wraps one AwardPlayer. AwardPlayer binds
 * to a named scene object holding a team label, an own-team mark, seven title/value record rows
 * and a large player card. AttachUI must run once before any award is set, since it resolves those
 * children and creates the card. SetPlayerAwardInfo looks up the team, toggles the mark, shows the
 * card and fills the rows with pitching or batting stats. SetPlayerAward then chooses the AL or NL
 * logo from the winner's team league.
 */
using UnityEngine;

public class LeagueAwardOnePlayerUI : MonoBehaviour 
{
	public UILabel m_AwardPlayerTitle;
	public UITexture m_SeriesBG;

	/// <summary>
	/// The wrapper object exists from construction, but all its widget references stay null until
	/// AttachUI runs.
	/// </summary>
	AwardPlayer	m_Player	= new AwardPlayer();

	public void AttachUI() 
	{
		m_Player.AttachUI("Player");
	}
	public void OnEnter(string text) 
	{
		gameObject.SetActive(true);
		m_AwardPlayerTitle.text = text;
	}
	
	public void OnExit() 
	{
		gameObject.SetActive(false);
	}

	// Player
	public void SetPlayerAward(PlayerAwardRecord rc) 
	{
		m_Player.m_Root.SetActive(true);
		m_Player.SetPlayerAwardInfo(m_Player,rc);
		
		// Only a result equal to TEAM_LEAGUE.AL picks the AL logo; any other value shows the NL
		// logo.
		TEAM_LEAGUE _League = Utility.GetLeague(rc.m_teamUID);
	
		SetSeriesType( 
			_League == TEAM_LEAGUE.AL ? true : false	
			);
	}
	
	public void SetSeriesType( bool bAL )
	{
		if(bAL)
			m_SeriesBG.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object( "MLB_UITexture/Logo_AL", false) as Texture;
		else
			m_SeriesBG.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object( "MLB_UITexture/Logo_NL", false) as Texture;
	}
}

public class AwardPlayer
{
	public	GameObject	m_Root;
	
	public	UILabel				m_TeamName;
	public  GameObject			m_AwardMark;
	public	UILabel[]			m_RecordTitle;
	public	UILabel[]			m_RecordValue;
	
    public PlayerCardDisplay m_PlayerCard;

	public void AttachUI(string name)
	{
		// GameObject.Find matches only active objects, so the named root must be active when
		// AttachUI is called.
		m_Root = GameObject.Find(name);
		m_TeamName = m_Root.transform.FindChild("TeamName").GetComponent<UILabel>();	
		m_AwardMark = m_Root.transform.FindChild("AwardMark").gameObject;			
		// Seven rows match the seven stats written in SetPlayerAwardInfo. Children Record1 to
		// Record7 map to indices 0 to 6.
		m_RecordTitle = new UILabel[7];
		m_RecordValue = new UILabel[7];		

		for( int i=0; i<7; ++i )
		{
			GameObject _Obj = m_Root.transform.FindChild("Record"+(i+1)).gameObject;
			m_RecordTitle[i] = _Obj.transform.FindChild("Title").GetComponent<UILabel>();
			m_RecordValue[i] = _Obj.transform.FindChild("Value").GetComponent<UILabel>();
		}
        
        // The card starts hidden. It is moved to CardPos's world position before parenting, so it
        // keeps that spot under CardPos, and its scale is then reset to one.
        m_PlayerCard = ((GameObject)GameObject.Instantiate(Resources.Load("UI/MLB/TeamManagement/PlayerCard_L"))).GetComponent<PlayerCardDisplay>();
        m_PlayerCard.SetActive(false);
        m_PlayerCard.m_RootObj.transform.position = m_Root.transform.FindChild("CardPos").transform.position;
        m_PlayerCard.m_RootObj.transform.parent = m_Root.transform.FindChild("CardPos").transform;
        m_PlayerCard.m_RootObj.transform.localScale = Vector3.one;
	}

	/// <summary>
	/// Callers pass the instance itself as info, so info's widgets and this instance's m_AwardMark
	/// belong to the same panel.
	/// </summary>
	public void SetPlayerAwardInfo( AwardPlayer info, PlayerAwardRecord rc )
	{
		TeamIDTBL _IDTBL = (TeamIDTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL);
		TeamID team;
		
		// If the team is missing, nothing on the panel changes; the name, mark, card and records
		// keep their earlier contents.
		if( !_IDTBL.FindFromTBL( rc.m_teamUID, out team ) )
		{
			Debug.LogError("TeamIDTBL ID not Exist!! ID : " + rc.m_teamUID);
			return;
		}

		info.m_TeamName.text = team.m_FullName;

        bool bMyTeam = (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == rc.m_teamUID);

        if (bMyTeam) 
			m_AwardMark.SetActive(true);
		else 
			m_AwardMark.SetActive(false);

        BPlayerCardBaseInfo player = new BPlayerCardBaseInfo();

        // If the card ID fails to initialize, the team name and mark are already updated, but the
        // card and record rows keep their earlier contents.
        if (!player.initialize(rc.m_cardID))
        {
            return;
        } 

        info.m_PlayerCard.SetActive(true);
        info.m_PlayerCard.SetTurnLock(true);
        info.m_PlayerCard.DisplayPlayerCard(player, rc.m_teamUID, true, PLAYERCARD_DISPLAY_TYPE.SHOPDISPLAY);


		// The position picks which seven stats appear. ERA and WHIP use two decimals, and average
		// and OPS use three, so an average of 0.3127 shows as "0.313".
		if (player.IsPitcher() ) 
		{
			info.m_RecordTitle[0].text = BCommonStringTBL.GetStringG(1012066);
			info.m_RecordTitle[1].text = BCommonStringTBL.GetStringG(1012067); 
			info.m_RecordTitle[2].text = BCommonStringTBL.GetStringG(1012068); 
		 	info.m_RecordTitle[3].text = BCommonStringTBL.GetStringG(1012069); 
		 	info.m_RecordTitle[4].text = BCommonStringTBL.GetStringG(1012070); 
		 	info.m_RecordTitle[5].text = BCommonStringTBL.GetStringG(1012071); 
		 	info.m_RecordTitle[6].text = BCommonStringTBL.GetStringG(1012072);

			info.m_RecordValue[0].text = Utility.GetInningText(rc.m_outs);
			info.m_RecordValue[1].text = rc.m_win.ToString();
			info.m_RecordValue[2].text = rc.m_lose.ToString();
			info.m_RecordValue[3].text = string.Format("{0:F2}",rc.m_era);
			info.m_RecordValue[4].text = rc.m_save.ToString();
			info.m_RecordValue[5].text = rc.m_so.ToString();
			info.m_RecordValue[6].text = string.Format("{0:F2}",rc.m_whip);
		} 
		else 
		{
			info.m_RecordTitle[0].text = BCommonStringTBL.GetStringG(1012059);
			info.m_RecordTitle[1].text = BCommonStringTBL.GetStringG(1012060); 
			info.m_RecordTitle[2].text = BCommonStringTBL.GetStringG(1012061); 
		 	info.m_RecordTitle[3].text = BCommonStringTBL.GetStringG(1012062); 
		 	info.m_RecordTitle[4].text = BCommonStringTBL.GetStringG(1012063); 
		 	info.m_RecordTitle[5].text = BCommonStringTBL.GetStringG(1012064); 
		 	info.m_RecordTitle[6].text = BCommonStringTBL.GetStringG(1012065);

			info.m_RecordValue[0].text = rc.m_bat.ToString();
			info.m_RecordValue[1].text = string.Format("{0:F3}",rc.m_avg);
			info.m_RecordValue[2].text = rc.m_hits.ToString();
			info.m_RecordValue[3].text = string.Format("{0:F3}",rc.m_ops);
			info.m_RecordValue[4].text = rc.m_hr.ToString();
			info.m_RecordValue[5].text = rc.m_rbi.ToString();
			info.m_RecordValue[6].text = rc.m_sb.ToString();			
		}
	}
}
