/*
 * Parses camera presets from a text asset into BCameraData objects keyed by camera type, for
 * lookup through FindFromTBL. The first seven fields are required. After them come two optional
 * groups, each read only when at least one field remains, and each must then be complete.
 * Positions, angles and colours are parsed with the invariant culture.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

/// <summary>
/// Camera presets keyed by eCameraType. One row per line: type, position x y z, rotation x y z,
/// then optionally field of view, near, far, light intensity and light colour r g b. A row that
/// stops after the rotation keeps BCameraData's defaults for the rest.
/// </summary>
public class BCameraDataTBL : ClassObject
{
	Dictionary<eCameraType, BCameraData> m_CameraTBL;

	public BCameraDataTBL() { m_CameraTBL = new Dictionary<eCameraType, BCameraData>(); }
	~BCameraDataTBL() { m_CameraTBL = null; }
	public override int GetClassType() { return (int)TBL_NAME.eTN_CAMERA_TBL; }

	bool LoadData(string tblName)
	{
		TextAsset tFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (tFile == null)
		{
			Debug.LogError(" BCameraDataTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream msStream = new MemoryStream(tFile.bytes);
		StreamReader sr = new StreamReader(msStream, System.Text.Encoding.UTF8);

		while (!sr.EndOfStream)
		{
			string[] split = sr.ReadLine().Split(',');
			BCameraData tData = new BCameraData();
			int nIndex = 0;
			// The int is cast to eCameraType without a range check, so an undefined number is
			// stored as it is.
			tData.m_eCameraType = (eCameraType)int.Parse(split[nIndex++]);
			tData.m_v3Position = new Vector3(float.Parse(split[nIndex++], CultureInfo.InvariantCulture), float.Parse(split[nIndex++], CultureInfo.InvariantCulture), float.Parse(split[nIndex++], CultureInfo.InvariantCulture));
			tData.m_v3Rotation = new Vector3(float.Parse(split[nIndex++], CultureInfo.InvariantCulture), float.Parse(split[nIndex++], CultureInfo.InvariantCulture), float.Parse(split[nIndex++], CultureInfo.InvariantCulture));
			// A row of 10 fields sets the field of view, near and far values and keeps the default
			// light. A row of 8 or 9 fields throws here, because the whole group of three is read.
			if (split.Length > nIndex)
			{
				tData.m_fFOV = float.Parse(split[nIndex++], CultureInfo.InvariantCulture);
				tData.m_fNear = float.Parse(split[nIndex++], CultureInfo.InvariantCulture);
				tData.m_fFar = float.Parse(split[nIndex++], CultureInfo.InvariantCulture);
			}
			// A row of 14 fields also sets the light. A row of 11 to 13 fields throws partway
			// through the colour.
			if (split.Length > nIndex)
			{
				tData.m_LightIntensity = float.Parse(split[nIndex++], CultureInfo.InvariantCulture);
				tData.m_LightColor = new Color(float.Parse(split[nIndex++], CultureInfo.InvariantCulture), float.Parse(split[nIndex++], CultureInfo.InvariantCulture), float.Parse(split[nIndex++], CultureInfo.InvariantCulture));
			}
			// A camera type that appears twice makes Add throw.
			m_CameraTBL.Add(tData.m_eCameraType, tData);
		}

		Debug.LogWarning("-Camera m_CameraTBL Data " + m_CameraTBL.Count + " Loaded!!");

		sr.Close();
		msStream.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(eCameraType cameraType, out BCameraData pData)
	{
		// On a miss this returns false and leaves pData at its type's default.
		return m_CameraTBL.TryGetValue(cameraType, out pData);
	}
}
