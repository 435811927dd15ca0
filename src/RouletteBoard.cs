/*
 * Drives a roulette of 2, 4 or 10 slots. It binds slot views to reward entries and arranges them
 * so the chosen reward sits in the slot tied to the picked clip variant. It then spins and shows a
 * result panel when the piece animation ends. Awake builds the slot array from children of
 * m_Animation[1], and SetItemList fills the slots in list order. SetReult must run before
 * RoulettePlay, since it picks the variant that RoulettePlay turns into a clip name. stopPTC2
 * shows the result, and OnclickResultOk restores list order and may start another spin.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 룰렛 보드들
/// </summary>
public class RouletteBoard : MonoBehaviour
{
	/// <summary>
	/// Chooses the slot count; with ROULETTE_END no slot array is built and SetReult logs and
	/// returns.
	/// </summary>
	public BoardType m_Type = BoardType.ROULETTE_END;
	
	private GoldenBallInfo _Info;
	
	public List<uint> m_RouletteItemIdList = new List<uint>();
	
	/// <summary>
	/// Slot views in child-name order, so index i is the child named i+1; indexed in parallel with
	/// _Info.ItemInfoList.
	/// </summary>
	private RouletteItem[] m_RouletteItem;
	
	/// <summary>
	/// Index 0 is the board animation; index 1 is the piece object whose children are the slots and
	/// whose clip is swapped per spin.
	/// </summary>
	public GameObject[] m_Animation = new GameObject[2];
	
	//파티클들
	public GameObject m_Party;
	
	//그 목표 결과는것
	private int _subType;
	
	/// <summary>
	/// Reward picked by SetReult and shown by stopPTC2; Itemcount is already multiplied by JackPot
	/// when the spin is doubled.
	/// </summary>
	private uint ItemID;
	private uint Itemcount;
	
	public GameObject	ResultGroup;							//결과로 나오는 그룹
	public UITexture	ResultItemImage;						//결과 이미지
	public UILabel		ResultItemName;							//결과 이름
	public UILabel		ResultItemInfo;							//결과로 나오는 아이템 정보
	public UILabel		m_ButtonLabel;							//결과 라벨
	
	private bool jackPot;
	
	public void Awake()
	{
		// Must run first, since SetItemList and SetReult index into m_RouletteItem.
		itemCountUpdate();
		
		if( m_Party == null )
			m_Party = GameObject.Find("Rullet_Eff_PTC_1");
		
		if( m_Party != null )
			m_Party.SetActive(false);
		
		// The board animation's callback does nothing; the result panel comes only from the piece
		// animation's callback set in RoulettePlay.
		m_Animation[0].GetComponent<animationMessage>().m_callback = stopPTC1;
		ResultGroup.gameObject.SetActive(false);
	}
	
	//아이템 개수 업데이트
	private void itemCountUpdate()
	{
		if( m_RouletteItem != null )
			m_RouletteItem = null;
		
		// Each type looks up children named "1" to "N"; for example, ROULETTE_FOUR finds "1", "2",
		// "3" and "4".
		switch(m_Type)
		{
		case BoardType.ROULETTE_TWO:
			m_RouletteItem = new RouletteItem[2];
			for( int i = 0 ; i < m_RouletteItem.Length ; i++)
			{
				m_RouletteItem[i] = m_Animation[1].transform.FindChild((i+1).ToString()).GetComponent<RouletteItem>();
			}
			break;
		case BoardType.ROULETTE_FOUR:
			m_RouletteItem = new RouletteItem[4];
			for( int i = 0 ; i < m_RouletteItem.Length ; i++)
			{
				m_RouletteItem[i] = m_Animation[1].transform.FindChild((i+1).ToString()).GetComponent<RouletteItem>();
			}
			break;
		case BoardType.ROULETTE_TEN:
			m_RouletteItem = new RouletteItem[10];
			for( int i = 0 ; i < m_RouletteItem.Length ; i++)
			{
				m_RouletteItem[i] = m_Animation[1].transform.FindChild((i+1).ToString()).GetComponent<RouletteItem>();
			}
			break;
		case BoardType.ROULETTE_END:
			Debug.LogError("WHAT THE..");
			break;
		}
	}
	
	public void SetItemList( GoldenBallInfo GoldenBallInfo )
	{
		_Info = GoldenBallInfo;
		
		if( m_RouletteItemIdList.Count > 0 )
			m_RouletteItemIdList.Clear();
		
		// Only the first DisplayBallCount entries are recorded, and this count must not exceed the
		// slot count, since setItemInfomation indexes slots by it.
		for( int i = 0 ; i < _Info.DisplayBallCount ; i++ )
		{
			m_RouletteItemIdList.Add(_Info.ItemInfoList[i].ItemID);
		}
		
		setItemInfomation();
	}
	
	//진짜 
	private void setItemInfomation()
	{
		// Slots are filled only while an object named Rullet_Piece_1_1 exists in the scene;
		// otherwise nothing is assigned and an error is logged.
		GameObject find = GameObject.Find("Rullet_Piece_1_1");
		
		if( find != null )
		{
			for( int i = 0 ; i < m_RouletteItemIdList.Count ; i++ )
			{
				// Re-fetches a lost slot reference using the same child-name rule as
				// itemCountUpdate.
				if( m_RouletteItem[i] == null )
					m_RouletteItem[i] = m_Animation[1].transform.FindChild((i+1).ToString()).GetComponent<RouletteItem>();
				
				m_RouletteItem[i].SetInfo(_Info.ItemInfoList[i]);
			}
		}
		else
			Debug.LogError("ERROR");
	}
	
	/// <summary>
	/// 룰렛을 실행하라
	/// </summary>
	public bool RoulettePlay()
	{
		// Refuses a new spin while the board animation runs, returning false to the caller.
		if( m_Animation[0].GetComponent<Animation>().isPlaying )
			return false;
		
		if( ResultGroup.activeSelf )
			ResultGroup.SetActive(false);
		
		m_Animation[0].GetComponent<Animation>().Play();
		
		string Animation_Name = string.Empty;
		// The clip name joins the slot count with _subType; for example, ROULETTE_FOUR with
		// _subType 2 gives Eff_Rullet_Piece_4_2.
		switch(m_Type)
		{
		case BoardType.ROULETTE_TWO:
			Animation_Name = "Eff_Rullet_Piece_2_" + _subType;
			m_Animation[1].GetComponent<Animation>().clip = m_Animation[1].GetComponent<Animation>().GetClip(Animation_Name);
			m_Animation[1].GetComponent<animationMessage>().m_Ani = m_Animation[1].GetComponent<Animation>();
			
			// Registers stopPTC2 so the result panel appears from the piece animation's callback.
			m_Animation[1].GetComponent<animationMessage>().m_callback = stopPTC2;
			m_Animation[1].GetComponent<Animation>().Play();
			break;
		case BoardType.ROULETTE_FOUR:
			Animation_Name = "Eff_Rullet_Piece_4_" + _subType;
			m_Animation[1].GetComponent<Animation>().clip = m_Animation[1].GetComponent<Animation>().GetClip(Animation_Name);
			m_Animation[1].GetComponent<animationMessage>().m_Ani = m_Animation[1].GetComponent<Animation>();
			
			m_Animation[1].GetComponent<animationMessage>().m_callback = stopPTC2;
			m_Animation[1].GetComponent<Animation>().Play();
			break;
		case BoardType.ROULETTE_TEN:
			Animation_Name = "Eff_Rullet_Piece_10_" + _subType;
			m_Animation[1].GetComponent<Animation>().clip = m_Animation[1].GetComponent<Animation>().GetClip(Animation_Name);
			m_Animation[1].GetComponent<animationMessage>().m_Ani = m_Animation[1].GetComponent<Animation>();
			
			m_Animation[1].GetComponent<animationMessage>().m_callback = stopPTC2;
			m_Animation[1].GetComponent<Animation>().Play();
			break;
		}
		
		if( m_Party != null )
			m_Party.SetActive(true);
		
		return true;
	}
	
	/// <summary>
	/// 애니메이션 중인가?
	/// </summary>
	public bool IsPlay()
	{
		// An open result panel also counts as playing, so the board reads busy until
		// OnclickResultOk hides it.
		if( m_Animation[0].GetComponent<Animation>().isPlaying == true ||
			ResultGroup.activeSelf == true )
			return true;
		
		return false;
	}
	
	/// <summary>
	/// 플레이
	/// </summary>
	/// <param name="ItemIndex">아이템 인덱스</param>
	/// <param name="_double">더블인가?</param>
	public void SetReult( int ItemIndex, bool _double )
	{
		// Next's upper bound is exclusive, so ROULETTE_TWO gets variants 1 to 4 and the other
		// boards get 1 to 3.
		System.Random rand = new System.Random();
		
		switch(m_Type)
		{
		case BoardType.ROULETTE_TWO:
			_subType = rand.Next(1, 5);
			break;
		case BoardType.ROULETTE_FOUR:
		case BoardType.ROULETTE_TEN:
			_subType = rand.Next(1, 4);
			break;
		}
		
		jackPot = _double;
		
		ItemID = _Info.ItemInfoList[ItemIndex].ItemID;
		Itemcount = _Info.ItemInfoList[ItemIndex].ItemCount;
		//원모어인가?
		if( _Info.ItemInfoList[ItemIndex].OneMore )
			m_ButtonLabel.text = BCommonStringTBL.GetStringG(7000371);
		else
			m_ButtonLabel.text = BCommonStringTBL.GetStringG(220340);
		
		// Doubling multiplies the count; for example, ItemCount 3 with JackPot 2 shows x6 in
		// stopPTC2.
		if( _double )
		{
			Itemcount *= _Info.JackPot;
		}
		
		switch( m_Type )
		{
		case BoardType.ROULETTE_TWO:
			// Variants 1 and 4 target slot 0, and variants 2 and 3 target slot 1. If the winner is
			// not already there, the two entries swap. This relies on the slots being in list
			// order, as setItemInfomation leaves them.
			if( _subType == 1 || _subType == 4 )
			{
				if( _Info.ItemInfoList[ItemIndex] != _Info.ItemInfoList[0] )
				{
					m_RouletteItem[1].SetInfo(_Info.ItemInfoList[0]);
					m_RouletteItem[0].SetInfo(_Info.ItemInfoList[1]);
				}
			}
			else
			{
				if( _Info.ItemInfoList[ItemIndex] != _Info.ItemInfoList[1] )
				{
					m_RouletteItem[0].SetInfo(_Info.ItemInfoList[1]);
					m_RouletteItem[1].SetInfo(_Info.ItemInfoList[0]);
				}
			}
			break;
		case BoardType.ROULETTE_FOUR:
			// Variants 1 and 3 target slot 1; variant 2 targets slot 2.
			int rindex = 0;
			if( _subType == 1 || _subType == 3 )
				rindex = 1;
			else
				rindex = 2;
			
			if( _Info.ItemInfoList[ItemIndex] != _Info.ItemInfoList[rindex] )
			{
				// Finds which slot currently shows the winner; with slots in list order this
				// equals its list index.
				int originIndex = 0;
				for( int i = 0 ; i < m_RouletteItemIdList.Count ; i++ )
				{
					if( _Info.ItemInfoList[ItemIndex] == m_RouletteItem[i].Infomation )
						originIndex = i;
				}
				m_RouletteItem[rindex].SetInfo(_Info.ItemInfoList[originIndex]);
				
				// myIndex is the shift that moves originIndex onto rindex, that is (rindex -
				// originIndex) mod 4; for example, rindex 1 and originIndex 3 give 5 - 3 = 2.
				int myIndex = 0;
				if( rindex == 1 )
				{
					if( originIndex == 0 )
						myIndex = 1;
					else
						myIndex = 5 - originIndex;
				}
				else if( rindex == 2 )
				{
					if( originIndex == 1)
						myIndex = 1;
					else if ( originIndex == 0)
						myIndex = 2;
					else
						myIndex = 3;
				}
				else
				{
					if( originIndex == 2)
						myIndex = 1;
					else if ( originIndex == 1)
						myIndex = 2;
					else
						myIndex = 3;
				}
				
				// Rotates the whole ring so circular order is kept: slot i gets entry (i -
				// myIndex) mod 4. With myIndex 2, slot 1 gets r = 4 - 2 + 1 = 3, the winner.
				// ItemInfoList needs at least four entries.
				for( int i = 0 ; i < m_RouletteItem.Length ; i++ )
				{
					if( i - myIndex >= 0 )
						m_RouletteItem[i].SetInfo(_Info.ItemInfoList[i - myIndex]);
					else
					{
						int r = 4 - myIndex + i;
						m_RouletteItem[i].SetInfo(_Info.ItemInfoList[r]);
					}
				}
			}
			break;
		case BoardType.ROULETTE_TEN:
			// Variants 1 and 3 target slot 4; variant 2 targets slot 5.
			int tIndex = 0;
			if( _subType == 1 || _subType == 3 )
				tIndex = 4;
			else
				tIndex = 5;
			
			if( _Info.ItemInfoList[ItemIndex] != _Info.ItemInfoList[tIndex] )
			{
				int originIndex = 0;
				for( int i = 0 ; i < m_RouletteItemIdList.Count ; i++ )
				{
					if( _Info.ItemInfoList[ItemIndex] == m_RouletteItem[i].Infomation )
						originIndex = i;
				}
				m_RouletteItem[tIndex].SetInfo(_Info.ItemInfoList[originIndex]);
				
				// Both branches yield (tIndex - originIndex) mod 10 after the sign flip. For
				// example, tIndex 4 and originIndex 7 give 10 + 4 - 7 = 7, and tIndex 5 and
				// originIndex 2 give -3, flipped to 3.
				int myIndex = 0;
				
				if( (tIndex - originIndex) >= 0 )
					myIndex = originIndex - tIndex;
				else
					myIndex = 10 + tIndex - originIndex;
				
				if( myIndex > 10 )
					myIndex -= 10;
				
				if( myIndex < 0 )
					myIndex = myIndex * -1;
				
				// The same ring rotation over ten slots: with myIndex 7, slot 4 gets r = 10 - 7 +
				// 4 = 7, the winner. ItemInfoList needs ten entries.
				for( int i = 0 ; i < m_RouletteItem.Length ; i++ )
				{
					if( i - myIndex >= 0 )
						m_RouletteItem[i].SetInfo(_Info.ItemInfoList[i - myIndex]);
					else
					{
						int r = 10 - myIndex + i;
						m_RouletteItem[i].SetInfo(_Info.ItemInfoList[r]);
					}
				}
			}
			
			break;
		default:
			// Reached for ROULETTE_END after jackPot, ItemID and Itemcount have already been set.
			Debug.LogError("ERROROROROROROROR!!!!!!!!");
			return;
		}
	}
	
	//멈춘 후 동작
	private void stopPTC1()
	{
		
	}
	
	private void stopPTC2()
	{
		// Called when the piece animation reports its end; it stops the particles and shows the
		// stored reward with its possibly doubled count.
		if( m_Party != null )
			m_Party.SetActive(false);
		
		ResultGroup.SetActive(true);
		ResultItemImage.mainTexture = BItemTBL.GetItemIconTexture(ItemID);
		
		ResultItemName.text = BItemTBL.GetItemName(ItemID) + " x" + Itemcount;
		
		//혹시나 남아 있는것이 존재 한다면 싹다 지운다!
		for( int i = 0 ; i < m_RouletteItem.Length ; i++)
		{
			// Hides every slot's one-more badge while the panel is up; SetInfo turns the badges
			// back on when setItemInfomation refills the slots.
			if( m_RouletteItem[i].ItemDoubleImage.gameObject.activeSelf == true)
				m_RouletteItem[i].ItemDoubleImage.gameObject.SetActive(false);
		}
		
		// The extra info line appears only for a doubled spin.
		ResultItemInfo.gameObject.SetActive(jackPot);
		
		CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_GOLDENBALL_REWARD );
	}
	
	/// <summary>
	/// 결과만 보여지게
	/// </summary>
	public void ShowOnlyResult( GoldenBallInfo _info, int index, bool _double )
	{
		//한번에 결과치에 띄워야 하는 문제
		ResultGroup.SetActive(true);
		// Shows the given entry at once with no spin, using its stored ItemCount without the
		// JackPot multiplier and leaving ItemID and Itemcount unchanged.
		ResultItemImage.mainTexture = BItemTBL.GetItemIconTexture( _info.ItemInfoList[index].ItemID );
		
		ResultItemName.text = BItemTBL.GetItemName( _info.ItemInfoList[index].ItemID ) + " x" + _info.ItemInfoList[index].ItemCount;
		//혹시나 남아 있는것이 존재 한다면 싹다 지운다!
		for( int i = 0 ; i < m_RouletteItem.Length ; i++)
		{
			if( m_RouletteItem[i].ItemDoubleImage.gameObject.activeSelf == true)
				m_RouletteItem[i].ItemDoubleImage.gameObject.SetActive(false);
		}
		
		ResultItemInfo.gameObject.SetActive( _double );
		
		// Always sets the one-more label, so a following OnclickResultOk starts another spin.
		m_ButtonLabel.text = BCommonStringTBL.GetStringG(7000371);
	}
	
	public void OnclickResultOk()
	{
		// Resetting rotation and refilling slots in list order undoes SetReult's rearrangement
		// before the next spin.
		m_Animation[1].transform.rotation = Quaternion.identity;
		setItemInfomation();
		ResultItemInfo.gameObject.SetActive(false);
		ResultGroup.SetActive(false);
		
		
		// A direct cast, so a manager of another type throws rather than yielding null; a null
		// manager ends the method before the label check.
		GoldenBallSceneManager GoldenBall = (GoldenBallSceneManager)GlobalData.GetGameManager();
		if(GoldenBall != null)
			GoldenBall.UpdateUI();
		else
			return;
		
		// The button text decides the outcome: the one-more string sets OneMore and restarts
		// through ClickStart, and any other text clears it.
		if( m_ButtonLabel.text == BCommonStringTBL.GetStringG(7000371) )
		{
			// GoldenBall is known to be non-null here.
			GoldenBall.m_UI.OneMore = true;
			GoldenBall.m_UI.ClickStart();
		}
		else
			GoldenBall.m_UI.OneMore = false;
	}
}
