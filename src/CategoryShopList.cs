/*
 * Plain data holder pairing a bool flag with a list of ShopProductInfo entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class CategoryShopList
{
	public bool m_NetCheck;
	/// <summary>
	/// Starts as an empty list rather than null.
	/// </summary>
	public List<ShopProductInfo> m_ShopDataList = new List<ShopProductInfo>();
}
