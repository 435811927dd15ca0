// Stand-in for UnityToApp, the game's bridge to the native app (vibration, clipboard, market version, exit, the
// anti-cheat cookie). There is no native app here: vibration and the clipboard do nothing, the market version is
// 0 (not the iOS store, 4), exit quits the player, and there is no anti-cheat module, so no cookie comes back.
// The listener object would receive the native side's messages; none come.
using UnityEngine;

public static class UnityToApp
{
	public static void setUnityListerner(GameObject listener)
	{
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
