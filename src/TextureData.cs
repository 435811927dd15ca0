using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texture sheets from TBL/TextureData: one row a line, the sheet ID, its map name, the folder and
/// the seven texture names in TEXTURE_MESH order.
/// </summary>
public class TextureData
{
	private Dictionary<uint, TEXTURE_DATA> m_TextureTBL = new Dictionary<uint, TEXTURE_DATA>();

	public bool Initialize()
	{
		TextAsset ta = Singlton<AssetBundleManager>.I.LoadTBL("TBL/TextureData") as TextAsset;
		if (ta == null)
		{
			Debug.LogError(" TextureData LoadData Resource Error!!");
			return false;
		}

		m_TextureTBL.Clear();

		StreamReader rd = new StreamReader(new MemoryStream(ta.bytes), System.Text.Encoding.UTF8);
		while (rd.EndOfStream == false)
		{
			string line = rd.ReadLine();
			if (line.Trim().Length == 0)
				continue;

			string[] info = line.Split(',');
			TEXTURE_DATA data = new TEXTURE_DATA();
			int n = 0;
			data.m_ID = uint.Parse(info[n++]);
			data.m_Name = info[n++];
			data.m_Folder = info[n++];
			for (int i = 0; i < data.m_TextureName.Length; i++)
			{
				data.m_TextureName[i] = info[n++];
			}
			m_TextureTBL.Add(data.m_ID, data);
		}
		rd.Close();

		return true;
	}
}
