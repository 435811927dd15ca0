/*
 * Sort header button whose label comes from the common string table or from given text. Clicking
 * it highlights the label and reports the stored sort state and label text to onClickEvent.
 */
using UnityEngine;

public class SortButton : MonoBehaviour
{
    public UIButton m_Button;
    private UILabel m_Label;
    public uint m_LabelIndex;
    public uint m_SortState;

    Color normalColor = new Color(100, 100, 100, 255);
    Color overColor = new Color(255, 255, 255, 255);

    public void Initialize(uint state = 0, uint label = 0)
    {
        // The button needs a child named Label, because FindChild returns null otherwise and the
        // GetComponent call then throws.
        m_Label = m_Button.transform.FindChild("Label").GetComponent<UILabel>();
        m_LabelIndex = label;
        m_SortState = state;

        // A label index of 0, the default, keeps whatever text the prefab's label already has.
        if (m_LabelIndex > 0)
        {
            m_Label.text = BCommonStringTBL.GetStringG(m_LabelIndex);
        }
    }

    public void Initialize(uint state, string label)
    {
        m_Label = m_Button.transform.FindChild("Label").GetComponent<UILabel>();
        m_SortState = state;
        m_Label.text = label;
    }

    public System.Action<uint,string> onClickEvent;
    public void OnClick()
    {
        if(onClickEvent != null)
        {
            
            // The highlight is applied only when a listener is attached.
            m_Label.color = overColor;
            onClickEvent(m_SortState, m_Label.text);
        }
    }
}
