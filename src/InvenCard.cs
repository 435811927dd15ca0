/*
 * Wraps a player card with its inventory display state, a material flag and a sort index that the
 * CardInven filters renumber.
 */
using UnityEngine;

public class InvenCard
{
    private INVENCARDSTATE mState;
    public int mDefaultIndex;
    private bool IsMat;

    public INVENCARDSTATE GetState()
    {
        return mState;
    }

    public bool GetIsMat()
    {
        return IsMat;
    }

    /// <summary>
    /// Sets both values at once; the overloads below change one each.
    /// </summary>
    public void SetState(INVENCARDSTATE nInputState, bool nIsMat)
    {
        mState = nInputState;
        IsMat = nIsMat;
    }

    public void SetState(INVENCARDSTATE nInputState)
    {
        mState = nInputState;
    }

    public void SetMat(bool nIsMat)
    {
        IsMat = nIsMat;
    }
}

public class InvenPlayerCard : InvenCard
{
    public PlayerCard card;
}
