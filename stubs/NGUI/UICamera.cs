// Stand-in for NGUI's UICamera: there is no screen to pick objects from, so the host names the object and
// Notify sends it the event as NGUI does (a tap is OnPress(true), OnPress(false), then OnClick).
using UnityEngine;

public class UICamera : MonoBehaviour
{
	// Sends the event to every script on the object, as a touch on its collider would. An inactive
	// object, or one whose button or toggle is disabled (its collider is off), gets nothing.
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (!NGUITools.GetActive(go)) return;
		UIButton[] buttons = go.GetComponents<UIButton>();
		for (int i = 0; i < buttons.Length; i++)
		{
			if (!buttons[i].mIsEnabled) return;
		}
		UIToggle[] toggles = go.GetComponents<UIToggle>();
		for (int i = 0; i < toggles.Length; i++)
		{
			if (!toggles[i].isEnabled) return;
		}
		go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}
}
