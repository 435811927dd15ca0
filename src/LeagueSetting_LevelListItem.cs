/*
 * List entry for one difficulty level. Awake finds its Title and Desc labels and sets the title
 * from the string table according to eLevel. OnSelect raises OnSelct with that level.
 */
using UnityEngine;

public class LeagueSetting_LevelListItem : MonoBehaviour
{
    public LEAGUE_LEVEL eLevel;
    public UILabel Title;
    public UILabel Desc;

    /// <summary>
    /// Subscribers receive eLevel. With none attached, OnSelect does nothing.
    /// </summary>
    public event System.Action<LEAGUE_LEVEL> OnSelct;

    private void Awake()
    {
        Title = transform.Find("Title").GetComponent<UILabel>();
        Desc = transform.Find("Desc").GetComponent<UILabel>();
        SetString();
    }

    private void OnSelect()
    {
        if (OnSelct != null)
        {
            OnSelct( eLevel );
        }


    }

    void SetString()
    {
        // Only Title is set here. Extreme and muy extreme share string 1009017, and unlisted
        // levels keep their existing text.
        switch( eLevel )
        {

            case LEAGUE_LEVEL.eLL_EASY:
                Title.text 	= BCommonStringTBL.GetStringG( 1009016 );
                break;

            case LEAGUE_LEVEL.eLL_NORMAL:
                Title.text 	= BCommonStringTBL.GetStringG( 1009015 );
                break;
            case LEAGUE_LEVEL.eLL_HARD:
                Title.text 	= BCommonStringTBL.GetStringG( 1009014 );
                break;

            case LEAGUE_LEVEL.eLL_EXTREME:
                Title.text 	= BCommonStringTBL.GetStringG( 1009017 );
                break;
            case LEAGUE_LEVEL.eLL_MUY_EXTREME:
                Title.text = BCommonStringTBL.GetStringG(1009017);
                break;
        }
    }
}
