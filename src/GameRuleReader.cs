/*
 * Reads "TBL/GameRule" as comma-separated floats parsed with the invariant culture; a missing
 * asset is logged and returns false. GetData reads values by the enum's integer value.
 */
using System;
using UnityEngine;

public class GameRuleReader
{
	private float[] m_RuleData;
	
	~GameRuleReader()
	{
		m_RuleData = null;
	}
	
	public bool Initialize()
	{
		return LoadData();	
	}
	
	public float GetData(GAME_RULEDATA ruleValue)
	{
		// With the text "2,0.25", the member whose value is 1 returns 0.25. A value past the end
		// throws.
		return m_RuleData[(int)ruleValue];
	}
	
	public bool LoadData()
	{
		TextAsset filedata = Singlton<AssetBundleManager>.I.LoadTBL( "TBL/GameRule" ) as TextAsset;

		if(filedata == null)
		{
			Debug.Log("GameRule Data Load Failed!!");
			return false;
		}		

		string[] splitStr = filedata.text.Split(","[0]);
		m_RuleData = new float[splitStr.Length];
			
		for(int i = 0; i < splitStr.Length; ++i)
		{
			m_RuleData[i] = float.Parse(splitStr[i], System.Globalization.CultureInfo.InvariantCulture);
		}
		
		return true;
	}
}
