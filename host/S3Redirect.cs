using System;
using System.Net;

// Points the season data's S3 requests (AmazonManager's bucket address, a fixed host) at this machine: the host and port
// of the setting GAME_S3_HOST, else 127.0.0.1 at the address's own port, where nothing answers, as with no network.
// The path (the save file's name) is kept.
public class S3Redirect : IWebRequestCreate
{
	const string Bucket = "https://example-bucket.s3.amazonaws.com";

	public static void Register()
	{
#pragma warning disable SYSLIB0014
		WebRequest.RegisterPrefix(Bucket, new S3Redirect());
	}

	public WebRequest Create(Uri uri)
	{
		string setting = Environment.GetEnvironmentVariable("GAME_S3_HOST");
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
