/*
 * A MonoBehaviour mirror of a BALLDATA record, so its values can sit on a scene component; SetData
 * copies every field across.
 */
using UnityEngine;

public class BallDataED : MonoBehaviour
{
	public int 			ID;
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
	
	~BallDataED()
	{
	}
	
	public void SetData( BALLDATA data )
	{
		ID = data.ID;
		dataname = data.dataname;
		count = data.count;
		
		// Arrays are assigned by reference, so this component and the source record share the same
		// SPMax and SPMin arrays, and edits through one show in the other.
		SPMax = data.SPMax;
		SPMin = data.SPMin;
		
		fInTime = data.fInTime;
		fOutTime = data.fOutTime;
		
		fMinSpeed = data.fMinSpeed;
		fMaxSpeed = data.fMaxSpeed;	
		
		fThrowViewThrowRatio = data.fThrowViewThrowRatio;	
		fHitViewThrowRatio = data.fHitViewThrowRatio;
	}
};
