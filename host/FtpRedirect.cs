using System;
using System.Net;

// Points the game's FTP requests (the error report upload names a fixed address) at this machine: the host and port of
// the setting GAME_FTP_HOST, else 127.0.0.1 at the address's own port. The path is kept.
public class FtpRedirect : IWebRequestCreate
{
	public static void Register()
	{
#pragma warning disable SYSLIB0014
		WebRequest.RegisterPrefix("ftp://", new FtpRedirect());
	}

	public WebRequest Create(Uri uri)
	{
		string setting = Environment.GetEnvironmentVariable("GAME_FTP_HOST");
		UriBuilder target = new UriBuilder(uri) { Host = "127.0.0.1" };
		if (!string.IsNullOrEmpty(setting))
		{
			string[] parts = setting.Split(':');
			target.Host = parts[0];
			target.Port = parts.Length > 1 ? int.Parse(parts[1]) : uri.Port;
		}
		return WebRequest.CreateDefault(target.Uri);
#pragma warning restore SYSLIB0014
	}
}
