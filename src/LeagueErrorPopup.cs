/****************************************************/
// 리그오류 팝업
/****************************************************/
using UnityEngine;

public class LeagueErrorPopup : MonoBehaviour {
	#region 퍼블릭 함수
	/// <summary>
	/// Only hides the popup; nothing else is reset.
	/// </summary>
	public void  Cancle()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Clears the local database through the level manager, unloads assets, then asks the host app
	/// and Unity to quit, in that order.
	/// </summary>
	public void CleanLocalData()
	{
		GlobalData.GetLevelManager().m_GameDataStorage.m_SQLManager.CleanDB();
		Resources.UnloadUnusedAssets();
		UnityToApp.GameExit();
		Application.Quit();
	}

	/// <summary>
	/// Pushes the single-play menu scene; the popup itself is not hidden here.
	/// </summary>
	public void MenuScene()
	{
		GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene);
	}
	#endregion	
}
