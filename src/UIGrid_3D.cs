/*
 * Drives a horizontally scrolling NGUI grid whose selection is the child nearest the panel's
 * centre. CheckMoveAmount and CheckReposition project the scroll view's current momentum onto the
 * panel's clip offset and pick the child whose x lies closest to that landing point, reporting it
 * through onSelectChange. CheckMoveAmount then springs the panel onto that child. CheckReposition
 * instead rotates the child order near either end so the row wraps round. UpdateAnimation scales,
 * fades, shifts and layers each child's Logo by its distance from the clip centre, and the
 * Reposition override centres the middle child after a normal layout.
 */
using UnityEngine;

/// <summary>
/// 3D用スワイプ
/// </summary>
public class UIGrid_3D : UIGrid
{
    public delegate void SelectChange(UIDragScrollView item);
    /// <summary>
    /// Index of the selected child, set by CheckMoveAmount and by the Reposition override and read
    /// by GetCurrentItem; CheckReposition leaves it unchanged.
    /// </summary>
    private int m_CurIndex;
    public SelectChange onSelectChange;
    /// <summary>
    /// Logo scale, alpha and sideways offset reach these three values at the edge of
    /// UpdateAnimation's range, and reach 1, 1 and 0 at the centre.
    /// </summary>
    public float m_MinScale = 0.5f;
    public float m_MinAlpha = 0.2f;
    public float m_MinPosDistance = 80.0f;

    /// <summary>
    /// 現在の要素を取得
    /// </summary>
    /// <returns></returns>
    public UIDragScrollView GetCurrentItem()
    {
        // m_CurIndex starts at 0, so with no children GetChild throws.
        return transform.GetChild(m_CurIndex).GetComponent<UIDragScrollView>();
    }

