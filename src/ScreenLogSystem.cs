/// <summary>
/// Settings of the on-screen log that s_LevelManager sets up at start: how many lines it keeps,
/// whether it is shown, and whether it shows them as a list or as one string.
/// </summary>
public static class ScreenLogSystem
{
	private static int m_nMaxLine;
	private static bool m_bActive;
	private static LOG_SYSTEM_TYPE m_eType;

	public static void InitLogSystem(int nMaxLine)
	{
		m_nMaxLine = nMaxLine;
	}

	public static void SetActive(bool bActive)
	{
		m_bActive = bActive;
	}

	public static void SetLogSystemType(LOG_SYSTEM_TYPE eType)
	{
		m_eType = eType;
	}
}
