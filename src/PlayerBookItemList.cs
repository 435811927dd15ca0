/*
 * Holds a PlayerBookItem array initialized to eight slots and a uint list created in Awake; Update
 * and OnClick do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerBookItemList : UIDragScrollView
{
    public PlayerBookItem[] _CardList = new PlayerBookItem[8];


    private List<uint> CardInfo;
    public delegate void VoidDelegate();

    public VoidDelegate onClick;
    void Awake()
    {
        CardInfo = new List<uint>();
    }

    void Update()
    {
    }

    void OnClick()
    {
    }
}
