using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ball trail effects of the text broadcast, keyed by the string id of the play shown. One row per
/// line: string id, effect index.
/// </summary>
public class AIBallEffectTBL : ClassObject
{
	Dictionary<int, int> m_BallEffectTBL;

	public AIBallEffectTBL() { m_BallEffectTBL = new Dictionary<int, int>(); }
	~AIBallEffectTBL() { m_BallEffectTBL = null; }
	public override int GetClassType() { return (int)TBL_NAME.eTN_AIBALL_EFFECT_TBL; }

	bool LoadData(string tblName)
	{
		TextAsset tFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (tFile == null)
		{
			Debug.LogError(" AIBallEffectTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream msStream = new MemoryStream(tFile.bytes);
		StreamReader sr = new StreamReader(msStream, System.Text.Encoding.UTF8);

		while (!sr.EndOfStream)
		{
			string[] split = sr.ReadLine().Split(',');
			m_BallEffectTBL.Add(int.Parse(split[0]), int.Parse(split[1]));
		}

		Debug.LogWarning("-AI m_BallEffectTBL Data " + m_BallEffectTBL.Count + " Loaded!!");

		sr.Close();
		msStream.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	/// <summary>
	/// The effect index for a play's string id, or -1 when the play has no effect.
	/// </summary>
	public static int GetBallEffectG(int stringID)
	{
		AIBallEffectTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_AIBALL_EFFECT_TBL) as AIBallEffectTBL;
		int effect;
		if (tbl.m_BallEffectTBL.TryGetValue(stringID, out effect))
		{
			return effect;
		}
		return -1;
	}
}
