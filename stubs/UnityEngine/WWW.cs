// Stand-in for the Unity engine's WWW download. file:// addresses read local files. Other addresses are fetched over
// HTTP from this machine: the setting GAME_WWW_HOST (e.g. http://127.0.0.1:8080) takes the place of their scheme and
// host; without it the download ends with an error, as with no network.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<byte[]> m_Task;
		readonly string m_Url;

		public WWW(string url)
		{
			m_Url = url;
			m_Task = Fetch(url);
		}

		static Task<byte[]> Fetch(string url)
		{
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
			{
				return Task.FromException<byte[]>(new IOException("Malformed URL"));
			}
			if (uri.IsFile)
			{
				// The path as written after file://, so "file:///" + an absolute path reads that path, as on a device.
				string path = Uri.UnescapeDataString(url.Substring("file://".Length));
				return Task.Run(() => File.ReadAllBytes(path));
			}
			string host = Environment.GetEnvironmentVariable("GAME_WWW_HOST");
			if (string.IsNullOrEmpty(host))
			{
				return Task.FromException<byte[]>(new IOException("Could not resolve host: " + uri.Host));
			}
			return s_Client.GetByteArrayAsync(host.TrimEnd('/') + uri.PathAndQuery);
		}

		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			return new WWW(url);
		}

		public static string EscapeURL(string s)
		{
			return Uri.EscapeDataString(s);
		}

		public override bool keepWaiting
		{
			get { return !isDone; }
		}

		public bool isDone
		{
			get { return m_Task.IsCompleted; }
		}

		public float progress
		{
			get { return isDone ? 1f : 0f; }
		}

		public string error
		{
			get
			{
				if (!isDone || !m_Task.IsFaulted)
				{
					return null;
				}
				Exception e = m_Task.Exception.GetBaseException();
				return e.Message;
			}
		}

		public byte[] bytes
		{
			get { return isDone && !m_Task.IsFaulted ? m_Task.Result : new byte[0]; }
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(bytes); }
		}

		public Texture2D texture
		{
			get { return new Texture2D(bytes); }
		}

		public AssetBundle assetBundle
		{
			get { return AssetBundle.CreateFromMemory(bytes).assetBundle; }
		}

		public void Dispose()
		{
		}
	}
}
