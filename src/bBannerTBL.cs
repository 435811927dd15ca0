/*
 * Loads banner rows from a comma-separated text asset and answers queries filtered by the language
 * set in the game config and by banner kind. Single-value getters return the first matching row,
 * while list getters collect every match; both treat BannerType 2 as having nothing to show.
 * Static wrappers reach the registered instance through the level manager's table manager, so
 * Initialize must have run. The class also turns a team name into a DES-encrypted Base64 string
 * appended to a URL, and can reverse that string.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Generic;
using UnityEngine;

//----------------------------------------------------------------
class bBannerTBL : ClassObject 
{
	private List<bBannerInfo>	m_TBL									;

	//------------------------------------------------------------
	public bBannerTBL()
	{
		m_TBL									= new List<bBannerInfo>();
	}
	//------------------------------------------------------------
	public override int GetClassType(){ return 0; }
	public bool Initialize( string tblName )
    {
        return LoadData( tblName );
    }
	
	//------------------------------------------------------------
    //--------------------------------------------------
    private bool LoadData( string tblName )
    {
        TextAsset textAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (textAsset == null){
			Debug.LogError(" BShopTBL LoadData Resource Error!! : " + tblName);
			return false;
		}
        MemoryStream ms = new MemoryStream(textAsset.bytes);
        StreamReader reader = new StreamReader(ms, Encoding.UTF8);
        string line = null;
        while (!reader.EndOfStream)
        {
            line = reader.ReadLine();
            // Columns are language, kind, number, type, address 0, texture 0, address 1, texture 1
            // and link type; number comes before type, unlike the field order in bBannerInfo.
            string[] strTokens = line.Split(",".ToCharArray());
            int i = 0;
            bBannerInfo info = new bBannerInfo();
            info.Lang				= int.Parse(strTokens[i++]);
            info.BannerKind			= int.Parse(strTokens[i++]);
            info.BannerNumber		= int.Parse(strTokens[i++]);
            info.BannerType			= int.Parse(strTokens[i++]);
            info.address[0]			= strTokens[i++];
            info.texturename[0]			= strTokens[i++];
			info.address[1]			= strTokens[i++];
            info.texturename[1]			= strTokens[i++];
			// Link type parses as byte, so it must be 0 to 255 before the enum cast.
			info.LinkType			= (BANNER_LINK_TYPE)byte.Parse(strTokens[i++]);			
            m_TBL.Add(info);
        }
		Debug.LogWarning("-LoadRewardData " + tblName + " Loaded!!");
        reader.Close();
        ms.Close();
        return true;
    }

	/// <summary>
	/// Stops at the first row matching language and kind; if that row has BannerType 2 the result
	/// is null even when a later row would match.
	/// </summary>
	public string GetTexture(BANNER_KIND kind )
    {
		for( int i = 0; i < m_TBL.Count; ++i )
		{
			if( GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang	== m_TBL[i].Lang 
				&& m_TBL[i].BannerKind == (int)kind )
			{
				if(m_TBL[i].BannerType == 2){
					return null;
				}
				return m_TBL[i].texturename[0];
			}
		}        
        return null;
    }

	public string GenerateCouponURL( string strURL, string strTeamName )
	{
		// The ASCII bytes of one fixed string serve as both key and IV; DESCryptoServiceProvider
		// accepts only 8-byte keys and IVs, so the string must encode to exactly 8 bytes.
		byte[] key	= Encoding.ASCII.GetBytes("KEY_HERE");
		DESCryptoServiceProvider dsp = new DESCryptoServiceProvider();
		dsp.Key = key;
		dsp.IV  = key;
		MemoryStream msEncryptedResult = new MemoryStream();
		CryptoStream csEncrypt = new CryptoStream(msEncryptedResult, dsp.CreateEncryptor(), CryptoStreamMode.Write);
		// With the default CBC mode and PKCS7 padding, the ciphertext is rounded up to the next
		// multiple of 8 bytes: a 5-byte name gives 8 bytes and 12 Base64 characters, and an 8-byte
		// name gives 16 bytes and 24 characters.
		byte[] chInputBytes = Encoding.UTF8.GetBytes(strTeamName.ToCharArray());
		csEncrypt.Write(chInputBytes, 0, chInputBytes.Length);
		csEncrypt.FlushFinalBlock();
		// The Base64 text is appended directly after strURL with no separator added.
		string strOutput = System.Convert.ToBase64String(msEncryptedResult.ToArray());		
		return strURL + strOutput;
	}
    
	/// <summary>
	/// Takes only the Base64 part, not the full URL from GenerateCouponURL; bad Base64 throws
	/// FormatException, and input that doesn't decrypt to valid padding makes FlushFinalBlock throw
	/// CryptographicException.
	/// </summary>
	public string DecryptorCouponURL(string strTeamName)
	{
		byte[] key = Encoding.ASCII.GetBytes("KEY_HERE");
		DESCryptoServiceProvider dsp = new DESCryptoServiceProvider();
		dsp.Key = key;
		dsp.IV = key;
		MemoryStream msEncryptedResult = new MemoryStream();
		CryptoStream csEncrypt = new CryptoStream(msEncryptedResult, dsp.CreateDecryptor(), CryptoStreamMode.Write);
		byte[] chInputBytes = System.Convert.FromBase64String(strTeamName);
		csEncrypt.Write(chInputBytes, 0, chInputBytes.Length);
		csEncrypt.FlushFinalBlock();
		string strOutput = Encoding.UTF8.GetString(msEncryptedResult.ToArray());
		return strOutput;
	}

	public List<string> GetTextureList(BANNER_KIND kind )
    {	
		List<string> textureList = new List<string>();
		for( int i = 0; i < m_TBL.Count; ++i )
		{
			if( GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang	== m_TBL[i].Lang 
				&& m_TBL[i].BannerKind == (int)kind )
			{
				// Unlike GetTexture, type-2 rows are skipped and the scan goes on, so later
				// matching rows are still collected.
				if(m_TBL[i].BannerType == 2){
					continue;
				}
				textureList.Add( m_TBL[i].texturename[0] );
			}			
		}       
		return textureList;
    }
	/// <summary>
	/// Builds one BannerLink per matching non-type-2 row, pairing address 0 with that row's link
	/// type, in table order.
	/// </summary>
	public List<BannerLink> GetURLList(BANNER_KIND kind )
    {
		List<BannerLink> urlList = new List<BannerLink>();
		for( int i = 0; i < m_TBL.Count; ++i )
		{
			if( GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang	== m_TBL[i].Lang 
				&& m_TBL[i].BannerKind == (int)kind )
			{
				if(m_TBL[i].BannerType == 2){
					continue;
				}
				BannerLink bannerLink = new BannerLink();
				bannerLink.LinkURL = m_TBL[i].address[0];
				bannerLink.LinkType = m_TBL[i].LinkType;
				urlList.Add( bannerLink );
			}			
		}       
		return urlList;
    }
	/// <summary>
	/// Same first-match rule as GetTexture, returning address 0 instead of texture 0.
	/// </summary>
	public string GetURL(BANNER_KIND kind )
    {
		for( int i = 0; i < m_TBL.Count; ++i )
		{
			if( GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang	== m_TBL[i].Lang 
				&& m_TBL[i].BannerKind == (int)kind )
			{
				if(m_TBL[i].BannerType == 2){
					return null;
				}
				
				return m_TBL[i].address[0];
			}
		}        
		return null;
    }

	/// <summary>
	/// These static wrappers fetch the instance registered under eTN_BANNER_TBL and forward to the
	/// matching instance method.
	/// </summary>
	public static string GetBannerTexture( BANNER_KIND kind )
	{
		bBannerTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_BANNER_TBL ) as bBannerTBL;
		return tbl.GetTexture(kind);
	}
	public static List<string> GetBannerTextureList( BANNER_KIND kind )
	{
		bBannerTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_BANNER_TBL ) as bBannerTBL;
		return tbl.GetTextureList(kind);
	}
	public static string GetBannerURL( BANNER_KIND kind )
	{
		bBannerTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_BANNER_TBL ) as bBannerTBL;
		return tbl.GetURL(kind);
	}
	public static List<BannerLink> GetBannerURLList( BANNER_KIND kind )
	{
		bBannerTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_BANNER_TBL ) as bBannerTBL;
		return tbl.GetURLList(kind);
	}

	/// <summary>
	/// The table instance is used only to call GenerateCouponURL, which reads no table data.
	/// </summary>
	public static string GetBannerCouponLinkURL( string strURL, string strTeamName )
	{
		bBannerTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_BANNER_TBL ) as bBannerTBL;
		return tbl.GenerateCouponURL(strURL, strTeamName);
	}
}
