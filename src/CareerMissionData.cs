using UnityEngine;
  
/// <summary>
/// Career mission record. leaguelevel and ItemCount each hold five entries, paired by index.
/// </summary>
public class CareerMissionData
{
	// [ CareerMissionInfo ]
	public int UID;										// UID(고유번호)
	public byte position;								// position(열려있는지) 0~5
	public byte state;									// state(유저 실적발생여부) 0~3 (0 대기, 1 클리어 전, 2 클리어 후, 3 보상)
	public CareerType completetype;						// completetype(완료 타입) 1 갯수, 2 기록
	public int completecount;							// completecount(완료 횟수)
	public uint TitleString;							// TitleString(스트링 name)
	public uint CompleteString;							// completeString(완료 스트링 name)
	public uint InGameString;							// InGameString(인게임 스트링 name)
	public int[] leaguelevel = new int[5];				// leaguelevel((필요 레벨) ints *5)
	public int[] ItemCount = new int[5];				// ItemCount(아이템 개수( ints *5)
}
