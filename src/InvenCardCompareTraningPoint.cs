/*
 * Comparers for sorting InvenPlayerCard lists; all of them except InvenCardDefault sort in
 * descending order. The first two compare a card value and break ties by the overall rating from
 * each card's base info, passing whether the card's main position is not pitcher. The last two
 * order by mDefaultIndex, ascending and descending respectively.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 비교 훈련 포인트 순. 동점자는 오버롤 높은 순
/// </summary>
public class InvenCardCompareTraningPoint : IComparer<InvenPlayerCard>
{
    public int Compare(InvenPlayerCard left, InvenPlayerCard right)
    {
        BPlayerCardBaseInfo lInfo = new BPlayerCardBaseInfo();

        // If either card's base info fails to load, the pair is treated as equal.
        if(false == lInfo.initialize(left.card.GetCardID()))
        {
            return 0;
        }

        BPlayerCardBaseInfo rInfo = new BPlayerCardBaseInfo();
        if (false == rInfo.initialize(right.card.GetCardID()))
        {
            return 0;
        }

        if (left.card.GetCurrentStatPoint() == right.card.GetCurrentStatPoint())
        {
            return rInfo.GetOveroll(rInfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER).CompareTo(lInfo.GetOveroll(lInfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER));
        }

        // Comparing right to left gives descending order, so a card with 30 points sorts before
        // one with 20.
        return right.card.GetCurrentStatPoint().CompareTo(left.card.GetCurrentStatPoint());
    }
}

/// <summary>
/// 최대돌파,(최대성장) 순. 동점자는 오버롤 높은 순
/// </summary>
public class InvenCardCompareRankup : IComparer<InvenPlayerCard>
{
    public int Compare(InvenPlayerCard left, InvenPlayerCard right)
    {
        BPlayerCardBaseInfo lInfo = new BPlayerCardBaseInfo();

        if (false == lInfo.initialize(left.card.GetCardID()))
        {
            return 0;
        }

        BPlayerCardBaseInfo rInfo = new BPlayerCardBaseInfo();
        if (false == rInfo.initialize(right.card.GetCardID()))
        {
            return 0;
        }

        if (lInfo.GetMaxMix() == rInfo.GetMaxMix())
        {
            return rInfo.GetOveroll(rInfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER).CompareTo(lInfo.GetOveroll(lInfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER));
        }

        // Compares right to left on the maximum mix value, so higher values come first.
        return rInfo.GetMaxMix().CompareTo(lInfo.GetMaxMix());
    }
}

/// <summary>
/// 기본 순
/// </summary>
public class InvenCardDefault : IComparer<InvenPlayerCard>
{
    public int Compare(InvenPlayerCard left, InvenPlayerCard right)
    {
        return left.mDefaultIndex.CompareTo(right.mDefaultIndex);
    }
}

/// <summary>
/// 최근획득 순
/// </summary>
public class InvenCardLately : IComparer<InvenPlayerCard>
{
    public int Compare(InvenPlayerCard left, InvenPlayerCard right)
    {
        // The operands are reversed, so the larger default index sorts first.
        return right.mDefaultIndex.CompareTo(left.mDefaultIndex);
    }
}
