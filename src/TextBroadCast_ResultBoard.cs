/*
 * Draws the final score panel of the text broadcast: team logos, a win or lose image, and each
 * team's score as digit sprites. OnEnter must run first, because it caches the broadcast manager,
 * loads the logos and hides the panel and its hundreds digits. SetResultScoreboard later shows the
 * panel and fills it from m_SimulationManager, drawing m_Team[1] on the home side and m_Team[0] on
 * the away side. GameEnd hands control to the manager.
 */
using UnityEngine;

public class TextBroadCast_ResultBoard : MonoBehaviour
{
	/// <summary>
	/// Digit sprites for each side: index 0 is ones, 1 is tens and 2 is hundreds, which is shown
	/// only for scores of 100 or more.
	/// </summary>
	public UISprite[] m_HomeScore = new UISprite[3];
	public UISprite[] m_AwayScore = new UISprite[3];
	
	public UITexture m_HomeLogo;
	public UITexture m_AwayLogo;

	public UISprite m_ResultImage;

	private TextBroadCastSceneManager m_Manager;

	public void OnEnter()
	{
		HDLSceneManager gm = (HDLSceneManager)GlobalData.GetGameManager();
		m_Manager = gm.m_TBCManager;

		// In an all-star game in game mode 1, bALHome decides whether the AL or NL logo goes on
		// the home side; otherwise each team's 256x256 icon name is used.
		if(LeagueManager.LeagueInfo.IsAllStarGame() && GlobalData.g_eGameMode == 1)
		{
			if(Singlton<AllStarManager>.I.bALHome ){
				m_HomeLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_AL",false ) as Texture;
				m_AwayLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_NL",false ) as Texture;
			}else {
				m_HomeLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_NL",false ) as Texture;
				m_AwayLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_AL",false ) as Texture;
			}
		}else{
		m_HomeLogo.mainTexture = Singlton< AssetBundleManager >.I.LoadData_Object ("MLB_UITexture/" +TeamIDTBL.GetIcon ( gm.m_homeTeamUID, TEAM_ICON.SIZE_256x256 ), false ) as Texture;
			m_AwayLogo.mainTexture = Singlton< AssetBundleManager >.I.LoadData_Object ("MLB_UITexture/" +TeamIDTBL.GetIcon ( gm.m_awayTeamUID, TEAM_ICON.SIZE_256x256 ), false ) as Texture;
		}
	
		gameObject.SetActive( false );
		m_HomeScore[2].gameObject.SetActive(false);
		m_AwayScore[2].gameObject.SetActive(false); 
	}
	
	public void SetResultScoreboard()
	{
		gameObject.SetActive(true);

		int ALTeamScore = m_Manager.m_SimulationManager.m_Team[1].m_Score;
		int NLTeamScore = m_Manager.m_SimulationManager.m_Team[0].m_Score;

		bool isWin =false;

		// Equal scores fall to the else branch, so a tie sets isWin only when the local team is
		// not at home.
		if( ALTeamScore > NLTeamScore )
		{
			if(GlobalData.IsMyHomeGround() )
				isWin =true;
		}else
		{
			if(!GlobalData.IsMyHomeGround() )
				isWin =true;
		}
		
		if(isWin)
		{
			m_ResultImage.spriteName = Utility.GetWinImage();
		} else
		{
			m_ResultImage.spriteName = Utility.GetLoseImage();
		}
		
		m_ResultImage.MakePixelPerfect();

		// Example: 123 puts num_1 at index 2, then 23 gives num_3 at index 0 and num_2 at index 1;
		// 7 gives num_7 and num_0, so two digits always show.
		if( ALTeamScore >= 100 )
		{
			m_HomeScore[2].gameObject.SetActive(true);
			m_HomeScore[2].spriteName = "num_" + ( ALTeamScore/100 ).ToString();
		
			int iTemp = ALTeamScore%100;
			
			m_HomeScore[0].spriteName = "num_" + ( iTemp%10 ).ToString();
			m_HomeScore[1].spriteName = "num_" + ( iTemp/10 ).ToString();
		}
		else
		{
			m_HomeScore[0].spriteName = "num_" + ( ALTeamScore%10 ).ToString();
			m_HomeScore[1].spriteName = "num_" + ( ALTeamScore/10 ).ToString();
		}
		
		if( NLTeamScore >= 100 )
		{
			m_AwayScore[2].gameObject.SetActive(true);
			m_AwayScore[2].spriteName = "num_" + ( NLTeamScore/100 ).ToString();
			
			int iTemp = NLTeamScore%100;
			
			m_AwayScore[0].spriteName = "num_" + ( iTemp%10 ).ToString();
			m_AwayScore[1].spriteName = "num_" + ( iTemp/10 ).ToString();
		}
		else
		{
			m_AwayScore[0].spriteName = "num_" + ( NLTeamScore%10 ).ToString();
			m_AwayScore[1].spriteName = "num_" + ( NLTeamScore/10 ).ToString();
		}
	}

	public void GameEnd()
	{
		m_Manager.GoGameEnd();

	}
}
