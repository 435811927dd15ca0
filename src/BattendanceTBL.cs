/*
 * Loads a comma-separated attendance table into a fixed 12 by 31 grid addressed by month and day,
 * one BattendanceInfo per cell. Each line supplies ten columns: year, month, day, item, count,
 * image name, two description values and two VIP values. Initialize runs the load, and callers
 * then read m_TBL directly. Cells with no row stay null.
 */
using System.IO;
using System;  
using UnityEngine;

public class BattendanceInfo
{
    public int				year;                     
	public int				month;                                          // 월
	public int				day;                         					// 일
    public int				item;
	public int				num;            			                    // 개수
    public string           Image;                                          // 이미지
	public int				ItemDesc;                                       // 아이템 이름 1
    public int				ItemDesc2;                                      // 아이템 이름 2

    public int vipgrade;    
    public int vipreward; 
}

public class BattendanceTBL : ClassObject
{
    /// <summary>
    /// Indexed by month and day, at most 31 days per month; a day of 32 or more, or month outside 1
    /// to 12, throws on load.
    /// </summary>
    public BattendanceInfo[,] m_TBL = new BattendanceInfo[12, 31];

    public BattendanceTBL()
    {
    }

    public override int GetClassType() { return 0; }
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    bool LoadData(string tblName)
    {
        TextAsset textAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
        if (null == textAsset)
        {
            Debug.LogError(" BShopTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream stream = new MemoryStream(textAsset.bytes);
        StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8);
        string line = null;

        while (!reader.EndOfStream)
        {
            line = reader.ReadLine();
            string[] split_data = line.Split((char)',');

            int col_num = 0;
            BattendanceInfo field = new BattendanceInfo();

            // The parse order must match the column order, and a line with fewer than ten columns
            // throws.
            field.year = int.Parse(split_data[col_num++]);
            field.month = int.Parse(split_data[col_num++]);
            field.day = int.Parse(split_data[col_num++]);
            field.item = int.Parse(split_data[col_num++]);
            field.num = int.Parse(split_data[col_num++]);
            field.Image = split_data[col_num++];
            field.ItemDesc = int.Parse(split_data[col_num++]);
            field.ItemDesc2 = int.Parse(split_data[col_num++]);

            field.vipgrade = int.Parse(split_data[col_num++]);
            field.vipreward = int.Parse(split_data[col_num++]);

            // The year is not part of the index, so a later row with the same month and day
            // replaces an earlier one whatever its year.
            m_TBL[field.month - 1, field.day - 1] = field;
        }

        Debug.LogWarning("-LoadRewardData " + tblName + " Loaded!!");

        reader.Close();
        stream.Close();

        return true;
    }
}
