/*
 * Loads comma-separated floats from the "TBL/AIErrorManager" table and serves them by
 * AI_ERROR_DATA index, either as floats or truncated to int. isSuccess uses them as five
 * thresholds, each paired with a percent chance, to make a random pass or fail decision.
 */
using UnityEngine;
using System;
using System.Globalization;

public class AIErrorDataReader
{
     float[] m_Data;

     ~AIErrorDataReader()
     {
          m_Data = null;
     }

    public bool Initialize()
    {   
        return this.LoadData();
    }

    /// <summary>
    /// Thresholds are checked from Range0 down, and only the first one that fValue exceeds decides;
    /// only Range4 is inclusive. With ranges 80, 60, 40, 20, 0 and chances 90, 70, 50, 30, 10, a
    /// value of 65 lands in the second tier and passes when the roll is below 70. A value under
    /// Range4 always fails.
    /// </summary>
    public bool isSuccess( float fValue, AI_ERROR_DATA Range0,AI_ERROR_DATA Range1,AI_ERROR_DATA Range2,AI_ERROR_DATA Range3,AI_ERROR_DATA Range4, 
                                   AI_ERROR_DATA Probability0,AI_ERROR_DATA Probability1,AI_ERROR_DATA Probability2,AI_ERROR_DATA Probability3,AI_ERROR_DATA Probability4 )
    {
          float fRate = UnityEngine.Random.Range(0.0f,100.0f);

          if( fValue > GetData(Range0) )
          {
               if( fRate < GetData(Probability0))
                    return true;
          }
          else if( fValue > GetData(Range1) )
          {
               if( fRate < GetData(Probability1))
                    return true;
          }
          else if( fValue > GetData(Range2) )
          {
               if( fRate < GetData(Probability2))
                    return true;
          }
          else if( fValue > GetData(Range3) )
          {
               if( fRate < GetData(Probability3))
                    return true;
          }
          else if( fValue >= GetData(Range4) )
          {
               if( fRate < GetData(Probability4))
                    return true;
          }
          
          return false;
    }

     public float GetData(AI_ERROR_DATA DATA)
     {
          return m_Data[ (int)DATA ];
     }
     public int GetDataInt(AI_ERROR_DATA DATA)
     {
        // The cast truncates toward zero, so 2.9 becomes 2.
        return (int)m_Data[ (int)DATA ];
     }

     public bool LoadData()
     {
        TextAsset ta = Singlton<AssetBundleManager>.I.LoadTBL("TBL/AIErrorManager") as TextAsset;
        if( ta == null )
            return false;
        
        string[] parameter = ta.text.Split(',');
        
        m_Data = new float[ parameter.Length ];
        
        for (int i = 0; i < parameter.Length; i++)
            m_Data[i] = float.Parse(parameter[i], CultureInfo.InvariantCulture);

        return true;
     }
}
