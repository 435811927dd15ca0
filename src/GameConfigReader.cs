/*
 * Reads "TBL/GameConfig" as comma-separated floats parsed with the invariant culture; a missing
 * asset is logged and returns false. GetData reads values by the enum's integer value.
 */
using UnityEngine;

public class GameConfigReader
{
	private float[] m_ConfigData;

	~GameConfigReader()
	{
		m_ConfigData = null;
	}

	public bool Initialize()
	{
		return LoadData();
	}

	public float GetData(GAME_CONFIG configValue)
	{
		// With the text "0.5,3", the member whose value is 1 returns 3. A value past the end
		// throws.
		return m_ConfigData[(int)configValue];
	}

	public bool LoadData()
	{
		TextAsset filedata = Singlton<AssetBundleManager>.I.LoadTBL( "TBL/GameConfig" ) as TextAsset;
		
		if(filedata == null)
		{
			Debug.Log("GameConfig Data Load Failed!!");
			return false;
		}
		
		string[] splitStr = filedata.text.Split(","[0]);
		m_ConfigData = new float[splitStr.Length];
		
		for(int i = 0; i < splitStr.Length; ++i)
		{
			m_ConfigData[i] = float.Parse(splitStr[i], System.Globalization.CultureInfo.InvariantCulture);
		}
		
		return true;
	}
}
