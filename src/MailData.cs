/// <summary>
/// One mail of the mailbox, as A_MAIL_LIST sends it.
/// </summary>
public class MailData
{
	public long m_ID;
	public byte m_Type;
	public int m_ContentData1;
	public int m_ContentData2;
	public int m_MessageUID;
	public string m_MessageString;
	public byte m_ItemType;
	public int m_ItemID;
	public int m_ItemCount;
	public int m_RemainHour;
}
