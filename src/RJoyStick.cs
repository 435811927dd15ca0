using UnityEngine;

/// <summary>
/// The right-hand on-screen stick whose press, release and change MonoBehaviourExtend's scene
/// managers are told of. NGUI's press on the stick (OnPress) reaches the current scene manager.
/// </summary>
public class RJoyStick : MonoBehaviour
{
	void OnPress(bool isPressed)
	{
		MonoBehaviourExtend gameManager = GlobalData.GetGameManager();
		if (gameManager == null)
			return;

		if (isPressed)
			gameManager.RJoystickOnPress(this);
		else
			gameManager.RJoyStickOnRelease(this);
	}
}
