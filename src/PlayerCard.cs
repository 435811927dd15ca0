/*
 * Holds one player card's state for a baseball game: identity, lineup slots, condition and
 * stamina, experience, stat bonuses, hidden-stat slots, and batting and pitching records. Base
 * card values are not stored as fields; each method that needs them builds a BPlayerCardBaseInfo
 * from the card ID on every call and adds this card's bonuses on top. Many members branch on
 * GlobalData.g_eGameMode. League play uses m_Condition, m_LeagueStamina, m_TodayRecord and
 * m_LastHitterRecord, while other modes use the Ex condition and daily record, and battle and
 * matchday keep their own recent-result lists. Game results enter through AddTodayRecord,
 * ApplyTodayRecord folds them into the month and total records, and the GetLastHitterRecordString
 * methods expose the newest results as short lists of codes.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// A plain data holder with no Unity lifetime. Create it with the constructor, then fill it through
/// Init, SetCardInfo or the setters.
/// </summary>
public class PlayerCard
{
	/// <summary>
	/// Owned-card identifier. A value above zero is what enables the cycling-hit and milestone
	/// checks in the record methods.
	/// </summary>
	private uint m_UniqueID;
	private uint m_CardID;
	private uint m_PlayerID;
	private uint m_DuplicateID;
	private byte m_TeamID;

	/// <summary>
	/// Starts at -1. IsPitcher decides from this value first, and only falls back to the base card
	/// table when it matches none of the four CARD_INDEX kinds it tests.
	/// </summary>
	private int m_CardType = -1;

	private int m_BattingOrder;
	/// <summary>
	/// The NDH batting order and position form a second lineup kept beside the normal ones. They
	/// are set, reset and copied independently of them.
	/// </summary>
	private int m_NDHBattingOrder;
	private int m_Position = -1;
	private int m_NDHPositon = -1;
	private BPLAYER_SUB_POSITION m_PitcherSlot = BPLAYER_SUB_POSITION.eBPDP_NONE;
	/// <summary>
	/// Position for the current game. Init seeds it from the defense position, and it can then
	/// change without touching m_Position.
	/// </summary>
	private PlayerPosition m_CurrGamePosition = new PlayerPosition();
	/// <summary>
	/// GetGameCondition reads m_Condition only in GAMEMODE_LEAGUE and m_ExCondition otherwise.
	/// m_Before is the snapshot that ReturnConditionStamina restores.
	/// </summary>
	private PlayerCondition m_Condition = new PlayerCondition();
	private PlayerCondition m_ExCondition = new PlayerCondition();

	private int m_CurrentStatPoint;
	private float m_CurrentExp;
	private float m_MaxExp;
	private int m_CurrentThrowCount;

	/// <summary>
	/// League stamina and the stamina used outside league play; Init starts both at the same value.
	/// AddStamina, DecStamina, SetStamina, SetFullStamina and GetCurrentStamina always act on
	/// m_ExStamina, whatever the mode.
	/// </summary>
	private PlayerStamina m_LeagueStamina = new PlayerStamina();
	private PlayerStamina m_ExStamina = new PlayerStamina();

	/// <summary>
	/// Enhancement bonus per PLAYERCARD_ADD_STAT index. The reset and copy loops run up to
	/// PLAYERCARD_ADD_STAT.MAX, so this array's length of 10 must be at least MAX.
	/// </summary>
	private int[] m_AddStatus = new int[10];

	/// <summary>
	/// Flat team deck bonuses, set to 10 when the deck's flag is on. The position value is used by
	/// GetBatterPosValue and GetBatterPositionStat, and the pitch value by GetPitcherPitchValue.
	/// </summary>
	private int m_PositionStatAddValue;
	private int m_PitchStatAddValue;

	/// <summary>
	/// Team deck bonus per stat. SettingTeamDeck fills it and GetTotalAddStatus adds it in.
	/// </summary>
	private int[] m_TeamDeckAddStatus = new int[10];

	/// <summary>
	/// Season total, month, league daily and non-league daily records. ApplyTodayRecord adds
	/// m_TodayRecord into the month and total records.
	/// </summary>
	private PlayerRecord m_TotalRecord = new PlayerRecord();
	private PlayerRecord m_TodayRecord = new PlayerRecord();
	private PlayerRecord m_MonthRecord = new PlayerRecord();
	private PlayerRecord m_ExTodayRecord = new PlayerRecord();

	/// <summary>
	/// Recent league results stored as PLAYERCARD_RECORD values. AddRecord keeps the list to at
	/// most six entries.
	/// </summary>
	public List<uint> m_LastHitterRecord = new List<uint>();
	/// <summary>
	/// Entries that pair a bat index with a result type. GetLastHitterRecordEx searches the list
	/// that belongs to the current mode.
	/// </summary>
	public List<LastHItterRecord> m_LastHitterRecordEx = new List<LastHItterRecord>();
	public List<LastHItterRecord> m_LastHitterRecordBattleEx = new List<LastHItterRecord>();
	public List<LastHItterRecord> m_LastHitterRecordMatchEx = new List<LastHItterRecord>();

	/// <summary>
	/// Battle and matchday counterparts of m_LastHitterRecord. AddRecordEX caps them the same way.
	/// </summary>
	public List<uint> m_LastHitterRecordBattle = new List<uint>();
	public List<uint> m_LastHitterRecordMatch = new List<uint>();

	private int m_RankupAttemptsCnt;
	// 잠금
	private byte m_Lock;

	/// <summary>
	/// Experience as it was before the last AddExp. SetCurrentExp and SetCardInfo make it equal to
	/// the current value.
	/// </summary>
	public float m_OldCurrentExp;

	private int[] m_HiddenStat = new int[3];	// 현재 장착줌인 히든스텟 인덱스 (typedef enum STATIC_HIDDENSTAT_TYPE_EXPORT Value, 시스템에서 직접사용)

    /// <summary>
    /// Bonuses from hidden stats. Per-stat values are summed in GetTotalAddStatus, per-pitch values
    /// are used by GetPitcherPitchValue, the stamina value is read as per mille by the stamina
    /// decrease methods, and the defense value is added in GetTotalDefense.
    /// </summary>
    public int[] HiddenAddStatus = new int[10];
    public int[] HiddenAddPitch = new int[8];
    public int HiddenAddStamina;
    public int HiddenDefense;

    private int[] m_OnHiddenStat = new int[3];	// 타석 안에서 발동될수 있는 히든스텟 셋팅 정보, 발동

	#region // 초기화
	public PlayerCard()
	{
	}

	/// <summary>
	/// Fills identity, lineup and starting values. Condition and both stamina objects start with
	/// current, before and max all equal to the given values, so calling ReturnConditionStamina
	/// right after Init changes nothing. Stat bonuses, records and hidden stats keep whatever they
	/// held.
	/// </summary>
	public void Init(uint UID, uint cardID, uint playerID, byte teamID, int cardType, int battingOrder, int NDHbattingOrder, int position, int condition, int stamina, float maxExp, uint DuplicateID, int NDHposition, byte Lock)
	{
		m_UniqueID = UID;
		m_CardID = cardID;
		m_PlayerID = playerID;
		m_TeamID = teamID;

		m_CardType = cardType;

		m_BattingOrder = battingOrder;
		m_NDHBattingOrder = NDHbattingOrder;
		m_Position = position;
		m_NDHPositon = NDHposition;

		m_CurrGamePosition.m_Position = position;
		m_Condition.m_Currnt = condition;
		m_Condition.m_Before = condition;

		m_LeagueStamina.m_max = stamina;
		m_LeagueStamina.m_Current = stamina;
		m_LeagueStamina.m_Before = stamina;

		m_ExStamina.m_max = stamina;
		m_ExStamina.m_Current = stamina;
		m_ExStamina.m_Before = stamina;

		m_MaxExp = maxExp;
		m_DuplicateID = DuplicateID;

		m_Lock = Lock;
	}

	/// <summary>
	/// Zeroes identity, lineup, experience, bonuses, hidden slots and the league recent-result
	/// lists. It keeps the existing condition and stamina objects and ends by copying their current
	/// values into the before values. Card type, pitcher slot and the battle and matchday uint
	/// lists are left as they are.
	/// </summary>
	public void Init()
	{
		m_UniqueID = 0;
		m_CardID = 0;
		m_PlayerID = 0;
		m_TeamID = 0;

		m_BattingOrder = 0;
		m_NDHBattingOrder = 0;
		m_Position = -1;
		m_NDHPositon = -1;

		m_CurrentStatPoint = 0;
		m_CurrentExp = 0.0f;
		m_MaxExp = 0.0f;

		m_RankupAttemptsCnt = 0;

		m_CurrentThrowCount = 0;

		m_DuplicateID = 0;
		
		m_LastHitterRecord.Clear();
		m_LastHitterRecordEx.Clear();
		m_LastHitterRecordBattleEx.Clear();
		m_LastHitterRecordMatchEx.Clear();

		m_Lock = 0;

		// HiddenAddStatus is reset in this same loop up to MAX, so its length must also be at
		// least MAX.
		for (int i = 0; i < (int)PLAYERCARD_ADD_STAT.MAX; ++i)
		{
			m_AddStatus[i] = 0;
			m_TeamDeckAddStatus[i] = 0;
            HiddenAddStatus[i] = 0;
		}

		for (int i = 0; i < HiddenAddPitch.Length; i++)
		{
			HiddenAddPitch[i] = 0;
		}

		HiddenAddStamina = 0;

		for (int i = 0; i < m_HiddenStat.Length; i++)
		{
			m_HiddenStat[i] = 0;
        }

        HiddenDefense = 0;

		SetBeforeConditionStamina();
	}

	/// <summary>
	/// Works like Init, but replaces the position, condition and both stamina objects with new ones
	/// instead of keeping them. This detaches the card from any objects it shared with another card
	/// through SetCardInfo.
	/// </summary>
	public void Clear()
	{
		m_UniqueID = 0;
		m_CardID = 0;
		m_PlayerID = 0;
		m_TeamID = 0;

		m_BattingOrder = 0;
		m_NDHBattingOrder = 0;
		m_Position = -1;
		m_NDHPositon = -1;

		m_CurrentStatPoint = 0;
		m_CurrentExp = 0.0f;
		m_MaxExp = 0.0f;

		m_RankupAttemptsCnt = 0;

		m_CurrentThrowCount = 0;

		m_LastHitterRecord.Clear();
		m_LastHitterRecordEx.Clear();
		m_LastHitterRecordBattleEx.Clear();
		m_LastHitterRecordMatchEx.Clear();

		m_Lock = 0;

		if (m_CurrGamePosition != null)
		{
			m_CurrGamePosition = null;
			m_CurrGamePosition = new PlayerPosition();
		}

		if (m_Condition != null)
		{
			m_Condition = null;
			m_Condition = new PlayerCondition();
		}

		if (m_LeagueStamina != null)
		{
			m_LeagueStamina = null;
			m_LeagueStamina = new PlayerStamina();
		}
		if (m_ExStamina != null)
		{
			m_ExStamina = null;
			m_ExStamina = new PlayerStamina();
		}

		for (int i = 0; i < (int)PLAYERCARD_ADD_STAT.MAX; ++i)
		{
			m_AddStatus[i] = 0;
			m_TeamDeckAddStatus[i] = 0;
		}
        InitHiddenAddStat();
    }

    /// <summary>
    /// Zeroes every hidden-stat bonus. The slot values in m_HiddenStat are left untouched.
    /// </summary>
    public void InitHiddenAddStat()
    {
        for (int i = 0; i < HiddenAddStatus.Length; i++)
        {
            HiddenAddStatus[i] = 0;
        }
        for (int i = 0; i < HiddenAddPitch.Length; i++)
        {
            HiddenAddPitch[i] = 0;
        }
        HiddenAddStamina = 0;
        HiddenDefense = 0;
    }

	/// <summary>
	/// Unlike ReSetTeamDeckAddStatus, this leaves the flat position and pitch add values in place.
	/// </summary>
	public void ClearTeamDeckAddStatus()
	{
		for (int i = 0; i < (int)PLAYERCARD_ADD_STAT.MAX; ++i)
		{
			m_TeamDeckAddStatus[i] = 0;
		}
	}

	/// <summary>
	/// Resets all four records and empties every recent-result list across all modes.
	/// </summary>
	public void ClearRecord()
	{
		m_TotalRecord.Init();
		m_TodayRecord.Init();
		m_MonthRecord.Init();
		m_ExTodayRecord.Init();

		m_LastHitterRecord.Clear();
		m_LastHitterRecordEx.Clear();
		m_LastHitterRecordBattle.Clear();
		m_LastHitterRecordMatch.Clear();
		m_LastHitterRecordBattleEx.Clear();
		m_LastHitterRecordMatchEx.Clear();
	}

	/// <summary>
	/// A league-only reset; the battle and matchday lists are kept.
	/// </summary>
	public void ClearTodayRecord()
	{
		m_TodayRecord.Init();

		m_LastHitterRecord.Clear();
		m_LastHitterRecordEx.Clear();
	}

	/// <summary>
	/// Resets the non-league daily record, but empties only the lists of the mode active at the
	/// time of the call. In league mode no list is cleared.
	/// </summary>
	public void ClearExTodayRecord()
	{
		m_ExTodayRecord.Init();

		if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE)
		{
			m_LastHitterRecordBattle.Clear();
			m_LastHitterRecordBattleEx.Clear();
		}
		else if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
		{
			m_LastHitterRecordMatch.Clear();
			m_LastHitterRecordMatchEx.Clear();
		}
	}

	/// <summary>
	/// Copies card fields from another card. Value fields and arrays are copied element by element.
	/// m_Condition, m_ExCondition, m_LeagueStamina and m_ExStamina are assigned by reference, so
	/// afterwards both cards share those objects and a change on one shows on the other. Records
	/// and recent-result lists are not copied; SetCopyRecord and SetLinkRecord handle records.
	/// </summary>
	public void SetCardInfo(PlayerCard card)
	{
		m_UniqueID = card.GetUniqueID();
		m_CardID = card.GetCardID();
		m_PlayerID = card.GetPlayerID();
		m_TeamID = card.GetTeamID();

		m_CardType = card.GetCardType();

		m_BattingOrder = card.GetBattingOrder();
		m_NDHBattingOrder = card.GetNDHBattingOrder();
		m_Position = card.GetDefensePosition();
		m_NDHPositon = card.GetNDHDefensePosition();
		m_PitcherSlot = card.GetPitcherSlot();

		m_CurrentStatPoint = card.GetCurrentStatPoint();
		m_CurrentExp = card.GetCurrentExp();
		m_OldCurrentExp = card.GetCurrentExp();
		m_MaxExp = card.GetMaxExp();
		m_CurrentThrowCount = card.GetCurrentThrowCount();

		// Only the position value is copied, so the current-game position object stays this card's
		// own.
		m_CurrGamePosition.m_Position = card.m_CurrGamePosition.m_Position;
		m_Condition = card.m_Condition;
		m_ExCondition = card.m_ExCondition;

		m_DuplicateID = card.GetDuplicateID();

		m_LeagueStamina = card.m_LeagueStamina;
		m_ExStamina = card.m_ExStamina;

		m_RankupAttemptsCnt = card.GetRankupAttemptsCount();

		m_Lock = card.m_Lock;

		for (int i = 0; i < (int)PLAYERCARD_ADD_STAT.MAX; ++i)
		{
			m_AddStatus[i] = card.GetAddStatus((PLAYERCARD_ADD_STAT)i);
		}

		for (int i = 0; i < m_HiddenStat.Length; i++)
		{
			m_HiddenStat[i] = card.GetHiddenStat(i);
		}

		for (int i = 0; i < (int)PLAYERCARD_ADD_STAT.MAX; ++i)
		{
			m_TeamDeckAddStatus[i] = card.GetTeamDeckAddStatus((PLAYERCARD_ADD_STAT)i);
		}

		m_PositionStatAddValue = card.GetPositionStatAddValue();
		m_PitchStatAddValue = card.GetPitchStatAddValue();
	}

	/// <summary>
	/// The total, today and month records go through PlayerRecord.Copy into this card's own
	/// objects. The non-league daily record is assigned by reference instead, so it remains shared
	/// with the source.
	/// </summary>
	public void SetCopyRecord(PlayerCard card)
	{
		m_TotalRecord.Copy(card.m_TotalRecord);
		m_TodayRecord.Copy(card.m_TodayRecord);
		m_MonthRecord.Copy(card.m_MonthRecord);
		m_ExTodayRecord = card.m_ExTodayRecord;
	}

	/// <summary>
	/// Makes this card share all four record objects with the other card, so results added through
	/// either card appear in both.
	/// </summary>
	public void SetLinkRecord(PlayerCard card)
	{
		m_TotalRecord = card.m_TotalRecord;
		m_TodayRecord = card.m_TodayRecord;
		m_MonthRecord = card.m_MonthRecord;
		m_ExTodayRecord = card.m_ExTodayRecord;
	}
	#endregion

	#region // 기본 세터 겟터
	/// <summary>
	/// 카드 고유 번호를 설정한다.
	/// </summary>
	/// <param name="id">아이디</param>
	public void SetUniqueID(uint id) { m_UniqueID = id; }
	/// <summary>
	/// 카드 고유 번호를 리턴한다.
	/// </summary>
	public uint GetUniqueID() { return m_UniqueID; }

	/// <summary>
	/// 카드 ID를 설정한다.
	/// </summary>
	public void SetCardID(uint ID) { m_CardID = ID; }
	/// <summary>
	/// 카드 ID를 리턴한다.
	/// </summary>
	public uint GetCardID() { return m_CardID; }

	/// <summary>
	/// 선수 ID를 설정한다.
	/// </summary>
	public void SetPlayerID(uint ID) { m_PlayerID = ID; }
	/// <summary>
	/// 선수 ID를 리턴한다.
	/// </summary>
	public uint GetPlayerID() { return m_PlayerID; }

	/// <summary>
	/// 중복 선수 ID를 리턴한다.
	/// </summary>
	public uint GetDuplicateID() { return m_DuplicateID; }

	/// <summary>
	/// 선수 팀 ID를 설정한다.
	/// </summary>
	public void SetTeamID(byte ID) { m_TeamID = ID; }
	/// <summary>
	/// 선수 팀 ID를 리턴한다.
	/// </summary>
	public byte GetTeamID() { return m_TeamID; }

	public void SetCardType(int type) { m_CardType = type; }
	public int GetCardType() { return m_CardType; }

	public void SetBattingOrder(int num) { m_BattingOrder = num; }
	public int GetBattingOrder() { return m_BattingOrder; }

	public void SetNDHBattingOrder(int num) { m_NDHBattingOrder = num; }
	public int GetNDHBattingOrder() { return m_NDHBattingOrder; }

	public void SetPitcherSlot(BPLAYER_SUB_POSITION PitcherSlot) { m_PitcherSlot = PitcherSlot; }
	public BPLAYER_SUB_POSITION GetPitcherSlot() { return m_PitcherSlot; }

	public void SetDefensePosition(int position) { m_Position = position; }
	public int GetDefensePosition() { return m_Position; }

	public void SetNDHDefensePosition(int position) { m_NDHPositon = position; }
	public int GetNDHDefensePosition() { return m_NDHPositon; }

	public void SetCurrGameDefensePosition(int position)
	{
		m_CurrGamePosition.m_Position = position;
	}


	public int GetCurrGameDefensePosition() { return m_CurrGamePosition.m_Position; }

	public void SetCondition(int condition) { m_Condition.m_Currnt = condition; }
	public int GetCondition() { return m_Condition.m_Currnt; }
	public void SetBeforeCondition(int condition) { m_Condition.m_Before = condition; }
	public int GetBeforeCondition() { return m_Condition.m_Before; }

	public void SetExCondition(int condition) { m_ExCondition.m_Currnt = condition; }
	public int GetExCondition() { return m_ExCondition.m_Currnt; }

	public int GetGameCondition()
	{
		if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
		{
			return m_Condition.m_Currnt;
		}
		else
		{
			return m_ExCondition.m_Currnt;
		}
	}

	/// <summary>
	/// Sums every enhancement bonus; IsMasterCard compares this sum with the card's max enchant.
	/// Example: bonuses of 3, 2 and 5 in three slots give 10.
	/// </summary>
	public int GetCurrentEnchant()
	{
		int EnchantPoint = 0;

		for (int i = 0; i < (int)PLAYERCARD_ADD_STAT.MAX; ++i)
		{
			EnchantPoint += m_AddStatus[i];
		}

		return EnchantPoint;
	}


	public void AddStatPoint(int StatPoint) { m_CurrentStatPoint += StatPoint; }
	public void SetCurrentStatPoint(int StatPoint) { m_CurrentStatPoint = StatPoint; }
	public int GetCurrentStatPoint() { return m_CurrentStatPoint; }
	/// <summary>
	/// Saves the previous value in m_OldCurrentExp before adding, so a caller can compare values
	/// across one gain. Example: 40 plus 15 leaves old at 40 and current at 55. No limit against
	/// m_MaxExp is applied.
	/// </summary>
	public void AddExp(float exp)
	{
		m_OldCurrentExp = m_CurrentExp;
		m_CurrentExp += exp;
	}
	public void SetCurrentExp(float exp) 
	{
		m_CurrentExp = exp;
		m_OldCurrentExp = m_CurrentExp;
	}
	public float GetCurrentExp() { return m_CurrentExp; }
	public void SetMaxExp(float exp) { m_MaxExp = exp; }
	public float GetMaxExp() { return m_MaxExp; }
	/// <summary>
	/// Example: 30 current over 120 max gives 0.25. With a max of 0 the float division gives
	/// infinity or NaN instead of throwing.
	/// </summary>
	public float GetCurrentExpRate() { return m_CurrentExp / m_MaxExp; }


	/// <summary>
	/// Always adds to m_ExStamina, capped at its max. Example: current 90, max 100, add 20 gives
	/// 100.
	/// </summary>
	public void AddStamina(float value)
	{
		m_ExStamina.m_Current += value;
		if (m_ExStamina.m_Current > m_ExStamina.m_max)
		{
			m_ExStamina.m_Current = m_ExStamina.m_max;
		}
	}
	/// <summary>
	/// The loss is reduced by HiddenAddStamina read as per mille. Example: a value of 10 with
	/// HiddenAddStamina 200 removes 10 − 10 × 0.2 = 8. The result is floored at 0.
	/// </summary>
	public void DecStamina(float value)
	{
		m_ExStamina.m_Current -= value - (value * (HiddenAddStamina / 1000f));

		if (m_ExStamina.m_Current < 0.0f)
		{
			m_ExStamina.m_Current = 0.0f;
		}
	}
	public void SetStamina(float stamina) { m_ExStamina.m_Current = stamina; }
	public void SetFullStamina() { m_ExStamina.m_Current = m_ExStamina.m_max; }
	public float GetCurrentStamina() { return m_ExStamina.m_Current; }
	public void SetMaxStamina(float stamina) { m_ExStamina.m_max = stamina; }
	/// <summary>
	/// This read depends on the mode, unlike the current-stamina setters and getters beside it,
	/// which always use m_ExStamina.
	/// </summary>
	public float GetMaxStamina()
	{
		if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
		{
			return m_LeagueStamina.m_max;
		}
		else
		{
			return m_ExStamina.m_max;
		}
	}
	/// <summary>
	/// Returns current stamina as a fraction of max for the mode's stamina object. A max of 0
	/// yields infinity or NaN.
	/// </summary>
	public float GetCurrentStaminaRate()
	{
		if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
		{
			return m_LeagueStamina.m_Current / m_LeagueStamina.m_max;
		}
		else
		{
			return m_ExStamina.m_Current / m_ExStamina.m_max;
		}
	}
	public float GetLeagueStaminaRate() { return m_LeagueStamina.m_Current / m_LeagueStamina.m_max; }


	/// <summary>
	/// League counterpart of AddStamina, capped at the league max.
	/// </summary>
	public void AddLeagueStamina(float value)
	{
		m_LeagueStamina.m_Current += value;
		if (m_LeagueStamina.m_Current > m_LeagueStamina.m_max)
		{
			m_LeagueStamina.m_Current = m_LeagueStamina.m_max;
		}
	}
	/// <summary>
	/// Applies the same per-mille reduction and zero floor as DecStamina, but to league stamina.
	/// </summary>
	public void DecLeagueStamina(float value) {
		m_LeagueStamina.m_Current -= value - (value * (HiddenAddStamina / 1000f));

        if (m_LeagueStamina.m_Current < 0.0f)
		{
			m_LeagueStamina.m_Current = 0.0f;
		}
	}
	public void SetLeagueStamina(float stamina) { m_LeagueStamina.m_Current = stamina; }
	public void SetLeagueFullStamina() { m_LeagueStamina.m_Current = m_LeagueStamina.m_max; }
	public float GetCurrentLeagueStamina() { return m_LeagueStamina.m_Current; }
	public void SetLeagueBeforeStamina(float stamina) { m_LeagueStamina.m_Before = stamina; }
	public float GetCurrentLeagueBeforeStamina() { return m_LeagueStamina.m_Before; }
	public void SetMaxLeagueStamina(float stamina) { m_LeagueStamina.m_max = stamina; }


	public void AddCurrentThrowCount() { m_CurrentThrowCount += 1; }
	public void SetCurrentThrowCount(int count) { m_CurrentThrowCount = count; }
	public int GetCurrentThrowCount() { return m_CurrentThrowCount; }

	/// <summary>
	/// Adds to the enhancement bonus only. GetAddStatus(type) returns this array's value without
	/// team deck or hidden bonuses.
	/// </summary>
	public void AddStatus(PLAYERCARD_ADD_STAT type, int value) { m_AddStatus[(int)type] += value; }
	public int GetAddStatus(PLAYERCARD_ADD_STAT type) { return m_AddStatus[(int)type]; }


	/// <summary>
	/// Returns five enhancement values in a fixed order. Pitchers get control, pitch speed,
	/// recovery, spirits, stamina; batters get left contact, right contact, power, throw, speed.
	/// SetAddStatus(bool, int[]) reads back the same order, so the pair round-trips.
	/// </summary>
	public int[] GetAddStatus(bool pitcher = true)
	{
		List<int> Add = new List<int>();

		if (pitcher == true)
		{
			Add.Add(m_AddStatus[(int)PLAYERCARD_ADD_STAT.P_CONTROL]);
			Add.Add(m_AddStatus[(int)PLAYERCARD_ADD_STAT.P_SPEED]);
			Add.Add(m_AddStatus[(int)PLAYERCARD_ADD_STAT.C_RECOVERY]);
			Add.Add(m_AddStatus[(int)PLAYERCARD_ADD_STAT.C_SPIRITS]);
			Add.Add(m_AddStatus[(int)PLAYERCARD_ADD_STAT.C_STAMINA]);
		}
		else
		{
			Add.Add(m_AddStatus[(int)PLAYERCARD_ADD_STAT.B_LCONTACT]);
			Add.Add(m_AddStatus[(int)PLAYERCARD_ADD_STAT.B_RCONTACT]);
			Add.Add(m_AddStatus[(int)PLAYERCARD_ADD_STAT.B_POWER]);
			Add.Add(m_AddStatus[(int)PLAYERCARD_ADD_STAT.C_THROW]);
			Add.Add(m_AddStatus[(int)PLAYERCARD_ADD_STAT.C_SPEED]);
		}


		return Add.ToArray();
	}

	/// <summary>
	/// Status must hold at least five entries, in the order GetAddStatus(bool) produces. Slots that
	/// belong to the other role are left unchanged.
	/// </summary>
	public void SetAddStatus(bool pitcher, int[] Status)
	{
		if (pitcher == true)
		{
			m_AddStatus[(int)PLAYERCARD_ADD_STAT.P_CONTROL] = Status[0];
			m_AddStatus[(int)PLAYERCARD_ADD_STAT.P_SPEED] = Status[1];
			m_AddStatus[(int)PLAYERCARD_ADD_STAT.C_RECOVERY] = Status[2];
			m_AddStatus[(int)PLAYERCARD_ADD_STAT.C_SPIRITS] = Status[3];
			m_AddStatus[(int)PLAYERCARD_ADD_STAT.C_STAMINA] = Status[4];
		}
		else
		{
			m_AddStatus[(int)PLAYERCARD_ADD_STAT.B_LCONTACT] = Status[0];
			m_AddStatus[(int)PLAYERCARD_ADD_STAT.B_RCONTACT] = Status[1];
			m_AddStatus[(int)PLAYERCARD_ADD_STAT.B_POWER] = Status[2];
			m_AddStatus[(int)PLAYERCARD_ADD_STAT.C_THROW] = Status[3];
			m_AddStatus[(int)PLAYERCARD_ADD_STAT.C_SPEED] = Status[4];
		}
	}

	/// <summary>
	/// The slot number must fall within the three hidden-stat slots.
	/// </summary>
	public int GetHiddenStat(int nInputSlotNumber) { return m_HiddenStat[nInputSlotNumber]; }

	public List<int> GetHiddenStat()
	{
		List<int> list = new List<int>();
		for (int i = 0; i < m_HiddenStat.Length; i++)
		{
			list.Add(m_HiddenStat[i]);
		}
		return list;
	}


	/// <summary>
	/// Returns the live array, so writes by the caller change this card's slots directly.
	/// GetHiddenStat() instead builds a new list.
	/// </summary>
	public int[] GetHiddenStatArray() { return m_HiddenStat; }

	/// <summary>
	/// 장착된 히든스텟의 인덱스 리스트를 리턴
	/// </summary>
	public List<int> GetEquipHiddenStat()  // 장착 된것만, 
	{
		// Keeps only values above HIDDENSTAT_SLOT_OPEN; slots holding the open or close marker are
		// skipped.
		List<int> ret = new List<int>();
		for (int i = 0; i < m_HiddenStat.Length; i++)
		{
			if (m_HiddenStat[i] > (int)STATIC_HIDDENSTAT_TYPE_EXPORT.HIDDENSTAT_SLOT_OPEN)
			{
				ret.Add(m_HiddenStat[i]);
			}
		}
		return ret;
	}

	/// <summary>
	/// 오픈된 슬롯의 히든스탯 인덱스 정보를 리턴
	/// </summary>
	public List<int> GetOpenHiddenStat()
	{
		// Keeps every slot whose value is above HIDDENSTAT_SLOT_CLOSE, in slot order.
		List<int> ret = new List<int>();
		for (int i = 0; i < m_HiddenStat.Length; i++)
		{
			if (m_HiddenStat[i] > (int)STATIC_HIDDENSTAT_TYPE_EXPORT.HIDDENSTAT_SLOT_CLOSE)
			{
				ret.Add(m_HiddenStat[i]);
			}
		}
		return ret;
	}

	/// <summary>
	/// Counts slots with the same test as GetOpenHiddenStat. IsMasterCard requires a count of 3 for
	/// BLACKEDITION cards.
	/// </summary>
	public int GetOpenHiddenStatCount()
	{
		int nOpenHiddenStatCount = 0;
		for (int i = 0; i < m_HiddenStat.Length; i++)
		{
			if(m_HiddenStat[i] > (int)STATIC_HIDDENSTAT_TYPE_EXPORT.HIDDENSTAT_SLOT_CLOSE)
			{
				nOpenHiddenStatCount++;
			}
		}
		return nOpenHiddenStatCount;
	}

	/// <summary>
	/// 히든스텟을 설정합니다. (index, stat number)
	/// </summary>
	/// <param name="nInputIndex">설정할 히든스텟의 인덱스 슬롯을 지정합니다.</param>
	/// <param name="nHiddenStatID">설정할 히든스텟 아이디</param>
	public bool SettingHinddenStat(int nInputIndex, int nHiddenStatID)
	{
		// Rejects ID 0. IDs above HIDDENSTAT_SLOT_OPEN require that the slot is not
		// HIDDENSTAT_SLOT_CLOSE. Values at or below HIDDENSTAT_SLOT_OPEN skip that check, so a
		// slot marker can be written directly. nInputIndex is not range-checked.
		if (nHiddenStatID == 0)
		{
			Debug.LogError("ERROR CAN'T LOCK HIDDENSTAT : " + nInputIndex);
			return false;
		}
		if (nHiddenStatID > (int)STATIC_HIDDENSTAT_TYPE_EXPORT.HIDDENSTAT_SLOT_OPEN)
		{
			if (m_HiddenStat[nInputIndex] == (int)STATIC_HIDDENSTAT_TYPE_EXPORT.HIDDENSTAT_SLOT_CLOSE)
			{
				Debug.LogError("ERROR : NO OPEN THIS SLOT : " + nInputIndex);
				return false;
			}
		}

		m_HiddenStat[nInputIndex] = nHiddenStatID;
		return true;
	}

	/// <summary>
	/// Slot 0 must not be closed. The ID goes into the first slot whose value equals
	/// HIDDENSTAT_SLOT_OPEN; if there is none, it is logged and dropped. Slots that already hold a
	/// stat are not overwritten.
	/// </summary>
	public void PushHinddenStat(byte nHiddenStatID)
	{
		if (m_HiddenStat[0] == (int)STATIC_HIDDENSTAT_TYPE_EXPORT.HIDDENSTAT_SLOT_CLOSE)
		{
			Debug.LogError("ERROR : NO OPEN THIS SLOT 0");
			return;
		}

		for (int i = 0; i < m_HiddenStat.Length; ++i)
		{
			if (m_HiddenStat[i] == (int)STATIC_HIDDENSTAT_TYPE_EXPORT.HIDDENSTAT_SLOT_OPEN)
			{
				m_HiddenStat[i] = nHiddenStatID;
				Debug.LogError("PushHinddenStat   Index : " + i + "  STAT NUMBER : " + nHiddenStatID);
				return;
			}
		}

		Debug.LogError("CAN'T PushHinddenStat : " + nHiddenStatID);
		
	}

	/// <summary>
	/// A direct write with no open-slot or zero check, unlike SettingHinddenStat.
	/// </summary>
	public void SetHiddenStat(int nInputIndex, int nInputHiddenStatID)
	{
		m_HiddenStat[nInputIndex] = nInputHiddenStatID;
	}

	/// <summary>
	/// A longer array is refused with a log. The copy loop runs over all three slots, so the array
	/// must hold exactly as many entries as there are slots.
	/// </summary>
	public void SetHiddenStat(int[] nInputHiddenStatIDArray)
	{
		if(nInputHiddenStatIDArray.Length > m_HiddenStat.Length)
		{
			Debug.LogError("SetHiddenStat error : " + nInputHiddenStatIDArray.Length);
			return;
		}
		for (int i = 0; i < m_HiddenStat.Length; ++i)
		{
			m_HiddenStat[i] = nInputHiddenStatIDArray[i];
		}
	}

	/// <summary>
	/// 전체 평균 오버롤 수치를 리턴(추가능력치 포함)
	/// </summary>
	/// <param name="bBatter">타자 카드인가?</param>
	/// <returns>전체 평균 오버롤 수치 리턴</returns>
	public int GetOveroll(bool bBatter)
	{
		// Adds five enhancement slots, picked by fixed index for the role, to the base overall
		// from the card table, then divides by 5 with integer division. Example: a base of 400
		// plus a slot sum of 12 gives 412 / 5 = 82. Team deck and hidden bonuses are not included.
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		info.initialize( GetCardID() );
		
		int nAddOveroll = 0;
		// 추가 오버롤 합을 구한다.
		if (bBatter == true)
		{
			nAddOveroll += m_AddStatus[5];
			nAddOveroll += m_AddStatus[6];
			nAddOveroll += m_AddStatus[7];
			nAddOveroll += m_AddStatus[2];
			nAddOveroll += m_AddStatus[3];
		}
		else
		{
			nAddOveroll += m_AddStatus[8];
			nAddOveroll += m_AddStatus[9];
			nAddOveroll += m_AddStatus[1];
			nAddOveroll += m_AddStatus[4];
			nAddOveroll += m_AddStatus[0];
		}
		
		return (info.GetOveroll(bBatter) + nAddOveroll) / 5;
	}

	/// <summary>
	/// 타자의 능력치에 카드 오버롤 수치를 추가하여 수치를 리턴한다.
	/// </summary>
	/// <param name="addstat">리턴 받을 능력치 종류</param>
	/// <param name="commonstat">기본 수치 능력치</param>
	/// <returns>해당 능력치 수치 리턴</returns>
	public int GetTotalBatterStatus(PLAYERCARD_ADD_STAT addstat, BPLAYER_STATBATTER commonstat)
	{
		// Adds the enhancement bonus to the card's base batter stat; team deck and hidden bonuses
		// are not included. The two enum arguments are independent, so the caller must pass kinds
		// that match each other.
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		info.initialize( GetCardID() );
		return GetAddStatus(addstat) + info.GetBatterStatus( commonstat );
	}

	/// <summary>
	/// 타자 제외한 능력치에 카드 오버롤 수치를 추가하여 수치를 리턴한다.
	/// </summary>
	/// <param name="addstat">리턴받을 능력치 종류</param>
	/// <param name="commonstat">기본 수치 능력치</param>
	/// <returns>해당 능력치 수치를 리턴한다.</returns>
	public int GetTotalCommonStatus(PLAYERCARD_ADD_STAT addstat, BPLAYER_STATCOMMON commonstat)
	{
		// Same sum for the shared stats: the enhancement bonus of addstat plus the base value of
		// commonstat.
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		info.initialize( GetCardID() );
		
		return GetAddStatus(addstat) + info.GetCommonStatus( commonstat );
	}

	/// <summary>
	/// 투수의 제구력 능력치에 카드 오버롤 수치를 추가하여 수치를 리턴한다.
	/// </summary>
	/// <param name="addstat">리턴받을 능력치 종류</param>
	/// <returns>해당 수치 리턴</returns>
	public int GetTotalPitcherControl(PLAYERCARD_ADD_STAT addstat)
	{
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		info.initialize( GetCardID() );
		return GetAddStatus(addstat) + (int)info.GetPitcherControl();
	}

	/// <summary>
	/// 투수의 구속 능력치에 카드 오버롤 수치를 추가하여 수치를 리턴한다.
	/// </summary>
	public int GetTotalPitcherSpeed(PLAYERCARD_ADD_STAT addstat)
	{
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		info.initialize( GetCardID() );
		return GetAddStatus(addstat) + (int)info.GetPitcherSpeed();
	}

	/// <summary>
	/// 해당 능력치 적용via 강화
	/// </summary>
	/// <param name="type">강화받을 능력치 종류</param>
	/// <param name="value">강화 수치</param>
	public void SetAddStatus(PLAYERCARD_ADD_STAT type, int value) { m_AddStatus[(int)type] = value; }

	/// <summary>
	/// Zeroes only the enhancement bonuses; team deck and hidden bonuses stay.
	/// </summary>
	public void SetClearStatus()
	{
		for (int i = 0; i < m_AddStatus.Length; i++)
		{
			m_AddStatus[i] = 0;
		}
	}

	/// <summary>
	/// Clears the per-stat team deck bonuses and both flat add values. Call it before
	/// SettingTeamDeck when switching decks, because SettingTeamDeck only ever sets the flat values
	/// to 10 and never back to 0.
	/// </summary>
	public void ReSetTeamDeckAddStatus() {
        for (int i = 0; i < (int)PLAYERCARD_ADD_STAT.MAX; ++i)
        {
            m_TeamDeckAddStatus[i] = 0;
        }
        
        m_PositionStatAddValue = 0;
        m_PitchStatAddValue = 0;
    }

	public void SetTeamDeckAddStatus(PLAYERCARD_ADD_STAT type, int value) { m_TeamDeckAddStatus[(int)type] = value; }
	public int GetTeamDeckAddStatus(PLAYERCARD_ADD_STAT type) { return m_TeamDeckAddStatus[(int)type]; }

	/// <summary>
	/// 해당 팀 덱 번호로 팀 시너지 수치 추가.(팀번호로 테이블 조회 후 팀덱 수치 추출)
	/// </summary>
	/// <param name="teamDeckUID">팀 덱 UID</param>
	public void SettingTeamDeck(int teamDeckUID)
	{
		// UniqueID로 기본 팀덱 효과를 가져옴
		BTeamDeckTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
		// An unknown UID logs and returns, leaving earlier team deck values in place.
		BTeamDeckData data = tbl.GetTeamDeckData(teamDeckUID);
		if (data == null )
		{
			Debug.LogError("SettingTeamDeck ERROR : " + teamDeckUID);
			return;
		}

		// Both branches write the same ten Effect entries to the same stats. Only the flag checked
		// afterwards differs: pitchers get a pitch add value of 10, other cards a position add
		// value of 10.
		if ( IsPitcher() == true )
		{
			SetTeamDeckAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL, data.Effect[0]);
			SetTeamDeckAddStatus(PLAYERCARD_ADD_STAT.P_SPEED, data.Effect[1]);
			SetTeamDeckAddStatus(PLAYERCARD_ADD_STAT.C_STAMINA, data.Effect[2]);
			SetTeamDeckAddStatus(PLAYERCARD_ADD_STAT.C_RECOVERY, data.Effect[3]);
			SetTeamDeckAddStatus(PLAYERCARD_ADD_STAT.C_SPIRITS, data.Effect[4]);
			SetTeamDeckAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT, data.Effect[5]);
			SetTeamDeckAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT, data.Effect[6]);
			SetTeamDeckAddStatus(PLAYERCARD_ADD_STAT.B_POWER, data.Effect[7]);
			SetTeamDeckAddStatus(PLAYERCARD_ADD_STAT.C_SPEED, data.Effect[8]);
			SetTeamDeckAddStatus(PLAYERCARD_ADD_STAT.C_THROW, data.Effect[9]);

			if (data.Effect[(int)BASE_TEAM_DECK_EFFECT_INDEX.PITCH_TYPE_STATUS_ADD_VALUE] == 1)
			{
				SetTeamDeckPitchStatAddValue(10);
			}
		}
		else
		{
			SetTeamDeckAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL, data.Effect[0]);
			SetTeamDeckAddStatus(PLAYERCARD_ADD_STAT.P_SPEED, data.Effect[1]);
			SetTeamDeckAddStatus(PLAYERCARD_ADD_STAT.C_STAMINA, data.Effect[2]);
			SetTeamDeckAddStatus(PLAYERCARD_ADD_STAT.C_RECOVERY, data.Effect[3]);
			SetTeamDeckAddStatus(PLAYERCARD_ADD_STAT.C_SPIRITS, data.Effect[4]);
			SetTeamDeckAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT, data.Effect[5]);
			SetTeamDeckAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT, data.Effect[6]);
			SetTeamDeckAddStatus(PLAYERCARD_ADD_STAT.B_POWER, data.Effect[7]);
			SetTeamDeckAddStatus(PLAYERCARD_ADD_STAT.C_SPEED, data.Effect[8]);
			SetTeamDeckAddStatus(PLAYERCARD_ADD_STAT.C_THROW, data.Effect[9]);

			if (data.Effect[(int)BASE_TEAM_DECK_EFFECT_INDEX.POSITION_STATUS_ADD_VALUE] == 1)
			{
				SetTeamDeckPositionStatAddValue(10);
			}
		}
	}


	/// <summary>
	/// 해당 능력치 수치를 리턴한다. (능력치, 강화, 팀 덱 수치를 합산한다)
	/// </summary>
	/// <param name="type">리턴 받을 능력치</param>
	/// <returns>해당 능력치 수치를 리턴한다</returns>
	public int GetTotalAddStatus(PLAYERCARD_ADD_STAT type) { return m_AddStatus[(int)type] + m_TeamDeckAddStatus[(int)type] + HiddenAddStatus[(int)type]; }

	/// <summary>
	/// 수비 수치 합산
	/// </summary>
	public int GetTotalDefense()
	{
		// Adds HiddenDefense to the card's base defense from the table. Enhancement and team deck
		// bonuses are not part of this total.
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		info.initialize( GetCardID() );

        return HiddenDefense + info.GetCommonStatus(BPLAYER_STATCOMMON.eBPS_DEFENSE);
    }

	/// <summary>
	/// 강화 시도 횟수, 강화 시도 횟수를 특수 보상 리스트에서만 가져오므로 강화에 연관된 특수 지급 보상이 없을 경우 0을 반환함.
	/// </summary>
	public void SetRankupAttemptsCount(int nAttemptsCount) { m_RankupAttemptsCnt = nAttemptsCount; }
	public int GetRankupAttemptsCount() { return m_RankupAttemptsCnt; }

	public byte GetPlayerCardLock() { return m_Lock; }
	public void SetPlayerCardLock(byte Lock) { m_Lock = Lock; }
	#endregion
	#region 기록
	/// <summary>
	/// Returns the size of the active mode's uint recent-result list; any other mode returns 0.
	/// </summary>
	public int GetLastHitterRecordCount()
	{
		int nRet = 0;
		if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
		{
			nRet = m_LastHitterRecord.Count;
		}
		else if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE)
		{
			nRet = m_LastHitterRecordBattle.Count;
		}
		else if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
		{
			nRet = m_LastHitterRecordMatch.Count;
		}
		return nRet;
	}

	/// <summary>
	/// Appends to the active mode's list directly, without the six-entry cap that AddRecord and
	/// AddRecordEX keep. Other modes ignore the call.
	/// </summary>
	public void SetLastHitterRecord(uint _input)
	{
		if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
		{
			m_LastHitterRecord.Add(_input);
		}
		else if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE)
		{
			m_LastHitterRecordBattle.Add(_input);
		}
		else if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
		{
			m_LastHitterRecordMatch.Add(_input);
		}
	}
	/// <summary>
	/// League path. Hits and walks go into the capped recent list and into m_LastHitterRecordEx,
	/// strikeouts only into m_LastHitterRecordEx, and other types are ignored. The tag is today's
	/// BATS minus one: if BATS was already raised to 3 for this plate appearance, the entry is
	/// tagged 2. So BATS must be updated before the result for the tag to name this plate
	/// appearance.
	/// </summary>
	private void SetHitterRecord(PLAYERCARD_RECORD type)
	{
		switch (type)
		{
			case PLAYERCARD_RECORD.HIT1:
			case PLAYERCARD_RECORD.HIT2:
			case PLAYERCARD_RECORD.HIT3:
			case PLAYERCARD_RECORD.HOMERUN:
			case PLAYERCARD_RECORD.BALLS:
				AddRecord(type);
				m_LastHitterRecordEx.Add( new LastHItterRecord(GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1, (int)type ));
				break;
			case PLAYERCARD_RECORD.STRIKEOUTS:
				m_LastHitterRecordEx.Add(new LastHItterRecord(GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1, (int)type));
				break;
		}
	}

	/// <summary>
	/// Non-league path. Only hits and walks are recorded; strikeouts get no tagged entry here.
	/// </summary>
	private void SetHitterRecordEX(PLAYERCARD_RECORD type)
	{
		switch (type)
		{
			case PLAYERCARD_RECORD.HIT1:
			case PLAYERCARD_RECORD.HIT2:
			case PLAYERCARD_RECORD.HIT3:
			case PLAYERCARD_RECORD.HOMERUN:
			case PLAYERCARD_RECORD.BALLS:
				AddRecordEX(type);
				break;
		}
	}

	/// <summary>
	/// Drops the oldest entry when more than five are held, then appends, so the list tops out at
	/// six: 6 entries → remove → 5 → add → 6.
	/// </summary>
	private void AddRecord(PLAYERCARD_RECORD type)
	{
		uint _input = (uint)type;
		if( m_LastHitterRecord.Count > 5 )
		{
			m_LastHitterRecord.RemoveAt(0);
		}
		m_LastHitterRecord.Add(_input);
    }

	/// <summary>
	/// Returns the newest entry, or PLAYERCARD_RECORD.MAX when the list is empty. With one entry,
	/// index 0 is that newest entry.
	/// </summary>
	public PLAYERCARD_RECORD GetLastHitterRecord()
	{
		int nCount = m_LastHitterRecord.Count;
		if (nCount > 1)
		{
			return (PLAYERCARD_RECORD)m_LastHitterRecord[nCount - 1];
		}
		else if (nCount == 0)
		{
			return PLAYERCARD_RECORD.MAX;
		}

		return (PLAYERCARD_RECORD)m_LastHitterRecord[0];
	}
	/// <summary>
	/// Returns the result of the first entry in the active mode's tagged list whose bat index
	/// matches. No match, or any other mode, returns MAX.
	/// </summary>
	public PLAYERCARD_RECORD GetLastHitterRecordEx( int bat )
	{
		if ( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
		{
			for (int i = 0; i < m_LastHitterRecordEx.Count; i++)
			{
				if ( m_LastHitterRecordEx[i].bat == bat)
				{
					return (PLAYERCARD_RECORD)m_LastHitterRecordEx[i].record;
				}
			}
		}
		else if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE)
		{
			for (int i = 0; i < m_LastHitterRecordBattleEx.Count; i++)
			{
				if (m_LastHitterRecordBattleEx[i].bat == bat)
				{
					return (PLAYERCARD_RECORD)m_LastHitterRecordBattleEx[i].record;
				}
			}
		}
		else if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
		{
			for (int i = 0; i < m_LastHitterRecordMatchEx.Count; i++)
			{
				if (m_LastHitterRecordMatchEx[i].bat == bat)
				{
					return (PLAYERCARD_RECORD)m_LastHitterRecordMatchEx[i].record;
				}
			}
		}

		return PLAYERCARD_RECORD.MAX;
	}

	/// <summary>
	/// Builds codes for the newest four league results. An empty list is first rebuilt from today's
	/// counts, with one entry per type whose count is positive, in hit1, hit2, hit3, homerun, walk
	/// order; several results of one type collapse to one entry. The stored list itself is trimmed
	/// to four, which also changes what GetLastHitterRecord sees.
	/// </summary>
	public List<uint> GetLastHitterRecordString()
	{
		List<uint> _output = new List<uint>();

		if (m_LastHitterRecord.Count == 0)
		{
			if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.HIT1] > 0)
			{
				AddRecord(PLAYERCARD_RECORD.HIT1);
			}
			if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.HIT2] > 0)
			{
				AddRecord(PLAYERCARD_RECORD.HIT2);
			}
			if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.HIT3] > 0)
			{
				AddRecord(PLAYERCARD_RECORD.HIT3);
			}
			if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.HOMERUN] > 0)
			{
				AddRecord(PLAYERCARD_RECORD.HOMERUN);
			}
            if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.BALLS] > 0)
            {
                AddRecord(PLAYERCARD_RECORD.BALLS);
            }
        }

		if (m_LastHitterRecord.Count > 4)
		{
			// size is fixed before the loop because RemoveAt shrinks Count. Example: 6 entries
			// remove 2 from the front.
			for (int i = 0, size = m_LastHitterRecord.Count - 4; i < size; ++i)
			{
				m_LastHitterRecord.RemoveAt(0);
			}
		}

		for (int i = 0; i < m_LastHitterRecord.Count; ++i)
		{
			_output.Add(EncordingRecordIndex(m_LastHitterRecord[i]));
		}

		return _output;
	}

	/// <summary>
	/// A capped append for battle or matchday, plus a tagged entry with bat index BATS minus one.
	/// In any other mode nothing is stored.
	/// </summary>
	private void AddRecordEX(PLAYERCARD_RECORD type)
	{
		uint _input = (uint)type;
		if ( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE )
		{
			if( m_LastHitterRecordBattle.Count > 5)
			{
				m_LastHitterRecordBattle.RemoveAt(0);
			}
			m_LastHitterRecordBattle.Add(_input);
			m_LastHitterRecordBattleEx.Add(new LastHItterRecord(GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1, (int)type));
		}
		else if ( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY )
        {
			if( m_LastHitterRecordMatch.Count > 5)
			{
				m_LastHitterRecordMatch.RemoveAt(0);
			}
			m_LastHitterRecordMatch.Add(_input);
			m_LastHitterRecordMatchEx.Add(new LastHItterRecord( GetTodayRecordValue( PLAYERCARD_RECORD.BATS ) - 1, (int)type ));
        }
	}

	/// <summary>
	/// Battle and matchday counterpart of GetLastHitterRecord; any other mode returns MAX.
	/// </summary>
	public PLAYERCARD_RECORD GetLastHitterRecordEX()
	{
		if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE )
		{
			int nCount = m_LastHitterRecordBattle.Count;
			if( nCount > 1)
			{
				return (PLAYERCARD_RECORD)m_LastHitterRecordBattle[nCount - 1];
			}
			else if (nCount == 0)
			{
				return PLAYERCARD_RECORD.MAX;
			}

			return (PLAYERCARD_RECORD)m_LastHitterRecordBattle[0];
		}
		else if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY )
        {
			int nCount = m_LastHitterRecordMatch.Count;
			if( nCount > 1)
			{
				return (PLAYERCARD_RECORD)m_LastHitterRecordMatch[nCount - 1];
			}
			else if (nCount == 0)
			{
				return PLAYERCARD_RECORD.MAX;
			}

			return (PLAYERCARD_RECORD)m_LastHitterRecordMatch[0];
        }

		return PLAYERCARD_RECORD.MAX;
	}

	/// <summary>
	/// Per-mode counterpart of GetLastHitterRecordString, rebuilding from m_ExTodayRecord.
	/// Rebuilding through AddRecordEX also appends a tagged entry to the Ex list for each rebuilt
	/// result. Any other mode returns an empty list.
	/// </summary>
	public List<uint> GetLastHitterRecordStringEX()
	{
		List<uint> _output = new List<uint>();
		if ( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE )
		{
			if ( m_LastHitterRecordBattle.Count == 0 )
			{
				if ( m_ExTodayRecord.m_Record[(int)PLAYERCARD_RECORD.HIT1] > 0 )
				{
					AddRecordEX(PLAYERCARD_RECORD.HIT1);
				}
				if (m_ExTodayRecord.m_Record[(int)PLAYERCARD_RECORD.HIT2] > 0)
				{
					AddRecordEX(PLAYERCARD_RECORD.HIT2);
				}
				if (m_ExTodayRecord.m_Record[(int)PLAYERCARD_RECORD.HIT3] > 0)
				{
					AddRecordEX(PLAYERCARD_RECORD.HIT3);
				}
				if (m_ExTodayRecord.m_Record[(int)PLAYERCARD_RECORD.HOMERUN] > 0)
				{
					AddRecordEX(PLAYERCARD_RECORD.HOMERUN);
				}
                if (m_ExTodayRecord.m_Record[(int)PLAYERCARD_RECORD.BALLS] > 0)
                {
                    AddRecordEX(PLAYERCARD_RECORD.BALLS);
                }
            }

			if (m_LastHitterRecordBattle.Count > 4)
			{
				for (int i = 0, size = m_LastHitterRecordBattle.Count - 4; i < size; ++i)
				{
					m_LastHitterRecordBattle.RemoveAt(0);
				}
			}

			for (int i = 0; i < m_LastHitterRecordBattle.Count; ++i)
			{
				_output.Add(EncordingRecordIndex(m_LastHitterRecordBattle[i]));
			}
		}
		else if ( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY )
        {
			if ( m_LastHitterRecordMatch.Count == 0 )
			{
				if ( m_ExTodayRecord.m_Record[(int)PLAYERCARD_RECORD.HIT1] > 0 )
				{
					AddRecordEX(PLAYERCARD_RECORD.HIT1);
				}
				if (m_ExTodayRecord.m_Record[(int)PLAYERCARD_RECORD.HIT2] > 0)
				{
					AddRecordEX(PLAYERCARD_RECORD.HIT2);
				}
				if (m_ExTodayRecord.m_Record[(int)PLAYERCARD_RECORD.HIT3] > 0)
				{
					AddRecordEX(PLAYERCARD_RECORD.HIT3);
				}
				if (m_ExTodayRecord.m_Record[(int)PLAYERCARD_RECORD.HOMERUN] > 0)
				{
					AddRecordEX(PLAYERCARD_RECORD.HOMERUN);
				}
                if (m_ExTodayRecord.m_Record[(int)PLAYERCARD_RECORD.BALLS] > 0)
                {
                    AddRecordEX(PLAYERCARD_RECORD.BALLS);
                }
            }

			if (m_LastHitterRecordMatch.Count > 4)
			{
				for (int i = 0, size = m_LastHitterRecordMatch.Count - 4; i < size; ++i)
				{
					m_LastHitterRecordMatch.RemoveAt(0);
				}
			}

			for (int i = 0; i < m_LastHitterRecordMatch.Count; ++i)
			{
				_output.Add(EncordingRecordIndex(m_LastHitterRecordMatch[i]));
			}
        }
		return _output;
	}

	/// <summary>
	/// Maps the five result types to the fixed numeric codes that the inline comments name; any
	/// other type gives 0.
	/// </summary>
	public uint EncordingRecordIndex(uint _input)
	{
		uint _output = 0;

		PLAYERCARD_RECORD _type = (PLAYERCARD_RECORD)_input;
		switch (_type)
		{
			case PLAYERCARD_RECORD.HIT1:
				_output = 1170013;	// 1루타
				break;
			case PLAYERCARD_RECORD.HIT2:
				_output = 220076;	// 2루타
				break;
			case PLAYERCARD_RECORD.HIT3:
				_output = 220078;	// 3루타
				break;
			case PLAYERCARD_RECORD.HOMERUN:
				_output = 220788;	// 홈런
				break;
            case PLAYERCARD_RECORD.BALLS:
                _output = 1181326; // 볼넷
                break;
        }

		return _output;
	}

	/// <summary>
	/// Outside league play, the value goes only into the non-league daily record and that mode's
	/// recent lists. In league play it goes into m_TodayRecord and the league recent lists, and for
	/// owned cards each hit re-runs the cycling-hit check.
	/// </summary>
	public void AddTodayRecord(PLAYERCARD_RECORD type, int value)
	{
		if (GlobalData.g_eGameMode != (int)GAMEMODE.GAMEMODE_LEAGUE)
		{
			m_ExTodayRecord.m_Record[(int)type] += value;
			SetHitterRecordEX(type);
			return;
		}

		m_TodayRecord.m_Record[(int)type] += value;

		SetHitterRecord(type);

		if (m_UniqueID > 0)
		{
			switch (type)
			{
				case PLAYERCARD_RECORD.HIT1:
				case PLAYERCARD_RECORD.HIT2:
				case PLAYERCARD_RECORD.HIT3:
				case PLAYERCARD_RECORD.HOMERUN:
					CheckCyclightHit();
					break;
				case PLAYERCARD_RECORD.CG:
				case PLAYERCARD_RECORD.SHO:
				case PLAYERCARD_RECORD.QS:
					if ( GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_bHandPlay == true)
					{
					}
					break;
			}
		}
	}

	public int GetTotalRecordValue(PLAYERCARD_RECORD type)
	{
		return m_TotalRecord.m_Record[(int)type];
	}

	/// <summary>
	/// Non-league modes read the Ex daily record. This is also the BATS count that AddRecordEX uses
	/// for its bat index.
	/// </summary>
	public int GetTodayRecordValue(PLAYERCARD_RECORD type)
	{
		if (GlobalData.g_eGameMode != (int)GAMEMODE.GAMEMODE_LEAGUE)
		{
			return m_ExTodayRecord.m_Record[(int)type];
		}

		return m_TodayRecord.m_Record[(int)type];
	}

	public int GetMonthRecordValue(PLAYERCARD_RECORD type)
	{
		return m_MonthRecord.m_Record[(int)type];
	}

	public void SetTotalRecordValue(PLAYERCARD_RECORD type, int value)
	{
		m_TotalRecord.m_Record[(int)type] = value;
	}

	/// <summary>
	/// Overwrites the value instead of adding to it and touches no recent-result list. The
	/// cycling-hit check runs only in league play, for owned cards, and when bUpdateMission is
	/// true.
	/// </summary>
	public void SetTodayRecordValue(PLAYERCARD_RECORD type, int value, bool bUpdateMission = false )
	{
		if (GlobalData.g_eGameMode != (int)GAMEMODE.GAMEMODE_LEAGUE)
		{
			m_ExTodayRecord.m_Record[(int)type] = value;
			return;
		}

		m_TodayRecord.m_Record[(int)type] = value;

		if ( m_UniqueID > 0 && bUpdateMission == true)
		{
			switch (type)
			{
				case PLAYERCARD_RECORD.HIT1:
				case PLAYERCARD_RECORD.HIT2:
				case PLAYERCARD_RECORD.HIT3:
				case PLAYERCARD_RECORD.HOMERUN:
					CheckCyclightHit();
					break;
				case PLAYERCARD_RECORD.CG:
				case PLAYERCARD_RECORD.SHO:
				case PLAYERCARD_RECORD.QS:
					if (GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_bHandPlay == true)
					{
					}
					break;
			}
		}
	}

	public void SetMonthRecordValue(PLAYERCARD_RECORD type, int value)
	{
		m_MonthRecord.m_Record[(int)type] = value;
	}

	public PlayerRecord GetTotalRecord() { return m_TotalRecord; }
	/// <summary>
	/// Always returns the league daily record, whatever the mode, unlike GetTodayRecord.
	/// </summary>
	public PlayerRecord GetLeagueTodayRecord() { return m_TodayRecord; }
	public PlayerRecord GetTodayRecord()
	{
		if (GlobalData.g_eGameMode != (int)GAMEMODE.GAMEMODE_LEAGUE)
		{
			return m_ExTodayRecord;
		}

		return m_TodayRecord;
	}

	public PlayerRecord GetMonthRecord() { return m_MonthRecord; }

	/// <summary>
	/// Undoes a daily record already added to month and total by subtracting it from both, then
	/// zeroes GAMES so a second call returns early. With GAMES at 0 nothing changes.
	/// </summary>
	public void ReturnTodayRecord()
	{
		if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.GAMES] == 0)
		{
			// 오늘 출전 경기가 없다면.
			return;
		}

		for (int i = 0; i < (int)PLAYERCARD_RECORD.MAX; ++i)
		{
			m_TotalRecord.m_Record[i] -= m_TodayRecord.m_Record[i];
			m_MonthRecord.m_Record[i] -= m_TodayRecord.m_Record[i];
		}
		m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.GAMES] = 0;
	}

	/// <summary>
	/// A day with no games only resets the daily record. Otherwise relief points are adjusted first
	/// so the adjustment is included in the sums. The daily values are then added into month and
	/// total, the milestone checks for owned cards run on the updated records, and the daily record
	/// is reset last because several checks read it.
	/// </summary>
	public void ApplyTodayRecord()
	{
		if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.GAMES] == 0)
		{
			// 오늘 출전 경기가 없다면.
			m_TodayRecord.Init();
			return;
		}
		CheckReleifPoint();
		for (int i = 0; i < (int)PLAYERCARD_RECORD.MAX; ++i)
		{
			m_MonthRecord.m_Record[i] += m_TodayRecord.m_Record[i];
			m_TotalRecord.m_Record[i] += m_TodayRecord.m_Record[i];
		}

		if (m_UniqueID > 0)
		{
			if ( m_CardType == (int)CARD_INDEX.eCARD_BATTER)
			{
				Check20Club();
				Check30Club();
				Check50Club();

				CheckHomrun73();
				CheckHit262();
				CheckRBI191();
				CheckSteal130();
				CheckBalls232();
				CheckHitbyPitch50();
				CheckGrandSlam15();
				CheckOneGameHits7();
				CheckDoublePlay4();
				CheckInningGrandSlam2();
				CheckBAVG424();
				CheckOneGameHits3();
				CheckSteal40();
				CheckSteal80();
			}
            else if (m_CardType == (int)CARD_INDEX.eCARD_PITCHER)
            {
				CheckPerfectGame();

				CheckSave63();
				CheckInning12Perfect();
				CheckInning9Perfect();
				CheckPHomrun8Win();
				CheckPostNoHitNoRun();
				CheckWSPerfectGame();
				CheckSave30();
				CheckSave50();
			}
		}
		m_TodayRecord.Init();
	}

	/// <summary>
	/// Adds one B_CYCLINGHIT once today holds at least one each of hit1, hit2, hit3 and homerun.
	/// The early return on a count of 1 stops later hits from adding it again. The AddTodayRecord
	/// call re-enters, but B_CYCLINGHIT is not a hit type there, so no further check follows.
	/// </summary>
	private void CheckCyclightHit()
	{
		if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.B_CYCLINGHIT] == 1 )
		{
			return;
		}

		if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.HIT1]  == 0 )
		{
			return;
		}

		if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.HIT2]  == 0 )
		{
			return;
		}

		if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.HIT3]  == 0 )
		{
			return;
		}

		if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.HOMERUN]  == 0 )
		{
			return;
		}

		AddTodayRecord( PLAYERCARD_RECORD.B_CYCLINGHIT, 1);
	}

	/// <summary>
	/// Each condition counts once, whatever its count: hold −2, save +3, win +2, loss −2. Example:
	/// a save and a win add 5 to RELEIF_POINT.
	/// </summary>
	private void CheckReleifPoint()
	{
		if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.HOLD] > 0)
		{
			m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.RELEIF_POINT] -= 2;
		}
		if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.SAVE] > 0)
		{
			m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.RELEIF_POINT] += 3;
		}
		if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.WIN] > 0)
		{
			m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.RELEIF_POINT] += 2;
		}
		if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.LOSE] > 0)
		{
			m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.RELEIF_POINT] -= 2;
		}
	}

	private void CheckPerfectGame()
	{
		if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.CG] > 0
			&& m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.P_HITS] == 0)
		{
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_bHandPlay == true)
			{
			}
		}
	}

	private bool Check20Club()
	{
		int homerunCnt = m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.HOMERUN];
		if (homerunCnt < 20)
		{
			return false;
		}

		int stealCnt = m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.STEAL_SUCCESS];
		if (stealCnt < 20)
		{
			return false;
		}

		return false;
	}

	/// <summary>
	/// Sets B_3030CLUB in the total record to 1 once total homeruns and steals both reach 30. A
	/// flag that is already set returns early.
	/// </summary>
	private bool Check30Club()
	{
		if (m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.B_3030CLUB] > 0)
		{
			return true;
		}

		int homerunCnt = m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.HOMERUN];
		if (homerunCnt < 30)
		{
			return false;
		}

		int stealCnt = m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.STEAL_SUCCESS];
		if (stealCnt < 30)
		{
			return false;
		}

		m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.B_3030CLUB] = 1;

		return false;
	}
	private bool Check50Club()
	{
		int homerunCnt = m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.HOMERUN];
		if (homerunCnt < 50)
		{
			return false;
		}

		int stealCnt = m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.STEAL_SUCCESS];
		if (stealCnt < 50)
		{
			return false;
		}

		return false;
	}

	private void CheckHomrun73()
	{
		if (m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.HOMERUN] > 72)
		{
		}
	}

	private void CheckHit262()
	{
		if (m_TotalRecord.GetHits() > 261)
		{
		}
	}
	private void CheckRBI191()
	{
		if (m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.RBI] > 190)
		{
		}
	}

	private void CheckSteal130()
	{
		if (m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.STEAL_SUCCESS] > 129)
		{
		}
	}

	private void CheckBalls232()
	{
		if (m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.BALLS] > 231)
		{
		}
	}
	private void CheckHitbyPitch50()
	{
		if (m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.HITBYPITCH] > 49)
		{
		}
	}
	private void CheckGrandSlam15()
	{
		if (m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.GRANDSLAM] > 14)
		{
		}
	}

	private void CheckSave63()
	{
		if (m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.SAVE] > 62)
		{
		}
	}

	private void CheckOneGameHits7()
	{
		if (m_TodayRecord.GetHits() > 6)
		{
		}
	}

	private void CheckDoublePlay4()
	{
		if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.DOUBLE_PLAY] > 3)
		{
		}
	}

	private void CheckInningGrandSlam2()
	{
		if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.GRANDSLAM] > 1)
		{
		}
	}

	private void CheckInning12Perfect()
	{
		int outCount = m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.OUTS] / 3;
		if (outCount < 12)
		{
			return;
		}

		if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.CG] == 0)
		{
			return;
		}

		if ( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.P_HITS] > 0)
		{
			return;
		}

		if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.P_BALLS] > 0)
		{
			return;
		}
	}

	private void CheckInning9Perfect()
	{
		int outCount = m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.OUTS] / 3;
		if (outCount < 9)
		{
			return;
		}

		if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.CG] == 0)
		{
			return;
		}

		if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.P_HITS] > 0)
		{
			return;
		}

		if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.P_BALLS] > 0)
		{
			return;
		}
	}

	private void CheckPHomrun8Win()
	{
		if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.WIN] == 0)
		{
			return;
		}

		if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.P_HOMERUN] < 8)
		{
			return;
		}
	}

	/// <summary>
	/// True when today has a complete game with no hits allowed.
	/// </summary>
	public bool CheckPostNoHitNoRun()
	{
		if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.CG] == 0)
		{
			return false;
		}

		if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.P_HITS] > 0)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Same test as CheckPostNoHitNoRun, but walks allowed must also be zero.
	/// </summary>
	public bool CheckWSPerfectGame()
	{
		if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.CG] == 0)
		{
			return false;
		}

		if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.P_HITS] > 0)
		{
			return false;
		}

		if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.P_BALLS] > 0)
		{
			return false;
		}

		return true;
	}

	private void CheckBAVG424()
	{
		if (LeagueManager.LeagueInfo.IsLeagueOpen() == true)
		{
			return;
		}

		if (m_TotalRecord.GetAVG() < 0.424)
		{
			return;
		}
	}

	private void CheckSteal40()
	{
		if (m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.STEAL_SUCCESS] > 39 )
        {
        }
	}

	private void CheckSteal80()
	{
		if (m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.STEAL_SUCCESS] > 79)
		{
		}
	}

	private void CheckSave30()
	{
		if (m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.SAVE] > 29)
		{
		}
	}

	private void CheckSave50()
	{
		if (m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.SAVE] > 49)
		{
		}
	}

	private void CheckOneGameHits3()
	{
		if (m_TodayRecord.GetHits() > 2)
		{
		}
	}

	/// <summary>
	/// Snapshots current condition and league stamina as the before values. Ex condition and Ex
	/// stamina are not snapshotted.
	/// </summary>
	public void SetBeforeConditionStamina()
	{
		m_Condition.m_Before = m_Condition.m_Currnt;
		m_LeagueStamina.m_Before = m_LeagueStamina.m_Current;
	}

	/// <summary>
	/// Restores the snapshot taken by SetBeforeConditionStamina or by Init.
	/// </summary>
	public void ReturnConditionStamina()
	{
		m_Condition.m_Currnt = m_Condition.m_Before;
		m_LeagueStamina.m_Current = m_LeagueStamina.m_Before;
	}

	/// <summary>
	/// 대박카드 여부
	/// </summary>
	public bool IsMasterCard()
	{
		// The enchant sum must be at least max enchant plus a margin per kind: 0 for silver, 2 for
		// golden, 5 for platinum, and 10 for signature and black edition. Black edition also needs
		// three open hidden slots. Example: a platinum card with max 20 qualifies at 25. Other
		// kinds return false.
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		info.initialize( m_CardID );

		bool bMaster = false;

		int EnchantPoint = GetCurrentEnchant();

		switch ( info.GetKind() )
		{
			case PLAYERCARD_KIND.SILVER:
				if (info.GetMaxEnchant() <= EnchantPoint)
				{
					bMaster = true;
				}
				break;
			case PLAYERCARD_KIND.GOLDEN:
				if (info.GetMaxEnchant() <= EnchantPoint - 2 )
				{
					bMaster = true;
				}
				break;
			case PLAYERCARD_KIND.PLATINUM:
				if (info.GetMaxEnchant() <= EnchantPoint - 5)
				{
					bMaster = true;
				}
				break;
			case PLAYERCARD_KIND.SIGNATURE:
				if (info.GetMaxEnchant() <= EnchantPoint - 10)
				{
					bMaster = true;
				}
				break;
			case PLAYERCARD_KIND.BLACKEDITION:
				if (info.GetMaxEnchant() <= EnchantPoint - 10 &&
					GetOpenHiddenStatCount() >= 3 )
				{
					bMaster = true;
				}
				break;
		}
		return bMaster;
	}

	/// <summary>
	/// 카드 종류
	/// </summary>
	public PLAYERCARD_KIND GetKind()
	{
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		info.initialize( m_CardID );

		return info.GetKind();
	}

	/// <summary>
	/// Without a position add value, the base value is returned unchanged. Otherwise the tests run
	/// in order: a total over 100 caps at 100, a base of 0 or less stays 0, a base of 81–85 becomes
	/// 90, a base of 76–80 becomes 85, and any other base gets the add value. Examples with add 10:
	/// 95 → 100, 82 → 90, 78 → 85, 70 → 80.
	/// </summary>
	public int GetBatterPosValue(int i)
	{
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		info.initialize( m_CardID );

		int nValue = info.GetBatterPosValue(i);

		if (m_PositionStatAddValue == 0)
		{
			return nValue;
		}

		if (nValue + m_PositionStatAddValue > 100)
		{
			return 100;
		}
		else if (nValue <= 0)
		{
			return 0;
		}
		else if (nValue <= 85 && nValue > 80)
		{
			return 90;
		}
		else if (nValue <= 80 && nValue > 75)
		{
			return 85;
		}
		else
		{
			return nValue + m_PositionStatAddValue;
		}
	}

	/// <summary>
	/// The same banding for float values. Each band excludes its lower edge and includes its upper
	/// one, so 80.5 falls in the 80–85 band and returns 90.
	/// </summary>
	public float GetBatterPositionStat(BPLAYER_DEF_POSITION pos)
	{
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		info.initialize( m_CardID );

		float nValue = info.GetBatterPositionStat(pos);

		if (m_PositionStatAddValue == 0)
		{
			return nValue;
		}

		if (nValue + m_PositionStatAddValue > 100)
		{
			return 100;
		}
		else if (nValue <= 0)
		{
			return 0;
		}
		else if (nValue <= 85 && nValue > 80)
		{
			return 90;
		}
		else if (nValue <= 80 && nValue > 75)
		{
			return 85;
		}
		else
		{
			return nValue + m_PositionStatAddValue;
		}
	}

	/// <summary>
	/// 투수 구종 별 던질 때 투수가 세팅 해야 하는 수치
	/// </summary>
	/// <param name="pitch">구종 타입</param>
	/// <param name="turn">던지는 회전 정도(2회/4회)</param>
	/// <param name="count">던지는 회전 수</param>
	public void GetPitcherPitchTurnAndCount( BPLAYER_PITCH pitch, out byte turn, out byte count)
	{
		// 0 이불가능하므로 0으로 체크.
		turn = 0;
		count = 0;
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		info.initialize( GetCardID() );

		int index = info.GetPitcherPitchType( pitch );
		if (index == -1)
		{
			// 해당 구종을 갖고 있지 않습니다.
			return;
		}

		// A missing table row logs and also leaves both outputs at 0.
		BPlayerStatePitcherPitch data = null;
		BPlayerStatePitcherPitchTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL) as BPlayerStatePitcherPitchTBL;
		if (tbl.FindFromTBL((uint)index, out data) == false)
		{
			Debug.LogError("BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + index);
			return;
		}

		turn = data.m_PitchTurn;

		// The count comes from the row's band for the card's adjusted pitch value, with inclusive
		// lower bounds. Example: 75 uses m_PitchTurnCount7180, 90 or more uses the top band, and
		// under 50 uses the lowest.
		int value = GetPitcherPitchValue(pitch);
		if(value >= 90)
		{
			count = data.m_PitchTurnCount91100;
		}
		else if(value >= 80)
		{
			count = data.m_PitchTurnCount8190;
		}
		else if(value >= 70)
		{
			count = data.m_PitchTurnCount7180;
		}
		else if(value >= 60)
		{
			count = data.m_PitchTurnCount6170;
		}
		else if(value >= 50)
		{
			count = data.m_PitchTurnCount5160;
		}
		else
		{
			count = data.m_PitchTurnCount4050;
		}
	}

	/// <summary>
	/// 구종 별 투수 컨디션 가져오기.
	/// </summary>
	public int GetPitcherPitchValue(BPLAYER_PITCH pitch)
	{
		// Adds the team deck pitch value and the hidden bonus for this pitch. With no addition,
		// the base value is returned unchanged. Otherwise a total above 100 caps at 100 and a base
		// of 0 or less stays 0. Examples: 85 + 10 + 3 = 98; 95 + 10 = 105 → 100.
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		info.initialize( m_CardID );

		int nValue = info.GetPitcherPitchValue(pitch);
		int nAddValue = m_PitchStatAddValue + HiddenAddPitch[(int)pitch];

        if (nAddValue == 0)
        {
            return nValue;
        }

        if (nValue + nAddValue > 100)
        {
            return 100;
        }
        else if (nValue <= 0)
        {
            return 0;
        }
        else
        {
            return nValue + nAddValue;
        }
	}

	public void SetTeamDeckPositionStatAddValue(int value) { m_PositionStatAddValue = value; }
	public int GetPositionStatAddValue() { return m_PositionStatAddValue; }

	public void SetTeamDeckPitchStatAddValue(int value) { m_PitchStatAddValue = value; }
	public int GetPitchStatAddValue() { return m_PitchStatAddValue; }

	/// <summary>
	/// Hides the sprite when the adjusted value is 0 or less. Otherwise it picks a grade sprite by
	/// strict thresholds: above 90 S, above 85 A, above 80 B, above 70 C, above 60 D, above 50 E,
	/// else F. Example: 88 and exactly 90 both show A.
	/// </summary>
	public void SetPitcherValue(UISprite sprite, BPLAYER_PITCH i)
	{
		int value = GetPitcherPitchValue(i);

		if( value <= 0 )
		{
			sprite.gameObject.SetActive(false);
		}
		else
		{
			sprite.gameObject.SetActive(true);

			if (value > 90)
			{
				sprite.spriteName = "change_hitter_grade_S";
			}
			else if (value > 85)
			{
				sprite.spriteName = "change_hitter_grade_A";
			}
			else if (value > 80)
			{
				sprite.spriteName = "change_hitter_grade_B";
			}
			else if (value > 70)
			{
				sprite.spriteName = "change_hitter_grade_C";
			}
			else if (value > 60)
			{
				sprite.spriteName = "change_hitter_grade_D";
			}
			else if (value > 50)
			{
				sprite.spriteName = "change_hitter_grade_E";
			}
			else
			{
				sprite.spriteName = "change_hitter_grade_F";
			}
		}
	}
	public float[] GetBatterCourseValue()
	{
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		info.initialize(m_CardID);

		// Returns the base info's array as given, with no team deck or hidden adjustment.
		float[] nValue = info.GetBatterCourse();
        return nValue;
	}

	/// <summary>
	/// 전체 평균 오버롤 수치를 리턴(추가능력치 포함)
	/// </summary>
	/// <param name="bBatter">타자 카드인가?</param>
	/// <returns>전체 평균 오버롤 수치 리턴</returns>
	public int GetOverall(bool bBatter)
	{
		// Sums five stats, each base plus enhancement, and divides by 5 with integer division.
		// Batters: the mean of left and right contact counts as one stat, then power, throw,
		// speed, and base defense without any bonus. Pitchers: recovery, spirits, control, pitch
		// speed, and the best single pitch value. Example batter: contacts 70 and 80 give 75, plus
		// 60, 55, 65 and 50 makes 305, which gives 61.
		int nValue = 0;

		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		info.initialize( GetCardID() );

		if ( bBatter == true )
		{
			nValue += ( GetAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT) + info.GetBatterStatus(BPLAYER_STATBATTER.eBPSB_VSL_CONTACT) +
				GetAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT) + info.GetBatterStatus(BPLAYER_STATBATTER.eBPSB_VSR_CONTACT) ) / 2;
			nValue += GetAddStatus(PLAYERCARD_ADD_STAT.B_POWER) + info.GetBatterStatus(BPLAYER_STATBATTER.eBPSB_BATTER_POWER);
			nValue += GetAddStatus(PLAYERCARD_ADD_STAT.C_THROW) + info.GetCommonStatus(BPLAYER_STATCOMMON.eBPS_THROW);
			nValue += GetAddStatus(PLAYERCARD_ADD_STAT.C_SPEED) + info.GetCommonStatus(BPLAYER_STATCOMMON.eBPS_SPEED);
			nValue += info.GetCommonStatus(BPLAYER_STATCOMMON.eBPS_DEFENSE);
	
		}
		else
		{
			nValue += GetAddStatus(PLAYERCARD_ADD_STAT.C_RECOVERY) + info.GetCommonStatus(BPLAYER_STATCOMMON.eBPS_RECOVERY);
			nValue += GetAddStatus(PLAYERCARD_ADD_STAT.C_SPIRITS) + info.GetCommonStatus(BPLAYER_STATCOMMON.eBPS_SPRITS);
			nValue += GetAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL) + (int)info.GetPitcherControl();
			nValue += GetAddStatus(PLAYERCARD_ADD_STAT.P_SPEED) + (int)info.GetPitcherSpeed();
			int nMaxPitchValue = 0;
			// The maximum starts at 0, so a card with no pitch value above 0 adds 0.
			for (int i = 0; i < (int)info.GetPitcherPitchValueCount(); ++i)
			{
				if ((int)info.GetPitcherPitchValue(i) > nMaxPitchValue)
				{
					nMaxPitchValue = (int)info.GetPitcherPitchValue(i);
				}
			}
			nValue += nMaxPitchValue;
		}

		return nValue / 5;
	}

	/// <summary>
	/// 등급 명을 리턴합니다.(Get String)
	/// </summary>
	public string GetSpecialCardName()
	{
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		info.initialize( GetCardID() );

		return info.GetSpecialCardName();
	}

	/// <summary>
	/// 포지션을 리턴합니다.
	/// </summary>
	public BPLAYER_DEF_POSITION GetMainPosition()
	{
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();

		// eBPDP_BEST_MAX is returned when initialize reports failure for this card ID.
		if (info.initialize(m_CardID) == false)
		{
			return BPLAYER_DEF_POSITION.eBPDP_BEST_MAX;
		}

		return info.GetMainPosition();
	}

	/// <summary>
	/// SE 등급 카드인가?
	/// </summary>
	public bool IsSECard()
	{
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		info.initialize( GetCardID() );

		return info.IsSeCard();
	}

	/// <summary>
	/// PAA 카드인가?
	/// </summary>
	public bool IsPAACard()
	{
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		info.initialize( GetCardID() );

		return info.GetPAA();
	}

	/// <summary>
	/// 이달의 선수 카드인가?
	/// </summary>
	public bool IsMonthCard()
	{
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		info.initialize( GetCardID() );

		return info.IsMonthCard();
	}

	/// <summary>
	/// 투수 카드인가?
	/// </summary>
	public bool IsPitcher()
	{
		// Card type decides first, including the duplicate kinds. Only an unset or other type,
		// such as the initial -1, falls back to the base card table.
		if (m_CardType == (int)CARD_INDEX.eCARD_PITCHER || m_CardType == (int)CARD_INDEX.eCARD_DUPLICATE_PITCHER)
		{
			return true;
		}
		else if (m_CardType == (int)CARD_INDEX.eCARD_BATTER || m_CardType == (int)CARD_INDEX.eCARD_DUPLICATE_BATTER)
		{
			return false;
		}

		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		info.initialize( GetCardID() );

		if (info.IsPitcher())
		{
			return true;
		}

		return false;
	}

	public int GetPlayerBaseTeamNo()
	{
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		info.initialize( GetCardID() );

		return info.GetTeamNo();
	}
	#endregion
}
