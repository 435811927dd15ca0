/*
 * Holds two tables loaded from separate CSV assets: popup rows kept in file order and read by
 * position, and purchase rows keyed by UID. Each table has its own Initialize_ call. The static
 * getters fetch the shared instance from the level manager's table manager and pass on to the
 * private lookups. GetItem and GetBonusItemTexture then turn a purchase row into an item record or
 * a texture through the item, player card and staff card tables.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine;

public class BFixPurchaseTBL : ClassObject
{
	/// <summary>
	/// Indexed by load order, not by m_UID: the n-th data line is entry n.
	/// </summary>
	List<BFixPurchasePopUp>			m_BFixPurchasePopUpTBL;
	/// <summary>
	/// Keyed by m_UID; Add throws on a repeated UID, which ends the load with an exception.
	/// </summary>
	Dictionary<uint, BFixPurchase>	m_BFixPurchaseTBL;


	public BFixPurchaseTBL()
	{
		m_BFixPurchasePopUpTBL	= new List<BFixPurchasePopUp>();
		m_BFixPurchaseTBL		= new Dictionary<uint, BFixPurchase>();
	}
	~BFixPurchaseTBL()
	{
		
	}

	public override int GetClassType() { return (int)TBL_NAME.eTN_FIXPURCHASE_TBL; }
	
	public Boolean Initialize_BFixPurchasePopUp( string tblName )
	{
		return LoadData_BFixPurchasePopUp( tblName );
	}
	
	Boolean LoadData_BFixPurchasePopUp( string tblName )
	{
		TextAsset csvFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if( csvFile == null )
		{
			Debug.LogError( " BFixPurchasePopUp LoadData Resource Error!! : " + tblName );
			return false;
		}
		

		MemoryStream stream = new MemoryStream(csvFile.bytes);

		StreamReader reader = new StreamReader( stream, Encoding.UTF8 );


		string strLine = null;
		while( !reader.EndOfStream )
		{
			strLine = reader.ReadLine();

			string[] sizeTable = strLine.Split(',');
			
			

			// Fields are read as UID, ProductUID, five image names and the display value, so each
			// line needs at least eight columns; the loop writes m_ImgName by index, so a new
			// BFixPurchasePopUp has to supply an array of at least five.
			BFixPurchasePopUp infoData = new BFixPurchasePopUp();



			int localPos = 0;

			infoData.m_UID		= uint.Parse(sizeTable[localPos++]);	//. UID

			infoData.m_ProductUID	= int.Parse(sizeTable[localPos++]);	//. ProductUID

			//m_ImgName
			for( int i = 0; i < 5; ++i )
				infoData.m_ImgName[i] = sizeTable[localPos++];
	
			//m_DisPlay
			infoData.m_DisPlay		= int.Parse(sizeTable[localPos++]);



			m_BFixPurchasePopUpTBL.Add( infoData );
		}

		Debug.LogWarning("-BFixPurchasePopUp Data " + m_BFixPurchasePopUpTBL.Count + " Loaded!!");
		reader.Close(); stream.Close();
		return true;
	}

	BFixPurchasePopUp _GetBFixPurchasePopUp( uint nIdx )
	{
		// Bounds check on the unsigned index: with 3 rows loaded, nIdx 0 to 2 return an entry and
		// 3 or more return null.
		if( m_BFixPurchasePopUpTBL.Count <= nIdx )
			return null;


		return m_BFixPurchasePopUpTBL[(int)nIdx];
	}

	/// <summary>
	/// If the table manager holds no BFixPurchaseTBL under this name, the as-cast gives null and
	/// the call on tbl throws; the same holds for every static getter here.
	/// </summary>
	public static BFixPurchasePopUp GetBFixPurchasePopUp( uint nIdx )
	{	
		BFixPurchaseTBL tbl	
			= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_FIXPURCHASE_TBL) as BFixPurchaseTBL;


		return tbl._GetBFixPurchasePopUp( nIdx );
	}
	
	public Boolean Initialize_BFixPurchase( string tblName )
	{
		return LoadData_BFixPurchase( tblName );
	}
	
	Boolean LoadData_BFixPurchase( string tblName )
	{
		TextAsset csvFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if( csvFile == null )
		{
			Debug.LogError( " BFixPurchase LoadData Resource Error!! : " + tblName );
			return false;
		}
		

		MemoryStream stream = new MemoryStream(csvFile.bytes);

		StreamReader reader = new StreamReader( stream, Encoding.UTF8 );
		
		string strLine = null;

		while( !reader.EndOfStream )
		{
			strLine = reader.ReadLine();
			string[] sizeTable = strLine.Split(',');
			
			
			BFixPurchase data = new BFixPurchase();
			

			
			int localPos = 0;
			
			// Column layout is UID, four skipped columns, then the show flag and fifteen more
			// numbers, 21 columns in all.
			data.m_UID				= uint.Parse(sizeTable[localPos++]);
			localPos++;	//. Desciption
			localPos++;	//. Bundle column
			localPos++;	//. Korea Price
			localPos++;	//. include item column (web)

			// Only the value 1 gives true.
			data.bShow				= ( int.Parse(sizeTable[localPos++]) == 1 ) ? true : false;
			data.array				= int.Parse(sizeTable[localPos++]);
			
			data.m_DayItemID		= uint.Parse(sizeTable[localPos++]);
			data.m_DayItemCount		= int.Parse(sizeTable[localPos++]);
			data.m_Day				= int.Parse(sizeTable[localPos++]);
			
			
			
			data.m_AttendanceType	= int.Parse(sizeTable[localPos++]);	//0 Item, 1 Player, 2 Staff

			data.m_AttendItemID		= uint.Parse(sizeTable[localPos++]);
			data.m_AttendItemCount	= int.Parse(sizeTable[localPos++]);
			
							
			data.m_AttendanceDesc	= uint.Parse(sizeTable[localPos++]);
			data.AddAttendanceCount = int.Parse(sizeTable[localPos++]);
			data.AddAttendanceCost  = int.Parse(sizeTable[localPos++]);
			data.AddAttendanceCostIncrease = int.Parse(sizeTable[localPos++]);

			data.IosID				= int.Parse(sizeTable[localPos++]);
			data.AndroidID			= int.Parse(sizeTable[localPos++]);
			data.StarID				= int.Parse(sizeTable[localPos++]);
			data.GoldID				= int.Parse(sizeTable[localPos++]);
			


			m_BFixPurchaseTBL.Add(data.m_UID, data);
		}

		Debug.LogWarning("-BFixPurchase Data " + m_BFixPurchaseTBL.Count + " Loaded!!");
		reader.Close(); stream.Close();
		return true;
	}
	
	BFixPurchase _GetBFixPurchase( uint nIdx )
	{
		BFixPurchase data = null;
		// Unknown UIDs give null.
		if( m_BFixPurchaseTBL.TryGetValue( nIdx, out data ) )
			return data;
		
		return null;
	}
	public static BFixPurchase GetBFixPurchase( uint nIdx )
	{	
		BFixPurchaseTBL tbl	
		= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_FIXPURCHASE_TBL) as BFixPurchaseTBL;


		return tbl._GetBFixPurchase( nIdx );
	}	
	
	//Kind에 대해 m_UID로 찾아서 return
	public static	ItemInfo	GetItem( uint nIdx )
	{
		BFixPurchaseTBL tbl	
		= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_FIXPURCHASE_TBL) as BFixPurchaseTBL;
		

		// The row is keyed by m_UID, so the value passed on equals nIdx; an unknown nIdx leaves
		// bonus null and the field access throws.
		BFixPurchase	bonus   = tbl._GetBFixPurchase( nIdx );
		return BItemTBL.GetItem( bonus.m_UID );
	}



	public static UnityEngine.Texture GetBonusItemTexture( uint nIdx )
	{
		BFixPurchaseTBL tbl	
		= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_FIXPURCHASE_TBL) as BFixPurchaseTBL;
	

		BFixPurchase bonus = tbl._GetBFixPurchase(nIdx);
			
		// m_AttendanceType picks the source: 0 gives the item icon, 1 the player card photo, and
		// any other value the staff photo.
		switch( bonus.m_AttendanceType ) 
		{	//Type이 무엇인지에 따른 리턴 순서
			case 0	:	//Item
				return BItemTBL.GetItemIconTexture( bonus.m_AttendItemID );
			
			case 1	:	//Player
				BPlayerCard playerCard = BPlayerCardTBL.GetCard(bonus.m_AttendItemID);
				
				// The photo file name comes from base info built from the card's own UID.
				BPlayerCardBaseInfo cBasic = new BPlayerCardBaseInfo();
				cBasic.initialize( playerCard.m_UID );
				
				return	Singlton<AssetBundleManager>.I.LoadData_Object(cBasic.GetPhotoFileName(), false) as Texture;
			
			default	:	//Staff
				BStaffCard staffCard = BStaffCardTBL.GetCard(bonus.m_AttendItemID);
				
				string str = string.Format("Texture/StaffPhoto/{0}", staffCard.m_Photo ) ;

				Texture2D	texture2D = Singlton<AssetBundleManager>.I.LoadData_Object(str, false) as Texture2D;
				// When the named staff photo isn't found, the generic staff_card texture is loaded
				// instead.
				if( texture2D == null )
				{
					texture2D = Singlton<AssetBundleManager>.I.LoadData_Object("Texture/StaffPhoto/staff_card", false) as Texture2D;
				}
				
				return	texture2D; 
		}
	}

}
