/*
 * Inventory delegates and enumerations for card states, panel placement, sorting, language, lucky
 * pull steps, one-time offers and their result codes.
 */
using UnityEngine;

/// <summary>
/// Callback that receives only an integer index.
/// </summary>
public delegate void IntDelegate(int idx);
/// <summary>
/// Callback that receives the use type, the inventory entry and its item info together in one call.
/// </summary>
public delegate void ItemInvenSlotDelegate(USEITEM_TYPE type, InvenData m_Item, ItemInfo m_itemInfo);
/// <summary>
/// Callback that receives a cash amount.
/// </summary>
public delegate void MixOptionOkDelegate(int cash);

public enum INVENCARDSTATE
{
	NORMAL = 0,
	LOCK,
	SELECT,
	DISABLE,
}

/// <summary>
/// NONE is 2, so a default-initialized field reads as TYPE_LEFT, not NONE.
/// </summary>
public enum INVENPANEL_POSITION_TYPE
{
	TYPE_LEFT = 0,
	TYPE_RIGHT,
	NONE,
}

public enum INVEN_PANEL
{
	TYPE_WITHLINEUP = 0,
	TYPE_WITHOUTLINEUP,
	NONE,
}

public enum INVEN_SORT
{
	CLASS_HIGH = 0,
	CLASS_LOW,
	DEFAULT,
	LATELY,
	CLASS_POINT,
	CLASS_RANKUP,
}

public enum INVEN_SORT_POSITION
{
	DEFAULT = 0,
	PITCHER_SP,
	PITCHER_RP,
	PITCHER_LR,
	PITCHER_SU,
	PITCHER_CP,
	BATTER_LF,
	BATTER_CF,
	BATTER_RF,
	BATTER_SS,
	BATTER_3B,
	BATTER_2B,
	BATTER_1B,
	BATTER_C,
	BATTER_DH,
}

public enum ITEMRESULT
{
	REFRESH = 0,
	CHANGECOUNT,
}

public enum LANGUAGE
{
	ENG = 0,
	KOR,
	CHI,
	JP,
	ESP,
	/// <summary>
	/// MAX equals 5, the number of languages above it.
	/// </summary>
	MAX,
}

public enum LUCKYPULLSTATE
{
	NONE = 0,
	START,
	SHUFFLE,
	SHUFFLE_PLAY,
	SELECT_START,
	SELECT_END,
	SELECT_SHOW_CARD,
	END,
}

public enum LineUpBtn_State
{
	NORMAL = 0,
	SELECT,
}

public enum MANAGERPAGESTATE
{
	APPOINTMENT = 0,
	CHANGESTAT,
	NOME,
}

public enum ONETIMETYPE
{
	NONE = 0,
	MAIN,
	SHOP,
	LINEUP,
	ROSTER,
	TRADE,
	LEVELUP,
	MIX,
	MAX,
}

/// <summary>
/// Codes 0 to 5 are consecutive; E_ERROR jumps to 100, so a range check up to 5 will not catch it.
/// </summary>
public enum ONETIME_ERROR
{
	E_SUCCESS = 0,
	E_NOT_EXISTS_LIST = 1,
	E_NOT_EXISTS_ITEM = 2,
	E_NOT_ENOUGH_MONEY = 3,
	E_NOT_ENOUGH_INVEN = 4,
	E_INVALID_ITEM = 5,
	E_ERROR = 100,
}

public enum OPTIONHELP_STATE
{
	INTRODUCE = 0,
	SYSTEM,
	CONTROLL,
	TUTORIAL,
	MAX,
}

public enum PACKAGE_TYPE
{
	FRIST = 0,
	MONTH,
	NEWFACE,
	AGAIN,
}
