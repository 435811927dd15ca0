/*
 * Fills one attendance reward row from a BattendanceInfo: icon, description, count, day number,
 * checked mark and an optional VIP bonus. When asked to animate, it plays the row animation and
 * opens the reward popup 1.5 seconds later, using the same stored info.
 */
using UnityEngine;

public class AttendanceListItem : MonoBehaviour
{
	public UITexture ItemIcon;
	public UILabel Desc;
	public UILabel ItemNum;
	public UILabel Day;
	public GameObject Attendance;
	public UISprite bg;
	public Animation PlayAnim;
	private BattendanceInfo info;
    public UISprite Vip;
    public UILabel VipNum;

	public void OnEnter(BattendanceInfo _info, int _Day, bool bAtendance, bool bAnim)
	{
		this.info = _info;

		ItemIcon.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/ItemIcon/" + this.info.Image, false) as Texture;

		Desc.text = BCommonStringTBL.GetStringG((uint)this.info.ItemDesc);
		Attendance.SetActive(bAtendance);
        ItemNum.text = "x" + info.num.ToString();
        Day.text = _Day.ToString();
        if (info.vipgrade > 0)
        {
            bg.spriteName = "mainpop_04special";
            // The sprite name is "main_vip_lv0" followed by the grade; for example, grade 3 gives
            // main_vip_lv03.
            Vip.spriteName = "main_vip_lv0" + info.vipgrade.ToString();
            VipNum.text = "X" + info.vipreward.ToString();

            Vip.gameObject.SetActive(true);
        }
        else
        {
            Vip.gameObject.SetActive(false);
        }
		// 애니, 팝업
		if (bAnim)
		{
			PlayAnim.Play();
			// Invoke calls the method by name, so renaming ShowRewardPopup breaks this delay. The
			// popup reads info, which is still set from this call.
			Invoke("ShowRewardPopup", 1.5f);
		}
	}
	public void ShowRewardPopup()
	{
		GamePopupUI.OpenPopup_Icon(new CPopupInfo_Icon(
			BCommonStringTBL.GetStringG(7001230),
			(uint)this.info.item, (uint)this.info.num,null,null));
	}
}
