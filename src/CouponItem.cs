/*
 * A draggable coupon entry that shows a name, an icon and the remaining time. It acts as one of a
 * single-selection group among its siblings.
 */
using System;
using UnityEngine;

public class CouponItem : UIDragScrollView {

	public UITexture m_ItemTexture;
	public UILabel m_Label;
	public UISprite m_SelectImage;

	private ItemInfo couponInfomation;
	private InvenData couponInvenInfomation;
	public Action<ItemInfo,InvenData> onClick;

	void Update () {
		// Refreshes the remaining-time text every frame while the coupon can be used.
		if (couponInvenInfomation != null && GlobalData.GetLevelManager().m_MyItemManager.IsCanUse(couponInvenInfomation, couponInfomation)){
			m_Label.text = GlobalData.GetLevelManager().m_MyItemManager.GetRemainString(couponInvenInfomation, couponInfomation);
		}
	}
	
	public void Initialize(ItemInfo _info,InvenData _inven,bool _select = false) {
		if (_info != null && _inven == null){
		}
		
		couponInfomation = _info;
		couponInvenInfomation = _inven;
		m_Label.text = BCommonStringTBL.GetStringG(couponInfomation.ItemNameIndex);
		m_ItemTexture.mainTexture = BItemTBL.GetItemIconTexture(couponInfomation);
		m_SelectImage.gameObject.SetActive (_select);
	}
	public void OnClick(){
		if (onClick != null){
			// This item's state is read before every sibling, this one included, is cleared. A
			// click therefore toggles this item and deselects any other, and deselecting passes
			// null for both values. Each sibling under the parent is assumed to carry a
			// CouponItem.
			bool _state = m_SelectImage.gameObject.activeSelf; 
			for (int i = 0; i < transform.parent.childCount; ++i) {
				Transform _trans = transform.parent.GetChild (i);
				CouponItem _item = _trans.transform.gameObject.GetComponent<CouponItem>();
				if (_item.m_SelectImage.gameObject.activeSelf){
					_item.m_SelectImage.gameObject.SetActive (false);
				}
			}
			m_SelectImage.gameObject.SetActive (!_state);
			if (!m_SelectImage.gameObject.activeSelf){
				onClick(null,null); 
			}else {
				onClick(couponInfomation,couponInvenInfomation); 
			}
		}
	}
}
