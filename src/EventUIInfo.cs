/// <summary>
/// One row of BEventUITBL: the event tag shown for a screen.
/// </summary>
public class EventUIInfo
{
	public int nID;
	public EVENTUI_TYPE eType;
	public string eventName;
	public uint evnetString;
	public uint stringValue;
	public bool showEvent;
	public bool showNew;
}
