/*
 * Loads one comma-separated list of floats from the "TBL/AIConstantsManager" table, parsed with
 * invariant culture. GetData serves them by AI_CONSTATNTS value, so Initialize must succeed before
 * GetData is called.
 */
using UnityEngine;
using System;

public class AIConstantsDataReader
{
	float[] m_ConfigData;
	
	~AIConstantsDataReader()
	{
		m_ConfigData = null;
	}

    public bool Initialize()
    {   
        return this.LoadData();
    }

	public float GetData(AI_CONSTATNTS configValue)
	{
		// The enum value's integer is the position in the table.
		return m_ConfigData[(int)configValue];
	}

     public bool LoadData()
     {
        TextAsset ta = Singlton<AssetBundleManager>.I.LoadTBL("TBL/AIConstantsManager") as TextAsset;
        if( ta == null )
            return false;
        
        string[] parameter = ta.text.Split(',');
        
        m_ConfigData = new float[ parameter.Length ];
        
        for (int i = 0; i < parameter.Length; i++)
            m_ConfigData[i] = float.Parse(parameter[i], System.Globalization.CultureInfo.InvariantCulture);

        return true;
     }
}
