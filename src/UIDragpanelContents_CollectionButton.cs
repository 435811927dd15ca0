/*
 * Scroll-list entry for one collection. Initialize stores the collection info, and
 * setCollectionCard fills in the theme texture, completion percentage, new tag, completion sprite
 * and reward name from it. A click reports the collection ID to onClick. Both later methods read
 * m_Info, so Initialize must first be given non-null info.
 */
using UnityEngine;

internal class UIDragpanelContents_CollectionButton : UIDragScrollView //List의 특성을 상속받는다
{
    private CollectionUIInfomation m_Info;

    public GameObject m_Button;
    public UITexture m_Thema;
    public UILabel m_CollectionInfomationLabel;
    public UILabel m_CollectLabel;
    public UILabel m_RewardLabel;
    public UILabel m_PercentLabel;
    public UILabel m_RewardInfomationLabel;
    public UISprite m_ComSprite;

    public UISprite m_NewTag;

    public ClickDelegate clickdelegate;

    public System.Action<uint> onClick;

    public bool m_Init;

    //초기화
    public void Initialize(CollectionUIInfomation _info)
    {
        m_Info = _info;
        
        // For null info the error is logged and m_Info stays null.
        if (m_Info == null)
        {
            Debug.LogError("ERROR setCollectionCard!");
            return;
        }
    }

    public void setCollectionCard(float _percent)
    {
        m_Thema.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/CollectionIcon/" + m_Info.Normal_ImageString + "",false) as Texture;

        float temp = _percent * 100.0f;

        // Zero needs the "0" format because "#.#" prints nothing for zero. Other values use "#.#",
        // so 0.456 becomes 45.6%, 1.0 becomes 100% and 0.004 becomes .4%.
        if (temp == 0.0f)
        {
            m_PercentLabel.text = string.Format(temp.ToString("0") + "%");
        }
        else
        {
            m_PercentLabel.text = string.Format(temp.ToString("#.#") + "%");
        }

        m_NewTag.gameObject.SetActive(m_Info.DisplayNewTag);

        // At 1.0 or more the completion sprite is shown, and below 1.0 it is hidden.
        if (_percent >= 1.0f)
        {
            m_ComSprite.gameObject.SetActive(true);
        }
        if (_percent < 1.0f)
        {
            m_ComSprite.gameObject.SetActive(false);
        }

        ItemInfo iteminfo;
        BItemTBL m_itemtable = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL)) as BItemTBL;
        m_itemtable.FindFromTBL(m_Info.RewardItemUID, out iteminfo);

        m_CollectionInfomationLabel.text = BCommonStringTBL.GetStringG(m_Info.TextIndex);

        // When the lookup yields no item, the reward label keeps its previous text.
        if(iteminfo != null)
        {
            m_RewardInfomationLabel.text = BCommonStringTBL.GetStringG(iteminfo.ItemNameIndex);
        }
    }

    private void OnClick()
    {
        Transform Parenttransform = this.transform.parent;

        for (int i = 0; i < Parenttransform.childCount; ++i)
        {
            Transform tempTransform = Parenttransform.GetChild(i);
        }

        if (onClick != null)
        {
            onClick(m_Info.CollectionID);
        }
    }
}
