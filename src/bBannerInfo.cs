/*
 * Data records for one banner table row and for a link address paired with its link type.
 */
using UnityEngine;

public class bBannerInfo
{
	public int Lang;
	public int BannerKind;
	public int BannerType;
	public int BannerNumber;
	public BANNER_LINK_TYPE LinkType;
	/// <summary>
	/// Two slots each, but the lookups in bBannerTBL read only slot 0.
	/// </summary>
	public string[]	address = new string[2];
	public string[]	texturename = new string[2];
};

public class BannerLink
{
	public string LinkURL;
	public BANNER_LINK_TYPE LinkType;
	
	public BannerLink()
	{
	}
}
