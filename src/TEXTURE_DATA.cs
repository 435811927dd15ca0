public class TEXTURE_DATA
{
	public uint m_ID;							//시트번호
	public string m_Name;						//맵 네이밍
	public string m_Folder;						//폴더 명
	public string[] m_TextureName;				//텍스쳐 1~7
	
	public TEXTURE_DATA()
	{
		// Always seven slots, one per texture level, indexed 0 to 6.
		m_TextureName = new string[7];
	}
	~TEXTURE_DATA()
	{
		m_TextureName = null;
	}
}
