/*
 * Lobby intro panel that shows or hides itself and forwards home and next presses to optional
 * callbacks, ignoring a press when no callback is set.
 */
using UnityEngine;




public class BattleModeLobbyIntroUI : MonoBehaviour 
{
	public delegate void dgClick();
	
	public dgClick dg_HomeBtn = null;
	public dgClick dg_NextBtn = null;
	
	#region UNITY_Engine_Func
	
	void Awake()
	{
	}

	#endregion
	
	public void Control_ActiveUI(bool nActive)
	{
		gameObject.SetActive(nActive);
	}

	public void Key_HomeButton()
	{
		if(dg_HomeBtn != null)
		{
			dg_HomeBtn();
		}
	}
	
	public void Key_NextButton()
	{
		if(dg_NextBtn != null)
		{
			dg_NextBtn();
		}
	}
}
