/*
 * Shows a reward pop-up for up to two items: Awake caches the first reward's icon and label under
 * RP_Frame, OnEnter shows the object and fills the labels from the item and string tables, and
 * OnClose hides it.
 */
using UnityEngine;

public class MatchDayRewardPopUp : Mono_UI
{
    UITexture RewardIcon;
    UILabel RewardName;
    /// <summary>
    /// This label is never found in Awake, so it has to be assigned from outside this class before
    /// OnEnter runs.
    /// </summary>
    public UILabel RewardName2;

	public void Awake ()
    {
        Transform Frame = this.transform.Find("RP_Frame");
        RewardIcon = Frame.Find("RewardIcon").GetComponent<UITexture>();
        RewardName = Frame.Find("RewardName").GetComponent<UILabel>();
    }

    public override void Init()
    {
    }

    public void OnClose()
    {
        this.gameObject.SetActive(false);
    }

    public void OnEnter(int UID1, int count, int UID2, int count2)
    {
        this.gameObject.SetActive(true);

        ItemInfo Item1 = BItemTBL.GetItem((uint)UID1);
        RewardIcon.mainTexture = BItemTBL.GetItemIconTexture(Item1);
        // The count is added after the item's name string, so a count of 3 appends " x3".
        RewardName.text = BCommonStringTBL.GetStringG(Item1.ItemNameIndex) + " x" + count.ToString();

        ItemInfo Item2 = BItemTBL.GetItem((uint)UID2);
        // If UID2 has no table entry, the second label is cleared so text from an earlier reward
        // is not left showing.
        if (Item2 != null)
            RewardName2.text = BCommonStringTBL.GetStringG(Item2.ItemNameIndex) + " x" + count2.ToString();
        else
            RewardName2.text = string.Empty;

    }
}
