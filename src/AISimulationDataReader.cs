/*
 * Loads comma-separated floats from the "TBL/AutoPlayManager" table with invariant culture and
 * serves them by AI_SIMULATION_DATA index. Initialize returns false when the table is missing.
 */
using UnityEngine;
using System;
using System.Globalization;

public class AISimulationDataReader
{
     float[] m_Data;

     ~AISimulationDataReader()
     {
          m_Data = null;
     }

    public bool Initialize()
    {   
        return this.LoadData();
    }

     public float GetData(AI_SIMULATION_DATA DATA)
     {
          return m_Data[ (int)DATA ];
     }
     public int GetDataInt(AI_SIMULATION_DATA DATA)
     {
          // Truncates toward zero, so 3.7 reads as 3.
          return (int)m_Data[ (int)DATA ];
     }

     public bool LoadData()
     {
        TextAsset ta = Singlton<AssetBundleManager>.I.LoadTBL("TBL/AutoPlayManager") as TextAsset;
        if( ta == null )
            return false;
        
        string[] parameter = ta.text.Split(',');
        
        m_Data = new float[ parameter.Length ];
        
        for (int i = 0; i < parameter.Length; i++)
            m_Data[i] = float.Parse(parameter[i], CultureInfo.InvariantCulture);

        return true;
     }
}
