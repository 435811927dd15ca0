/*
 * Relays animation events: OnShowCard invokes onShowCard only when a handler is set, and OnReset
 * sends the message named functionName, with this GameObject as argument, to each non-null
 * targetList entry, ignoring targets without a matching receiver.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 애니메이션 타이밍 잡아줌.
/// </summary>
internal class AnimationCallBack : animationMessage
{
    public delegate void ShowCarddelegate();

    public ShowCarddelegate onShowCard = null;
    public string functionName = null;

    public List<GameObject> targetList = new List<GameObject>();

    /// <summary>
    /// 카드 보여줌.
    /// </summary>
    public void OnShowCard()
    {
        if (onShowCard != null) onShowCard();
    }

    /// <summary>
    /// 애니메이션 리셋 모드
    /// </summary>
    public void OnReset()
    {
        for (int i = 0; i < targetList.Count; ++i)
        {
            if (null != targetList[i])
                targetList[i].SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
        }
    }
}
