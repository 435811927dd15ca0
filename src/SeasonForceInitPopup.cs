/*
 * Runs a season popup that offers a league end cancel request or an exit, each behind a
 * confirmation popup. The request goes out through the scene's NetManager. onLeagueCancel reads
 * the reply and resets league data on success; on failure it keeps this popup open behind an error
 * message.
 */
using UnityEngine;

public class SeasonForceInitPopup : MonoBehaviour
{
	private s_NetManager NETMANAGER = null;
	
	void Awake()
	{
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

	public void OnGameExit()
	{
		// Confirming hands control to the level manager's back handler.
		GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(8000258), BCommonStringTBL.GetStringG(8000264), false, GlobalData.GetLevelManager().OnBack, null));
	}

	//----------------------------------------------------------------------------

	private void _REQ_LEAGUE_CANCEL(GameObject go)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);
		
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_END_CANCEL);
		NETMANAGER.Write.SerializeEnd();
	}

	public void onLeagueCancel()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);
		
		byte cResult = NETMANAGER.Read.ReadByte();

		if( cResult == 0 )
		{
			int nLeagueTotalCount = NETMANAGER.Read.ReadInt32();

			Singlton<LeagueManager>.I.InitLeague(false);

			LeagueManager.LeagueInfo.SetLeagueTotalCount(nLeagueTotalCount);
			
			// The popup is hidden only on success; on result 1, 2 or any other value it stays
			// visible behind the error popup.
			gameObject.SetActive(false);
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
}
