// Stand-in for NGUI's EventDelegate: a callback kept in a widget's event list (UIButton.onClick, UIToggle.onChange).
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	// Adds the callback once; adding the same one again returns the entry already there.
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].mCallback == callback) return list[i];
		}
		EventDelegate del = new EventDelegate(callback);
		list.Add(del);
		return del;
	}

	public bool Execute()
	{
		if (mCallback == null) return false;
		mCallback();
		return true;
	}

	// A callback may change the list while it runs, so the list is walked by index.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; i++)
		{
			list[i].Execute();
		}
	}
}
