// Stand-in for NGUI's UIToggle, with the game's own additions (Text, Set with notify, Refresh, isEnabled,
// onChecked, DefaultClickSound). Toggles that share a group number act as radio buttons: checking one
// clears the others. A click (UICamera.Notify "OnClick") flips the toggle; a checked one in a group stays on. At Start
// onChange hears the starting state, as NGUI's toggles report it.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
	static List<UIToggle> list = new List<UIToggle>();

	// The toggle whose onChange is running.
	public static UIToggle current;

	public int group;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public Action<int> onChecked;
	public bool isEnabled = true;

	// The sound the game plays for this toggle; sound keeps state only here.
	public Enum DefaultClickSound;

	bool mValue;
	string mText;

	public bool value
	{
		get { return mValue; }
		set { Set(value, true); }
	}

	public bool isChecked
	{
		get { return mValue; }
	}

	// The caption, shown by the toggle's label.
	public string Text
	{
		get { return mText; }
		set
		{
			mText = value;
			UILabel[] labels = GetComponentsInChildren<UILabel>();
			if (labels.Length > 0) labels[0].text = value;
		}
	}

	// Sets the state; with notify, onChange and onChecked hear of a change.
	public void Set(bool state, bool notify)
	{
		if (mValue == state) return;
		mValue = state;
		if (state && group != 0)
		{
			for (int i = 0; i < list.Count; i++)
			{
				UIToggle other = list[i];
				if (other != this && other.group == group && other.mValue) other.Set(false, notify);
			}
		}
		if (!notify) return;
		UIToggle previous = current;
		current = this;
		EventDelegate.Execute(onChange);
		current = previous;
		if (state && onChecked != null) onChecked(group);
	}

	// Clears the state without telling anyone, so the next check is heard as a change.
	public void Refresh()
	{
		Set(false, false);
	}

	// As NGUI's, a toggle reports its starting state at Start: onChange hears it once, with the toggle as current.
	void Start()
	{
		UIToggle previous = current;
		current = this;
		EventDelegate.Execute(onChange);
		current = previous;
	}

	void OnEnable()
	{
		list.Add(this);
	}

	void OnDisable()
	{
		list.Remove(this);
	}

	void OnClick()
	{
		if (!enabled || !isEnabled) return;
		if (group != 0 && mValue) return;
		value = !mValue;
	}
}
