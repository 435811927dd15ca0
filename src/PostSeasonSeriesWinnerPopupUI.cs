/*
 * Popup announcing a finished post-season series. Init calls SetInfo, which turns the previous
 * league end state and the division into a series, sets its icon, and picks a title and
 * description for it. Every description combines string 1011010, a series-specific string and
 * string 1009100. It then looks up the reward for the current end state and league level and shows
 * either a point amount or an item name with a count.
 */
using UnityEngine;

public class PostSeasonSeriesWinnerPopupUI : Mono_UI
{
    public UILabel			Title;
    public UILabel			Desc;
    public UILabel			RewardItemName;
    public UILabel			RewardItemCount;
    public UISprite			SeriesIcon;

    public override void Init()
    {
        SetInfo();
    }

    private void SetInfo()
    {
        // The series is derived from LeagueOldEndState, while the reward below uses
        // LeagueEndState.
        POST_SEASON_MATCH psm = LeagueUtility.ConvertPostseasonMatch(LeagueManager.I.LeagueOldEndState, LeagueManager.LeagueInfo.GetLeagueDivision());

        SeriesIcon.spriteName = Utility.GetPSSeriesIcon(psm);

        // A series value without a case leaves Title and Desc unchanged.
        switch (psm)
        {
            case POST_SEASON_MATCH.ePSM_AL_WC:
                Title.text = BCommonStringTBL.GetStringG(1060375u);
                // The first two strings share a line, and the third goes on the next line.
                Desc.text = string.Format("{0} {1}\n{2}",
                                            BCommonStringTBL.GetStringG(1011010u),
                                            BCommonStringTBL.GetStringG(1060377u),
                                            BCommonStringTBL.GetStringG(1009100u)
                                         );
                break;
            case POST_SEASON_MATCH.ePSM_NL_WC:
                Title.text = BCommonStringTBL.GetStringG(1060376u);
                Desc.text = string.Format("{0} {1}\n{2}",
                                            BCommonStringTBL.GetStringG(1011010u),
                                            BCommonStringTBL.GetStringG(1060378u),
                                            BCommonStringTBL.GetStringG(1009100u)
                                         );
                break;
            // Both division series of a league share the same title and text.
            case POST_SEASON_MATCH.ePSM_AL_DS1:
            case POST_SEASON_MATCH.ePSM_AL_DS2:
                Title.text = BCommonStringTBL.GetStringG(1011008u);
                Desc.text = string.Format("{0} {1}\n{2}",
                                            BCommonStringTBL.GetStringG(1011010u),
                                            BCommonStringTBL.GetStringG(1011011u),
                                            BCommonStringTBL.GetStringG(1009100u)
                                         );
                break;
            case POST_SEASON_MATCH.ePSM_NL_DS1:
            case POST_SEASON_MATCH.ePSM_NL_DS2:
                Title.text = BCommonStringTBL.GetStringG(1011007u);
                Desc.text = string.Format("{0} {1}\n{2}",
                                            BCommonStringTBL.GetStringG(1011010u),
                                            BCommonStringTBL.GetStringG(1011013u),
                                            BCommonStringTBL.GetStringG(1009100u)
                                         );
                break;
            case POST_SEASON_MATCH.ePSM_AL_CS:
                // Both championship series use middle string 1011029 and differ only in their
                // titles.
                Title.text = BCommonStringTBL.GetStringG(1011012u);
                Desc.text = string.Format("{0} {1}\n{2}",
                                            BCommonStringTBL.GetStringG(1011010u),
                                            BCommonStringTBL.GetStringG(1011029u),
                                            BCommonStringTBL.GetStringG(1009100u)
                                         );
                break;
            case POST_SEASON_MATCH.ePSM_NL_CS:
                Title.text = BCommonStringTBL.GetStringG(1011014u);
                Desc.text = string.Format("{0} {1}\n{2}",
                                            BCommonStringTBL.GetStringG(1011010u),
                                            BCommonStringTBL.GetStringG(1011029u),
                                            BCommonStringTBL.GetStringG(1009100u)
                                         );
                break;
            case POST_SEASON_MATCH.ePSM_WS:
                Title.text = BCommonStringTBL.GetStringG(1011016u);
                Desc.text = string.Format("{0} {1}\n{2}",
                                            BCommonStringTBL.GetStringG(1011010u),
                                            BCommonStringTBL.GetStringG(1011017u),
                                            BCommonStringTBL.GetStringG(1009100u)
                                         );
                break;
        }

        BPostSeasonResultRewardInfo info = BLeaguePostSeasonResultTBL.GetData( LeagueManager.I.LeagueEndState, LeagueManager.LeagueInfo.GetLeagueLevel() );

        // Without a reward row for this end state and level, the reward labels are left unchanged.
        if (info == null)
            return;

        ItemInfo rewardInfo = BItemTBL.GetItem( info.RewardItem );

        // Point rewards show a fixed label in RewardItemName and the amount in RewardItemCount.
        if( rewardInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_POINT )
        {
            RewardItemName.text = BCommonStringTBL.GetStringG(1060450u);
            RewardItemCount.text = info.RewardValue.ToString();
        }
        else
        {
            // The second assignment replaces the first. The label ends up as the item's name
            // followed by ": x" and the amount, e.g. ": x3" for a RewardValue of 3, and
            // RewardItemCount is not set on this path.
            RewardItemName.text = BCommonStringTBL.GetStringG(1060449u);
            RewardItemName.text = BCommonStringTBL.GetStringG(rewardInfo.ItemNameIndex) + ": x" + info.RewardValue.ToString();
        }
    }
}
