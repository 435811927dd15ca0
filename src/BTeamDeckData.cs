using System;

public class BTeamDeckData
{
	/// <summary>
	/// These sizes fix the array bounds below, so rows must not hold more conditions or effects.
	/// </summary>
	public const byte TEAM_DECK_CONDITION_MAX = 5;
	public const byte TEAM_DECK_EFF_MAX = 12;

	public int Index;//식별 인덱스
	public uint DeckName; //이름
	public uint DeckDesc; // 설명
	public int DisplayIndex; //열람 순서

	public int TeamNumber; // 팀 정보 - 5 : 예약

	/// <summary>
	/// Each of the five condition rows holds two ints, indexed [row, 0] and [row, 1].
	/// </summary>
	public int[,] Condition = new int[TEAM_DECK_CONDITION_MAX, 2];	// 덱 적용 조건 - 팀 컬러, 응원단
	public int[] Effect = new int[TEAM_DECK_EFF_MAX];	// 덱 효과 - 포지션 조합, 능력치 상승

	public string GetName() { return BCommonStringTBL.GetStringG(DeckName); }
	public string GetDesc() { return BCommonStringTBL.GetStringG(DeckDesc); }
};
