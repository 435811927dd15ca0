using System.IO;
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

/// <summary>
/// Defensive alignments from TBL/FormationData: one row a line, the ID, then x, y, z for each of the
/// nine fielders in AIDEF_PLAYER_ROLE2 order (catcher, pitcher, 1B, 2B, 3B, SS, LF, CF, RF). Home
/// plate is the origin, +z points to centre field and +x to first base.
/// </summary>
public class FormationDataManager
{
	private Dictionary<uint, FormationData> m_FormationTBL = new Dictionary<uint, FormationData>();

	public bool Initialize()
	{
		TextAsset ta = Singlton<AssetBundleManager>.I.LoadTBL("TBL/FormationData") as TextAsset;
		if (ta == null)
		{
			Debug.LogError(" FormationDataManager LoadData Resource Error!!");
			return false;
		}

		m_FormationTBL.Clear();

		StreamReader rd = new StreamReader(new MemoryStream(ta.bytes), System.Text.Encoding.UTF8);
		while (rd.EndOfStream == false)
		{
			string line = rd.ReadLine();
			if (line.Trim().Length == 0)
				continue;

			string[] info = line.Split(',');
			FormationData data = new FormationData();
			int n = 0;
			data.m_ID = uint.Parse(info[n++]);
			for (int i = 0; i < data.m_Position.Length; i++)
			{
				data.m_Position[i].x = float.Parse(info[n++], CultureInfo.InvariantCulture);
				data.m_Position[i].y = float.Parse(info[n++], CultureInfo.InvariantCulture);
				data.m_Position[i].z = float.Parse(info[n++], CultureInfo.InvariantCulture);
			}
			m_FormationTBL.Add(data.m_ID, data);
		}
		rd.Close();

		return true;
	}

	public bool FindDefShiftData(uint formationID, out FormationData data)
	{
		return m_FormationTBL.TryGetValue(formationID, out data);
	}
}