    /// <summary>
    /// ドラッグスクロールのチェック
    /// </summary>
    public void CheckMoveAmount()
    {
        UIScrollView scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (scrollView == null) return;
        // Centre the content within the scroll view
        Vector3 pickVector = scrollView.transform.InverseTransformPoint(scrollView.currentMomentum);
        Vector3 zeroVector = scrollView.transform.InverseTransformPoint(Vector3.zero);
        Vector3 amount = pickVector - zeroVector;
        // Clip offset minus the momentum is the x the panel centre is heading to, and every child
        // is measured against it.
        float baseClipRegion = scrollView.panel.clipOffset.x - amount.x;
        float calcLength = float.MaxValue;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            var length = baseClipRegion - child.localPosition.x;
            // calcLength starts at float.MaxValue, so the first child always wins and later ones
            // win only when strictly closer, so ties keep the lower index. onSelectChange fires on
            // every improvement, not only for the final child.
            if (Mathf.Abs(calcLength) > Mathf.Abs(length))
            {
                calcLength = length;
                m_CurIndex = i;
                if (onSelectChange != null) onSelectChange(child.GetComponent<UIDragScrollView>());
            }
        }
        // Adding the gap to the nearest child sets the target on that child; e.g. clip offset 100,
        // momentum x 30 and a child at 60 give calcLength 10 and a move of 40.
        amount.x += calcLength;
        SpringPanel.Begin(scrollView.gameObject, scrollView.transform.localPosition + amount, 13f);
    }

    /// <summary>
    /// リオーダー
    /// </summary>
    public void CheckReposition()
    {
        UIScrollView scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (scrollView == null) return;
        Vector3 pickVector = scrollView.transform.InverseTransformPoint(scrollView.currentMomentum);
        Vector3 zeroVector = scrollView.transform.InverseTransformPoint(Vector3.zero);
        Vector3 amount = pickVector - zeroVector;
        float baseClipRegion = scrollView.panel.clipOffset.x - amount.x;
        float calcLength = float.MaxValue;
        // Index of the nearest child, used as the start point for the wrap below.
        int num = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            float length = baseClipRegion - child.localPosition.x;
            if (Mathf.Abs(calcLength) > Mathf.Abs(length))
            {
                calcLength = length;
                num = i;
                UIDragScrollView ds = child.GetComponent<UIDragScrollView>();
                // Children without a UIDragScrollView can still be nearest but are not reported.
                if (ds != null && onSelectChange != null) onSelectChange( ds );

            }
        }


        // 左端
        if(scrollView.panel.clipOffset.x < (scrollView.panel.baseClipRegion.z/2) - (cellWidth/2))
        {
            // Near the left end (clip offset below half the panel width minus half a cell) and
            // moving in +x, the layout restarts after the nearest child. With a 400-wide panel and
            // 100-wide cells, index is 2 + 2 = 4.
            if (amount.x > 0)
            {
                int index = (int)(scrollView.panel.baseClipRegion.z / 2 / cellWidth) + 2;
                // E.g. 10 children, a 400-wide panel, 100-wide cells and clip offset 100 give -((8
                // * 100) - 400 + (100 - 150)) = -350.
                amount.x = -((((transform.childCount) - (index - 2)) * cellWidth) - (cellWidth * index) + (scrollView.panel.clipOffset.x - ((scrollView.panel.baseClipRegion.z / 2) - (cellWidth / 2))));
                Reposition(num + index, amount);
            }
        }
        // 右端
        else if (scrollView.panel.clipOffset.x > ((transform.childCount) * cellWidth) - ((scrollView.panel.baseClipRegion.z / 2) + (cellWidth / 2)))
        {
            // Near the right end (clip offset past the row length minus half the panel and half a
            // cell) and moving in -x, the layout restarts before the nearest child.
            if (amount.x < 0)
            {
                int index = 2;
                // The fraction of half the panel width in cells chooses the step back: above one
                // half it is one child, otherwise two; e.g. 450 / 2 / 100 = 2.25 keeps 2.
                if ((scrollView.panel.baseClipRegion.z / 2 / cellWidth) % 1f > 0.5f)
                {
                    index = 1;
                }
                amount.x = -((scrollView.panel.baseClipRegion.z % cellWidth) + (scrollView.panel.clipOffset.x - (((transform.childCount) * cellWidth) - ((scrollView.panel.baseClipRegion.z / 2) + (cellWidth / 2)))));
                Reposition(num - index, amount);
            }
        }
    }
    /// <summary>
    /// Lays the children out again from child index, wrapping past the last one, so that child
    /// takes the first cell; then resets the scroll view and moves it by pos.
    /// </summary>
    public void Reposition(int index, Vector3 pos)
    {
        // Only one wrap is applied, so index must lie within one child count of the valid range;
        // e.g. with 10 children, -3 becomes 7 and 12 becomes 2.
        if (index < 0)
        {
            index = transform.childCount + index;
        }
        if (index >= transform.childCount)
        {
            index -= transform.childCount;
        }
        Transform t = transform;
        int x = 0;
        int y = 0;
        // The loop runs childCount times while index walks once round, so each child is visited
        // once.
        for (int i = 0; i < t.childCount; ++i)
        {
            Transform child = t.GetChild(index);
            // An inactive child is skipped, but index still advances so the next pass reads the
            // following child.
            if (!NGUITools.GetActive(child.gameObject) && hideInactive)
            {
                if (++index >= t.childCount) index = 0;
                continue;
            }
            // Keeps each child's z; only x and y come from its grid cell.
            float depth = child.localPosition.z;

            child.localPosition = arrangement == Arrangement.Horizontal ?
                new Vector3(cellWidth * x, -cellHeight * y, depth) :
                new Vector3(cellWidth * y, -cellHeight * x, depth);

            // With maxPerLine 0 the line never breaks and y stays 0.
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
            ++index;
            if (index >= t.childCount)
            {
                index = 0;
            }
        }
        
        UIScrollView scroll = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (scroll != null)
        {
            // ResetPosition comes first, so pos is applied from the reset position rather than
            // from the old scroll offset.
            scroll.ResetPosition();
            scroll.MoveRelative(pos);
        }
    }
    /// <summary>
    /// アニメーションの更新
    /// </summary>
    public void UpdateAnimation()
    {
        UIScrollView scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (scrollView == null) return;

        Vector3 scale = new Vector3(1f,1f,1f);

        // Half the panel width plus half a cell; a child closer than this to the clip centre is
        // interpolated, and one farther away gets the minimum values.
        float physicsLength = (scrollView.panel.baseClipRegion.z/2) + (cellWidth / 2);
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            float length = GetAbsCentorToDistance(child.localPosition.x);
            if (length < physicsLength)
            {
                // The factor is 1 at the centre and 0 at the edge; e.g. physicsLength 250 with a
                // child 50 away gives 0.8, so scale is 0.9 when m_MinScale is 0.5.
                float v = Mathf.Lerp(m_MinScale, 1f, (physicsLength - length) / physicsLength);
                float alpha = Mathf.Lerp(m_MinAlpha, 1f, (physicsLength - length) / physicsLength);
                float posLength = Mathf.Lerp(m_MinPosDistance, 0f, (physicsLength - length) / physicsLength);
                // A child right of centre shifts its Logo left, and a child left of centre shifts
                // it right, so side logos lean toward the centre.
                if (child.localPosition.x > scrollView.panel.clipOffset.x)
                {
                    child.Find("Logo").localPosition = new Vector3(-posLength, 0f, 0f);
                }
                else
                {
                    child.Find("Logo").localPosition = new Vector3(posLength, 0f, 0f);
                }
                child.Find("Logo").localScale = scale * v;
                child.Find("Logo").GetComponent<UIWidget>().alpha = alpha;
                // With the default m_MinScale of 0.5, only a child within 2% of physicsLength of
                // the centre reaches 0.99 and is raised to depth 2, above its neighbours.
                if(v >= 0.99f)
                {
                    child.Find("Logo").GetComponent<UIWidget>().depth = 2;
                }
                else
                {
                    child.Find("Logo").GetComponent<UIWidget>().depth = 1;
                }
            }
            else
            {
                child.Find("Logo").localScale = scale * m_MinScale;
                child.Find("Logo").GetComponent<UIWidget>().alpha = m_MinAlpha;
                child.Find("Logo").GetComponent<UIWidget>().depth = 1;
                if (child.localPosition.x > scrollView.panel.clipOffset.x)
                {
                    child.Find("Logo").localPosition = new Vector3(-m_MinPosDistance, 0f, 0f);
                }
                else
                {
                    child.Find("Logo").localPosition = new Vector3(m_MinPosDistance, 0f, 0f);
                }
            }
        }
    }

    /// <summary>
    /// 現在のセンター位置から指定位置までの距離を求める
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    float GetAbsCentorToDistance(float pos)
    {
        // Assumes a parent UIScrollView; its only caller, UpdateAnimation, has already checked
        // this.
        UIScrollView scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        float length = 0f;
        if (pos > scrollView.panel.clipOffset.x)
        {
            length = pos - scrollView.panel.clipOffset.x;
        }
        else
        {
            length = scrollView.panel.clipOffset.x - pos;
        }
        return length;
    }

    /// <summary>
    /// After a normal layout, centres the middle child (childCount/2) and reports it as the
    /// selection. With no children it only does the normal layout.
    /// </summary>
    public override void Reposition()
    {
        base.Reposition();
        UIScrollView scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (scrollView == null || scrollView.panel == null) return;
        if (transform.childCount == 0) return;
        // 5 children give index 2; 4 children also give 2, the right-hand one of the two middle
        // children.
        m_CurIndex = (transform.childCount / 2);
        Transform trans = transform.GetChild(m_CurIndex);
        if( onSelectChange != null )
        {
            onSelectChange( trans.GetComponent<UIDragScrollView>() );
        }

        // E.g. clip offset 0 and a child at 200 give a relative move of -200.
        Vector3 amount = new Vector3(scrollView.panel.clipOffset.x - trans.localPosition.x, 0f, 0f);
        scrollView.MoveRelative(amount);
    }
}
