// Stand-in for the Unity engine's plain enums that the game uses (members it names, with Unity's values).
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27,
		Space = 32,
		Alpha1 = 49,
		Alpha2 = 50,
		Alpha3 = 51,
		Alpha5 = 53,
		Alpha6 = 54,
		F = 102,
		S = 115,
	}

	public enum SystemLanguage
	{
		Chinese = 6,
		English = 10,
		Japanese = 22,
		Korean = 23,
		Spanish = 34,
		Thai = 36,
	}

	// LinuxEditor is what Application.platform reports for a run on this machine (Application.isEditor is true).
	public enum RuntimePlatform
	{
		Android = 11,
		LinuxEditor = 16,
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Ended = 3,
		Canceled = 4,
	}

	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
	}

	// RequireReceiver is the default of GameObject.SendMessage(string).
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1,
	}

	// RGBA32 is the format of the textures the stand-in loads.
	public enum TextureFormat
	{
		RGBA32 = 4,
	}
}
