/*
 * Loads a comma-separated VIP benefit table from an asset bundle into a dictionary keyed by
 * E_VIP_BENEFITS and serves lookups from it. Initialize must run before any lookup, and the static
 * GetData fetches the registered table from the level manager and returns the row, or null when
 * the key is absent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class VipInfo
{
	public int m_UID;
	public string m_Title;
	/// <summary>
	/// Filled in step with value2 from alternating columns, so value[i] and value2[i] form one
	/// pair.
	/// </summary>
	public int[] value = new int[8];
	public int[] value2 = new int[8];
}

public class BVipBenefitTBL : ClassObject
{
	Dictionary<E_VIP_BENEFITS, VipInfo> m_DataList = new Dictionary<E_VIP_BENEFITS, VipInfo>();

	public BVipBenefitTBL()
	{
	}

	~BVipBenefitTBL()
	{
		m_DataList = null;
	}
	
	public override int GetClassType()
	{	return (int)TBL_NAME.eTN_VIPBENEFIT_TBL;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	private bool LoadData(string tblName)
	{
		TextAsset aTextAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		
		if( aTextAsset == null )
		{	Debug.LogError(" bvipbenefit LoadData Resource Error!! : " + tblName);		
			return false;
		}

		MemoryStream aMemoryStream = new MemoryStream(aTextAsset.bytes);
		StreamReader aReader = new StreamReader(aMemoryStream, Encoding.UTF8);
		String line = null;

		while(!aReader.EndOfStream)
		{
			line = aReader.ReadLine();

			// Each line needs at least 18 columns: UID, title, then eight value/value2 pairs;
			// int.Parse throws on any non-numeric field.
			string[] aTemp = line.Split(new Char[] {','});

			int nCnt = 0;
			
			VipInfo info = new VipInfo();
			info.m_UID = int.Parse(aTemp[nCnt++]);
			info.m_Title = aTemp[nCnt++];

			for(int i=0; i<info.value.Length; i++)
			{
				info.value[i] = int.Parse(aTemp[nCnt++]);
				info.value2[i] = int.Parse(aTemp[nCnt++]);
			}

			// Dictionary.Add throws on a repeated UID, so each UID may appear only once in the
			// table.
			m_DataList.Add((E_VIP_BENEFITS)info.m_UID, info);
		}

		aReader.Close();
		aMemoryStream.Close();

		return true;
	}
	
	public bool _GetData(E_VIP_BENEFITS UID, out VipInfo pData)
	{
		if( m_DataList.TryGetValue(UID, out pData) )
			return true;
		
		return false;
	}

	public static VipInfo GetData(E_VIP_BENEFITS nId)
	{
		BVipBenefitTBL pTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_VIPBENEFIT_TBL) as BVipBenefitTBL;
		VipInfo data = null;
		// On a miss TryGetValue leaves data null, which is what this method returns.
		pTBL._GetData( nId, out data);
		return data;
	}
}
