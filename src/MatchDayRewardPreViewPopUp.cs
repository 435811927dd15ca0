/*
 * Shows the match-day ranking reward tiers in a popup. Awake looks up the icon, the labels and
 * seven tier toggles under the Frame child. Init fills each toggle label with its tier's rank
 * range and shows the current rank. The toggle handlers redraw the reward detail for tiers 1 to 7.
 * Awake must run before Init or UpdateRewardInfo, since both use the components it finds.
 */
using UnityEngine;

public class MatchDayRewardPreViewPopUp : Mono_UI
{
    UILabel CurrentRank;
    UITexture RewardIcon;
    UILabel RewardIconCount;
    UILabel RewardItemName;

    /// <summary>
    /// Seven slots, one per reward tier. Awake fills them from children named Toggle1 to Toggle7,
    /// so the array length fixes how many such children must exist.
    /// </summary>
    UIToggle[] RewardToggle = new UIToggle[7];

    UILabel[] RewardLabel = new UILabel[7];

    /// <summary>
    /// Public, so it is assigned outside Awake. It shows the tier's second reward item, or is empty
    /// when that item lookup returns null.
    /// </summary>
    public UILabel RewardItem2;
    public void Awake()
    {
        UnityEngine.Transform transTmpFrame = base.transform.Find("Frame");

        CurrentRank = transTmpFrame.Find("CurrentRank").GetComponent<UILabel>();
        RewardIcon = transTmpFrame.Find("RewardIcon").GetComponent<UITexture>();

        RewardIconCount = RewardIcon.transform.Find("RewardIconCount").GetComponent<UILabel>();
        RewardItemName = RewardIcon.transform.Find("RewardItemName").GetComponent<UILabel>();

        for (int count = 0; count < RewardToggle.Length; count++)
        {
            RewardToggle[count] = transTmpFrame.Find("Toggle" + (count + 1).ToString()).GetComponent<UIToggle>();
            RewardLabel[count] = RewardToggle[count].transform.Find("Label").GetComponent<UILabel>();
        }
    }

    public override void Init()
    {
        this.gameObject.SetActive(true);

        // Resets the detail area to tier 1 each time the popup opens.
        UpdateRewardInfo(1);

        for (int i = 0; i < RewardToggle.Length; i++)
        {
            // Array slot i maps to the 1-based tier i + 1 in the reward table.
            MatchDay_RewardInfo kMatchDayRewardInfo = MatchDay_RewardTBL.GetRewardInfo(i + 1);
            // The first three tiers format their label with minrank alone. From tier 4 on, the
            // label is formatted with both minrank and maxrank, so slot 3 shows tier 4's range.
            if (i == 0)
            {
                RewardLabel[i].text = string.Format(BCommonStringTBL.GetStringG(1170141),
                                                    kMatchDayRewardInfo.minrank.ToString());
            }
            else if (i == 1)
            {
                RewardLabel[i].text = string.Format(BCommonStringTBL.GetStringG(1170141),
                                                    kMatchDayRewardInfo.minrank.ToString());

            }
            else if (i == 2)
            {
                RewardLabel[i].text = string.Format(BCommonStringTBL.GetStringG(1170141),
                                                    kMatchDayRewardInfo.minrank.ToString());
            }
            else
            {
                RewardLabel[i].text = string.Format(BCommonStringTBL.GetStringG(1060292),
                kMatchDayRewardInfo.minrank.ToString(),
                kMatchDayRewardInfo.maxrank.ToString());
            }
        }

         // A rank of 0 is shown as a dash rather than a number.
         if (Singlton<MatchDayManager>.I.rank == 0)
            CurrentRank.text = "-";
         else
            CurrentRank.text = Singlton<MatchDayManager>.I.rank.ToString();
    }

    public void OnExit()
    {
        this.gameObject.SetActive(false);
    }

    void UpdateRewardInfo(int idx)
    {
        MatchDay_RewardInfo kMatchDayRewardInfo = MatchDay_RewardTBL.GetRewardInfo(idx);

        // Only itemindex[0] and Itemnum[0] feed the icon, name and count. The second entry goes
        // only to RewardItem2.
        ItemInfo kItemInfo1 = BItemTBL.GetItem((uint)kMatchDayRewardInfo.itemindex[0]);
        ItemInfo kItemInfo2 = BItemTBL.GetItem((uint)kMatchDayRewardInfo.itemindex[1]);

        RewardIcon.mainTexture = BItemTBL.GetItemIconTexture(kItemInfo1);
        RewardItemName.text = BCommonStringTBL.GetStringG(kItemInfo1.ItemNameIndex);
        RewardIconCount.text = "x" + kMatchDayRewardInfo.Itemnum[0].ToString();

        if (kItemInfo2 != null)
        {
            RewardItem2.text = BCommonStringTBL.GetStringG(kItemInfo2.ItemNameIndex) + " x" + kMatchDayRewardInfo.Itemnum[1].ToString();
        }
        else
        {
            RewardItem2.text = string.Empty;
        }
    }


    /// <summary>
    /// Each OnToggleN passes the 1-based tier N, which matches slot N - 1 of RewardToggle.
    /// </summary>
    public void OnToggle1()
    {
        UpdateRewardInfo(1);
    }

    public void OnToggle2()
    {
        UpdateRewardInfo(2);
    }

    public void OnToggle3()
    {
        UpdateRewardInfo(3);
    }

    public void OnToggle4()
    {
        UpdateRewardInfo(4);
    }

    public void OnToggle5()
    {
        UpdateRewardInfo(5);
    }

    public void OnToggle6()
    {
        UpdateRewardInfo(6);
    }

    public void OnToggle7()
    {
        UpdateRewardInfo(7);
    }





}
