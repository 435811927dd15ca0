// Stand-in for the Unity engine's Application, Screen, SystemInfo, QualitySettings, Input and PlayerPrefs.
// Settings (environment variables): GAME_DATA_PATH is persistentDataPath (default ./PersistentData).
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		internal static string s_LoadedLevelName = "";
		public static int targetFrameRate = -1;

		// A development run, as in the editor: the game reads its tables and server address from Resources. The
		// setting GAME_DEVICE=1 makes it a device's run, which downloads the patch (GAME_WWW_HOST names its server).
		public static bool isEditor
		{
			get { return Environment.GetEnvironmentVariable("GAME_DEVICE") != "1"; }
		}

		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.LinuxEditor; }
		}

		// The device's language: the setting GAME_SYSTEM_LANGUAGE, a SystemLanguage name or Unity's number for one not
		// named here (e.g. 14, German); English by default.
		public static SystemLanguage systemLanguage
		{
			get
			{
				string value = Environment.GetEnvironmentVariable("GAME_SYSTEM_LANGUAGE");
				return string.IsNullOrEmpty(value) ? SystemLanguage.English : (SystemLanguage)Enum.Parse(typeof(SystemLanguage), value, true);
			}
		}

		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(path))
				{
					path = Path.Combine(Directory.GetCurrentDirectory(), "PersistentData");
				}
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static string loadedLevelName
		{
			get { return s_LoadedLevelName; }
		}

		public static void LoadLevel(string name)
		{
			Engine.RequestScene(name);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			return Engine.RequestScene(name);
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}

		public static void Quit()
		{
			Engine.QuitRequested = true;
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;

		public static int width
		{
			get { return 1280; }
		}

		public static int height
		{
			get { return 720; }
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class SystemInfo
	{
		public static string deviceModel
		{
			get { return "Stand-in Player"; }
		}
	}

	public class QualitySettings : Object
	{
		public static int vSyncCount;
	}

	// No device input: keys are never down. The only touches are the host's (Touch): one finger, put on the screen
	// (Began), moved (Moved) and lifted (Ended) where and when the host says, a phase a frame; as on a phone (Unity
	// simulates the mouse with touches), the mouse's first button is down while it touches and up as it lifts, and the
	// mouse is where the finger was last.
	public static class Input
	{
		static bool s_Touching;
		static Vector2 s_Position;
		static TouchPhase s_Phase;

		// The host's finger for the next frame: at that point of the screen, in that phase.
		public static void Touch(Vector2 position, TouchPhase phase)
		{
			s_Touching = true;
			s_Position = position;
			s_Phase = phase;
		}

		internal static void EndFrame()
		{
			s_Touching &= s_Phase != TouchPhase.Ended;
		}

		public static Vector3 mousePosition
		{
			get { return s_Position; }
		}

		public static int touchCount
		{
			get { return s_Touching ? 1 : 0; }
		}

		public static bool GetKey(KeyCode key)
		{
			return false;
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return false;
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && s_Touching && s_Phase != TouchPhase.Ended;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && s_Touching && s_Phase == TouchPhase.Ended;
		}

		public static Touch GetTouch(int index)
		{
			if (index >= touchCount)
			{
				throw new ArgumentOutOfRangeException("index");
			}
			return new Touch { fingerId = 0, position = s_Position, phase = s_Phase };
		}
	}

	// Kept in a text file (key=value lines) under persistentDataPath.
	public static class PlayerPrefs
	{
		public static int GetInt(string key, int defaultValue = 0)
		{
			string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
			if (File.Exists(file))
			{
				foreach (string line in File.ReadAllLines(file))
				{
					int eq = line.IndexOf('=');
					int value;
					if (eq > 0 && line.Substring(0, eq) == key && int.TryParse(line.Substring(eq + 1), out value))
					{
						return value;
					}
				}
			}
			return defaultValue;
		}
	}
}
