/*
 * Shows the seven-day welcome or return attendance board from BattendancedReturnNewTBL and marks
 * the days already checked. After a delay, it opens a popup for the reward of the latest checked
 * day. The attendance type selects both the texts and the table row.
 */
using UnityEngine;

public class WelcomeAttendancePopup : Mono_UI
{
	public UILabel Title;
	public UILabel Desc1;
	public UILabel Desc2;
	private USER_ACCTENDANCE_TYPE eAttendanceType;

	public UITexture[] AttendanceItem = new UITexture[7];
	public UILabel[] AttendanceItemNum = new UILabel[7];
	public UILabel[] AttendanceItemName = new UILabel[7];
	public UILabel[] AttendanceTitle = new UILabel[7];
	public Animation[] AttendaceEffect = new Animation[7];
	public UISprite[] AttendaceBg = new UISprite[7];

    //보상 팝업 보여주기
    uint ItemUID = 0;
    uint ItemNum = 0;

	public override void Init()
	{

	}

	public void OnEnter(USER_ACCTENDANCE_TYPE _eAttendanceType,int btCheckCount)
	{
		this.eAttendanceType = _eAttendanceType;
		if (this.eAttendanceType == USER_ACCTENDANCE_TYPE.eUAT_NEW)
		{
			Title.text = BCommonStringTBL.GetStringG(7000710);
			Desc1.text = BCommonStringTBL.GetStringG(7000713);
		}
		else
		{
			Title.text = BCommonStringTBL.GetStringG(7000711);
			Desc1.text = BCommonStringTBL.GetStringG(7000714);
		}

		BattendanceReturnInfo[,] unObject = BattendancedReturnNewTBL.GetData();

		for (int i = 0; i < 7; i++)
		{
			// The enum value minus one is the table row, and column i is day i+1. Each of the
			// seven UI arrays must hold at least seven entries.
			AttendanceItemNum[i].text				= unObject[(int)this.eAttendanceType-1,i].Num.ToString();
			AttendanceItem[i].mainTexture			= BItemTBL.GetItemIconTexture((uint)unObject[(int)this.eAttendanceType-1,i].ItemUID);
			AttendanceItemName[i].text				= BItemTBL.GetItemName((uint)unObject[(int)this.eAttendanceType-1,i].ItemUID);

			// Days before btCheckCount get the effect and a green title; a count of 3 marks days 1
			// to 3.
			if(btCheckCount>i)
			{
				AttendaceEffect[i].gameObject.SetActive(true);
				AttendanceTitle[i].color=Color.green;
			}
			else 			
				AttendaceEffect[i].gameObject.SetActive(false);
			AttendanceTitle[i].text					= string.Format( BCommonStringTBL.GetStringG(7000712), (i+1).ToString() ) ;
		}
		
		// Only the last checked day's effect plays. Its reward is saved for ShowRewardPopup, which
		// Invoke calls by name 1.5 seconds later.
		if(btCheckCount>0)
		{
			AttendaceEffect[btCheckCount-1].Play();
			
			ItemUID = (uint)unObject[(int)this.eAttendanceType-1,btCheckCount-1].ItemUID;
			ItemNum = (uint)unObject[(int)this.eAttendanceType-1,btCheckCount-1].Num;
			
			Invoke("ShowRewardPopup", 1.5f);
		}	
	}

	public void ShowRewardPopup()
	{
		if (this.eAttendanceType == USER_ACCTENDANCE_TYPE.eUAT_NEW)
		{
			GamePopupUI.OpenPopup_Icon(new CPopupInfo_Icon(
				BCommonStringTBL.GetStringG(7000716),
				ItemUID, ItemNum, null, null));
		}
		else
		{
			GamePopupUI.OpenPopup_Icon(new CPopupInfo_Icon(
				BCommonStringTBL.GetStringG(7000717),
				ItemUID, ItemNum, null, null));
		}
	}
}
