using UnityEngine;

public class BALLDATA
{
	public int 			ID;		//< 고유번호.	이것만 유니크하고 다른것들은 다 중복해도 된다.
	public string 		dataname;	//< 파일명
	public int 			count;		//< 모션의 개수
	public Vector3[]	SPMax;		//< 구질별 최대변화량
	public Vector3[]	SPMin;		//< 구질별 최소변화량
	public float 		fInTime;
	public float 		fOutTime;	//< 공이 원점을 지나는 비율
	
	public float 		fMinSpeed;
	public float 		fMaxSpeed;			
	public float 		fThrowViewThrowRatio;	//< 투구화면에서의 던지는 비율 
	public float 		fHitViewThrowRatio;
	
	~BALLDATA()
	{
	}
	
	/// <summary>
	/// Ratio 0 gives fOutTime and 1 gives fInTime, clamped between. E.g. 0.6, 0.8 and ratio 0.5
	/// give 0.7.
	/// </summary>
	public float GetZeroPosTime( float fRatio )
	{
		return Mathf.Lerp( fOutTime, fInTime, fRatio ); 
	}
};
