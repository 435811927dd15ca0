// The patch server stand-in: a console program on 127.0.0.1 that answers the client's patch downloads over HTTP
// (the client's WWW reaches it through the setting GAME_WWW_HOST). It is no rebuilt patch server: whatever the
// folder of the address, it serves
//   NewPatchData.txt             the patch list: the version folder's name, then one bundle, the table bundle
//                                AssetBundle_NEW_TBL as a zip (its version a hash of the tables, so it changes
//                                when they do);
//   AssetBundle_NEW_TBL.zip      the zip holding AssetBundle_NEW_TBL.unity3d: every file under Resources/TBL in a
//                                zip archive (the engine stand-in's bundle format, an asset per file name),
//                                encrypted by the client's own EncryptSteam as the client decrypts it;
//   ServerData.txt               the game server's address, Resources/ServerData.txt.
// Resources/ is the folder GAME_RESOURCES names, else the nearest one with a TBL/ folder. Usage: PatchServer <port>.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace PatchServer
{
	static class Program
	{
		const string TableBundle = "AssetBundle_NEW_TBL";

		static int Main(string[] args)
		{
			int port;
			if (args.Length < 1 || !int.TryParse(args[0], out port))
			{
				Console.WriteLine("usage: PatchServer <port>");
				return 1;
			}
			string root = GameServer.Tables.Root;
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Console.WriteLine("patch server stand-in on 127.0.0.1:{0}, tables from {1}", port, root);
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				string path = context.Request.Url.AbsolutePath;
				byte[] body = Answer(root, path);
				Console.WriteLine("{0} {1}", path, body == null ? "not found" : body.Length + " bytes");
				context.Response.StatusCode = body == null ? 404 : 200;
				if (body != null)
				{
					context.Response.ContentLength64 = body.Length;
					context.Response.OutputStream.Write(body, 0, body.Length);
				}
				context.Response.Close();
			}
		}

		static byte[] Answer(string root, string path)
		{
			string[] parts = path.Trim('/').Split('/');
			switch (parts[parts.Length - 1])
			{
			case "NewPatchData.txt":
				string folder = parts.Length > 1 ? parts[parts.Length - 2] : "";
				return Encoding.UTF8.GetBytes(string.Format("Version,{0},\nAssetCount,1,\n{1},{2},1,\n", folder, Version(root), TableBundle));
			case TableBundle + ".zip":
				return Zip(TableBundle + ".unity3d", Encrypt(Bundle(root)));
			case "ServerData.txt":
				return File.ReadAllBytes(Path.Combine(root, "ServerData.txt"));
			}
			return null;
		}

		static string[] TableFiles(string root)
		{
			return Directory.GetFiles(Path.Combine(root, "TBL"), "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal).ToArray();
		}

		static uint Version(string root)
		{
			using (IncrementalHash hash = IncrementalHash.CreateHash(HashAlgorithmName.SHA256))
			{
				foreach (string file in TableFiles(root))
				{
					hash.AppendData(Encoding.UTF8.GetBytes(Path.GetFileName(file)));
					hash.AppendData(File.ReadAllBytes(file));
				}
				return BitConverter.ToUInt32(hash.GetHashAndReset(), 0);
			}
		}

		static byte[] Bundle(string root)
		{
			MemoryStream ms = new MemoryStream();
			using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
			{
				foreach (string file in TableFiles(root))
				{
					zip.CreateEntryFromFile(file, Path.GetFileName(file));
				}
			}
			return ms.ToArray();
		}

		// As AssetBundleManager.SaveAssetBundle stores a downloaded table bundle.
		static byte[] Encrypt(byte[] data)
		{
			string file = Path.GetTempFileName();
			EncryptSteam.EncryptMemStream(new MemoryStream(data), file, false);
			byte[] encrypted = File.ReadAllBytes(file);
			File.Delete(file);
			return encrypted;
		}

		static byte[] Zip(string name, byte[] data)
		{
			MemoryStream ms = new MemoryStream();
			using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
			{
				using (Stream s = zip.CreateEntry(name).Open())
				{
					s.Write(data, 0, data.Length);
				}
			}
			return ms.ToArray();
		}
	}
}
