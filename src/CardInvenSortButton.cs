/*
 * A sort button inside a draggable list. Initialize stores a sort state and a string ID and sets
 * the label from the string table, and a click passes both values out through onClick.
 */
using UnityEngine;

public class CardInvenSortButton : UIDragScrollView
{
    public UIButton m_Button;
    public UILabel m_Label;

    int m_sortState;
    uint m_string;

    public delegate void VoidDelegate(int _sortState, uint _string);
    public VoidDelegate onClick;
    
    public void Initialize(int _index,uint _String, int _State)
    {
        m_sortState = _State;
        m_string = _String;
        m_Label.text = BCommonStringTBL.GetStringG(_String);
      
    }

    void OnClick()
    {
        if (onClick != null)
        {
            onClick(m_sortState,m_string);
        }
    }

}
