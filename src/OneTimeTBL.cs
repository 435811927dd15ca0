/*
 * Data record holding day and time bounds, buy values, three shop entries and per-language image
 * names.
 */
using UnityEngine;

public class OneTimeInfo
{
	public int nID;
	public int StartDay;
	public int EndDay;
	public int StartTime;
	public int EndTime;
	public int BuyType;
	public int Buy;
	public int lapBuy;
	public string code;
	public int miliege;
	public int desc;

	public ONETIMETYPE eType;
	public int[] ShopID = new int[3];
	public int[] ShopNum = new int[3];
	public string[] Img = new string[5];

	/// <summary>
	/// Indexes Img by the configured language number, so only values 0 to 4 work; anything else
	/// throws IndexOutOfRangeException.
	/// </summary>
	public string GetImg()
	{
		return Img[GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang];
	}

};
