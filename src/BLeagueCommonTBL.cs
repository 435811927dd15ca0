/*
 * Holds 13 league floats loaded from text lines and read by E_LEAGUE_COMMON_DATA position.
 * GetDoubleSpeedPlayCost derives a cost and a percentage from slots 8 and 9.
 */
using System;
using System.Text;
using UnityEngine;
using System.IO;
using System.Globalization;

public class BLeagueCommonTBL : ClassObject
{
    private float[] m_DataList;	// 리그데이터


    public BLeagueCommonTBL()
	{
		m_DataList = new float[13];		
	}

	~BLeagueCommonTBL()
	{
	}

	public override int GetClassType()
	{
		return 67;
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

        // As with the other single-row tables, the last line read supplies all 13 values.
        while (!stringReader.EndOfStream)
		{

			buffer = stringReader.ReadLine();

			string[] splitString = buffer.Split(","[0]);

			int index = 0;

			for(int i=0; i<13; i++)
			{
				m_DataList[i] = float.Parse(splitString[index++], CultureInfo.InvariantCulture);
			}
		}

		Debug.LogWarning("-Player m_CommonStringTBL Data " + m_DataList.Length + " Loaded!!");
		stringReader.Close();
		stream.Close();
		return true;
	}

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public float GetGameCommonData(E_LEAGUE_COMMON_DATA dataType)
	{
		return m_DataList[(int)dataType];
	}

	/// <summary>
	/// Both outputs are truncated toward zero. With slot 8 = 200 and slot 9 = 0.75, nCost is 150
	/// and nDiscountRate is (1 - 0.75) * 100 = 25.
	/// </summary>
	public void GetDoubleSpeedPlayCost(out int nCost, out int nDiscountRate)
	{
		nCost = 0;
		nDiscountRate = 0;
		//    ((절약금액) * 할인율) 
		nCost = (int)(m_DataList[8] * m_DataList[9]);

		// 1- 할인율
		nDiscountRate = (int)((1.0f - m_DataList[9]) * 100);
	}
}
