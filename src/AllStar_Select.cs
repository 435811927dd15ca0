/*
 * Builds an All-Star roster screen for one side of the game. On first entry it picks the player's
 * side by comparing the player's team league with whether the AL side is home. It then fills the
 * batter grid with nine starter cards and the pitcher grid with the starting pitcher and six
 * relievers. The toggle chooses which of the two scroll panels is visible. AllOk reveals every
 * card in both grids and hides the button.
 */
using UnityEngine;

public class AllStar_Select : MonoBehaviour {

	public UIScrollView	BatterPanel;
	public UIScrollView PitcherPanel;
	public UIGrid BatterGrid;
	public UIGrid PitcherGrid;

	public UIToggle PitcherToggle;

	public UIButton AllOkBtn;
	
	bool bInit;
	
	public void Init()
	{
		AllOkBtn.transform.Find("Texture").GetComponent<UITexture>().mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/ASG16_256x256",false) as Texture;
		
		//생성.
		// 양팀을 감안해 둘중 하나를 고른다.
		TEAM_TYPE type;
		// The player's side is home when the team's league is the home league. With bALHome false,
		// an NL team gets eTM_HOME and any other league gets eTM_AWAY. With bALHome true this is
		// reversed, so a non-NL team gets eTM_HOME.
		TEAM_LEAGUE select = Utility.GetLeague(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
		
		if( !Singlton<AllStarManager>.I.bALHome )
		{
			if(select == TEAM_LEAGUE.NL)
			{
				type = TEAM_TYPE.eTM_HOME;
			}
			else
			{
				type = TEAM_TYPE.eTM_AWAY;
			}
		}
		else
		{
			if(select == TEAM_LEAGUE.NL)
			{
				type = TEAM_TYPE.eTM_AWAY;
			}
			else
			{
				type = TEAM_TYPE.eTM_HOME;
			}
		}	
		
		HRDerby_CardListItem cardItem;
		
		//스타팅 플레이어 만들기
		for(int i =0; i < 9; ++i)
		{
			cardItem = ICreate.Create<HRDerby_CardListItem>( BatterGrid.gameObject,"UI/AllStar/HRDerby_CardListItem" );
			// The loop index picks the batter slot within the chosen side's row of
			// m_StartingBatterList. Every batter card gets 0 as the second argument.
			cardItem.OnEnter(Singlton<AllStarManager>.I.m_StartingBatterList[(int)type,i] , 0 );
		}
		
		//스타팅 피처
		cardItem = ICreate.Create<HRDerby_CardListItem>( PitcherGrid.gameObject,"UI/AllStar/HRDerby_CardListItem" );
		// The starter is created before the relievers and is tagged -1. Each reliever gets its own
		// index, 0 to 5.
		cardItem.OnEnter(Singlton<AllStarManager>.I.m_StartingPitcherList[(int)type] , -1 );
		
		//릴리프 피처 6명
		for( int i  = 0; i < 6; ++i )
		{
			cardItem = ICreate.Create<HRDerby_CardListItem>( PitcherGrid.gameObject,"UI/AllStar/HRDerby_CardListItem" );
			cardItem.OnEnter(Singlton<AllStarManager>.I.m_SubPitcherList[(int)type,i] , i );	
		}
	}
	
	public void OnEnter()
	{
		// Init creates cards, so it must run only once. A second run would add another set of
		// cards to both grids.
		if(!bInit)
		{
			Init();
			bInit = true;
		}
		
		gameObject.SetActive(true);
		
		// Reopening the screen shows whichever tab the toggle was last left on.
		if(PitcherToggle.value) OnPitcher();
		else OnBatter();
	}
	
	public void OnExit()
	{
		gameObject.SetActive(false);
	}
	
	// 투수
	public void OnPitcher()
	{
		PitcherPanel.gameObject.SetActive(true);
		BatterPanel.gameObject.SetActive(false);
		
		// Reposition and ResetPosition run after the panel is activated, so the grid layout and
		// scroll offset are redone while the panel is visible.
		PitcherGrid.Reposition();
		PitcherPanel.ResetPosition();
		
	}
	
	//타자
	public void OnBatter()
	{
		PitcherPanel.gameObject.SetActive(false);
		BatterPanel.gameObject.SetActive(true);
		
		BatterGrid.Reposition();
		BatterPanel.ResetPosition();
	}
	
	public void AllOk()
	{
		AllOkBtn.gameObject.SetActive(false);
		
		// Every child of both grids must carry HRDerby_CardListItem, or GetComponent returns null
		// and ShowCard throws.
		for( int i = 0; i < PitcherGrid.transform.childCount; ++i )
		{
			Transform item = PitcherGrid.GetChild(i);
			item.GetComponent<HRDerby_CardListItem>().ShowCard();
		}
		
		for( int i = 0; i < BatterGrid.transform.childCount; ++i )
		{
			Transform item = BatterGrid.GetChild(i);
			item.GetComponent<HRDerby_CardListItem>().ShowCard();
		}
	}
}
