/*
 * Keeps one button in Group selected: Awake selects the button at StartSelect, and any later click
 * first clears every currently selected button through OnSelect.
 */
using UnityEngine;
using System.Collections.Generic;

public class BottomBtnGroup : MonoBehaviour {

	public int StartSelect;
	public List<BottomBtn> Group = new List<BottomBtn>();

	// Use this for initialization
	void Awake () {
		SetSetlect(StartSelect);
	}

	public void OnSelect()
	{
		for(int i =0; i<Group.Count;i++)
		{
			if(Group[i].IsSelect())
			{
				Group[i].SetSelect(false);
			}
		}
	}

	public void SetSetlect(int idx)
	{
		for(int i =0; i<Group.Count;i++)
		{
			// Input add_event at Inspector
			EventDelegate.Add(Group[i].onClick, OnSelect);

			// An idx outside 0 to Count-1 leaves every button unselected.
			if(idx == i)
			{
				Group[i].SetSelect(true);
			}
			else
			{
				Group[i].SetSelect(false);
			}
		}
	}
}
