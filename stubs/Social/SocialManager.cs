// Stand-in for the achievements sign-in service (Google Play Games / Game Center) behind SocialManager. There is
// no such service here: Login signs the local player in, AutoLogin finds no earlier sign-in, and the achievements
// view and progress reports show nothing.
public static class SocialManager
{
	private static bool s_bLogin = false;

	public static void Init()
	{
	}

	public static void AutoLogin()
	{
	}

	public static void Login()
	{
		s_bLogin = true;
	}

	public static bool IsLogging()
	{
		return s_bLogin;
	}

	public static void ShowAchievements()
	{
	}

	public static void ReportProgress(string achievementID, double progress)
	{
	}
}
