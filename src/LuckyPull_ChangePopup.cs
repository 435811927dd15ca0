/*
 * Shows the gold cost of a refresh; OK runs the given callback and then closes the popup.
 */
using UnityEngine;

public class LuckyPull_ChangePopup : Mono_UI {

	System.Action OkCall;
	public UILabel GoldLabel;

	public override void Init ()
	{
	
	}

	public void Show (int gold ,System.Action call)
	{
		OnEnter();
		OkCall = call;
		GoldLabel.text = gold.ToString ("#,##0");
	}

	public void OnOk()
	{
		OkCall ();
		OnExit();
	}
}
