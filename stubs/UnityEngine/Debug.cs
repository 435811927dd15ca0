// Stand-in for the Unity engine's Debug log: messages go to standard error; errors are also kept in Engine.Errors.
// GAME_LOG=errors keeps only warnings and errors; GAME_LOG=trace adds the stack to each error.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static readonly bool s_Quiet = Environment.GetEnvironmentVariable("GAME_LOG") == "errors";
		static readonly bool s_Trace = Environment.GetEnvironmentVariable("GAME_LOG") == "trace";

		public static void Log(object message)
		{
			if (!s_Quiet)
			{
				Console.Error.WriteLine("[log] " + message);
			}
		}

		public static void LogWarning(object message)
		{
			Console.Error.WriteLine("[warning] " + message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("[error] " + message + (s_Trace ? "\n" + Environment.StackTrace : ""));
			Engine.Errors.Add(Convert.ToString(message));
		}

		public static void LogException(Exception exception)
		{
			Console.Error.WriteLine("[exception] " + exception + (s_Trace ? "\n" + Environment.StackTrace : ""));
			Engine.Errors.Add(exception.ToString());
		}
	}
}
