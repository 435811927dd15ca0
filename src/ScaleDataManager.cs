using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Bone scales of a body type, read from the text the animation tool saves (ScaleData/&lt;UID&gt;:
/// the entry count on the first line, then "bone, px, py, pz, sx, sy, sz" per bone). While
/// active, LateUpdate puts the scales back after the animation has posed the bones.
/// </summary>
public class ScaleDataManager
{
	private BipedLinker				m_BipedLinker	= null;
	private List<ScaleData>			m_ScaleList		= new List<ScaleData>();
	private bool					m_bActive		= false;

	public void SetBipedLinker(BipedLinker linker)
	{
		m_BipedLinker = linker;
	}

	public void LoadScaleData(uint UID)
	{
		m_ScaleList.Clear();

		TextAsset ta = Resources.Load("ScaleData/" + UID) as TextAsset;
		if (ta == null || m_BipedLinker == null)
			return;

		StreamReader reader = new StreamReader(new MemoryStream(ta.bytes));
		int count = int.Parse(reader.ReadLine());
		for (int i = 0; i < count; ++i)
		{
			string[] values = reader.ReadLine().Split(',');

			GameObject bone = m_BipedLinker.FindBiped(values[0]);
			if (bone == null)
				continue;

			ScaleData data = new ScaleData();
			data.SetGameObject(bone);
			data.SetLocalPosition(new Vector3(float.Parse(values[1]), float.Parse(values[2]), float.Parse(values[3])));
			data.SetLocalScale(new Vector3(float.Parse(values[4]), float.Parse(values[5]), float.Parse(values[6])));
			m_ScaleList.Add(data);
		}
		reader.Close();
	}

	public void ActiveUpdate()
	{
		m_bActive = true;
	}

	public void DeActiveUpdate()
	{
		m_bActive = false;
	}

	public void LateUpdate()
	{
		if (m_bActive == false)
			return;

		foreach (ScaleData data in m_ScaleList)
		{
			if (data.GetGameObject() != null)
			{
				data.GetGameObject().transform.localScale = data.GetLocalScale();
			}
		}
	}
}
