/*
 * Backs the season data popup's buttons with confirmation popups. One button sends a league end
 * cancel request through the scene's NetManager; the other shows a loading overlay and starts a
 * download through the AmazonManager. The reply handlers read a result byte from the NetManager's
 * read stream, show the matching message and hide this popup.
 */
using UnityEngine;

public class SeasonDataDownloadPopup : MonoBehaviour
{
	private s_NetManager NETMANAGER = null;

	void Awake()
	{
		// If no object named NetManager exists, the field stays null.
		GameObject go = GameObject.Find("NetManager");
		if (go)
		{
			NETMANAGER = go.GetComponent<s_NetManager>();
		}
	}

	public void OnInitLeague()
	{
		GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(8000258), BCommonStringTBL.GetStringG(8000260), false, _REQ_LEAGUE_CANCEL, null));
	}

	private void DownLoadServerData(GameObject go)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);
		
		// Invoke looks the method up by name after 0.1 seconds, so renaming StartDownload breaks
		// this call.
		Invoke("StartDownload", 0.1f);
	}

	private void StartDownload()
	{
		// Server에서 정보를 받아온다.
		Singlton<AmazonManager>.I.ReceiveAmazon(OnReceiveAmazon);
	}

	private void OnReceiveAmazon(bool bSuccess)
	{
	}

	public void OnDataDownload()
	{
		GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(8000255), BCommonStringTBL.GetStringG(8000262), false, DownLoadServerData, null, null, null, null, false, false, BCommonStringTBL.GetStringG(8000255), false, null));
	}

	//----------------------------------------------------------------------------

	private void _REQ_LEAGUE_CANCEL(GameObject go)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);
		
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_END_CANCEL);
		NETMANAGER.Write.SerializeEnd();
	}

	public void OnReceiveLeagueDataSync()
	{
		byte cResult = NETMANAGER.Read.ReadByte();

		// On result 0 the loading overlay stays up, and the popup's callback moves to the logo
		// scene. Any other result hides the overlay before showing a failure message.
		if( cResult == 0 )
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, BCommonStringTBL.GetStringG(1019360), true, Singlton<AmazonManager>.I.GoLogoScene));        
		}
		else
		{
			GameUI.ActiveLoadingUI(false, string.Empty);
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, BCommonStringTBL.GetStringG(1019361), false));        
		}
		
		gameObject.SetActive(false);
	}

	private void onLeagueCancel()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);
		
		gameObject.SetActive(false);
		
		// The overlay and this popup are hidden before the result is read, whatever the outcome.
		byte cResult = NETMANAGER.Read.ReadByte();

		if( cResult == 0 )
		{
			// The total count follows only a 0 result and must be read right after the result
			// byte.
			int nLeagueTotalCount = NETMANAGER.Read.ReadInt32();

			Singlton<LeagueManager>.I.InitLeague(false);
			
			LeagueManager.LeagueInfo.SetLeagueTotalCount(nLeagueTotalCount);
		}
		else if( cResult == 1 )
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220375), true));
		}
		else if( cResult == 2 )
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1002012), true));
		}        
		else
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220375), true));
		}
	}

	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		LeagueManager.OnReceiveServerMessage(pType);
	}
}
