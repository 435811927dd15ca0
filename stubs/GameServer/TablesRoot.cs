// Game server and patch server stand-ins: where the client's Resources/ are, the folder the setting GAME_RESOURCES
// names, else the nearest Resources/ with a TBL/ folder from the working directory up, as the client finds it.
using System;
using System.IO;

namespace GameServer
{
	static partial class Tables
	{
		public static string Root = FindRoot();

		static string FindRoot()
		{
			string root = Environment.GetEnvironmentVariable("GAME_RESOURCES");
			if (!string.IsNullOrEmpty(root))
			{
				return root;
			}
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
			{
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				{
					if (Directory.Exists(Path.Combine(d.FullName, "Resources", "TBL")))
					{
						return Path.Combine(d.FullName, "Resources");
					}
				}
			}
			return "Resources";
		}
	}
}
