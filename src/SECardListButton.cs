/*
 * List button that shows a label from the common string table and, when clicked, passes its stored
 * SECARDUID to the onClick delegate if one is set.
 */
using UnityEngine;

internal class SECardListButton : UIDragScrollView //List의 특성을 상속받는다
{
    private BCommonStringTBL m_commonStringTBL;

    //Delegate 선언
    public delegate void VoidDelegate(uint _id);
    public VoidDelegate onClick;

    public UIButton m_Button;
    public UILabel m_Label;
    public uint SECARDUID;

    //초기화
    public void Initialize(int _index, uint _String, uint _id)
    {
        // The string table is read through GlobalData's level manager, so that manager must be set
        // before the button is initialized.
        m_commonStringTBL = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL)) as BCommonStringTBL;
        SECARDUID = _id;

        m_Label.text = m_commonStringTBL.GetString(_String);

        m_Button.gameObject.SetActive(true);
    }

    private void OnClick()
    {
        Transform Parenttransform = this.transform.parent;        

        for(int i = 0; i < Parenttransform.childCount; ++i)
        {
            Transform tempTransform = Parenttransform.GetChild(i);          
        }

        if(onClick != null)
        {
            onClick(SECARDUID);
        }
    }
}
