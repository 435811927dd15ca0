using System;

// The game's own log class, in the global namespace (called as Debug and global::Debug).
// It writes through the engine's log.
public static class Debug
{
	public static void Log(object message)
	{
		UnityEngine.Debug.Log(message);
	}

	public static void LogWarning(string message)
	{
		UnityEngine.Debug.LogWarning(message);
	}

	public static void LogError(object message)
	{
		UnityEngine.Debug.LogError(message);
	}
}
