/*
 * Reads reward rows from an asset-bundle text table into a list, one HiveRewardInfo per line, and
 * exposes that list through Rewardlist. Initialize must run first, and it returns false only when
 * the asset cannot be loaded.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

// 레터리트 하이브 상점 보상리스트 테이블
// Table_Hive_reward_point.csv
public class BHive_RewardPointTBL : ClassObject {

    List<HiveRewardInfo> m_TBL;



    public BHive_RewardPointTBL()
    {
        m_TBL = new List<HiveRewardInfo>();
    }

    /// <summary>
    /// Returns the live list, so a caller that modifies it changes the table for every other
    /// reader.
    /// </summary>
    public List<HiveRewardInfo> Rewardlist
    {
        get
        {
            return m_TBL;
        }
    }

        

    ~BHive_RewardPointTBL()
	{
	}

	public override int GetClassType()
	{
		return 0;
	}

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    private bool LoadData(string tblName)
    {
        TextAsset res = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
        if (null == res)
        {
            Debug.LogError("EventUITBL LoadData Resource Error : " + tblName);
            return false;
        }
        MemoryStream stream = new MemoryStream(res.bytes);
        StreamReader stringReader = new StreamReader(stream, Encoding.UTF8);
        string buffer = null;

        while (!stringReader.EndOfStream)
        {
            buffer = stringReader.ReadLine();
            // Only the first three fields are read, as needCount, itemID and itemCount. Rows stay
            // in file order and duplicates are kept, while an empty or short line throws.
            string[] splitString = buffer.Split(","[0]);

            int split_index = 0;

            HiveRewardInfo t = new HiveRewardInfo();

            t.needCount = uint.Parse(splitString[split_index++]);
            t.itemID = uint.Parse(splitString[split_index++]);
            t.itemCount = uint.Parse(splitString[split_index++]);

             m_TBL.Add(t);
        }

        Debug.LogWarning("-LoadRewardData" + tblName + "Lead!");

        stringReader.Close();
        stream.Close();

        return true;
    }
}
