/*
 * Fills a 5 by 13 grid of floats from a text table, then maps a level and a value on a 0–100 scale
 * to one cell. The first column of each line selects the grid row, and the line's order within
 * that group selects the column.
 */
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public class BHomerunderbyValueTBL : ClassObject
{
    private float[,] m_HomerunDerbyValue = new float[5, 13];

	public BHomerunderbyValueTBL()

	{
	}

	~BHomerunderbyValueTBL()
	{
	}

	public override int GetClassType()
	{
		return 83;
	}

	private bool LoadData(string tblName)
	{
        TextAsset res = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
        if (null == res)
        {
            Debug.LogError(" BGlobalConstTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream stream = new MemoryStream(res.bytes);
        StreamReader stringReader = new StreamReader(stream, Encoding.UTF8);
        string buffer = null;
	
		// tableNum remembers the previous line's group, so a change of group restarts the column
		// counter.
		int tableNum = 0;
		int lineNum = 0;

        while (!stringReader.EndOfStream)
		{
			buffer = stringReader.ReadLine();

			string[] splitString = buffer.Split(","[0]);

			int index = 0;

			// For example, lines "0,x,1.2", "0,y,1.1" and "1,z,2.0" give [0,0]=1.2, [0,1]=1.1 and
			// [1,0]=2.0. The group must be 0..4 and hold at most 13 lines, or the write throws.
			int temp = int.Parse(splitString[index++]);
			if(temp != tableNum)
			{
				// A group that reappears after another group starts again at column 0 and
				// overwrites its earlier cells.
				lineNum = 0;
			}
			tableNum = temp;

			index++; // 설명은 패스.
			m_HomerunDerbyValue[tableNum,lineNum] = float.Parse(splitString[index++], CultureInfo.InvariantCulture);

			lineNum++;
		}

        Debug.LogWarning("-BHomerunderbyValueTBL Data " + m_HomerunDerbyValue.Length + " Loaded!!");    
        
        stringReader.Close();

        stream.Close();

		return true;
	}

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public float GetData(GLOBAL_CONST_LEVEL level, float Value)
	{
		int type = 0;

		// Value picks a column in five-point bands from the top: 96–100 gives 0, 91–95 gives 1,
		// and so on down to 41–45 giving 11; for example, 83 falls in 81–85 and gives column 3.
		// Anything else, including values below 41, above 100 or between bands such as 95.5, gives
		// column 12.
		if(96f <= Value && Value <= 100f)
		{
			type = 0;
		}
		else if(91f <= Value && Value <= 95f)
		{
			type = 1;
		}
		else if(86f <= Value && Value <= 90f)
		{
			type = 2;
		}
		else if(81f <= Value && Value <= 85f)
		{
			type = 3;
		}
		else if(76f <= Value && Value <= 80f)
		{
			type = 4;
		}
		else if(71f <= Value && Value <= 75f)
		{
			type = 5;
		}
		else if(66f <= Value && Value <= 70f)
		{
			type = 6;
		}
		else if(61f <= Value && Value <= 65f)
		{
			type = 7;
		}
		else if(56f <= Value && Value <= 60f)
		{
			type = 8;
		}
		else if(51f <= Value && Value <= 55f)
		{
			type = 9;
		}
		else if(46f <= Value && Value <= 50f)
		{
			type = 10;
		}
		else if(41f <= Value && Value <= 45f)
		{
			type = 11;
		}
		else
		{
			type = 12;
		}

		// The numeric value of the level enum is the row, so it must be 0..4.
		return m_HomerunDerbyValue[(int)level, type];
	}
}
