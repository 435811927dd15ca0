/*
 * Keeps a fixed row of inventory slots that are created lazily, the first time HideAll or
 * InvenClickDelegate finds slot 0 empty, and are spaced width apart. A fill pass starts with
 * HideAll, which empties every slot and resets the cursor. Show calls then fill the slots from
 * left to right.
 */
using UnityEngine;
using System;

public class CardInvenItemGroup : MonoBehaviour
{
    public CardInvenItem[] CardList = new CardInvenItem[5];
    public float width;
    /// <summary>
    /// Index of the next slot that Show fills; HideAll resets it to 0.
    /// </summary>
    int showcount;

    void initCard()
    {
        for (int i = 0; i < CardList.Length; i++)
        {
            CardList[i] = ICreate.Create<CardInvenItem>(gameObject, "UI/TeamManagement/CardInvenItem");
            // Slot i is placed at x = width * i and keeps its prefab y and z; with width 100, the
            // fifth slot sits at x 400.
            CardList[i].transform.localPosition = new Vector3(width * i, CardList[i].transform.localPosition.y, CardList[i].transform.localPosition.z);
        }
    }

    public CardInvenItem FindInvenCard(PlayerCard card)
    {
        for(int i=0; i<CardList.Length; i++)
        {
            // Matches by unique ID, so a different PlayerCard instance for the same card still
            // matches; empty slots are skipped.
            if (CardList[i].card != null && CardList[i].card.GetUniqueID() == card.GetUniqueID())
            {
                return CardList[i];
            }
        }

        return null;
    }


    public int GetMaxCount()
    {
        return CardList.Length;
    }

    public void HideAll()
    {
        if(CardList[0] == null)
        {
            initCard();
        }

        for (int i = 0; i < CardList.Length; i++)
        {
            CardList[i].OnExit();
        }
        showcount = 0;
    }

    public bool Show(PlayerCard _card, bool bCondition, INVENCARDSTATE state, bool ismat)
    {
        CardList[showcount].OnEnter(_card, bCondition, state, ismat);
        showcount++;

        // Returns false once the slot just filled is the last one. With five slots, the fifth Show
        // call returns false, which signals that no slot is left.
        if (showcount >= CardList.Length)
        {
            return false;
        }

        return true;
    }

    public void InvenClickDelegate(Action<PlayerCard> action)
    {
        if(CardList[0] == null)
        {
            initCard();
        }

        for(int i=0; i<CardList.Length; i++)
        {
            CardList[i].ClickAction = action;
        }
    }
}
