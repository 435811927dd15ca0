/*
 * Parses a comma-separated shop table into ShopProductInfo records keyed by UID, and serves them
 * by UID or reports how many were loaded. Initialize must run first, because the static GetData
 * and GetDataCount locate the instance through the level manager's table registry. Each row is
 * read strictly by position, so columns must appear in exactly the order the parser consumes them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Globalization;

/// <summary>
/// One shop row. Its three-slot arrays are read in step per slot: count with unit price, sale
/// percent with price, one-more percent with one-more price, and bonus type, item UID and count as
/// triples.
/// </summary>
public class ShopProductInfo
{
    public int m_UID;
    public float m_SellStartDay;
    public float m_SellEndDay;
    public float m_SellStartTime;
    public float m_SellEndTime;
    public int m_SellCount;
    public int m_BuyCount;
    public eShopTBL_Category m_Category;
    public bool m_IsOpen;
    public int m_OrderValue;
    public int m_BuyItemUID;
    public byte m_VipGrade;
    public eShopTBL_BuyMethod m_BuyMethod;
    public int[] m_ProductCount = new int[3];
    public float[] m_ProductUnitPrice = new float[3];
    public int[] m_ProductSalePercent = new int[3];
    public float[] m_ProductPrice = new float[3];
    public int m_OneMoreCount;
    public int[] m_ProductOneMorePercent = new int[3];
    public float[] m_ProductOneMorePrice = new float[3];
    public bool m_SaleIcon;
    public bool m_NewIcon;
    public eShopTBL_BonusIcon m_BonusIcon;
    public int m_BonusIconString;
    public int m_BonusItemName;
    public int m_BonusString;
    public eShopTBL_BonusType[] m_BonusType = new eShopTBL_BonusType[3];
    public int[] m_BonusItemUID = new int[3];
    public int[] m_BonusCount = new int[3];
    public int m_AndroidID;
    public int m_IosID;
    public int m_IsOpenType;
}

public class BShopTBL : ClassObject
{
    private Dictionary<uint, ShopProductInfo> m_dicShopDataList;

    public BShopTBL() 
    {
        m_dicShopDataList = new Dictionary<uint, ShopProductInfo>();
    }

    ~BShopTBL()
    {
        m_dicShopDataList = null;
    }

    public override int GetClassType()
    {
        return 27;
    }

    public bool Initialize( string tblName )
    {
        return LoadShopData( tblName );
    }

    private bool LoadShopData( string tblName )
    {
        TextAsset textAsset = Singlton<AssetBundleManager>.I.LoadTBL( tblName ) as TextAsset;

        if( textAsset == null )
        {
            Debug.LogError(" BShopTBL LoadData Resource Error!! : " + tblName );
            return false;
        }
        
        MemoryStream m = new MemoryStream( textAsset.bytes );
        StreamReader sr = new StreamReader( m, System.Text.Encoding.UTF8 );

        string PhaseData = null;
        while (!sr.EndOfStream)
        {
            PhaseData = sr.ReadLine();
            // A row needs 51 columns. A shorter row throws IndexOutOfRangeException and a
            // non-numeric field throws from Parse, either of which stops the load.
            string[] tTBLData = PhaseData.Split(new char[] { ',' });
                
            
            int i = 0;

			ShopProductInfo pData = new ShopProductInfo();

            pData.m_UID = int.Parse(tTBLData[i++]);
            // float.Parse uses the invariant culture, so "1.5" parses the same whatever the
            // device locale's decimal mark is. Decimal values would also
            // split on commas.
            pData.m_SellStartDay = float.Parse(tTBLData[i++], CultureInfo.InvariantCulture);
            pData.m_SellEndDay = float.Parse(tTBLData[i++], CultureInfo.InvariantCulture);
            pData.m_SellStartTime = float.Parse(tTBLData[i++], CultureInfo.InvariantCulture);
            pData.m_SellEndTime = float.Parse(tTBLData[i++], CultureInfo.InvariantCulture);
			pData.m_SellCount = int.Parse(tTBLData[i++]);
			pData.m_BuyCount = int.Parse(tTBLData[i++]);
            pData.m_Category = (eShopTBL_Category)int.Parse(tTBLData[i++]);
            // Only the value 1 gives true; 0, 2 or any other integer gives false.
            pData.m_IsOpen = (int.Parse(tTBLData[i++]) == 1 ? true : false);
			pData.m_OrderValue = int.Parse(tTBLData[i++]);
            pData.m_BuyItemUID = int.Parse(tTBLData[i++]);
            // The twelfth column is skipped without parsing, so it may hold any text.
            i++;
            // byte.Parse accepts 0 to 255; a larger or negative grade throws.
            pData.m_VipGrade = byte.Parse(tTBLData[i++]);
            // Enum casts do not check range, so an undefined number is stored as is.
            pData.m_BuyMethod = (eShopTBL_BuyMethod)int.Parse(tTBLData[i++]);

            // Slot j reads a count and then its unit price, so the three pairs alternate in the
            // row.
            for (int j = 0; j < 3; ++j )
            {
                pData.m_ProductCount[j] = int.Parse(tTBLData[i++]);
				pData.m_ProductUnitPrice[j] = float.Parse(tTBLData[i++], CultureInfo.InvariantCulture);
            }
            for (int j = 0; j < 3; ++j)
            {
                pData.m_ProductSalePercent[j] = int.Parse(tTBLData[i++]);
				pData.m_ProductPrice[j] = float.Parse(tTBLData[i++], CultureInfo.InvariantCulture);
            }

			pData.m_OneMoreCount = int.Parse(tTBLData[i++]);
            for (int j = 0; j < 3; ++j)
            {
				pData.m_ProductOneMorePercent[j] = int.Parse(tTBLData[i++]);
				pData.m_ProductOneMorePrice[j] = float.Parse(tTBLData[i++], CultureInfo.InvariantCulture);
            }

			pData.m_SaleIcon = (int.Parse(tTBLData[i++]) == 1 ? true : false);
			pData.m_NewIcon = (int.Parse(tTBLData[i++]) == 1 ? true : false);
			pData.m_BonusIcon = (eShopTBL_BonusIcon)int.Parse(tTBLData[i++]);
			pData.m_BonusIconString = int.Parse(tTBLData[i++]);
			pData.m_BonusItemName = int.Parse(tTBLData[i++]);
			pData.m_BonusString = int.Parse(tTBLData[i++]);

			for (int j = 0; j < 3; ++j)
			{
				pData.m_BonusType[j] = (eShopTBL_BonusType)int.Parse(tTBLData[i++]);
				pData.m_BonusItemUID[j] = int.Parse(tTBLData[i++]);
				pData.m_BonusCount[j] = int.Parse(tTBLData[i++]);
			}
            pData.m_AndroidID = int.Parse(tTBLData[i++]);
            pData.m_IosID = int.Parse(tTBLData[i++]);
            pData.m_IsOpenType = int.Parse(tTBLData[i++]);

			// In an unchecked context, a negative m_UID becomes a large uint key, for example -1
			// becomes 4294967295. Add throws on a repeated UID.
			m_dicShopDataList.Add((uint)pData.m_UID, pData);
        }

		Debug.LogWarning("-BShopTBL " + tblName + " Loaded!!");

        sr.Close();
        m.Close();

        return true;
    }

    /// <summary>
    /// Returns false and sets pData to null when the UID is absent.
    /// </summary>
    public bool GetShopData(uint UID, out ShopProductInfo pData)
    {
        if (m_dicShopDataList.TryGetValue(UID, out pData))
        {
			return true;
        }

        return false;
    }

    /// <summary>
    /// The found flag is dropped, so callers get null for an unknown ID and must check for it.
    /// </summary>
    public static ShopProductInfo GetData(uint nId)
    {
        BShopTBL pGetTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_SHOP_TBL) as BShopTBL;
        ShopProductInfo pData = null;

       pGetTBL.GetShopData(nId, out pData);
       
        return pData;
    }

    public static int GetDataCount()
    {
        BShopTBL pGetTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_SHOP_TBL) as BShopTBL;
        // Counts the loaded rows, which equals the number of distinct UIDs because duplicates
        // throw during loading.
        return pGetTBL.m_dicShopDataList.Count;
    }
}
