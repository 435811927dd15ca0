/*
 * Two comparers for List.Sort order inventory cards by kind, then by overall rating within the
 * same kind. InvenCardCompareLow sorts ascending and InvenCardCompareHigh descending. Both load
 * each card's base data and report the pair as equal when either load fails.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InvenCardCompareLow : IComparer<InvenPlayerCard>
{
    public int Compare(InvenPlayerCard left, InvenPlayerCard right)
    {
        BPlayerCardBaseInfo leftInfo = new BPlayerCardBaseInfo();
        if (!leftInfo.initialize(left.card.GetCardID()))
        {
            return 0;
        }

        BPlayerCardBaseInfo rightInfo = new BPlayerCardBaseInfo();
        if (!rightInfo.initialize(right.card.GetCardID()))
        {
            return 0;
        }

        if (leftInfo.GetKind() == rightInfo.GetKind())
        {
            // The overall rating is requested with true for any card whose main position is not
            // pitcher, and false for pitchers.
            int leftOverall = leftInfo.GetOveroll(leftInfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER);
            return leftOverall.CompareTo(rightInfo.GetOveroll(rightInfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER));
        }

        return leftInfo.GetKind().CompareTo(rightInfo.GetKind());
    }
}

public class InvenCardCompareHigh : IComparer<InvenPlayerCard>
{
    public int Compare(InvenPlayerCard left, InvenPlayerCard right)
    {
        BPlayerCardBaseInfo leftInfo = new BPlayerCardBaseInfo();
        if (!leftInfo.initialize(left.card.GetCardID()))
        {
            return 0;
        }

        BPlayerCardBaseInfo rightInfo = new BPlayerCardBaseInfo();
        if (!rightInfo.initialize(right.card.GetCardID()))
        {
            return 0;
        }

        if (leftInfo.GetKind() == rightInfo.GetKind())
        {
            // Arguments are swapped to sort descending: right is compared to left for both overall
            // and kind.
            int rightOverall = rightInfo.GetOveroll(rightInfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER);
            return rightOverall.CompareTo(leftInfo.GetOveroll(leftInfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER));
        }

        return rightInfo.GetKind().CompareTo(leftInfo.GetKind());
    }
}
