/*
 * Plain data records for a card collection. They cover owned-card list entries, collection display
 * slots with their rewards, player book entries with one ID per tier, and SE card tier mappings.
 * None has behavior, and fields left unset stay zero, null or false.
 */
using UnityEngine;

public class CollectionListInfo
{
	public uint CardID;
	public uint PlyerUID;
	public uint CardKind;
	public bool active;
}

public class CollectionUIInfomation
{
	public uint CollectionID;
	public uint TextIndex;
	public string Normal_ImageString;
	public int DisplayIndex;
	public bool DisplayNewTag;
	public uint RewardItemUID;
	public uint RewardItemCNT;
	public uint RewardStar;
	public uint RewardGold;
}

public class PlayerBookInfomation
{
	public uint uID;
	public string Name;

	public uint BronzeID;
	public uint SilverID;
	public uint GoldID;
	public uint PlatinumID;
	public uint SignatureID;
	public uint BlackEditionID;
	public bool nActive; //Collection에 해당 card가 존재하는가?

	// PB UI-Item을 셋팅할때 SE 스킨을 쓸수 있는 그림정보는 PB에서 가지고 있자.
	public bool HaveSE;
	public uint NonHaveBasicCard;
}

public class BCollection_PlayerBook_SE_Infomation
{
	/// <summary>
	/// Pairs a card UID with its SE card UID, then gives one ID per tier in the same order as
	/// PlayerBookInfomation.
	/// </summary>
	public uint CardUID;
	public uint SECardUID;
	public uint BronzeID;
	public uint SilverID;
	public uint GoldID;
	public uint PlatinumID;
	public uint SignatureID;
	public uint BlackEditionID;
}
