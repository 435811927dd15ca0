/*
 * A row of inventory slots placed mWidth apart. The slots are created on demand by the first
 * HideAll or InvenClickDelegate and filled left to right by Show. mShowCount is the index of the
 * next free slot and is reset to zero by HideAll.
 */
using UnityEngine;
using System;

public class CommanderInvenItemGroup : MonoBehaviour
{
    public float mWidth;

    /// <summary>
    /// The array length sets how many slots a row has, which CommanderInven reads through
    /// GetMaxCount; the entries stay null until InitializeCardList runs.
    /// </summary>
    public CommanderInvenItem[] mCardList = new CommanderInvenItem[5];

    private int mShowCount;

    private void InitializeCardList()
    {
        for (int i = 0; i < mCardList.Length; i ++)
        {
            mCardList[i] = ICreate.Create<CommanderInvenItem>(gameObject, "UI/TeamManagement/Staff/CommanderInvenItem");
            // Only x changes: x = mWidth * i, so with a width of 100, slot 3 sits at 300.
            mCardList[i].transform.localPosition = new Vector3(mWidth * i, mCardList[i].transform.localPosition.y, mCardList[i].transform.localPosition.z); ;
        }
    }

    public CommanderInvenItem FindInvenCard(StaffCard nInputCard)
    {
        for (int i = 0; i < mCardList.Length; i++)
        {
            // Empty slots are skipped, so a card is found only while it is loaded in this row.
            if ( mCardList[i].mCard != null && nInputCard.GetUniqueID() == mCardList[i].mCard.GetUniqueID()) return mCardList[i];
        }

        return null;
    }

    public int GetMaxCount()
    { 
        return mCardList.Length; 
    }
    
    public void HideAll()
    {
        if (mCardList[0] == null)  InitializeCardList();
        
        for (int i = 0; i < mCardList.Length; i++)
        {
            mCardList[i].Exit();
        }

        mShowCount = 0;
    }

    /// <summary>
    /// HideAll must run before the first Show, and Show must not be called again after it returns
    /// false. A sixth call on five slots would index past the array and throw
    /// IndexOutOfRangeException. For example, the fifth card brings mShowCount to 5, and 5 &gt;= 5
    /// returns false.
    /// </summary>
    public bool Show(StaffCard nInputCard, INVENCARDSTATE nInputState, bool nIsMat)
    {
        mCardList[mShowCount].Initialize(nInputCard, nInputState, nIsMat);
        mShowCount++;

        if ( mShowCount >= mCardList.Length) return false;

        return true;
    }

    public void InvenClickDelegate(Action<StaffCard> nInputAction)
    {
        if (mCardList[0] == null)  InitializeCardList();

        for (int i = 0; i < mCardList.Length; i++)
        {
            mCardList[i].ClickAction = nInputAction;
        }
    }
}
