using System;
using System.Net;

// Points the game's requests to the fixed addresses it names at this machine, the path kept: the FTP requests (the
// error report upload) at the host and port of the setting GAME_FTP_HOST, the season data's S3 requests
// (AmazonManager's bucket address) at those of GAME_S3_HOST; unset, at 127.0.0.1 on the address's own port (for S3
// nothing answers there, as with no network).
public class Redirect : IWebRequestCreate
{
	const string Bucket = "https://example-bucket.s3.amazonaws.com";

	readonly string m_Setting;

	Redirect(string setting)
	{
		m_Setting = setting;
	}

	public static void Register()
	{
#pragma warning disable SYSLIB0014
		WebRequest.RegisterPrefix("ftp://", new Redirect("GAME_FTP_HOST"));
		WebRequest.RegisterPrefix(Bucket, new Redirect("GAME_S3_HOST"));
	}

	public WebRequest Create(Uri uri)
	{
		string setting = Environment.GetEnvironmentVariable(m_Setting);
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
