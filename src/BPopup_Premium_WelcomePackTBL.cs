/*
 * Loads popup records into a public list in file order. Static helpers fetch the registered
 * instance from the global table manager under eTN_NOTICE_POPUP_TBL. Each line holds 24 columns:
 * nine scalar fields, five texture names, two link values and eight display card IDs. Because the
 * storage is a list rather than a dictionary, duplicate UniqueIndex values are kept, and lookups
 * return the first one.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class BPopup_Premium_WelcomePackTBL : ClassObject
{
	public List<PackageADPopup> m_TBL;

    public BPopup_Premium_WelcomePackTBL()
    {
		m_TBL = new List<PackageADPopup>();
    }

    ~BPopup_Premium_WelcomePackTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_NOTICE_POPUP_TBL;
    }
	
	
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }
	
    /// <summary>
    /// Convert.ToUInt32 throws FormatException on text and OverflowException on negatives such as
    /// "-1". Either exception aborts the load.
    /// </summary>
    private bool LoadData(string tblName)
    {
		TextAsset asset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
        if (asset == null) { Debug.LogError("BCollection_PlayerBook_SE_TBL LoadData Resource Error : " +tblName); return false; }
        MemoryStream ms = new MemoryStream(asset.bytes);
        StreamReader sr = new StreamReader(ms, System.Text.Encoding.UTF8);
		
		string record = null;
        while(sr.EndOfStream != true)
        {
            record = sr.ReadLine();
            string[] array = record.Split(FIELD_SPLIT_TOK[0]);

            int nStart = 0;            
			PackageADPopup data = new PackageADPopup();
			
			data.UniqueIndex = Convert.ToUInt32(array[nStart++]);                   //01,UniqueIndex,uint32,고유 인덱스
			data.Type = (ADPOPUPTYPE)(int)Convert.ToUInt32(array[nStart++]);       //02,Type,uint32,입력형태타입(0=>변경불가/1=>팝업/2=>더이상없음/3=>다시열지않기/4=>시간별)
			
			data.StartDay = Convert.ToUInt32(array[nStart++]);                      //03,StartDay,uint32,시작일(YYYYMMDD)
			data.EndDay = Convert.ToUInt32(array[nStart++]);                        //04,EndDay,uint32,종료일(YYYYMMDD)
			
			data.StartTime = Convert.ToUInt32(array[nStart++]);                     //05,StartTime,uint32,시작시간(HHMMSS)
			data.EndTime = Convert.ToUInt32(array[nStart++]);                       //06,EndTime,uint32,종료시간(HHMMSS)
			
			// Only the exact value 1 yields true; 0, 2 or any other integer yields false.
			data.IsShowShop = Convert.ToInt32(array[nStart++]) == 1? true : false;  //07,IsShowShop,uint32,상점으로 이동할지여부 ?
			data.ShowIndex = Convert.ToUInt32(array[nStart++]);                     //08,ShowIndex,uint32,보여줄 인덱스	
			data.WhereTogo = (ADTOGO)(int)Convert.ToUInt32(array[nStart++]);       	//09,WhereTogo,uint32,변경위치정보(ADTOGO:ADTOGO_NONE ~)
			
			//10~14,TextureName[5],string,리소스명
            Array.Clear(data.TextureName, 0, 5);
            // The loop writes into data.TextureName, so PackageADPopup must already hold an array
            // of at least five entries. The Array.Clear before it relies on the same array.
            for(int i=0;i<5;++i)
			{
			    data.TextureName[i] = array[nStart++];
			}

			//15,IOSLink,uint32,IOS링크
			//16,ANDLink,uint32,AND링크
            data.IOSLink = Convert.ToUInt32(array[nStart++]);   
            data.ANDLink = Convert.ToUInt32(array[nStart++]);

            //17-24,DisplayCardID[8],uint32,등록한 상품 id
            Array.Clear(data.DisplayCardID, 0, 8);
            // DisplayCardID must likewise already exist with at least eight entries.
            for (int i = 0; i < 8; ++i)
            {
                data.DisplayCardID[i] = Convert.ToUInt32(array[nStart++]);
            }
			
			m_TBL.Add(data);
        }	
        Debug.LogWarning("-LoadRewardData" + tblName +"Lead!"); 
        sr.Close();
        ms.Close();
        return true;
    }

    /// <summary>
    /// Does a linear scan and returns the first record whose UniqueIndex matches. If none matches,
    /// it logs an error and returns null, so callers must check for null.
    /// </summary>
    public static PackageADPopup GetInfo2Index(uint inputIndex)
    {
		BPopup_Premium_WelcomePackTBL tempTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_NOTICE_POPUP_TBL) as BPopup_Premium_WelcomePackTBL;
		for(int i=0;i<tempTbl.m_TBL.Count;++i)
		{
            if (tempTbl.m_TBL[i].UniqueIndex == inputIndex)
			{
                return tempTbl.m_TBL[i];
			}
		}
		Debug.LogError("GetInfo2Index ERROR!! : " + inputIndex.ToString());
		return null;
    }

    /// <summary>
    /// Returns a new list holding the same record objects. Adding to or removing from the result
    /// leaves m_TBL unchanged, but edits to a record are seen through m_TBL as well.
    /// </summary>
    public static List<PackageADPopup> Alldata()
    {
        BPopup_Premium_WelcomePackTBL tempTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_NOTICE_POPUP_TBL) as BPopup_Premium_WelcomePackTBL;

        List<PackageADPopup> tmpList = new List<PackageADPopup>();
        for (int i = 0; i < tempTbl.m_TBL.Count; ++i)
        {
            tmpList.Add( tempTbl.m_TBL[i] );
        }

        return tmpList;
    }
}
