// Stand-in for UnityToApp, the game's bridge to the native app (vibration, clipboard, market version, exit, the
// anti-cheat cookie). There is no native app here: vibration and the clipboard do nothing, the market version is
// 0 (not the iOS store, 4), exit quits the player, and there is no anti-cheat module, so no cookie comes back.
// The listener object receives the native side's messages: only the one the app sends when the OS brings it back
// (onGameResume), which the host's pause command hands on through Resumed.
using UnityEngine;

public static class UnityToApp
{
	static GameObject s_Listener;

	public static void setUnityListerner(GameObject listener)
	{
		s_Listener = listener;
	}

	// The app back in the foreground: the native side tells the listener, as the app's resume does.
	public static void Resumed()
	{
		if (s_Listener != null)
		{
			s_Listener.SendMessage("onGameResume", "", SendMessageOptions.DontRequireReceiver);
		}
	}

	public static void Viration(int milliseconds)
	{
	}

	public static void SetClipboardUUID(string text)
	{
	}

	public static byte getVersion()
	{
		return 0;
	}

	public static string getXignCodeCookie(string serverCookie)
	{
		return string.Empty;
	}

	public static void GameExit()
	{
		Application.Quit();
	}
}
