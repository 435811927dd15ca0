/*
 * One row of card slots, created on first use and filled from left to right. Show adds cards one
 * at a time, HideAll empties the row, and FindInvenCard finds a slot by ItemUniqueID.
 */
using UnityEngine;
using System;

public class CoachInvenItemGroup : MonoBehaviour
{
    public float mWidth;

    public CoachInvenItem[] mCardList = new CoachInvenItem[5];

    private int mShowCount;

    /// <summary>
    /// Slots are spaced mWidth apart on x and keep their own y and z; with mWidth 100 the five
    /// slots sit at 0 to 400.
    /// </summary>
    private void InitializeCardList()
    {
        for (int i = 0; i < mCardList.Length; ++i)
        {
            mCardList[i]    = ICreate.Create<CoachInvenItem>(gameObject, "UI/TeamManagement/Coach/CoachInvenItem");
            mCardList[i].transform.localPosition    = new Vector3(mWidth * i, mCardList[i].transform.localPosition.y, mCardList[i].transform.localPosition.z);
        }
    }

    /// <summary>
    /// Slots with null data are skipped; hidden slots keep their data and can still match.
    /// </summary>
    public CoachInvenItem FindInvenCard(InvenData nInputData)
    {
        for (int i = 0; i < mCardList.Length; ++i)
        {
            if (mCardList[i].mInvenData != null && nInputData.ItemUniqueID == mCardList[i].mInvenData.ItemUniqueID)
            {
                return mCardList[i];
            }
        }

        return null;
    }
    
    public int GetMaxCount()
    {
        return mCardList.Length;
    }

    public void HideAll()
    {
        if (mCardList[0] == null)
        {
            InitializeCardList();
        }

        for (int i = 0; i < mCardList.Length; ++i)
        {
            mCardList[i].Exit();
        }

        mShowCount = 0;
    }

    /// <summary>
    /// Returns false when this call filled the row, as with the fifth card in a row of five;
    /// HideAll resets the counter.
    /// </summary>
    public bool Show(InvenData nInputData, INVENCARDSTATE nInputState, bool nIsMat)
    {
        mCardList[mShowCount].Initialize(nInputData, nInputState, nIsMat);

        mShowCount++;

        if (mShowCount >= mCardList.Length)
            return false;

        return true;
    }

    public void InvenClickDelegate( Action<InvenData> nInputAction )
    {
        if (mCardList[0] == null)
        {
            InitializeCardList();
        }

        for (int i = 0; i < mCardList.Length; ++i)
        {
            mCardList[i].ClickAction = nInputAction;
        }
    }
}
