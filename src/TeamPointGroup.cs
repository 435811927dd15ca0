/*
 * Shows the player's team points as a progress bar and a percentage. It places the group according
 * to the screen type it is set up for. It also opens an info popup whose two labels are filled
 * from the string table on first use.
 */
using UnityEngine;


public class TeamPointGroup : MonoBehaviour
{
    TEAMPOINTTYPE m_eType;

    //UI group
    public GameObject		m_This;

    //Up
    public UIProgressBar		m_TeamPointProgressBar;
    public UILabel			m_TeamPoint;
    public UILabel			m_PercentLabel;
    public UIButton			m_InfoButton;

    //Down
    public GameObject		m_InfoPopup;
    public UILabel			m_InfoLabel;
    public UILabel			m_InfoLabel2;

    public void SettingType(TEAMPOINTTYPE nInputType)
    {
        float fBarMax = (float)BGameCommonTBL.GetTeamPointMax();
        float fProgress = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nTeamPoint;
        // The bar value is clamped to 1 but the label is not: 1500 points with a maximum of 1000
        // fills the bar and shows +150.00 %.
        fProgress /= fBarMax;
        m_TeamPointProgressBar.value = fProgress > 1.0f ? 1.0f : fProgress;

        fProgress *= 100f;
        m_PercentLabel.text = string.Format("+{0:F2} %", fProgress);

        m_InfoPopup.SetActive(false);

        m_eType = nInputType;

        // The four listed types use their own enum value as the UIPosition index; any other type
        // uses position 0.
        switch (m_eType)
        {
            case TEAMPOINTTYPE.POSITION:
            case TEAMPOINTTYPE.RANKUP:
            case TEAMPOINTTYPE.LEAGUEEND:
            case TEAMPOINTTYPE.LEAGUESTART:
                m_This.GetComponent<UIPosition>().SetChangePosition((int)m_eType);
                break;
            default:
                m_This.GetComponent<UIPosition>().SetChangePosition((int)0);
                break;
        }
    }

    public void OnclickInfoButton()
    {
        m_InfoPopup.SetActive(true);

        // Text is built only while the first label is empty, so later opens reuse it. The [rrggbb]
        // prefixes are NGUI color tags.
        if (m_InfoLabel.text.Length == 0)
        {
            string	TempSTR = string.Empty;
            string  TempSTR2 = string.Empty;

            TempSTR = string.Format("[fb0009]{0} ", BCommonStringTBL.GetStringG(7000781));
            TempSTR += "\n";
			TempSTR += "\n";
			TempSTR += string.Format("[ffffff]{0} ", BCommonStringTBL.GetStringG(7000855));

            m_InfoLabel.text = TempSTR;

            TempSTR2 += string.Format("[fb0009]{0}", BCommonStringTBL.GetStringG(7000856));
            TempSTR2 += "\n";
            TempSTR2 += "\n";
            TempSTR2 += string.Format("[ffffff]{0}", BCommonStringTBL.GetStringG(7000857));
            m_InfoLabel2.text = TempSTR2;
        }
    }

    public void OnClickClosePopup()
    {
        m_InfoPopup.SetActive(false);
    }
}
