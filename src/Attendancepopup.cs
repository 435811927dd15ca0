/*
 * Shows a monthly attendance popup: on the first open it fills the grid with 24 day items from the
 * given month's table row, then shows the day-25 reward in a separate end-day slot. Awake binds
 * that slot's widgets, so it must run before OnEnter.
 */
using UnityEngine;

public class Attendancepopup : Mono_UI
{    
    public UIGrid grid;
    public UIScrollView scrollview;

    private DayCheckEndItem m_EndDay;

    public void Awake()
    {
        Transform t = transform.FindChild("DayCheckItem");

        m_EndDay.ItemName = t.FindChild("DayCheckItemName").GetComponent<UILabel>();
        m_EndDay.Title = t.FindChild("DayCheckTitle").GetComponent<UILabel>();
        m_EndDay.ItemIcon = t.FindChild("DayCheckItem").GetComponent<UITexture>();
        m_EndDay.Attendance = t.FindChild("Eff_Check").gameObject;
        m_EndDay.Attendance.SetActive(false);

	}

    public override void Init()
    {
               
    }

    public void OnEnter(int month, int day)
    {
        gameObject.SetActive(true);
        BattendanceTBL tblAttendance = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BATTENDANCE_TBL) as BattendanceTBL;

        // Items are built only while the grid is empty, so later calls with another month or day
        // leave the existing items unchanged.
        if (grid.transform.childCount <= 0)
        {
            for (int i = 0; i < 24; i++)
            {                
                AttendanceListItem item = ICreate.Create<AttendanceListItem>(grid.gameObject, "UI/MLB/GlobalUI/AttendanceListItem");

                BattendanceInfo data = tblAttendance.m_TBL[month - 1, i];

             
                // When bAttendance is set, no item gets the last flag; otherwise only the item for
                // today does, e.g. day 3 flags i = 2.
                if(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.bAttendance)
                {
                    // day > i marks items 1 through day, e.g. day 3 gives true for i = 0, 1, 2.
                    item.OnEnter(data, i + 1, day > i ? true : false, false);
                }
                else
                {
                    item.OnEnter(data, i + 1, day > i ? true : false, day == (i + 1) ? true : false);
                }
            }

            BattendanceInfo RewardData = tblAttendance.m_TBL[month - 1, 24];// 25일째 보상


            if(day >= 25)
            {
                m_EndDay.Attendance.SetActive(true);
                // The check shows from day 25 on, but it animates only on day 25 when bAttendance
                // is false.
                if (day == 25 && GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.bAttendance == false)
                {
                    m_EndDay.Attendance.GetComponent<Animation>().Play();
                }
            }           
            m_EndDay.ItemName.text = BCommonStringTBL.GetStringG((uint)RewardData.ItemDesc) + " x" + RewardData.num;
            m_EndDay.ItemIcon.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/ItemIcon/" + RewardData.Image, false) as Texture;
            grid.Reposition();
        }
    }

    public void OnClose()
    {
        gameObject.SetActive(false);
    }
}
