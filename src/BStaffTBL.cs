/*
 * Loads staff rows (a UID, a unique ID, a year, a team number, four numeric name and career
 * fields, and a take flag) from a comma-separated table into a dictionary keyed by staff UID.
 * Callers look up entries with the instance methods TryGetValue or FindFromTBL, or with the static
 * GetBStaff, which finds the registered table through the level manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class BStaffTBL : ClassObject
{
    /// <summary>
    /// Keyed by m_StaffUID from the first column; a repeated UID makes Add throw.
    /// </summary>
    private Dictionary<uint, BStaff> m_TBL;

    public BStaffTBL()
    {
        m_TBL = new Dictionary<uint, BStaff>();
    }

    ~BStaffTBL() { }

    public override int GetClassType()
    {
        return 0;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    bool LoadData(string tblName)
    {
        TextAsset TextData = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;

        if (TextData == null)
        {
            Debug.LogError("BStaffTBL LoadData Resource Error : " + tblName);
            return false;
        }

        MemoryStream memStream = new MemoryStream(TextData.bytes);
        StreamReader stream = new StreamReader(memStream, System.Text.Encoding.UTF8);

        string line = null;

        while (!stream.EndOfStream)
        {
            line = stream.ReadLine();

            string[] temp = line.Split(',');     //구분자

            int index = 0;
            BStaff staffData = new BStaff();

            // Each row needs nine numeric columns. The first eight must parse as unsigned values
            // and m_CanTake as signed; a bad cell throws and stops the load.
            staffData.m_StaffUID = Convert.ToUInt32(temp[index++]);            
            staffData.m_UniqueID = Convert.ToUInt32(temp[index++]);
            staffData.m_Year = Convert.ToUInt32(temp[index++]);
            staffData.m_TeamNumber = Convert.ToUInt32(temp[index++]);
            staffData.m_FirstNameString = Convert.ToUInt32(temp[index++]);
            staffData.m_LastNameString = Convert.ToUInt32(temp[index++]);
            staffData.m_NameString = Convert.ToUInt32(temp[index++]);
            staffData.m_CareerString = Convert.ToUInt32(temp[index++]);
            staffData.m_CanTake = Convert.ToInt32(temp[index++]);

            m_TBL.Add(staffData.m_StaffUID, staffData);
        }

        Debug.LogWarning("-LoadRewardData" + tblName + "Lead!");
        stream.Close();
        memStream.Close();

        return true;
    }

    public BStaff TryGetValue(uint nInputStaffUID)
    {
        // UID 0 returns null at once, without a lookup or a log. Any other miss logs an error
        // before returning null.
        if (nInputStaffUID == 0)
            return null;

        BStaff staffdata = null;

        if (m_TBL.TryGetValue(nInputStaffUID, out staffdata))
        {
            return staffdata;
        }

        Debug.LogError("NO HAVE STAFF INFO UID : " + nInputStaffUID.ToString());
        return null;
    }

    /// <summary>
    /// 스탭 정보를 받는다.
    /// </summary>
    /// <param name="nInputStaffUID"></param>
    /// <param name="pData"></param>
    /// <returns></returns>
    public bool FindFromTBL(uint nInputStaffUID, out BStaff pData)
    {
        // Reports a miss only through the bool result and logs nothing; pData is null in that
        // case.
        if (m_TBL.TryGetValue(nInputStaffUID, out pData))
            return true;

        return false;
    }

    /// <summary>
    /// 스탭 데이터 하나 받아옴
    /// </summary>
    /// <param name="nInputStaffUID"></param>
    /// <returns></returns>
    public static BStaff GetBStaff(uint nInputStaffUID)
    {
        BStaffTBL table = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFF_TBL) as BStaffTBL;
        BStaff pData = null;

        // Unlike TryGetValue, this has no special case for 0, so UID 0 logs an error unless a row
        // with UID 0 exists.
        if (table.FindFromTBL(nInputStaffUID, out pData))
        {
            return pData;
        }

        Debug.LogError("GetBStaff ERROR : " + nInputStaffUID.ToString());
        return null;
    }
}
