/*
 * Loads the item table from a comma-separated text asset into a dictionary keyed by item UID, and
 * offers lookups on it. Initialize must run first: it reads each line into an ItemInfo, and
 * FindFromTBL and GetItemUIDbyEffectCategory then read from that dictionary. The static helpers do
 * not hold a table themselves. Each time they run, they fetch the registered item table, or the
 * common string table, from the level manager's table manager. They use it to return an item, its
 * display name, its icon texture or a stat label.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

//===================================================
// 버젼 업데이트에따라 변경될 수 있는 아이템 구조체
//-------------------------------------------------------------------------
public class HiveRewardInfo
{
    public uint needCount;
    public uint itemID;
    public uint itemCount;
};
/// <summary>
/// One stat slot of an item, holding a category and a signed value; LoadItemData reads six of these
/// per item as category/value column pairs.
/// </summary>
public class ItemStat
{
    public enum E_STAT_CATEGORY
    {
        /// <summary>
        /// Categories come from int.Parse, so any integer can land here; GetItemStatString has no
        /// case for E_INVALID or unlisted values and sends them to its error path.
        /// </summary>
        E_INVALID   = -1,
        E_L_CONTACT = 11,   // 좌타
        E_R_CONTACT = 12,   // 우타
        E_POWER     = 13,   // 파워
        E_SPEED     = 14,   // 스피드
        E_CONTACT   = 15,

        E_BALL_CONTROL  = 21,   // 제구
        E_BALL_SPEED    = 22,   // 구속
        E_FAST_BALL_STAT = 23,
        E_SPIRIT        = 24,   // 구위
    };

    public ItemStat.E_STAT_CATEGORY StatCategory;
    public int StatValue;
}

/// <summary>
/// One row of the item table; LoadItemData assigns every member below from the row's columns in
/// declaration order, so the defaults only survive on instances built elsewhere.
/// </summary>
public class ItemInfo
{
    // ENUM ========================
    public enum E_ITEM_CATEGORY
    {
        E_EQUIP = 0,    // 장비
        E_UNIFORM = 1,    // 유니폼
        E_COUPONITEM = 2,   // 쿠폰성 아이템
        E_NORMALITEM = 3,   // 일반 아이템
        E_COACHITEM = 4,   // 코치 아이템
        E_POINT = 5,   // 재화 : 캐시, 포인트, 마일리지
        E_CASH = 6,
        E_MILEAGE = 7,
        E_FRIEND_POINT = 8,
    };
    // --------------------------------
    public enum E_ITEM_PROPERTY
    {
        E_STACKED   = 1,    // 중첩 가능
        E_TIMELIMIT = 2,    // 기간 제한
    };
    // --------------------------------
    public enum E_ITEM_USING
    {
        E_EQUIP = 1,    // 장착 가능
        E_USE   = 2,    // 사용 가능
        E_KEEP  = 3,    // 사용, 장착 불가능 : 단순 보관
    };

    // FOR SERVER 
    // 서버와의 통신을 위한 캐릭터 효과 종류 : "API_REF_반드시_읽어주세요_.pdf" 참고
    public enum E_EFFECT_CATEGORY
    {
        E_NONE                      = 0,
        E_MONEY                     = 1,        // 금액
        E_CASH                      = 2,        // 캐시
        E_MILEAGE                   = 3,        // 마일리지
        E_FRIENDSHIP_POINT          = 4,        // 우정 포인트
        E_GOLDEN_BALL               = 5,        // 골든 볼
        E_COUPON                    = 6,        // 기념주화
        E_UNIFORM                   = 7,
        E_CONDITION_UP              = 8,        // 포션
        E_FILL_HEALTH               = 9,        // 건강.
        E_PITCHAR_INVEN_EXTEND      = 10,       // 투수 인벤 확장
        E_BATTER_INVEN_EXTEND       = 11,       // 타자 인벤 확장
        E_DELETE_TEAM               = 12,       // 팀 삭제
        E_INITTRANINGPOINT          = 13,
        E_EXP_PERCENT               = 14,
        E_LEAGUE_TICKET             = 15,
        E_BATTLE_TICKET             = 16,
        E_DRAFT_TICKET              = 17,
        E_PLAYER_CARDKIND_RANDOMBOX = 18,       // 선수 
        E_ITEM_RANDOMBOX            = 19,       // 아이템
        E_STAFF_RANDOM              = 20,       // 진단서
        E_EVENT_ITEM                = 21,       // 이벤 아이템
        E_COACH_RANDOM              = 22,       // 코치 영입
        E_ITEM_PACKAGEBOX           = 23,       // 패키지 아이템.
        E_NORMAL_INVEN_EXTEND       = 24,       // 아이템 인벤 확장 개수
        E_LEAGUE_MATCH_SIMULATION   = 25,
    };

    // 서버 사용 패킷에서의 인벤 체크 타입
    public enum E_INVEN_CHECK_TYPE
    {
        eICT_ALL_INVEN_CHECK = 0,		//	전체 체크
        eICT_BATTER_INVEN_CHECK,			//	타자 인벤 체크
        eICT_PITCHER_INVEN_CHECK,		//	투수 인벤 체크
        eICT_UNIFORM_INVEN_CHECK,		//	유니폼 인벤 체크
        eICT_COUPON_INVEN_CHECK,		//	쿠폰 인벤 체크
        eICT_ITEM_INVEN_CHECK,		    //	아이템 인벤 체크
        eICT_STAFF_INVEN_CHECK,          // 스탭 캐릭터
        eICT_COACH_INVEN_CHECK,          // 코치 캐릭터
    };


	// MEMBER ========================
	public uint		            UID;
	public uint		            ItemNameIndex;          // 아이템 이름
	public uint		            ItemNameIndexSub;       // 아이템 이름2
    public E_ITEM_CATEGORY      ItemCategory = E_ITEM_CATEGORY.E_NORMALITEM;
    public E_ITEM_PROPERTY      ItemProperty = E_ITEM_PROPERTY.E_STACKED;
    public E_ITEM_USING         ItemUsing = E_ITEM_USING.E_KEEP;
	public E_INVEN_CHECK_TYPE   InvenCheckType;         // 인벤체크타입.
    public E_EFFECT_CATEGORY    EffectCategory;         // ITEM EFFECT CATEGORY기반. Ref P.186
    public uint                 EffectValue;            // ITEM EFFECT 기반 Ref P.186.
    public uint                 MinGrade = 0;           // 캐릭터 레벨 제한. 최소치 ( 포함 여부 ).
    public uint                 MaxGrade = 0;           // 동일. 최대치 ( 포함 여부 ).

	/// <summary>
	/// Created with six null entries; LoadItemData fills all six, but an ItemInfo created by other
	/// code keeps nulls until it sets them.
	/// </summary>
	public ItemStat[]	        arrStat = new ItemStat[6];

    /// <summary>
    /// Parsed from its own column, separately from ItemProperty, so the two can disagree.
    /// </summary>
    public bool		            IsStacked;              // 중첩 가능여부
    public ushort	            MaxStackCount;          // 최대 중첩 숫자
    public bool		            IsUsableInMailbox;
    public uint		            MaxUseCount;            // 최대 사용 횟수
    public bool		            CanDelete;
    public bool		            IsInitItem;             // 초기 지급 아이템 유뮤..
    public uint		            ItemDescIndex;          // 아이템 설명 Index 1번.
    public uint		            ItemDescIndex2;
    public uint                 ItemInfoYear;           // 아이템 설명 갱신을 위한 생성년도 정보 저장.
    /// <summary>
    /// File name appended to "MLB_UITexture/ItemIcon/" by GetItemIconTexture to build the asset
    /// path.
    /// </summary>
    public String		        ItemIcon = string.Empty;
};
public class BItemTBL : ClassObject
{
	// MEMBER ========================================================
	Dictionary<uint, ItemInfo>	m_dicItemDataList;
	

	public BItemTBL()
    {
		m_dicItemDataList = new Dictionary<uint, ItemInfo>();
	}

	~BItemTBL()
    {
		m_dicItemDataList = null;
	}

	public override int GetClassType()
    {
		return ((int)TBL_NAME.eTN_ITEM_TBL);
	}

	/// <summary>
	/// Returns false only when the asset cannot be loaded; a malformed row throws from the parser
	/// instead.
	/// </summary>
	public bool Initialize(string tblName)
    {
		return LoadItemData( tblName );
	}

	// GET/SET ========================================================
	public bool FindFromTBL(uint uID, out ItemInfo pData)
    {
		if( m_dicItemDataList.TryGetValue(uID,out pData) == true )
        {
			return( true );
		}

		return( false );
	}

	// INTERFACE ======================================================
	bool LoadItemData(string tblName)
    {
		// Each row lays out 11 header fields (indices 0–10), 12 stat fields as six category/value
		// pairs (11–22), and 10 trailing fields (23–32). The index then steps past a 34th column
		// without reading it, so a row needs at least 33 fields; fewer throw
		// IndexOutOfRangeException.
		UnityEngine.TextAsset pData = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as UnityEngine.TextAsset;
		if( pData == null )
        {
			Debug.LogError(" BItemTBL LoadData Resource Error!! : " + tblName );
			return( false );
		}

		MemoryStream pStream = new MemoryStream( pData.bytes );
		StreamReader pReader = new StreamReader(pStream, Encoding.UTF8 );

		String pStrLine = null;
		// Every line is parsed as a data row; there is no header skip, and a blank line splits
		// into one empty field that uint.Parse rejects.
		while(pReader.EndOfStream == false)
        {
			pStrLine = pReader.ReadLine();
			// Splits on the comma character alone, with no quoting, so no field, including
			// ItemIcon, may contain a comma.
			string [] pArrData = pStrLine.Split(new char [] { (","[0]) } );

			int idx = 0;

			ItemInfo pNewData = new ItemInfo();

			pNewData.UID		    = uint.Parse(pArrData[idx++]);
			pNewData.ItemNameIndex	= uint.Parse(pArrData[idx++]);
			pNewData.ItemNameIndexSub= uint.Parse(pArrData[idx++]);
            // Parsed as byte before the enum cast, so the column must be 0–255 or Parse throws
            // OverflowException; a value in range but outside the enum is still stored.
            pNewData.ItemCategory   = (ItemInfo.E_ITEM_CATEGORY)byte.Parse( pArrData[idx++] );
            pNewData.ItemProperty   = (ItemInfo.E_ITEM_PROPERTY)byte.Parse( pArrData[idx++] );
            pNewData.ItemUsing      = (ItemInfo.E_ITEM_USING)byte.Parse( pArrData[idx++] );
            pNewData.InvenCheckType = (ItemInfo.E_INVEN_CHECK_TYPE)byte.Parse( pArrData[idx++] );
            pNewData.EffectCategory = (ItemInfo.E_EFFECT_CATEGORY)byte.Parse( pArrData[idx++] );
            pNewData.EffectValue    = uint.Parse( pArrData[idx++] );
            pNewData.MinGrade       = uint.Parse( pArrData[idx++] );
            pNewData.MaxGrade       = uint.Parse( pArrData[idx++] );

            for (int i = 0; i < 6; ++i)
            {
                pNewData.arrStat[i]                 = new ItemStat();
                pNewData.arrStat[i].StatCategory    = (ItemStat.E_STAT_CATEGORY)int.Parse( pArrData[idx++] );
                pNewData.arrStat[i].StatValue       = int.Parse( pArrData[idx++] );
            }


			// Any non-zero byte counts as true: "0" gives false, "1" or "2" give true.
			pNewData.IsStacked			            = (byte.Parse(pArrData[idx++])>0?true:false);
			pNewData.MaxStackCount			        = ushort.Parse(pArrData[idx++]);
			pNewData.IsUsableInMailbox		        = (byte.Parse(pArrData[idx++])>0?true:false);
			pNewData.MaxUseCount			        = uint.Parse(pArrData[idx++]);
			pNewData.CanDelete				        = (byte.Parse(pArrData[idx++])>0?true:false);
			pNewData.IsInitItem				        = (byte.Parse(pArrData[idx++])>0?true:false);
			pNewData.ItemDescIndex			        = uint.Parse(pArrData[idx++]);
			pNewData.ItemDescIndex2			        = uint.Parse(pArrData[idx++]);
			pNewData.ItemInfoYear			        = uint.Parse(pArrData[idx++]);
			pNewData.ItemIcon				        = pArrData[idx++];
			// Steps past one trailing column; idx is not read again before the next row resets it.
			idx++;

			// Dictionary.Add throws ArgumentException on a repeated UID, including when the same
			// table is loaded twice into this instance.
			m_dicItemDataList.Add(pNewData.UID, pNewData );
		}

		Debug.LogWarning("-LoadRewardData " + tblName + " Loaded!!");

		pReader.Close();
		pStream.Close();

		return( true );
	}

    //==============================================
    // 강화수치 표시
    public static String GetItemStatString(ItemStat.E_STAT_CATEGORY eCategory)
    {
        BCommonStringTBL pCommonStrTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        switch (eCategory)
        {
            case ItemStat.E_STAT_CATEGORY.E_L_CONTACT: return pCommonStrTBL.GetString(220003);
            case ItemStat.E_STAT_CATEGORY.E_R_CONTACT: return pCommonStrTBL.GetString(220004);
            case ItemStat.E_STAT_CATEGORY.E_POWER: return pCommonStrTBL.GetString(220005);
            case ItemStat.E_STAT_CATEGORY.E_BALL_CONTROL: return pCommonStrTBL.GetString(220008);
            case ItemStat.E_STAT_CATEGORY.E_BALL_SPEED: return pCommonStrTBL.GetString(220009);
            case ItemStat.E_STAT_CATEGORY.E_SPEED: return pCommonStrTBL.GetString(220006);
            case ItemStat.E_STAT_CATEGORY.E_CONTACT: return pCommonStrTBL.GetString(1190032);
            case ItemStat.E_STAT_CATEGORY.E_SPIRIT: return pCommonStrTBL.GetString(220012);
            case ItemStat.E_STAT_CATEGORY.E_FAST_BALL_STAT: return "FASTBALL";
        }

        Debug.LogError("eCategory : " + eCategory.ToString());

        return String.Empty;
    }


    //==============================================
    // Item Category에 해당하는 아이템 UID
    public uint GetItemUIDbyEffectCategory(ItemInfo.E_EFFECT_CATEGORY eCategory)
    {
        foreach (KeyValuePair<uint, ItemInfo> kvp in m_dicItemDataList)
        {
            if (eCategory == kvp.Value.EffectCategory)
                return kvp.Value.UID;
        }

        return 0;
    }



    //==============================================
    // 대표 아이템 텍스춰 얻기 : 꺼네서 사용하고 나서 바로 Release 시켜줘 해야한다..
    public static UnityEngine.Texture GetItemIconTexture(ItemInfo item)
    {
        // The "as" cast returns null if the loaded object is missing or is not a Texture.
        return Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/ItemIcon/" + item.ItemIcon, false) as UnityEngine.Texture;
    }
    /// <summary>
    /// Looks the UID up in the registered item table and loads the same icon path as the ItemInfo
    /// overload. It logs an error and returns null when the UID is absent.
    /// </summary>
    public static UnityEngine.Texture GetItemIconTexture(uint UID)
    {
        ItemInfo item;
        BItemTBL pItemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

        if (pItemTBL.FindFromTBL(UID, out item))
            return Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/ItemIcon/" + item.ItemIcon, false) as UnityEngine.Texture;

        Debug.LogError("Can't Find ItemInfo");
        return null;
    }


    //==============================================
    // 대표 아이템 이름 얻기
    public static String GetItemName(uint UID)
    {
        ItemInfo item = null;
        BItemTBL pItemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

        if (pItemTBL.FindFromTBL(UID, out item) == false)
            return String.Empty;

        return BCommonStringTBL.GetStringG(item.ItemNameIndex);
    }

    //==============================================
    // 대표 아이템 얻기
    public static ItemInfo GetItem(uint UID)
    {
        ItemInfo item = null;
        BItemTBL pItemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

        if (pItemTBL.FindFromTBL(UID, out item) == false)
            return null;

        return item;
    }


}
