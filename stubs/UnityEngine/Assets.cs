// Stand-in for the Unity engine's assets: TextAsset, Texture, Texture2D, Material, Shader, Mesh, AudioClip,
// AnimationClip, AnimationEvent and AssetBundle. They keep the state the scripts set and read; nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;

		internal TextAsset(byte[] bytes)
		{
			m_Bytes = bytes;
		}

		public byte[] bytes
		{
			get { return m_Bytes; }
		}

		public string text
		{
			get
			{
				int bom = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(m_Bytes, bom, m_Bytes.Length - bom);
			}
		}
	}

	public class Texture : Object
	{
		internal int m_Width;
		internal int m_Height;

		public int width
		{
			get { return m_Width; }
		}

		public int height
		{
			get { return m_Height; }
		}
	}

	public class Texture2D : Texture
	{
		readonly TextureFormat m_Format;
		Color[] m_Pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false)
		{
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			m_Width = width;
			m_Height = height;
			m_Format = format;
			m_Pixels = new Color[width * height];
		}

		// An image file: only its size is read (from a PNG header); its pixels stay blank.
		internal Texture2D(byte[] file) : this(0, 0)
		{
			if (file.Length >= 24 && file[1] == 'P' && file[2] == 'N' && file[3] == 'G')
			{
				m_Width = (file[16] << 24) | (file[17] << 16) | (file[18] << 8) | file[19];
				m_Height = (file[20] << 24) | (file[21] << 16) | (file[22] << 8) | file[23];
				m_Pixels = new Color[m_Width * m_Height];
			}
		}

		public TextureFormat format
		{
			get { return m_Format; }
		}

		public Color[] GetPixels(int miplevel = 0)
		{
			return (Color[])m_Pixels.Clone();
		}

		public void SetPixels(Color[] colors, int miplevel = 0)
		{
			m_Pixels = (Color[])colors.Clone();
		}

		/// <summary>
		/// Returns the nearest pixel, with u and v clamped to the edges, rather than blending the
		/// four neighbouring pixels as Unity does.
		/// </summary>
		public Color GetPixelBilinear(float u, float v)
		{
			if (m_Pixels.Length == 0)
			{
				return new Color(0f, 0f, 0f, 0f);
			}
			int x = Mathf.Clamp((int)(u * m_Width), 0, m_Width - 1);
			int y = Mathf.Clamp((int)(v * m_Height), 0, m_Height - 1);
			return m_Pixels[y * m_Width + x];
		}

		public void Apply()
		{
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader here, where Unity returns null for a shader it can't find.
		/// </summary>
		public static Shader Find(string name)
		{
			return new Shader { name = name };
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();

		public Shader shader;
		public Color color = new Color(1f, 1f, 1f, 1f);

		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			color = source.color;
			foreach (KeyValuePair<string, Texture> pair in source.m_Textures)
			{
				m_Textures[pair.Key] = pair.Value;
			}
		}

		// A renderer's own material, with Unity's default shader.
		internal Material()
		{
			shader = Shader.Find("Diffuse");
		}

		public void SetTexture(string propertyName, Texture texture)
		{
			m_Textures[propertyName] = texture;
		}
	}

	public class Mesh : Object
	{
		public void RecalculateBounds()
		{
		}
	}

	public class AudioClip : Object
	{
	}

	public class Motion : Object
	{
	}

	public class AnimationEvent
	{
		public string functionName;
		public int intParameter;
		public float time;
	}

	public class AnimationClip : Motion
	{
		internal readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();
		public float length;

		public AnimationEvent[] events { get { return m_Events.ToArray(); } }

		public void AddEvent(AnimationEvent evt)
		{
			m_Events.Add(evt);
		}
	}

	// A bundle stand-in is a zip archive of its assets (file name = asset name); text entries give TextAssets.
	public class AssetBundle : Object
	{
		readonly Dictionary<string, byte[]> m_Entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

		AssetBundle(byte[] data)
		{
			using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
			{
				foreach (ZipArchiveEntry entry in zip.Entries)
				{
					using (Stream s = entry.Open())
					{
						MemoryStream ms = new MemoryStream();
						s.CopyTo(ms);
						m_Entries[Path.GetFileNameWithoutExtension(entry.FullName)] = ms.ToArray();
					}
				}
			}
		}

		static AssetBundle Open(byte[] data)
		{
			try
			{
				return new AssetBundle(data);
			}
			catch (InvalidDataException)
			{
				return null;
			}
		}

		public static AssetBundle CreateFromFile(string path)
		{
			return File.Exists(path) ? Open(File.ReadAllBytes(path)) : null;
		}

		/// <summary>
		/// The bundle is opened at once and the request is already done; Unity finishes it
		/// asynchronously over later frames.
		/// </summary>
		public static AssetBundleCreateRequest CreateFromMemory(byte[] binary)
		{
			AssetBundleCreateRequest req = new AssetBundleCreateRequest();
			req.m_Bundle = Open(binary);
			req.m_Done = true;
			return req;
		}

		public Object Load(string name)
		{
			byte[] data;
			if (!m_Entries.TryGetValue(name, out data))
			{
				return null;
			}
			return new TextAsset(data) { name = name };
		}

		public Object mainAsset
		{
			get
			{
				foreach (string key in m_Entries.Keys)
				{
					return Load(key);
				}
				return null;
			}
		}

		/// <summary>
		/// Nothing is freed here; Unity releases the bundle and, when asked, the objects loaded
		/// from it.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects)
		{
		}
	}

	public class AssetBundleCreateRequest : AsyncOperation
	{
		internal AssetBundle m_Bundle;

		public AssetBundle assetBundle
		{
			get { return m_Bundle; }
		}
	}
}
