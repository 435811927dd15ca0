/*
 * Keeps 27 float settings from text lines in an array, filled by LoadData and read by
 * Homerunderby_Common position through GetData. Initialize must succeed before any read.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

public class BHomerunderbyCommonTBL : ClassObject
{
    private float[] m_DataList;	// 홈런더비데이터


    public BHomerunderbyCommonTBL()
	{
        m_DataList = new float[27];		
	}

	~BHomerunderbyCommonTBL()
	{
	}

	public override int GetClassType()
	{
		return 82;
	}

	private bool LoadData(string tblName)
	{
        TextAsset res = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
        if(null == res)
        {
            Debug.LogError(" BHomerunderbyCommonTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream stream = new MemoryStream(res.bytes);
        StreamReader stringReader = new StreamReader(stream, Encoding.UTF8);        
     
		string buffer = null;

        // Each line refills slots 0..26 from its first 27 fields, so a later line entirely
        // replaces an earlier one; extra fields are ignored and missing ones throw.
        while (!stringReader.EndOfStream)
		{

			buffer = stringReader.ReadLine();

			string[] splitString = buffer.Split(","[0]);

			int index = 0;

			for(int i=0; i<27; i++)
			{
				m_DataList[i] = float.Parse(splitString[index++], System.Globalization.CultureInfo.InvariantCulture);
			}
		}

		// Length is the fixed array size of 27, not a count of lines read.
		Debug.LogWarning("-BHomerunderbyCommonTBL Data " + m_DataList.Length + " Loaded!!");
        
        stringReader.Close();
        stream.Close();
		return true;
	}

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public float GetData(Homerunderby_Common dataType)
	{
		// There is no range check, so an enum value outside 0..26 throws IndexOutOfRangeException.
		return m_DataList[(int)dataType];
	}
}
