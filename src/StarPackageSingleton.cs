using System.Collections.Generic;

/// <summary>
/// Server-sent state of one package: its table UID, whether it was bought, and its remaining time
/// in seconds.
/// </summary>
public class StarPackageData
{
	public uint m_UID;
	public bool m_IsPurchase;
	public int m_Time;
}

/// <summary>
/// 싱글톤 데이터.
/// </summary>
public class StarPackageSingleton : Singlton<StarPackageSingleton>
{
	// Member Vaiables
	public List<StarPackageData> m_StarPackageDataList = new List<StarPackageData>();
	public int m_PurchaseCount;
	/// <summary>
	/// -1 means no tier reached; otherwise it is the index of the highest tier the purchase count
	/// has reached.
	/// </summary>
	public int m_PurchaseCountLevel = -1;
	public int m_PackageItemID = -1;

	public BStarpackageChargeData m_PurchasePackage;

	public List<BStarpackageChargeBonusData> m_PurchaseBonusList = new List<BStarpackageChargeBonusData>();

    // 오토오픈을 하고 닫기전에 다시 새로고침을 하는 경우 패키지 구매 팝업을 한 방 더 띄우는 것을 방지
    public bool m_AutoOpen;

	// Methods
	/// <summary>
	/// 초기화.
	/// </summary>
	public void Initialize()
	{
		// m_PurchaseCountLevel is not reset here and keeps its previous value.
		m_StarPackageDataList.Clear();
		m_PurchaseCount = 0;
		m_PackageItemID = -1;
		m_PurchasePackage = null;
		m_PurchaseBonusList.Clear();
        m_AutoOpen = false;
	}

	/// <summary>
	/// 받아온 데이터 추가.
	/// </summary>
	public void Control_AddData(StarPackageData nStarPackageData)
	{
		BStarpackageChargeData tData = BStarpackageChargeTBL.GetStarPackageData(nStarPackageData.m_UID);

		bool mBool = false;

		// 구매했으면..
		if (nStarPackageData.m_IsPurchase == true)
		{
			// Bought AGAIN and NORMAL packages are left out of the list; a bought NEWFACE is still
			// added.
			switch (tData.m_PackageType)
			{
				case PACKAGE_TYPE.AGAIN:
				case PACKAGE_TYPE.FRIST:
				mBool = true;
				break;
			}
		}

		if (mBool == false)
		{
			m_StarPackageDataList.Add(nStarPackageData);
		}

		// 구매보상 포인트
		if (tData.m_Type > 0)
		{
			// If several packages have a positive m_Type, the last one added decides which bonus
			// table is used.
			m_PackageItemID = BStarpackageChargeTBL.GetStarPackageData(nStarPackageData.m_UID).m_Type;	
		}
	}

	/// <summary>
	/// 구매 보상 데이터 -> 리스트
	/// </summary>
	public void Control_BonusData()
	{
		if (m_PackageItemID != -1)
		{
			m_PurchaseBonusList = BStarpackageChargeTBL.GetStarPackageBonusData((uint)m_PackageItemID);
		}
	}

	/// <summary>
	/// 구매카운트 처리.
	/// </summary>
	public bool Control_PurchaseCount(int nCount)
	{
		// Recounts the level from scratch and returns true only when it differs from the previous
		// level. Example: tiers 5, 10, 20 and a count of 10 give level 1.
		int mLevel = m_PurchaseCountLevel;

		m_PurchaseCount = nCount;

		// 데이터 초기화
		m_PurchaseCountLevel = -1;

		for (int i = 0; i < m_PurchaseBonusList.Count; ++ i)
		{
			// 레벨 체크
			if (m_PurchaseCount >= m_PurchaseBonusList[i].m_Count)
			{
				m_PurchaseCountLevel++;
			}
		}

		// 레벨이 다르면..
		if (mLevel != m_PurchaseCountLevel)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// 구매 패키지는 삭제하고 변경 리스트를 만들어줌.
	/// </summary>
	public void Control_UpdateList()
	{
		int tPurchaseIndex = -1;

		// 데이터 초기화
		for (int i = 0; i < m_StarPackageDataList.Count; ++ i)
		{
			// 구매한 것은..
			if (m_PurchasePackage.m_UID == m_StarPackageDataList[i].m_UID)
			{
				m_StarPackageDataList[i].m_IsPurchase = true;
				tPurchaseIndex = i;
				// Pushes i to the end so the loop stops at the first match.
				i = m_StarPackageDataList.Count;
			}
		}

		if (tPurchaseIndex != -1)
		{
			// 구매 완료 처리
			if (BStarpackageChargeTBL.GetStarPackageData(m_StarPackageDataList[tPurchaseIndex].m_UID).m_Type <= 0)
			{
				// 삼억 카운트랑 포인트 구입은 리스트에서 삭제
				m_StarPackageDataList.RemoveAt(tPurchaseIndex);
			}
			else
			{
				// 월정액 구매는 타입별로 처리
				switch (BStarpackageChargeTBL.GetStarPackageData(m_StarPackageDataList[tPurchaseIndex].m_UID).m_PackageType)
				{
					case PACKAGE_TYPE.AGAIN:
					case PACKAGE_TYPE.NEWFACE:
					m_StarPackageDataList.RemoveAt(tPurchaseIndex);
					break;
				}
			}
		}

		// 변수 삭제
		m_PurchasePackage = null;
	}
}
