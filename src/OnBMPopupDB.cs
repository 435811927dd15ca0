/*
 * Saves and restores the BMPopupManager's popup state as one row of an SQLite table, packing
 * everything into a single blob of strings written by BinaryWriter. The query-taking WriteData and
 * ReadData define that blob and must agree on field order: row version, table version when the
 * version is above zero, day of month, entry count, then three strings per entry. The
 * parameterless WriteData, ReadData and DeleteData pass this object to the SQL manager for row 1.
 * All three return true without touching the database while the tutorial manager is active.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;



public class OnBMPopupDB : SQLInterface
{
    /// <summary>
    /// Set to true after a successful write or read through the SQL manager; nothing in this class
    /// sets it back to false.
    /// </summary>
    public bool m_Read;
    public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;
    /// <summary>
    /// Bound to the Version column and also written as the blob's first string; a value above zero
    /// makes both sides include the table-version string.
    /// </summary>
    public int m_Version = 1;
    public string GetTableName()
    {
        return "OnBMPopupDB";

    }

    public void SetSchema(out SQLSchema nSQLSchema)
    {
        
        
        // These column names must match the names ReadData passes to GetInteger and GetBlob.
        nSQLSchema = new SQLSchema();
        nSQLSchema.m_TableName = GetTableName();
        nSQLSchema.AddColumn("Version", 1);
        nSQLSchema.AddColumn("SaveData", 4);
        
    }
    
    public void WriteData(SQLiteQuery qr, int nRowID)
    {

        MemoryStream tWriteStream = new MemoryStream();
        BinaryWriter tWriter = new BinaryWriter(tWriteStream);
        
        
        
        qr.Bind(m_Version);

        if(m_Version > 0)
        {
            tWriter.Write(m_Version.ToString());

            tWriter.Write(BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_BMPOPUP_VERSION).ToString());//테이블 데이타 버젼
        }

        DateTime today = DateTime.Now;

  

        // Only the day of month (1 to 31) is kept, so the 5th of March and the 5th of April
        // restore the same checkDay.
        Int32 nDay = today.Day;

        tWriter.Write(nDay.ToString());

        // Every value is written as a string, so ReadData must int.Parse each one in the same
        // order.
        tWriter.Write(Singlton<BMPopupManager>.I.InfomationList.Count.ToString());

        for (int i = 0; i < Singlton<BMPopupManager>.I.InfomationList.Count; i++)
        {
            BMINFO pInfo;
          
            


            // Entries are visited in KeyList order, so KeyList fixes their order in the blob.
            if (Singlton<BMPopupManager>.I.InfomationList.TryGetValue(Singlton<BMPopupManager>.I.KeyList[i], out pInfo) == true)
            {
                tWriter.Write(pInfo.UniqueIndex.ToString());
                // Flags are stored as "1" or "0"; ReadData treats only "1" as true.
                tWriter.Write((pInfo.IsShowShop == true ? 1 : 0).ToString());
                tWriter.Write((pInfo.TodayNotice == true ? 1 : 0).ToString());
            }
        }
        qr.Bind(tWriteStream.ToArray());
        qr.Bind(nRowID);
        tWriteStream.Close();
        tWriter.Close();
        tWriteStream = null;
        tWriter = null;
        
    }

    public void ReadData(SQLiteQuery qr)
    {
        try
        {

            // This column value is not used below; the blob's own first string decides whether a
            // table version follows.
            int tSheetveriosn = qr.GetInteger("Version");
            byte[] tBlobData = qr.GetBlob("SaveData");

            MemoryStream tReadStream = new MemoryStream(tBlobData);
            tReadStream.Seek(0, SeekOrigin.Begin);
            BinaryReader tReader = new BinaryReader(tReadStream);
            // With m_Version 1 the blob reads, for example, "1", "3", "17", "2", then two triples
            // of index, shop flag and notice flag.
            int nCheck = int.Parse(tReader.ReadString());

            if (nCheck > 0)
            {
                int nBMPopupVersion = int.Parse(tReader.ReadString());

                Singlton<BMPopupManager>.I.TBLVersion = nBMPopupVersion;
            }
            int nTempDay = int.Parse(tReader.ReadString());

            Singlton<BMPopupManager>.I.checkDay = nTempDay;

            int tListNum = int.Parse(tReader.ReadString());
            Dictionary<uint, BMINFO> Dic = new Dictionary<uint, BMINFO>();
            List<uint> DicKey = new List<uint>();

            if (tListNum > 0)
            {
                for (int l = 0; l < tListNum; l++)
                {
                    BMINFO pInfo = new BMINFO();

                    pInfo.UniqueIndex = uint.Parse(tReader.ReadString());
                    pInfo.IsShowShop = int.Parse(tReader.ReadString()) == 1? true : false;
                    pInfo.TodayNotice = int.Parse(tReader.ReadString()) == 1? true : false;
                    BMINFO tInfo;

                    // A repeated UniqueIndex keeps its first entry, and its key is added to DicKey
                    // only once, so the two collections stay in step.
                    if(Dic.TryGetValue(pInfo.UniqueIndex,out tInfo) == false)
                    {
                        Dic.Add(pInfo.UniqueIndex, pInfo);
                        DicKey.Add(pInfo.UniqueIndex);
                    }
                }
                // The manager's collections are replaced only when the count is above zero; a
                // count of zero leaves the entries and keys unchanged, while TBLVersion and
                // checkDay have already been updated.
                Singlton<BMPopupManager>.I.InfomationList.Clear();
                Singlton<BMPopupManager>.I.InfomationList = Dic;


                Singlton<BMPopupManager>.I.KeyList.Clear();
                Singlton<BMPopupManager>.I.KeyList = DicKey;
            }
            tReadStream.Close();
            tReader.Close();
            tReadStream = null;
            tReader = null;

       
        }
        catch (Exception ex)
        {
            // A short blob or a non-numeric string ends up here; the error is logged and row 1 is
            // then removed through DeleteData.
            Debug.LogError(ex.ToString());
          
            DeleteData();

        }
    }
    public bool WriteData()
    {
        
        //불필요하게 일단 다 저장하면 용량이 큰게 되니 활동중에 들어온 유저는 튜토리얼이 끝난 다른 요소들에만 저장되게 막는다.
        if (Singlton<TutoManager>.I.GetActive() == true)
        {
             return true;
        }
        
        // Failure comes only from UpdateDB returning false, and m_Read is set only on success.
        bool bResult = true;

        //테이블에 DB에 저장
        if (m_GameDataStorage.m_SQLManager.UpdateDB(this, 1))
        {
            m_Read = true;
        }
        else
        {
            bResult = false;
            Debug.LogError("OnBMPopupDB :: WriteData Errer Table" + GetTableName());
        }
        return bResult;

    }
    
    public bool ReadData()
    {
        
        // Under the same tutorial guard, reading is skipped and reported as success, which leaves
        // the manager state as it is.
        if (Singlton<TutoManager>.I.GetActive() == true)
        {
            return true;
        }
       
        bool bResult = true;

        //테이블에 데이타 읽기
        if (m_GameDataStorage.m_SQLManager.ReadDB(this, 1) == true)
        {
            m_Read = true;
          
        }
        else
        {
            bResult = false;
            Debug.LogError("OnBMPopupDB :: ReadData Errer Table" + GetTableName());
        }
        
        return bResult;
    }
    public bool DeleteData()
    {
        if (Singlton<TutoManager>.I.GetActive() == true)
        {
             return true;
        }
        bool bResult = true;
        {
            // DeleteData is also called from the catch block in the query-taking ReadData after a
            // blob fails to parse.
            if (m_GameDataStorage.m_SQLManager.DeleteDB(this, 1) == false)
            {
                bResult = false;
                Debug.LogError("OnBMPopupDB :: DeleteData Errer Table" + GetTableName());
            }
        }

        return bResult;
    }
   
}
