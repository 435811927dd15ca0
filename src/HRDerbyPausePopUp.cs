/*
 * Runs the pause popup. OnEnter and NoneSoundEnter both show it, stop the BGM, disable the AI-play
 * and player-change buttons and set the manager's m_bPause. Only OnEnter also plays the time
 * sound. OnOption hands off to the options popup, and OnMainScene asks for confirmation before
 * GoMainMenu leaves the scene. OnExit and OnClose hide the popup and clear the pause.
 */
using UnityEngine;

/// <summary>
/// HRDerbyPausePopUp.
/// </summary>
public class HRDerbyPausePopUp : MonoBehaviour
{
	void Awake()
	{
		// GameObject.Find searches the whole scene by name and finds only active objects, so the
		// close button must be active when Awake runs.
		GameObject back = GameObject.Find("MainMenuClose_Btn");
		back.GetComponent<UIButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
	}

	public void OnEnter()
	{
		gameObject.SetActive(true);

		CommonSoundManager.StopBGM();

		transform.FindChild("AIPlay_Btn").GetComponent<UIButton>().isEnabled = false;
		transform.FindChild("PlayerChange_Btn").GetComponent<UIButton>().isEnabled = false;
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TIME);

		HRDerby_IngameSceneManager manager = (HRDerby_IngameSceneManager)GlobalData.GetGameManager();
		manager.m_bPause = true;
	}

	public void NoneSoundEnter()
	{
		gameObject.SetActive(true);
		
		CommonSoundManager.StopBGM();

		transform.FindChild("AIPlay_Btn").GetComponent<UIButton>().isEnabled = false; 
		transform.FindChild("PlayerChange_Btn").GetComponent<UIButton>().isEnabled = false;

		HRDerby_IngameSceneManager manager = (HRDerby_IngameSceneManager)GlobalData.GetGameManager();
		manager.m_bPause = true;
	}

	public void OnExit()
	{
		gameObject.SetActive(false);

		HRDerby_IngameSceneManager manager = (HRDerby_IngameSceneManager)GlobalData.GetGameManager();
		manager.m_bPause = false;
	}
	
	public void OnOption()
	{		
		// The manager is fetched before OnExit. OnExit clears m_bPause, and the options popup sets
		// it again when it opens.
		HRDerby_IngameSceneManager manager = (HRDerby_IngameSceneManager)GlobalData.GetGameManager();
		OnExit();
		manager.ShowOptionPopup();
	}

	public void OnMainScene()
	{
		// GoMainMenu is the OK callback. Cancel passes null, so it only closes the dialog.
		GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220911), false,
			new UIEventListener.VoidDelegate(GoMainMenu), 
			null));
	}
	public void GoMainMenu(GameObject go)
	{	
		// The loading UI is shown before ExitBtn starts leaving the scene.
		GameUI.ActiveLoadingUI(true);
		HRDerby_IngameSceneManager manager = (HRDerby_IngameSceneManager)GlobalData.GetGameManager();
		manager.ExitBtn();

	}
	public void OnPlayerChange()
	{
	}

	public void OnClose()
	{
		OnExit();
	}	
}
