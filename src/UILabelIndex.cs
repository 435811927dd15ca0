/*
 * On Start, sets the sibling UILabel's text from BCommonStringTBL.GetStringG(m_Index), unless
 * m_Index is zero or negative.
 */
using UnityEngine;

/// <summary>
/// プルダウン項目をストリングテーブルから取得
/// </summary>
[AddComponentMenu("NGUI/Wrap/LabelIndex")]
public class UILabelIndex : MonoBehaviour
{
	[HideInInspector][SerializeField] public int m_Index = 0;
	
	void Start () {
        if(m_Index > 0)
        {
      		var str = BCommonStringTBL.GetStringG((uint)m_Index);
          	GetComponent<UILabel>().text = str;
        }
	}
}
