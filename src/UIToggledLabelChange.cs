/*
 * Recolours labels to follow a UIToggle on the same object. Awake registers Toggle on the toggle's
 * onChange and finds a child named Label. Each change then sets that label and every entry in
 * labelList to SelectColor when checked, or to NormalColor when not.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// NGUI UIToggleの状態によってLabelの色を変更 
/// </summary>
public class UIToggledLabelChange : MonoBehaviour
{
    /// <summary>
    /// 非選択時の色
    /// </summary>
    public UnityEngine.Color NormalColor;
    /// <summary>
    /// 選択時の色
    /// </summary>
    public UnityEngine.Color SelectColor;

    /// <summary>
    /// 前景色を変えたいLabel
    /// </summary>
    UILabel label = null;

    public List<UILabel> labelList;

    void Awake()
    {
        UIToggle uitoggle = this.GetComponent<UIToggle>();
        EventDelegate.Add(uitoggle.onChange, Toggle);
        
        if (null == label)
        {
            label = transform.Find("Label").GetComponent<UILabel>();
        }
    }

    /// <summary>
    /// NGUIのUIToggleから呼ばれる
    /// </summary>
    public void Toggle()
    {
        // While the component is disabled, changes are ignored, and the colours stay as they are
        // until a change arrives after it is enabled again.
        if (this.enabled) //スクリプトが有効かどうか
        {
            // UIToggle.current is the toggle raising the event, so this reads the state that has
            // just changed.
            if (UIToggle.current.value)
            {
                this.label.color = this.SelectColor;

                for(int i=0; i<labelList.Count; i++)
                {
                    labelList[i].color = this.SelectColor;
                }

            }
            else
            {
                this.label.color = this.NormalColor;

                for (int i = 0; i < labelList.Count; i++)
                {
                    labelList[i].color = this.NormalColor;
                }
            }
        }
    }
}
