/*
 * Loads league fame reward rows into a dictionary keyed by UID and records the first nonzero UID
 * in m_BeginIndex. FindFromTBL then looks rows up by that UID.
 */
using System.IO;
using System.Text;
using UnityEngine;
using System.Collections.Generic;

public class BLeagueFameResultTBL : ClassObject
{
    private Dictionary<uint, BLeagueFameResult> m_BLeagueFameResultTBL;
    /// <summary>
    /// Stays 0 until a line with a nonzero UID is read, then keeps that first value; for example,
    /// UIDs 0, 5, 6 give 5. Nothing here resets it, so a later load keeps the old value.
    /// </summary>
    public uint m_BeginIndex;

    public BLeagueFameResultTBL()
    {
        m_BLeagueFameResultTBL = new Dictionary<uint, BLeagueFameResult>();
    }

    ~BLeagueFameResultTBL()
    {
    }

    public override int GetClassType()
    {
        return 37;
    }

    private bool LoadData(string tblName)
    {
        TextAsset res = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
        if (null == res)
        {
            Debug.LogError(" BLeagueFameResultTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream stream = new MemoryStream(res.bytes);

        StreamReader stringReader = new StreamReader(stream, Encoding.UTF8);

        string buffer = null;

        while (!stringReader.EndOfStream)
        {
            buffer = stringReader.ReadLine();

            string[] splitString = buffer.Split(","[0]);

            int lineNum = 0;

            BLeagueFameResult idData = new BLeagueFameResult();

            idData.m_UID = uint.Parse(splitString[lineNum++]);
            // The name is taken verbatim, so it cannot contain a comma without shifting the fields
            // after it.
            idData.m_Name = splitString[lineNum++];
            idData.m_RewardItemUID = uint.Parse(splitString[lineNum++]);
            idData.m_RewardItemCount = uint.Parse(splitString[lineNum++]);

			if(m_BeginIndex == 0)
				m_BeginIndex = idData.m_UID;

            // A duplicate UID makes Add throw, which also happens if Initialize runs twice on the
            // same instance.
            m_BLeagueFameResultTBL.Add(idData.m_UID, idData);
        }

        Debug.LogWarning("-BLeagueFameResultTBL Data " + m_BLeagueFameResultTBL.Count + " Loaded!!");
        stringReader.Close();
        stream.Close();

        return true;
    }
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// The key looked up is the UID column, whatever the caller passes as teamID.
    /// </summary>
    public bool FindFromTBL(uint teamID, out BLeagueFameResult pData)
    {
        if (m_BLeagueFameResultTBL.TryGetValue(teamID, out pData))
        {
            return true;
        }
        return false;
    }
}
