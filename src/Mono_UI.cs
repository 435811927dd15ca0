using System;
using UnityEngine;

/// <summary>
/// Base of the pop-ups that open over a screen. OnEnter shows the pop-up, sets it up with Init and
/// puts it on GamePopupUI's list, whose last entry gets the back key; OnExit takes it off the list
/// and hides it. The back key runs OnClose when the pop-up has hooked its own close in, and OnExit
/// otherwise.
/// </summary>
public abstract class Mono_UI : MonoBehaviour
{
	public Action OnClose;

	public abstract void Init();

	public void OnEnter()
	{
		gameObject.SetActive(true);
		Init();
		GamePopupUI.RemovePopUp(this);
		GamePopupUI.AddPopUp(this);
	}

	public void OnExit()
	{
		GamePopupUI.RemovePopUp(this);
		gameObject.SetActive(false);
	}

	public void OnBackBtn()
	{
		if (OnClose != null)
			OnClose();
		else
			OnExit();
	}
}
