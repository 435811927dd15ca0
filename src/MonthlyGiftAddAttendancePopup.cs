/*
 * Confirmation popup for buying an extra attendance. SetData opens it and stores the entry and
 * cost; OnOk sends the add-check request with those values through the scene manager and then
 * closes the popup.
 */
using UnityEngine;

public class MonthlyGiftAddAttendancePopup: Mono_UI
{
	public UILabel value;
	public UILabel Count;
	private FixPurchaseData data;
	public int cost;
	public override void Init()
	{
	}

	public void SetData(FixPurchaseData _data, int _cost,int count)
	{
		OnEnter();
		data = _data;
		value.text = "x" + _cost;
		cost = _cost;
		Count.text = string.Format(BCommonStringTBL.GetStringG(7001573), count.ToString());
	}
	public void OnOk()
	{
		SinglePlayMenuSceneManager manage = GlobalData.GetGameManager() as SinglePlayMenuSceneManager;
		manage._REQ_FIXLIST_ADD_CHECK(data,cost);
		OnExit();
	}
}
