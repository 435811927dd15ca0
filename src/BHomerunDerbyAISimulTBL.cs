/*
 * Holds 48 float settings loaded from text lines and indexed by the HOMERUNDERBY_SIMUL_DATA enum.
 * Initialize must succeed before GetData is called.
 */
using System;
using System.IO;
using System.Text;
using System.Globalization;
using UnityEngine;

public class BHomerunDerbyAISimulTBL : ClassObject
{
    private float[] m_DataList;	// 홈런더비데이터


    public BHomerunDerbyAISimulTBL()
	{
		m_DataList = new float[48];		
	}

	~BHomerunDerbyAISimulTBL()
	{
	}

	public override int GetClassType()
	{
		return 0;
	}

	private bool LoadData(string tblName)
	{
        TextAsset res = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
        if (null == res)
        {
            Debug.LogError(" BGameCommonTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream stream = new MemoryStream(res.bytes);
        StreamReader stringReader = new StreamReader(stream, Encoding.UTF8);
		string buffer = null;

        // Every line overwrites all 48 slots, so only the last line's values survive; a line with
        // fewer than 48 fields throws.
        while (!stringReader.EndOfStream)
		{

			buffer = stringReader.ReadLine();

			string[] splitString = buffer.Split(","[0]);

			int index = 0;

			for(int i=0; i<48; i++)
			{
                // Invariant culture makes "0.5" parse the same way on devices whose locale uses a
                // decimal comma.
                m_DataList[i] = float.Parse(splitString[index++], CultureInfo.InvariantCulture);
			}
		}

		Debug.LogWarning("-BHomerunDerbyAISimulTBL Data " + m_DataList.Length + " Loaded!!");
        
        stringReader.Close();
        stream.Close();
		return true;
	}

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public float GetData(HOMERUNDERBY_SIMUL_DATA dataType)
	{
		// The enum value is the array index, so it must lie in 0..47.
		return m_DataList[(int)dataType];
	}
}
