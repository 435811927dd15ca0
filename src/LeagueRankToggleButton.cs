/*
 * Keeps a numeric id and, on click, passes it to onClick if a handler is set; SetID changes the id
 * that is reported.
 */
using UnityEngine;

public class LeagueRankToggleButton : MonoBehaviour
{
    public delegate void VoidDelegate(uint _id);
    public VoidDelegate onClick;

    public uint _id = 0;

    public void SetID(uint inputID)
    {
        _id = inputID;
    }

    public void OnClick()
    {
        if (onClick != null)
        {
            onClick(_id);
        }
    }
}
