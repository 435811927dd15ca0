/*
 * Each language handler stores a numeric code in the shared game config held by the level manager.
 * OnOk then runs the caller's OkCall, saves the config and hides the popup.
 */
using UnityEngine;
using System;

public class LanguageSelectionPopup : MonoBehaviour {

	public System.Action OkCall = null;

	void Awake () {
	
	}

	public void OnKor(){
		GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang = 1;
	}

	public void OnEng(){
		GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang = 0;
	}
	
	public void OnjP(){
		GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang = 3;
	}
	
	public void Onchi(){
		GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang = 2;
	}
	
	public void OnEsp(){
		GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang = 4;
	}
	

	public void OnOk(){
		// OkCall runs before WriteData, so the callback sees the chosen m_Lang before it is saved.
		OkCall();
		GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigDataDB.WriteData();
		gameObject.SetActive(false);
	}
}
