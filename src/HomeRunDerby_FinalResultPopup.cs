/*
 * Fills the final-result popup with the two final-round players, one per league. For AL and then
 * NL, it looks up the participant at the manager's final-round index. It shows that player's
 * photo, joined name, home-run count and best distance in feet, taken from that league's
 * final-round record. It then marks the champion league's WinLose label blue and the other
 * league's red. All data comes from the LeagueManager's home-run derby manager, so that state must
 * be set before SetUpPlayerCard runs.
 */
using UnityEngine;
using System;

public class HomeRunDerby_FinalResultPopup : Mono_UI
{
    public Transform ALGroup;
    public Transform NLGroup;

    void Awake()
    {
    }

    public override void Init()
    {
    }

    public void SetActive(bool bActive)
    {
        this.gameObject.SetActive(bActive);
    }

    public void SetUpPlayerCard()
    {
        var ALList = Singlton<LeagueManager>.I.m_HomeRunDerbyManager.GetALParticipant();
        var NLList = Singlton<LeagueManager>.I.m_HomeRunDerbyManager.GetNLParticipant();

        int Index = Singlton<LeagueManager>.I.m_HomeRunDerbyManager.ALFinalRoundPlayerIndex;

        BPlayerCardBaseInfo PlayerCard = new BPlayerCardBaseInfo();
        PlayerCard.initialize(ALList[Index].GetCardID());
        string FileName = PlayerCard.GetPhotoFileName();
        Texture2D photoTex2D = Singlton<AssetBundleManager>.I.LoadData_Object(FileName) as Texture2D;

        // If the load fails, the texture keeps whatever photo it showed before.
        if (photoTex2D != null)
            ALGroup.transform.FindChild("Photo").GetComponent<UITexture>().mainTexture = photoTex2D;

        // First and last names are joined with the ^& marker and passed through
        // Utility.GetLinePeedText before display.
        ALGroup.transform.FindChild("Name").GetComponent<UILabel>().text = Utility.GetLinePeedText(string.Format("{0}^&{1}", PlayerCard.GetFirstName(), PlayerCard.GetLastName()));
        ALGroup.transform.FindChild("Hr_Count").GetComponent<UILabel>().text = Singlton<LeagueManager>.I.m_HomeRunDerbyManager.ALFinalRoundRecord.m_HomeRunCount.ToString();
        // Distance is scaled by 3.28084 and truncated, so a best distance of 130.2 is shown as 427
        // ft.
        ALGroup.transform.FindChild("Distance_Count").GetComponent<UILabel>().text = string.Format("{0} ft", (int)(Singlton<LeagueManager>.I.m_HomeRunDerbyManager.ALFinalRoundRecord.m_fBestDist * 3.28084f));

        Index = Singlton<LeagueManager>.I.m_HomeRunDerbyManager.NLFinalRoundPlayerIndex;

        PlayerCard = new BPlayerCardBaseInfo();
        PlayerCard.initialize(NLList[Index].GetCardID());
        FileName = PlayerCard.GetPhotoFileName();
        photoTex2D = Singlton<AssetBundleManager>.I.LoadData_Object(FileName) as Texture2D;

        if (photoTex2D != null)
            NLGroup.transform.FindChild("Photo").GetComponent<UITexture>().mainTexture = photoTex2D;

        NLGroup.transform.FindChild("Name").GetComponent<UILabel>().text = Utility.GetLinePeedText(string.Format("{0}^&{1}", PlayerCard.GetFirstName(), PlayerCard.GetLastName()));
        NLGroup.transform.FindChild("Hr_Count").GetComponent<UILabel>().text = Singlton<LeagueManager>.I.m_HomeRunDerbyManager.NLFinalRoundRecord.m_HomeRunCount.ToString();
        NLGroup.transform.FindChild("Distance_Count").GetComponent<UILabel>().text = string.Format("{0} ft", (int)(Singlton<LeagueManager>.I.m_HomeRunDerbyManager.NLFinalRoundRecord.m_fBestDist * 3.28084f));

        // Any champion value other than AL takes the else branch, so NL is shown as the winner
        // whenever AL is not.
        if (Singlton<LeagueManager>.I.m_HomeRunDerbyManager.m_ChampionLeague == TEAM_LEAGUE.AL)
        {
            UILabel Label = ALGroup.transform.FindChild("WinLose").GetComponent<UILabel>();
            Label.text = BCommonStringTBL.GetStringG(220700u);
            Label.color = Color.blue;

            Label = NLGroup.transform.FindChild("WinLose").GetComponent<UILabel>();
            Label.text = BCommonStringTBL.GetStringG(220701u);
            Label.color = Color.red;

        }
        else
        {
            UILabel Label = NLGroup.transform.FindChild("WinLose").GetComponent<UILabel>();
            Label.text = BCommonStringTBL.GetStringG(220700u);
            Label.color = Color.blue;

            Label = ALGroup.transform.FindChild("WinLose").GetComponent<UILabel>();
            Label.text = BCommonStringTBL.GetStringG(220701u);
            Label.color = Color.red;
        }
    }
}
